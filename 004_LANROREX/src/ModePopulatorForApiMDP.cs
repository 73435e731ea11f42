/*
 * Forwards a capability's call traces into the given ApiMode. The enableCapability flag is
 * accepted but not consulted, so the traces are inserted either way.
 */
using System.Collections.Generic;

namespace LANROREX {
   internal class ModePopulatorForApiMDP : IApiModePopulator {

      public virtual void InsertCallTracesOfGlobalCapabilityIntoMode(
         Dictionary<uint, ICallTrace> callTraces, HWCapability capability, bool enableCapability, ApiMode apiMode) {

         apiMode.InsertCallTracesOfGlobalCapability(capability, callTraces);
      }

   } //-- class ModePopulatorForApiMDP...

} //-- namespace QDCM...
