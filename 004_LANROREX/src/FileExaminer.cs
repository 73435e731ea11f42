/*
 * Declares two tuple aliases with their list forms. One tuple combines CalOKOrNOK, Correction,
 * TargetWhitePoint and CalibPerWhitePointTransitionFlags; the other is a pair of floats. The file
 * also declares a FileExaminer class whose method and member regions contain no code.
 */
using System;
using CALIB_COLOR_TRANS = System.Tuple<QDCMTYPES.CalOKOrNOK, QDCMTYPES.Correction, LANROREX.TargetWhitePoint,
	QDCMTYPES.CalibPerWhitePointTransitionFlags>;
using CALIB_COLOR_TRANSVector = System.Collections.Generic.List<System.Tuple<QDCMTYPES.CalOKOrNOK, QDCMTYPES.Correction,
	LANROREX.TargetWhitePoint, QDCMTYPES.CalibPerWhitePointTransitionFlags>>;
using REAL_VALUES_REQUESTED_VS_ACHIEVED = System.Tuple<float, float>;
using REAL_VALUES_REQUESTED_VS_ACHIEVEDVector = System.Collections.Generic.List<System.Tuple<float, float>>;


namespace LANROREX {
   public class FileExaminer {

      #region [Public Methods]

      #endregion [Public Methods]

      #region [Private Static Methods]

      #endregion [Private Static Methods...]

      #region [Private Members]

      #endregion [Private Members...]

   }; //-- class FileExaminer...

} //-- namespace QDCM...
