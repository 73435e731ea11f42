/*
 * Records, per display id, the six-zone threshold set last sent to the device, and forwards it.
 * The explicit overload stores one CallTrace per display, replacing any earlier one, then makes a
 * single device call for all of the ids. The list overload hands built traces to the base Upload.
 * A CallTrace replays its thresholds for its own display and clones them. It also writes them as
 * text holding the display id and ten numbers between BEGIN and END markers, and reads that text
 * back.
 */
using System;
using System.Collections.Generic;


namespace LANROREX
{
    public partial class UploaderOfGlobalPA_SIX_ZONE_THRESHOLDS : BaseUploaderOfGlobalCapability, IUploaderOfGlobalPA_SIX_ZONE_THRESHOLDS
    {
        //generic
        #region IUploaderOfGlobalPA_SIX_ZONE_THRESHOLDS Members
        public virtual void UploadGlobalPA_SIX_ZONE_THRESHOLDS(List<ICallTrace> callTrace)
        {
            Upload(callTrace);
        }
        public virtual void UploadGlobalPA_SIX_ZONE_THRESHOLDS(List<uint> diplayIds, PA_SIX_ZONE_THRESHOLDS thresholds)
        {
            // Every trace from one call holds the same thresholds object the caller passed. Traces
            // are stored before the device call.
            foreach (uint displayId in diplayIds)
            {
                _callTraces[displayId] = new CallTrace(
                    displayId,
                    thresholds
                );
            }
            _apiDevice.UploadGlobalPA_SIX_ZONE_THRESHOLDS(diplayIds, thresholds);
        }
        public virtual ICallTrace GetGlobalPA_SIX_ZONE_THRESHOLDScallTrace(uint diplayId)
        {
            // Unlike the dither uploaders, no blank trace is made here for an unrecorded display.
            // The base result is returned as is.
            return GetCallTrace(diplayId);
        }
        public virtual Dictionary<uint, ICallTrace> GetGlobalPA_SIX_ZONE_THRESHOLDScallTraces()
        {
            return GetCallTraces();
        }

        #endregion
        #region IUploaderOfGlobalPCCMS Members
        public virtual ICallTrace CreateGlobalPA_SIX_ZONE_THRESHOLDSblankCallTrace(uint diplayId)
        {
            return new LANROREX.UploaderOfGlobalPA_SIX_ZONE_THRESHOLDS.CallTrace(diplayId);
        }
        #endregion
        //private
        public UploaderOfGlobalPA_SIX_ZONE_THRESHOLDS(IApiDevice device) : base(device) { }

        public partial class CallTrace : BaseCallTrace
        {
            /// <summary>
            /// Leaves the thresholds unset. A blank trace gets them only through FromString.
            /// </summary>
            public CallTrace(uint displayId)
            {
                _displayId = displayId;
            }

            public CallTrace(uint displayId, PA_SIX_ZONE_THRESHOLDS thresholds)
            {
                _displayId = displayId;
                _thresholds = thresholds;
            }

            public override void UploadSelf(IApiDevice device)
            {
                List<uint> displayIds = new List<uint>();
                displayIds.Add(_displayId);

                device.UploadGlobalPA_SIX_ZONE_THRESHOLDS(displayIds, _thresholds);
            }
            public override ICallTrace Clone()
            {
                // Copies the thresholds through their own Clone method.
                return new CallTrace(_displayId, _thresholds.Clone());
            }

            #region CALL TRACE OPERATIONS
            public override bool op_Equality(ICallTrace other)
            {
                if (other == null)
                { return false; }
                DBG.Assert(false, "\n\n\n Add CallTrace equality check code here if ever needed \n\n\n\n");
                return false;
            }
            #endregion

            #region TO AND FROM STRING OPERATIONS
            public override string ToString()
            {
                string rplain = "";
                UInt16 satmin = _thresholds.GetSatMinThreshold();
                UInt16 satmax = _thresholds.GetSatMaxThreshold();
                UInt16 valmax = _thresholds.GetValMaxThreshold();
                UInt16 valmin = _thresholds.GetValMinThreshold();
                UInt16 satoffset = _thresholds.GetSatOffsetThreshold();
                UInt16 valoffset = _thresholds.GetValOffsetThreshold();
                // Each edge is written as 1 for STEP and 0 for any other edge type. Since
                // FromString turns every value except 1 into SLOPE, any non-STEP edge comes back
                // as SLOPE.
                UInt16 satedgeleft = (UInt16)((_thresholds.GetSatEdgeLeft() == QDCMTYPES.TRAPEZOID_EDGE.STEP) ? 1 : 0);
                UInt16 valedgeleft = (UInt16)((_thresholds.GetValEdgeLeft() == QDCMTYPES.TRAPEZOID_EDGE.STEP) ? 1 : 0);
                UInt16 satedgeright = (UInt16)((_thresholds.GetSatEdgeRight() == QDCMTYPES.TRAPEZOID_EDGE.STEP) ? 1 : 0);
                UInt16 valedgeright = (UInt16)((_thresholds.GetValEdgeRight() == QDCMTYPES.TRAPEZOID_EDGE.STEP) ? 1 : 0);
                rplain += "DISPLAY ID\n";
                rplain += string.Format("{0,0:D}\n", _displayId);
                // FromString takes the next ten lines by position, so this order must not change.
                // The order is: saturation minimum, maximum and offset; value minimum, maximum and
                // offset; then the saturation-left, value-left, saturation-right and value-right
                // edge flags.
                rplain += "SIX_ZONE_THRESHOLDS_BEGIN\n";
                rplain += string.Format("{0,0:D}\n", satmin);
                rplain += string.Format("{0,0:D}\n", satmax);
                rplain += string.Format("{0,0:D}\n", satoffset);
                rplain += string.Format("{0,0:D}\n", valmin);
                rplain += string.Format("{0,0:D}\n", valmax);
                rplain += string.Format("{0,0:D}\n", valoffset);
                rplain += string.Format("{0,0:D}\n", satedgeleft);
                rplain += string.Format("{0,0:D}\n", valedgeleft);
                rplain += string.Format("{0,0:D}\n", satedgeright);
                rplain += string.Format("{0,0:D}\n", valedgeright);
                rplain += "SIX_ZONE_THRESHOLDS_END\n";
                return rplain;
            }

            /// <summary>
            /// Reads back what ToString writes: the display id, then the ten values between the
            /// BEGIN and END markers in the same order. An edge flag of 1 is ENABLED.
            /// </summary>
            public override bool FromString(string plain)
            {
                string[] lines = plain.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                List<UInt16> vals = new List<UInt16>();
                bool readDisplayId = false;
                bool readThresholds = false;
                // DISPLAY ID routes the following lines to the id, and BEGIN routes them to the
                // value list. After END, lines are ignored until the next key.
                foreach (string line in lines)
                {
                    if (line == "DISPLAY ID")
                    {
                        readDisplayId = true;
                        readThresholds = false;
                    }
                    else if (line == "SIX_ZONE_THRESHOLDS_BEGIN")
                    {
                        readDisplayId = false;
                        readThresholds = true;
                    }
                    else if (line == "SIX_ZONE_THRESHOLDS_END")
                    {
                        readThresholds = false;
                    }
                    else if (readDisplayId)
                    {
                        // A later id line overwrites an earlier one. Text that is not a base-10
                        // number throws FormatException.
                        _displayId = Convert.ToUInt32(line, 10);
                    }
                    else if (readThresholds)
                    {
                        // A value above 65535 throws OverflowException. A second BEGIN block keeps
                        // adding to the same list.
                        vals.Add(Convert.ToUInt16(line, 10));
                    }
                }
                // Any count other than ten, such as a missing line or two blocks, fails and keeps
                // the old thresholds. An id read earlier in the text has already been stored by
                // then.
                if (vals.Count != 10)
                {
                    return false;
                }
                // The first six values are passed in the order they were written. The edge flags
                // are taken from positions 6, 8, 7 and 9, which reorders them to saturation-left,
                // saturation-right, value-left, value-right.
                _thresholds = new PA_SIX_ZONE_THRESHOLDS(vals[0], vals[1], vals[2], vals[3], vals[4], vals[5],
                    ToEdge(vals[6]), ToEdge(vals[8]), ToEdge(vals[7]), ToEdge(vals[9]));
                return true;
            }

            private static QDCMTYPES.TRAPEZOID_EDGE ToEdge(UInt16 flag)
            {
                // Only 1 means STEP. Zero and every other number give SLOPE.
                return (flag == 1) ? QDCMTYPES.TRAPEZOID_EDGE.STEP : QDCMTYPES.TRAPEZOID_EDGE.SLOPE;
            }
            #endregion

            #region LANROREX SPECIFIC
            public override uint GetDisplayId()
            {
                return _displayId;
            }
            #endregion

            private uint _displayId;
            private PA_SIX_ZONE_THRESHOLDS _thresholds;
        }
    }
}
