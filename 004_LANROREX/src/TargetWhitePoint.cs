/*
 * Holds native and target white-point coordinates plus an integer luminance loss, captured from
 * WhitePointContext.Get() at construction. Both the constructor and Copy build new PointFloat
 * values from the source's X and Y. op_Equality requires all three fields to match, comparing the
 * two points with PointFloat.Equals and the luminance loss with ==.
 */
using System;
using QDCMTYPES;


namespace LANROREX {

   public class TargetWhitePoint {

      #region [General Public Members]

      public PointFloat target;
      public PointFloat native;

      public int luminanceLoss;

      #endregion [Public Members...]

      public TargetWhitePoint(
         ) {

         var context = WhitePointContext.Get();

         var nat = context.Native;
         native = new PointFloat(nat.X, nat.Y);

         var targ = context.Target;
         target = new PointFloat(targ.X, targ.Y);

         luminanceLoss = context.Luminloss;

      } //-- TargetWhitePoint()...      

      public bool op_Equality(TargetWhitePoint other) {

         return native.Equals(other.native) &&
            target.Equals(other.target) &&
            luminanceLoss == other.luminanceLoss;

      } //-- op_Equality()...

      public void Copy(TargetWhitePoint other) {

         var nat = other.native;
         this.native = new PointFloat(nat.X, nat.Y);

         var targ = other.target;
         this.target = new PointFloat(targ.X, targ.Y);

         this.luminanceLoss = other.luminanceLoss;

      } //-- Copy();...

   } //-- class TargetWhitePoint...

} //-- namespace QDCM...
