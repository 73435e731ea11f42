/*
 * Declares the native entry points of a spectrocolorimeter library as static P/Invoke methods. The
 * class itself holds no state, and its constructor and Dispose do nothing. MeasuringProbe_CMA01
 * calls these methods directly to enable the meter, read xyY values and disable it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LANROREX
{
    public class CMA01Proxy : IDisposable
    {
        /// <summary>
        /// Maps to Win32 SetDllDirectory, which adds a folder to the DLL search path. The library
        /// below is resolved only on the first call to one of its functions, so a directory set
        /// before that call affects where the library is found.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, EntryPoint = "SetDllDirectory", SetLastError = true)]
        [MethodImpl(MethodImplOptions.ForwardRef)]
        public static extern bool SetDllDirectoryProxy(string lpPathName);

        [DllImport("eSpectrocolorimeterDll.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ESpectro_EnableColorMeter", SetLastError = true)]
        [MethodImpl(MethodImplOptions.ForwardRef)]
        public static extern int ESpectro_EnableColorMeter();

        [DllImport("eSpectrocolorimeterDll.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ESpectro_DisableColorMeter", SetLastError = true)]
        [MethodImpl(MethodImplOptions.ForwardRef)]
        public static extern void ESpectro_DisableColorMeter();

        /// <summary>
        /// The trigger flag is passed by pointer, so the caller needs an unsafe context and the
        /// address of a local or pinned bool.
        /// </summary>
        [DllImport("eSpectrocolorimeterDll.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ESpectro_ColorMeter_SetTriggerMode", SetLastError = true)]
        [MethodImpl(MethodImplOptions.ForwardRef)]
        unsafe public static extern int ESpectro_ColorMeter_SetTriggerMode(bool* bTrigger);

        /// <summary>
        /// All three values come back through pointers. MeasuringProbe_CMA01 passes the addresses
        /// of stack locals and then converts the values to XYZ.
        /// </summary>
        [DllImport("eSpectrocolorimeterDll.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ESpectro_ColorMeter_GetxyY", SetLastError = true)]
        [MethodImpl(MethodImplOptions.ForwardRef)]
        unsafe public static extern int ESpectro_ColorMeter_GetxyY(double* x, double* y, double* Y);

        public CMA01Proxy()
        {
        }

        private void DestructCMA01Proxy()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (!A_0)
            {
                return;
            }
            {
                DestructCMA01Proxy();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
