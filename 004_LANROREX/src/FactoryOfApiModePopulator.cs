using QDCMTYPES;

namespace LANROREX {
//-- Yes! we don't use name "FactoryOfModePopulator", to try to clarify a little the code... 
   public class FactoryOfApiModePopulator : IFactoryOfModePopulator {

      /// <summary>
      /// Returns null when the base API version is 0.0.0. Otherwise it returns a populator that has
      /// no state.
      /// </summary>
      public virtual IBaseModePopulator CreateModePopulatorFor(MdpVersion mdpVersion, IBaseDevice device) {

         // The cast gives null for a device that is not an API device.
         DBG.Assert(device is IApiDevice);

         IApiDevice iApiDevice = (device as IApiDevice);

         var apis_versions = iApiDevice.GetApisVersions();

         // API nascent
         var apiver0 = new ApiVersion(0, 0, 0);

         if (0 == apis_versions[SW_FEATURE.API].CompareTo(apiver0)) {
            return null;
         }

         return new ModePopulatorForApiMDP();

      } //-- CreateModePopulatorFor()...

   } //-- class FactoryOfApiModePopulator...

} //-- namespace QDCM...
