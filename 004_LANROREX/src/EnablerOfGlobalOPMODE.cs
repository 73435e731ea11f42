/*
 * Forwards each global display-processing feature switch to the IApiDevice given at construction,
 * with no checking, caching or state of its own. Each Enable method passes the whole list of
 * display ids and the flag to the device in one call. Each IsEnabled method returns the device's
 * answer for one display id unchanged. All members are virtual, so a subclass can intercept any
 * single feature.
 */
namespace LANROREX
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;

    internal class EnablerOfGlobalOPMODE : IEnablerOfGlobalOPMODE
    {
        /// <summary>
        /// Set only by the constructor and dereferenced by every method, so a null device fails at
        /// the first feature call rather than at construction.
        /// </summary>
        protected IApiDevice _device;
        /// <summary>
        /// The list is handed over as is: the device gets the same instance, and an empty list is
        /// forwarded rather than skipped.
        /// </summary>
        public virtual void EnableGlobalDITHER(List<System.UInt32> displayIds, [MarshalAs(UnmanagedType.U1)] bool enable) { this._device.EnableGlobalDITHER(displayIds, enable); }
        /// <summary>
        /// U1 marshalling makes the bool one byte wide when the result crosses into native code;
        /// managed callers just get what the device returned.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)] public virtual bool IsEnabledGlobalDITHER(System.UInt32 displayId) { 
			return this._device.IsEnabledGlobalDITHER(displayId) ;}
        public virtual void EnableGlobalPA_DITHER(List<System.UInt32> displayIds, [MarshalAs(UnmanagedType.U1)] bool enable) { this._device.EnableGlobalPA_DITHER(displayIds, enable); }
        [return: MarshalAs(UnmanagedType.U1)] public virtual bool IsEnabledGlobalPA_DITHER(System.UInt32 displayId) { 
			return this._device.IsEnabledGlobalPA_DITHER(displayId) ;}
        public virtual void EnableGlobalGCLUT(List<System.UInt32> displayIds, [MarshalAs(UnmanagedType.U1)] bool enable) { this._device.EnableGlobalGCLUT(displayIds, enable); }
        [return: MarshalAs(UnmanagedType.U1)] public virtual bool IsEnabledGlobalGCLUT(System.UInt32 displayId) { 
			return this._device.IsEnabledGlobalGCLUT(displayId) ;}
        public virtual void EnableGlobalPCC(List<System.UInt32> displayIds, [MarshalAs(UnmanagedType.U1)] bool enable) { this._device.EnableGlobalPCC(displayIds, enable); }
        [return: MarshalAs(UnmanagedType.U1)] public virtual bool IsEnabledGlobalPCC(System.UInt32 displayId) { 
			return this._device.IsEnabledGlobalPCC(displayId) ;}
        public virtual void EnableGlobalIGC(List<System.UInt32> displayIds, [MarshalAs(UnmanagedType.U1)] bool enable) { this._device.EnableGlobalIGC(displayIds, enable); }
        [return: MarshalAs(UnmanagedType.U1)] public virtual bool IsEnabledGlobalIGC(System.UInt32 displayId) { 
			return this._device.IsEnabledGlobalIGC(displayId) ;}
        public virtual void EnableGlobalGAMUTMAP(List<System.UInt32> displayIds, [MarshalAs(UnmanagedType.U1)] bool enable) { this._device.EnableGlobalGAMUTMAP(displayIds, enable); }
        [return: MarshalAs(UnmanagedType.U1)] public virtual bool IsEnabledGlobalGAMUTMAP(System.UInt32 displayId) { 
			return this._device.IsEnabledGlobalGAMUTMAP(displayId) ;}
        public virtual void EnableGlobalPA_MEM_PROTECT(List<System.UInt32> displayIds, [MarshalAs(UnmanagedType.U1)] bool enable) { this._device.EnableGlobalPA_MEM_PROTECT(displayIds, enable); }
        [return: MarshalAs(UnmanagedType.U1)] public virtual bool IsEnabledGlobalPA_MEM_PROTECT(System.UInt32 displayId) { 
			return this._device.IsEnabledGlobalPA_MEM_PROTECT(displayId) ;}
        public virtual void EnableGlobalPA_MEM_COL(List<System.UInt32> displayIds, [MarshalAs(UnmanagedType.U1)] bool enable) { this._device.EnableGlobalPA_MEM_COL(displayIds, enable); }
        [return: MarshalAs(UnmanagedType.U1)] public virtual bool IsEnabledGlobalPA_MEM_COL(System.UInt32 displayId) { 
			return this._device.IsEnabledGlobalPA_MEM_COL(displayId) ;}
        public virtual void EnableGlobalPA_SIX_ZONE(List<System.UInt32> displayIds, [MarshalAs(UnmanagedType.U1)] bool enable) { this._device.EnableGlobalPA_SIX_ZONE(displayIds, enable); }
        [return: MarshalAs(UnmanagedType.U1)] public virtual bool IsEnabledGlobalPA_SIX_ZONE(System.UInt32 displayId) { 
			return this._device.IsEnabledGlobalPA_SIX_ZONE(displayId) ;}
        /// <summary>
        /// Same forwarding pattern as the nine pairs above; the pairs differ only in which device
        /// member they call.
        /// </summary>
        public virtual void EnableGlobalPA(List<System.UInt32> displayIds, [MarshalAs(UnmanagedType.U1)] bool enable) { this._device.EnableGlobalPA(displayIds, enable); }
        [return: MarshalAs(UnmanagedType.U1)] public virtual bool IsEnabledGlobalPA(System.UInt32 displayId) { 
			return this._device.IsEnabledGlobalPA(displayId) ;}
        /// <summary>
        /// Stores the device reference without validating or copying it, so this object shares the
        /// device with every other holder.
        /// </summary>
        public EnablerOfGlobalOPMODE(IApiDevice device)
		{
            this._device = device;
		}
    }
}
