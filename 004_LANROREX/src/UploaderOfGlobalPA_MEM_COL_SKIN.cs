/*
 * Keeps, per display, the last PA_MEM_COL_ADJS sent through this uploader and forwards those
 * adjustments to the IApiDevice. A direct upload first records a CallTrace for each display ID in
 * the base class's _callTraces and then calls the device once. A list of existing traces goes to
 * the base class's Upload instead. Each CallTrace holds one display ID and its adjustments, can
 * send itself to a device, and converts to and from a line-based text form. ToString and
 * FromString share that form: a DISPLAY ID section, then HUE, SAT and VAL blocks of exactly eleven
 * value lines each.
 */
using System;
using System.Collections.Generic;
using QDCMTYPES;

namespace LANROREX
{
    public partial class UploaderOfGlobalPA_MEM_COL_SKIN : BaseUploaderOfGlobalCapability, IUploaderOfGlobalPA_MEM_COL_SKIN
    {
        /// <summary>
        /// Passes the traces straight to the base class's Upload; this method does not itself write
        /// to _callTraces.
        /// </summary>
        public virtual void UploadGlobalPA_MEM_COL_SKIN(List<ICallTrace> callTraces)
        {
            Upload(callTraces);
        }
        /// <summary>
        /// Records a trace for each listed display, then sends the whole list to the device in one
        /// call. This method makes no copy of memColorAdjs and passes it on as given, both to the
        /// traces and to the device.
        /// </summary>
        public virtual void UploadGlobalPA_MEM_COL_SKIN(List<uint> diplayIds, PA_MEM_COL_ADJS memColorAdjs)
        {
            foreach (uint displayId in diplayIds)
                _callTraces[displayId] = new CallTrace(displayId, memColorAdjs);

            // Runs after the loop, so the traces are already recorded if this call throws; an
            // empty list stores nothing but still reaches the device.
            _apiDevice.UploadGlobalPA_MEM_COL_SKIN(diplayIds, memColorAdjs);

        }
        /// <summary>
        /// Delegates to the base class lookup; what is returned for a display with no trace is
        /// decided there.
        /// </summary>
        public virtual ICallTrace GetGlobalPA_MEM_COL_SKINcallTrace(uint displayId)
        {
            return GetCallTrace(displayId);
        }
        /// <summary>
        /// Returns the base class's collection, which includes the traces stored by the direct
        /// upload overload.
        /// </summary>
        public virtual Dictionary<uint, ICallTrace> GetGlobalPA_MEM_COL_SKINcallTraces()
        {
            return GetCallTraces();
        }
        /// <summary>
        /// Builds a trace with the default adjustments for the given display; it is only returned,
        /// not stored in _callTraces, and nothing is sent to the device.
        /// </summary>
        public virtual ICallTrace CreateGlobalPA_MEM_COL_SKINblankCallTrace(uint displayId)
        {
            return new CallTrace(displayId);
        }

        public UploaderOfGlobalPA_MEM_COL_SKIN(IApiDevice device)
            : base(device)
        {
        }

        public partial class CallTrace : BaseCallTrace
        {
            /// <summary>
            /// Starts from the SKIN entry of DefaultAdjustments.CreateMemColAdjs, which FromString
            /// then overwrites field by field when it succeeds.
            /// </summary>
            public CallTrace(uint displayId)
            {
                _displayId = displayId;
                _memColorAdjs = DefaultAdjustments.CreateMemColAdjs()["SKIN"];
            }

            /// <summary>
            /// Stores memColorAdjs as given, without cloning; Clone is where a copy is requested.
            /// </summary>
            public CallTrace(uint displayId, PA_MEM_COL_ADJS memColorAdjs)
            {
                _displayId = displayId;
                _memColorAdjs = memColorAdjs;
            }

            /// <summary>
            /// Set by both constructors and also by FromString whenever it reads a value line under
            /// DISPLAY ID.
            /// </summary>
            private uint _displayId;
            /// <summary>
            /// Holds the adjustments that UploadSelf sends, ToString prints and FromString updates
            /// in place.
            /// </summary>
            private PA_MEM_COL_ADJS _memColorAdjs;
            /// <summary>
            /// Wraps the single display ID in a one-element list, because the device method takes a
            /// list of displays and one adjustment set for all of them.
            /// </summary>
            public override void UploadSelf(LANROREX.IApiDevice device)
            {

                List<uint> diplayIds = new List<uint>();
                diplayIds.Add(_displayId);
                device.UploadGlobalPA_MEM_COL_SKIN(diplayIds, _memColorAdjs);
            }
            /// <summary>
            /// Calls Clone on the adjustments instead of reusing the reference, unlike the
            /// two-argument constructor used by the direct upload.
            /// </summary>
            public override ICallTrace Clone()
            {
                return new CallTrace(_displayId, _memColorAdjs.Clone());
            }

            /// <summary>
            /// A null argument returns false; any other argument triggers DBG.Assert(false, ...)
            /// and then also returns false, so this method reports no two traces as equal.
            /// </summary>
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
            /// Builds the text that FromString reads: a DISPLAY ID header and value, then HUE, SAT
            /// and VAL blocks of eleven numeric lines each, every line ending in \n. Within a block
            /// the order is adj, regionMax, regionMin, regionMid, memColorProtect,
            /// protect-contrast, protect-six-zone, blending, left edge, right edge, enable; the
            /// four global flags are repeated in all three blocks.
            /// </summary>
            public override string ToString()
            {
                string plain = "";
                PA_MEM_COL_ADJ hueAdjs, satAdjs,
                    valAdjs;
                hueAdjs = _memColorAdjs.GetAdjHue();
                satAdjs = _memColorAdjs.GetAdjSat();
                valAdjs = _memColorAdjs.GetAdjVal();
                bool enable = _memColorAdjs.GetAdjEnable();
                bool protectConstrast = _memColorAdjs.GetProtectContrast();
                bool protectSixZone = _memColorAdjs.GetProtectSixZone();
                bool blendingEnable = _memColorAdjs.GetBlendingEnable();

                uint hueLeft = 0, hueRight = 0, valLeft = 0, valRight = 0;

                // hueLeft and hueRight are taken from the saturation adjustment's edges and are
                // printed in the SAT block; STEP becomes 1 and any other edge becomes 0.
                hueLeft = (satAdjs.trapezoidEdgeLeft == TRAPEZOID_EDGE.STEP) ? 1u : 0u;
                hueRight = (satAdjs.trapezoidEdgeRight == TRAPEZOID_EDGE.STEP) ? 1u : 0u;
                // The value adjustment's edges are converted the same way and go into the VAL
                // block.
                valLeft = (valAdjs.trapezoidEdgeLeft == TRAPEZOID_EDGE.STEP) ? 1u : 0u;
                valRight = (valAdjs.trapezoidEdgeRight == TRAPEZOID_EDGE.STEP) ? 1u : 0u;

                // Protect flags are kept per block, unlike the four global flags read above.
                bool hueProt = hueAdjs.memColorProtect, satProt = satAdjs.memColorProtect, valProt = valAdjs.memColorProtect;
                int hueAdj = hueAdjs.adj, satAdj = satAdjs.adj, valAdj = valAdjs.adj;
                // Region bounds are cast from int to UInt32 for printing; in the default unchecked
                // context a bound of -1 prints as 4294967295, and FromString's (int) cast turns it
                // back into -1.
                UInt32 hueMax = (UInt32)hueAdjs.regionMax, hueMin = (UInt32)hueAdjs.regionMin,
                    hueMid = (UInt32)hueAdjs.regionMid, satMax = (UInt32)satAdjs.regionMax, satMin = (UInt32)satAdjs.regionMin,
                    satMid = (UInt32)satAdjs.regionMid, valMax = (UInt32)valAdjs.regionMax, valMin = (UInt32)valAdjs.regionMin,
                    valMid = (UInt32)valAdjs.regionMid;
                plain += "DISPLAY ID\n";
                // Alignment 0 adds no padding and D prints plain decimal, so a display ID of 7
                // becomes "7".
                plain += String.Format("{0,0:D}\n", _displayId);
                plain += "MEM_COL_SKIN_HUE_BEGIN\n";
                // adj stays signed, so a value such as -12 is written with its minus sign.
                plain += String.Format("{0,0:D}\n", hueAdj);
                plain += String.Format("{0,0:D}\n", hueMax);
                plain += String.Format("{0,0:D}\n", hueMin);
                plain += String.Format("{0,0:D}\n", hueMid);
                // Booleans are written as 1 or 0; FromString treats any nonzero value as true.
                plain += String.Format("{0,0:D}\n", (UInt32)(hueProt ? 1U : 0U));
                plain += String.Format("{0,0:D}\n", (UInt32)(protectConstrast ? 1U : 0U));
                plain += String.Format("{0,0:D}\n", (UInt32)(protectSixZone ? 1U : 0U));
                plain += String.Format("{0,0:D}\n", (UInt32)(blendingEnable ? 1U : 0U));
                // The hue block's two edge positions are always written as 0, so reading this text
                // back sets both hue edges to SLOPE whatever they were.
                plain += String.Format("{0,0:D}\n", 0U);
                plain += String.Format("{0,0:D}\n", 0U);
                // Enable is the eleventh and last line of each block; reading it is what brings a
                // block's count to 11 in FromString.
                plain += String.Format("{0,0:D}\n", (UInt32)(enable ? 1U : 0U));

                plain += "MEM_COL_SKIN_HUE_END\n";

                plain += "MEM_COL_SKIN_SAT_BEGIN\n";
                plain += String.Format("{0,0:D}\n", satAdj);
                plain += String.Format("{0,0:D}\n", satMax);
                plain += String.Format("{0,0:D}\n", satMin);
                plain += String.Format("{0,0:D}\n", satMid);
                plain += String.Format("{0,0:D}\n", (UInt32)(satProt ? 1U : 0U));
                plain += String.Format("{0,0:D}\n", (UInt32)(protectConstrast ? 1U : 0U));
                plain += String.Format("{0,0:D}\n", (UInt32)(protectSixZone ? 1U : 0U));
                plain += String.Format("{0,0:D}\n", (UInt32)(blendingEnable ? 1U : 0U));
                // Edge lines of the SAT block, holding the saturation edges computed above.
                plain += String.Format("{0,0:D}\n", hueLeft);
                plain += String.Format("{0,0:D}\n", hueRight);
                plain += String.Format("{0,0:D}\n", (UInt32)(enable ? 1U : 0U));
                plain += "MEM_COL_SKIN_SAT_END\n";

                plain += "MEM_COL_SKIN_VAL_BEGIN\n";
                plain += String.Format("{0,0:D}\n", valAdj);
                plain += String.Format("{0,0:D}\n", valMax);
                plain += String.Format("{0,0:D}\n", valMin);
                plain += String.Format("{0,0:D}\n", valMid);
                plain += String.Format("{0,0:D}\n", (UInt32)(valProt ? 1U : 0U));
                plain += String.Format("{0,0:D}\n", (UInt32)(protectConstrast ? 1U : 0U));
                plain += String.Format("{0,0:D}\n", (UInt32)(protectSixZone ? 1U : 0U));
                plain += String.Format("{0,0:D}\n", (UInt32)(blendingEnable ? 1U : 0U));
                plain += String.Format("{0,0:D}\n", valLeft);
                plain += String.Format("{0,0:D}\n", valRight);
                plain += String.Format("{0,0:D}\n", (UInt32)(enable ? 1U : 0U));

                plain += "MEM_COL_SKIN_VAL_END\n";

                return plain;
            }
            /// <summary>
            /// Parses the format written by ToString and applies it only if each of the HUE, SAT
            /// and VAL blocks supplied all eleven values, returning true then and false otherwise.
            /// Parsed values stay in locals until that point, so on false the adjustments are
            /// untouched, but _displayId is written as soon as its value line is read.
            /// </summary>
            public override bool FromString(string plain)
            {
                // Removing empty entries skips blank lines, but lines are matched exactly, so text
                // with \r\n line ends matches no marker, every line is ignored and the result is
                // false.
                string[] splitted = plain.Split(new string[1] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                int index = 0;
                // These flags say which section the current value lines belong to; at most one is
                // true at a time, a BEGIN or DISPLAY ID marker selects one and an END marker
                // clears them all.
                bool
                        foundDisplayId = false,
                        foundHue = false,
                        foundSat = false,
                        foundVal = false;
                // Each counter is the index of the next field inside its block and reaches 11 once
                // enable is read; END markers leave counters unchanged so the final check can see
                // them.
                int
                        cntHue = 0,
                        cntSat = 0,
                        cntVal = 0;
                int hueAdj = 0, satAdj = 0, valAdj = 0;
                UInt32 hueMax = 0, hueMin = 0, hueMid = 0,
                    satMax = 0, satMin = 0, satMid = 0,
                    valMax = 0, valMin = 0, valMid = 0;
                bool hueProt = false, satProt = false, valProt = false;
                // The four global flags are shared by all three blocks, so the block parsed last
                // wins; for example, enable 1 in HUE and 0 in VAL yields enable false.
                bool enable = false, protectContrast = false, protectSixZone = false, blendingEnable = false;
                // Edges default to SLOPE and keep that value unless a nonzero edge line is read.
                TRAPEZOID_EDGE
                        hueLeft = TRAPEZOID_EDGE.SLOPE,
                        hueRight = TRAPEZOID_EDGE.SLOPE,
                        satLeft = TRAPEZOID_EDGE.SLOPE,
                        satRight = TRAPEZOID_EDGE.SLOPE,
                        valLeft = TRAPEZOID_EDGE.SLOPE,
                        valRight = TRAPEZOID_EDGE.SLOPE;
                foreach (string line in splitted)
                {
                    switch (line)
                    {
                    // Resetting cntHue here means that a HUE block placed before a DISPLAY ID
                    // marker loses its count, and FromString returns false unless another HUE
                    // block follows.
                    case "DISPLAY ID":
                        foundDisplayId = true;
                        foundHue = false;
                        foundSat = false;
                        foundVal = false;
                        cntHue = 0;
                        break;
                    // A repeated BEGIN restarts the count, so a later block of the same kind
                    // overwrites the earlier values.
                    case "MEM_COL_SKIN_HUE_BEGIN":
                        foundDisplayId = false;
                        foundHue = true;
                        foundSat = false;
                        foundVal = false;
                        cntHue = 0;
                        break;
                    // END only clears the section flags; value lines after it and before the next
                    // marker are ignored.
                    case "MEM_COL_SKIN_HUE_END":
                        foundDisplayId = false;
                        foundHue = false;
                        foundSat = false;
                        foundVal = false;
                        break;
                    case "MEM_COL_SKIN_SAT_BEGIN":
                        foundDisplayId = false;
                        foundHue = false;
                        foundSat = true;
                        foundVal = false;
                        cntSat = 0;
                        break;
                    case "MEM_COL_SKIN_SAT_END":
                        foundDisplayId = false;
                        foundHue = false;
                        foundSat = false;
                        foundVal = false;
                        break;
                    case "MEM_COL_SKIN_VAL_BEGIN":
                        foundDisplayId = false;
                        foundHue = false;
                        foundSat = false;
                        foundVal = true;
                        cntVal = 0;
                        break;
                    case "MEM_COL_SKIN_VAL_END":
                        foundDisplayId = false;
                        foundHue = false;
                        foundSat = false;
                        foundVal = false;
                        break;
                    default:
                        // A twelfth value line inside an open block makes the whole parse fail at
                        // once.
                        if ((foundHue && cntHue >= 11) || (foundSat && cntSat >= 11) || (foundVal && cntVal >= 11))
                            return false;
                        // Every value line under DISPLAY ID overwrites _displayId, so the last one
                        // wins; a line that is not a decimal number makes Convert throw rather
                        // than return false.
                        if (foundDisplayId)
                        {
                            _displayId = Convert.ToUInt32(line, 10);
                        }
                        else if (foundHue)
                        {
                            // Fields are taken strictly in ToString's order, each case consuming
                            // one line and moving the counter on; Convert.ToUInt32 throws on a
                            // negative or non-numeric line.
                            switch (cntHue)
                            {
                                case 0:
                                    {
                                        // adj is the only signed field, so a leading minus sign is
                                        // accepted here.
                                        hueAdj = Convert.ToInt32(line, 10);
                                        cntHue = 1;
                                        break;
                                    }
                                case 1:
                                    {
                                        hueMax = Convert.ToUInt32(line, 10);
                                        cntHue = 2;
                                        break;
                                    }
                                case 2:
                                    {
                                        hueMin = Convert.ToUInt32(line, 10);
                                        cntHue = 3;
                                        break;
                                    }
                                case 3:
                                    {
                                        hueMid = Convert.ToUInt32(line, 10);
                                        cntHue = 4;
                                        break;
                                    }
                                case 4:
                                    {
                                        hueProt = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                        cntHue = 5;
                                        break;
                                    }
                                case 5:
                                    {
                                        protectContrast = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                        cntHue = 6;
                                        break;
                                    }
                                case 6:
                                    {
                                        protectSixZone = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                        cntHue = 7;
                                        break;
                                    }
                                case 7:
                                    {
                                        blendingEnable = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                        cntHue = 8;
                                        break;
                                    }
                                case 8:
                                    {
                                        // Positions 8 and 9 map a nonzero value to STEP and zero
                                        // to SLOPE; ToString always writes 0 at these positions
                                        // for hue.
                                        hueLeft = (Convert.ToUInt32(line, 10) != 0) ? TRAPEZOID_EDGE.STEP : TRAPEZOID_EDGE.SLOPE;
                                        cntHue = 9;
                                        break;
                                    }
                                case 9:
                                    {
                                        hueRight = (Convert.ToUInt32(line, 10) != 0) ? TRAPEZOID_EDGE.STEP : TRAPEZOID_EDGE.SLOPE;
                                        cntHue = 10;
                                        break;
                                    }
                                case 10:
                                    {
                                        // Reading enable completes the block; after this, any
                                        // further value line in the same block fails the check
                                        // above.
                                        enable = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                        cntHue = 11;
                                        break;
                                    }
                                default:
                                    {
                                        cntHue++;
                                        break;
                                    }
                            }
                        }
                        else if (foundSat)
                        {
                            // Uses the same layout as the hue block, filling the saturation locals
                            // and setting the shared flags again.
                            switch (cntSat)
                            {
                                case 0:
                                    {
                                        satAdj = Convert.ToInt32(line, 10);
                                        cntSat = 1;
                                        break;
                                    }
                                case 1:
                                    {
                                        satMax = Convert.ToUInt32(line, 10);
                                        cntSat = 2;
                                        break;
                                    }
                                case 2:
                                    {
                                        satMin = Convert.ToUInt32(line, 10);
                                        cntSat = 3;
                                        break;
                                    }
                                case 3:
                                    {
                                        satMid = Convert.ToUInt32(line, 10);
                                        cntSat = 4;
                                        break;
                                    }
                                case 4:
                                    {
                                        satProt = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                        cntSat = 5;
                                        break;
                                    }
                                case 5:
                                    {
                                        protectContrast = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                        cntSat = 6;
                                        break;
                                    }
                                case 6:
                                    {
                                        protectSixZone = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                        cntSat = 7;
                                        break;
                                    }
                                case 7:
                                    {
                                        blendingEnable = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                        cntSat = 8;
                                        break;
                                    }
                                case 8:
                                    {
                                        // These edges are applied to the saturation adjustment,
                                        // the same adjustment ToString read them from.
                                        satLeft = (Convert.ToUInt32(line, 10) != 0) ? TRAPEZOID_EDGE.STEP : TRAPEZOID_EDGE.SLOPE;
                                        cntSat = 9;
                                        break;
                                    }
                                case 9:
                                    {
                                        satRight = (Convert.ToUInt32(line, 10) != 0) ? TRAPEZOID_EDGE.STEP : TRAPEZOID_EDGE.SLOPE;
                                        cntSat = 10;
                                        break;
                                    }
                                case 10:
                                    {
                                        enable = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                        cntSat = 11;
                                        break;
                                    }
                                default:
                                    {
                                        cntSat++;
                                        break;
                                    }
                            }
                        }
                        else if (foundVal)
                        {
                            // Uses the same eleven-field layout for the value block; since it
                            // comes last in ToString's order, its global flags are the ones kept.
                            switch (cntVal)
                            {
                                case 0:
                                    {
                                        valAdj = Convert.ToInt32(line, 10);
                                        cntVal = 1;
                                        break;
                                    }
                                case 1:
                                    {
                                        valMax = Convert.ToUInt32(line, 10);
                                        cntVal = 2;
                                        break;
                                    }
                                case 2:
                                    {
                                        valMin = Convert.ToUInt32(line, 10);
                                        cntVal = 3;
                                        break;
                                    }
                                case 3:
                                    {
                                        valMid = Convert.ToUInt32(line, 10);
                                        cntVal = 4;
                                        break;
                                    }
                                case 4:
                                    {
                                        valProt = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                        cntVal = 5;
                                        break;
                                    }
                                case 5:
                                    {
                                        protectContrast = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                        cntVal = 6;
                                        break;
                                    }
                                case 6:
                                    {
                                        protectSixZone = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                        cntVal = 7;
                                        break;
                                    }
                                case 7:
                                    {
                                        blendingEnable = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                        cntVal = 8;
                                        break;
                                    }
                                case 8:
                                    {
                                        valLeft = (Convert.ToUInt32(line, 10) != 0) ? TRAPEZOID_EDGE.STEP : TRAPEZOID_EDGE.SLOPE;
                                        cntVal = 9;
                                        break;
                                    }
                                case 9:
                                    {
                                        valRight = (Convert.ToUInt32(line, 10) != 0) ? TRAPEZOID_EDGE.STEP : TRAPEZOID_EDGE.SLOPE;
                                        cntVal = 10;
                                        break;
                                    }
                                case 10:
                                    {
                                        enable = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                        cntVal = 11;
                                        break;
                                    }
                                default:
                                    {
                                        cntVal++;
                                        break;
                                    }
                            }
                        }
                        break;

                    }
                }
                // Applies nothing unless all three blocks were complete; a missing DISPLAY ID on
                // its own does not fail the parse and leaves the existing _displayId in place.
                if (cntHue == 11 && cntSat == 11 && cntVal == 11)
                {
                    // Fields are assigned on the objects returned by the getters, with the UInt32
                    // bounds cast back to int.
                    PA_MEM_COL_ADJ hueAdjs = _memColorAdjs.GetAdjHue();
                    PA_MEM_COL_ADJ satAdjs = _memColorAdjs.GetAdjSat();
                    PA_MEM_COL_ADJ valAdjs = _memColorAdjs.GetAdjVal();
                    
                    hueAdjs.adj = hueAdj;
                    hueAdjs.regionMax = (int)hueMax;
                    hueAdjs.regionMin = (int)hueMin;
                    hueAdjs.regionMid = (int)hueMid;
                    hueAdjs.memColorProtect = hueProt;

                    satAdjs.adj = satAdj;
                    satAdjs.regionMax = (int)satMax;
                    satAdjs.regionMin = (int)satMin;
                    satAdjs.regionMid = (int)satMid;
                    satAdjs.memColorProtect = satProt;

                    valAdjs.adj = valAdj;
                    valAdjs.regionMax = (int)valMax;
                    valAdjs.regionMin = (int)valMin;
                    valAdjs.regionMid = (int)valMid;
                    valAdjs.memColorProtect = valProt;

                    // The global flags are set once on the whole adjustment set, using whichever
                    // block supplied them last.
                    _memColorAdjs.SetAdjEnable(enable);
                    _memColorAdjs.SetProtectContrast (protectContrast);
                    _memColorAdjs.SetProtectSixZone (protectSixZone);
                    _memColorAdjs.SetBlendingEnable (blendingEnable);

                    // Hue edges come from hue positions 8 and 9, which ToString fills with 0, so
                    // after a round trip both hue edges are SLOPE.
                    hueAdjs.trapezoidEdgeLeft = hueLeft;
                    hueAdjs.trapezoidEdgeRight = hueRight;
                    satAdjs.trapezoidEdgeLeft = satLeft;
                    satAdjs.trapezoidEdgeRight = satRight;
                    valAdjs.trapezoidEdgeLeft = valLeft;
                    valAdjs.trapezoidEdgeRight = valRight;
                    return true;
                }
                return false;
            }

            public override uint GetDisplayId()
            {
                return _displayId;
            }

            /// <summary>
            /// Returns true when the adjustment set's enable flag is off; after FromString, that
            /// flag comes from the last block parsed.
            /// </summary>
            public bool IsDisabled()
            {
                return !_memColorAdjs.GetAdjEnable();
            }
        }
    }
}
