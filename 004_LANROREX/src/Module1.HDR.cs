using System;
using DCCM;
using LANROREX;
using QDCMTYPES;

/// <summary>
/// The HDR steps Module1.HdrPatterns.cs calls by these names: the tone mapping check's greys from the
/// luminance ranges alone, and the client's blending of the HDR patterns.
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// The greys of the UHDA tone mapping check for a tone map known only by its ranges, as
    /// 12-bit codes from 16 to 4095: the UHDA input luminances, the first and last taken as the
    /// mastering display's black and peak, through the default tone map (the PQ tone curve,
    /// Calibration.ComputeDefaultToneMap) onto the target display's range, coded on its 2.2
    /// gamma. The caller brings them to the panel's depth.
    /// </summary>
    internal static ColorData_RGB[] GetColorPatterns(CalibrationConfigContext calibrationConfig, double masteringDisplayMaxY, double masteringDisplayMinY,
                                                     double targetDisplayMaxY, double targetDisplayMinY)
    {
        double[] input = HDRDataProcessor.GetDefaultInputLuminancesForUHDA();
        input[0] = masteringDisplayMinY;
        input[input.Length - 1] = masteringDisplayMaxY;
        double[,] toneMap = Calibration.ComputeDefaultToneMap(input, targetDisplayMaxY, targetDisplayMinY);

        ColorData_RGB[] grays = new ColorData_RGB[input.Length];
        for (int i = 0; i < input.Length; i++)
        {
            double level = (toneMap[i, 1] - targetDisplayMinY) / (targetDisplayMaxY - targetDisplayMinY);
            double code = Math.Round(ColorUtils.ApplyGammaCorrection(Math.Max(0.0, Math.Min(1.0, level)), UserPickGamma.USER_PICK_GAMMA_2P2) * 4095.0);
            code = Math.Max(16.0, code);
            grays[i] = new ColorData_RGB(code, code, code);
        }
        return grays;
    }

    /// <summary>
    /// The panel shows HDR content blended by the client (the patterns the tool draws) at the
    /// run's backlight level: the adaptive backlight is off, so a reading depends on the pattern
    /// and that level alone.
    /// </summary>
    internal static void EnableHDRClientBlending(IMDPsContextPipe contextPipe, int backlightLevel)
    {
        contextPipe.DisableCABL();
        contextPipe.SetBacklightLevel((uint)backlightLevel);
    }
}
