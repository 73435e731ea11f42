/*
 * Declares FilePatcher with a PATH_FILE string alias and empty method and member regions.
 */
using System;
using QDCMTYPES;
using PATH_FILE = System.String;


namespace LANROREX {
   public class FilePatcher {

      #region [Public Methods]

      #endregion [Public Methods]

      #region [Private Members]

      #endregion [Private Members...]

   }; //-- class FilePatcher...

} //-- namespace QDCM...
