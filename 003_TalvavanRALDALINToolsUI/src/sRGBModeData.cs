/*
 * Reads the per-mode calibration report text from ReportFiles for indices 1, 2, 31, 32, 41 and 50
 * to 53. It stores setup fields, native and target white and sample counts under keys made of
 * field name plus index with no suffix, e.g. "native31", the placeholders HtmlReport's NewGMCell
 * creates. Scan returns how many of these reports had content, and fields that are missing or do
 * not parse are not stored.
 */
using System;
using System.Globalization;

namespace Talvavan.RALDALIN.Tools.UI
{
	class sRGBModeData : DataAdapter
	{
		private ReportFiles mFiles = null;

		public sRGBModeData()
		{
			// The ReportFiles object is fetched once here and reused by every Scan.
			mFiles = ReportFiles.Get();
		}

		public override int Scan()
		{
			int count = 0;

			count += ScanSRGBMode(1);
			count += ScanSRGBMode(2);
			count += ScanSRGBMode(31);
			count += ScanSRGBMode(32);
			count += ScanSRGBMode(41);

			for(int i = 0; i < 4; i++)
			{
				count += ScanSRGBMode(50 + i);
			}

			return count;
		}

		private int ScanSRGBMode(int index)
		{
			string content = mFiles.GetModeContent(index);

			if((content == null) || (content == string.Empty))
			{
				return 0;
			}

			string cycle = GetContentByKey("Total Cycle Time", content);
			string mode = GetContentByKey("Mode", content);
			string date = GetContentByKey("Created on", content);
			string pixel = GetContentByKey("Panel Pixel Format", content);
			string backlight = GetContentByKey("Panel Brightness Level", content);
			string srcgamma = GetContentByKey("Source Gamma", content);
			string probe = GetContentByKey("Colour Measuring Probe", content);
			string native = GetNativeWhite(content);
			string achieved = GetContentByKey("Achieved White Point", content);
			string achievedL = GetContentByKey("Achieved White Luminance", content);
			string target = GetTargetWhite(content);
			string patch = GetContentByKey("Using Color Patch Set", content);
			string corr = GetContentByKey("Correction Type", content);
			string dither = GetContentByKey("Dither", content);
			string lut = null;

			// The header's gray tone count is preferred, and measurement rows are counted only
			// when it is missing or empty.
			lut = GetContentByKey("Number of gray tone samples", content);

			if((lut == null) || (lut == string.Empty))
			{
				lut = GetLUTMeasures(content, index);
			}

			string pcc = GetContentByKey("GM Data Count", content);

			SetModeKey("cycle", cycle, index);
			SetModeKey("date", date, index);
			SetModeKey("pixel", pixel, index);
			SetModeKey("backlight", backlight, index);
			SetModeKey("srcgamma", srcgamma, index);
			SetModeKey("probe", probe, index);
			SetModeKey("patch", patch, index);
			SetModeKey("correction", corr, index);
			SetModeKey("native", native, index);
			SetModeKey("target", target, index);
			SetModeKey("numlut", lut, index);
			SetModeKey("numpcc", pcc, index);
			SetModeKey("dither", dither, index);

			return 1;
		}

		private void SetModeKey(string key, string value, int index)
		{
			// There is no suffix here, unlike GMColorErrorData, so "cycle2" and "cycle2_t2" never
			// collide.
			if((key == null) || (value == null)) return;
			string name = key + index.ToString();
			SetData(name, value);
		}

		private string GetNativeWhite(string text)
		{
			string xyz = GetContentByKey("Full White XYZ", text);
			if(xyz == null) return null;

			// Expects three numbers, e.g. "95.05,100.00,108.90", read as X, Y and Z.
			string[] xyzs = xyz.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

			if(xyzs.Length != 3)
			{
				return null;
			}

			string nativeWhite = null;

			try
			{
				XYZ s = new XYZ();
				// Invariant culture keeps '.' as the decimal point on any locale.
				s.X = double.Parse(xyzs[0], CultureInfo.InvariantCulture);
				s.Y = double.Parse(xyzs[1], CultureInfo.InvariantCulture);
				s.Z = double.Parse(xyzs[2], CultureInfo.InvariantCulture);

				double L = 0;
				double x = 0;
				double y = 0;

				s.ToLxy(ref L, ref x, ref y);

				// A near-zero chromaticity means there is no usable white measurement.
				if((x < 0.001) || (y < 0.001))
				{
					return null;
				}

				ColorManagment cm = ColorManagment.GetInstance();
				int ct = cm.CalculateCT(x, y);
				nativeWhite = ct.ToString() + "K (" + x.ToString("F4") + ", " + y.ToString("F4") + ")";
			}
			catch
			{
				return null;
			}

			return nativeWhite;
		}

		private string GetTargetWhite(string text)
		{
			string startWPx = "Target WP x:\\s*([^,]*)";
			string startWPy = "Target WP y:\\s*([^<]*)";
			string WPx = FindMatch(startWPx, text);
			string WPy = FindMatch(startWPy, text);

			string targetpoint = null;

			try
			{
				double x = double.Parse(WPx, CultureInfo.InvariantCulture);
				double y = double.Parse(WPy, CultureInfo.InvariantCulture);

				if((x < 0.001) || (y < 0.001))
				{
					return null;
				}

				ColorManagment cm = ColorManagment.GetInstance();
				int ct = cm.CalculateCT(x, y);
				targetpoint = ct.ToString() + "K (" + x.ToString("F4") + ", " + y.ToString("F4") + ")";
			}
			catch
			{
				return null;
			}

			return targetpoint;
		}

		private string GetLUTMeasures(string text, int index)
		{
			// Both phrases must sit on one line, because '.' does not match a newline by default;
			// the rows between them are counted.
			string pattern = "Using XYZ to RGB transform.*Using white luminance";
			string source = ExtractContent(text, pattern);

			// With no match the source is null, which CountMeasures treats as zero rows, so the
			// method returns null.
			int lut = CountMeasures(source);

			if(lut > 0)
			{
				return lut.ToString();
			}

			return null;
		}

		private string GetSRGBPCCMeasures(string text, int index)
		{
			string pattern = "Measurement Data \\(R,G,B,X,Y,Z\\):.*Total number";
			string source = ExtractContent(text, pattern);

			// Unlike GetLUTMeasures, zero rows come back as "0" rather than null.
			return CountMeasures(source).ToString();
		}
	}
}
