using System;
using System.IO;

namespace LANROREX
{
	internal class AccessorOfPersistable : IAccessorOfPersistable
	{
		public virtual Boolean Exists(String folder, String file) {
			// Joins with '/', which Windows file APIs accept alongside '\\'.
			return File.Exists(folder + '/' + file);
		}
	}

} // namespace QDCM
