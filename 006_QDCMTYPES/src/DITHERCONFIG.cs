/*
 * Holds dither settings: an enable flag, red, green and blue strengths, a temporal value and a
 * DITHER_MODE. The empty state is marked by the sentinel 999999 in every uint field together with
 * DITHER_MODE.UNDEFINED. The parameterless constructor starts empty through MakeEmpty, while Set
 * and the full constructor overwrite every field in one call.
 */
using System.Diagnostics;

namespace QDCMTYPES
{
    public class DITHERCONFIG
    {
        public DITHERCONFIG()
        {
            this.MakeEmpty();
        }

        /// <summary>
        /// The bool is marshalled as a single byte, as in Set and IsEmpty.
        /// </summary>
        public DITHERCONFIG(
    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool valEnable,
            uint valRedStrength, uint valGreenStrength, uint valBlueStrength, uint valTemporalEnable, DITHER_MODE valDitherMode
        )
        {
            this.enable = valEnable;
            this.redStrength = valRedStrength;
            this.greenStrength = valGreenStrength;
            this.blueStrength = valBlueStrength;
            this.temporalEnable = valTemporalEnable;
            this.ditherMode = valDitherMode;
        }

        public bool enable;
        public uint redStrength;
        public uint greenStrength;
        public uint blueStrength;
        public uint temporalEnable;
        public DITHER_MODE ditherMode;

        public void Set([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool valEnable, uint valRedStrength, uint valGreenStrength, uint valBlueStrength, uint valTemporalEnable, DITHER_MODE valDitherMode)
        {
            this.enable = valEnable;
            this.redStrength = valRedStrength;
            this.greenStrength = valGreenStrength;
            this.blueStrength = valBlueStrength;
            this.temporalEnable = valTemporalEnable;
            this.ditherMode = valDitherMode;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool IsEmpty()
        {
            // In debug builds, asserts that either all fields are at their sentinels or none are,
            // which is why checking redStrength alone is enough. A mix, such as Set with 999999
            // for one channel only, trips this assertion.
            Debug.Assert(
                (this.redStrength == 999999 && this.greenStrength == 999999 && this.blueStrength == 999999 && this.temporalEnable == 999999 && this.ditherMode == DITHER_MODE.UNDEFINED) ||
                (this.redStrength != 999999 && this.greenStrength != 999999 && this.blueStrength != 999999 && this.temporalEnable != 999999 && this.ditherMode != DITHER_MODE.UNDEFINED)
            ); //One propery should imply all properties are the same state

            // enable is not part of the test. MakeEmpty sets it to false, but a config with enable
            // false and real strengths still counts as not empty.
            return this.redStrength == 999999 ? true : false;
        }

        public void MakeEmpty()
        {
            this.enable = false; //bool type - enable only has binary state
            this.redStrength = 999999; //uint type
            this.greenStrength = 999999; //uint type
            this.blueStrength = 999999; //uint type
            this.temporalEnable = 999999; //uint type
            this.ditherMode = DITHER_MODE.UNDEFINED; //enum type
        }
    }
}
