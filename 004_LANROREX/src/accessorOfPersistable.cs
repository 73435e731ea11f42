using System;
using System.IO;

namespace LANROREX
{
	public class AccessorOfPersistable : IAccessorOfPersistable
	{
		/// <summary>
		/// The persistable writes itself to the file Exists looks for.
		/// </summary>
		public virtual Boolean Save(IPersistable persistable, String folder, String file) {
			return persistable.SaveSelf(folder + '/' + file);
		}

		/// <summary>
		/// A missing file loads nothing and gives false.
		/// </summary>
		public virtual Boolean Load(IPersistable persistable, String folder, String file) {
			if (!Exists(folder, file)) {
				return false;
			}
			return persistable.LoadSelf(folder + '/' + file);
		}

		public virtual Boolean Exists(String folder, String file) {
			// Joins with '/', which Windows file APIs accept alongside '\\'.
			return File.Exists(folder + '/' + file);
		}
	}

} // namespace QDCM
