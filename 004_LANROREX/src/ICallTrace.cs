/*
 * Declares a persistable, uploadable trace bound to a display id, with cloning and equality
 * members.
 */
using System.Runtime.CompilerServices;

namespace LANROREX
{
	public interface ICallTrace : IPersistable, IApiUploadable
	{
		uint GetDisplayId();

		ICallTrace Clone();

		[SpecialName]
		bool op_Equality(ICallTrace other);

		[SpecialName]
		bool op_Inequality(ICallTrace other);

	}

}
