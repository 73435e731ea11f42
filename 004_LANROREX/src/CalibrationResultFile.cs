namespace LANROREX
{
    /// <summary>
    /// Where the white point calibration's result stands: the calibration file of the WhitePoint
    /// correction in the display folder.
    /// </summary>
    public class CalibrationResultFile
    {
        public static string FilePathFrom(string displayFolder)
        {
            return PathFileBldr.CalibrationFile(displayFolder, QDCMTYPES.Correction.WhitePoint);
        }
    }
}
