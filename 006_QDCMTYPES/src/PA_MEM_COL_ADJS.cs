/*
 * Holds one memory colour's settings as a mutable object. Three PA_MEM_COL_ADJ references are
 * fixed at construction and exposed through getters, while the flags have getters and setters. The
 * getters return the stored references themselves, so changes made through them show up in this
 * object. Clone is the way to get an independent copy.
 */
namespace QDCMTYPES
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// A memory colour (skin, sky or foliage): hue, saturation and value adjustments with the
    /// enable, blending and protection flags that go with them.
    /// </summary>
    public class PA_MEM_COL_ADJS
    {
        private PA_MEM_COL_ADJ __adjHue;
        private PA_MEM_COL_ADJ __adjSat;
        private PA_MEM_COL_ADJ __adjVal;
        private bool __adjEnable;
        private bool __blendingEnable;
        private bool __protectContrast;
        private bool __protectSixZone;
        private uint __blendingStrength;

        /// <summary>
        /// The three adjustments are held by reference; both protections start off and the
        /// blending strength at 0.
        /// </summary>
        public PA_MEM_COL_ADJS(PA_MEM_COL_ADJ adjHue, PA_MEM_COL_ADJ adjSat, PA_MEM_COL_ADJ adjVal,
            [MarshalAs(UnmanagedType.U1)] bool adjEnable, [MarshalAs(UnmanagedType.U1)] bool blendingEnable)
        {
            this.__adjHue = adjHue;
            this.__adjSat = adjSat;
            this.__adjVal = adjVal;
            this.__adjEnable = adjEnable;
            this.__blendingEnable = blendingEnable;
        }

        /// <summary>
        /// Returns the stored reference, not a copy; the same holds for the saturation and value
        /// getters.
        /// </summary>
        public PA_MEM_COL_ADJ GetAdjHue()
        {
            return this.__adjHue;
        }

        public PA_MEM_COL_ADJ GetAdjSat()
        {
            return this.__adjSat;
        }

        public PA_MEM_COL_ADJ GetAdjVal()
        {
            return this.__adjVal;
        }

        /// <summary>
        /// The U1 marshalling makes the bool cross a native boundary as one byte instead of the
        /// default four-byte BOOL. Every setter parameter carries the same attribute, so both
        /// directions agree.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool GetAdjEnable()
        {
            return this.__adjEnable;
        }

        public void SetAdjEnable([MarshalAs(UnmanagedType.U1)] bool adjEnable)
        {
            this.__adjEnable = adjEnable;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool GetBlendingEnable()
        {
            return this.__blendingEnable;
        }

        public void SetBlendingEnable([MarshalAs(UnmanagedType.U1)] bool blendingEnable)
        {
            this.__blendingEnable = blendingEnable;
        }

        public uint GetBlendingStrength()
        {
            return this.__blendingStrength;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool GetProtectContrast()
        {
            return this.__protectContrast;
        }

        public void SetProtectContrast([MarshalAs(UnmanagedType.U1)] bool protectContrast)
        {
            this.__protectContrast = protectContrast;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool GetProtectSixZone()
        {
            return this.__protectSixZone;
        }

        public void SetProtectSixZone([MarshalAs(UnmanagedType.U1)] bool protectSixZone)
        {
            this.__protectSixZone = protectSixZone;
        }

        /// <summary>
        /// Copies the three adjustments too, so the copy can change without touching this one.
        /// </summary>
        public PA_MEM_COL_ADJS Clone()
        {
            // MemberwiseClone copies the flags and the strength by value. Until they are
            // reassigned below, the three adjustment fields still point at this object's
            // instances.
            PA_MEM_COL_ADJS copy = (PA_MEM_COL_ADJS)this.MemberwiseClone();
            // A null adjustment stays null in the copy instead of causing a Clone call on null.
            copy.__adjHue = (this.__adjHue != null) ? this.__adjHue.Clone() : null;
            copy.__adjSat = (this.__adjSat != null) ? this.__adjSat.Clone() : null;
            copy.__adjVal = (this.__adjVal != null) ? this.__adjVal.Clone() : null;
            return copy;
        }
    }
}
