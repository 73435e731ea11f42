/*
 * Public way to read errors held by the internal ErrorList. Each call drains the list, so the next
 * call returns only errors added since.
 */
using System.Collections.Generic;

namespace LANROREX
{
	public class ErrorRetriever
	{
		private static ErrorRetriever s__instance = null;

		private ErrorRetriever()
		{
		}

		public static ErrorRetriever Instance()
		{
			if (s__instance == null)
				s__instance = new ErrorRetriever();
			return s__instance;
		}

		public List<string> GetLastErrors()
		{
			ErrorList errorList = ErrorList.Instance();
			return errorList.GetAllAndClear();
		}
	}
}
