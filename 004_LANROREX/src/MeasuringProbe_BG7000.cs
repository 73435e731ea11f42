/*
 * Measuring probe backed by a native colorimeter object that lives in unmanaged memory. The
 * constructor allocates that object, constructs it from a colon-separated resource descriptor and
 * keeps the pointer. Measurements are delegated to MeasurementExecutor with this probe as the
 * target, and the repeated-color watch is forwarded to the same executor.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LANROREX
{
    internal partial class MeasuringProbe_BG7000 : IMeasuringProbe, IDisposable
    {
        private string __uid;
        /// <summary>
        /// Null when the native allocation returned null; otherwise it points at the constructed
        /// object.
        /// </summary>
        private unsafe BG7000Colorimeter* __pBG7000Colorimeter;

        unsafe public virtual int MeasureXYZ(Tone_Info* pToneInfo, QDCMTYPES.Probe_Output* pResult)
        {
            return MeasurementExecutor.ExecuteDoMeasureXYZ(this, pToneInfo, pResult, 10);
        }

        public virtual string GetUid()
        {
            return __uid;
        }

        public virtual void SetUid(string val)
        {
            __uid = val;
        }

        public virtual List<ParamDescr> GetParamDescrs()
        {
            List<ParamDescr> result = new List<ParamDescr>();
            result.Add(new ParamDescr("Channel", 0, 0, 30));
            return result;
        }

        public virtual int DoesSimulateMeasurements()
        {
            return 0;
        }

        public virtual void StartWatchingForRepeatedColor()
        {
            MeasurementExecutor.StartWatchingForRepeatedColor();
        }

        public virtual void StopWatchingForRepeatedColor()
        {
            MeasurementExecutor.StopWatchingForRepeatedColor();
        }

        unsafe public MeasuringProbe_BG7000(string descRsrc)
        {
            char[] separator = new char[1];
            separator[0] = ':';
            // Empty fields are dropped before indexing, so the serial is the fourth non-empty
            // field. For "a:b:c:1234" the uid ends in "SN1234". With fewer than four fields, the
            // index throws IndexOutOfRangeException.
            string[] parts = descRsrc.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            SetUid("admesy SN" + parts[3]);

            // The descriptor is copied into an unmanaged ANSI string because the native
            // constructor takes a byte-character pointer.
            IntPtr ptrDescRsrc = Marshal.StringToHGlobalAnsi(descRsrc);
            sbyte* pDescRsrc = (sbyte*)ptrDescRsrc.ToPointer();
            BG7000Colorimeter* pBG7000Colorimeter = (BG7000Colorimeter*)NativeModule.@new(264u);
            BG7000Colorimeter* pConstructed;
            bool isConstructed = false;

            try
            {
                // The native construct step runs only on a non-null block. If it throws,
                // isConstructed stays false and the finally block frees the raw block with the
                // same size used to allocate it, and then the exception continues upward.
                pConstructed = null != pBG7000Colorimeter ? NativeModule.BG7000Colorimeter_Construct(pBG7000Colorimeter, pDescRsrc) : null;
                isConstructed = true;
            }
            finally
            {
                if (!isConstructed)
                {
                    NativeModule.delete((void*)pBG7000Colorimeter, 264u);
                }
            }
            __pBG7000Colorimeter = pConstructed;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (!A_0)
            {
                return;
            }
            {
                // Only the explicit Dispose path runs the destructor routine; Dispose(false) does
                // nothing.
                DestructMeasuringProbe_BG7000();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
