/*
 * Keeps error strings in one shared list. GetAllAndClear returns a copy and then empties the list,
 * so each error is handed out once.
 */
using System.Collections.Generic;

namespace LANROREX
{
	internal class ErrorList
	{
		private static ErrorList s__instance = null;

		private List<string> __errors = new List<string>();

		private ErrorList()
		{
		}

		public static ErrorList Instance()
		{
			if (s__instance == null)
				s__instance = new ErrorList();
			return s__instance;
		}

		public void Add(string error)
		{
			__errors.Add(error);
		}

		public List<string> GetAllAndClear()
		{
			List<string> errors = new List<string>(__errors);
			__errors.Clear();
			return errors;
		}
	}
}
