/*
 * Declares one call that engages a QDCMTYPES.Correction and returns a bool.
 */
namespace LANROREX
{
	public interface IEngagerOfCorrection
	{
		bool EngageCorrection(QDCMTYPES.Correction correction);
	}
}
