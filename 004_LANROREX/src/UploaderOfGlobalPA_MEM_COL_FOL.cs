/*
 * Records and replays uploads of a memory-color adjustment set (PA_MEM_COL_ADJS) for each display.
 * The outer uploader stores one CallTrace per display id in the inherited _callTraces map and then
 * forwards the same call to _apiDevice. A stored CallTrace can later be re-sent with UploadSelf,
 * copied with Clone, or written to a line-based text block with ToString. FromString parses that
 * same block back into the trace's existing _memColorAdjs, so the trace must already hold an
 * adjustment object, which both constructors provide. The hue, saturation and value sections share
 * four flags that are stored once on PA_MEM_COL_ADJS but repeated in every text section.
 */
using System;
using System.Collections.Generic;
using QDCMTYPES;

namespace LANROREX
{
    public partial class UploaderOfGlobalPA_MEM_COL_FOL : BaseUploaderOfGlobalCapability, IUploaderOfGlobalPA_MEM_COL_FOL
    {
        public partial class CallTrace : BaseCallTrace
        {
            /// <summary>
            /// Builds a blank trace whose adjustments are the "GREENERY" entry of the set returned
            /// by DefaultAdjustments.CreateMemColAdjs(); CreateGlobalPA_MEM_COL_FOLblankCallTrace
            /// relies on this so FromString always has an object to write into.
            /// </summary>
            public CallTrace(uint displayId)
            {
                _displayId = displayId;
                _memColorAdjs = DefaultAdjustments.CreateMemColAdjs()["GREENERY"];
            }

            /// <summary>
            /// Keeps the adjustment object it is given; no Clone is called here, unlike in Clone().
            /// </summary>
            public CallTrace(uint displayId, PA_MEM_COL_ADJS memColorAdjs)
            {
                _displayId = displayId;
                _memColorAdjs = memColorAdjs;
            }

            /// <summary>
            /// Id of the one display this trace targets; UploadSelf wraps it in a single-element
            /// list.
            /// </summary>
            private UInt32 _displayId;
            /// <summary>
            /// Holds the adjustments this trace uploads, prints and, in FromString, overwrites.
            /// </summary>
            private PA_MEM_COL_ADJS _memColorAdjs;

            // override virtual functions
            public override void UploadSelf(IApiDevice device)
            {
                // The device call takes a list of display ids, so the single id is wrapped in a
                // one-element list.
                List<UInt32> diplayIds = new List<UInt32>();
                diplayIds.Add(_displayId);
                device.UploadGlobalPA_MEM_COL_FOL(diplayIds, _memColorAdjs);
            }

            public override ICallTrace Clone()
            {
                // Passes _memColorAdjs.Clone() rather than the field itself, so the new trace
                // holds its own adjustment object instead of sharing this one's.
                return new UploaderOfGlobalPA_MEM_COL_FOL.CallTrace(_displayId, _memColorAdjs.Clone());
            }

            public override bool op_Equality(ICallTrace other)
            {
                if (other == null)
                    return false;
                // Any non-null argument trips this assertion and then returns false, so no two
                // traces compare equal through this method.
                DBG.Assert(false, "\n\n\n Add CallTrace equality check code here if ever needed \n\n\n\n");
                return false;
            }

            public override string ToString()
            {
                // Output is "DISPLAY ID", the id, then HUE, SAT and VAL sections, each with a
                // BEGIN marker, 11 numeric lines and an END marker; the value order is adj,
                // regionMax, regionMin, regionMid, the section's protect flag, contrast protect,
                // six-zone protect, blending, left edge, right edge, enable, and FromString
                // expects exactly this order.
                String s = "";
                // These four flags live once on the adjustment set but are written into all three
                // sections, so each section repeats the same values.
                bool enable =         _memColorAdjs.GetAdjEnable();
                bool blendEnable =    _memColorAdjs.GetBlendingEnable();
                bool sixZoneProtect = _memColorAdjs.GetProtectSixZone();
                bool conProtect =     _memColorAdjs.GetProtectContrast();

                PA_MEM_COL_ADJ memHueAdj = _memColorAdjs.GetAdjHue();
                PA_MEM_COL_ADJ memSatAdj = _memColorAdjs.GetAdjSat();
                PA_MEM_COL_ADJ memValAdj = _memColorAdjs.GetAdjVal();

                UInt32 hueTrapEdgeLeft = 0, hueTrapEdgeRight = 0;
                UInt32 satTrapEdgeLeft = 0, satTrapEdgeRight = 0;
                UInt32 valTrapEdgeLeft = 0, valTrapEdgeRight = 0;

                // An edge of STEP prints as 1 and any other edge prints as 0; FromString maps
                // nonzero back to STEP and 0 to SLOPE, so an edge value other than STEP or SLOPE
                // comes back as SLOPE.
                satTrapEdgeLeft = (memSatAdj.trapezoidEdgeLeft != TRAPEZOID_EDGE.STEP) ? 0u : (UInt32)1;
                satTrapEdgeRight = (memSatAdj.trapezoidEdgeRight != TRAPEZOID_EDGE.STEP) ? 0u : (UInt32)1;
                valTrapEdgeLeft = (memValAdj.trapezoidEdgeLeft != TRAPEZOID_EDGE.STEP) ? 0u : (UInt32)1;
                valTrapEdgeRight = (memValAdj.trapezoidEdgeRight != TRAPEZOID_EDGE.STEP) ? 0u : (UInt32)1;
               

                s += "DISPLAY ID\n";
                // The format "{0,0:D}" uses alignment 0, so there is no padding, and D gives a
                // plain decimal integer, for example id 3 becomes the line "3".
                s += String.Format("{0,0:D}\n", _displayId);

                s += "MEM_COL_FOL_HUE_BEGIN\n";
                // adj is printed as a signed int, so a negative value keeps its minus sign and
                // FromString reads it back with Convert.ToInt32.
                s += String.Format("{0,0:D}\n", memHueAdj.adj);
                // The region ints are cast to UInt32 before printing, so a region of -1 prints as
                // 4294967295; FromString parses it with ToUInt32 and its (int) cast in the default
                // unchecked context gives -1 again.
                s += String.Format("{0,0:D}\n", (UInt32)memHueAdj.regionMax);
                s += String.Format("{0,0:D}\n", (UInt32)memHueAdj.regionMin);
                s += String.Format("{0,0:D}\n", (UInt32)memHueAdj.regionMid);
                s += String.Format("{0,0:D}\n", (memHueAdj.memColorProtect) ? 1 : 0);
                s += String.Format("{0,0:D}\n", (conProtect) ? 1 : 0);
                s += String.Format("{0,0:D}\n", (sixZoneProtect) ? 1 : 0);
                s += String.Format("{0,0:D}\n", (blendEnable) ? 1 : 0);
                s += String.Format("{0,0:D}\n", hueTrapEdgeLeft);
                s += String.Format("{0,0:D}\n", hueTrapEdgeRight);
                s += String.Format("{0,0:D}\n", (enable) ? 1 : 0);
                s += "MEM_COL_FOL_HUE_END\n";

                s += "MEM_COL_FOL_SAT_BEGIN\n";
                s += String.Format("{0,0:D}\n", memSatAdj.adj);
                s += String.Format("{0,0:D}\n", (UInt32)memSatAdj.regionMax);
                s += String.Format("{0,0:D}\n", (UInt32)memSatAdj.regionMin);
                s += String.Format("{0,0:D}\n", (UInt32)memSatAdj.regionMid);
                s += String.Format("{0,0:D}\n", (memSatAdj.memColorProtect) ? 1 : 0);
                s += String.Format("{0,0:D}\n", (conProtect) ? 1 : 0);
                s += String.Format("{0,0:D}\n", (sixZoneProtect) ? 1 : 0);
                s += String.Format("{0,0:D}\n", (blendEnable) ? 1 : 0);
                s += String.Format("{0,0:D}\n", satTrapEdgeLeft);
                s += String.Format("{0,0:D}\n", satTrapEdgeRight);
                s += String.Format("{0,0:D}\n", (enable) ? 1 : 0);
                s += "MEM_COL_FOL_SAT_END\n";

                s += "MEM_COL_FOL_VAL_BEGIN\n";
                s += String.Format("{0,0:D}\n", memValAdj.adj);
                s += String.Format("{0,0:D}\n", (UInt32)memValAdj.regionMax);
                s += String.Format("{0,0:D}\n", (UInt32)memValAdj.regionMin);
                s += String.Format("{0,0:D}\n", (UInt32)memValAdj.regionMid);
                s += String.Format("{0,0:D}\n", (memValAdj.memColorProtect) ? 1 : 0);
                s += String.Format("{0,0:D}\n", (conProtect) ? 1 : 0);
                s += String.Format("{0,0:D}\n", (sixZoneProtect) ? 1 : 0);
                s += String.Format("{0,0:D}\n", (blendEnable) ? 1 : 0);
                s += String.Format("{0,0:D}\n", valTrapEdgeLeft);
                s += String.Format("{0,0:D}\n", valTrapEdgeRight);
                s += String.Format("{0,0:D}\n", (enable) ? 1 : 0);
                s += "MEM_COL_FOL_VAL_END\n";
                return s;
            }

            public override bool FromString(String plain)
            {
                // Parsed values go into locals first; _memColorAdjs is only modified after all
                // three sections are complete, so a false return leaves the adjustments untouched.
                int hueAdj = 0, satAdj = 0, valAdj = 0;
                UInt32 hueRegionMax = 0, hueRegionMin = 0, hueRegionMid = 0;
                UInt32 satRegionMax = 0, satRegionMin = 0, satRegionMid = 0;
                UInt32 valRegionMax = 0, valRegionMin = 0, valRegionMid = 0;
                bool hueProtect = false, satProtect = false, valProtect = false;
                bool conProtect = false, sixZoneProtect = false, blendEnable = false, enable = false;

                TRAPEZOID_EDGE valTrapEdgeLeft = 0, valTrapEdgeRight = 0;
                TRAPEZOID_EDGE hueTrapEdgeLeft = 0, hueTrapEdgeRight = 0;
                TRAPEZOID_EDGE satTrapEdgeLeft = 0, satTrapEdgeRight = 0;

                
                // Each section must hold exactly 11 values, matching the 11 lines ToString writes
                // between each BEGIN and END marker.
                const int hueSize = 11;
                const int satSize = 11;
                const int valSize = 11;

                // These flags are a small state machine in which at most one is true, and it picks
                // which section the next numeric line belongs to; the counters give the position
                // inside that section.
                bool processDisplayId = false, processCurve = false, processSat = false, processVal = false;
                int hueProcessed=0, satProcessed=0, valProcessed=0;

                // Blank lines are dropped by RemoveEmptyEntries, but lines must end with a bare
                // '\n': with "\r\n" the trailing '\r' stops the markers from matching, and Convert
                // fails on numbers such as "5\r".
                string[] lines = plain.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < lines.Length; ++i)
                {
                    string line = lines[i];
                    // Lines that appear before any marker or after an END marker match no branch
                    // and are ignored.
                    if (line == "DISPLAY ID")
                    {
                        processDisplayId = true;
                        processCurve = false;

                        processSat = false;

                        processVal = false;

                        hueProcessed = 0;
                        continue;
                    }
                    else if (line == "MEM_COL_FOL_HUE_BEGIN")
                    {
                        processDisplayId = false;
                        processCurve = true;

                        processSat = false;

                        processVal = false;

                        hueProcessed = 0;
                        continue;
                    }
                    else if (line == "MEM_COL_FOL_HUE_END")
                    {
                        processDisplayId = false;
                        processCurve = false;

                        processSat = false;

                        processVal = false;
                    }
                    else if (line == "MEM_COL_FOL_SAT_BEGIN")
                    {
                        processDisplayId = false;
                        processCurve = false;

                        processSat = true;
                        processVal = false;

                        satProcessed = 0;
                        continue;
                    }
                    else if (line == "MEM_COL_FOL_SAT_END")
                    {
                        processDisplayId = false;
                        processCurve = false;

                        processSat = false;
                        processVal = false;
                    }
                    else if (line == "MEM_COL_FOL_VAL_BEGIN")
                    {
                        processDisplayId = false;
                        processCurve = false;

                        processSat = false;

                        processVal = true;
                        valProcessed = 0;

                        continue;
                    }
                    else if (line == "MEM_COL_FOL_VAL_END")
                    {
                        processDisplayId = false;
                        processCurve = false;

                        processSat = false;

                        processVal = false;

                    }
                    else if (((processCurve) && (hueProcessed >= hueSize))
                        || ((processSat) && (satProcessed >= satSize))
                        || ((processVal) && (valProcessed >= valSize)))
                    {
                        //to much curve values
                        return false;
                    }
                    else if (processDisplayId)
                    {
                        // Every line after "DISPLAY ID" until the next marker overwrites
                        // _displayId, so the last one wins; it is written at once and is kept even
                        // if the parse later returns false, and a non-numeric line throws from
                        // Convert instead of returning false.
                        _displayId = Convert.ToUInt32(line, 10);
                    }
                    else if (processCurve)
                    {
                        // The counter is both the index of the value being read and, after it is
                        // incremented, the number of hue values seen so far; it reaches 11 only
                        // when every case has run.
                        switch (hueProcessed)
                        {
                            case 0:
                                hueAdj = Convert.ToInt32(line, 10);
                                hueProcessed = 1;
                                break;

                            case 1:
                                hueRegionMax = Convert.ToUInt32(line, 10);
                                hueProcessed = 2;
                                break;

                            case 2:
                                hueRegionMin = Convert.ToUInt32(line, 10);
                                hueProcessed = 3;
                                break;

                            case 3:
                                hueRegionMid = Convert.ToUInt32(line, 10);
                                hueProcessed = 4;
                                break;

                            case 4:
                                // Any nonzero number counts as true, so "2" and "1" give the same
                                // result.
                                hueProtect = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                hueProcessed = 5;
                                break;

                            case 5:
                                // Contrast protect, six-zone protect, blending and enable are
                                // shared locals, so the section parsed last sets their final
                                // values; in ToString's order, the value section does.
                                conProtect = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                hueProcessed = 6;
                                break;

                            case 6:
                                sixZoneProtect = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                hueProcessed = 7;
                                break;

                            case 7:
                                blendEnable = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                hueProcessed = 8;
                                break;

                            case 8:
                                // A nonzero number means STEP and 0 means SLOPE, which reverses
                                // the mapping ToString uses for saturation and value edges.
                                hueTrapEdgeLeft = ((Convert.ToUInt32(line, 10) != 0) ? TRAPEZOID_EDGE.STEP : TRAPEZOID_EDGE.SLOPE);
                                hueProcessed = 9;
                                break;

                            case 9:
                                hueTrapEdgeRight = ((Convert.ToUInt32(line, 10) != 0) ? TRAPEZOID_EDGE.STEP : TRAPEZOID_EDGE.SLOPE);
                                hueProcessed = 10;
                                break;

                            case 10:
                                enable = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                hueProcessed = 11;
                                break;
                        }
                    }
                    else if (processSat)
                    {
                        // Mirrors the hue switch, with the same 11 positions and the same shared
                        // flags.
                        switch (satProcessed)
                        {
                            case 0:
                                satAdj = Convert.ToInt32(line, 10);
                                satProcessed = 1;
                                break;

                            case 1:
                                satRegionMax = Convert.ToUInt32(line, 10);
                                satProcessed = 2;
                                break;

                            case 2:
                                satRegionMin = Convert.ToUInt32(line, 10);
                                satProcessed = 3;
                                break;

                            case 3:
                                satRegionMid = Convert.ToUInt32(line, 10);
                                satProcessed = 4;
                                break;

                            case 4:
                                satProtect = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                satProcessed = 5;
                                break;

                            case 5:
                                conProtect = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                satProcessed = 6;
                                break;

                            case 6:
                                sixZoneProtect = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                satProcessed = 7;
                                break;

                            case 7:
                                blendEnable = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                satProcessed = 8;
                                break;

                            case 8:
                                satTrapEdgeLeft = ((Convert.ToUInt32(line, 10) != 0) ? TRAPEZOID_EDGE.STEP : TRAPEZOID_EDGE.SLOPE);
                                satProcessed = 9;
                                break;

                            case 9:
                                satTrapEdgeRight = ((Convert.ToUInt32(line, 10) != 0) ? TRAPEZOID_EDGE.STEP : TRAPEZOID_EDGE.SLOPE);
                                satProcessed = 10;
                                break;

                            case 10:
                                enable = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                satProcessed = 11;
                                break;

                        }
                    }
                    else if (processVal)
                    {
                        // Mirrors the hue switch for the value section, which also reads the
                        // shared flags last when the sections come in ToString's order.
                        switch (valProcessed)
                        {
                            case 0:
                                valAdj = Convert.ToInt32(line, 10);
                                valProcessed = 1;
                                break;

                            case 1:
                                valRegionMax = Convert.ToUInt32(line, 10);
                                valProcessed = 2;
                                break;

                            case 2:
                                valRegionMin = Convert.ToUInt32(line, 10);
                                valProcessed = 3;
                                break;

                            case 3:
                                valRegionMid = Convert.ToUInt32(line, 10);
                                valProcessed = 4;
                                break;

                            case 4:
                                valProtect = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                valProcessed = 5;
                                break;

                            case 5:
                                conProtect = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                valProcessed = 6;
                                break;

                            case 6:
                                sixZoneProtect = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                valProcessed = 7;
                                break;

                            case 7:
                                blendEnable = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                valProcessed = 8;
                                break;

                            case 8:
                                valTrapEdgeLeft = ((Convert.ToUInt32(line, 10) != 0) ? TRAPEZOID_EDGE.STEP : TRAPEZOID_EDGE.SLOPE);
                                valProcessed = 9;
                                break;

                            case 9:
                                valTrapEdgeRight = ((Convert.ToUInt32(line, 10) != 0) ? TRAPEZOID_EDGE.STEP : TRAPEZOID_EDGE.SLOPE);
                                valProcessed = 10;
                                break;

                            case 10:
                                enable = (Convert.ToUInt32(line, 10) != 0) ? true : false;
                                valProcessed = 11;
                                break;
                        }
                    }
                }

                // All three sections must be complete, and they may appear in any order; a missing
                // section leaves its counter at 0 and the parse fails, for example hue 11, sat 11,
                // val 0 returns false.
                if ((hueProcessed != hueSize) || (satProcessed != satSize) || (valProcessed != valSize))
                    return false;

                // The parsed values are assigned to fields of the hue, saturation and value
                // objects that these getters return.
                PA_MEM_COL_ADJ hueMemColorAdj = _memColorAdjs.GetAdjHue();
                PA_MEM_COL_ADJ satMemColorAdj = _memColorAdjs.GetAdjSat();
                PA_MEM_COL_ADJ valMemColorAdj = _memColorAdjs.GetAdjVal();

                hueMemColorAdj.adj = hueAdj;
                // The (int) casts undo ToString's UInt32 casts on the region bounds.
                hueMemColorAdj.regionMax = (int)hueRegionMax;
                hueMemColorAdj.regionMin = (int)hueRegionMin;
                hueMemColorAdj.regionMid = (int)hueRegionMid;
                hueMemColorAdj.memColorProtect = hueProtect;

                satMemColorAdj.adj = satAdj;
                satMemColorAdj.regionMax = (int)satRegionMax;
                satMemColorAdj.regionMin = (int)satRegionMin;
                satMemColorAdj.regionMid = (int)satRegionMid;
                satMemColorAdj.memColorProtect = satProtect;

                valMemColorAdj.adj = valAdj;
                valMemColorAdj.regionMax = (int)valRegionMax;
                valMemColorAdj.regionMin = (int)valRegionMin;
                valMemColorAdj.regionMid = (int)valRegionMid;
                valMemColorAdj.memColorProtect = valProtect;

                // The shared flags are set once on the adjustment set, using the values from
                // whichever section was parsed last.
                _memColorAdjs.SetAdjEnable(enable);
                _memColorAdjs.SetProtectContrast(conProtect);
                _memColorAdjs.SetProtectSixZone(sixZoneProtect);
                _memColorAdjs.SetBlendingEnable(blendEnable);

                hueMemColorAdj.trapezoidEdgeLeft = hueTrapEdgeLeft;
                hueMemColorAdj.trapezoidEdgeRight = hueTrapEdgeRight;

                satMemColorAdj.trapezoidEdgeLeft = satTrapEdgeLeft;
                satMemColorAdj.trapezoidEdgeRight = satTrapEdgeRight;

                valMemColorAdj.trapezoidEdgeLeft = valTrapEdgeLeft;
                valMemColorAdj.trapezoidEdgeRight = valTrapEdgeRight;

                return true;
            }




            // remainder of Implementation
            public override UInt32 GetDisplayId()
            {
                return _displayId;
            }

            public bool IsDisabled()
            {
                // A trace counts as disabled when the adjustment set's enable flag is false;
                // ToString writes that flag as the last line of every section.
                return !_memColorAdjs.GetAdjEnable();
            }

        };

        public virtual void UploadGlobalPA_MEM_COL_FOL(List<ICallTrace> callTraces)
        {
            // Hands previously recorded traces to the base class Upload for replay.
            Upload(callTraces);
        }

        public virtual void UploadGlobalPA_MEM_COL_FOL(List<UInt32> diplayIds, PA_MEM_COL_ADJS memColorAdjs)
        {
            // Each id replaces any earlier trace for that display, and all of them share the one
            // memColorAdjs object passed in; the traces are recorded before the device call, so
            // they stay recorded even if that call throws.
            foreach(UInt32 diplayId in diplayIds)
                _callTraces[diplayId] = new UploaderOfGlobalPA_MEM_COL_FOL.CallTrace(diplayId, memColorAdjs);
            // The device gets a single call with the full id list rather than one call per
            // display.
            _apiDevice.UploadGlobalPA_MEM_COL_FOL(diplayIds, memColorAdjs);
        }

        public virtual ICallTrace GetGlobalPA_MEM_COL_FOLcallTrace(UInt32 displayId)
        {
            // Delegates the lookup of a single display's trace to the base class.
            return GetCallTrace(displayId);
        }

        public virtual Dictionary<UInt32, ICallTrace> GetGlobalPA_MEM_COL_FOLcallTraces()
        {
            // Returns the base class's map of traces keyed by display id.
            return GetCallTraces();
        }

        public virtual ICallTrace CreateGlobalPA_MEM_COL_FOLblankCallTrace(UInt32 displayId)
        {
            // Uses the one-argument constructor, so the blank trace starts from the "GREENERY"
            // defaults and can be filled in with FromString.
            return new UploaderOfGlobalPA_MEM_COL_FOL.CallTrace(displayId);
        }



        // constructors
        public UploaderOfGlobalPA_MEM_COL_FOL(IApiDevice device)
            : base(device) { }

    }
}
