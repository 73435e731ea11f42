/*
 * Frees an unmanaged buffer with FreeHGlobal on Dispose or in the finalizer. Dispose suppresses
 * the finalizer, so an explicitly disposed object is not freed again at collection.
 */
using System;

namespace msclr.interop
{
	internal class context_node_base
	{
		public static bool _Needs_Context = true;
	}

	internal unsafe class internal_genptr : context_node_base, IDisposable
	{
		private sbyte* _ptr;

		~internal_genptr()
		{
			Dispose(false);
		}

		protected virtual void Dispose(bool disposing)
		{
			System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)_ptr);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
