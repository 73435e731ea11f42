/*
 * Records and replays per-display uploads of a global gamma lookup table made of three channel
 * arrays of LUTSIZE ushort values plus a GC_ROUNDING mode. Array and file uploads store a
 * CallTrace per display id and then send the tables to the device. The list overload passes traces
 * to Upload, and each trace re-sends itself through UploadSelf. CallTrace converts to and from a
 * line-based text form and compares itself value by value in op_Equality. File-based methods read
 * the three channels with Utils.GCLUTFile2Array, either to upload them, to test that the files
 * parse, or to fill caller arrays; GetDefaultGC_ROUNDING checks the device's reported IGC/GC API
 * version before answering.
 */
using System;
using System.Collections.Generic;
using LANROREX;
using QDCMTYPES;
using System.IO;
using System.Runtime.InteropServices;

namespace LANROREX
{
    public partial class UploaderOfGlobalGCLUT : BaseUploaderOfGlobalCapability, IUploaderOfGlobalGCLUT
    {
        /// <summary>
        /// Entries per channel. It sizes every array this class allocates and is the exact count
        /// FromString requires for each channel.
        /// </summary>
        public static int LUTSIZE = 1024;

        public partial class CallTrace : BaseCallTrace {
            /// <summary>
            /// Blank trace with three LUTSIZE arrays of zeros for FromString to replace; _rounding
            /// keeps its default value.
            /// </summary>
            public CallTrace(uint displayId)
            {
                _displayId = displayId;
                _valsR = new ushort[LUTSIZE];
                _valsG = new ushort[LUTSIZE];
                _valsB = new ushort[LUTSIZE];
            }

            /// <summary>
            /// Stores the given arrays by reference, so a trace recorded by UploadGlobalGCLUT
            /// shares them with the caller.
            /// </summary>
            public CallTrace(uint displayId, ushort[] valsR, ushort[] valsG, ushort[] valsB, GC_ROUNDING rounding)
            {
                _displayId = displayId;
                _valsR = valsR;
                _valsG = valsG;
                _valsB = valsB;
                _rounding = rounding;
            }

            uint _displayId;
            ushort[] _valsR, _valsG, _valsB;
            GC_ROUNDING _rounding;

            /// <summary>
            /// Re-sends this trace's three channels and rounding for its one display.
            /// </summary>
            public override void UploadSelf(IApiDevice device) {
                var displayIds = new List<uint>(); displayIds.Add(_displayId);
                device.UploadGlobalGCLUT(displayIds, _valsR, _valsG, _valsB, _rounding);
            }

            public override ICallTrace Clone() {
                // Each channel gets a new array holding the same values, and the rounding is
                // carried over.
                return new CallTrace(_displayId, _valsR.Clone() as ushort[], _valsG.Clone() as ushort[], _valsB.Clone() as ushort[], _rounding);
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool op_Equality(ICallTrace other) {
                if (other == null) return false;
                CallTrace otherSelf = (other as CallTrace);
                if (_displayId != otherSelf.GetDisplayId()) return false;
                ushort[] otherValsR = otherSelf._valsR;
                ushort[] valsR = _valsR;
                int valsR_size = valsR.Length;
                if (valsR_size != otherValsR.Length) return false;
                ushort[] otherValsG = otherSelf._valsG;
                ushort[] valsG = _valsG;
                if (valsG.Length != otherValsG.Length) return false;
                ushort[] otherValsB = otherSelf._valsB;
                ushort[] valsB = _valsB;
                if (valsB.Length != otherValsB.Length) return false;

                for (ushort i = 0; i < valsR_size; ++i) {
                    int index = i;
                    if (valsR[index] != otherValsR[index]) return false;
                    if (valsG[index] != otherValsG[index]) return false;
                    if (valsB[index] != otherValsB[index]) return false;
                }

                if (_rounding != otherSelf._rounding) return false;

                return true;
            }

            public override string ToString() {
                string ret = "";
                ret = ret + "DISPLAY ID\n";
                ret = ret + string.Format("{0,0:D}\n", _displayId);
                ret = ret + "RED BEGIN\n";
                foreach (var val in _valsR) {
                    ret = ret + string.Format("{0,0:D}\n", val);
                }
                ret = ret + "RED END\n";
                ret = ret + "GREEN BEGIN\n";
                foreach (var val in _valsG) {
                    ret = ret + string.Format("{0,0:D}\n", val);
                }
                ret = ret + "GREEN END\n";
                ret = ret + "BLUE BEGIN\n";
                foreach (var val in _valsB) {
                    ret = ret + string.Format("{0,0:D}\n", val);
                }
                ret = ret + string.Format("BLUE END\n");
                ret = ret + string.Format("ROUNDING\n");
                // Rounding is written as a bit depth: 8 for ROUND_10_BITS_TO_8_BITS and 10 for any
                // other mode, so a GC_ROUNDING_OFF trace writes 10.
                int FL = (_rounding == GC_ROUNDING.ROUND_10_BITS_TO_8_BITS)? 8:10;
                ret = ret + string.Format("{0,0:D}\n", FL);

                return ret;
            }

            /// <summary>
            /// Reads back what ToString writes. A rounding of 8 is ROUND_10_BITS_TO_8_BITS and any
            /// other depth DO_NOT_ROUND. Fails unless each channel holds LUTSIZE values.
            /// </summary>
            public override bool FromString(string plain) {
                // Each line is a header, a number for the open channel section, or the value after
                // DISPLAY ID or ROUNDING; blank lines are dropped.
                string[] lines = plain.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                List<ushort> red = new List<ushort>(), green = new List<ushort>(), blue = new List<ushort>();
                List<ushort> target = null;
                bool readDisplayId = false, readRounding = false;
                foreach (string line in lines) {
                    // The open-channel check comes before the id and rounding flags, so values
                    // inside RED, GREEN or BLUE never reach the id even while readDisplayId is
                    // still set. A value outside any section with neither flag set is ignored.
                    if (line == "DISPLAY ID") { readDisplayId = true; readRounding = false; target = null; }
                    else if (line == "RED BEGIN") { target = red; }
                    else if (line == "GREEN BEGIN") { target = green; }
                    else if (line == "BLUE BEGIN") { target = blue; }
                    else if (line == "RED END" || line == "GREEN END" || line == "BLUE END") { target = null; }
                    else if (line == "ROUNDING") { readDisplayId = false; readRounding = true; target = null; }
                    else if (target != null) { target.Add(Convert.ToUInt16(line, 10)); }
                    else if (readDisplayId) { _displayId = Convert.ToUInt32(line, 10); }
                    else if (readRounding) { _rounding = (Convert.ToInt32(line, 10) == 8) ? GC_ROUNDING.ROUND_10_BITS_TO_8_BITS : GC_ROUNDING.GC_ROUNDING_OFF; }
                }
                // A channel short or long by even one value fails, for example 1023 red values.
                // The current arrays are then kept, though the id and rounding may already have
                // been overwritten.
                if (red.Count != LUTSIZE || green.Count != LUTSIZE || blue.Count != LUTSIZE) {
                    return false;
                }
                _valsR = red.ToArray();
                _valsG = green.ToArray();
                _valsB = blue.ToArray();
                return true;
            }

            public override uint GetDisplayId()
            {
                return _displayId;
            }
        };

        public virtual void UploadGlobalGCLUT(List<ICallTrace> callTraces)
        {
            Upload(callTraces);
        }

        public virtual void UploadGlobalGCLUT(List<uint> displayIds, ushort[] valsR, ushort[] valsG, ushort[] valsB, GC_ROUNDING rounding, uint ditherStrength) {

            UploadGlobalGCLUT(displayIds, valsR, valsG, valsB, rounding);
        }

        public virtual void UploadGlobalGCLUT(List<uint> displayIds, ushort[] valsR, ushort[] valsG, ushort[] valsB, GC_ROUNDING rounding)
        {
            foreach (var displayId in displayIds) {
                _callTraces[displayId] = new CallTrace(displayId, valsR, valsG, valsB, rounding);
            }

            _apiDevice.UploadGlobalGCLUT(displayIds, valsR, valsG, valsB, rounding);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool UploadGlobalGCLUT(List<uint> displayIds, string fileR, string fileG, string fileB, GC_ROUNDING rounding)
        {
            // All three files must exist before anything is read; if any is missing, the method
            // asserts with the three paths and returns false.
            if (File.Exists(fileR) && File.Exists(fileG) && File.Exists(fileB)){
                var valsR = new ushort[UploaderOfGlobalGCLUT.LUTSIZE];
                var valsG = new ushort[UploaderOfGlobalGCLUT.LUTSIZE];
                var valsB = new ushort[UploaderOfGlobalGCLUT.LUTSIZE];
                // The && chain stops at the first file that fails to read, and nothing is recorded
                // or uploaded unless all three reads succeed.
                if (Utils.GCLUTFile2Array(valsR, fileR, 1023) && Utils.GCLUTFile2Array(valsG, fileG, 1023) && Utils.GCLUTFile2Array(valsB, fileB, 1023)) {
                    UploadGlobalGCLUT(displayIds, valsR, valsG, valsB, rounding);
                    return true;
                }
                else {
                    return false;
                }
            }
            else {
                // Blank lines separate the paths so each stands on its own in the assert message.
                string sepLines = "\n\n";
                var assertMessage = "One of the following is missing:\n\n";
                assertMessage += fileR + sepLines + fileG + sepLines + fileB + "\n\n\n\n";
                DBG.Assert(false, assertMessage);
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool GetGlobalGCLUT(uint displayId, ushort[] valsR, ushort[] valsG, ushort[] valsB)
        {
            // Reads the device's current channels for one display into the caller's arrays and
            // returns the device's result.
            return _apiDevice.GetGlobalGCLUT(displayId, valsR, valsG, valsB);
        }

        public virtual ICallTrace GetGlobalGCLUTcallTrace(uint displayId)
        {
            return GetCallTrace(displayId);
        }

        public virtual Dictionary<uint, ICallTrace> GetGlobalGCLUTcallTraces() {
            return GetCallTraces();
        }

        public virtual ICallTrace CreateGlobalGCLUTblankCallTrace(uint displayId)
        {
            return new CallTrace(displayId);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanUploadGlobalGCLUTfrom(string fileR, string fileG, string fileB)
        {
            if (File.Exists(fileR) && File.Exists(fileG) && File.Exists(fileB)){
                var valsR = new ushort[UploaderOfGlobalGCLUT.LUTSIZE];
                var valsG = new ushort[UploaderOfGlobalGCLUT.LUTSIZE];
                var valsB = new ushort[UploaderOfGlobalGCLUT.LUTSIZE];
                return Utils.GCLUTFile2Array(valsR, fileR, 1023) && Utils.GCLUTFile2Array(valsG, fileG, 1023) && Utils.GCLUTFile2Array(valsB, fileB, 1023);
            }
            else {
                return false;
            }
        }

        public virtual int GetGlobalGCLUTSize() {
            // Returns the current LUTSIZE, the per-channel count that every array here is built
            // with.
            return UploaderOfGlobalGCLUT.LUTSIZE;
        }

        /// <summary>
        /// The roundings a call trace of this table can record: none, or 10-bit values rounded to
        /// 8 bits.
        /// </summary>
        public virtual GC_ROUNDING[] GetAvailableGC_ROUNDINGs()
        {
            return new GC_ROUNDING[] { GC_ROUNDING.GC_ROUNDING_OFF, GC_ROUNDING.ROUND_10_BITS_TO_8_BITS };
        }

        /// <summary>
        /// Always returns GC_ROUNDING_OFF. Beforehand it asserts that the device reports one of API
        /// versions 1.0.0, 1.0.1 or 1.0.2 for the IGC/GC feature.
        /// </summary>
        public virtual GC_ROUNDING GetDefaultGC_ROUNDING()
        {
            var apiVersions = _apiDevice.GetApisVersions();
            var version100 = new ApiVersion(1, 0, 0);
            var version101 = new ApiVersion(1, 0, 1);
            var version102 = new ApiVersion(1, 0, 2);
            var supported =
                apiVersions[SW_FEATURE.IGC_GC_API].op_Equality(version100) ||
                apiVersions[SW_FEATURE.IGC_GC_API].op_Equality(version101) ||
                apiVersions[SW_FEATURE.IGC_GC_API].op_Equality(version102);

            DBG.Assert(supported);

            return GC_ROUNDING.GC_ROUNDING_OFF;
        }


        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool PopulateGlobalGCLUTMemFromFile(string fileR, string fileG, string fileB, ushort[] valsR, ushort[] valsG, ushort[] valsB) {
            if (File.Exists(fileR) && File.Exists(fileG) && File.Exists(fileB)){
                if (valsR != null && valsG != null && valsB != null) {
                    return Utils.GCLUTFile2Array(valsR, fileR, 1023) && Utils.GCLUTFile2Array(valsG, fileG, 1023) && Utils.GCLUTFile2Array(valsB, fileB, 1023);
                }
                else {
                    return false;
                }
            }
            else {
                return false;
            }
        }

        public UploaderOfGlobalGCLUT(IApiDevice device)
            : base(device)
        {
        }
    }
}
