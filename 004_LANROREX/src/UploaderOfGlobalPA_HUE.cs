/*
 * Records and uploads a global hue value per display, and forwards traces to the device's
 * save-to-target call. A direct upload stores one CallTrace per display in the shared _callTraces
 * map, then sends the hue for the whole list in one device call; trace lists are replayed through
 * the shared Upload. CallTrace writes itself as DISPLAY ID and HUE sections and reads that form
 * back.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LANROREX
{
    public partial class UploaderOfGlobalPA_HUE : BaseUploaderOfGlobalCapability, IUploaderOfGlobalPA_HUE
    {
        public UploaderOfGlobalPA_HUE(IApiDevice device) : base(device)
        {
        }

        public virtual void UploadGlobalPA_HUE(List<ICallTrace> callTraces)
        {
            Upload(callTraces);
        }

        /// <summary>
        /// Every listed display is recorded with the same hue before the device call.
        /// </summary>
        public virtual void UploadGlobalPA_HUE(List<uint> displayIds, short hue)
        {
            foreach (uint current in displayIds)
            {
                _callTraces[current] = new CallTrace(current, hue);
            }
            _apiDevice.UploadGlobalPA_HUE(displayIds, hue);
        }

        /// <summary>
        /// Each trace saves itself on the device, one call per trace, and _callTraces is not
        /// updated.
        /// </summary>
        public virtual void SaveToTargetGlobalPA_HUE(List<ICallTrace> callTraces)
        {
            foreach (ICallTrace current in callTraces)
            {
                current.SaveToTarget(_apiDevice);
            }
        }

        public virtual ICallTrace GetGlobalPA_HUEcallTrace(uint displayId)
        {
            return GetCallTrace(displayId);
        }

        public virtual Dictionary<uint, ICallTrace> GetGlobalPA_HUEcallTraces()
        {
            return GetCallTraces();
        }

        public virtual ICallTrace CreateGlobalPA_HUEblankCallTrace(uint displayId)
        {
            return new CallTrace(displayId);
        }

        public partial class CallTrace : BaseCallTrace
        {
            /// <summary>
            /// The hue stays 0, so a blank trace reports IsNeutral.
            /// </summary>
            public CallTrace(uint displayId)
            {
                _displayId = displayId;
            }

            public CallTrace(uint displayId, short hue)
            {
                _displayId = displayId;
                _hue = hue;
            }

            private uint _displayId;

            private short _hue;

            public override void UploadSelf(IApiDevice device)
            {
                var list = new List<uint>();
                list.Add(_displayId);
                device.UploadGlobalPA_HUE(list, _hue);
            }

            public override void SaveToTarget(IApiDevice device)
            {
                var list = new List<uint>();
                list.Add(_displayId);
                device.SaveToTargetGlobalPA_HUE(list, _hue);
            }

            public override ICallTrace Clone()
            {
                return new CallTrace(_displayId, _hue);
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool op_Equality(ICallTrace other)
            {
                // A null other gives false, and any non-null trace fires the debug assertion and
                // also gives false, even when compared with itself.
                if (other == null)
                {
                    return false;
                }
                DBG.Assert(false, "\n\n\n Add CallTrace equality check code here if ever needed \n\n\n\n");
                return false;
            }

            public override string ToString()
            {
                string text = "";
                text = text + "DISPLAY ID" + "\n";
                text += $"{_displayId,0:D}\n";
                text = text + "HUE" + "\n";
                return text + $"{_hue,0:D}\n";
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool FromString(string plain)
            {
                char[] separator = { '\n' };
                bool hUE = false;
                bool dISPLAY_ID = false;
                // Lines after a DISPLAY ID or HUE header are parsed into that field. Lines before
                // any header are ignored, and a second value line overwrites the first.
                var array = plain.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                var num = 0;
                while (num < array.Length)
                {
                    string text = array[num];
                    if (text == "DISPLAY ID")
                    {
                        dISPLAY_ID = true;
                        hUE = false;
                    }
                    else if (text == "HUE")
                    {
                        dISPLAY_ID = false;
                        hUE = true;
                    }
                    else if (dISPLAY_ID)
                    {
                        // The display id is read as a 32-bit unsigned value.
                        _displayId = Convert.ToUInt32(text, 10);
                    }
                    else if (hUE)
                    {
                        // Hue is parsed as a signed 16-bit value, so negative hues round-trip;
                        // non-numeric text throws.
                        _hue = Convert.ToInt16(text);
                    }
                    num += 1;
                }
                // Returns true whenever no conversion throws, even if the text had no headers at
                // all.
                return true;
            }

            public override uint GetDisplayId()
            {
                return _displayId;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public bool IsNeutral()
            {
                // Neutral means a hue of exactly zero.
                return _hue == Convert.ToInt16(0);
            }
        }
    }
}
