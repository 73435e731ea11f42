/*
 * Records and replays the sky memory-color adjustment for displays. The upload overload that takes
 * display ids stores one CallTrace per id in the inherited _callTraces and then forwards the same
 * call to _apiDevice; the list overload hands already captured traces to the inherited Upload.
 * Each CallTrace holds one display id and one adjustment set. It can send itself to a device, copy
 * itself, and convert itself to and from a line-based text form. ToString and FromString share
 * that text layout, so a change to the slot order in one must be matched in the other.
 */
using System;
using System.Collections.Generic;
using Microsoft.SqlServer.Server;

namespace LANROREX
{
    public partial class UploaderOfGlobalPA_MEM_COL_SKY : BaseUploaderOfGlobalCapability, IUploaderOfGlobalPA_MEM_COL_SKY
    {
        /// <summary>
        /// Passes already captured traces to the inherited Upload; this class does not filter or
        /// reorder them first.
        /// </summary>
        public virtual void UploadGlobalPA_MEM_COL_SKY(List<ICallTrace> callTraces)
        {
            Upload(callTraces);
        }

        /// <summary>
        /// Applies one adjustment set to every listed display: first each id's trace is replaced,
        /// then the device call is made once with the whole list.
        /// </summary>
        public virtual void UploadGlobalPA_MEM_COL_SKY(List<UInt32> diplayIds, QDCMTYPES.PA_MEM_COL_ADJS memColorAdjs)
        {
            // An empty list records no traces but still reaches the device call below.
            foreach (UInt32 displayId in diplayIds)
            {
                // Assigning by display id replaces any trace held for that id. Traces are written
                // before the device call, so they stay in _callTraces even if that call throws.
                _callTraces[displayId] = new CallTrace(displayId, memColorAdjs);
            }

            // The device receives the caller's list and adjustments exactly as passed, not the
            // trace objects.
            _apiDevice.UploadGlobalPA_MEM_COL_SKY(diplayIds, memColorAdjs);
        }

        /// <summary>
        /// Looks the trace up through the inherited GetCallTrace; what comes back for an unknown id
        /// is decided there.
        /// </summary>
        public virtual ICallTrace GetGlobalPA_MEM_COL_SKYcallTrace(UInt32 displayId)
        {
            return GetCallTrace(displayId);
        }

        public virtual Dictionary<UInt32, ICallTrace> GetGlobalPA_MEM_COL_SKYcallTraces()
        {
            return GetCallTraces();
        }

        /// <summary>
        /// Builds a trace holding the default sky adjustments for the id; it is only returned and
        /// is not placed in _callTraces.
        /// </summary>
        public virtual ICallTrace CreateGlobalPA_MEM_COL_SKYblankCallTrace(UInt32 displayId)
        {
            return new CallTrace(displayId);
        }

        public UploaderOfGlobalPA_MEM_COL_SKY(IApiDevice device) : base(device)
        {
        }

        public partial class CallTrace : BaseCallTrace
        {
            /// <summary>
            /// A CallTrace captures one display id with one adjustment set so the upload can be
            /// replayed later through UploadSelf. This constructor starts from the defaults: it
            /// takes the entry keyed "SKY" from DefaultAdjustments.CreateMemColAdjs(), which a
            /// later successful FromString overwrites.
            /// </summary>
            public CallTrace(uint displayId)
            {
                _displayId = displayId;
                _memColorAdjs = DefaultAdjustments.CreateMemColAdjs()["SKY"];
            }

            /// <summary>
            /// Uses memColorAdjs as given; Clone supplies a cloned set through this constructor.
            /// </summary>
            public CallTrace(uint displayId, QDCMTYPES.PA_MEM_COL_ADJS memColorAdjs)
            {
                _displayId = displayId;
                _memColorAdjs = memColorAdjs;
            }

            /// <summary>
            /// Display the trace replays to; FromString assigns it directly while parsing, even on
            /// a parse that then returns false.
            /// </summary>
            private UInt32 _displayId;
            /// <summary>
            /// Adjustment set that ToString reads, a successful FromString updates, and UploadSelf
            /// sends.
            /// </summary>
            private QDCMTYPES.PA_MEM_COL_ADJS _memColorAdjs;

            /// <summary>
            /// Replays the captured upload on the given device for this single display.
            /// </summary>
            public override void UploadSelf(IApiDevice device)
            {
                // The device API takes a list of ids, so the one stored id is wrapped in a
                // one-element list.
                var displayIds = new List<uint> { _displayId };

                device.UploadGlobalPA_MEM_COL_SKY(displayIds, _memColorAdjs);
            }

            /// <summary>
            /// Builds the copy from _memColorAdjs.Clone() rather than sharing this trace's field,
            /// and keeps the same display id.
            /// </summary>
            public override ICallTrace Clone()
            {
                return new CallTrace(_displayId, _memColorAdjs.Clone());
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
            /// Writes a fixed line layout: "DISPLAY ID" and the id, then hue, saturation and value
            /// blocks, each a BEGIN marker, eleven numbers and an END marker, every line ending in
            /// '\n'. Slots in each block are adj, regionMax, regionMin, regionMid, protect,
            /// ProtectContrast, ProtectSixZone, blending, two trapezoid flags and enable. For
            /// display 2 the text starts "DISPLAY ID\n2\nMEM_COL_SKY_HUE_BEGIN\n", and the whole
            /// output is 2 + 3 × 13 = 41 lines.
            /// </summary>
            public override string ToString()
            {
                string plain = "";

                QDCMTYPES.PA_MEM_COL_ADJ hueAdj = _memColorAdjs.GetAdjHue();
                QDCMTYPES.PA_MEM_COL_ADJ satAdj = _memColorAdjs.GetAdjSat();
                QDCMTYPES.PA_MEM_COL_ADJ valAdj = _memColorAdjs.GetAdjVal();

                bool enable = _memColorAdjs.GetAdjEnable();
                bool  safeContrast = _memColorAdjs.GetProtectContrast();
                bool  safeSixZone = _memColorAdjs.GetProtectSixZone();
                bool blendingEnable = _memColorAdjs.GetBlendingEnable();

                // These zeros are always replaced by the comparisons below.
                UInt32 rightTrapezoid0 = 0;
                UInt32 rightTrapezoid100 = 0;
                UInt32 leftTrapezoid0 = 0;
                UInt32 leftTrapezoid100 = 0;

                // Each flag is 1 when the edge is STEP and 0 for anything else. rightTrapezoid0
                // and rightTrapezoid100 take the saturation left and right edges; leftTrapezoid0
                // and leftTrapezoid100 take the value edges.
                rightTrapezoid0 = (UInt32)(satAdj.trapezoidEdgeLeft == QDCMTYPES.TRAPEZOID_EDGE.STEP  ? 1 : 0);
                rightTrapezoid100 = (UInt32)(satAdj.trapezoidEdgeRight == QDCMTYPES.TRAPEZOID_EDGE.STEP ? 1 : 0);
                leftTrapezoid0 = (UInt32)(valAdj.trapezoidEdgeLeft == QDCMTYPES.TRAPEZOID_EDGE.STEP ? 1 : 0);
                leftTrapezoid100 = (UInt32)(valAdj.trapezoidEdgeRight == QDCMTYPES.TRAPEZOID_EDGE.STEP ? 1 : 0);

                // Booleans are written as 1 or 0 so FromString can read them back with a nonzero
                // test.
                UInt32 memColorHueProtect = hueAdj.memColorProtect == true? 1u:0u;
                UInt32 memColorSatProtect = satAdj.memColorProtect == true ? 1u : 0u;
                UInt32 memColorValProtect = valAdj.memColorProtect == true ? 1u : 0u;

                // adj stays signed and prints with a minus sign when negative. The region values
                // are cast to UInt32; under the default unchecked conversion a regionMax of -1
                // prints as 4294967295, and FromString's (int) cast turns it back into -1.
                int memColorHuePoint0 = hueAdj.adj;
                // Slots 1 to 3 hold regionMax, regionMin and regionMid in that order, and
                // FromString maps them back in the same order.
                UInt32 memColorHuePoint25 = (UInt32)hueAdj.regionMax;
                UInt32 memColorHuePoint75 = (UInt32)hueAdj.regionMin;
                UInt32 memColorHuePoint100 = (UInt32)hueAdj.regionMid;

                int memColorSatPoint0 = satAdj.adj;
                UInt32 memColorSatPoint25 = (UInt32)satAdj.regionMax;
                UInt32 memColorSatPoint75 = (UInt32)satAdj.regionMin;
                UInt32 memColorSatPoint100 = (UInt32)satAdj.regionMid;

                int memColorValPoint0 = valAdj.adj;
                UInt32 memColorValPoint25 = (UInt32)valAdj.regionMax;
                UInt32 memColorValPoint75 = (UInt32)valAdj.regionMin;
                UInt32 memColorValPoint100 = (UInt32)valAdj.regionMid;

                plain = plain + "DISPLAY ID" + "\n";
                plain = plain + string.Format("{0,0:D}\n", _displayId);

                plain = plain + "MEM_COL_SKY_HUE_BEGIN" + "\n";
                plain = plain + string.Format("{0,0:D}\n", memColorHuePoint0);
                plain = plain + string.Format("{0,0:D}\n", memColorHuePoint25);
                plain = plain + string.Format("{0,0:D}\n", memColorHuePoint75);
                plain = plain + string.Format("{0,0:D}\n", memColorHuePoint100);
                plain = plain + string.Format("{0,0:D}\n", memColorHueProtect);
                // ProtectContrast, ProtectSixZone and blending are single settings repeated in all
                // three blocks; FromString keeps the value from the last block it reads, which in
                // this layout is the value block.
                plain = plain + string.Format("{0,0:D}\n", (UInt32)(safeContrast ? 1 : 0));
                plain = plain + string.Format("{0,0:D}\n", (UInt32)(safeSixZone ? 1 : 0 ));
                plain = plain + string.Format("{0,0:D}\n", (UInt32)(blendingEnable ? 1 : 0));
                // The hue block's two trapezoid slots are written as 0, so a ToString then
                // FromString round trip sets both hue edges to SLOPE.
                plain = plain + string.Format("{0,0:D}\n", 0);
                plain = plain + string.Format("{0,0:D}\n", 0);
                // Enable is repeated as the last slot of every block and is read back like the
                // other shared flags.
                plain = plain + string.Format("{0,0:D}\n", (UInt32)(enable ? 1 : 0));
                plain = plain + "MEM_COL_SKY_HUE_END" + "\n";
                
                plain = plain + "MEM_COL_SKY_SAT_BEGIN" + "\n";
                plain = plain + string.Format("{0,0:D}\n", memColorSatPoint0);
                plain = plain + string.Format("{0,0:D}\n", memColorSatPoint25);
                plain = plain + string.Format("{0,0:D}\n", memColorSatPoint75);
                plain = plain + string.Format("{0,0:D}\n", memColorSatPoint100);
                plain = plain + string.Format("{0,0:D}\n", memColorSatProtect);
                plain = plain + string.Format("{0,0:D}\n", (UInt32)(safeContrast ? 1 : 0));
                plain = plain + string.Format("{0,0:D}\n", (UInt32)(safeSixZone ? 1 : 0));
                plain = plain + string.Format("{0,0:D}\n", (UInt32)(blendingEnable ? 1 : 0));
                // Saturation edges go in slots 8 and 9, left then right.
                plain = plain + string.Format("{0,0:D}\n", rightTrapezoid0);
                plain = plain + string.Format("{0,0:D}\n", rightTrapezoid100);
                plain = plain + string.Format("{0,0:D}\n", (UInt32)(enable ? 1 : 0));
                plain = plain + "MEM_COL_SKY_SAT_END"+ "\n";
                
                plain = plain + "MEM_COL_SKY_VAL_BEGIN" + "\n";
                plain = plain + string.Format("{0,0:D}\n", memColorValPoint0);
                plain = plain + string.Format("{0,0:D}\n", memColorValPoint25);
                plain = plain + string.Format("{0,0:D}\n", memColorValPoint75);
                plain = plain + string.Format("{0,0:D}\n", memColorValPoint100);
                plain = plain + string.Format("{0,0:D}\n", memColorValProtect);
                plain = plain + string.Format("{0,0:D}\n", (UInt32)(safeContrast ? 1 : 0));
                plain = plain + string.Format("{0,0:D}\n", (UInt32)(safeSixZone ? 1 : 0));
                plain = plain + string.Format("{0,0:D}\n", (UInt32)(blendingEnable ? 1 : 0));
                // Value edges fill slots 8 and 9 in the same left-then-right order.
                plain = plain + string.Format("{0,0:D}\n", leftTrapezoid0);
                plain = plain + string.Format("{0,0:D}\n", leftTrapezoid100);
                plain = plain + string.Format("{0,0:D}\n", (UInt32)(enable ? 1 : 0));
                plain = plain + "MEM_COL_SKY_VAL_END"+ "\n";

                return plain;
            }

            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public override bool FromString(string plain)
            {
                bool memColorHueEdgeLeftTrapezoid100 = false;
                bool memColorHueEdgeLeftTrapezoid0 = false;
                int memColorHuePoint0 = 0;
                UInt32 memColorHuePoint25 = 0;
                UInt32 memColorHuePoint75 = 0;
                UInt32 memColorHuePoint100 = 0;
                bool memColorHueProtect = false;

                bool memColorSatEdgeLeftTrapezoid100 = false;
                bool memColorSatEdgeLeftTrapezoid0 = false;
                int memColorSatPoint0 = 0;
                UInt32 memColorSatPoint25 = 0;
                UInt32 memColorSatPoint75 = 0;
                UInt32 memColorSatPoint100 = 0;
                bool memColorSatProtect = false;

                bool memColorValEdgeLeftTrapezoid100 = false;
                bool memColorValEdgeLeftTrapezoid0 = false;
                int memColorValPoint0 = 0;
                UInt32 memColorValPoint25 = 0;
                UInt32 memColorValPoint75 = 0;
                UInt32 memColorValPoint100 = 0;
                bool memColorValProtect = false;

                bool safeContrast = false;
                bool safeSixZone = false;
                bool blendingEnable = false;
                bool enable = false;

                // At most one ready flag is true at a time; every marker rewrites all four.
                bool readyForDiplayId = false;
                bool readyForMemColorHue = false;
                bool readyForMemColorSat = false;
                bool readyForMemColorVal = false;
                // Count the values accepted in each block; each must reach exactly 11 for success.
                UInt32 hueSetCount = 0;
                UInt32 satSetCount = 0;
                UInt32 valSetCount = 0;

                char[] splitter = { '\n' };

                readyForDiplayId = false;
                readyForMemColorHue = false;
                readyForMemColorSat = false;
                readyForMemColorVal = false;
                hueSetCount = 0;
                satSetCount = 0;
                valSetCount = 0;

                // Splits on '\n' only and drops empty entries, so blank lines are ignored; with
                // "\r\n" line ends each entry keeps its '\r' and the markers no longer match.
                var attributes = plain.Split(splitter, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < attributes.Length; i++)
                {
                    string attribute = attributes[i];

                    // Reading the id also resets hueSetCount, but not the saturation or value
                    // counters.
                    if (attribute == "DISPLAY ID")
                    {
                        readyForDiplayId = true;
                        readyForMemColorHue = false;
                        readyForMemColorSat = false;
                        readyForMemColorVal = false;
                        hueSetCount = 0;
                    }
                    else if (attribute == "MEM_COL_SKY_HUE_BEGIN")
                    {
                        // Each BEGIN marker restarts its own counter, so a repeated block is
                        // parsed again from slot 0 and its values replace the earlier ones.
                        readyForDiplayId = false;
                        readyForMemColorHue = true;
                        readyForMemColorSat = false;
                        readyForMemColorVal = false;
                        hueSetCount = 0;
                    }
                    else if (attribute == "MEM_COL_SKY_HUE_END")
                    {
                        // END markers clear every flag, so value lines between an END and the next
                        // marker are skipped.
                        readyForDiplayId = false;
                        readyForMemColorHue = false;
                        readyForMemColorSat = false;
                        readyForMemColorVal = false;
                    }
                    else if (attribute == "MEM_COL_SKY_SAT_BEGIN")
                    {
                        readyForDiplayId = false;
                        readyForMemColorHue = false;
                        readyForMemColorSat = true;
                        readyForMemColorVal = false;
                        satSetCount = 0;
                    }
                    else if (attribute == "MEM_COL_SKY_SAT_END")
                    {
                        readyForDiplayId = false;
                        readyForMemColorHue = false;
                        readyForMemColorSat = false;
                        readyForMemColorVal = false;
                    }
                    else if (attribute == "MEM_COL_SKY_VAL_BEGIN")
                    {
                        readyForDiplayId = false;
                        readyForMemColorHue = false;
                        readyForMemColorSat = false;
                        readyForMemColorVal = true;
                        valSetCount = 0;
                    }
                    else if (attribute == "MEM_COL_SKY_VAL_END")
                    {
                        readyForDiplayId = false;
                        readyForMemColorHue = false;
                        readyForMemColorSat = false;
                        readyForMemColorVal = false;
                    }
                    else
                    {
                        // A twelfth value in the current block fails the whole parse at once; a
                        // hue block with 12 numbers returns false when the 12th is reached.
                        if ((readyForMemColorHue == true && hueSetCount >= 11) ||
                            (readyForMemColorSat == true && satSetCount >= 11) ||
                            (readyForMemColorVal == true && valSetCount >= 11))
                        {
                            return false;
                        }

                        // Every value line in the id section overwrites _displayId, so the last
                        // one wins. It goes straight into the field, before the rest of the text
                        // has been checked.
                        if (readyForDiplayId == true)
                        {
                            _displayId = Convert.ToUInt32(attribute, 10);
                        }

                        if (readyForMemColorHue == true)
                        {
                            // Slots follow the ToString order: 0 adj, 1 to 3 the region values, 4
                            // protect, 5 to 7 the shared flags, 8 and 9 the edges, 10 enable.
                            switch (hueSetCount)
                            {
                                case 0:    
                                    // Slot 0 is parsed as a signed Int32, so a negative adjustment
                                    // such as "-12" is accepted; Convert throws FormatException or
                                    // OverflowException on bad text.
                                    memColorHuePoint0 = Convert.ToInt32(attribute, 10);
                                    hueSetCount++;
                                    break;

                                case 1:    
                                    memColorHuePoint25 = Convert.ToUInt32(attribute, 10);
                                    hueSetCount++;
                                    break;

                                case 2:    
                                    memColorHuePoint75 = Convert.ToUInt32(attribute, 10);
                                    hueSetCount++;
                                    break;

                                case 3:    
                                    memColorHuePoint100 = Convert.ToUInt32(attribute, 10);
                                    hueSetCount++;
                                    break;

                                case 4:    
                                    // Any nonzero number counts as true, so "2" reads as true and
                                    // "0" as false.
                                    memColorHueProtect = (Convert.ToUInt32(attribute, 10)) == 0 ? false : true;
                                    hueSetCount++;
                                    break;

                                case 5:    
                                    // Shared flags are assigned in every block, so the last block
                                    // read decides them.
                                    safeContrast = (Convert.ToUInt32(attribute, 10)) == 0 ? false : true;
                                    hueSetCount++;
                                    break;

                                case 6:    
                                    safeSixZone = (Convert.ToUInt32(attribute, 10)) == 0 ? false : true;
                                    hueSetCount++;
                                    break;

                                case 7:    
                                    blendingEnable = (Convert.ToUInt32(attribute, 10)) == 0 ? false : true;
                                    hueSetCount++;
                                    break;

                                case 8:    
                                    // Hue edge flags come from slots 8 and 9, which ToString
                                    // writes as 0.
                                    memColorHueEdgeLeftTrapezoid0 = (Convert.ToUInt32(attribute, 10)) == 0 ? false : true;
                                    hueSetCount++;
                                    break;

                                case 9:    
                                    memColorHueEdgeLeftTrapezoid100 = (Convert.ToUInt32(attribute, 10)) == 0 ? false : true;
                                    hueSetCount++;
                                    break;

                                case 10:   
                                    enable = (Convert.ToUInt32(attribute, 10)) == 0 ? false : true;
                                    hueSetCount++;
                                    break;

                                default:    
                                    hueSetCount++;
                                    break;
                            }
                        }

                        // Parsed the same way as the hue block; its slots 8 and 9 set the
                        // saturation edges.
                        if (readyForMemColorSat == true)
                        {
                            switch (satSetCount)
                            {
                                case 0:    
                                    memColorSatPoint0 = Convert.ToInt32(attribute, 10);
                                    satSetCount++;
                                    break;

                                case 1:    
                                    memColorSatPoint25 = Convert.ToUInt32(attribute, 10);
                                    satSetCount++;
                                    break;

                                case 2:    
                                    memColorSatPoint75 = Convert.ToUInt32(attribute, 10);
                                    satSetCount++;
                                    break;

                                case 3:    
                                    memColorSatPoint100 = Convert.ToUInt32(attribute, 10);
                                    satSetCount++;
                                    break;

                                case 4:    
                                    memColorSatProtect = (Convert.ToUInt32(attribute, 10)) == 0 ? false : true;
                                    satSetCount++;
                                    break;

                                case 5:    
                                    safeContrast = (Convert.ToUInt32(attribute, 10)) == 0 ? false : true;
                                    satSetCount++;
                                    break;

                                case 6:    
                                    safeSixZone = (Convert.ToUInt32(attribute, 10)) == 0 ? false : true;
                                    satSetCount++;
                                    break;

                                case 7:    
                                    blendingEnable = (Convert.ToUInt32(attribute, 10)) == 0 ? false : true;
                                    satSetCount++;
                                    break;

                                case 8:    
                                    memColorSatEdgeLeftTrapezoid0 = (Convert.ToUInt32(attribute, 10)) == 0 ? false : true;
                                    satSetCount++;
                                    break;

                                case 9:    
                                    memColorSatEdgeLeftTrapezoid100 = (Convert.ToUInt32(attribute, 10)) == 0 ? false : true;
                                    satSetCount++;
                                    break;

                                case 10:   
                                    enable = (Convert.ToUInt32(attribute, 10)) == 0 ? false : true;
                                    satSetCount++;
                                    break;

                                default:    
                                    satSetCount++;
                                    break;
                            }
                        }

                        // Value block with the same slot layout; slots 8 and 9 become the value
                        // edges.
                        if (readyForMemColorVal == true)
                        {
                            switch (valSetCount)
                            {
                                case 0:    
                                    memColorValPoint0 = Convert.ToInt32(attribute, 10);
                                    valSetCount++;
                                    break;

                                case 1:    
                                    memColorValPoint25 = Convert.ToUInt32(attribute, 10);
                                    valSetCount++;
                                    break;

                                case 2:    
                                    memColorValPoint75 = Convert.ToUInt32(attribute, 10);
                                    valSetCount++;
                                    break;

                                case 3:    
                                    memColorValPoint100 = Convert.ToUInt32(attribute, 10);
                                    valSetCount++;
                                    break;

                                case 4:    
                                    memColorValProtect = (Convert.ToUInt32(attribute, 10)) == 0 ? false : true;
                                    valSetCount++;
                                    break;

                                case 5:    
                                    safeContrast = (Convert.ToUInt32(attribute, 10)) == 0 ? false : true;
                                    valSetCount++;
                                    break;

                                case 6:    
                                    safeSixZone = (Convert.ToUInt32(attribute, 10)) == 0 ? false : true;
                                    valSetCount++;
                                    break;

                                case 7:    
                                    blendingEnable = (Convert.ToUInt32(attribute, 10)) == 0 ? false : true;
                                    valSetCount++;
                                    break;

                                case 8:    
                                    memColorValEdgeLeftTrapezoid0 = (Convert.ToUInt32(attribute, 10)) == 0 ? false : true;
                                    valSetCount++;
                                    break;

                                case 9:    
                                    memColorValEdgeLeftTrapezoid100 = (Convert.ToUInt32(attribute, 10)) == 0 ? false : true;
                                    valSetCount++;
                                    break;

                                case 10:   
                                    enable = (Convert.ToUInt32(attribute, 10)) == 0 ? false : true;
                                    valSetCount++;
                                    break;

                                default:    
                                    valSetCount++;
                                    break;
                            }
                        }
                    }
                }

                // All three blocks must hold exactly eleven values. A missing block leaves its
                // count at 0, and a block cut short at 10 also fails; in either case nothing below
                // runs.
                if (hueSetCount == 11 && satSetCount == 11 && valSetCount == 11)
                {
                    QDCMTYPES.PA_MEM_COL_ADJ hueAdj = _memColorAdjs.GetAdjHue();
                    QDCMTYPES.PA_MEM_COL_ADJ satAdj = _memColorAdjs.GetAdjSat();
                    QDCMTYPES.PA_MEM_COL_ADJ valAdj = _memColorAdjs.GetAdjVal();

                    hueAdj.adj = memColorHuePoint0;
                    hueAdj.regionMax = (int)memColorHuePoint25;
                    hueAdj.regionMin = (int)memColorHuePoint75;
                    hueAdj.regionMid = (int)memColorHuePoint100;
                    hueAdj.memColorProtect = memColorHueProtect;

                    satAdj.adj = memColorSatPoint0;
                    satAdj.regionMax = (int)memColorSatPoint25;
                    satAdj.regionMin = (int)memColorSatPoint75;
                    satAdj.regionMid = (int)memColorSatPoint100;
                    satAdj.memColorProtect = memColorSatProtect;

                    valAdj.adj = memColorValPoint0;
                    valAdj.regionMax = (int)memColorValPoint25;
                    valAdj.regionMin = (int)memColorValPoint75;
                    valAdj.regionMid = (int)memColorValPoint100;
                    valAdj.memColorProtect = memColorValProtect;

                    // Enable and the three shared flags are set on _memColorAdjs itself rather
                    // than on one channel.
                    _memColorAdjs.SetAdjEnable(enable);
                    _memColorAdjs.SetProtectContrast(safeContrast);
                    _memColorAdjs.SetProtectSixZone(safeSixZone);
                    _memColorAdjs.SetBlendingEnable(blendingEnable);
                    // A true flag becomes STEP and false becomes SLOPE, the inverse of ToString's
                    // 1-for-STEP encoding, so any edge that was not STEP comes back as SLOPE.
                    hueAdj.trapezoidEdgeLeft = (memColorHueEdgeLeftTrapezoid0 == true) ? QDCMTYPES.TRAPEZOID_EDGE.STEP : QDCMTYPES.TRAPEZOID_EDGE.SLOPE;
                    hueAdj.trapezoidEdgeRight = (memColorHueEdgeLeftTrapezoid100 == true) ? QDCMTYPES.TRAPEZOID_EDGE.STEP : QDCMTYPES.TRAPEZOID_EDGE.SLOPE;
                    satAdj.trapezoidEdgeLeft = (memColorSatEdgeLeftTrapezoid0 == true) ? QDCMTYPES.TRAPEZOID_EDGE.STEP : QDCMTYPES.TRAPEZOID_EDGE.SLOPE;
                    satAdj.trapezoidEdgeRight = (memColorSatEdgeLeftTrapezoid100 == true) ? QDCMTYPES.TRAPEZOID_EDGE.STEP : QDCMTYPES.TRAPEZOID_EDGE.SLOPE;
                    valAdj.trapezoidEdgeLeft = (memColorValEdgeLeftTrapezoid0 == true) ? QDCMTYPES.TRAPEZOID_EDGE.STEP : QDCMTYPES.TRAPEZOID_EDGE.SLOPE;
                    valAdj.trapezoidEdgeRight = (memColorValEdgeLeftTrapezoid100 == true) ? QDCMTYPES.TRAPEZOID_EDGE.STEP : QDCMTYPES.TRAPEZOID_EDGE.SLOPE;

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
            /// True when the adjustment set's enable flag is off.
            /// </summary>
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public bool IsDisabled()
            {
                return _memColorAdjs.GetAdjEnable() == false;
            }
        }
    }
}
