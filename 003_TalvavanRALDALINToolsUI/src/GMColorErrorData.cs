/*
 * Collects colour-error and gamut results per calibration mode from the colour-error report text
 * that ReportFiles provides for each mode index. Scan reads index 0 as the native-white run, then
 * the same mode indices as sRGBModeData, and each report with content adds one to the count. Text
 * fields and error statistics are stored under keys ending in "_t2", and gamut primaries and
 * coverage under "_t3", matching the placeholders HtmlReport builds in NewDECell and NewGamutCell.
 * Fields that are not found are not stored, so their placeholders fall back to "N/A".
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Talvavan.RALDALIN.Tools.UI
{
	class GMColorErrorData : DataAdapter
	{
		public GMColorErrorData()
		{
		}

		public override int Scan()
		{
			// Up to ten reports are read: indices 0, 1, 2, 31, 32, 41 and 50 to 53.
			int count = 0;

			count += ScanNativeWhite();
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
			ReportFiles files = ReportFiles.Get();
			string content = files.GetColorErrorContent(index);

			// With no report for this index nothing is stored and nothing is counted.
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
			string achieved = GetContentByKey("Achieved White Point", content);
			string achievedL = GetContentByKey("Achieved White Luminance", content);
			string target = GetContentByKey("Target White Point", content);
			string patch = GetContentByKey("Using Color Patch Set", content);
			string corr = GetContentByKey("Correction Type", content);
			// numlut here is the number of six-number measurement rows, not a header field.
			string lut = CountSRGBMeasures(content);
			string pcc = GetContentByKey("GM Data Count", content);

			string avg = GetAverageError(content);
			string min = GetMinError(content);
			string max = GetMaxError(content);

			// Keys become name + index + "_t2", e.g. "deavg31_t2" for index 31.
			SetModeKey("cycle", cycle, index);
			SetModeKey("date", date, index);
			SetModeKey("pixel", pixel, index);
			SetModeKey("backlight", backlight, index);
			SetModeKey("srcgamma", srcgamma, index);
			SetModeKey("probe", probe, index);
			SetModeKey("patch", patch, index);
			SetModeKey("correction", corr, index);
			SetModeKey("achieved", achieved, index);
			SetModeKey("achievedL", achievedL, index);
			SetModeKey("target", target, index);
			SetModeKey("numlut", lut, index);
			SetModeKey("numpcc", pcc, index);
			SetModeKey("deavg", avg, index);
			SetModeKey("demin", min, index);
			SetModeKey("demax", max, index);

			// Gamut values go under "_t3" keys and are stored only when all three primaries parse.
			GetGamut(content, index);

			return 1;
		}

		private int ScanNativeWhite()
		{
			ReportFiles files = ReportFiles.Get();
			string content = files.GetColorErrorContent(0);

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
			string achieved = GetContentByKey("Achieved White Point", content);
			string achievedL = GetContentByKey("Achieved White Luminance", content);
			string target = GetContentByKey("Target White Point", content);
			string patch = GetContentByKey("Using Color Patch Set", content);
			string corr = GetContentByKey("Correction Type", content);
			// For index 0 the measurement row count is stored as numpcc, whereas the mode reports
			// take numpcc from "GM Data Count".
			string pcc = CountSRGBMeasures(content);

			string avg = GetAverageError(content);
			string min = GetMinError(content);
			string max = GetMaxError(content);

			// Keys are written literally for index 0, in the same form SetModeKey builds for other
			// indices.
			SetData("cycle0_t2", cycle);
			SetData("date0_t2", date);
			SetData("pixel0_t2", pixel);
			SetData("backlight0_t2", backlight);
			SetData("srcgamma0_t2", srcgamma);
			SetData("probe0_t2", probe);
			SetData("patch0_t2", patch);
			SetData("correction0_t2", corr);
			SetData("achieved0_t2", achieved);
			SetData("achievedL0_t2", achievedL);
			SetData("target0_t2", target);
			SetData("numpcc0_t2", pcc);
			SetData("deavg0_t2", avg);
			SetData("demin0_t2", min);
			SetData("demax0_t2", max);

			GetGamut(content, 0);

			return 1;
		}

		private void SetModeKey(string key, string value, int index)
		{
			SetModeKey(key, value, index, "_t2");
		}

		private void SetModeKey(string key, string value, int index, string suffix)
		{
			// Null values are skipped here and empty ones in SetData, so a missing field leaves
			// its placeholder unfilled.
			if((key == null) || (value == null)) return;
			string name = key + index.ToString() + suffix;
			SetData(name, value);
		}

		protected XYZ GetMeasuredXYZ(string text, int R, int G, int B)
		{
			// Builds the row prefix, e.g. "255,255,255,", so only the row whose first three
			// numbers are these RGB levels matches.
			string rgb = R.ToString() + "," + G.ToString() + "," + B.ToString() + ",";
			Match match = GetMeasure(text, rgb);
			if(!match.Success) return null;

			string source = match.Groups[0].Value;
			// Trimming '<', '>', 'b' and 'r' from both ends strips the '>' and '<br' around the
			// row, leaving "255,255,255,95.1,100.0,108.9".
			source = source.Trim(new char[]{'<', '>', 'b', 'r'});

			if(source == null) return null;

			// The six fields are R, G, B, X, Y and Z, so indices 3 to 5 hold the measured XYZ.
			string[] words = source.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

			if(words.Length != 6)
			{
				return null;
			}

			XYZ xyz = null;

			try
			{
				xyz = new XYZ();
				xyz.X = double.Parse(words[3]);
				xyz.Y = double.Parse(words[4]);
				xyz.Z = double.Parse(words[5]);
			}
			catch
			{
				// Any non-numeric field makes the whole measurement unusable.
				return null;
			}

			return xyz;
		}

		private string GetNativeWhite(string text)
		{
			string nativeWhite = null;

			try
			{
				// The full-white row gives the panel's native white point.
				XYZ xyz = GetMeasuredXYZ(text, 255, 255, 255);

				if(xyz == null) return nativeWhite;

				double L = 0;
				double x = 0;
				double y = 0;

				xyz.ToLxy(ref L, ref x, ref y);

				// Chromaticities below 0.001 are treated as having no valid measurement.
				if((x < 0.001) || (y < 0.001))
				{
					return null;
				}

				ColorManagment cm = ColorManagment.GetInstance();
				int ct = cm.CalculateCT(x, y);
				// The result has the form "<CT>K (x, y)", with x and y to four decimals.
				nativeWhite = ct.ToString() + "K (" + x.ToString("F4") + ", " + y.ToString("F4") + ")";
			}
			catch
			{
				return null;
			}

			return nativeWhite;
		}

		private void GetGamut(string text, int index)
		{
			double rx = 0;
			double ry = 0;
			double gx = 0;
			double gy = 0;
			double bx = 0;
			double by = 0;

			// A primary that is not found leaves its coordinates at 0, which the check below
			// rejects.
			GetPrimary("Red Primary (x,y)", text, ref rx, ref ry);
			GetPrimary("Green Primary (x,y)", text, ref gx, ref gy);
			GetPrimary("Blue Primary (x,y)", text, ref bx, ref by);

			if(
				(rx < 0.001) ||
				(ry < 0.001) ||
				(gx < 0.001) ||
				(gy < 0.001) ||
				(bx < 0.001) ||
				(by < 0.001)
			)
			{
				return;
			}

			string prx = "(" + rx.ToString("F4") + ", " + ry.ToString("F4") + ")";
			string pgx = "(" + gx.ToString("F4") + ", " + gy.ToString("F4") + ")";
			string pbx = "(" + bx.ToString("F4") + ", " + by.ToString("F4") + ")";

			// Shoelace triangle area in the xy plane, taken without an absolute value, so it is
			// positive only when red, green and blue run counterclockwise. For primaries
			// (0.64,0.33), (0.30,0.60) and (0.15,0.06) it gives (0.3456 - 0.081 - 0.0405) / 2 =
			// 0.11205.
			double area = (rx * (gy - by) + gx * (by - ry) + bx * (ry - gy)) / 2;

			// sRGB NTSC area
			double sRGB = 0.158f;
			// Coverage as a percentage of the reference area. The example above gives 11.205 /
			// 0.158 ≈ 70.9, stored as "70.9", with the area stored as "0.112".
			double sRatio = (area * 100) / sRGB;

			SetModeKey("pred", prx, index, "_t3");
			SetModeKey("pgreen", pgx, index, "_t3");
			SetModeKey("pblue", pbx, index, "_t3");
			SetModeKey("gm", sRatio.ToString("F1"), index, "_t3");
			SetModeKey("area", area.ToString("F3"), index, "_t3");
		}

		private void GetColorxy(string text, int R, int G, int B, ref double x, ref double y)
		{
			// x and y keep their incoming values when the measurement or the conversion fails.
			XYZ xyz = GetMeasuredXYZ(text, R, G, B);
			if(xyz == null) return;

			try
			{
				double L = 0;

				xyz.ToLxy(ref L, ref x, ref y);
			}
			catch
			{
			}
		}

		private string GetTargetWhite(string text)
		{
			// x stops at the comma and y at the next '<', so both can share one line such as
			// "Target WP x: 0.3127, Target WP y: 0.3290<".
			string startWPx = "Target WP x:\\s*([^,]*)";
			string startWPy = "Target WP y:\\s*([^<]*)";
			string WPx = FindMatch(startWPx, text);
			string WPy = FindMatch(startWPy, text);

			string targetpoint = null;

			try
			{
				// A missing value reaches Parse as null and throws; the catch turns that, and any
				// format error, into null.
				double x = double.Parse(WPx);
				double y = double.Parse(WPy);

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

		private string CountSRGBMeasures(string text)
		{
			int lut = CountMeasures(text);

			// Zero rows yields null, so SetModeKey stores nothing and the cell shows "N/A".
			if(lut > 0)
			{
				return lut.ToString();
			}

			return null;
		}

		private string GetSRGBPCCMeasures(string text, int index)
		{
			// The index is ignored, and the result is the same count as CountSRGBMeasures.
			return CountSRGBMeasures(text);
		}

		private string GetAverageError(string text)
		{
			// Captures the text after "Avg. error:" up to the next comma; in "Avg. error: 0.52,
			// Min. error: 0.10, Max. error: 1.30<br" this is "0.52".
			return GetInlineKey("Avg. error", text, ",");
		}

		private string GetMinError(string text)
		{
			return GetInlineKey("Min. error", text, ",");
		}

		private string GetMaxError(string text)
		{
			// Max. error is read up to the next '<' rather than a comma, so in the example above
			// it yields "1.30".
			return GetContentByKey("Max. error", text);
		}

		private string GetPrimary(string tag, string text, ref double x, ref double y)
		{
			// Parentheses in the label are escaped because GetContentByKey uses it as a regex.
			tag = tag.Replace("(", "\\(");
			tag = tag.Replace(")", "\\)");

			string primary = GetContentByKey(tag, text);
			if(primary == null) return null;
			// Expects exactly "x,y", e.g. "0.6400,0.3300"; any other field count leaves x and y
			// untouched.
			string[] words = primary.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

			if(words.Length != 2)
			{
				return null;
			}

			try
			{
				// Invariant culture makes '.' the decimal point on any machine locale. If y fails
				// after x parsed, x keeps its new value.
				x = double.Parse(words[0], CultureInfo.InvariantCulture);
				y = double.Parse(words[1], CultureInfo.InvariantCulture);
			}
			catch
			{
				return null;
			}

			// GetGamut ignores this string and uses only the ref outputs.
			string output = "(" + x.ToString("F4") + ", " + y.ToString("F4") + ")";

			return output;
		}
	}
}
