using System.Collections.Generic;
using LANROREX;
using QDCMTYPES;
using System.IO;
using System.Runtime.InteropServices;

namespace LANROREX
{
    partial class UploaderOfGlobalGCLUT : BaseUploaderOfGlobalCapability, IUploaderOfGlobalGCLUT
    {
        /// <summary>
        /// Length of each per-channel gamma table; every file-loading path allocates this many
        /// entries per channel. Being a mutable static, a change here affects all instances.
        /// </summary>
        public static int LUTSIZE = 1024;

        public partial class CallTrace : BaseCallTrace {
            uint _displayId;
            ushort[] _valsR, _valsG, _valsB;
            GC_ROUNDING _rounding;

            /// <summary>
            /// Replays the recorded table for this one display only, wrapping the id in a
            /// single-element list because the device call takes a list.
            /// </summary>
            public override void UploadSelf(IApiDevice device) {
                var displayIds = new List<uint>(); displayIds.Add(_displayId);
                device.UploadGlobalGCLUT(displayIds, _valsR, _valsG, _valsB, _rounding);
            }

            public override ICallTrace Clone() {
                // Copies the three channel arrays so edits to the clone cannot reach this trace.
                // The constructor used elsewhere stores the caller's arrays as given.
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

                // The index is a ushort, so a table longer than 65535 entries would wrap it and
                // loop forever; tables of LUTSIZE (1024) entries are well inside that range.
                for (ushort i = 0; i < valsR_size; ++i) {
                    int index = i;
                    if (valsR[index] != otherValsR[index]) return false;
                    if (valsG[index] != otherValsG[index]) return false;
                    if (valsB[index] != otherValsB[index]) return false;
                }

                if (_rounding != otherSelf._rounding) return false;

                return true;
            }

            /// <summary>
            /// Text layout: a display id header, then one decimal value per line between BEGIN and
            /// END markers for red, green and blue, then the rounding.
            /// </summary>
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
                // Rounding is written as a bit depth, not an enum name: 8 for
                // ROUND_10_BITS_TO_8_BITS, and 10 for every other mode, so any other mode reads
                // back as the same number.
                int FL = (_rounding == GC_ROUNDING.ROUND_10_BITS_TO_8_BITS)? 8:10;
                ret = ret + string.Format("{0,0:D}\n", FL);

                return ret;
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

        /// <summary>
        /// The dither strength is accepted for interface compatibility but never used; the call is
        /// the same as the overload without it.
        /// </summary>
        public virtual void UploadGlobalGCLUT(List<uint> displayIds, ushort[] valsR, ushort[] valsG, ushort[] valsB, GC_ROUNDING rounding, uint ditherStrength) {

            UploadGlobalGCLUT(displayIds, valsR, valsG, valsB, rounding);
        }

        /// <summary>
        /// Records the trace for each display before sending, replacing any earlier trace for that
        /// id. Every trace shares the caller's arrays, so changing them afterwards also changes
        /// what gets replayed.
        /// </summary>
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
            // All three channel files must exist before anything is read; if one is missing, the
            // assertion message lists all three paths.
            if (File.Exists(fileR) && File.Exists(fileG) && File.Exists(fileB)){
                var valsR = new ushort[UploaderOfGlobalGCLUT.LUTSIZE];
                var valsG = new ushort[UploaderOfGlobalGCLUT.LUTSIZE];
                var valsB = new ushort[UploaderOfGlobalGCLUT.LUTSIZE];
                // Each file is read into a LUTSIZE buffer, with 1023 passed alongside. The reads
                // stop at the first failure, so nothing is recorded or uploaded unless all three
                // succeed.
                if (Module1.dbj(valsR, fileR, 1023) && Module1.dbj(valsG, fileG, 1023) && Module1.dbj(valsB, fileB, 1023)) {
                    UploadGlobalGCLUT(displayIds, valsR, valsG, valsB, rounding);
                    return true;
                }
                else {
                    return false;
                }
            }
            else {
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
            // Same checks as the file upload, but the buffers are thrown away, so this only tests
            // that the files can be loaded.
            if (File.Exists(fileR) && File.Exists(fileG) && File.Exists(fileB)){
                var valsR = new ushort[UploaderOfGlobalGCLUT.LUTSIZE];
                var valsG = new ushort[UploaderOfGlobalGCLUT.LUTSIZE];
                var valsB = new ushort[UploaderOfGlobalGCLUT.LUTSIZE];
                return Module1.dbj(valsR, fileR, 1023) && Module1.dbj(valsG, fileG, 1023) && Module1.dbj(valsB, fileB, 1023);
            }
            else {
                return false;
            }
        }

        public virtual int GetGlobalGCLUTSize() {
            return UploaderOfGlobalGCLUT.LUTSIZE;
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
                // Caller-supplied buffers are filled in place. A null buffer returns false rather
                // than being allocated here.
                if (valsR != null && valsG != null && valsB != null) {
                    return Module1.dbj(valsR, fileR, 1023) && Module1.dbj(valsG, fileG, 1023) && Module1.dbj(valsB, fileB, 1023);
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
