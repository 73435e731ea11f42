using Talvavan.RALDALIN.Tools.CIE;
using Talvavan.RALDALIN.Tools.Framework;
using System.Collections.Generic;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// A set of color[atch
    /// </summary>
    public class PatchSet
    {
        /// <summary>
        /// Create PatchSet
        /// </summary>
        public PatchSet() : this(string.Empty)
        {
        }

        //  Patches which are persisted
        private List<ColorPatch> mList;

        /// <summary>
        /// Get/set Name of the patchset
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Create patch set by its name
        /// </summary>
        public PatchSet(string name)
        {
            Name = name;
            mList = new List<ColorPatch>();
        }

        public List<ColorPatch> List { get { return mList; } }

        /// <summary>
        /// Duplicates are skipped by List.Contains, which compares references for ColorPatch, so
        /// two separate patches with equal colours are both kept.
        /// </summary>
        public void Add(ColorPatch patch)
        {
            if (!mList.Contains(patch))
            {
                mList.Add(patch);
            }
        }

        /// <summary>
        /// Remove a color patch
        /// </summary>
        public void Remove(ColorPatch patch)
        {
            if (mList.Contains(patch))
            {
                mList.Remove(patch);
            }
        }

        /// <summary>
        /// Convert to RGB array
        /// </summary>
        public int[] ToRGB()
        {
            // The result follows list order, so index n matches List[n].
            int num = mList.Count;
            int[] rgb = new int[num];
            for (int n = 0; n < num; n++)
            {
                rgb[n] = mList[n].ToRGB();
            }
            return rgb;
        }

        /// <summary>
        /// A null array gives null rather than an empty set; an empty array gives an empty set.
        /// </summary>
        public static PatchSet Create(int[] colors, string name = "")
        {
            if (colors == null) return null;
            PatchSet set = new PatchSet();
            for (int n = 0; n < colors.Length; n++)
            {
                set.Add(new ColorPatch(colors[n]));
            }

            set.Name = name;
            return set;
        }

        /// <summary>
        /// Any type without a case here returns null.
        /// </summary>
        public static PatchSet Create(BuildInPatchSet type)
        {
            PatchSet set = null;
            switch (type)
            {
                case BuildInPatchSet.Macbeth:
                    set = Create(mMacBeth, "Macbeth Color Checker");
                    break;
                case BuildInPatchSet.RGBW:
                    set = Create(mRGBW, "RGBW");
                    break;
            }
            return set;
        }

        /// <summary>
        /// Create a grayramp patchset
        /// </summary>
        /// <param name="num">number of steps</param>
        public static PatchSet CreateGrayRamp(int num)
        {
            PatchSet set = new PatchSet();
            int max = 255;
            for (int n = 0; n < num; n++)
            {
                // Spreads num steps evenly over 0..255, e.g. num 5 gives 0, 63, 127, 191, 255
                // after truncation. num 1 divides 0 by 0, and num 0 or less gives an empty set.
                double gray = (double)(max * n) / (double)(num - 1);
                int rgb = (int)gray;
                // Masking wraps a value rather than clamping it; every value from the formula is
                // already within 0..255.
                rgb = rgb & 0xFF; // clamp to 8-bit
                set.Add(new ColorPatch(rgb, rgb, rgb));
            }

            set.Name = "Gray Ramp " + num;
            return set;
        }

        // Macbeth chart values , reading from left to right on top row, then middle row, and bottom row
        private static int[] mMacBeth = {
            0x735244, 0xC29682, 0x627A9D, 0x576C43, 0x8580B1, 0x67BDAA,
            0xD67E2C, 0x505BA6, 0xc15a63, 0x5e3c6c, 0x9dbc40, 0xe0a32e,
            0x383d96, 0x469449, 0xaf363c, 0xe7c71f, 0xbb5695, 0x0885a1,
            0xf3f3f2, 0xc8c8c8, 0xA0A0A0, 0x7A7A79, 0x555555, 0x343434
        };

        // RGBW Chart
        private static int[] mRGBW = { 0xFF0000, 0x00FF00, 0x0000FF, 0xFFFFFF };
    }

    /// <summary>
    /// Value object for a color patch
    /// </summary>
    public class PatchMeasurement
    {
        public ColorPatch Patch { get; set; }
        public CieXYZ Measurement { get; set; }
        public double DE { get; set; }                  // DE2000 against the patch's target
        public PatchMeasurement() { }
    }

    /// <summary>
    /// Progress of a task
    /// </summary>
    public class TaskProgress
    {
        public int Total { get; set; } = 0; // total count
        public int Progress { get; set; } = 0; // progress
        public TaskProgress() { }
    }
}
