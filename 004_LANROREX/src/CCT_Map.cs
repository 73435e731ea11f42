/// <summary>
/// The black-body (Planckian) locus over a CCT range, as the flat rows CCT_TABLE is filled from:
/// per row the CCT, its CIE x and y (the cubic approximation of the locus, valid 1667 K to
/// 25000 K) and, towards the next row (the last row towards the one before), the CCT change per
/// unit of x and the x-intercept of the segment, so that x = CCT / slope + intercept on it.
/// </summary>
public class CCT_Map
{
    /// <summary>
    /// Rows per range: CCT_TABLE holds 21 entries.
    /// </summary>
    private const int NUM_ENTRIES = 21;

    public double[] GetCCT_MapEntriesFor(CCT_Range range)
    {
        double low = (range == CCT_Range.CCT_RANGE_4K_TO_10K) ? 4000.0 : 2000.0;
        double high = (range == CCT_Range.CCT_RANGE_4K_TO_10K) ? 10000.0 : 20000.0;
        double step = (high - low) / (NUM_ENTRIES - 1);
        double[] entries = new double[NUM_ENTRIES * 5];
        for (int i = 0; i < NUM_ENTRIES; i++)
        {
            double cct1 = low + i * step;
            double cct2 = (i < NUM_ENTRIES - 1) ? cct1 + step : cct1 - step;
            double x1 = LocusX(cct1);
            double x2 = LocusX(cct2);
            entries[i * 5] = cct1;
            entries[i * 5 + 1] = x1;
            entries[i * 5 + 2] = LocusY(x1, cct1);
            entries[i * 5 + 3] = (cct2 - cct1) / (x2 - x1);
            entries[i * 5 + 4] = (x1 * cct2 - x2 * cct1) / (cct2 - cct1);
        }
        return entries;
    }

    private static double LocusX(double cct)
    {
        double t = 1e3 / cct;
        if (cct <= 4000.0)
        {
            return -0.2661239 * t * t * t - 0.2343589 * t * t + 0.8776956 * t + 0.179910;
        }
        return -3.0258469 * t * t * t + 2.1070379 * t * t + 0.2226347 * t + 0.240390;
    }

    private static double LocusY(double x, double cct)
    {
        if (cct <= 2222.0)
        {
            return -1.1063814 * x * x * x - 1.34811020 * x * x + 2.18555832 * x - 0.20219683;
        }
        if (cct <= 4000.0)
        {
            return -0.9549476 * x * x * x - 1.37418593 * x * x + 2.09137015 * x - 0.16748867;
        }
        return 3.0817580 * x * x * x - 5.87338670 * x * x + 3.75112997 * x - 0.37001483;
    }
}
