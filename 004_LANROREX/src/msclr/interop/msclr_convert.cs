/*
 * _Wchar_t_String copies a string into an unmanaged UTF-16 buffer and writes its address into the
 * caller's pointer. marshal_context disposes the IDisposable entries of its clean-up list when it
 * is disposed.
 */
using System;
using System.Collections.Generic;

namespace msclr.interop
{
	internal class marshal_context : IDisposable
	{
		internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

		private void DisposeNodes()
		{
			LinkedList<object>.Enumerator it = this._clean_up_list.GetEnumerator();
			if (it.MoveNext())
			{
				do
				{
					// Entries that are not IDisposable are skipped; the rest are disposed in list
					// order.
					IDisposable i = it.Current as IDisposable;
					// dispose the object, this triggers a cleanup!
					if (i != null)
						i.Dispose();
				}
				while (it.MoveNext());
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
				DisposeNodes();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	internal unsafe class _Wchar_t_String : context_node_base, IDisposable
	{
		private IntPtr _ip;

		/// <summary>
		/// The address written through _to_object is valid only until this object is disposed or
		/// finalized.
		/// </summary>
		public _Wchar_t_String(char** _to_object, string _from_object)
		{
			_ip = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(_from_object);
			(*_to_object) = (char*)_ip.ToPointer();
		}

		~_Wchar_t_String()
		{
			Dispose(false);
		}

		private void _do_free()
		{
			if (_ip != IntPtr.Zero)
				System.Runtime.InteropServices.Marshal.FreeHGlobal(_ip);
		}

		protected virtual void Dispose(bool disposing)
		{
			_do_free();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
