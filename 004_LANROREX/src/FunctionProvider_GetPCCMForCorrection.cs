using System.Xml.Linq;

namespace LANROREX
{
    /// <summary>
    /// Static utility class
    /// </summary>
    public class FunctionProvider_GetPCCMForCorrection
    {
        /// <summary>
        /// The colour matrix of a correction: the identity for DEFAULT, else the panel matrix its
        /// calibration produced (data.panel_pcc in the correction's calibration file). Null when
        /// the correction has no calibration file or the file holds no matrix.
        /// </summary>
        public static QDCMTYPES.PCCM GetPCCMForCorrection(QDCMTYPES.Correction correction, string displayFolder)
        {
            if (correction == QDCMTYPES.Correction.DEFAULT)
            {
                return new QDCMTYPES.PCCM(new QDCMTYPES.RgbScaleFactor(1.0, 1.0, 1.0));
            }

            string text = FileUtils.GetStrFromFile(PathFileBldr.CalibrationFile(displayFolder, correction), ".xml");
            if (text == null)
            {
                return null;
            }
            XElement xmlCalibData = XDocument.Parse(text).Element("calibration_database").Element("calib_data");
            XElement xmlData = (xmlCalibData != null) ? xmlCalibData.Element("data") : null;
            if (xmlData == null)
            {
                return null;
            }
            return ANAdapter.LoadXmlData(xmlData).panel_pcc;
        }
    }
}
