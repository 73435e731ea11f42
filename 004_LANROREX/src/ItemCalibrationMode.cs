/*
 * Pairs a CalibMode with its display string, which Module1 computes once in the constructor.
 * ToString returns that string, and HtmlContentRetriever uses it to locate a report file.
 */
namespace LANROREX {
   internal class ItemCalibrationMode {
      
      CalibMode __eCalibMode;
      string __stringForGui;

      public override string ToString() { return __stringForGui; }

      public ItemCalibrationMode(CalibMode eCalibMode) {
         __eCalibMode = eCalibMode;
         __stringForGui = Module1.CalibModeToString(eCalibMode);
      }

      public CalibMode GetCalibrationMode() { return __eCalibMode; }

   } //-- class ItemCalibrationMode...

} //-- namespace QDCM...
