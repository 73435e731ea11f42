/*
 * Base class for report data sources. A Scan override reads report text and pulls fields out with
 * the regex helpers here. It stores them with SetData in a string dictionary, which HtmlReport
 * later queries through HasKey and GetData to fill template placeholders. The helpers return a
 * captured group or the whole match, or count six-number measurement rows.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Talvavan.RALDALIN.Tools.UI
{
	public class DataAdapter
	{
		protected Dictionary<string, string> mData = new Dictionary<string, string>();

		public DataAdapter()
		{
            Initialize();
		}

        protected void Initialize()
        {
            mData.Clear();
        }

		public void SetData(string key, string value)
		{
			// Null or empty keys and values are dropped. An empty result therefore never
			// overwrites a value stored earlier, and fields that are absent stay unset.
			if((key == null) || (key == string.Empty)) return;
			if((value == null) || (value == string.Empty)) return;

			if(mData.ContainsKey(key))
			{
				mData[key] = value;
			}
			else
			{
				mData.Add(key, value);
			}
		}

		public string GetData(string key)
		{
			// A missing key yields an empty string rather than null.
			string val = (mData.ContainsKey(key)) ? mData[key] : string.Empty;
			return val;
		}

		public bool HasKey(string key)
		{
			return mData.ContainsKey(key);
		}

		public virtual int Scan()
		{
			return 0;
		}

		protected string ExtractContent(string text, string pattern)
		{
			Regex regex = new Regex(pattern);
			Match match = regex.Match(text);
			string result = null;

			if(match.Success)
			{
				result = match.Groups[0].Value;
			}

			return result;
		}

		protected int CountMeasures(string text)
		{
			// Counts rows like ">255,255,255,95.1,100.0,108.9<br": six numbers, each followed by
			// optional commas, between '>' and '<br'.
			string pattern = ">([-.0-9]+[,]*){6}<br";
			if(text == null) return 0;

			Regex regex = new Regex(pattern);
			MatchCollection matches = regex.Matches(text);
			int count = matches.Count;

			return count;
		}

		protected MatchCollection GetMeasures(string text)
		{
			string pattern = ">([-.0-9]+[,]*){6}<br";

			Regex regex = new Regex(pattern);
			MatchCollection matches = regex.Matches(text);

			return matches;
		}

		protected Match GetMeasure(string text, string tag)
		{
			// The tag goes raw into the pattern as a row prefix. With tag "255,255,255," the three
			// numbers after it complete a row such as ">255,255,255,95.1,100.0,108.9<br".
			string pattern = ">" + tag + "([0-9\\.-]+[,\\s]*){3}<br";

			Regex regex = new Regex(pattern);
			Match match = regex.Match(text);

			return match;
		}

		protected void PrintMeasures(MatchCollection list)
		{
			if(list == null) return;

			int size = list.Count;

			if(size > 0)
			{
				int index = 1;
				foreach(Match M in list)
				{
					Console.WriteLine(index.ToString() + ": " + M.Value);
					index++;
				}
			}
		}

		protected string GetContentByKey(string key, string text)
		{
			// The key is regex text, so callers must escape metacharacters. The capture runs from
			// after the colon and spaces up to the next '<', so "Mode: 2<br" gives "2".
			string pattern = key + ":\\s*([^<]*)";
			return FindMatch(pattern, text);
		}

		protected string GetInlineKey(string key, string text, string end)
		{
			// The end characters go inside a character class, so the capture stops at the first of
			// any of them.
			string pattern = key + ":\\s*([^" + end + "]*)";
			return FindMatch(pattern, text);
		}

		protected string FindMatch(string pattern, string text)
		{
			// Returns null for null text or no match; otherwise it returns the first capture
			// group, which can be empty.
			if(text == null) return null;

			Regex regex = new Regex(pattern);
			Match match = regex.Match(text);
			string result = null;

			if(match.Success)
			{
				result = match.Groups[1].Value;
			}

			return result;
		}
	}
}
