/*
 * Records and replays six-zone hue, saturation and value curves for displays. The id-list upload
 * stores a CallTrace per display holding copies of the three curves, then forwards the original
 * call to _apiDevice; the trace-list upload hands captured traces to the inherited Upload. Each
 * CallTrace can resend itself, copy itself, and convert itself to and from a marker-delimited text
 * form that puts each curve entry on its own line. The text reader fills arrays the trace already
 * has, so a trace must be built with curves before FromString is called; the blank constructor
 * gives CURVESIZE zeros for this.
 */
using System;
using System.Collections.Generic;
using Microsoft.SqlServer.Server;

namespace LANROREX
{
    public partial class UploaderOfGlobalPA_SIX_ZONE : BaseUploaderOfGlobalCapability , IUploaderOfGlobalPA_SIX_ZONE
    {
        /// <summary>
        /// Length of the curves a blank trace allocates; FromString separately requires exactly 384
        /// values per curve and writes them by index into these arrays.
        /// </summary>
        static public int CURVESIZE = 384;

        /// <summary>
        /// Hands captured traces to the inherited Upload unchanged.
        /// </summary>
        public virtual void UploadGlobalPA_SIX_ZONE(List<ICallTrace> callTraces)
        {
            Upload(callTraces);
        }

        /// <summary>
        /// Each trace stores its own copies of the caller's arrays. Changing an array after this call
        /// does not alter what UploadSelf sends later.
        /// </summary>
        public virtual void UploadGlobalPA_SIX_ZONE(List<UInt32> diplayIds, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool enable,
                                                                            int[] pHueCurve, int[] pSatCurve, int[] pValCurve)
        {
            // A repeated id keeps only the last trace assigned; a null curve stays null in the
            // trace because of the ?. operator.
            foreach (UInt32 displayId in diplayIds)
            {
                // Each listed display gets its own copy of the three curve arrays.
                _callTraces[displayId] = new CallTrace(displayId, enable, pHueCurve?.Clone() as Int32[], pSatCurve?.Clone() as Int32[], pValCurve?.Clone() as Int32[]);
            }

            // The device receives the caller's own arrays, not the copies; the traces are already
            // stored if this call throws.
            _apiDevice.UploadGlobalPA_SIX_ZONE(diplayIds, enable, pHueCurve, pSatCurve, pValCurve);
        }

        public virtual ICallTrace GetGlobalPA_SIX_ZONEcallTrace(UInt32 displayId)
        {
            return GetCallTrace(displayId);
        }

        public virtual Dictionary<UInt32, ICallTrace> GetGlobalPA_SIX_ZONEcallTraces()
        {
            return GetCallTraces();
        }

        /// <summary>
        /// Returns a zero-filled, disabled trace without storing it in _callTraces.
        /// </summary>
        public virtual ICallTrace CreateGlobalPA_SIX_ZONEblankCallTrace(UInt32 displayId)
        {
            return new CallTrace(displayId);
        }

        public UploaderOfGlobalPA_SIX_ZONE(IApiDevice device) : base(device)
        {
        }

        public partial class CallTrace : BaseCallTrace
        {
            /// <summary>
            /// Blank state: enable stays false and each curve is CURVESIZE (384) zeros, sized for
            /// FromString's index writes.
            /// </summary>
            public CallTrace(uint displayId)
            {
                _displayId = displayId;
                _pHueCurve = new int[CURVESIZE];
                _pSatCurve = new int[CURVESIZE];
                _pValCurve = new int[CURVESIZE];
            }

            /// <summary>
            /// Stores the array references as given; the upload overload and Clone pass freshly
            /// cloned arrays.
            /// </summary>
            public CallTrace(uint displayId, bool enable, int[] pHueCurve, int[] pSatCurve, int[] pValCurve)
            {
                _displayId = displayId;
                _enable = enable;
                _pHueCurve = pHueCurve;
                _pSatCurve = pSatCurve;
                _pValCurve = pValCurve;
            }

            private UInt32 _displayId;
            private bool _enable;
            private int[] _pHueCurve;
            private int[] _pSatCurve;
            private int[] _pValCurve;

            /// <summary>
            /// Resends the stored curves and enable flag for this one display, wrapped in a
            /// one-element id list as the device API takes.
            /// </summary>
            public override void UploadSelf(IApiDevice device)
            {
                var displayIds = new List<UInt32> { _displayId };

                device.UploadGlobalPA_SIX_ZONE(displayIds, _enable, _pHueCurve, _pSatCurve, _pValCurve);
            }

            /// <summary>
            /// Copies each curve with Array.Clone so the new trace gets separate arrays; a null
            /// curve throws NullReferenceException here.
            /// </summary>
            public override ICallTrace Clone()
            {
                return new CallTrace(_displayId, _enable, _pHueCurve.Clone() as Int32[], _pSatCurve.Clone() as Int32[], _pValCurve.Clone() as Int32[]);
            }

            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public override bool op_Equality(ICallTrace other)
            {
                if (other == null)
                {
                    return false;
                }

                DBG.Assert(false, "\n\n\n Add CallTrace equality check code here if ever needed \n\n\n\n");

                return false;
            }

            /// <summary>
            /// Writes "DISPLAY ID", the id, "SIX_ZONE_ENABLE", 1 or 0, then hue, saturation and
            /// value blocks, each a BEGIN marker, one line per element and an END marker. With
            /// three 384-value curves that is 4 + 3 × 386 = 1162 lines.
            /// </summary>
            public override string ToString()
            {
                string plain = "";

                plain = plain + "DISPLAY ID" + "\n";
                plain = plain + string.Format("{0,0:D}\n", _displayId);

                plain = plain + "SIX_ZONE_ENABLE" + "\n";
                plain = plain + string.Format("{0,0:D}\n", _enable == true ? 1 : 0);

                plain = plain + "SIX_ZONE_HUE_CURVE_BEGIN" + "\n";

                // The line count follows the array's actual length, not CURVESIZE; a null curve
                // throws here.
                foreach (Int32 data in _pHueCurve) 
                {
                    plain = plain + string.Format("{0,0:D}\n", data );
                }
                plain = plain + "SIX_ZONE_HUE_CURVE_END" + "\n";

                plain = plain + "SIX_ZONE_SAT_CURVE_BEGIN" + "\n";
                foreach (Int32 data in _pSatCurve)
                {
                    plain = plain + string.Format("{0,0:D}\n", data );
                }

                plain = plain + "SIX_ZONE_SAT_CURVE_END" + "\n";

                plain = plain + "SIX_ZONE_VAL_CURVE_BEGIN" + "\n";
                foreach (Int32 data in _pValCurve)
                {
                    plain = plain + string.Format("{0,0:D}\n", data );
                }

                plain = plain + "SIX_ZONE_VAL_CURVE_END" + "\n";
                return plain;
            }

            /// <summary>
            /// Parses the ToString layout back into this trace, writing the id, enable flag and
            /// curve values straight into the fields as they are read. Success needs exactly 384
            /// values for each curve; a 385th value in a block returns false at once. Because the
            /// writes happen during the scan, a false result can leave some fields and array
            /// entries already changed. Text that Convert cannot parse throws rather than returning
            /// false.
            /// </summary>
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public override bool FromString(string plain)
            {
                // The assertion covers only the hue curve; the saturation and value arrays must
                // also be allocated before parsing.
                DBG.Assert(_pHueCurve != null, "UploaderOfGlobaSixZone::CallTrace::FromString():\nThis CallTrace has not been initialized\n");

                bool readyForDiplayId = false;
                bool readyForSixZoneEnable = false;
                bool readyForSixZoneHue = false;
                bool readyForSixZoneSat = false;
                bool readyForSixZoneVal = false;
                int hueSetCount = 0;
                int satSetCount = 0;
                int valSetCount = 0;

                char[] splitter = { '\n' };

                readyForDiplayId = false;
                readyForSixZoneEnable = false;
                readyForSixZoneHue = false;
                readyForSixZoneSat = false;

                // Splits on '\n' and drops empty entries; "\r\n" line ends would leave '\r' on
                // each entry so no marker matches.
                var attributes = plain.Split(splitter, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < attributes.Length; i++)
                {
                    string attribute = attributes[i];

                    // Unlike the curve markers, the id and enable markers reset no counter.
                    if (attribute == "DISPLAY ID")
                    {
                        readyForDiplayId = true;
                        readyForSixZoneEnable = false;
                        readyForSixZoneHue = false;
                        readyForSixZoneSat = false;
                        readyForSixZoneVal = false;
                    }
                    else if (attribute == "SIX_ZONE_ENABLE")
                    {
                        readyForDiplayId = false;
                        readyForSixZoneEnable = true;
                        readyForSixZoneHue = false;
                        readyForSixZoneSat = false;
                        readyForSixZoneVal = false;
                    }
                    else if (attribute == "SIX_ZONE_HUE_CURVE_BEGIN")
                    {
                        readyForDiplayId = false;
                        readyForSixZoneEnable = false;
                        readyForSixZoneHue = true;
                        readyForSixZoneSat = false;
                        readyForSixZoneVal = false;
                        // A repeated hue block restarts at index 0 and overwrites the earlier
                        // entries.
                        hueSetCount = 0;
                    }
                    else if (attribute == "SIX_ZONE_HUE_CURVE_END")
                    {
                        readyForDiplayId = false;
                        readyForSixZoneEnable = false;
                        readyForSixZoneHue = false;
                        readyForSixZoneSat = false;
                        readyForSixZoneVal = false;
                    }
                    else if (attribute == "SIX_ZONE_SAT_CURVE_BEGIN")
                    {
                        readyForDiplayId = false;
                        readyForSixZoneEnable = false;
                        readyForSixZoneHue = false;
                        readyForSixZoneSat = true;
                        readyForSixZoneVal = false;
                        satSetCount = 0;
                    }
                    else if (attribute == "SIX_ZONE_SAT_CURVE_END")
                    {
                        readyForDiplayId = false;
                        readyForSixZoneEnable = false;
                        readyForSixZoneHue = false;
                        readyForSixZoneSat = false;
                        readyForSixZoneVal = false;
                    }
                    else if (attribute == "SIX_ZONE_VAL_CURVE_BEGIN")
                    {
                        readyForDiplayId = false;
                        readyForSixZoneEnable = false;
                        readyForSixZoneHue = false;
                        readyForSixZoneSat = false;
                        readyForSixZoneVal = true;
                        valSetCount = 0;
                    }
                    else if (attribute == "SIX_ZONE_VAL_CURVE_END")
                    {
                        readyForDiplayId = false;
                        readyForSixZoneEnable = false;
                        readyForSixZoneHue = false;
                        readyForSixZoneSat = false;
                        readyForSixZoneVal = false;
                    }
                    else
                    {
                        // Checked before any write, so index 384 is never written into a curve.
                        if ((readyForSixZoneHue == true && hueSetCount >= 384) ||
                            (readyForSixZoneSat == true && satSetCount >= 384) ||
                            (readyForSixZoneVal == true && valSetCount >= 384))
                        {
                            return false;
                        }

                        // The else-if chain sends each value line to one target; lines after an
                        // END marker match none and are ignored.
                        if (readyForDiplayId == true)
                        {
                            _displayId = Convert.ToUInt32(attribute, 10);
                        }

                        else if (readyForSixZoneEnable == true)
                        {
                            // Any nonzero number enables, so "3" gives true.
                            _enable = Convert.ToUInt32(attribute, 10) != 0;
                        }

                        else if (readyForSixZoneHue == true)
                        {
                            // Writes by position; a curve array shorter than 384 throws
                            // IndexOutOfRangeException before the count check can stop it.
                            _pHueCurve[hueSetCount] = Convert.ToInt32(attribute, 10);
                            hueSetCount++;
                        }
                        else if (readyForSixZoneSat == true)
                        {
                            _pSatCurve[satSetCount] = Convert.ToInt32(attribute, 10);
                            satSetCount++;
                        }
                        else if (readyForSixZoneVal == true)
                        {
                            _pValCurve[valSetCount] = Convert.ToInt32(attribute, 10);
                            valSetCount++;
                        }
                    }
                }

                // A block left short, such as a hue curve of 383 values, or one never opened
                // leaves its count below 384 and the parse fails.
                if (hueSetCount == 384 && satSetCount == 384 && valSetCount == 384)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            public override UInt32 GetDisplayId()
            {
                return _displayId;
            }

            /// <summary>
            /// True when the stored enable flag is false.
            /// </summary>
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public bool IsDisabled()
            {
                return _enable == false;
            }
        }
    }
}
