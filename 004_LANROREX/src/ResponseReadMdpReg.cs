/*
 * Parses a read-register reply by reading the text after PREFIX as hexadecimal. For example, the
 * suffix "1A" gives 26, and a non-hex suffix makes Convert throw.
 */
using System;

namespace LANROREX {

   internal class ResponseReadMdpReg : IResponse {

      public static string PREFIX = "RESP_" + "RQST_READ_MDP_REG";

      private uint __valueRead = 0xBAD;

      public ResponseReadMdpReg(string message) {

         var str_value_read = message.Substring(PREFIX.Length);

         __valueRead = Convert.ToUInt32(str_value_read, 16);

      } //-- ResponseReadMdpReg()...

      public uint GetValueRead() { return __valueRead; }

   } //-- class ResponseReadMdpReg...

} //-- namespace QDCM...
