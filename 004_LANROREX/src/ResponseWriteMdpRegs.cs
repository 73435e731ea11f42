/*
 * Parses a write-registers reply into the count of registers written, reading the text after
 * PREFIX as hexadecimal. For example, the suffix "10" yields 16, not 10.
 */
using System;


namespace LANROREX {

   internal class ResponseWriteMdpRegs : IResponse {

      public static string PREFIX = "RESP_" + "RQST_WRITE_MDP_REGS";

      private uint __writtenCount = 0xBAD;

      public ResponseWriteMdpRegs(string message) {

         var strWrittenCount = message.Substring(PREFIX.Length);

         __writtenCount = Convert.ToUInt32(strWrittenCount, 16);

      } //-- ResponseWriteMdpRegs()...

      public uint GetWrittenCount() { return __writtenCount; }

   } //-- class ResponseWriteMdpRegs...

} //-- namespace QDCM...
