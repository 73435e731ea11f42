using System;
using LANROREX;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The colour error of one set of colours: per colour, the chromaticity the target gamut asks
    /// for (Ref) and the one measured or predicted (Offset) in CIE xy and u'v', and its DE2000,
    /// with the largest, smallest and average DE2000. For HDR, the default tone map of the gamut:
    /// its nodes' in and out code and luminance, each node's allowed error and the target
    /// display's luminance range.
    /// </summary>
    internal sealed class GamutMapResult
    {
        public GamutMapResult()
        {
            DefaultLutCode = new int[2, HDR_LUT_NODES];
            DefaultLutY = new double[2, HDR_LUT_NODES];
            DefaultDE = new double[HDR_LUT_NODES];
            Ref_x = Ref_y = Ref_u = Ref_v = new double[0];
            Offset_x = Offset_y = Offset_u = Offset_v = DeltaE = new double[0];
        }

        public GamutMapResult(string name, ColorErrorComputationResult errors)
        {
            Name = name;
            Size = errors.colorMeasurementsAndDE00.Length;
            Ref_x = new double[Size];
            Ref_y = new double[Size];
            Ref_u = new double[Size];
            Ref_v = new double[Size];
            Offset_x = new double[Size];
            Offset_y = new double[Size];
            Offset_u = new double[Size];
            Offset_v = new double[Size];
            DeltaE = new double[Size];
            for (int i = 0; i < Size; i++)
            {
                ColorMeasurementAndDE00 color = errors.colorMeasurementsAndDE00[i];
                Ref_x[i] = color.referenceCIExy.x;
                Ref_y[i] = color.referenceCIExy.y;
                Ref_u[i] = color.referenceCIEuv.u;
                Ref_v[i] = color.referenceCIEuv.v;
                Offset_x[i] = color.measuredCIExy.x;
                Offset_y[i] = color.measuredCIExy.y;
                Offset_u[i] = color.measuredCIEuv.u;
                Offset_v[i] = color.measuredCIEuv.v;
                DeltaE[i] = color.errorDE00;
            }
            MaxDE = errors.maxDE00;
            MinDE = errors.minDE00;
            AveDE = errors.avgDE00;
        }

        public string Name { get; set; }
        public int Size { get; private set; }
        public double[] Ref_x { get; private set; }
        public double[] Ref_y { get; private set; }
        public double[] Ref_u { get; private set; }
        public double[] Ref_v { get; private set; }
        public double[] Offset_x { get; private set; }
        public double[] Offset_y { get; private set; }
        public double[] Offset_u { get; private set; }
        public double[] Offset_v { get; private set; }
        public double[] DeltaE { get; private set; }
        public double MaxDE { get; private set; }
        public double MinDE { get; private set; }
        public double AveDE { get; private set; }

        /// <summary>
        /// Nodes of an HDR tone map.
        /// </summary>
        private const int HDR_LUT_NODES = 17;

        /// <summary>
        /// Nodes of the default tone map set so far.
        /// </summary>
        public int Lut_Size { get; private set; }

        /// <summary>
        /// Per node (column), the in code (row 0) and the out code (row 1).
        /// </summary>
        public int[,] DefaultLutCode { get; private set; }

        /// <summary>
        /// Per node (column), the in luminance (row 0) and the target luminance (row 1), in nits.
        /// </summary>
        public double[,] DefaultLutY { get; private set; }

        /// <summary>
        /// Per node, the luminance error it is allowed, in percent.
        /// </summary>
        public double[] DefaultDE { get; private set; }
        public double TargetLuminMax { get; set; }
        public double TargetLuminMin { get; set; }

        public void SetDefaultLUT(int idx, int incode, double inY, int outcode, double outY)
        {
            DefaultLutCode[0, idx] = incode;
            DefaultLutCode[1, idx] = outcode;
            DefaultLutY[0, idx] = inY;
            DefaultLutY[1, idx] = outY;
            Lut_Size = Math.Max(Lut_Size, idx + 1);
        }

        /// <summary>
        /// A node's allowed error, held within min and max.
        /// </summary>
        public void SetDefaultDE(int idx, double de, double min, double max)
        {
            DefaultDE[idx] = Math.Min(max, Math.Max(min, de));
        }
    }
}
