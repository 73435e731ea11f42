/*
 * Turns a raw reply string into a typed response by matching its prefix. Read-register replies are
 * checked first and write-register replies second. Any other message asserts and returns null.
 */
using System;
using QDCMTYPES;


namespace LANROREX {
   internal class FactoryOfResponse : IFactoryOfResponse {

      public virtual IResponse CreateResponseFor(string message) {

         if (message.StartsWith(ResponseReadMdpReg.PREFIX)) {
            return new ResponseReadMdpReg(message);
         } else if (message.StartsWith(ResponseWriteMdpRegs.PREFIX)) {
            return new ResponseWriteMdpRegs(message);
         }

         DBG.Assert(false, "FactoryOfResponse::CreateResponseFor(): Unsupported message:\n\n" + message + "\n\n\n\n");

         return null;

      } //-- CreateResponseFor()...

   } //-- class FactoryOfResponse...

} //-- namespace QDCM...
