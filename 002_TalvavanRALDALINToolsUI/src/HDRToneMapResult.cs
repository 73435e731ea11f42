/*
 * Holds the tone map results for a set of points: output codes and Y values as first produced,
 * plus a tuned copy of each that starts equal and can diverge. SetOutCode and SetAchieved write
 * both the original and tuned arrays, so they fill a point before AdjustCode, which changes only
 * the tuned pair. AdjustCode derives the new Y by linear interpolation between neighbouring
 * original points. ToXml and FromXml write and read every field under fixed element names.
 */
namespace Talvavan.RALDALIN.Tools.UI
{
    internal class HDRToneMapResult
    {
        public double[] Errors;             // error of spec including L + Chrom
        public int[] OutCode;               // original output code of compliation tool 
        public double[] OutY;               // correspongding output Y 

        // after being tuned
        public int[] TuneCode;              // keep the same as OutCode until user tune it.
        public double[] TuneY;              // adjustable output Y, which should be kept the same as OutY until user tune it.

        public double[,] ToleranceRow;      // ColorName(3), DeltaL, DeltaC
        public double[,] CoverageRow;       // ColorName(3), Ref, CV, UT, Pass/Fail
        public double CoveragePerctange;      // real percentage
        public double CoverageRef;          // output L/CIE = 0.906 for HDR 400 & 600

        public double[,] GrayTrack;
        /// <summary>
        /// The constructor allocates the per-point arrays from this initial value of 17; assigning
        /// Size later does not resize them.
        /// </summary>
        public int Size = 17;
        public double PeakWhiteL_Ref = 0;
        public double PeakWhiteL_Measure = 0;

        public HDRToneMapResult()
        {
            Errors = new double[Size];
            OutCode = new int[Size];
            OutY = new double[Size];
            TuneCode = new int[Size];
            TuneY = new double[Size];
            ToleranceRow = new double[3, 6];
            CoverageRow = new double[3, 6];
            GrayTrack = new double[10, 10];
        }

        /// <summary>
        /// An out-of-range index is silently ignored. Writing TuneY as well discards any earlier
        /// tuning at this point.
        /// </summary>
        public void SetAchieved(int idx, double y, double error)
        {
            if (idx < 0 || idx >= Errors.Length)
                return;

            OutY[idx] = y;
            TuneY[idx] = y;
            Errors[idx] = error;
        }

        /// <summary>
        /// Like SetAchieved, this resets the tuned code to the new original code and ignores
        /// out-of-range indexes.
        /// </summary>
        public void SetOutCode(int idx, int code)
        {
            if (idx < 0 || idx >= OutCode.Length)
                return;

            OutCode[idx] = code;
            TuneCode[idx] = code;
        }
        
        public void AdjustCode(int idx, int code)
        {
            // The first and last points are rejected because interpolation reads the neighbour at
            // idx-1 or idx+1.
            if (idx <= 0 || idx >= OutCode.Length - 1)
                return;

            TuneCode[idx] = code;
            int outCode = OutCode[idx];
            // Going back to the original code restores the original Y exactly instead of
            // recomputing it.
            if (code == outCode)
            {
                TuneY[idx] = OutY[idx];
                return;
            }

            // Interpolate
            double outY = OutY[idx];
            double y0 = 0;
            double y1 = 0;
            int c0 = 0;
            int c1 = 0;
            // A lower code uses the segment from the previous point to this one; a higher code
            // uses the segment to the next point. For example, with codes 100 and 200 at Y 10 and
            // 30, code 150 gives rise 0.2 and Y = 50*0.2+10 = 20. A code beyond the neighbour
            // extrapolates along the same line.
            if (code < outCode)
            {
                y0 = OutY[idx - 1];
                c0 = OutCode[idx - 1];
                y1 = OutY[idx];
                c1 = OutCode[idx];
            }
            else if (code > outCode)
            {
                c0 = OutCode[idx];
                y0 = OutY[idx];
                c1 = OutCode[idx + 1];
                y1 = OutY[idx + 1];
            }
            // Equal neighbouring codes would divide by zero, so the original Y is kept instead.
            if (c0 != c1)
            {
                double rise = (y1 - y0) / (c1 - c0);
                outY = (code - c0) * rise + y0;
            }

            // Extrapolation can go to zero or below, so the result is floored at 0.002.
            double yMin = 0.002;
            if (outY < yMin)
                outY = yMin;

            TuneY[idx] = outY;
        }

        /// <summary>
        /// The element names here must stay paired with those read in FromXml.
        /// </summary>
        public System.Xml.Linq.XElement ToXml(string name)
        {
            System.Xml.Linq.XElement node = new System.Xml.Linq.XElement(name);
            XmlFunc.Save(node, "Size", Size);
            XmlFunc.SaveArray(node, "Data1", Errors);
            XmlFunc.SaveArray(node, "Data2", OutCode);
            XmlFunc.SaveArray(node, "Data3", OutY);
            XmlFunc.SaveArray(node, "Data4", TuneCode);
            XmlFunc.SaveArray(node, "Data5", TuneY);
            XmlFunc.Save(node, "Peak1", PeakWhiteL_Ref);
            XmlFunc.Save(node, "Peak2", PeakWhiteL_Measure);
            XmlFunc.SaveArray(node, "Data6", ToleranceRow);
            XmlFunc.SaveArray(node, "Data7", CoverageRow);
            XmlFunc.Save(node, "Coverage1", CoveragePerctange);
            XmlFunc.Save(node, "Coverage2", CoverageRef);
            XmlFunc.SaveArray(node, "Data8", GrayTrack);
            return node;
        }

        public void FromXml(System.Xml.Linq.XElement node)
        {
            if (node == null)
                return;

            try
            {
                // A missing Size element loads as 0.
                Size = XmlFunc.LoadInt(node, "Size", 0);
                XmlFunc.LoadArray(node, "Data1", ref Errors);
                XmlFunc.LoadArray(node, "Data2", ref OutCode);
                XmlFunc.LoadArray(node, "Data3", ref OutY);
                XmlFunc.LoadArray(node, "Data4", ref TuneCode);
                XmlFunc.LoadArray(node, "Data5", ref TuneY);
                PeakWhiteL_Ref = XmlFunc.LoadFloat(node, "Peak1", 0f);
                PeakWhiteL_Measure = XmlFunc.LoadFloat(node, "Peak2", 0f);
                XmlFunc.LoadArray(node, "Data6", ref ToleranceRow);
                XmlFunc.LoadArray(node, "Data7", ref CoverageRow);
                CoveragePerctange = XmlFunc.LoadFloat(node, "Coverage1", 0f);
                CoverageRef = XmlFunc.LoadFloat(node, "Coverage2", 0f);
                XmlFunc.LoadArray(node, "Data8", ref GrayTrack);
            }
            catch (System.Exception e)
            {
                Framework.LOG.Trace("HDR", e);
                Framework.LOG.Error("HDR", "Failed to load HDR tone map");
            }
        }
    };
}
