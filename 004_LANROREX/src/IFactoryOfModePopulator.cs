/*
 * Creates a mode populator for a device, taking the MdpVersion type that IBaseDevice.GetMdpVersion
 * returns.
 */
namespace LANROREX
{
	internal interface IFactoryOfModePopulator
	{
		IBaseModePopulator CreateModePopulatorFor(MdpVersion mdpVersion, LANROREX.IBaseDevice device);
	}

}
