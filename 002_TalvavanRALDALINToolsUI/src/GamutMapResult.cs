using LANROREX;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The colour error of one set of colours: per colour, the chromaticity the target gamut asks
    /// for (Ref) and the one measured or predicted (Offset) in CIE xy and u'v', and its DE2000,
    /// with the largest, smallest and average DE2000.
    /// </summary>
    internal sealed class GamutMapResult
    {
        public GamutMapResult()
        {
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
    }
}
