/*
 * Returns backlight as ushort or float. IBaseDevice.GetBacklightLevel returns uint, so a type
 * implementing both interfaces must implement one of the two explicitly.
 */
namespace LANROREX
{
	public interface IProviderOfBacklightLevel
	{
		ushort GetBacklightLevel();

		float GetBacklightLevelFloat();

	}
}
