// IApiModePopulator.cs

using System.Collections.Generic;

namespace LANROREX {
	public interface IApiModePopulator : IBaseModePopulator
	{
		/// <summary>
		/// Takes the uint-keyed trace dictionary for one HWCapability, an enable flag for that
		/// capability, and the target ApiMode.
		/// </summary>
		void InsertCallTracesOfGlobalCapabilityIntoMode(
			Dictionary<uint, ICallTrace> callTraces,
			HWCapability capability,
			bool enableCapability,
			ApiMode apiMode);
	}

}
