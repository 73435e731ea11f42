/*
 * Colour-science helpers for display calibration and HDR processing, all static methods with no
 * shared state: transfer curves and their inverses, RGB/XYZ matrices and white point adaptation,
 * xy, u'v' and CIELAB conversions with CIEDE2000, tone-mapping LUT coding, polynomial colour
 * correction fits and 3D gamut map LUTs. Most paths decode codes with ApplyInverseGammaCorrection,
 * move to XYZ through a 3x3 or polynomial matrix, and compare expected and measured colours in Lab
 * with ComputeDE00. The searches and LUT builders sit on top of these primitives, and the LUT
 * generators fill arrays the caller owns, in place. Failures mostly return null, -1 or false,
 * usually next to a DBG.Assert call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using QDCMTYPES;

namespace LANROREX
{
    public partial class ColorUtils
    {
        /// <summary>
        /// Rescales the RGB-to-XYZ matrix column by column so that RGB (1,1,1) produces the given
        /// white point with Y equal to 1, then inverts the result for the other direction. The
        /// primaries keep their chromaticities and only their relative strengths change. Null comes
        /// back for null input, for chromaticity outside [0,1], and when the white's scaled
        /// luminance is zero.
        /// </summary>
        public static ConversionCoeffsRGBXYZ AdaptConversionCoeffsToWhitePoint(ColorData_xy whitePoint, ConversionCoeffsRGBXYZ originalCoeffs)
        {
            // The asserts require the open interval (0,1), but the if below only rejects values
            // outside the closed interval [0,1], so that test alone decides what is returned.
            DBG.Assert((whitePoint != null && originalCoeffs != null), "Empty handle");
            DBG.Assert(((whitePoint.x > 0 && whitePoint.x < 1) && (whitePoint.y > 0 && whitePoint.y < 1)), "CIE chromaticity values should be within (0,1)");

            if ((whitePoint != null && originalCoeffs != null) &&
                    (whitePoint.x >= 0 && whitePoint.x <= 1) && (whitePoint.y >= 0 && whitePoint.y <= 1))
            {
                // ConvertCIExy2XYZ fixes Y at 1; for xy (0.3127, 0.3290) this gives about X
                // 0.9505, Y 1, Z 1.0891.
                ColorData_XYZ WP_XYZ = ConvertCIExy2XYZ(whitePoint);

                // The white point as a 3x1 column vector, so it can go through
                // NumericalUtils.MultiplyMatrices.
                double[,] cI = new double[3, 1];

                cI[0, 0] = WP_XYZ.X;
                cI[1, 0] = WP_XYZ.Y;
                cI[2, 0] = WP_XYZ.Z;

                // Passing the white through the XYZ-to-RGB matrix gives how much of each primary
                // is needed to reproduce it. Entry j becomes the scale for column j of the
                // RGB-to-XYZ matrix.
                double[,] Diag_M = NumericalUtils.MultiplyMatrices(originalCoeffs.XYZtoRGB_3x3, cI);
                double[,] Conversion_3x3 = new double[3, 3];

                // Each row multiplies column 0 by the red scale, column 1 by the green scale and
                // column 2 by the blue scale. This is the product RGBtoXYZ times diag(Diag_M),
                // written out entry by entry.
                Conversion_3x3[0, 0] = originalCoeffs.RGBtoXYZ_3x3[0, 0] * Diag_M[0, 0];
                Conversion_3x3[0, 1] = originalCoeffs.RGBtoXYZ_3x3[0, 1] * Diag_M[1, 0];
                Conversion_3x3[0, 2] = originalCoeffs.RGBtoXYZ_3x3[0, 2] * Diag_M[2, 0];

                Conversion_3x3[1, 0] = originalCoeffs.RGBtoXYZ_3x3[1, 0] * Diag_M[0, 0];
                Conversion_3x3[1, 1] = originalCoeffs.RGBtoXYZ_3x3[1, 1] * Diag_M[1, 0];
                Conversion_3x3[1, 2] = originalCoeffs.RGBtoXYZ_3x3[1, 2] * Diag_M[2, 0];

                Conversion_3x3[2, 0] = originalCoeffs.RGBtoXYZ_3x3[2, 0] * Diag_M[0, 0];
                Conversion_3x3[2, 1] = originalCoeffs.RGBtoXYZ_3x3[2, 1] * Diag_M[1, 0];
                Conversion_3x3[2, 2] = originalCoeffs.RGBtoXYZ_3x3[2, 2] * Diag_M[2, 0];

                // The row-1 sum is the Y of RGB (1,1,1) under the scaled matrix. When the two
                // stored matrices are exact inverses it equals the white's Y of 1; rounding in the
                // tabulated matrices leaves it slightly off.
                double YElement = Conversion_3x3[1, 0] + Conversion_3x3[1, 1] + Conversion_3x3[1, 2];
                // Guards the division below, because a white whose luminance is zero cannot be
                // normalized.
                if (YElement == 0)
                    return null;

                // Dividing by the row-1 sum makes white map to Y exactly 1, the convention the Lab
                // and DE00 code in this class uses for its reference whites.
                double[,] newRGBtoXYZ_3x3 = NumericalUtils.ScaleMatrix(Conversion_3x3, 1.0 / YElement);
                // The inverse is recomputed from the adapted matrix rather than adapted on its
                // own, so the two matrices of the pair stay consistent with each other.
                double[,] newXYZtoRGB_3x3 = NumericalUtils.InverseMatrix(newRGBtoXYZ_3x3);

                // ConversionCoeffsRGBXYZ takes the XYZ-to-RGB matrix first and the RGB-to-XYZ
                // matrix second, the same order every constructor call in this class uses.
                return new ConversionCoeffsRGBXYZ(newXYZtoRGB_3x3, newRGBtoXYZ_3x3);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Joins two RGB arrays into a new one, body first. A null body yields null. A null
        /// appendix returns the body array itself rather than a new array, so the caller then
        /// shares that array.
        /// </summary>
        public static ColorData_RGB[] AppendRGBdata(ColorData_RGB[] dataBody, ColorData_RGB[] dataAppendix)
        {
            if (dataBody != null)
            {
                if (dataAppendix == null)
                {
                    return dataBody;
                }
                else
                {
                    int dataBodyPoints = dataBody.Length;
                    int rgbResultPoints = dataAppendix.Length + dataBodyPoints;

                    // Each entry is rebuilt through the ColorData_RGB constructor that takes an
                    // existing point, instead of storing the same reference.
                    ColorData_RGB[] resultRGBdata = new ColorData_RGB[rgbResultPoints];

                    int ii = 0;
                    for (; ii < dataBody.Length; ++ii)
                    {
                        resultRGBdata[ii] = new ColorData_RGB(dataBody[ii]);
                    }

                    // The second loop writes from the body length to the end and reads the
                    // appendix at jj minus that length. With a 3-entry body and a 2-entry appendix
                    // it writes slots 3 and 4 from appendix entries 0 and 1.
                    int jj = dataBody.Length;
                    for (; jj < rgbResultPoints; ++jj)
                    {
                        resultRGBdata[jj] = new ColorData_RGB(dataAppendix[jj - dataBody.Length]);
                    }
                    return resultRGBdata;
                }
            }
            else
            {
                DBG.Assert(false, "Empty handle");
                return null;
            }
        }


        /// <summary>
        /// Applies the forward transfer curve to every pixel through the single-pixel overload. A
        /// pixel with any channel outside [0,1] comes back as a null entry, and the array keeps its
        /// length. A null array gives null.
        /// </summary>
        public static ColorData_RGB[] ApplyGammaCorrection(ColorData_RGB[] linearRGB, UserPickGamma gamma)
        {
            if (linearRGB != null)
            {
                int dataLength = linearRGB.Length;
                ColorData_RGB[] result = new ColorData_RGB[dataLength];

                for (int kk = 0; kk < linearRGB.Length; ++kk)
                {
                    result[kk] = ApplyGammaCorrection(linearRGB[kk], gamma);
                }
                return result;
            }
            else
            {
                DBG.Assert(false, "Empty handle");
                return null;
            }
        }

        /// <summary>
        /// Encodes each channel with the scalar overload, and gives null for the whole pixel when
        /// any channel returns the -1 failure value.
        /// </summary>
        public static ColorData_RGB ApplyGammaCorrection(ColorData_RGB linearRGB, UserPickGamma gammaType)
        {
            if (linearRGB != null)
            {
                ColorData_RGB gammaCorrected = new ColorData_RGB(ApplyGammaCorrection(linearRGB.R, gammaType),
                                                    ApplyGammaCorrection(linearRGB.G, gammaType),
                                                    ApplyGammaCorrection(linearRGB.B, gammaType));
                // The -1 sentinel is how the scalar overload reports a value outside [0,1] or an
                // unsupported curve. No supported curve produces -1 from an input inside [0,1].
                if ((gammaCorrected.R != -1) && (gammaCorrected.G != -1) && (gammaCorrected.B != -1))
                    return gammaCorrected;
                else
                    return null;
            }
            else
            {
                DBG.Assert(false, "Empty handle");
                return null;
            }
        }

        /// <summary>
        /// Forward transfer curve: maps a normalized linear value in [0,1] to a normalized signal
        /// value. Values outside that range, and curves without a case in the switch, return -1.
        /// </summary>
        public static double ApplyGammaCorrection(double linearIntensity, UserPickGamma gammaType)
        {
            // The test is written as "not outside the range", so a NaN input passes it, because
            // every comparison with NaN is false. The NaN then comes back out of the curve as NaN.
            if (!(linearIntensity < 0 || linearIntensity > 1))
            {
                switch (gammaType)
                {
                    case UserPickGamma.USER_PICK_GAMMA_LINEAR:/* Gamma 1.0 */
                        {
                            return linearIntensity;
                        }
                    case UserPickGamma.USER_PICK_GAMMA_REC_709: /* BT.709 gamma (approximately equal to gamma 2.22) */
                        {/* REFERENCE: Rec. ITU-R BT.709-6, pg. 4 */
                            // Two-part curve: a 4.5 slope below 0.018, then 1.099·L^0.45 − 0.099
                            // above it. For L = 0.5: 0.5^0.45 ≈ 0.7320, times 1.099 ≈ 0.8045,
                            // minus 0.099 ≈ 0.7055.
                            if (linearIntensity >= 0.018)
                                return Math.Pow(linearIntensity, 0.45) * 1.099 - 0.099;
                            else
                                return linearIntensity * 4.5;
                        }
                    case UserPickGamma.USER_PICK_GAMMA_PC_INTERNET:/* BT.2020 gamma (approximately equal to gamma 2.22) */
                        {/* REFERENCE: Rec. ITU-R BT.2020-1, pg. 3 */
                            // Piecewise curve with a 12.92 slope up to 0.0031308 and
                            // 1.055·L^(1/2.4) − 0.055 above it. For L = 0.5: 0.5^(1/2.4) ≈ 0.7492,
                            // times 1.055 ≈ 0.7904, minus 0.055 ≈ 0.7354.
                            if (linearIntensity > 0.0031308)
                                return Math.Pow(linearIntensity, 0.41666666666666668938427270469838) * 1.055 - 0.055;
                            else
                                return linearIntensity * 12.92;
                        }
                    case UserPickGamma.USER_PICK_GAMMA_2P2:/* Gamma 2.2 part of sRGB*/
                        {
                            // Plain power of 1/2.2 with no linear toe. L = 0.5 gives about 0.7297,
                            // and 0 maps to exactly 0.
                            return Math.Pow(linearIntensity, 0.45454545454545453174416367024323);
                        }
                    // Inverse PQ curve: ((C1 + C2·L^M1) / (1 + C3·L^M1))^M2, with L already
                    // normalized so that 1 is the curve's peak. The local names nominator and
                    // denominator are only intermediate results.
                    case UserPickGamma.USER_PICK_GAMMA_SMPTE_2084:
                        {
                            double M1 = 0.1593017578125;     // 2610 / (4096 * 4) =0.159301758;
                            double M2 = 78.84375;            // 2523 / 4096 * 128 = 78.84375
                            double C1 = 0.8359375;           // 3424 / 4096 = 0.8359375
                            double C2 = 18.8515625;          // 2413 / 4096 * 32 = 18.8515625;
                            double C3 = 18.6875;             // 2392 / 4096 * 32 = 18.6875

                            // L^M1 is computed once and reused in both parts of the ratio. At L =
                            // 1 the ratio is (0.8359 + 18.8516) / 19.6875 = 1, so 1 maps to 1. At
                            // L = 0 only C1^M2 ≈ 7e-7 is left, so black encodes to a tiny positive
                            // value rather than exactly 0.
                            double nominator = Math.Pow(linearIntensity, M1);
                            double denominator = Math.Pow(((C2 * nominator + C1) / (1 + C3 * nominator)), M2);
                            return denominator;
                        }
                    // Two-segment curve: sqrt(3·L) up to L = 1/12, and a·ln(12·L − 0.28466892) + b
                    // above it. b is built so both pieces give 0.5 at L = 1/12: there 12/12 −
                    // 0.28466892 = 0.71533108, and a·ln(0.71533108) + b = 0.5 by the formula for
                    // b.
                    case UserPickGamma.USER_PICK_GAMMA_HLG:
                        {
                            double s = 3.0;                     // Scale of the square-root segment
                            double a = 0.17883277;
                            double b = 0.5 - Math.Log(0.71533108) * a;

                            if (linearIntensity > 1.0 / 12.0)
                            {
                                // At L = 1 the log argument is 11.71533108. Its ln is about
                                // 2.4609, times a about 0.4401, plus b about 0.5599, giving about
                                // 1.0. The full input range therefore maps to [0,1].
                                return a * Math.Log(linearIntensity * 12 - 0.28466892) + b;
                            }
                            else
                            {
                                // Square-root segment: L = 1/12 gives sqrt(0.25) = 0.5, matching
                                // the log segment where the two meet.
                                return Math.Sqrt(linearIntensity * s);
                            }
                        }
                }
                // Reached for any enum value without a case above, including
                // USER_PICK_GAMMA_CUSTOM, which has its own three-argument inverse overload.
                DBG.Assert(false, "Unsupported gamma type");
                return -1;
            }
            else
            {
                // Out-of-range input takes this path and returns the -1 sentinel that the RGB
                // overloads test for.
                DBG.Assert(false, "Input should be normalized to [0,1]");
                return -1;
            }
        }

        /// <summary>
        /// Decodes every channel of every pixel with the scalar inverse. Unlike the forward array
        /// overload, a channel that fails keeps the -1 value in the output pixel instead of turning
        /// the pixel into null. Every pixel entry must be non-null, because its channels are read
        /// directly.
        /// </summary>
        public static ColorData_RGB[] ApplyInverseGammaCorrection(ColorData_RGB[] gammaCorrectedRGB, UserPickGamma gamma)
        {
            if (gammaCorrectedRGB != null)
            {
                int dataLength = gammaCorrectedRGB.Length;
                ColorData_RGB[] result = new ColorData_RGB[dataLength];

                for (int kk = 0; kk < gammaCorrectedRGB.Length; ++kk)
                {
                    result[kk] = new ColorData_RGB(ApplyInverseGammaCorrection(gammaCorrectedRGB[kk].R, gamma),
                                                   ApplyInverseGammaCorrection(gammaCorrectedRGB[kk].G, gamma),
                                                   ApplyInverseGammaCorrection(gammaCorrectedRGB[kk].B, gamma));
                }
                return result;
            }
            else
            {
                DBG.Assert(false, "Empty handle");
                return null;
            }
        }

        /// <summary>
        /// Custom-gamma decoding is a plain power law, value^customGammaValue. gammaType only feeds
        /// the assert and does not change the result, and the asserts are the only range check.
        /// Example: 0.5 with a custom gamma of 2.4 gives about 0.1895.
        /// </summary>
        public static double ApplyInverseGammaCorrection(double gammaCorrectedIntensity
                                                            , UserPickGamma gammaType
                                                            , double customGammaValue)
        {
            DBG.Assert((gammaCorrectedIntensity >= 0 && gammaCorrectedIntensity <= 1), "Input should be normalized to [0,1]");
            DBG.Assert((gammaType == UserPickGamma.USER_PICK_GAMMA_CUSTOM), "This function should be only called with custom mode");

            return Math.Pow(gammaCorrectedIntensity, customGammaValue);
        }

        /// <summary>
        /// Inverse of the forward curves above: maps a normalized signal value in [0,1] back to
        /// normalized linear light. It uses the same -1 sentinel for bad input or unsupported
        /// curves.
        /// </summary>
        public static double ApplyInverseGammaCorrection(double gammaCorrectedIntensity, UserPickGamma gammaType)
        {
            if (!(gammaCorrectedIntensity < 0 || gammaCorrectedIntensity > 1))
            {
                switch (gammaType)
                {
                    case UserPickGamma.USER_PICK_GAMMA_LINEAR:/* Gamma 1.0 */
                        {
                            return gammaCorrectedIntensity;
                        }
                    case UserPickGamma.USER_PICK_GAMMA_REC_709: /* BT.709 gamma (approximately equal to gamma 2.22) */
                        {/* REFERENCE: Rec. ITU-R BT.709-6, pg. 4 */
                            // The threshold 0.081 is 4.5 × 0.018, where the forward linear segment
                            // ends. Above it, the power 100/45 undoes the forward 0.45. Round
                            // trip: 0.7055 → (0.8045 / 1.099) ≈ 0.7320 → ^2.222 ≈ 0.5.
                            if (gammaCorrectedIntensity >= 0.081)
                                return Math.Pow(((gammaCorrectedIntensity + 0.099) / 1.099), (100.0 / 45.0));
                            else
                                return gammaCorrectedIntensity / 4.5;
                        }
                    case UserPickGamma.USER_PICK_GAMMA_PC_INTERNET:/* BT.2020 gamma (approximately equal to gamma 2.22) */
                        {/* REFERENCE: Rec. ITU-R BT.2020-1, pg. 3 */
                            // Undoes the 1/2.4 segment with a 2.4 power and the 12.92 toe by
                            // division, so 0.7354 returns to about 0.5.
                            if (gammaCorrectedIntensity > 0.039280)
                                return Math.Pow(((gammaCorrectedIntensity + 0.055) / 1.055), 2.4);
                            else
                                return gammaCorrectedIntensity / 12.92;
                        }
                    case UserPickGamma.USER_PICK_GAMMA_2P2:/* Gamma 2.2 part of sRGB*/
                        {
                            // Exact inverse of the 1/2.2 power, so 0.7297 decodes back to 0.5.
                            return Math.Pow(gammaCorrectedIntensity, 2.2);
                        }
                    // PQ decoding to linear light relative to the curve's peak. A signal of 1
                    // returns 1, and a signal of 0 returns 0.
                    case UserPickGamma.USER_PICK_GAMMA_SMPTE_2084:
                        {
                            double M1 = 0.1593017578125;     // 2610 / (4096 * 4) =0.159301758;
                            double M2 = 78.84375;            // 2523 / 4096 * 128 = 78.84375
                            double C1 = 0.8359375;           // 3424 / 4096 = 0.8359375
                            double C2 = 18.8515625;          // 2413 / 4096 * 32 = 18.8515625;
                            double C3 = 18.6875;             // 2392 / 4096 * 32 = 18.6875

                            // E^(1/M2) undoes the encoder's outer power; for E = 0.5 it is about
                            // 0.99125.
                            double nominator = Math.Pow(gammaCorrectedIntensity, 1 / M2);
                            // Math.Max sets to zero every signal whose E^(1/M2) falls below C1, so
                            // the smallest codes decode to exactly 0 rather than a negative value.
                            // For E = 0.5: (0.99125 − 0.83594) / (18.85156 − 18.6875 × 0.99125) ≈
                            // 0.1553 / 0.3276 ≈ 0.474.
                            double denominator = Math.Max(nominator - C1, 0.0)
                                / (C2 - (C3 * nominator));
                            // Raising to 1/M1 (about 6.277) finishes the decode; E = 0.5 ends near
                            // 0.0092 of peak.
                            return Math.Pow(denominator, (1.0 / M1));
                        }
                    // Inverse of the two-segment curve above. It splits at signal 0.5 to match the
                    // forward split at linear 1/12.
                    case UserPickGamma.USER_PICK_GAMMA_HLG:
                        {
                            double s = 3.0;                     // Scale of the square-root segment
                            double a = 0.17883277;
                            double b = 0.5 - Math.Log(0.71533108) * a;

                            // Above 0.5 the log branch is inverted: E = 1 gives exp((1 − b) / a) ≈
                            // 11.7153, plus 0.28466892 makes 12, divided by 12 gives 1. At or
                            // below 0.5, E²/3 undoes the square root, so 0.5 maps back to 1/12.
                            if (gammaCorrectedIntensity > 0.5)
                            {
                                /** log: y = a*log(x)+b
                                 * log inv : x = exp((y-b)/a)
                                 */
                                return ((Math.Exp((gammaCorrectedIntensity - b) / a) + 0.28466892) / 12.0);
                            }
                            else
                            {
                                /** square: y = sqrt(x*f)
                                 * inv : x = y*y/f
                                 */
                                return (gammaCorrectedIntensity * gammaCorrectedIntensity / s);
                            }
                        }
                }
                // Same fall-through as the forward curve: unsupported enum values, including
                // USER_PICK_GAMMA_CUSTOM, end here with -1.
                DBG.Assert(false, "Unsupported gamma type");
                return -1;
            }
            else
            {
                DBG.Assert(false, "Input should be normalized to [0,1]");
                return -1;
            }
        }


        /// <summary>
        /// Per-pixel HDR decode for a whole array, using the single-pixel overload. The array must
        /// be non-null because its Length is read before any check. Unsupported encodings produce
        /// null entries.
        /// </summary>
        public static ColorData_RGB[] ApplyEOTFforHDR(ColorData_RGB[] nonlinearRGB, HDRSystemParams hdrParams)
        {
            int dataLength = nonlinearRGB.Length;
            ColorData_RGB[] result = new ColorData_RGB[dataLength];

            for (int kk = 0; kk < nonlinearRGB.Length; ++kk)
            {
                result[kk] = ApplyEOTFforHDR(nonlinearRGB[kk], hdrParams);
            }
            return result;
        }

        /// <summary>
        /// Decodes one HDR pixel. PQ input is decoded per channel and stays normalized, with 1
        /// meaning the PQ peak. HLG input is decoded and then goes through the system-gamma step
        /// below, which returns absolute values in nits. Callers must know which encoding they
        /// passed in order to read the scale correctly.
        /// </summary>
        public static ColorData_RGB ApplyEOTFforHDR(ColorData_RGB nonlinearRGB, HDRSystemParams hdrParams)
        {
            UserPickGamma encodingType = hdrParams.signalGamma;
            switch (encodingType)
            {
                // Only PQ and HLG are handled; every other encoding goes to default and returns
                // null.
                case UserPickGamma.USER_PICK_GAMMA_SMPTE_2084:
                case UserPickGamma.USER_PICK_GAMMA_HLG:
                    {
                        ColorData_RGB resultRGB = null;

                        if (encodingType == UserPickGamma.USER_PICK_GAMMA_SMPTE_2084)
                        {
                            resultRGB = new ColorData_RGB(ApplyInverseGammaCorrection(nonlinearRGB.R, UserPickGamma.USER_PICK_GAMMA_SMPTE_2084),
                                                          ApplyInverseGammaCorrection(nonlinearRGB.G, UserPickGamma.USER_PICK_GAMMA_SMPTE_2084),
                                                          ApplyInverseGammaCorrection(nonlinearRGB.B, UserPickGamma.USER_PICK_GAMMA_SMPTE_2084));
                        }
                        else if (encodingType == UserPickGamma.USER_PICK_GAMMA_HLG)
                        {
                            // For HLG, the channels are first taken back to normalized scene light
                            // with the inverse curve, before the luminance-dependent scaling.
                            ColorData_RGB linearRGB = new ColorData_RGB(ApplyInverseGammaCorrection(nonlinearRGB.R, UserPickGamma.USER_PICK_GAMMA_HLG),
                                                                        ApplyInverseGammaCorrection(nonlinearRGB.G, UserPickGamma.USER_PICK_GAMMA_HLG),
                                                                        ApplyInverseGammaCorrection(nonlinearRGB.B, UserPickGamma.USER_PICK_GAMMA_HLG));

                            // BT.2020 luminance coefficients
                            double DV_Kr = 0.26270;
                            // DV_Kg and DV_Kb, together with DV_Kr above, are the BT.2020 luma
                            // weights and sum to 1. A neutral pixel with R = G = B therefore has Y
                            // equal to that common value.
                            double DV_Kg = 0.67800;
                            double DV_Kb = 0.05930;

                            double R = linearRGB.R;
                            double G = linearRGB.G;
                            double B = linearRGB.B;

                            // Scene luminance of the pixel. It sets the gain applied to all three
                            // channels, so the ratios between channels are kept.
                            double Y = (R * DV_Kr) + (G * DV_Kg) + (B * DV_Kb);

                            // Peak luminance comes from hdrParams. It sets both the system gamma
                            // and the output scale.
                            double DV_Y_luminance = hdrParams.nominalPeakLuminance; // Nominal peak luminance [nits (cd/m2)]
                            // The black level is fixed at 0, so the output spans from 0 to the
                            // peak.
                            double DV_Y_min = 0;

                            // system gamma = 1.2 + 0.42 * log10(Y_Luminance / 1000)
                            double DV_PQ_Gamma = Math.Log10(DV_Y_luminance / 1000.0) * 0.42 + 1.2;

                            // The full range used to scale to nits; with the zero black level it
                            // equals the peak.
                            double DV_PQ_L = DV_Y_luminance - DV_Y_min;
                            // Y^(gamma − 1) is the common gain. With a 1000-nit peak, log10(1) = 0
                            // and the gamma is exactly 1.2; with 2000 nits it is 1.2 + 0.42 ×
                            // 0.301 ≈ 1.326.
                            double DV_PQ_EOTF_a1 = Math.Pow(Y, DV_PQ_Gamma - 1);

                            // Each channel is multiplied by the same gain and then by the range.
                            // Example: a 1000-nit peak with linear R = G = B = 0.5 gives Y = 0.5
                            // and gain 0.5^0.2 ≈ 0.8706, so each channel becomes 0.8706 × 0.5 ×
                            // 1000 ≈ 435 nits.
                            resultRGB = new ColorData_RGB((DV_PQ_EOTF_a1 * R) * DV_PQ_L + 0, (DV_PQ_EOTF_a1 * G) * DV_PQ_L + 0, (DV_PQ_EOTF_a1 * B) * DV_PQ_L + 0);
                        }
                        return resultRGB;
                    }
                default:
                    {
                        DBG.Assert(false, "Unsupported HDR encoding type");
                        return null;
                    }
            }
        }
        /// <summary>
        /// Rescales every XYZ point by normOut/normIn; for example, normIn 250 and normOut 1 map a
        /// 250-nit white to Y = 1. A null array or a zero factor yields null, and each entry must
        /// be non-null.
        /// </summary>
        public static ColorData_XYZ[] NormalizeXYZ(ColorData_XYZ[] inXYZ, double normOut, double normIn)
        {
            DBG.Assert(inXYZ != null, "Empty handle");
            // The if below repeats these checks and returns null when they fail.
            DBG.Assert(normIn != 0 && normOut != 0, "Normalization factors cannot be zero");

            if (inXYZ != null && normIn != 0 && normOut != 0)
            {
                double ratio = normOut / normIn;
                int dataLength = inXYZ.Length;
                ColorData_XYZ[] XYZnormalized = new ColorData_XYZ[dataLength];

                for (int ii = 0; ii < inXYZ.Length; ++ii)
                {
                    ColorData_XYZ currPt = inXYZ[ii];
                    XYZnormalized[ii] = new ColorData_XYZ(currPt.X * ratio, currPt.Y * ratio, currPt.Z * ratio);
                }
                return XYZnormalized;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same ratio scaling for RGB, with an optional snap to whole numbers. The snap adds 0.5
        /// and casts to int, which truncates toward zero, so non-negative values round half up: 0.5
        /// with normOut 1023 and normIn 1 becomes 511.5 + 0.5 = 512.
        /// </summary>
        public static ColorData_RGB[] NormalizeRGB(ColorData_RGB[] inRGB, double normOut, double normIn, bool enableIntegerOutput)
        {
            DBG.Assert(inRGB != null, "Empty handle");
            DBG.Assert(normIn != 0 && normOut != 0, "Normalization factors cannot be zero");

            if (inRGB != null && normIn != 0 && normOut != 0)
            {
                double ratio = normOut / normIn;
                int dataLength = inRGB.Length;
                ColorData_RGB[] RGBnormalized = new ColorData_RGB[dataLength];

                for (int ii = 0; ii < inRGB.Length; ++ii)
                {
                    // Integer mode stores whole-number values, which NormalizeGamutMapLUT and the
                    // P3 pipeline use to produce code values.
                    if (enableIntegerOutput)
                    {
                        ColorData_RGB currPt = inRGB[ii];
                        RGBnormalized[ii] = new ColorData_RGB((int)(currPt.R * ratio + 0.5),
                                                              (int)(currPt.G * ratio + 0.5),
                                                              (int)(currPt.B * ratio + 0.5));
                    }
                    else
                    {
                        ColorData_RGB currPt = inRGB[ii];
                        // Float mode keeps fractions; it is used when values are moved into the
                        // [0,1] range before a transfer curve is applied.
                        RGBnormalized[ii] = new ColorData_RGB(currPt.R * ratio, currPt.G * ratio, currPt.B * ratio);
                    }
                }
                return RGBnormalized;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// CIEDE2000 colour difference between two Lab colours, with the parametric factors kL, kC
        /// and kH all equal to 1; that is why ΔL', ΔC' and ΔH' are divided only by SL, SC and SH.
        /// With enableChromaticityOnlyMode set, the lightness difference is dropped, but SL still
        /// uses the mean lightness. Identical inputs give 0.
        /// </summary>
        public static double ComputeDE00(ColorData_Lab in1, ColorData_Lab in2, bool enableChromaticityOnlyMode)
        {
            // Conversion constants between degrees and radians. Hue angles stay in degrees
            // throughout and are converted only inside the trig calls.
            const double degreesPerRadian = 57.29577950560105;
            const double radiansPerDegree = 0.017453292522222223;

            // In all the two-element arrays below, index 0 holds in2 and index 1 holds in1, so a
            // difference written as [1] − [0] is in1 minus in2.
            double[] Cab = new double[2];
            Cab[0] = Math.Sqrt((in2.a * in2.a) + (in2.b * in2.b));
            Cab[1] = Math.Sqrt((in1.a * in1.a) + (in1.b * in1.b));

            // Mean of the plain chroma C*ab of the two colours; it sets how strongly a* is
            // stretched.
            double Cab_ave = (Cab[1] + Cab[0]) * 0.5;
            // f is the G term of the formula: 0.5 · (1 − sqrt(C^7 / (C^7 + 25^7))). At mean chroma
            // 0 it is 0.5, so a* is scaled by 1.5; at high chroma it approaches 0 and a* is almost
            // unchanged.
            double f = (1.0 - Math.Sqrt(Math.Pow(Cab_ave, 7) / (Math.Pow(Cab_ave, 7) + Math.Pow(25.0, 7)))) * 0.5;

            // a' = a*·(1 + G) for both colours; b* is never scaled.
            double ap = (1.0 + f);

            double[] Cp = new double[2];
            Cp[0] = in2.a * ap;
            Cp[1] = in1.a * ap;

            double[] cab = new double[2];
            // C' is the chroma recomputed from the stretched a' and the original b*.
            cab[0] = Math.Sqrt((Cp[0] * Cp[0]) + (in2.b * in2.b));
            cab[1] = Math.Sqrt((Cp[1] * Cp[1]) + (in1.b * in1.b)); // to produce 2nd order and 3rd order chroma term,we do this.

            // Hue h' in degrees. It stays 0 when both a' and b are zero, because Atan2 of two
            // zeros carries no hue.
            double hp_in2 = 0;
            if (in2.b != 0 || Cp[0] != 0)
                hp_in2 = Math.Atan2(in2.b, Cp[0]) * degreesPerRadian;
            // Math.Atan2 returns angles in (−180°, 180°], so negative results are moved up by 360
            // to keep h' in [0, 360).
            double[] hp = new double[2];
            hp[0] = hp_in2;

            // Atan2 will return the -ve value also it will come with no of degree

            if (hp[0] < 0)
                hp[0] = hp[0] + 360;

            // Same hue computation for in1. The wrap that follows puts both hues in the same range
            // before they are compared.
            double hp_in1 = 0;
            if (in1.b != 0 || Cp[1] != 0)
                hp_in1 = Math.Atan2(in1.b, Cp[1]) * degreesPerRadian; // in degree

            hp[1] = hp_in1;

            if (hp[1] < 0)
                hp[1] = hp[1] + 360;

            double delta_Lp;
            // Chromaticity-only mode sets ΔL' to zero here; nothing else in the formula changes.
            if (enableChromaticityOnlyMode == false)
            {
                delta_Lp = in1.L - in2.L;
            }
            else
            {
                delta_Lp = 0.0;
            }

            // ΔC' is in1's C' minus in2's C'.
            double delta_cp = cab[1] - cab[0];

            double deltaHp_abs;

            // Product of the two C' values. When either chroma is zero, the hue difference is set
            // to 0, as the formula requires for an achromatic colour.
            double multi = cab[0] * cab[1];
            if (multi == 0.0)
                deltaHp_abs = 0;
            else
            {
                // Hue difference is in1 minus in2, in degrees, wrapped into [−180, 180]. Example:
                // in1 at 10° and in2 at 350° give −340, which becomes +20.
                double hp_diff = hp[1] - hp[0];

                if (Math.Abs(hp_diff) <= 180)
                    deltaHp_abs = hp_diff;
                else if (hp_diff > 180)
                    deltaHp_abs = hp_diff - 360;
                else if (hp_diff < -180)
                    deltaHp_abs = hp_diff + 360;
                else
                    deltaHp_abs = 0;

            }
            // ΔH' = 2·sqrt(C1'·C2')·sin(Δh'/2). This turns the hue angle into a distance
            // comparable with ΔC'.
            double deltaHp = 2 * Math.Sqrt(multi) * Math.Sin(deltaHp_abs * 0.5 * radiansPerDegree);

            // Mean lightness, used by SL whether or not chromaticity-only mode is set.
            double L_ave = (in1.L + in2.L) * 0.5;

            // Mean of C', used by SC, SH and the rotation term.
            double c_ave = (cab[0] + cab[1]) * 0.5;



            // Mean hue with wrap-around: the halfway point is taken on the shorter arc. Example:
            // 350° and 10° differ by 340; their sum of 360 is not below 360, so the mean is (360 −
            // 360)/2 = 0°. When either chroma is zero, the final else uses the plain sum of the
            // two hues, the formula's rule for that case.
            double Hp_ave;
            if ((multi != 0) && (Math.Abs(hp[0] - hp[1]) <= 180))
            {
                double temp_a = hp[0] + hp[1];
                Hp_ave = temp_a * 0.5;
            }
            else if ((multi != 0) && (Math.Abs(hp[0] - hp[1]) > 180) && (hp[0] + hp[1]) < 360)
            {
                double temp_a = hp[0] + hp[1] + 360;
                Hp_ave = temp_a * 0.5;
            }
            else if ((multi != 0) && (Math.Abs(hp[0] - hp[1]) > 180) && (hp[0] + hp[1]) >= 360)
            {
                double temp_a = hp[0] + hp[1] - 360;
                Hp_ave = temp_a * 0.5;
            }
            else
                Hp_ave = hp[0] + hp[1];

            // T weights the hue-dependent part of SH with four cosine terms of the mean hue.
            double T = 1.0 - 0.17 * Math.Cos((Hp_ave - 30.0) * radiansPerDegree) + 0.24 * Math.Cos(2.0 * Hp_ave * radiansPerDegree)
                + 0.32 * Math.Cos((3.0 * Hp_ave + 6.0) * radiansPerDegree) - 0.2 * Math.Cos((4.0 * Hp_ave - 63.0) * radiansPerDegree);

            // Distance of the mean lightness from mid-grey 50. SL is 1 at L' = 50 and grows toward
            // black and toward white.
            double del_Ltemp = L_ave - 50;

            double Sl = 1 + (0.015) * (del_Ltemp) * (del_Ltemp) / Math.Sqrt(20 + (del_Ltemp) * (del_Ltemp));

            // SC grows linearly with chroma; at a mean C' of 20 it is 1.9.
            double Sc = 1 + (0.045) * (c_ave);

            // SH grows with chroma, scaled by T.
            double Sh = 1 + 0.015 * c_ave * T;

            // Rotation term RT = −sin(2Δθ)·RC, where Δθ = 30·exp(−((H̄' − 275)/25)²) degrees and
            // RC = 2·sqrt(C̄'^7 / (C̄'^7 + 25^7)). It only has a noticeable effect for mean hues
            // near 275°.
            double Rt = -Math.Sin(Math.Exp(-(((Hp_ave - 275) / 25) * ((Hp_ave - 275) / 25))) * 30.0 * 2.0 * radiansPerDegree)
                        * 2.0 * Math.Sqrt(Math.Pow(c_ave, 7) / (Math.Pow(c_ave, 7) + Math.Pow(25, 7)));

            double deltaLKlsl = delta_Lp / Sl;

            double deltaCkcsc = delta_cp / Sc;

            double deltaHKhsh = deltaHp / Sh;

            // Result is the square root of the three weighted squares plus the RT cross term of
            // chroma and hue.
            double result = Math.Sqrt((deltaLKlsl * deltaLKlsl) + (deltaCkcsc * deltaCkcsc) + (deltaHKhsh * deltaHKhsh) + (Rt * deltaCkcsc * deltaHKhsh));

            return result;
        }

        /// <summary>
        /// Colour difference between a measured native white and a target white chromaticity. Both
        /// whites are scaled to Y = 1 and the target is the Lab reference, so the target becomes L*
        /// 100, a* 0, b* 0 and the result shows only how far the native white strays from it.
        /// nativeWP.Y and targetWP.y must be non-zero.
        /// </summary>
        public static double ComputeDE00NativeVsTargetWP(ColorData_XYZ nativeWP, ColorData_xy targetWP)
        {
            // Dividing by Y removes brightness from the native white, so only chromaticity is
            // compared.
            ColorData_XYZ nativeWP_normalized = new ColorData_XYZ(nativeWP.X / nativeWP.Y, 1.0, nativeWP.Z / nativeWP.Y);
            // The target white is rebuilt from xy with Y = 1, using the same formula as
            // ConvertCIExy2XYZ but without its range checks.
            ColorData_XYZ targetWP_XYZ = new ColorData_XYZ(targetWP.x / targetWP.y, 1.0, (1.0 - targetWP.x - targetWP.y) / targetWP.y);

            ColorData_Lab inLab_Native = ConvertXYZ2Lab(targetWP_XYZ, nativeWP_normalized);
            ColorData_Lab inLab_White = ConvertXYZ2Lab(targetWP_XYZ, targetWP_XYZ);

            // The full CIEDE2000 with lightness is used. Lightness adds nothing, because both
            // whites have Y = 1 and therefore L* 100.
            double deltaE00 = ComputeDE00(inLab_Native, inLab_White, false);
            return deltaE00;
        }

        /* Start of computing error parameters*/
        public static ColorErrorComputationResult ComputeColorErrors(ColorMeasurement_RGBXYZ[] measurementData
                                                        , Gamut targetGamut
                                                        , ColorData_xy targetWP
                                                        , UserPickGamma sourceGamma
                                                        , int colorPatchBitDepth
                                                        , ColorData_xy[] targetPrimariesForCustomGamut)
        {

            // Builds a per-patch CIEDE2000 report for a set of measured patches. For each patch,
            // the expected XYZ comes from decoding its codes and applying the target gamut matrix
            // adapted to the target white. The measured XYZ is divided by the native white's Y.
            // Both are turned into Lab against the same gamut white and compared. Returns null
            // when the white point is outside (0,1) or no native white is found.
            if (targetWP.x > 0 && targetWP.x < 1 && targetWP.y > 0 && targetWP.y < 1)
            {
                // Holds the matrices used for the expected colours. Both branches give
                // coefficients whose RGB (1,1,1) lands on the target white with Y = 1.
                ConversionCoeffsRGBXYZ WP_adjust;

                if (targetGamut == Gamut.CUSTOM)
                {
                    // For a custom gamut, the primaries and white define the matrix directly, so
                    // no separate adaptation step is needed.
                    WP_adjust = ComputeConversionCoeffsForCustomGamut(targetPrimariesForCustomGamut, targetWP);
                }
                else
                {
                    // GetConversionCoeffs returns null for Gamut.CUSTOM, which is why that case is
                    // handled by the branch above.
                    ConversionCoeffsRGBXYZ originalConvCoeffs = GetConversionCoeffs(targetGamut);
                    WP_adjust = AdaptConversionCoeffsToWhitePoint(targetWP, originalConvCoeffs);
                }

                double[,] maxRGB = new double[3, 1];

                maxRGB[0, 0] = 1;
                maxRGB[1, 0] = 1;
                maxRGB[2, 0] = 1;

                // colorMaxXYZ is the XYZ of full RGB white under the adapted matrix, about the
                // target white with Y = 1. It is the Lab reference for both expected and measured
                // colours.
                double[,] colorMax = NumericalUtils.MultiplyMatrices(WP_adjust.RGBtoXYZ_3x3, maxRGB);
                ColorData_XYZ colorMaxXYZ = new ColorData_XYZ(colorMax[0, 0], colorMax[1, 0], colorMax[2, 0]);

                int numOfPatches = measurementData.Length;
                // Largest code at the patch bit depth, for example 255 at 8 bits or 1023 at 10
                // bits. Codes are divided by it before decoding.
                double maxGrayscale = (Math.Pow(2, colorPatchBitDepth) - 1);
                // The native white's Y is used to normalize the measurements. If
                // Module1.FindWhitePoint returns null, nothing can be normalized and the method
                // returns null.
                ColorData_XYZ nativeWhite = Module1.FindWhitePoint(measurementData, (int)maxGrayscale);
                if (nativeWhite == null)
                {
                    return null;
                }
                ColorErrorComputationResult resultStruct = new ColorErrorComputationResult(targetGamut, targetWP, numOfPatches);

                // Starting values for the running max and min. CIEDE2000 comes from a square root
                // and is not negative, so the first patch replaces both.
                double maxDeltaE = -1000;
                double minDeltaE = 1000;
                double avgDeltaE = 0;

                for (int kk = 0; kk < numOfPatches; ++kk)
                {
                    double[,] measuredCode = new double[3, 1];
                    // Codes are normalized and decoded with the source curve. At 8 bits with the
                    // 2.2 power, code 128 gives (128/255)^2.2 ≈ 0.2195 linear.
                    measuredCode[0, 0] = ApplyInverseGammaCorrection(measurementData[kk].R / maxGrayscale, sourceGamma);
                    measuredCode[1, 0] = ApplyInverseGammaCorrection(measurementData[kk].G / maxGrayscale, sourceGamma);
                    measuredCode[2, 0] = ApplyInverseGammaCorrection(measurementData[kk].B / maxGrayscale, sourceGamma);

                    // Expected colour of the patch as the adapted matrix would render it;
                    // measuredRGB holds the XYZ values from this product.
                    double[,] measuredRGB = NumericalUtils.MultiplyMatrices(WP_adjust.RGBtoXYZ_3x3, measuredCode);
                    // Negative XYZ components are clipped to 0 before the Lab conversion.
                    ColorData_XYZ colorXYZspace = new ColorData_XYZ(Math.Max(measuredRGB[0, 0], 0),
                                                                    Math.Max(measuredRGB[1, 0], 0),
                                                                    Math.Max(measuredRGB[2, 0], 0));
                    ColorData_Lab colorLab = ConvertXYZ2Lab(colorMaxXYZ, colorXYZspace);

                    // Measured XYZ is divided by the native white's Y, so a patch at the native
                    // white has Y near 1, the same scale as the expected colours.
                    ColorData_XYZ normalizedMeasuredXYZ = new ColorData_XYZ(measurementData[kk].X / nativeWhite.Y,
                                                                            measurementData[kk].Y / nativeWhite.Y,
                                                                            measurementData[kk].Z / nativeWhite.Y);
                    ColorData_Lab measuredXYZLab = ConvertXYZ2Lab(colorMaxXYZ, normalizedMeasuredXYZ);

                    // Measured Lab is passed first and expected Lab second, so ComputeDE00's ΔL',
                    // ΔC' and Δh' are measured minus expected.
                    double dE00_Value = ComputeDE00(measuredXYZLab, colorLab, false);

                    // Each record keeps the raw codes and raw XYZ, the xy and u'v' of the expected
                    // colour and of the normalized measurement, and the patch's DE00.
                    resultStruct.colorMeasurementsAndDE00[kk] = new ColorMeasurementAndDE00(new ColorData_RGB((double)measurementData[kk].R,
                                                                                                                (double)measurementData[kk].G,
                                                                                                                (double)measurementData[kk].B),
                                                                                            new ColorData_XYZ(measurementData[kk].X,
                                                                                                              measurementData[kk].Y,
                                                                                                              measurementData[kk].Z),
                                                                                            ConvertXYZ2CIExy(colorXYZspace),
                                                                                            ConvertXYZ2CIEuv(colorXYZspace),
                                                                                            ConvertXYZ2CIExy(normalizedMeasuredXYZ),
                                                                                            ConvertXYZ2CIEuv(normalizedMeasuredXYZ),
                                                                                            dE00_Value);

                    maxDeltaE = (dE00_Value > maxDeltaE) ? dE00_Value : maxDeltaE;
                    minDeltaE = (dE00_Value < minDeltaE) ? dE00_Value : minDeltaE;
                    // Running sum for the average; it is divided by the patch count after the
                    // loop.
                    avgDeltaE = dE00_Value + avgDeltaE;
                }
                // If the loop ran zero times this is 0.0/0, which gives NaN, and min and max keep
                // their starting values.
                resultStruct.avgDE00 = avgDeltaE / numOfPatches;
                resultStruct.minDE00 = minDeltaE;
                resultStruct.maxDE00 = maxDeltaE;

                return resultStruct;
            }
            else
            {
                DBG.Assert(false, "CIE chromaticity values should be within (0,1)");
                return null;
            }
        }

        /// <summary>
        /// Builds RGB/XYZ matrices for a gamut given by three xy primaries and an xy white. Exactly
        /// three primaries are required. Each chromaticity is turned into XYZ with Y = 1, and the
        /// XYZ overload does the work. A primary with y = 0 or outside [0,1] makes ConvertCIExy2XYZ
        /// return null, which the XYZ overload rejects.
        /// </summary>
        public static ConversionCoeffsRGBXYZ ComputeConversionCoeffsForCustomGamut(ColorData_xy[] chromaticityForRGB, ColorData_xy targetWP)
        {
            if (chromaticityForRGB.Length != 3)
            {
                DBG.Assert(false, "Chromaticity values for three primaries are required");
                return null;
            }

            ColorData_XYZ xyzValueR = ConvertCIExy2XYZ(chromaticityForRGB[0]);
            ColorData_XYZ xyzValueG = ConvertCIExy2XYZ(chromaticityForRGB[1]);
            ColorData_XYZ xyzValueB = ConvertCIExy2XYZ(chromaticityForRGB[2]);
            ColorData_XYZ xyzValueW = ConvertCIExy2XYZ(targetWP);
            return ComputeConversionCoeffsForCustomGamut(xyzValueR, xyzValueG, xyzValueB, xyzValueW);
        }

        /// <summary>
        /// Standard primaries-plus-white construction. With each primary's XYZ at Y = 1 as a column
        /// of M, the per-primary strengths S solve M·S = W, and RGBtoXYZ = M·diag(S). RGB (1,1,1)
        /// then produces the white scaled to Y = 1. Null comes back for null input or when a matrix
        /// inverse comes back null.
        /// </summary>
        public static ConversionCoeffsRGBXYZ ComputeConversionCoeffsForCustomGamut(ColorData_XYZ xyzValueR
                                                                                   , ColorData_XYZ xyzValueG
                                                                                   , ColorData_XYZ xyzValueB
                                                                                   , ColorData_XYZ xyzValueW)
        {
            if (xyzValueR != null && xyzValueG != null && xyzValueB != null && xyzValueW != null)
            {
                double[,] Matrix_M = new double[3, 3];

                // Every colour is divided by its own Y, so primaries of any brightness give the
                // same matrix. Inputs from ConvertCIExy2XYZ already have Y = 1 and pass through
                // unchanged.
                double normR = xyzValueR.Y;
                double nxr = xyzValueR.X / normR;
                double nzr = xyzValueR.Z / normR;

                double normG = xyzValueG.Y;
                double nxg = xyzValueG.X / normG;
                double nzg = xyzValueG.Z / normG;

                double normB = xyzValueB.Y;
                double nxb = xyzValueB.X / normB;
                double nzb = xyzValueB.Z / normB;

                double normW = xyzValueW.Y;
                double nxw = xyzValueW.X / normW;
                double nzw = xyzValueW.Z / normW;

                // Row 1 of M is all ones, because each normalized primary has Y = 1.
                Matrix_M[0, 0] = nxr;
                Matrix_M[0, 1] = nxg;
                Matrix_M[0, 2] = nxb;
                Matrix_M[1, 0] = 1.0;
                Matrix_M[1, 1] = 1.0;
                Matrix_M[1, 2] = 1.0;
                Matrix_M[2, 0] = nzr;
                Matrix_M[2, 1] = nzg;
                Matrix_M[2, 2] = nzb;

                // A null result from InverseMatrix ends the method with null. Three primaries on
                // one line in the chromaticity plane make M singular.
                double[,] invM = NumericalUtils.InverseMatrix(Matrix_M);
                if (invM == null)
                {
                    return null;
                }
                double[,] cC = new double[3, 1];

                // cC = M⁻¹·W, the strength of each primary in the mix that gives the normalized
                // white. Because row 1 of M is all ones, the three strengths sum to the white's
                // normalized Y of 1.
                cC[0, 0] = invM[0, 0] * nxw + invM[0, 1] * 1.0 + invM[0, 2] * nzw;
                cC[1, 0] = invM[1, 0] * nxw + invM[1, 1] * 1.0 + invM[1, 2] * nzw;
                cC[2, 0] = invM[2, 0] * nxw + invM[2, 1] * 1.0 + invM[2, 2] * nzw;

                double[,] diagM = new double[3, 3];

                // diagM is M with column j multiplied by cC[j]; this is the RGB-to-XYZ matrix. Its
                // row 1 holds the luminance weight of each primary.
                diagM[0, 0] = cC[0, 0] * nxr;
                diagM[0, 1] = cC[1, 0] * nxg;
                diagM[0, 2] = cC[2, 0] * nxb;
                diagM[1, 0] = cC[0, 0];
                diagM[1, 1] = cC[1, 0];
                diagM[1, 2] = cC[2, 0];
                diagM[2, 0] = cC[0, 0] * nzr;
                diagM[2, 1] = cC[1, 0] * nzg;
                diagM[2, 2] = cC[2, 0] * nzb;

                // The XYZ-to-RGB matrix is the inverse of diagM. For the sRGB primaries with a D65
                // white, this reproduces the BT709 tables in GetConversionCoeffs up to rounding.
                double[,] new_toXYZ_3x3 = NumericalUtils.InverseMatrix(diagM);
                if (new_toXYZ_3x3 == null)
                {
                    return null;
                }

                // Same argument order as elsewhere: XYZ-to-RGB first.
                return new ConversionCoeffsRGBXYZ(new_toXYZ_3x3, diagM);
            }
            else
            {
                DBG.Assert(false, "Empty handle");
                return null;
            }
        }
        /* End of computing error parameters*/



        /* Start of tone mapping LUT processing*/
        public static double ComputeOffsetAdjustedEOTF(int codeValue
                                                        , int codeBitDepth
                                                        , double minDisplayLuminance
                                                        , double maxDisplayLuminance
                                                        , UserPickGamma gammaType)
        {
            // Decodes an integer code to luminance. code/(2^bits − 1) goes through the inverse
            // curve, and the result is stretched between the minimum and maximum display
            // luminance. At 10 bits with PQ, code 1023 gives exactly the maximum and code 0 the
            // minimum.
            return ApplyInverseGammaCorrection((double)codeValue / (Math.Pow(2.0, codeBitDepth) - 1.0)
                                                 , gammaType) * (maxDisplayLuminance - minDisplayLuminance)
                                                 + minDisplayLuminance;
        }

        public static int ComputeOffsetAdjustedOETF(double luminanceValue
                                                        , int codeBitDepth
                                                        , double minDisplayLuminance
                                                        , double maxDisplayLuminance
                                                        , UserPickGamma gammaType)
        {
            // Reverse of the method above. Luminance is mapped to [0,1] over the min–max range,
            // encoded, and scaled to a code with Math.Round, which rounds exact halves to even.
            // Example: 10 bits with the 2.2 power and a luminance halfway through the range gives
            // 0.7297 × 1023 ≈ 746.52, which rounds to 747.
            return (int)Math.Round(ApplyGammaCorrection((luminanceValue - minDisplayLuminance) / (maxDisplayLuminance - minDisplayLuminance)
                                                    , gammaType) * (Math.Pow(2.0, codeBitDepth) - 1.0));
        }
        /* End of tone mapping LUT processing*/


        public static ColorData_uv ConvertCIExy2uv(ColorData_xy xyData)
        {
            // CIE 1976 u'v' from xy: u' = 4x / (−2x + 12y + 3) and v' = 9y / (the same). For
            // (0.3127, 0.3290) the denominator is 6.3226, giving u' ≈ 0.1978 and v' ≈ 0.4683. Null
            // input, or a coordinate outside [0,1], returns null.
            if (xyData != null)
            {
                if (!(xyData.x < 0 || xyData.x > 1) && !(xyData.y < 0 || xyData.y > 1))
                {
                    // The denominator is floored at double.Epsilon, the smallest positive double,
                    // so the division below is never by zero or by a negative number.
                    double denom = Math.Max((xyData.y * 12.0 - xyData.x * 2.0 + 3.0), double.Epsilon);
                    if (denom != 0)
                    {
                        return new ColorData_uv(xyData.x * 4.0 / denom, xyData.y * 9.0 / denom);
                    }
                    else
                    {
                        return null;
                    }
                }
                DBG.Assert(false, "CIE chromaticity values should be within [0,1]");
                return null;
            }
            else
            {
                DBG.Assert(false, "Empty handle");
                return null;
            }
        }

        /// <summary>
        /// Inverse of the above: x = 9u' / (6u' − 16v' + 12) and y = 4v' / (the same). (0.1978,
        /// 0.4683) returns to about (0.3127, 0.3290). Unlike the forward method, there is no range
        /// check on u' and v'.
        /// </summary>
        public static ColorData_xy ConvertCIEuv2xy(ColorData_uv uvData)
        {
            if (uvData != null)
            {
                double denom = Math.Max((uvData.u * 6.0 - uvData.v * 16.0 + 12.0), double.Epsilon);
                if (denom != 0)
                {
                    return new ColorData_xy(uvData.u * 9.0 / denom, uvData.v * 4.0 / denom);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                DBG.Assert(false, "Empty handle");
                return null;
            }
        }

        /// <summary>
        /// xy from XYZ: X and Y each divided by X + Y + Z. The sum is floored at double.Epsilon, so
        /// black (0,0,0) yields xy (0,0) instead of NaN.
        /// </summary>
        public static ColorData_xy ConvertXYZ2CIExy(ColorData_XYZ dataXYZ)
        {
            if (dataXYZ != null)
            {
                double dataXYZsum = Math.Max(dataXYZ.Y + dataXYZ.X + dataXYZ.Z, double.Epsilon);
                return new ColorData_xy((dataXYZ.X / dataXYZsum), dataXYZ.Y / dataXYZsum);
            }
            else
            {
                DBG.Assert(false, "Empty handle");
                return null;
            }
        }

        /// <summary>
        /// u'v' directly from XYZ: u' = 4X / (X + 15Y + 3Z) and v' = 9Y / (the same). Black gives
        /// (0,0) through the same floor.
        /// </summary>
        public static ColorData_uv ConvertXYZ2CIEuv(ColorData_XYZ dataXYZ)
        {
            if (dataXYZ != null)
            {
                double dataUVsum = Math.Max(dataXYZ.Y * 15.0 + dataXYZ.X + dataXYZ.Z * 3.0, double.Epsilon);
                return new ColorData_uv(dataXYZ.X * 4.0 / dataUVsum, dataXYZ.Y * 9.0 / dataUVsum);
            }
            else
            {
                DBG.Assert(false, "Empty handle");
                return null;
            }
        }

        /// <summary>
        /// XYZ with Y fixed at 1 from xy: X = x/y and Z = (1 − x − y)/y. y = 0 gives null, as do
        /// null input and coordinates outside [0,1].
        /// </summary>
        public static ColorData_XYZ ConvertCIExy2XYZ(ColorData_xy xyData)
        {
            if (xyData != null)
            {
                if (!(xyData.x < 0 || xyData.x > 1) && !(xyData.y < 0 || xyData.y > 1))
                {
                    if (xyData.y != 0)
                    {
                        return new ColorData_XYZ(xyData.x / xyData.y, 1.0, (1.0 - xyData.x - xyData.y) / xyData.y);
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    DBG.Assert(false, "CIE chromaticity values should be within [0,1]");
                    return null;
                }
            }
            else
            {
                DBG.Assert(false, "Empty handle");
                return null;
            }
        }

        /// <summary>
        /// XYZ with Y = 1 from u'v', going through ConvertCIEuv2xy. u' and v' must lie in [0,1],
        /// and a resulting y of 0 gives null.
        /// </summary>
        public static ColorData_XYZ ConvertCIEuv2XYZ(ColorData_uv uvData)
        {
            if (uvData != null)
            {
                if (!(uvData.u < 0 || uvData.u > 1) && !(uvData.v < 0 || uvData.v > 1))
                {
                    ColorData_xy xyData = ConvertCIEuv2xy(uvData);
                    if (xyData.y != 0)
                    {
                        return new ColorData_XYZ(xyData.x / xyData.y, 1.0, (1.0 - xyData.x - xyData.y) / xyData.y);
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    DBG.Assert(false, "CIE chromaticity values should be within [0,1]");
                    return null;
                }
            }
            else
            {
                DBG.Assert(false, "Empty handle");
                return null;
            }
        }

        /// <summary>
        /// Converts an array of RGB points through a 3x3 matrix. The points are laid out as a 2-D
        /// array and transposed so each column is one colour, multiplied by RGBtoXYZ, and
        /// transposed back so each row is one XYZ result.
        /// </summary>
        public static ColorData_XYZ[] ConvertRGB2XYZ(ColorData_RGB[] dataRGB, ConversionCoeffsRGBXYZ convCoeffs)
        {
            if (dataRGB != null && convCoeffs != null)
            {
                return NumericalUtils.TransposeMatrix(NumericalUtils.MultiplyMatrices(convCoeffs.RGBtoXYZ_3x3
                                       , NumericalUtils.TransposeMatrix(Module1.ToArray2D(dataRGB)))).ConvertToXYZ();
            }
            else
            {
                DBG.Assert(false, "Empty handle");
                return null;
            }
        }

        /// <summary>
        /// Same as ConvertRGB2XYZ but with the XYZ-to-RGB matrix, for going from XYZ back to RGB.
        /// </summary>
        public static ColorData_RGB[] ConvertXYZ2RGB(ColorData_XYZ[] dataXYZ, ConversionCoeffsRGBXYZ convCoeffs)
        {
            if (dataXYZ != null && convCoeffs != null)
            {
                return NumericalUtils.TransposeMatrix(NumericalUtils.MultiplyMatrices(convCoeffs.XYZtoRGB_3x3
                                       , NumericalUtils.TransposeMatrix(Module1.ToArray2D(dataXYZ)))).ConvertToRGB();
            }
            else
            {
                DBG.Assert(false, "Empty handle");
                return null;
            }
        }

        /// <summary>
        /// CIE L*a*b* of dataXYZ relative to refWhite. Every reference component must be positive.
        /// Data equal to the reference gives L* 100, a* 0, b* 0; a Y of 0.18 times the reference
        /// gives L* = 116·0.5646 − 16 ≈ 49.5.
        /// </summary>
        public static ColorData_Lab ConvertXYZ2Lab(ColorData_XYZ refWhite, ColorData_XYZ dataXYZ)
        {
            if (refWhite != null && dataXYZ != null)
            {
                if (refWhite.X > 0 && refWhite.Y > 0 && refWhite.Z > 0)
                {
                    /* Formulas are valid only if t expression greater than delta 
                     * aprox delta value = 0.2068966
                     * Dont simplify it !
                     */
                    double d0 = Math.Pow(6.0 / 29.0, 3.0);
                    // Below the threshold d0, which is (6/29)³ ≈ 0.008856, the cube root is
                    // replaced by the line t·7.787 + 16/116, which meets the cube root at the
                    // threshold. Negative ratios also fall below it, so Math.Pow, which returns
                    // NaN for a negative base with exponent 1/3, is not called with them.
                    double xx = dataXYZ.X / refWhite.X;

                    double fx1 = (xx > d0) ? Math.Pow(xx, 1.0 / 3.0) : (dataXYZ.X * 7.787037037037035 / refWhite.X + 0.13793103448275862000);

                    double yy = dataXYZ.Y / refWhite.Y;
                    double fy1 = (yy > d0) ? Math.Pow(yy, 1.0 / 3.0) : (dataXYZ.Y * 7.787037037037035 / refWhite.Y + 0.13793103448275862000);
                    // L* uses only f(Y): 116·f − 16.
                    double fyy = fy1 * 116.0 - 16.0;    // for L* computation

                    double zz = dataXYZ.Z / refWhite.Z;
                    double fz1 = (zz > d0) ? Math.Pow(zz, 1.0 / 3.0) : (dataXYZ.Z * 7.787037037037035 / refWhite.Z + 0.13793103448275862000);

                    // a* = 500·(f(X) − f(Y)) and b* = 200·(f(Y) − f(Z)). A colour whose three
                    // components have the same ratio to the white therefore has a* = b* = 0.
                    return new ColorData_Lab(fyy, (fx1 - fy1) * 500, (fy1 - fz1) * 200);
                }
                else
                {
                    DBG.Assert(false, "Unreasonable XYZ for reference white");
                    return null;
                }
            }
            else
            {
                DBG.Assert(false, "Empty handle");
                return null;
            }
        }

        /// <summary>
        /// Turns a tone-mapping table in nits into integer codes. Column 0 is the input luminance:
        /// normalized over the mastering range and encoded with PQ for HDR10, or HLG otherwise.
        /// Column 1 is the output luminance: normalized over the target range and encoded with the
        /// 2.2 power. Both are quantized to codeBitdepth. Null comes back when either range is
        /// empty or inverted.
        /// </summary>
        public static int[,] ConvertLinearTMLUTtoCodedTMLUT(double[,] linearTMLUT
                                                            , int codeBitdepth
                                                            , HDRSourceEncoding inCodeType
                                                            , double masteringDisplayMaxY
                                                            , double masteringDisplayMinY
                                                            , double targetDisplayMaxY
                                                            , double targetDisplayMinY
                                                            )
        {
            if (targetDisplayMaxY > targetDisplayMinY && masteringDisplayMaxY > masteringDisplayMinY)
            {
                // Any encoding other than HDR10 is treated as HLG.
                UserPickGamma gammaType = (inCodeType != HDRSourceEncoding.HDR10) ?
                                            UserPickGamma.USER_PICK_GAMMA_HLG : UserPickGamma.USER_PICK_GAMMA_SMPTE_2084;
                // Largest code, for example 1023 at 10 bits; the cast happens before the
                // subtraction.
                int maxCodeValue = ((int)Math.Pow(2.0, codeBitdepth) - 1);
                // One output row per input row, with two columns: coded input and coded output.
                int[,] tmLUTinCode = new int[linearTMLUT.GetLength(0), 2];

                double luminanceDelta = masteringDisplayMaxY - masteringDisplayMinY;
                double validLuminanceRangeTargetDisp = targetDisplayMaxY - targetDisplayMinY;

                for (int ii = 0; ii < linearTMLUT.GetLength(0); ++ii)
                {
                    // Luminance values in nits are normalized to [0.0 : 1.0] before encoding
                    double normalizedLinearTMI = Math.Max((linearTMLUT[ii, 0] - masteringDisplayMinY) / luminanceDelta, 0.0);
                    // Input luminance below the mastering minimum is clamped to 0 before encoding.
                    // A value above the mastering maximum normalizes above 1; the encoder then
                    // returns -1 and the code becomes negative. Example: with a 0–1000 nit
                    // mastering range, 1000 nits encodes to 1, which is code 1023.
                    double mappedLinearTMI = ApplyGammaCorrection(normalizedLinearTMI, gammaType);

                    tmLUTinCode[ii, 0] = (int)Math.Round(maxCodeValue * mappedLinearTMI);

                    double normalizedLinearTMO = Math.Max((linearTMLUT[ii, 1] - targetDisplayMinY) / validLuminanceRangeTargetDisp, 0.0);
                    // The output side always uses the 2.2 power. 100 nits in a 0–500 nit target
                    // range normalizes to 0.2, encodes to 0.2^(1/2.2) ≈ 0.4812, and quantizes to
                    // 492 at 10 bits.
                    double mappedLinearTMO = ApplyGammaCorrection(normalizedLinearTMO, UserPickGamma.USER_PICK_GAMMA_2P2);

                    tmLUTinCode[ii, 1] = (int)Math.Round(maxCodeValue * mappedLinearTMO);

                }
                return tmLUTinCode;
            }
            else
            {
                DBG.Assert(false, "Unreasonable mastering/target Y configuration");
                return null;
            }
        }

        /// <summary>
        /// Reverse of ConvertLinearTMLUTtoCodedTMLUT. Codes are decoded with the same curves and
        /// scaled back into each range, then divided by that range's peak. The result is luminance
        /// relative to the mastering peak in column 0 and to the target peak in column 1.
        /// </summary>
        public static double[,] ConvertCodedTMLUTtoLinearTMLUT(int[,] codedTMLUT
                                                            , int codeBitdepth
                                                            , HDRSourceEncoding inCodeType
                                                            , double masteringDisplayMaxY
                                                            , double masteringDisplayMinY
                                                            , double targetDisplayMaxY
                                                            , double targetDisplayMinY
                                                            )
        {
            if (targetDisplayMaxY > targetDisplayMinY && masteringDisplayMaxY > masteringDisplayMinY)
            {
                UserPickGamma gammaType = (inCodeType != HDRSourceEncoding.HDR10) ?
                                            UserPickGamma.USER_PICK_GAMMA_HLG : UserPickGamma.USER_PICK_GAMMA_SMPTE_2084;
                int maxCodeValue = ((int)Math.Pow(2.0, codeBitdepth) - 1);
                double[,] tmLUTinCode = new double[codedTMLUT.GetLength(0), 2];

                double luminanceDelta = masteringDisplayMaxY - masteringDisplayMinY;
                double validLuminanceRangeTargetDisp = targetDisplayMaxY - targetDisplayMinY;
                for (int ii = 0; ii < codedTMLUT.GetLength(0); ++ii)
                {
                    // The code divided by the largest code: 1023 at 10 bits becomes 1, which
                    // decodes to 1 for both PQ and HLG.
                    double normalizedCodedTMI = (double)codedTMLUT[ii, 0] / maxCodeValue;
                    // The decoded value times the mastering range, plus the minimum, gives nits.
                    // For example, code 1023 with a 0.005–1000 nit range gives 1000 nits.
                    tmLUTinCode[ii, 0] = ApplyInverseGammaCorrection(normalizedCodedTMI, gammaType) * luminanceDelta
                                       + masteringDisplayMinY;

                    double normalizedCodedTMO = (double)codedTMLUT[ii, 1] / maxCodeValue;
                    tmLUTinCode[ii, 1] = ApplyInverseGammaCorrection(normalizedCodedTMO, UserPickGamma.USER_PICK_GAMMA_2P2) *
                                        validLuminanceRangeTargetDisp + targetDisplayMinY;

                    // Normalize to the peak luminance
                    tmLUTinCode[ii, 0] = tmLUTinCode[ii, 0] / masteringDisplayMaxY;
                    // Dividing by the peaks puts both columns on a 0–1 relative scale. The minimum
                    // luminance stays at min/peak rather than 0, for example 0.005/1000 =
                    // 0.000005.
                    tmLUTinCode[ii, 1] = tmLUTinCode[ii, 1] / targetDisplayMaxY;
                }
                return tmLUTinCode;
            }
            else
            {
                DBG.Assert(false, "Unreasonable mastering/target Y configuration");
                return null;
            }
        }

        /// <summary>
        /// Codes a table where both columns are in the target display's range. Both are normalized
        /// over the target minimum and maximum, clamped at 0 from below, and encoded with the 2.2
        /// power before quantizing.
        /// </summary>
        public static int[,] ConvertLinearToCodedTMLUTforToneMappedHDR(double[,] linearTMLUT,
                                                                      int codeBitdepth,
                                                                      double targetDisplayMaxY,
                                                                      double targetDisplayMinY)
        {
            if (targetDisplayMaxY <= targetDisplayMinY)
            {
                DBG.Assert(false, "Unreasonable target Y configuration");
                return null;
            }

            int maxCodeValue = ((int)Math.Pow(2.0, codeBitdepth) - 1);
            int[,] tmLUTinCode = new int[linearTMLUT.GetLength(0), 2];

            double luminanceDelta = targetDisplayMaxY - targetDisplayMinY;
            for (int ii = 0; ii < linearTMLUT.GetLength(0); ++ii)
            {
                double normalizedLinearTMI = Math.Max((linearTMLUT[ii, 0] - targetDisplayMinY) / luminanceDelta, 0.0);
                double mappedLinearTMI     = ApplyGammaCorrection(normalizedLinearTMI, UserPickGamma.USER_PICK_GAMMA_2P2);
                tmLUTinCode[ii, 0]         = (int)Math.Round(maxCodeValue * mappedLinearTMI);

                double normalizedLinearTMO = Math.Max((linearTMLUT[ii, 1] - targetDisplayMinY) / luminanceDelta, 0.0);
                double mappedLinearTMO     = ApplyGammaCorrection(normalizedLinearTMO, UserPickGamma.USER_PICK_GAMMA_2P2);
                tmLUTinCode[ii, 1]         = (int)Math.Round(maxCodeValue * mappedLinearTMO);
            }
            return tmLUTinCode;
        }

        /// <summary>
        /// Decodes such a table. The decode to nits and the renormalization cancel out, so each
        /// column ends up as the 2.2-decoded code value in [0,1]; code 512 of 1023 gives
        /// (512/1023)^2.2 ≈ 0.218.
        /// </summary>
        public static double[,] ConvertCodedToLinearTMLUTforToneMappedHDR(int[,] codedTMLUT,
                                                                          int codeBitdepth,
                                                                          double targetDisplayMaxY,
                                                                          double targetDisplayMinY)
        {
            if (targetDisplayMaxY <= targetDisplayMinY)
            {
                DBG.Assert(false, "Unreasonable target Y configuration");
                return null;
            }
            var maxCodeValue = ((int)Math.Pow(2.0, codeBitdepth) - 1);
            var tmLUTinCode = new double[codedTMLUT.GetLength(0), 2];
            var luminanceDelta = targetDisplayMaxY - targetDisplayMinY;

            for (int ii = 0; ii < codedTMLUT.GetLength(0); ++ii)
            {
                var normalizedCodedTMI = (double)codedTMLUT[ii, 0] / maxCodeValue;
                var normalizedCodedTMO = (double)codedTMLUT[ii, 1] / maxCodeValue;
                tmLUTinCode[ii, 0] = ApplyInverseGammaCorrection(normalizedCodedTMI, UserPickGamma.USER_PICK_GAMMA_2P2) * luminanceDelta
                                   + targetDisplayMinY;
                tmLUTinCode[ii, 1] = ApplyInverseGammaCorrection(normalizedCodedTMO, UserPickGamma.USER_PICK_GAMMA_2P2) * luminanceDelta
                                   + targetDisplayMinY;
                // Subtracting the minimum and dividing by the range exactly undoes the scaling two
                // lines up, apart from floating-point rounding.
                tmLUTinCode[ii, 0] = (tmLUTinCode[ii, 0] - targetDisplayMinY) / luminanceDelta;
                tmLUTinCode[ii, 1] = (tmLUTinCode[ii, 1] - targetDisplayMinY) / luminanceDelta;
            }
            return tmLUTinCode;
        }

        /// <summary>
        /// Converts HDR10 content to Display P3 code values. PQ codes are decoded to linear BT.2020
        /// light, converted to XYZ, tone mapped on Y with the given coded LUT, turned into P3 RGB,
        /// clipped to [0,1], encoded with the 2.2 power, and quantized to outDataBitdepth. Null
        /// comes back when either luminance range is empty or inverted.
        /// </summary>
        public static ColorData_RGB[] ConvertBT2020PQdataToP3REC601data(ColorData_RGB[] inRGBdata
                                                                      , int inDataBitdepth
                                                                      , int outDataBitdepth
                                                                      , int[,] codedTMLUT
                                                                      , int tmLutBitdepth
                                                                      , double masteringDisplayMaxY
                                                                      , double masteringDisplayMinY
                                                                      , double targetDisplayMaxY
                                                                      , double targetDisplayMinY)
        {
            if (targetDisplayMaxY > targetDisplayMinY && masteringDisplayMaxY > masteringDisplayMinY)
            {
                // Largest input code, used to bring codes into [0,1] before the PQ decode.
                double maxValForInData = Math.Pow(2.0, inDataBitdepth) - 1.0;
                /* Conversion sequence 
                 * 1. Code (PQ) to linear RGB (EOTF)
                 * 2. Linear RGB to Linear XYZ
                 * 3. Tone mapping
                 * 4. Gamut mapping, OOG/OOR handling
                 * 5. Linear XYZ to Linear RGB (Gamut)
                 * 6. Linear RGB to RGB (gamma)
                 */
                ColorData_RGB[] HDR10_linear = ApplyEOTFforHDR(NormalizeRGB(inRGBdata, 1.0, maxValForInData, false)
                                                                , new HDRSystemParams(UserPickGamma.USER_PICK_GAMMA_SMPTE_2084));

                // XYZ of each pixel through the fixed BT.2020 matrix, one row per pixel after the
                // pair of transposes. No white point adaptation is applied.
                double[,] XYZspace_PQ = NumericalUtils.TransposeMatrix(NumericalUtils.MultiplyMatrices(
                                GetConversionCoeffs(Gamut.BT2020).RGBtoXYZ_3x3, NumericalUtils.TransposeMatrix(Module1.ToArray2D(HDR10_linear))));

                // The tone-mapping LUT is decoded with the HDR10 rules, giving relative input and
                // output luminance columns for interpolation.
                double[,] codedTMLUTinLinear = ConvertCodedTMLUTtoLinearTMLUT(codedTMLUT, tmLutBitdepth, HDRSourceEncoding.HDR10,
                                                                    masteringDisplayMaxY, masteringDisplayMinY,
                    targetDisplayMaxY, targetDisplayMinY);

                // Each pixel's Y is looked up through the LUT. The result is rescaled so the LUT's
                // lowest output maps to 0.
                double[] toneMappedLuminance = ComputeToneMappedLuminance(XYZspace_PQ.ConvertToXYZ(), codedTMLUTinLinear);
                // X and Z are scaled by the same factor as Y, so each pixel keeps its chromaticity
                // after tone mapping.
                ColorData_XYZ[] toneMappedXYZ = AdjustChrominanceForToneMappedLuminance(XYZspace_PQ.ConvertToXYZ(), toneMappedLuminance);

                // Gamut.DISPLAY_P3 selects the P3 tables with a D65 white in GetConversionCoeffs.
                ConversionCoeffsRGBXYZ P3_REC601_CoeffsMat = GetConversionCoeffs(Gamut.DISPLAY_P3);

                // Reading from the inside out: XYZ to P3 RGB, CHOP clamps each channel to [0,1],
                // then the 2.2 encode. The clamp has to come before encoding, because the encoder
                // turns pixels with values outside [0,1] into null.
                ColorData_RGB[] dataOnP3_REC601 = ApplyGammaCorrection(
                                                   ManageOOGOORdata(
                                                        NumericalUtils.TransposeMatrix(
                                                            NumericalUtils.MultiplyMatrices(P3_REC601_CoeffsMat.XYZtoRGB_3x3, NumericalUtils.TransposeMatrix(
                                                            Module1.ToArray2D(toneMappedXYZ)))).ConvertToRGB(), P3_REC601_CoeffsMat, ManagementStrategyForOOGOOR.CHOP)
                                                    , UserPickGamma.USER_PICK_GAMMA_2P2);

                double maxValForOutData = Math.Pow(2.0, outDataBitdepth) - 1.0;

                // Integer mode rounds to whole codes, for example 1.0 to 1023 at 10 bits.
                return NormalizeRGB(dataOnP3_REC601, maxValForOutData, 1.0, true);
            }
            else
            {
                DBG.Assert(false, "Unreasonable mastering/target Y configuration");
                return null;
            }


        }

        /// <summary>
        /// Applies one out-of-gamut / out-of-range strategy to every pixel through the single-pixel
        /// overload. Null input gives null, and an unsupported strategy gives null entries.
        /// </summary>
        public static ColorData_RGB[] ManageOOGOORdata(ColorData_RGB[] inRGB
                                                       , ConversionCoeffsRGBXYZ conversionCoeffs
                                                       , ManagementStrategyForOOGOOR manageType)
        {
            if (inRGB != null && conversionCoeffs != null)
            {
                int dataLength = inRGB.Length;
                ColorData_RGB[] result = new ColorData_RGB[dataLength];

                for (int ii = 0; ii < inRGB.Length; ++ii)
                {
                    result[ii] = ManageOOGOORdata(inRGB[ii], conversionCoeffs, manageType);
                }
                return result;
            }
            else
            {
                DBG.Assert(false, "Empty handle");
                return null;
            }
        }

        /// <summary>
        /// Handles RGB values below 0 (out of gamut) and above 1 (out of range). BYPASS copies the
        /// values. CHOP clamps each channel on its own. OOG_CHOP_OOR_CLIP clamps negatives, then
        /// scales down by the largest channel. MANAGED_HARDCLIP lifts negatives by adding white
        /// while keeping luminance, then scales down the same way. Only MANAGED_HARDCLIP reads
        /// conversionCoeffs.
        /// </summary>
        public static ColorData_RGB ManageOOGOORdata(ColorData_RGB inRGB
                                                       , ConversionCoeffsRGBXYZ conversionCoeffs
                                                       , ManagementStrategyForOOGOOR manageType)
        {
            if (inRGB != null && conversionCoeffs != null)
            {
                ColorData_RGB result  = new ColorData_RGB();
                switch (manageType)
                {
                    case ManagementStrategyForOOGOOR.BYPASS:
                        {
                            result.R = inRGB.R;
                            result.G = inRGB.G;
                            result.B = inRGB.B;
                            break;
                        }
                    // Clamping each channel on its own can change the ratio between channels, so
                    // the hue may shift: (1.5, 0.6, −0.2) becomes (1, 0.6, 0).
                    case ManagementStrategyForOOGOOR.CHOP:
                        {
                            double R = inRGB.R; double G = inRGB.G; double B = inRGB.B;
                            double clippedMax_R = (R > 1.0 ? 1.0 : R);
                            double clippedMax_G = (G > 1.0 ? 1.0 : G);
                            double clippedMax_B = (B > 1.0 ? 1.0 : B);
                            result.R = ((clippedMax_R < 0.0 ? 0.0 : clippedMax_R));
                            result.G = ((clippedMax_G < 0.0 ? 0.0 : clippedMax_G));
                            result.B = ((clippedMax_B < 0.0 ? 0.0 : clippedMax_B));
                            break;
                        }
                    case ManagementStrategyForOOGOOR.OOG_CHOP_OOR_CLIP:
                        {
                            /** OOG = Out of Gamut (pT), below zero
                             * OOR = Out of Range, above 1.0
                             */
                            double R = inRGB.R;
                            double G = inRGB.G;
                            double B = inRGB.B;

                            // Negatives are set to 0 first. If the largest channel then exceeds 1,
                            // the whole pixel is divided by it, keeping the ratio of the remaining
                            // channels: (1.5, 0.6, −0.2) becomes (1.5, 0.6, 0) and then (1, 0.4,
                            // 0).
                            result.R = R < 0.0 ? 0.0 : R; 
                            result.G = G < 0.0 ? 0.0 : G;
                            result.B = B < 0.0 ? 0.0 : B; 

                            double pixelMaxRGB = Math.Max(result.R, Math.Max(result.G, result.B));
                            if (pixelMaxRGB > 1.0)
                            {
                                double normFactorForMax = 1.0 / pixelMaxRGB;
                                result.R = result.R * normFactorForMax;
                                result.G = result.G * normFactorForMax;
                                result.B = result.B * normFactorForMax;
                            }
                            break;
                        }
                    case ManagementStrategyForOOGOOR.MANAGED_HARDCLIP:
                        {
                            const double negChopper = 0.0;
                            // The most negative channel sets how much white is added: subtracting
                            // it from all three channels brings that channel to exactly 0.
                            double pixelMinRGB = Math.Min(inRGB.R, Math.Min(inRGB.G, inRGB.B));
                            if (pixelMinRGB < negChopper)
                            {
                                // Luminance of the original pixel, from row 1 of the RGB-to-XYZ
                                // matrix; the rescale below restores it.
                                double preLightScaling = (conversionCoeffs.RGBtoXYZ_3x3[1, 0] * inRGB.R +
                                                        conversionCoeffs.RGBtoXYZ_3x3[1, 1] * inRGB.G +
                                                        conversionCoeffs.RGBtoXYZ_3x3[1, 2] * inRGB.B);

                                double offsetR = inRGB.R - pixelMinRGB;
                                double offsetG = inRGB.G - pixelMinRGB;
                                double offsetB = inRGB.B - pixelMinRGB;

                                // Luminance after the shift, the denominator of the rescale.
                                double newLy = (conversionCoeffs.RGBtoXYZ_3x3[1, 0] * offsetR +
                                                 conversionCoeffs.RGBtoXYZ_3x3[1, 1] * offsetG +
                                                 conversionCoeffs.RGBtoXYZ_3x3[1, 2] * offsetB);

                                // Rescales so the shifted pixel has the original luminance; a
                                // shifted luminance of zero gives black. Example with the BT709
                                // table and input (1, 0.5, −0.1): the original Y is about 0.5630,
                                // the shifted pixel (1.1, 0.6, 0) has Y about 0.6630, the scale is
                                // about 0.8492, and the result is about (0.934, 0.510, 0).
                                double newScaleFactor = (newLy == 0 ? 0 : preLightScaling / newLy);

                                result.R = offsetR * newScaleFactor;
                                result.G = offsetG * newScaleFactor;
                                result.B = offsetB * newScaleFactor;
                            }
                            else
                            {// in-gamut
                                result.R = inRGB.R;
                                result.G = inRGB.G;
                                result.B = inRGB.B;
                            }

                            // In the example above the largest channel is 0.934, so no further
                            // scaling happens.
                            double pixelMaxRGB = Math.Max(result.R, Math.Max(result.G, result.B));
                            if (pixelMaxRGB > 1.0)
                            {/* Top end - normalizing if max value is larger than 1.0. Note that pre-scaling in OOG region may not location at the highest
                             * anymore , thus, need to compute the max here. */
                                double OORscaleFactor = 1.0 / pixelMaxRGB;

                                result.R *= OORscaleFactor;
                                result.G *= OORscaleFactor;
                                result.B *= OORscaleFactor;
                            }
                        }
                        break;
                    default:
                        DBG.Assert(false, "Unsupported OOGOOR management type");
                        return null;
                }
                return result;
            }
            else
            {
                DBG.Assert(false, "Empty handle");
                return null;
            }
        }

        /// <summary>
        /// Fits a 3 x polyOrder polynomial colour-correction matrix by least squares, so that
        /// GetPolynomialStructure(polyOrder, independentData) times its transpose best matches
        /// dependentData (both n x 3, one colour per row).
        /// </summary>
        public static double[,] GeneratePCCmatrix(int polyOrder, double[,] independentData, double[,] dependentData)
        {
            // Each row holds the polynomial terms of one input colour, giving a design matrix with
            // one row per sample and polyOrder columns.
            double[,] structure = GetPolynomialStructure(polyOrder, independentData);
            double[,] structureT = NumericalUtils.TransposeMatrix(structure);
            // Inverse of the normal matrix SᵀS. It needs at least polyOrder samples whose terms
            // are linearly independent; otherwise the matrix is singular.
            double[,] normal = NumericalUtils.InverseMatrix(NumericalUtils.MultiplyMatrices(structureT, structure));
            // (SᵀS)⁻¹·Sᵀ·D is the least-squares solution, with polyOrder rows and 3 columns.
            double[,] coefficientsT = NumericalUtils.MultiplyMatrices(normal, NumericalUtils.MultiplyMatrices(structureT, dependentData));
            // The result has 3 rows and polyOrder columns, the shape
            // GeneratePCCwithDiagonalRGBentry and GetRGBscaleFactorForWPC use.
            // GenerateGamutMapLUTfromPCC instead checks for 3 columns, the untransposed shape.
            return NumericalUtils.TransposeMatrix(coefficientsT);
        }

        /// <summary>
        /// Builds a 3 x polyOrder matrix that only scales channels. In every supported order the
        /// first three polynomial terms are R, G and B, so putting r, g and b on the diagonal maps
        /// (R, G, B) to (r·R, g·G, b·B) and ignores higher terms. polyOrder must be at least 3 for
        /// the diagonal writes to fit.
        /// </summary>
        public static double[,] GeneratePCCwithDiagonalRGBentry(int polyOrder, RgbScaleFactor diagonalRGBentry)
        {
            if (diagonalRGBentry == null)
            {
                DBG.Assert(false, "Missing diagonal entry");
                return null;
            }

            double[,] matrixPCC = new double[3, polyOrder];

            for (int numRGB = 0; numRGB < 3; ++numRGB)
            {
                for (int numPoly = 0; numPoly < polyOrder; ++numPoly)
                {
                    matrixPCC[numRGB, numPoly] = 0;
                }
            }
            matrixPCC[0, 0] = diagonalRGBentry.r;
            matrixPCC[1, 1] = diagonalRGBentry.g;
            matrixPCC[2, 2] = diagonalRGBentry.b;

            return matrixPCC;
        }

        /// <summary>
        /// Lists every combination of node values as RGB, normalized by maxLUTvalue, giving n³
        /// points with red changing fastest, then green, then blue. With nodes {0, 128, 255} and
        /// max 255, index 1 is (0.502, 0, 0), index 3 is (0, 0.502, 0) and index 9 is (0, 0,
        /// 0.502). PredictMappingOuputOfGamutMapLUT relies on this order to read the node
        /// positions.
        /// </summary>
        public static ColorData_RGB[] GenerateGamutMapLUTinputFromNodes(double[] nodeEntries, double maxLUTvalue)
        {
            if (nodeEntries != null)
            {
                if (maxLUTvalue > 0)
                {
                    int numOfNodes = nodeEntries.Length;
                    // n³ entries; 17 nodes give 4913.
                    ColorData_RGB[] lutInput = new ColorData_RGB[(int)Math.Pow((double)numOfNodes, 3)];
                    int globalCounter = 0;
                    for (int iiB = 0; iiB < numOfNodes; ++iiB)
                    {
                        for (int iiG = 0; iiG < numOfNodes; ++iiG)
                        {
                            for (int iiR = 0; iiR < numOfNodes; ++iiR)
                            {
                                lutInput[globalCounter] = new ColorData_RGB(nodeEntries[iiR] / maxLUTvalue,
                                                                            nodeEntries[iiG] / maxLUTvalue,
                                                                            nodeEntries[iiB] / maxLUTvalue);
                                ++globalCounter;
                            }
                        }
                    }
                    return lutInput;
                }
                else
                {
                    DBG.Assert(false, "Reasonable max LUT value should be provided");
                    return null;
                }
            }
            else
            {
                DBG.Assert(false, "Empty handle");
                return null;
            }
        }

        /// <summary>
        /// Maps every LUT input through a polynomial correction matrix and pairs each input with
        /// its result. The matrix must have polyOrder rows and 3 columns; its row count decides
        /// which polynomial terms are built.
        /// </summary>
        public static GamutMapLUTEntry[] GenerateGamutMapLUTfromPCC(ColorData_RGB[] inputGamutLUT, double[,] matrixPCC)
        {
            if (inputGamutLUT != null && matrixPCC != null)
            {
                if (matrixPCC.GetLength(1) != 3)
                {
                    DBG.Assert(false, "PCC matrix should be in the format of [PolyOrder x 3]");
                    return null;
                }

                // An n x polyOrder term matrix times the polyOrder x 3 coefficients gives one RGB
                // output per LUT input.
                ColorData_RGB[] dataPerPCC = NumericalUtils.MultiplyMatrices(
                                            GetPolynomialStructure(matrixPCC.GetLength(0), Module1.ToArray2D(inputGamutLUT))
                                            , matrixPCC).ConvertToRGB();

                return Module1.CreateGamutMapLUT(inputGamutLUT, dataPerPCC);
            }
            else
            {
                DBG.Assert(false, "Empty handle");
                return null;
            }
        }

        /// <summary>
        /// Adjusts a gamut map LUT in place and returns the same array. Every entry whose input is
        /// black gets a black output. With either grey-constraint option, every entry whose input
        /// is a neutral grey gets an output equal to its input, so greys pass through unchanged.
        /// </summary>
        public static GamutMapLUTEntry[] ModifyGamutMapLUTentry(GamutMapLUTEntry[] gamutMapLUT,
                                                         UserPickDataAppendAndContstraintOption constraintType)
        {
            if (gamutMapLUT != null)
            {
                for (int kk = 0; kk < gamutMapLUT.Length; ++kk)
                {
                    GamutMapLUTEntry currentEntry = gamutMapLUT[kk];

                    ColorData_RGB currInputRGB = currentEntry.inputRGB;
                    if (currInputRGB.R == 0 && currInputRGB.G == 0 && currInputRGB.B == 0)
                    {
                        // currentEntry and gamutMapLUT[kk] reach the same output ColorData_RGB
                        // object, a reference type (it is compared with null elsewhere in this
                        // class), so both ways of writing change the stored entry.
                        currentEntry.outputRGB.R = 0;
                        gamutMapLUT[kk].outputRGB.G = 0;
                        gamutMapLUT[kk].outputRGB.B = 0;
                    }
                }
                switch (constraintType)
                {
                    case UserPickDataAppendAndContstraintOption.APPEND_NONE_WITH_GRAYS_CONSTRAINT:
                    case UserPickDataAppendAndContstraintOption.APPEND_GRAYS_WITH_GRAYS_CONSTRAINT:
                    {
                        // Inputs are read once through Module1.GetInputRGB and indexed in step
                        // with the LUT.
                        ColorData_RGB[] inRGBvalues = Module1.GetInputRGB(gamutMapLUT);

                        for (int kk = 0; kk < gamutMapLUT.Length; ++kk)
                        {
                            ColorData_RGB currentInput = inRGBvalues[kk];
                            double currR = currentInput.R;
                            double currG = currentInput.G;
                            double currB = currentInput.B;

                            // Exact equality of the three channels marks a neutral grey.
                            if (currR == currG && currG == currB)
                            {
                                // All three input channels are equal here, so writing R into every
                                // output channel copies the grey through.
                                gamutMapLUT[kk].outputRGB.R = currR;
                                gamutMapLUT[kk].outputRGB.G = inRGBvalues[kk].R;
                                gamutMapLUT[kk].outputRGB.B = inRGBvalues[kk].R;
                            }
                        }
                        return gamutMapLUT;
                    }
                    // Other options leave the LUT as it is after the black fix.
                    default:
                        return gamutMapLUT;
                }
            }
            else
            {
                DBG.Assert(false, "Empty handle");
                return null;
            }
        }

        /// <summary>
        /// Scales a normalized LUT to integers: inputs by maxLUTvalue and outputs by maxLUTvalue −
        /// 1, both rounded. With maxLUTvalue 4096, an input of 1.0 becomes 4096 and an output of
        /// 1.0 becomes 4095.
        /// </summary>
        public static GamutMapLUTEntry[] NormalizeGamutMapLUT(GamutMapLUTEntry[] gamutMapLUT, double maxLUTvalue)
        {
            if (gamutMapLUT != null)
            {
                ColorData_RGB[] RGBnorm = Module1.GetInputRGB(gamutMapLUT);
                ColorData_RGB[] outRGBvalues = Module1.GetOutputRGB(gamutMapLUT);

                return Module1.CreateGamutMapLUT(NormalizeRGB(RGBnorm, maxLUTvalue, 1.0, true),
                                        NormalizeRGB(outRGBvalues, maxLUTvalue - 1.0, 1.0, true));
            }
            else
            {
                DBG.Assert(false, "Empty handle");
                return null;
            }
        }

        /// <summary>
        /// Identity gamut map LUT on a 17-node grid. Nodes sit at multiples of maxLUTvalue/16, so
        /// with 4096 they are 0, 256, …, 4096, giving 4913 entries whose outputs equal their
        /// inputs.
        /// </summary>
        public static GamutMapLUTEntry[] GenerateUnityUniformGamutMapLUT(double maxLUTvalue)
        {
            double uniformSpacing = maxLUTvalue * (1.0 / 16.0);
            double[] uniformRGB = new double[17];
            for (int kk = 0; kk < 17; ++kk)
            {
                uniformRGB[kk] = kk * uniformSpacing;
            }
            // The node helper divides by maxLUTvalue, producing values from 0 to 1 in steps of
            // 1/16.
            ColorData_RGB[] inRGBvalues = GenerateGamutMapLUTinputFromNodes(uniformRGB, maxLUTvalue);

            // Both sides go through the same integer scaling, so each output equals its input.
            // These outputs are scaled by maxLUTvalue, not maxLUTvalue − 1 as in
            // NormalizeGamutMapLUT.
            return Module1.CreateGamutMapLUT(NormalizeRGB(inRGBvalues, maxLUTvalue, 1.0, true),
                                   NormalizeRGB(inRGBvalues, maxLUTvalue, 1.0, true));
        }

        /// <summary>
        /// Row-by-row wrapper around the single-point term builder: an n x 3 input becomes n x
        /// polyOrder. An order the single-point overload rejects gives null there, and indexing
        /// that null result throws NullReferenceException.
        /// </summary>
        public static double[,] GetPolynomialStructure(int polyOrder, double[,] dataIn)
        {
            if (dataIn != null)
            {
                int numData = dataIn.GetLength(0);
                if (dataIn.GetLength(1) != 3)
                {
                    DBG.Assert(false, "Column of 3 is expected");
                    return null;
                }
                double[,] result = new double[numData, polyOrder];

                for (int kk = 0; kk < numData; ++kk)
                {
                    double[] dataPoint = new double[]{ dataIn[kk, 0],
                                                       dataIn[kk, 1],
                                                       dataIn[kk, 2]};
                    double[] polyTerms = GetPolynomialStructure(polyOrder, dataPoint);

                    for (int nn = 0; nn < polyOrder; ++nn)
                    {
                        result[kk, nn] = polyTerms[nn];
                    }
                }
                return result;
            }
            else
            {
                DBG.Assert(false, "Empty handle provided");
                return null;
            }
        }

        /// <summary>
        /// Polynomial terms of one three-component point for a colour correction fit. Supported
        /// orders are 3, 4, 5, 7, 8, 10, 11, 13, 14, 16, 17, 19 and 20; any other order returns
        /// null. In every supported order, terms 0–2 are the three inputs in order, and where a
        /// constant 1 is included it is the last term. Order 4 for (0.5, 0.2, 1) gives [0.5, 0.2,
        /// 1, 1].
        /// </summary>
        public static double[] GetPolynomialStructure(int polyOrder, double[] datumIn)
        {
            if (datumIn != null)
            {
                if (datumIn.Length != 3)
                {
                    DBG.Assert(false, "Column of 3 is expected");
                    return null;
                }

                double[] result = new double[polyOrder];
                // Order 20 holds every monomial of degree 1 to 3 in the three inputs (3 linear, 6
                // quadratic, 10 cubic) plus the constant.
                if (polyOrder == 20)
                {
                    result[0] = datumIn[0];
                    result[1] = datumIn[1];
                    result[2] = datumIn[2];

                    // Pairwise products in the order c1·c0, c2·c1, c2·c0, shared by every order
                    // from 7 upward.
                    result[3] = datumIn[1] * datumIn[0];
                    result[4] = datumIn[2] * datumIn[1];
                    result[5] = datumIn[2] * datumIn[0];

                    // Squares of each input.
                    result[6] = datumIn[0] * datumIn[0];
                    result[7] = datumIn[1] * datumIn[1];
                    result[8] = datumIn[2] * datumIn[2];

                    // The triple product, then each square times one of the other inputs.
                    result[9] = datumIn[1] * datumIn[0] * datumIn[2];
                    result[10] = datumIn[1] * (datumIn[0] * datumIn[0]);
                    result[11] = datumIn[2] * (datumIn[0] * datumIn[0]);
                    result[12] = datumIn[0] * (datumIn[1] * datumIn[1]);
                    result[13] = datumIn[2] * (datumIn[1] * datumIn[1]);
                    result[14] = datumIn[0] * (datumIn[2] * datumIn[2]);
                    result[15] = datumIn[1] * (datumIn[2] * datumIn[2]);

                    // Pure cubes.
                    result[16] = datumIn[0] * datumIn[0] * datumIn[0];
                    result[17] = datumIn[1] * datumIn[1] * datumIn[1];
                    result[18] = datumIn[2] * datumIn[2] * datumIn[2];

                    result[19] = 1;
                }
                else if (polyOrder == 19)
                {
                    // Order 19 is order 20 without the constant term.
                    result[0] = datumIn[0];
                    result[1] = datumIn[1];
                    result[2] = datumIn[2];

                    result[3] = datumIn[1] * datumIn[0];
                    result[4] = datumIn[2] * datumIn[1];
                    result[5] = datumIn[2] * datumIn[0];

                    result[6] = datumIn[0] * datumIn[0];
                    result[7] = datumIn[1] * datumIn[1];
                    result[8] = datumIn[2] * datumIn[2];

                    result[9] = datumIn[1] * datumIn[0] * datumIn[2];
                    result[10] = datumIn[1] * (datumIn[0] * datumIn[0]);
                    result[11] = datumIn[2] * (datumIn[0] * datumIn[0]);
                    result[12] = datumIn[0] * (datumIn[1] * datumIn[1]);
                    result[13] = datumIn[2] * (datumIn[1] * datumIn[1]);
                    result[14] = datumIn[0] * (datumIn[2] * datumIn[2]);
                    result[15] = datumIn[1] * (datumIn[2] * datumIn[2]);

                    result[16] = datumIn[0] * datumIn[0] * datumIn[0];
                    result[17] = datumIn[1] * datumIn[1] * datumIn[1];
                    result[18] = datumIn[2] * datumIn[2] * datumIn[2];
                }
                else if (polyOrder == 17)
                {
                    // Order 17 keeps the linear, pairwise, squared, triple and squared-times-other
                    // terms, drops the pure cubes, and puts the constant at index 16.
                    result[0] = datumIn[0];
                    result[1] = datumIn[1];
                    result[2] = datumIn[2];

                    result[3] = datumIn[1] * datumIn[0];
                    result[4] = datumIn[2] * datumIn[1];
                    result[5] = datumIn[2] * datumIn[0];

                    result[6] = datumIn[0] * datumIn[0];
                    result[7] = datumIn[1] * datumIn[1];
                    result[8] = datumIn[2] * datumIn[2];

                    result[9] = datumIn[1] * datumIn[0] * datumIn[2];
                    result[10] = datumIn[1] * (datumIn[0] * datumIn[0]);
                    result[11] = datumIn[2] * (datumIn[0] * datumIn[0]);
                    result[12] = datumIn[0] * (datumIn[1] * datumIn[1]);
                    result[13] = datumIn[2] * (datumIn[1] * datumIn[1]);
                    result[14] = datumIn[0] * (datumIn[2] * datumIn[2]);
                    result[15] = datumIn[1] * (datumIn[2] * datumIn[2]);

                    result[16] = 1;
                 }
                else if (polyOrder == 16)
                {
                    // Order 16 is order 17 without the constant.
                    result[0] = datumIn[0];
                    result[1] = datumIn[1];
                    result[2] = datumIn[2];

                    result[3] = datumIn[1] * datumIn[0];
                    result[4] = datumIn[2] * datumIn[1];
                    result[5] = datumIn[2] * datumIn[0];

                    result[6] = datumIn[0] * datumIn[0];
                    result[7] = datumIn[1] * datumIn[1];
                    result[8] = datumIn[2] * datumIn[2];

                    result[9] = datumIn[1] * datumIn[0] * datumIn[2];
                    result[10] = datumIn[1] * (datumIn[0] * datumIn[0]);
                    result[11] = datumIn[2] * (datumIn[0] * datumIn[0]);
                    result[12] = datumIn[0] * (datumIn[1] * datumIn[1]);
                    result[13] = datumIn[2] * (datumIn[1] * datumIn[1]);
                    result[14] = datumIn[0] * (datumIn[2] * datumIn[2]);
                    result[15] = datumIn[1] * (datumIn[2] * datumIn[2]);
                }
                else if (polyOrder == 14)
                {
                    // Order 14: linear terms, pairwise products, squares, the triple product and
                    // the pure cubes, plus the constant. The squared-times-other terms are left
                    // out.
                    result[0] = datumIn[0];
                    result[1] = datumIn[1];
                    result[2] = datumIn[2];

                    result[3] = datumIn[1] * datumIn[0];
                    result[4] = datumIn[2] * datumIn[1];
                    result[5] = datumIn[2] * datumIn[0];

                    result[6] = datumIn[0] * datumIn[0];
                    result[7] = datumIn[1] * datumIn[1];
                    result[8] = datumIn[2] * datumIn[2];

                    result[9] = datumIn[1] * datumIn[0] * datumIn[2];
                    result[10] = datumIn[0] * datumIn[0] * datumIn[0];
                    result[11] = datumIn[1] * datumIn[1] * datumIn[1];
                    result[12] = datumIn[2] * datumIn[2] * datumIn[2];
                    result[13] = 1;
                }
                else if (polyOrder == 13)
                {
                    // Order 13 is order 14 without the constant.
                    result[0] = datumIn[0];
                    result[1] = datumIn[1];
                    result[2] = datumIn[2];

                    result[3] = datumIn[1] * datumIn[0];
                    result[4] = datumIn[2] * datumIn[1];
                    result[5] = datumIn[2] * datumIn[0];

                    result[6] = datumIn[0] * datumIn[0];
                    result[7] = datumIn[1] * datumIn[1];
                    result[8] = datumIn[2] * datumIn[2];

                    result[9] = datumIn[1] * datumIn[0] * datumIn[2];
                    result[10] = datumIn[0] * datumIn[0] * datumIn[0];
                    result[11] = datumIn[1] * datumIn[1] * datumIn[1];
                    result[12] = datumIn[2] * datumIn[2] * datumIn[2];
                }
                else if (polyOrder == 11)
                {
                    // Order 11: the full quadratic set, the triple product and the constant.
                    result[0] = datumIn[0];
                    result[1] = datumIn[1];
                    result[2] = datumIn[2];

                    result[3] = datumIn[1] * datumIn[0];
                    result[4] = datumIn[2] * datumIn[1];
                    result[5] = datumIn[2] * datumIn[0];

                    result[6] = datumIn[0] * datumIn[0];
                    result[7] = datumIn[1] * datumIn[1];
                    result[8] = datumIn[2] * datumIn[2];

                    result[9] = datumIn[1] * datumIn[0] * datumIn[2];
                    result[10] = 1;
                }
                else if (polyOrder == 10)
                {
                    // Order 10 is order 11 without the constant.
                    result[0] = datumIn[0];
                    result[1] = datumIn[1];
                    result[2] = datumIn[2];

                    result[3] = datumIn[1] * datumIn[0];
                    result[4] = datumIn[2] * datumIn[1];
                    result[5] = datumIn[2] * datumIn[0];

                    result[6] = datumIn[0] * datumIn[0];
                    result[7] = datumIn[1] * datumIn[1];
                    result[8] = datumIn[2] * datumIn[2];

                    result[9] = datumIn[1] * datumIn[0] * datumIn[2];
                }
                else if (polyOrder == 8)
                {
                    // Order 8: linear terms, pairwise products and the triple product, plus the
                    // constant; no squares.
                    result[0] = datumIn[0];
                    result[1] = datumIn[1];
                    result[2] = datumIn[2];

                    result[3] = datumIn[1] * datumIn[0];
                    result[4] = datumIn[2] * datumIn[1];
                    result[5] = datumIn[2] * datumIn[0];

                    result[6] = datumIn[1] * datumIn[0] * datumIn[2];

                    result[7] = 1;
                }
                else if (polyOrder == 7)
                {
                    // Order 7 is order 8 without the constant.
                    result[0] = datumIn[0];
                    result[1] = datumIn[1];
                    result[2] = datumIn[2];

                    result[3] = datumIn[1] * datumIn[0];
                    result[4] = datumIn[2] * datumIn[1];
                    result[5] = datumIn[2] * datumIn[0];

                    result[6] = datumIn[1] * datumIn[0] * datumIn[2];
                }
                else if (polyOrder == 5)
                {
                    // Order 5: linear terms, the triple product and the constant.
                    result[0] = datumIn[0];
                    result[1] = datumIn[1];
                    result[2] = datumIn[2];

                    result[3] = datumIn[1] * datumIn[0] * datumIn[2];

                    result[4] = 1;
                }
                else if (polyOrder == 4)
                {
                    // Order 4 is an affine fit: the linear terms plus the constant.
                    result[0] = datumIn[0];
                    result[1] = datumIn[1];
                    result[2] = datumIn[2];

                    result[3] = 1;
                }
                else if (polyOrder == 3)
                {
                    // Order 3 is a plain 3x3 matrix fit.
                    result[0] = datumIn[0];
                    result[1] = datumIn[1];
                    result[2] = datumIn[2];
                }
                else
                {
                    // Unsupported orders end here.
                    DBG.Assert(false, "Unsupported Polynomial Order");
                    return null;
                }
                return result;
            }
            else
            {
                DBG.Assert(false, "Empty handle provided");
                return null;
            }
        }

        /// <summary>
        /// Returns the fixed RGB-to-XYZ and XYZ-to-RGB matrix pair for a standard gamut;
        /// Gamut.CUSTOM and unknown values give null. New arrays are allocated on every call, so
        /// callers may change the returned matrices without affecting later calls. In every
        /// RGB-to-XYZ table the row-1 entries sum to 1 within rounding, so RGB (1,1,1) has Y = 1.
        /// </summary>
        public static ConversionCoeffsRGBXYZ GetConversionCoeffs(Gamut gamutType)
        {
            double[,] BT2020_RGBtoXYZ_3x3 = new double[3, 3];
            BT2020_RGBtoXYZ_3x3[0, 0] = 0.636958;
            BT2020_RGBtoXYZ_3x3[0, 1] = 0.144617;
            BT2020_RGBtoXYZ_3x3[0, 2] = 0.168881;
            BT2020_RGBtoXYZ_3x3[1, 0] = 0.2627;
            BT2020_RGBtoXYZ_3x3[1, 1] = 0.677998;
            BT2020_RGBtoXYZ_3x3[1, 2] = 0.059302;
            BT2020_RGBtoXYZ_3x3[2, 0] = 0;
            BT2020_RGBtoXYZ_3x3[2, 1] = 0.028073;
            BT2020_RGBtoXYZ_3x3[2, 2] = 1.060985;

            double[,] BT2020_XYZtoRGB_3x3 = new double[3, 3];
            BT2020_XYZtoRGB_3x3[0, 0] = 1.716651;
            BT2020_XYZtoRGB_3x3[0, 1] = -0.355671;
            BT2020_XYZtoRGB_3x3[0, 2] = -0.253366;
            BT2020_XYZtoRGB_3x3[1, 0] = -0.666684;
            BT2020_XYZtoRGB_3x3[1, 1] = 1.616481;
            BT2020_XYZtoRGB_3x3[1, 2] = 0.015768;
            BT2020_XYZtoRGB_3x3[2, 0] = 0.017640;
            BT2020_XYZtoRGB_3x3[2, 1] = -0.042771;
            BT2020_XYZtoRGB_3x3[2, 2] = 0.942103;

            double[,] BT709_RGBtoXYZ_3x3 = new double[3, 3];
            BT709_RGBtoXYZ_3x3[0, 0] = 0.412391;
            BT709_RGBtoXYZ_3x3[0, 1] = 0.357584;
            BT709_RGBtoXYZ_3x3[0, 2] = 0.180481;
            BT709_RGBtoXYZ_3x3[1, 0] = 0.212639;
            BT709_RGBtoXYZ_3x3[1, 1] = 0.715169;
            BT709_RGBtoXYZ_3x3[1, 2] = 0.072192;
            BT709_RGBtoXYZ_3x3[2, 0] = 0.019331;
            BT709_RGBtoXYZ_3x3[2, 1] = 0.119195;
            BT709_RGBtoXYZ_3x3[2, 2] = 0.950532;

            double[,] BT709_XYZtoRGB_3x3 = new double[3, 3];
            BT709_XYZtoRGB_3x3[0, 0] = 3.240970;
            BT709_XYZtoRGB_3x3[0, 1] = -1.537383;
            BT709_XYZtoRGB_3x3[0, 2] = -0.498611;
            BT709_XYZtoRGB_3x3[1, 0] = -0.969244;
            BT709_XYZtoRGB_3x3[1, 1] = 1.875968;
            BT709_XYZtoRGB_3x3[1, 2] = 0.041555;
            BT709_XYZtoRGB_3x3[2, 0] = 0.055630;
            BT709_XYZtoRGB_3x3[2, 1] = -0.203977;
            BT709_XYZtoRGB_3x3[2, 2] = 1.056972;

            double[,] P3_D65_RGBtoXYZ_3x3 = new double[3, 3];
            P3_D65_RGBtoXYZ_3x3[0, 0] = 0.486571;
            P3_D65_RGBtoXYZ_3x3[0, 1] = 0.265668;
            P3_D65_RGBtoXYZ_3x3[0, 2] = 0.198217;
            P3_D65_RGBtoXYZ_3x3[1, 0] = 0.228975;
            P3_D65_RGBtoXYZ_3x3[1, 1] = 0.691739;
            P3_D65_RGBtoXYZ_3x3[1, 2] = 0.079287;
            P3_D65_RGBtoXYZ_3x3[2, 0] = 0.000000;
            P3_D65_RGBtoXYZ_3x3[2, 1] = 0.045113;
            P3_D65_RGBtoXYZ_3x3[2, 2] = 1.043944;

            double[,] P3_D65_XYZtoRGB_3x3 = new double[3, 3];
            P3_D65_XYZtoRGB_3x3[0, 0] = 2.493498;
            P3_D65_XYZtoRGB_3x3[0, 1] = -0.931385;
            P3_D65_XYZtoRGB_3x3[0, 2] = -0.402710;
            P3_D65_XYZtoRGB_3x3[1, 0] = -0.829490;
            P3_D65_XYZtoRGB_3x3[1, 1] = 1.762664;
            P3_D65_XYZtoRGB_3x3[1, 2] = 0.023625;
            P3_D65_XYZtoRGB_3x3[2, 0] = 0.035846;
            P3_D65_XYZtoRGB_3x3[2, 1] = -0.076172;
            P3_D65_XYZtoRGB_3x3[2, 2] = 0.956885;

            double[,] P3_DCI_RGBtoXYZ_3x3 = new double[3, 3];
            P3_DCI_RGBtoXYZ_3x3[0, 0] = 0.486775;
            P3_DCI_RGBtoXYZ_3x3[0, 1] = 0.265552;
            P3_DCI_RGBtoXYZ_3x3[0, 2] = 0.198025;
            P3_DCI_RGBtoXYZ_3x3[1, 0] = 0.229268;
            P3_DCI_RGBtoXYZ_3x3[1, 1] = 0.691502;
            P3_DCI_RGBtoXYZ_3x3[1, 2] = 0.079230;
            P3_DCI_RGBtoXYZ_3x3[2, 0] = 0.001255;
            P3_DCI_RGBtoXYZ_3x3[2, 1] = 0.044947;
            P3_DCI_RGBtoXYZ_3x3[2, 2] = 1.043164;

            double[,] P3_DCI_XYZtoRGB_3x3 = new double[3, 3];
            P3_DCI_XYZtoRGB_3x3[0, 0] = 2.494176;
            P3_DCI_XYZtoRGB_3x3[0, 1] = -0.931645;
            P3_DCI_XYZtoRGB_3x3[0, 2] = -0.402713;
            P3_DCI_XYZtoRGB_3x3[1, 0] = -0.830704;
            P3_DCI_XYZtoRGB_3x3[1, 1] = 1.763594;
            P3_DCI_XYZtoRGB_3x3[1, 2] = 0.023746;
            P3_DCI_XYZtoRGB_3x3[2, 0] = 0.032791;
            P3_DCI_XYZtoRGB_3x3[2, 1] = -0.074867;
            P3_DCI_XYZtoRGB_3x3[2, 2] = 0.958084;

            double[,] BT601_525_RGBtoXYZ_3x3 = new double[3, 3];
            BT601_525_RGBtoXYZ_3x3[0, 0] = 0.57667;
            BT601_525_RGBtoXYZ_3x3[0, 1] = 0.18556;
            BT601_525_RGBtoXYZ_3x3[0, 2] = 0.18823;
            BT601_525_RGBtoXYZ_3x3[1, 0] = 0.29734;
            BT601_525_RGBtoXYZ_3x3[1, 1] = 0.62736;
            BT601_525_RGBtoXYZ_3x3[1, 2] = 0.07529;
            BT601_525_RGBtoXYZ_3x3[2, 0] = 0.02703;
            BT601_525_RGBtoXYZ_3x3[2, 1] = 0.07069;
            BT601_525_RGBtoXYZ_3x3[2, 2] = 0.99134;

            double[,] BT601_525_XYZtoRGB_3x3 = new double[3, 3];
            BT601_525_XYZtoRGB_3x3[0, 0] = 2.04159;
            BT601_525_XYZtoRGB_3x3[0, 1] = -0.56501;
            BT601_525_XYZtoRGB_3x3[0, 2] = -0.34473;
            BT601_525_XYZtoRGB_3x3[1, 0] = -0.96924;
            BT601_525_XYZtoRGB_3x3[1, 1] = 1.87597;
            BT601_525_XYZtoRGB_3x3[1, 2] = 0.04156;
            BT601_525_XYZtoRGB_3x3[2, 0] = 0.01344;
            BT601_525_XYZtoRGB_3x3[2, 1] = -0.11836;
            BT601_525_XYZtoRGB_3x3[2, 2] = 1.01517;

            double[,] xvYCC709_XYZtoRGB_3x3 = new double[3, 3];
            xvYCC709_XYZtoRGB_3x3[0, 0] = 1.909996;
            xvYCC709_XYZtoRGB_3x3[0, 1] = -0.532454;
            xvYCC709_XYZtoRGB_3x3[0, 2] = -0.288209;
            xvYCC709_XYZtoRGB_3x3[1, 0] = -0.984666;
            xvYCC709_XYZtoRGB_3x3[1, 1] = 1.999171;
            xvYCC709_XYZtoRGB_3x3[1, 2] = -0.028308;
            xvYCC709_XYZtoRGB_3x3[2, 0] = 0.058306;
            xvYCC709_XYZtoRGB_3x3[2, 1] = -0.118378;
            xvYCC709_XYZtoRGB_3x3[2, 2] = 0.897554;

            double[,] xvYCC709_RGBtoXYZ_3x3 = new double[3, 3];
            xvYCC709_RGBtoXYZ_3x3[0, 0] = 0.606891;
            xvYCC709_RGBtoXYZ_3x3[0, 1] = 0.173501;
            xvYCC709_RGBtoXYZ_3x3[0, 2] = 0.200348;
            xvYCC709_RGBtoXYZ_3x3[1, 0] = 0.298916;
            xvYCC709_RGBtoXYZ_3x3[1, 1] = 0.586599;
            xvYCC709_RGBtoXYZ_3x3[1, 2] = 0.114485;
            xvYCC709_RGBtoXYZ_3x3[2, 0] = 0.000000;
            xvYCC709_RGBtoXYZ_3x3[2, 1] = 0.066096;
            xvYCC709_RGBtoXYZ_3x3[2, 2] = 1.116224;
            // Gamut.SRGB uses the BT709 tables, OPENLDR the xvYCC709 tables, DISPLAY_P3 the P3_D65
            // tables and DCI_P3 the P3_DCI tables; BT601_525 and BT2020 use their own tables.
            switch (gamutType)
            {
                case Gamut.SRGB:
                    {
                        return new ConversionCoeffsRGBXYZ(BT709_XYZtoRGB_3x3, BT709_RGBtoXYZ_3x3);
                    }
                case Gamut.OPENLDR:
                    {
                        return new ConversionCoeffsRGBXYZ(xvYCC709_XYZtoRGB_3x3, xvYCC709_RGBtoXYZ_3x3);
                    }
                // Custom gamuts need ComputeConversionCoeffsForCustomGamut, because no fixed table
                // exists for them.
                case Gamut.CUSTOM:
                    {
                        DBG.Assert(false, "Must not be called with Gamut::CUSTOM");
                        return null;
                    }
                case Gamut.BT601_525:
                    {
                        return new ConversionCoeffsRGBXYZ(BT601_525_XYZtoRGB_3x3, BT601_525_RGBtoXYZ_3x3);
                    }
                case Gamut.DISPLAY_P3:
                    {
                        return new ConversionCoeffsRGBXYZ(P3_D65_XYZtoRGB_3x3, P3_D65_RGBtoXYZ_3x3);
                    }
                case Gamut.DCI_P3:
                    {
                        return new ConversionCoeffsRGBXYZ(P3_DCI_XYZtoRGB_3x3, P3_DCI_RGBtoXYZ_3x3);
                    }
                case Gamut.BT2020:
                    {
                        return new ConversionCoeffsRGBXYZ(BT2020_XYZtoRGB_3x3, BT2020_RGBtoXYZ_3x3);
                    }
                default:
                    {
                        DBG.Assert(false, "Unsupported gamut type");
                        return null;
                    }
            }

        }
        /// <summary>
        /// xy chromaticity of the red, green and blue primaries of a standard gamut. Multiplying
        /// the RGB-to-XYZ matrix by the identity leaves its columns, which are the XYZ of each
        /// primary at full strength. For the sRGB table, red (0.412391, 0.212639, 0.019331) gives x
        /// 0.640 and y 0.330.
        /// </summary>
        public static ColorData_xy[] GetRGBprimariesForStandardGamut(Gamut gamutType)
        {
            if (gamutType == Gamut.CUSTOM)
            {
                DBG.Assert(false, "Unsupported gamut type");
                return null;
            }
            ConversionCoeffsRGBXYZ gamutTypeCoeffs = GetConversionCoeffs(gamutType);

            double[,] identityMatrix = new double[3, 3];
            identityMatrix[0, 0] = 1;
            identityMatrix[0, 1] = 0;
            identityMatrix[0, 2] = 0;
            identityMatrix[1, 0] = 0;
            identityMatrix[1, 1] = 1;
            identityMatrix[1, 2] = 0;
            identityMatrix[2, 0] = 0;
            identityMatrix[2, 1] = 0;
            identityMatrix[2, 2] = 1;

            // The transposes give one row per primary, so index 0 is red, 1 green and 2 blue.
            ColorData_XYZ[] XYZsignalRGB = NumericalUtils.TransposeMatrix(NumericalUtils.MultiplyMatrices(gamutTypeCoeffs.RGBtoXYZ_3x3
                                        , NumericalUtils.TransposeMatrix(identityMatrix))).ConvertToXYZ();
            ColorData_xy[] RGBprimaries = new ColorData_xy[3];
            for (int ii = 0; ii < 3; ++ii)
            {
                RGBprimaries[ii] = ConvertXYZ2CIExy(XYZsignalRGB[ii]);
            }
            return RGBprimaries;
        }

        /// <summary>
        /// Correlated colour temperature in kelvin from xy. An exponential approximation centred at
        /// (0.3366, 0.1735) is tried first; if it gives less than 3000 K, a cubic centred at
        /// (0.3320, 0.1858) is used instead. For xy (0.3127, 0.3290), n ≈ −0.1537 and the result is
        /// about 6500 K.
        /// </summary>
        public static uint GetCorrelatedColorTemperature(ColorData_xy xyChromaticity)
        {
            if (!(xyChromaticity.x < 0 || xyChromaticity.x > 1) && !(xyChromaticity.y < 0 || xyChromaticity.y > 1))
            {
                double Tcp = 0;

                // With x or y at 0.2 or below, no formula is applied and 0 is returned.
                if (xyChromaticity.x > 0.2 && xyChromaticity.y > 0.2)
                {
                    double n = (xyChromaticity.x - 0.3366) / (xyChromaticity.y - 0.1735);
                    Tcp = -949.86315 + 6253.80338 * Math.Exp((double)(-n / 0.92159)) + 28.70599 * Math.Exp((double)(-n / 0.20039)) + 0.00004 * Math.Exp((double)(-n / 0.07125));
                    if (Tcp < 3000)
                    {
                        n = (xyChromaticity.x - 0.3320) / (xyChromaticity.y - 0.1858);
                        Tcp = n * n * 3525 - Math.Pow(n, 3) * 449 - n * 6823.3 + 5520.33;
                    }
                }
                // Adding 0.5 before the cast rounds the temperature to the nearest kelvin.
                return (uint)(Tcp + 0.5);
            }
            else
            {
                DBG.Assert(false, "CIE chromaticity values should be within [0,1]");
                return 0;
            }
        }

        /// <summary>
        /// xy of the red, green and blue primaries and the white of a standard gamut, keyed by the
        /// unit RGB points (1,0,0), (0,1,0), (0,0,1) and (1,1,1). The dictionary is created without
        /// ColorData_RGB_EqualityComparer, so a lookup with a different instance holding equal
        /// values depends on ColorData_RGB's own equality. Null comes back when GetConversionCoeffs
        /// gives null.
        /// </summary>
        public static Dictionary<ColorData_RGB, ColorData_xy> GetCIExyChromaticitiesForRGBW(Gamut gamutType)
        {
            ConversionCoeffsRGBXYZ gamutCoeffs = GetConversionCoeffs(gamutType);
            if (gamutCoeffs == null)
            {
                return null;
            }

            int ii;
            ColorData_XYZ dataXYZ;
            double denom;
            Dictionary<ColorData_RGB, ColorData_xy> resultList = new Dictionary<ColorData_RGB, ColorData_xy>();

            ColorData_RGB[] unitRGBList = new ColorData_RGB[4];
            unitRGBList[0] = new ColorData_RGB(1, 0, 0);
            unitRGBList[1] = new ColorData_RGB(0, 1, 0);
            unitRGBList[2] = new ColorData_RGB(0, 0, 1);
            unitRGBList[3] = new ColorData_RGB(1, 1, 1);
            ColorData_XYZ[] xyzData = NumericalUtils.TransposeMatrix(NumericalUtils.MultiplyMatrices(gamutCoeffs.RGBtoXYZ_3x3
                                                            , NumericalUtils.TransposeMatrix(Module1.ToArray2D(unitRGBList)))).ConvertToXYZ();

            for (ii = 0; ii < 4; ++ii)
            {
                dataXYZ = xyzData[ii];
                // X + Y + Z of each unit colour; it is positive for every table in
                // GetConversionCoeffs.
                denom = dataXYZ.Z + (dataXYZ.Y + dataXYZ.X);
                resultList[unitRGBList[ii]] = new ColorData_xy(dataXYZ.X / denom, dataXYZ.Y / denom);
            }
            return resultList;
        }

        /// <summary>
        /// The custom vertices are passed by reference, and are left as they are for a ratio of 0
        /// or one outside 0 to 1.
        /// </summary>
        public static void GetCustomGamutPrimaries(CartesianPoint2D srcGamutVertexR, CartesianPoint2D srcGamutVertexG,
                                                   CartesianPoint2D srcGamutVertexB, CartesianPoint2D srcGamutVertexW,
                                                   double targetAreaRatio,
                                                   ref CartesianPoint2D customGamutVertexR, ref CartesianPoint2D customGamutVertexG,
                                                   ref CartesianPoint2D customGamutVertexB)
        {
            // Shrinks a gamut triangle toward its white point so its area becomes targetAreaRatio
            // times the original. Area scales with the square of the distance from the white, so
            // each vertex moves by the square root of the ratio. A ratio of 0.25 gives 0.5,
            // placing each new vertex halfway between its primary and the white. The root and its
            // complement are passed to NumericalUtils.GetInternalLineSegment for the segment from
            // each primary to the white.
            if (targetAreaRatio <= 1 && targetAreaRatio >= 0)
            {
                double normRatio = Math.Sqrt(targetAreaRatio);
                if (normRatio <= 1 && normRatio > 0)
                {
                    double antiNormRatio = 1.0 - normRatio;
                    customGamutVertexR = NumericalUtils.GetInternalLineSegment(srcGamutVertexR, srcGamutVertexW,
                                                                            antiNormRatio, normRatio);
                    customGamutVertexG = NumericalUtils.GetInternalLineSegment(srcGamutVertexG, srcGamutVertexW,
                                                                            antiNormRatio, normRatio);
                    customGamutVertexB = NumericalUtils.GetInternalLineSegment(srcGamutVertexB, srcGamutVertexW,
                                                                            antiNormRatio, normRatio);
                }
                else if (normRatio > 1)
                {
                    double normRatioMinus1 = normRatio - 1.0;
                    customGamutVertexR = NumericalUtils.GetExternalLineSegment(srcGamutVertexR, srcGamutVertexW,
                                                                            normRatioMinus1, normRatio);
                    customGamutVertexG = NumericalUtils.GetExternalLineSegment(srcGamutVertexG, srcGamutVertexW,
                                                                            normRatioMinus1, normRatio);
                    customGamutVertexB = NumericalUtils.GetExternalLineSegment(srcGamutVertexB, srcGamutVertexW,
                                                                            normRatioMinus1, normRatio);
                }
            }
            else
            {
                DBG.Assert(false, "Invalid target area ratio");
            }
        }

        /// <summary>
        /// Brute-force search for per-channel scale factors that make a panel produce the target
        /// white. Each candidate code triple goes through the 3 x polyOrder correction matrix to
        /// XYZ, is divided by 100, and is compared in CIEDE2000 with the target white, whose own
        /// Lab is L* 100, a* 0, b* 0. The best codes divided by maxRGBintensity become the factors.
        /// Null comes back when no candidate reaches the starting DE00 of 100.
        /// </summary>
        public static RgbScaleFactor GetRGBscaleFactorForWPC(double[,] matrixPCC
                                                               , ColorData_xy targetWP
                                                               , int maxRGBintensity)
        {
            if (matrixPCC != null && targetWP != null)
            {
                if (matrixPCC.GetLength(0) != 3)
                {
                    DBG.Assert(false, "PCC matrix should be in the format of [3 x PolyOrder]");
                    return null;
                }

                int polyOrder = matrixPCC.GetLength(1);

                double de00 = 100;
                bool success = false;

                double intensityMax = maxRGBintensity;
                int bestMatch_g0 = 0;
                int bestMatch_g1 = 0;
                int bestMatch_g2 = 0;

                ColorData_XYZ XYZ_targetWP = ConvertCIExy2XYZ(targetWP);
                ColorData_Lab LAB_targetWP = ConvertXYZ2Lab(XYZ_targetWP, XYZ_targetWP);

                // Three passes, each holding one channel at maxRGBintensity and sweeping the other
                // two from 30% of it up to the maximum. At 255, 0.3 × 255 = 76.5 rounds to the
                // even value 76, so each pass tries 180 × 180 = 32 400 triples, 97 200 in all.
                for (int startOffset = 0; startOffset < 3; ++startOffset)
                {
                    int firstLoopStart = 0, secondLoopStart = 0, thirdLoopStart = 0;
                    int firstLoopEnd = maxRGBintensity, secondLoopEnd = maxRGBintensity, thirdLoopEnd = maxRGBintensity;

                    if (startOffset == 0)
                    {
                        firstLoopStart = maxRGBintensity;
                        secondLoopStart = (int)Math.Round(intensityMax * 0.3);
                        thirdLoopStart = (int)Math.Round(intensityMax * 0.3);
                    }
                    else if (startOffset == 1)
                    {
                        firstLoopStart = (int)Math.Round((intensityMax * 0.3));
                        secondLoopStart = maxRGBintensity;
                        thirdLoopStart = (int)Math.Round((intensityMax * 0.3));
                    }
                    else if (startOffset == 2)
                    {
                        firstLoopStart = (int)Math.Round((intensityMax * 0.3));
                        secondLoopStart = (int)Math.Round((intensityMax * 0.3));
                        thirdLoopStart = maxRGBintensity;
                    }


                    for (int iiR = firstLoopStart; iiR <= firstLoopEnd; ++iiR)
                    {
                        for (int iiG = secondLoopStart; iiG <= secondLoopEnd; ++iiG)
                        {
                            for (int iiB = thirdLoopStart; iiB <= thirdLoopEnd; ++iiB)
                            {
                                double[] dataInput = new double[3];
                                dataInput[0] = iiR;
                                dataInput[1] = iiG;
                                dataInput[2] = iiB;
                                // Polynomial terms of the raw code values, not normalized ones,
                                // are fed to the matrix.
                                double[] mappedInput = GetPolynomialStructure(polyOrder, dataInput);

                                ColorData_XYZ XYZ_space = new ColorData_XYZ();

                                // The three rows of the matrix produce X, Y and Z as weighted sums
                                // of the terms.
                                for (int nn = 0; nn < polyOrder; ++nn)
                                {
                                    double normalCalR = matrixPCC[0, nn] * mappedInput[nn];
                                    XYZ_space.X += normalCalR;
                                    double normalCalG = matrixPCC[1, nn] * mappedInput[nn];
                                    XYZ_space.Y += normalCalG;
                                    double normalCalB = matrixPCC[2, nn] * mappedInput[nn];
                                    XYZ_space.Z += normalCalB;
                                }

                                // The prediction is divided by 100 before the Lab step, whose
                                // reference white has Y = 1.
                                ColorData_XYZ XYZ_Mapped = XYZ_space.op_Division(100);
                                ColorData_Lab currLAB = ConvertXYZ2Lab(XYZ_targetWP, XYZ_Mapped);

                                double deltaEvalue = ComputeDE00(LAB_targetWP, currLAB, false);

                                // Because of <=, a later triple with an equal DE00 replaces an
                                // earlier one, so ties go to the later pass and the higher codes.
                                if (deltaEvalue <= de00)
                                {
                                    de00 = deltaEvalue;
                                    bestMatch_g0 = iiR;
                                    bestMatch_g1 = iiG;
                                    bestMatch_g2 = iiB;
                                    success = true;
                                }
                            }
                        }
                    }
                }
                if (success)
                {
                    // Codes become fractions of the maximum; for example, 240 of 255 gives 0.941.
                    RgbScaleFactor result = new RgbScaleFactor(bestMatch_g0 / intensityMax,
                                                               bestMatch_g1 / intensityMax,
                                                               bestMatch_g2 / intensityMax);

                    return result;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                DBG.Assert(false, "Empty handle");
                return null;
            }
        }

        /// <summary>
        /// Faster white-point search in two stages. Stage one scales the target white's XYZ by
        /// 0.001 to 1.051 and runs each copy through the XYZ-to-RGB polynomial matrix. It keeps the
        /// all-positive RGB whose channel at the index of the white's largest XYZ component is
        /// closest to 1, and that RGB's channel ratios seed stage two. Stage two holds the
        /// strongest channel at full code and searches the other two within ±32 codes at 8 bits, or
        /// ±64 at other depths, for the smallest u'v' distance to the target.
        /// </summary>
        public static RgbScaleFactor OptimizedGetRGBscaleFactorForWPC(double[,] pccXYZ2RGB,
                                                                      double[,] pccRGB2XYZ,
                                                                      ColorData_xy targetWP,
                                                                      int bitDepthTP)
        {
            ColorData_XYZ targetWP_XYZ = ConvertCIExy2XYZ(targetWP);
            // The largest XYZ component; its index picks the RGB channel that stage one steers
            // toward 1.
            double targetWPmax = Math.Max(targetWP_XYZ.X, Math.Max(targetWP_XYZ.Y, targetWP_XYZ.Z));

            int iWPmax;
            if (targetWP_XYZ.X == targetWPmax)
            {
                iWPmax = 0;
            }
            else if (targetWP_XYZ.Y == targetWPmax)
            {
                iWPmax = 1;
            }
            else
            {
                iWPmax = 2;
            }

            double[] dataYsteps = new double[1051];

            for (int kk = 0; kk < 1051; ++kk)
            {
                // 1051 luminance steps, from 0.001 to 1.051 in increments of 0.001.
                dataYsteps[kk] = (kk) * 0.001 + 0.001;
            }

            double targetWPdeviationFrom100 = 100;

            bool success = false;
            double bestMatch_r = 0;
            double bestMatch_g = 0;
            double bestMatch_b = 0;

            int polyOrderForXYZ2RGB = pccXYZ2RGB.GetLength(1);
            for (int ii = 0; ii < 1051; ++ii)
            {

                double[] dataPoint = new double[3];
                dataPoint[0] = dataYsteps[ii] * targetWP_XYZ.X;
                dataPoint[1] = dataYsteps[ii] * targetWP_XYZ.Y;
                dataPoint[2] = dataYsteps[ii] * targetWP_XYZ.Z;

                double[] mappedDataPoint = GetPolynomialStructure(polyOrderForXYZ2RGB, dataPoint);

                double[] linearDataPoint = new double[3];
                linearDataPoint[0] = 0;
                linearDataPoint[1] = 0;
                linearDataPoint[2] = 0;

                for (int pp = 0; pp < polyOrderForXYZ2RGB; ++pp)
                {
                    double tempR = pccXYZ2RGB[0, pp] * mappedDataPoint[pp];
                    linearDataPoint[0] += tempR;

                    double tempG = pccXYZ2RGB[1, pp] * mappedDataPoint[pp];
                    linearDataPoint[1] += tempG;

                    double tempB = pccXYZ2RGB[2, pp] * mappedDataPoint[pp];
                    linearDataPoint[2] += tempB;
                }

                // Only an RGB with every channel positive counts as a candidate.
                if (linearDataPoint[0] > 0 &&
                    linearDataPoint[1] > 0 &&
                    linearDataPoint[2] > 0)
                {
                    // Distance of the steered channel from 1. Strict < keeps the first of several
                    // equal matches.
                    double derivation = Math.Abs(1 - linearDataPoint[iWPmax]);
                    if (derivation < targetWPdeviationFrom100)
                    {
                        targetWPdeviationFrom100 = derivation;
                        bestMatch_r = linearDataPoint[0];
                        bestMatch_g = linearDataPoint[1];
                        bestMatch_b = linearDataPoint[2];
                        success = true;
                    }
                }
            }
            if (!success)
            {
                return null;
            }


            // Dividing by the largest channel scales the best RGB so its strongest channel is 1.
            // All three values are positive here, so maxScale is above 0.
            double maxScale = Math.Max(bestMatch_r, Math.Max(bestMatch_g, bestMatch_b));

            RgbScaleFactor normalizedScaleFactorRGB = new RgbScaleFactor(bestMatch_r / maxScale,
                                                                         bestMatch_g / maxScale,
                                                                         bestMatch_b / maxScale);

            int polyOrderNum = pccRGB2XYZ.GetLength(1);
            // Search radius, in codes, around each seed value.
            int stepOffset = (bitDepthTP == 8) ? 32 : 64;
            int maxCodeValue = (int)Math.Round(Math.Pow(2, bitDepthTP) - 1.0);
            double maxGrayscale = (double)maxCodeValue;

            // Seed codes for stage two: ratios (1, 0.93, 0.88) at 8 bits give (255, 237, 224).
            int computed_Rframe = (int)Math.Round(normalizedScaleFactorRGB.r * maxGrayscale);
            int computed_Gframe = (int)Math.Round(normalizedScaleFactorRGB.g * maxGrayscale);
            int computed_Bframe = (int)Math.Round(normalizedScaleFactorRGB.b * maxGrayscale);

            double channelMax = Math.Max(normalizedScaleFactorRGB.r,
                                         Math.Max(normalizedScaleFactorRGB.g,
                                                  normalizedScaleFactorRGB.b));
            int iChannelMax;

            if (normalizedScaleFactorRGB.r == channelMax)
            {
                iChannelMax = 0;
            }
            else if (normalizedScaleFactorRGB.g == channelMax)
            {
                iChannelMax = 1;
            }
            else
            {
                iChannelMax = 2;
            }

            int iiRgeneratorStart, iiRgeneratorLimit;
            int iiGgeneratorStart, iiGgeneratorLimit;
            int iiBgeneratorStart, iiBgeneratorLimit;

            // The strongest channel is held at the full code, and the others span their seed
            // ±stepOffset clipped to [0, maxCodeValue]. In the example, green runs 205–255 and
            // blue 192–255, giving 51 × 64 = 3264 triples.
            if (iChannelMax == 0)
            {
                iiRgeneratorStart = maxCodeValue;
                iiRgeneratorLimit = maxCodeValue;
            }
            else
            {
                iiRgeneratorStart = Math.Max(computed_Rframe - stepOffset, 0);
                iiRgeneratorLimit = Math.Min(computed_Rframe + stepOffset, maxCodeValue);
            }

            if (iChannelMax == 1)
            {
                iiGgeneratorStart = maxCodeValue;
                iiGgeneratorLimit = maxCodeValue;
            }
            else
            {
                iiGgeneratorStart = Math.Max(computed_Gframe - stepOffset, 0);
                iiGgeneratorLimit = Math.Min(computed_Gframe + stepOffset, maxCodeValue);
            }

            if (iChannelMax == 2)
            {
                iiBgeneratorStart = maxCodeValue;
                iiBgeneratorLimit = maxCodeValue;
            }
            else
            {
                iiBgeneratorStart = Math.Max(computed_Bframe - stepOffset, 0);
                iiBgeneratorLimit = Math.Min(computed_Bframe + stepOffset, maxCodeValue);
            }


            bool success2 = false;
            double xy_targetWPdeviationFrom100 = 100;

            int lastResortGeneratorR, lastResortGeneratorG, lastResortGeneratorB;

            for (lastResortGeneratorR = iiRgeneratorStart; lastResortGeneratorR <= iiRgeneratorLimit; ++lastResortGeneratorR)
            {
                for (lastResortGeneratorG = iiGgeneratorStart; lastResortGeneratorG <= iiGgeneratorLimit; ++lastResortGeneratorG)
                {
                    for (lastResortGeneratorB = iiBgeneratorStart; lastResortGeneratorB <= iiBgeneratorLimit; ++lastResortGeneratorB)
                    {
                        double[] codeForwardMap = new double[3];
                        codeForwardMap[0] = lastResortGeneratorR;
                        codeForwardMap[1] = lastResortGeneratorG;
                        codeForwardMap[2] = lastResortGeneratorB;

                        // Polynomial terms of the raw codes, for the RGB-to-XYZ matrix.
                        double[] mappedCode = GetPolynomialStructure(polyOrderNum, codeForwardMap);

                        ColorData_XYZ xyzSpace = new ColorData_XYZ();

                        for (int nn = 0; nn < polyOrderNum; ++nn)
                        {
                            double tempPlaneX = pccRGB2XYZ[0, nn] * mappedCode[nn];
                            xyzSpace.X = xyzSpace.X + tempPlaneX;

                            double tempPlaneY = pccRGB2XYZ[1, nn] * mappedCode[nn];
                            xyzSpace.Y = xyzSpace.Y + tempPlaneY;

                            double tempPlaneZ = pccRGB2XYZ[2, nn] * mappedCode[nn];
                            xyzSpace.Z = xyzSpace.Z + tempPlaneZ;
                        }

                        // Distance is measured in u'v', which ignores luminance, so only
                        // chromaticity decides the choice.
                        ColorData_uv uvValue = ConvertCIExy2uv(ConvertXYZ2CIExy(xyzSpace));
                        ColorData_uv uvTargetWP = ConvertCIExy2uv(targetWP);
                        double u_dataDeviation = uvTargetWP.u - uvValue.u;
                        double v_dataDeviation = uvTargetWP.v - uvValue.v;
                        double Euclidean_dV = Math.Sqrt((v_dataDeviation * v_dataDeviation + u_dataDeviation * u_dataDeviation));

                        // With <=, ties go to the later triple.
                        if (Euclidean_dV <= xy_targetWPdeviationFrom100)
                        {
                            xy_targetWPdeviationFrom100 = Euclidean_dV;
                            computed_Rframe = lastResortGeneratorR;
                            computed_Gframe = lastResortGeneratorG;
                            computed_Bframe = lastResortGeneratorB;
                            success2 = true;
                        }
                    }
                }
            }


            if (success2)
            {
                // The final factors are the chosen codes divided by the maximum code.
                RgbScaleFactor result = new RgbScaleFactor(computed_Rframe / maxGrayscale,
                                                           computed_Gframe / maxGrayscale,
                                                           computed_Bframe / maxGrayscale);
                return result;
            }
            else
            {
                return null;
            }
        }
        
        /// <summary>
        /// Turns linear RGB in [0,1] into integer codes. Each channel is encoded with the source
        /// curve, scaled by 2^bits − 1 and rounded. Only 8 and 10 bits are accepted; any other
        /// depth, or a null array, returns null. Linear 0.2195 with the 2.2 power at 8 bits becomes
        /// code 128.
        /// </summary>
        public static ColorData_RGB[] GetRGBinfoFor(ColorData_RGB[] linearRGBinfo,
                                                   UserPickGamma sourceGamma,
                                                   int bitDepthPerColorChannel)
        {
            DBG.Assert((linearRGBinfo != null));
            DBG.Assert((bitDepthPerColorChannel == 8) || (bitDepthPerColorChannel == 10),
                "Either 8 or 10 bit per color channel is supported");
            if (linearRGBinfo != null && (bitDepthPerColorChannel == 8 || bitDepthPerColorChannel == 10))
            {
                double maxGrayscale = Math.Pow(2, bitDepthPerColorChannel) - 1;
                int totalDots = linearRGBinfo.Length;
                ColorData_RGB[] result = new ColorData_RGB[totalDots];
                for (int ii = 0; ii < totalDots; ++ii)
                {
                    result[ii] = new ColorData_RGB((int)Math.Round(ApplyGammaCorrection(linearRGBinfo[ii].R, sourceGamma) * maxGrayscale)
                                                , (int)Math.Round(ApplyGammaCorrection(linearRGBinfo[ii].G, sourceGamma) * maxGrayscale)
                                                , (int)Math.Round(ApplyGammaCorrection(linearRGBinfo[ii].B, sourceGamma) * maxGrayscale));
                }
                return result;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the linear RGB list of a predefined patch set from Module1 and encodes it with the
        /// overload above. Unsupported sets, and bit depths other than 8 or 10, return null.
        /// </summary>
        public static ColorData_RGB[] GetRGBinfoFor(ColorPatchSet colorPatchSet,
                                                    UserPickGamma sourceGamma,
                                                    int bitDepthPerColorChannel)
        {
            DBG.Assert((bitDepthPerColorChannel == 8) || (bitDepthPerColorChannel == 10),
                "Either 8 or 10 bit per color channel is supported");
            switch (bitDepthPerColorChannel)
            {
                case 8:
                case 10:
                {

                    ColorData_RGB[] linearRGBinfo = Module1.GetLinearRGBForColorPatchSet(colorPatchSet);
                    DBG.Assert((linearRGBinfo != null), "Color patch set not supported");

                    if (linearRGBinfo == null)
                    {
                        return null;
                    }
                    return GetRGBinfoFor(linearRGBinfo, sourceGamma, bitDepthPerColorChannel);
                }
                default:
                    return null;
            }

        }

        /// <summary>
        /// Builds extra RGB patches for an append option; option 0 returns null. The switches run
        /// on appendOption − 1, so each option selects the block written under the enum member
        /// whose underlying value is one lower. A block holds 256 greys, a 256-step ramp on one
        /// channel, or 1024 entries of greys followed by red, green and blue ramps, with steps of
        /// kk/255 from 0 to 1 inclusive. An index that matches no case yields an empty array.
        /// </summary>
        public static ColorData_RGB[] GetAppendixDataFor(UserPickDataAppendAndContstraintOption appendOption)
        {
            int provisionedArraySize = 0;
            ColorData_RGB[] addtionalRGBdata;


            if (appendOption != 0)
            {
                // Arithmetic on the enum's underlying integer; the cases are compared with this
                // shifted value.
                UserPickDataAppendAndContstraintOption appendIndex = appendOption - 1;
                switch (appendIndex)
                {
                    case UserPickDataAppendAndContstraintOption.APPEND_NONE:
                    case UserPickDataAppendAndContstraintOption.APPEND_NONE_WITH_GRAYS_CONSTRAINT:
                    case UserPickDataAppendAndContstraintOption.APPEND_GRAYS_WITH_GRAYS_CONSTRAINT:
                    case UserPickDataAppendAndContstraintOption.APPEND_REDS:
                    case UserPickDataAppendAndContstraintOption.APPEND_GREENS:
                    {
                        // 256 entries for each single-ramp block.
                        provisionedArraySize = 256;
                        break;
                    }
                    case UserPickDataAppendAndContstraintOption.APPEND_BLUES:
                    {
                        // Four 256-entry ramps for the combined block.
                        provisionedArraySize = 256 * 4;
                        break;
                    }
                }

                addtionalRGBdata = new ColorData_RGB[provisionedArraySize];
                switch (appendIndex)
                {
                    case UserPickDataAppendAndContstraintOption.APPEND_NONE:
                    case UserPickDataAppendAndContstraintOption.APPEND_NONE_WITH_GRAYS_CONSTRAINT:
                        {
                            // Grey ramp: equal channels from 0 to 1 in steps of 1/255.
                            for (int kk = 0; kk < provisionedArraySize; ++kk)
                            {
                                double normalValue = kk / 255.0;
                                addtionalRGBdata[kk] = new ColorData_RGB(normalValue, normalValue, normalValue);
                            }
                            break;
                        }
                    case UserPickDataAppendAndContstraintOption.APPEND_GRAYS_WITH_GRAYS_CONSTRAINT:
                        {
                            for (int kk = 0; kk < provisionedArraySize; ++kk)
                            {
                                // Ramp in the first channel only.
                                addtionalRGBdata[kk] = new ColorData_RGB(kk / 255.0, 0, 0);
                            }
                            break;
                        }
                    case UserPickDataAppendAndContstraintOption.APPEND_REDS:
                        {
                            for (int kk = 0; kk < provisionedArraySize; ++kk)
                            {
                                // Ramp in the second channel only.
                                addtionalRGBdata[kk] = new ColorData_RGB(0, kk / 255.0, 0);
                            }
                            break;
                        }
                    case UserPickDataAppendAndContstraintOption.APPEND_GREENS:
                        {
                            for (int kk = 0; kk < provisionedArraySize; ++kk)
                            {
                                // Ramp in the third channel only.
                                addtionalRGBdata[kk] = new ColorData_RGB(0, 0, kk / 255.0);
                            }
                            break;
                        }
                    case UserPickDataAppendAndContstraintOption.APPEND_BLUES:
                        {
                            // Combined block: greys at indices 0–255, the first-channel ramp at
                            // 256–511, the second at 512–767 and the third at 768–1023. Each
                            // sub-loop subtracts its start index, so every ramp again runs from 0
                            // to 1.
                            for (int kk = 0; kk < 256; ++kk)
                            {
                                double normalValue = kk / 255.0;
                                addtionalRGBdata[kk] = new ColorData_RGB(normalValue, normalValue, normalValue);
                            }
                            for (int kk = 256; kk < 512; ++kk)
                            {
                                addtionalRGBdata[kk] = new ColorData_RGB((kk - 256) / 255.0, 0, 0);
                            }
                            for (int kk = 512; kk < 768; ++kk)
                            {
                                addtionalRGBdata[kk] = new ColorData_RGB(0, (kk - 512) / 255.0, 0);
                            }
                            for (int kk = 768; kk < provisionedArraySize; ++kk)
                            {
                                addtionalRGBdata[kk] = new ColorData_RGB(0, 0, (kk - 768) / 255.0);
                            }
                            break;
                        }
                }
                return addtionalRGBdata;

            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Fills three caller-owned gamma LUTs of maxLUTvalue + 1 entries, so a grey ramp drives
        /// the panel at the white-point scale factors. Entry i is (factor × i / maxLUTvalue),
        /// encoded with the panel gamma and scaled back by maxLUTvalue. Returns false and leaves
        /// the arrays untouched for wrong array lengths, factors outside [0,1], or a custom or
        /// unknown panel gamma.
        /// </summary>
        public static Boolean GeneratePanelGCLUTsForWPC(RgbScaleFactor scaleFactorRGB
                                                        , UserPickCalibPanelGamma panel_gamma
                                                        , int maxLUTvalue
                                                        , ushort[] lut_Entry_R
                                                        , ushort[] lut_Entry_G
                                                        , ushort[] lut_Entry_B)
        {
            if (lut_Entry_R.Length == (maxLUTvalue+1)
                && lut_Entry_G.Length == (maxLUTvalue+1) 
                && lut_Entry_B.Length == (maxLUTvalue+1))
            {
                if (scaleFactorRGB.r <= 1 && scaleFactorRGB.r >= 0 &&
                    scaleFactorRGB.g <= 1 && scaleFactorRGB.g >= 0 &&
                    scaleFactorRGB.b <= 1 && scaleFactorRGB.b >= 0)
                {
                    if (panel_gamma != UserPickCalibPanelGamma.CUSTOM)
                    {
                        switch (panel_gamma)
                        {
                            case UserPickCalibPanelGamma.GAMMA_22:
                            case UserPickCalibPanelGamma.GAMMA_24:
                            case UserPickCalibPanelGamma.GAMMA_26:
                                {
                                    // Module1.ToUserPickGamma picks the transfer curve that
                                    // matches the panel setting.
                                    UserPickGamma gammaType = Module1.ToUserPickGamma(panel_gamma);

                                    ColorData_RGB[] nativeGrayscale = new ColorData_RGB[maxLUTvalue + 1];
                                    for (int idGrayscale = 0; idGrayscale <= maxLUTvalue; ++idGrayscale)
                                    {
                                        double mappedIndex = idGrayscale;
                                        // Linear ramp scaled per channel; the top entry equals the
                                        // scale factor itself.
                                        nativeGrayscale[idGrayscale] = new ColorData_RGB(scaleFactorRGB.r / (double)maxLUTvalue * mappedIndex,
                                                                                         scaleFactorRGB.g / (double)maxLUTvalue * mappedIndex,
                                                                                         scaleFactorRGB.b / (double)maxLUTvalue * mappedIndex);
                                    }

                                    ColorData_RGB[] gammaCorrectedNativeGrayscale = ApplyGammaCorrection(nativeGrayscale, gammaType);

                                    for (int ii = 0; ii <= maxLUTvalue; ++ii)
                                    {
                                        // Rounded to the nearest code. If the curve is the 2.2
                                        // power, factor 0.9 at entry 1023 of 1023 gives
                                        // 0.9^(1/2.2) ≈ 0.9532 and code 975.
                                        lut_Entry_R[ii] = (ushort)Math.Round(gammaCorrectedNativeGrayscale[ii].R * (double)maxLUTvalue);
                                        lut_Entry_G[ii] = (ushort)Math.Round(gammaCorrectedNativeGrayscale[ii].G * (double)maxLUTvalue);
                                        lut_Entry_B[ii] = (ushort)Math.Round(gammaCorrectedNativeGrayscale[ii].B * (double)maxLUTvalue);
                                    }
                                    return true;
                                }
                            default:
                                {
                                    DBG.Assert(false, "Unsupported Panel Gamma type");
                                    return false;
                                }
                        }

                    }
                    else
                    {
                        DBG.Assert(false, "Custom gamma type is not supported");
                        return false;
                    }
                }
                else
                {
                    DBG.Assert(false, "Invalid RGB scale factor");
                    return false;
                }
            }
            else
            {
                DBG.Assert(false, "The dimension of provided PGC LUTs to be filled in is incorrect");
                return false;
            }
        }

        /// <summary>
        /// Builds panel gamma LUTs that drive the three channels so every grey step hits the
        /// white's chromaticity at a target luminance set by the source and panel gammas. The
        /// measurements supply codes and XYZ per step, and the last one is taken as the brightest.
        /// Module1.ComputeTargetRgb proposes codes per channel, a top-down pass picks among
        /// candidate pairs by CIEDE2000, and an optional pass rewrites the darkest entries with the
        /// source curve and a linear blend. The LUT arrays must hold at least 2^LUT_bit_depth
        /// entries, the measurement array must not be empty, and the only return is true.
        /// </summary>
        public static Boolean GeneratePanelGCLUTsForGT(ColorMeasurement_RGBXYZ[] measurement_RGBXYZ
                                                    , UserPickGamma source_gamma
                                                    , UserPickCalibPanelGamma panel_gamma
                                                    , double custom_panel_gamma
                                                    , ColorData_XYZ nativeWP
                                                    , bool enableNativePreserving
                                                    , int panel_bit_depth
                                                    , int LUT_bit_depth
                                                    , ushort[] lut_Entry_R
                                                    , ushort[] lut_Entry_G
                                                    , ushort[] lut_Entry_B)
        {
            // These are counts, not maxima: 256 for an 8-bit panel, 1024 for a 10-bit LUT.
            int grayscaleMax = (int)Math.Pow(2, panel_bit_depth);
            int LUTSMax = (int)Math.Pow(2, LUT_bit_depth);
            int lastIndex = measurement_RGBXYZ.Length;

            double[] idParsedRegion = new double[lastIndex];
            double[] idIsolatedParsedRegion = new double[lastIndex];
            double[] predR = new double[lastIndex];
            double[] measuredX = new double[lastIndex];
            double[] measuredY = new double[lastIndex];
            double[] measuredZ = new double[lastIndex];

            for (int ii = 0; ii < lastIndex; ii++)
            {
                // The code and XYZ columns are split into separate arrays: idParsedRegion holds R
                // codes, idIsolatedParsedRegion G codes, and predR B codes.
                idParsedRegion[ii] = measurement_RGBXYZ[ii].R;
                idIsolatedParsedRegion[ii] = measurement_RGBXYZ[ii].G;
                predR[ii] = measurement_RGBXYZ[ii].B;
                measuredX[ii] = measurement_RGBXYZ[ii].X;
                measuredY[ii] = measurement_RGBXYZ[ii].Y;
                measuredZ[ii] = measurement_RGBXYZ[ii].Z;
            }

            // The last measurement is treated as the top of the ramp, and its largest code channel
            // is RGBColorMax.
            ColorMeasurement_RGBXYZ maxMeasurement = measurement_RGBXYZ[lastIndex - 1];
            double maxRGB, scalingFactorX, scalingFactorY, scalingFactorZ, maxGrayscale;
            double RGBColorMax =  Math.Max(maxMeasurement.R, Math.Max(maxMeasurement.G, maxMeasurement.B));

            maxMeasurement = measurement_RGBXYZ[lastIndex - 1];
            double dataMaxX = maxMeasurement.X;
            double dataMaxY = maxMeasurement.Y;
            double dataMaxZ = maxMeasurement.Z;

            // A channel already at RGBColorMax keeps its last code. Any other channel's last code
            // is moved up to the next LUT step, expressed in panel codes. For an 8-bit panel and a
            // 10-bit LUT, code 250 becomes (int)(250 × 1023/255) + 1 = 1003 LUT steps, about
            // 250.015 in panel codes.
            if (maxMeasurement.R == RGBColorMax)
            {
                maxRGB = idParsedRegion[lastIndex - 1];
            }
            else
            {
                scalingFactorX = LUTSMax - 1;
                maxGrayscale = grayscaleMax - 1;
                maxRGB = ((int)(idParsedRegion[lastIndex - 1] * (scalingFactorX / maxGrayscale)) + 1) * (maxGrayscale / scalingFactorX);
            }
            idParsedRegion[lastIndex - 1] = maxRGB;

            if (maxMeasurement.G == RGBColorMax)
            {
                maxRGB = idIsolatedParsedRegion[lastIndex - 1];
            }
            else
            {
                scalingFactorY = LUTSMax - 1;
                maxGrayscale = grayscaleMax - 1;
                maxRGB = ((int)(idIsolatedParsedRegion[lastIndex - 1] * (scalingFactorY / maxGrayscale)) + 1) * (maxGrayscale / scalingFactorY);
            }
            idIsolatedParsedRegion[lastIndex - 1] = maxRGB;

            if (maxMeasurement.B == RGBColorMax)
            {
                maxRGB = predR[lastIndex - 1];
            }
            else
            {
                scalingFactorZ = LUTSMax - 1;
                maxGrayscale = grayscaleMax - 1;
                maxRGB = ((int)(predR[lastIndex - 1]* (scalingFactorZ / maxGrayscale)) + 1) * (maxGrayscale / scalingFactorZ);
            }
            predR[lastIndex - 1] = maxRGB;

            // Target X, Y and Z for each LUT entry.
            double[] estXMax = new double[LUTSMax];
            double[] estIDMax = new double[LUTSMax];
            double[] prerMax = new double[LUTSMax];

            double maxLUTIndex = LUTSMax - 1;

            // RGBColorMax cancels out, so these are the source-decoded levels 31/255 and 40/255
            // expressed as LUT indices. With the 2.2 power and a 1024-entry LUT, idMaxOperation is
            // 10 and idMinOperation is 17; together they bound the blend region in the
            // native-preserving pass.
            int idMaxOperation = (int)Math.Round(ApplyInverseGammaCorrection(RGBColorMax * 31.0 / 255.0 / RGBColorMax, source_gamma) * maxLUTIndex);
            int idMinOperation = (int)Math.Round(ApplyInverseGammaCorrection(RGBColorMax * 40.0 / 255.0 / RGBColorMax, source_gamma) * maxLUTIndex);

            for (int ii = 0; ii < LUTSMax; ii++)
            {
                double regionID = ii / maxLUTIndex;
                double normalCalRegion;

                // Only the REC_709, PC_INTERNET and 2P2 source curves are used for the encode; any
                // other source curve is replaced by the 2.2 power.
                if (source_gamma == UserPickGamma.USER_PICK_GAMMA_REC_709 ||
                    source_gamma == UserPickGamma.USER_PICK_GAMMA_PC_INTERNET ||
                    source_gamma == UserPickGamma.USER_PICK_GAMMA_2P2)
                {
                    normalCalRegion = ApplyGammaCorrection(regionID, source_gamma);
                }
                else
                {
                    normalCalRegion = ApplyGammaCorrection(regionID, UserPickGamma.USER_PICK_GAMMA_2P2);
                }

                // The encoded value is then decoded with the panel gamma, giving the relative
                // luminance the panel should show at this entry. When both curves are the 2.2
                // power, the target is proportional to the index.
                if (panel_gamma != UserPickCalibPanelGamma.CUSTOM)
                {
                    switch (panel_gamma)
                    {
                        case UserPickCalibPanelGamma.GAMMA_22:
                        case UserPickCalibPanelGamma.GAMMA_24:
                        case UserPickCalibPanelGamma.GAMMA_26:
                            {
                                UserPickGamma gammaType = Module1.ToUserPickGamma(panel_gamma);
                                normalCalRegion = ApplyInverseGammaCorrection(normalCalRegion, gammaType);
                                break;
                            }
                        default:
                            {
                                normalCalRegion = ApplyInverseGammaCorrection(normalCalRegion, UserPickGamma.USER_PICK_GAMMA_2P2);
                                break;
                            }
                    }
                }
                else
                {
                    // A custom panel gamma goes through the three-argument overload, with
                    // custom_panel_gamma as the exponent.
                    normalCalRegion = ApplyInverseGammaCorrection(normalCalRegion, Module1.ToUserPickGamma(UserPickCalibPanelGamma.CUSTOM), custom_panel_gamma);
                }

                // The target Y scales the brightest measured Y. X and Z follow the brightest
                // measurement's X/Y and Z/Y, so every target has that measurement's chromaticity.
                estIDMax[ii] = normalCalRegion * dataMaxY;
                estXMax[ii] = estIDMax[ii] * (dataMaxX / dataMaxY);
                prerMax[ii] = estIDMax[ii] * (dataMaxZ / dataMaxY);
            }

            double[] outputR = new double[LUTSMax];
            double[] outputG = new double[LUTSMax];
            double[] outputB = new double[LUTSMax];

            double[] candidateValueR1 = new double[LUTSMax];
            double[] candidateValueG1 = new double[LUTSMax];
            double[] candidateValueB1 = new double[LUTSMax];
            double[] candidateValueR2 = new double[LUTSMax];
            double[] candidateValueG2 = new double[LUTSMax];
            double[] candidateValueB2 = new double[LUTSMax];

            int[] candidateCodeR1 = new int[LUTSMax];
            int[] candidateCodeG1 = new int[LUTSMax];
            int[] candidateCodeB1 = new int[LUTSMax];
            int[] candidateCodeR2 = new int[LUTSMax];
            int[] candidateCodeG2 = new int[LUTSMax];
            int[] candidateCodeB2 = new int[LUTSMax];

            // One call per channel pairs R codes with X, G with Y and B with Z, along with the
            // targets. Each call fills a rounded output plus two candidate codes and their values.
            Module1.ComputeTargetRgb(idParsedRegion, measuredX, estXMax, LUTSMax, grayscaleMax, 0.000001, RGBColorMax, outputR, candidateCodeR1, candidateCodeR2, candidateValueR1, candidateValueR2);
            Module1.ComputeTargetRgb(idIsolatedParsedRegion, measuredY, estIDMax, LUTSMax, grayscaleMax, 0.000001, RGBColorMax, outputG, candidateCodeG1, candidateCodeG2, candidateValueG1, candidateValueG2);
            Module1.ComputeTargetRgb(predR, measuredZ, prerMax, LUTSMax, grayscaleMax, 0.000001, RGBColorMax, outputB, candidateCodeB1, candidateCodeB2, candidateValueB1, candidateValueB2);
 
            // The initial LUT comes from ComputeTargetRgb's outputs; the next pass may replace
            // entries.
            for (int ii = 0; ii < LUTSMax; ii++)
            {
                lut_Entry_R[ii] = (ushort)Math.Round(outputR[ii]);
                lut_Entry_G[ii] = (ushort)Math.Round(outputG[ii]);
                lut_Entry_B[ii] = (ushort)Math.Round(outputB[ii]);
            }

            double localMinimum, estLAB_SRC2;
            // From the top entry down, all eight combinations of first and second candidates are
            // tried: bit 4 of kk chooses red's second candidate, bit 2 green's and bit 1 blue's.
            // The candidate values stand in as X, Y and Z, and the combination with the lowest
            // DE00 to the target wins. If none is below 100, the initial entry stays.
            for (int ii = LUTSMax - 1; ii >= 0; ii--)
            {
                // The brightest measurement's XYZ is the Lab reference for both the target and the
                // candidates.
                ColorData_XYZ srcXYZ = new ColorData_XYZ(dataMaxX, dataMaxY, dataMaxZ);

                ColorData_XYZ targetXYZ = new ColorData_XYZ(estXMax[ii], estIDMax[ii], prerMax[ii]);
                ColorData_Lab finalLAB_TGT = ConvertXYZ2Lab(srcXYZ, targetXYZ);

                localMinimum = 100;
                for (int kk = 0; kk < 8; kk++)
                {
                    bool useSecondR = (kk & 4) != 0;
                    bool useSecondG = (kk & 2) != 0;
                    bool useSecondB = (kk & 1) != 0;

                    targetXYZ = new ColorData_XYZ(useSecondR ? candidateValueR2[ii] : candidateValueR1[ii],
                                                  useSecondG ? candidateValueG2[ii] : candidateValueG1[ii],
                                                  useSecondB ? candidateValueB2[ii] : candidateValueB1[ii]);
                    estLAB_SRC2 = ComputeDE00(ConvertXYZ2Lab(srcXYZ, targetXYZ), finalLAB_TGT, false);
                    if (estLAB_SRC2 < localMinimum)
                    {
                        lut_Entry_R[ii] = (ushort)(useSecondR ? candidateCodeR2[ii] : candidateCodeR1[ii]);
                        lut_Entry_G[ii] = (ushort)(useSecondG ? candidateCodeG2[ii] : candidateCodeG1[ii]);
                        lut_Entry_B[ii] = (ushort)(useSecondB ? candidateCodeB2[ii] : candidateCodeB1[ii]);
                        localMinimum = estLAB_SRC2;
                    }
                }
            }


            // Range of data under IDMin will be continuously generated
            ushort readData;
            // Native-preserving pass. Entries below idMaxOperation get the plain source-curve ramp
            // in all three channels. Entries from idMaxOperation to idMinOperation − 1 blend
            // linearly between entry idMaxOperation − 1 and entry idMinOperation. The blend relies
            // on the ascending loop having already rewritten entry idMaxOperation − 1, while entry
            // idMinOperation still holds the search result.
            if (enableNativePreserving)
            {
                for (int ii = 0; ii < idMinOperation; ii++)
                {
                    if (ii < idMaxOperation)
                    {
                        // The same value goes to R, G and B: at index i, the source-encoded
                        // i/maxLUTIndex times maxLUTIndex, rounded.
                        double outputOperation = ApplyGammaCorrection(ii / maxLUTIndex, source_gamma) * maxLUTIndex;
                        readData = (ushort)Math.Round(outputOperation);
                        lut_Entry_R[ii] = readData;
                        lut_Entry_G[ii] = readData;
                        lut_Entry_B[ii] = readData;
                    }
                    else
                    {
                        double idOperation1 = (idMaxOperation - 1);
                        double idOperation2 = (idMinOperation);
                        double comparingField1 = lut_Entry_R[(int)idOperation1];
                        double comparingField2 = lut_Entry_R[(int)idOperation2];


                        byte hyperSpace;
                        // hyperSpace only records, for the assert, whether the blend runs upward;
                        // it does not change the values written.
                        if (comparingField1 < comparingField2)
                        {
                            hyperSpace = 1;
                        }
                        else
                        {
                            hyperSpace = 0;
                        }
                        DBG.Assert(hyperSpace!= 0, "PGC LUT values are expected to be monotonically increasing");

                        // Position in the blend: with idMaxOperation 10 and idMinOperation 17,
                        // index 10 is 1/8 of the way from entry 9 to entry 17.
                        double valueOperation = ii - (idOperation1);
                        double unitOperation = idOperation2 - (idOperation1);

                        // Picks lines and packs data, generates new intensity grayscale indices between [idMaxOperation-1] and [idMinOperation].
                        readData = (ushort)Math.Round((comparingField2 - comparingField1) * valueOperation / unitOperation + comparingField1);
                        lut_Entry_R[ii] = readData;

                        // Green and blue repeat the same blend with their own end values.
                        comparingField1 = lut_Entry_G[(int)idOperation1];
                        comparingField2 = lut_Entry_G[(int)idOperation2];
                        if (comparingField1 < comparingField2)
                        {
                            hyperSpace = 1;
                        }
                        else
                        {
                            hyperSpace = 0;
                        }
                        DBG.Assert(hyperSpace != 0, "PGC LUT values are expected to be monotonically increasing");

                        readData = (ushort)Math.Round((comparingField2 - comparingField1) * valueOperation / unitOperation + comparingField1);
                        lut_Entry_G[ii] = readData;

                        comparingField1 = lut_Entry_B[(int)idOperation1];
                        comparingField2 = lut_Entry_B[(int)idOperation2];
                        if (comparingField1 < comparingField2)
                        {
                            hyperSpace = 1;
                        }
                        else
                        {
                            hyperSpace = 0;
                        }
                        DBG.Assert(hyperSpace != 0, "PGC LUT values are expected to be monotonically increasing");

                        readData = (ushort)Math.Round((comparingField2 - comparingField1) * valueOperation / unitOperation + comparingField1);

                        lut_Entry_B[ii] = readData;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Wraps PredictXYZandDE00InfoFor and returns its predictions keyed by input colour. It
        /// uses ColorData_RGB_EqualityComparer so equal-valued colours match. A repeated colour in
        /// predictionColorSet makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public static Dictionary<ColorData_RGB, XYZandDE00Prediction> PredictXYZandDE00InfoFromGamutMapLUT(
                                                                ColorData_RGB[] predictionColorSet,
                                                                Gamut targetGamut,
                                                                ColorData_xy[] customGamutRGBprimaries,
                                                                ColorData_xy targetWP,
                                                                UserPickGamma sourceGamma,
                                                                int bitDepthPerColorChannel,
                                                                GamutMapLUTEntry[] correctionGMLUT,
                                                                ColorData_RGB[] referenceLinearRGB,
                                                                ColorData_XYZ[] measuredXYZ,
                                                                uint polyOrderPanelPCC)
        {
            ColorPredictionAndDE00[] resultPredictionDE00 = PredictXYZandDE00InfoFor(predictionColorSet,
                                                    targetGamut,
                                                    customGamutRGBprimaries,
                                                    targetWP,
                                                    sourceGamma,
                                                    bitDepthPerColorChannel,
                                                    correctionGMLUT,
                                                    referenceLinearRGB,
                                                    measuredXYZ,
                                                    polyOrderPanelPCC);
            if (resultPredictionDE00 == null)
            {
                return null;
            }

            Dictionary<ColorData_RGB, XYZandDE00Prediction> resultList = new Dictionary<ColorData_RGB, XYZandDE00Prediction>(new ColorData_RGB_EqualityComparer());

            for (int ii = 0; ii < resultPredictionDE00.Length; ++ii)
            {
                ColorPredictionAndDE00 currPtr = resultPredictionDE00[ii];
                // Predictions line up with predictionColorSet by index.
                resultList.Add(predictionColorSet[ii], new XYZandDE00Prediction(new ColorData_XYZ(currPtr.predictedXYZ), currPtr.predictedDE00));
            }
            return resultList;
        }

        /// <summary>
        /// Predicts how a panel shows each validation colour through a gamut map LUT, and how far
        /// that lands from the target. Codes are decoded, sent through the LUT, and mapped to XYZ
        /// by a polynomial panel model fitted on reference RGB and measured XYZ. The target is the
        /// ideal XYZ from the target gamut adapted to the target white. Both are put on a white of
        /// Y = 1 and compared in CIEDE2000. Reference and measured arrays must match in length;
        /// null also comes back for an out-of-range white or an empty set.
        /// </summary>
        public static ColorPredictionAndDE00[] PredictXYZandDE00InfoFor(
                                                            ColorData_RGB[] validationColorSet,
                                                            Gamut targetGamut,
                                                            ColorData_xy[] customGamutRGBprimaries,
                                                            ColorData_xy targetWP,
                                                            UserPickGamma sourceGamma,
                                                            int bitDepthPerColorChannel,
                                                            GamutMapLUTEntry[] correctionGMLUT,
                                                            ColorData_RGB[] referenceLinearRGB,
                                                            ColorData_XYZ[] measuredXYZ,
                                                            uint polyOrderPanelPCC)
        {
            if (referenceLinearRGB.Length != measuredXYZ.Length)
            {
                DBG.Assert(false, "Dimension mismatching");
                return null;
            }

            if (targetWP.x > 0 && targetWP.x < 1 && targetWP.y > 0 && targetWP.y < 1)
            {
                if (validationColorSet != null && validationColorSet.Length > 0)
                {
                    int controlWhiteIndex = 0;
                    double maxGrayscale = Math.Pow(2, bitDepthPerColorChannel) - 1;
                    double[,] predictionMapped = new double[validationColorSet.Length, 3];
                    int numOfInputPoints = validationColorSet.Length;
                    ColorData_RGB[] inGamutColorSet = new ColorData_RGB[numOfInputPoints];
                    for (int ii = 0; ii < numOfInputPoints; ++ii)
                    {
                        // Source codes to linear RGB in [0,1].
                        inGamutColorSet[ii] = new ColorData_RGB(ApplyInverseGammaCorrection(validationColorSet[ii].R / maxGrayscale, sourceGamma),
                                                                  ApplyInverseGammaCorrection(validationColorSet[ii].G / maxGrayscale, sourceGamma),
                                                                  ApplyInverseGammaCorrection(validationColorSet[ii].B / maxGrayscale, sourceGamma));

                        // The LUT is addressed in units where 1.0 is 4096, so linear values are
                        // scaled, rounded, looked up or interpolated, and divided back.
                        ColorData_RGB mappedRGB = PredictMappingOuputOfGamutMapLUT(correctionGMLUT
                                                                                 , new ColorData_RGB(Math.Round(inGamutColorSet[ii].R * 4096.0)
                                                                                                   , Math.Round(inGamutColorSet[ii].G * 4096.0)
                                                                                                   , Math.Round(inGamutColorSet[ii].B * 4096.0)));

                        predictionMapped[ii, 0] = (double)mappedRGB.R / 4096.0;
                        predictionMapped[ii, 1] = (double)mappedRGB.G / 4096.0;
                        predictionMapped[ii, 2] = (double)mappedRGB.B / 4096.0;

                    }

                    // Index of the reference white (1,1,1); it stays 0 if none is present.
                    for (int kk = 0; kk < referenceLinearRGB.Length; ++kk)
                    {
                        ColorData_RGB currRef = referenceLinearRGB[kk];
                        if (currRef.R == 1 && currRef.G == 1 && currRef.B == 1)
                        {
                            controlWhiteIndex = kk;
                            break;
                        }
                    }
                    double WPtargetY = measuredXYZ[controlWhiteIndex].Y;

                    // Measurements are divided by the white's Y, so the panel model works on a
                    // white of Y = 1.
                    ColorData_XYZ[] normalized_XYZmeasure = NormalizeXYZ(measuredXYZ, 1.0, WPtargetY);

                    List<ColorData_RGB> extraPolatedRef = new List<ColorData_RGB>();
                    List<ColorData_XYZ> extraPolatedXYZ = new List<ColorData_XYZ>();

                    for (int kk = 0; kk < referenceLinearRGB.GetLength(0); ++kk)
                    {
                        ColorData_RGB currRef = referenceLinearRGB[kk];
                        double refValueR = currRef.R;
                        double refValueG = currRef.G;
                        double refValueB = currRef.B;

                        if ((refValueR == 1.0 && refValueG == 0.0 && refValueB == 0.0) ||
                            (refValueR == 0.0 && refValueG == 1.0 && refValueB == 0.0) ||
                            (refValueR == 0.0 && refValueG == 0.0 && refValueB == 1.0) ||
                            (refValueR == 1.0 && refValueG == 1.0 && refValueB == 1.0))
                        {
                            extraPolatedRef.Add(new ColorData_RGB(currRef));
                            extraPolatedXYZ.Add(new ColorData_XYZ(normalized_XYZmeasure[kk]));
                        }
                    }

                    int totalDataPoints = extraPolatedRef.Count + referenceLinearRGB.Length;
                    double[,] normalized_predictionRGB = new double[totalDataPoints, 3];
                    double[,] normalized_predictionXYZ = new double[totalDataPoints, 3];
                    for (int kk = 0; kk < totalDataPoints; ++kk)
                    {
                        if (kk < referenceLinearRGB.Length)
                        {
                            normalized_predictionRGB[kk, 0] = referenceLinearRGB[kk].R;
                            normalized_predictionRGB[kk, 1] = referenceLinearRGB[kk].G;
                            normalized_predictionRGB[kk, 2] = referenceLinearRGB[kk].B;
                            normalized_predictionXYZ[kk, 0] = normalized_XYZmeasure[kk].X;
                            normalized_predictionXYZ[kk, 1] = normalized_XYZmeasure[kk].Y;
                            normalized_predictionXYZ[kk, 2] = normalized_XYZmeasure[kk].Z;
                        }
                        else
                        {
                            int uu = kk - referenceLinearRGB.Length;
                            normalized_predictionRGB[kk, 0] = extraPolatedRef[uu].R;
                            normalized_predictionRGB[kk, 1] = extraPolatedRef[uu].G;
                            normalized_predictionRGB[kk, 2] = extraPolatedRef[uu].B;
                            normalized_predictionXYZ[kk, 0] = extraPolatedXYZ[uu].X;
                            normalized_predictionXYZ[kk, 1] = extraPolatedXYZ[uu].Y;
                            normalized_predictionXYZ[kk, 2] = extraPolatedXYZ[uu].Z;
                        }
                    }
                    double[,] panelPCC = GeneratePCCmatrix((int)polyOrderPanelPCC, normalized_predictionRGB, normalized_predictionXYZ);
                    double[,] normalized_XYZFloatpoint = NumericalUtils.MultiplyMatrices(GetPolynomialStructure((int)polyOrderPanelPCC, predictionMapped), NumericalUtils.TransposeMatrix(panelPCC));

                    for (int ii = 0; ii < normalized_XYZFloatpoint.GetLength(0); ++ii)
                    {
                        for (int jj = 0; jj < normalized_XYZFloatpoint.GetLength(1); ++jj)
                        {
                            normalized_XYZFloatpoint[ii, jj] = Math.Max(normalized_XYZFloatpoint[ii, jj], 0.0);
                        }
                    }

                    ColorData_XYZ[] predictionXYZ = NumericalUtils.ScaleMatrix(normalized_XYZFloatpoint, WPtargetY).ConvertToXYZ();

                    ConversionCoeffsRGBXYZ convCoeffs;
                    if (targetGamut == Gamut.CUSTOM)
                    {
                        convCoeffs = ComputeConversionCoeffsForCustomGamut(customGamutRGBprimaries, targetWP);
                    }
                    else
                    {
                        convCoeffs = GetConversionCoeffs(targetGamut);
                    }
                    double[,] predictedRGBfromXYZ = NumericalUtils.TransposeMatrix(NumericalUtils.MultiplyMatrices(AdaptConversionCoeffsToWhitePoint(targetWP, convCoeffs).RGBtoXYZ_3x3
                                                        , NumericalUtils.TransposeMatrix(Module1.ToArray2D(inGamutColorSet))));

                    int maxGrayscaleIndex = controlWhiteIndex;
                    for (int ii = 0; ii < validationColorSet.Length; ++ii)
                    {
                        ColorData_RGB currRef = validationColorSet[ii];
                        if (currRef.R == maxGrayscale && currRef.G == maxGrayscale && currRef.B == maxGrayscale)
                        {
                            maxGrayscaleIndex = ii;
                            break;
                        }
                    }

                    ColorData_XYZ referenceXYZ = new ColorData_XYZ(predictedRGBfromXYZ[maxGrayscaleIndex, 0],
                                                                    predictedRGBfromXYZ[maxGrayscaleIndex, 1],
                                                                    predictedRGBfromXYZ[maxGrayscaleIndex, 2]);

                    double predictionViaLUTMaxY = normalized_XYZFloatpoint[maxGrayscaleIndex, 1];

                    int njIndex = validationColorSet.Length;
                    ColorPredictionAndDE00[] result = new ColorPredictionAndDE00[njIndex];

                    for (int ll = 0; ll < njIndex; ++ll)
                    {
                        ColorData_XYZ xyzData_SRC = new ColorData_XYZ(predictedRGBfromXYZ[ll, 0],
                                                                       predictedRGBfromXYZ[ll, 1],
                                                                       predictedRGBfromXYZ[ll, 2]);

                        ColorData_XYZ xyzData_TGT = new ColorData_XYZ(normalized_XYZFloatpoint[ll, 0] / predictionViaLUTMaxY,
                                                                       normalized_XYZFloatpoint[ll, 1] / predictionViaLUTMaxY,
                                                                       normalized_XYZFloatpoint[ll, 2] / predictionViaLUTMaxY);

                        ColorData_Lab labData_SRC = ConvertXYZ2Lab(referenceXYZ, xyzData_SRC);
                        ColorData_Lab labdata_TGT = ConvertXYZ2Lab(referenceXYZ, xyzData_TGT);
                        result[ll] = new ColorPredictionAndDE00(validationColorSet[ll]);
                        result[ll].predictedXYZ = new ColorData_XYZ(predictionXYZ[ll]);
                        result[ll].predictedDE00 = ComputeDE00(labData_SRC, labdata_TGT, false);

                    }
                    return result;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                DBG.Assert(false, "CIE chromaticity values should be within (0,1)");
                return null;
            }
        }

        public static ColorData_RGB PredictMappingOuputOfGamutMapLUT(GamutMapLUTEntry[] gamutMapLUT,
                                                                    ColorData_RGB inputRGB)
        {
            ColorData_RGB mappedColor = Module1.FindOutputRGB(gamutMapLUT, inputRGB);
            if (mappedColor != null)
            {
                return mappedColor;
            }

            int KK = (int)Math.Round(Math.Pow((double)gamutMapLUT.Length, 0.33333333333333331483));
            double margainR = 0, margainR2 = 0, margainG = 0, margainG2 = 0, margainB = 0, margainB2 = 0;
            int ii;

            ColorData_RGB[] inRGBvalues = Module1.GetInputRGB(gamutMapLUT);

            double[] regions = new double[KK];
            int region_KK;
            for (region_KK = 0; region_KK < KK; ++region_KK)
            {
                regions[region_KK] = inRGBvalues[region_KK].R;
            }

            int finishPoint = KK - 1;
            for (ii = 0; ii < KK; ++ii)
            {
                if (ii == finishPoint)
                {
                    double currentRed = regions[ii];

                    if (inputRGB.R >= currentRed)
                    {
                        margainR = regions[ii - 1];
                        margainR2 = currentRed;
                    }
                    if (inputRGB.G >= currentRed)
                    {
                        margainG = regions[ii - 1];
                        margainG2 = currentRed;
                    }
                    if (inputRGB.B >= currentRed)
                    {
                        margainB = regions[ii - 1];
                        margainB2 = currentRed;
                    }
                }
                else
                {
                    double currentRed = regions[ii];
                    if (inputRGB.R >= currentRed)
                    {
                        double previousRed = regions[ii + 1];
                        if (inputRGB.R < previousRed)
                        {
                            margainR = currentRed;
                            margainR2 = previousRed;
                        }
                    }
                    if (inputRGB.G >= currentRed)
                    {
                        double previousRed = regions[ii + 1];
                        if (inputRGB.G < previousRed)
                        {
                            margainG = currentRed;
                            margainG2 = previousRed;
                        }
                    }
                    if (inputRGB.B >= currentRed)
                    {
                        double previousRed = regions[ii + 1];
                        if (inputRGB.B < previousRed)
                        {
                            margainB = currentRed;
                            margainB2 = previousRed;
                        }
                    }

                }
            }

            // Position of the input within the enclosing LUT cell
            double fractionR = (inputRGB.R - margainR) / (margainR2 - margainR);
            double fractionG = (inputRGB.G - margainG) / (margainG2 - margainG);
            double fractionB = (inputRGB.B - margainB) / (margainB2 - margainB);

            double[] vertexIn = new double[] { inputRGB.R, inputRGB.G, inputRGB.B };
            double[] vertexLow = new double[] { margainR, margainG, margainB };
            double[] vertexHigh = new double[] { margainR2, margainG2, margainB2 };
            double[] vertexFirst, vertexSecond;

            // Select the tetrahedron of the cell that contains the input
            if (fractionR >= fractionG && fractionG >= fractionB)
            {
                vertexFirst = new double[] { margainR2, margainG, margainB };
                vertexSecond = new double[] { margainR2, margainG2, margainB };
            }
            else if (fractionR >= fractionB && fractionB >= fractionG)
            {
                vertexFirst = new double[] { margainR2, margainG, margainB };
                vertexSecond = new double[] { margainR2, margainG, margainB2 };
            }
            else if (fractionB >= fractionR && fractionR >= fractionG)
            {
                vertexFirst = new double[] { margainR, margainG, margainB2 };
                vertexSecond = new double[] { margainR2, margainG, margainB2 };
            }
            else if (fractionG >= fractionR && fractionR >= fractionB)
            {
                vertexFirst = new double[] { margainR, margainG2, margainB };
                vertexSecond = new double[] { margainR2, margainG2, margainB };
            }
            else if (fractionG >= fractionB && fractionB >= fractionR)
            {
                vertexFirst = new double[] { margainR, margainG2, margainB };
                vertexSecond = new double[] { margainR, margainG2, margainB2 };
            }
            else if (fractionB >= fractionG && fractionG >= fractionR)
            {
                vertexFirst = new double[] { margainR, margainG, margainB2 };
                vertexSecond = new double[] { margainR, margainG2, margainB2 };
            }
            else
            {
                DBG.Assert(false, "Invalid case");
                return null;
            }

            double[,] matrixTotal = new double[,] { { 1, 1, 1, 1 },
                                                    { vertexLow[0], vertexFirst[0], vertexSecond[0], vertexHigh[0] },
                                                    { vertexLow[1], vertexFirst[1], vertexSecond[1], vertexHigh[1] },
                                                    { vertexLow[2], vertexFirst[2], vertexSecond[2], vertexHigh[2] } };

            double[,] matrixOppositeLow = new double[,] { { 1, 1, 1, 1 },
                                                          { vertexIn[0], vertexFirst[0], vertexSecond[0], vertexHigh[0] },
                                                          { vertexIn[1], vertexFirst[1], vertexSecond[1], vertexHigh[1] },
                                                          { vertexIn[2], vertexFirst[2], vertexSecond[2], vertexHigh[2] } };

            double[,] matrixOppositeFirst = new double[,] { { 1, 1, 1, 1 },
                                                            { vertexIn[0], vertexLow[0], vertexSecond[0], vertexHigh[0] },
                                                            { vertexIn[1], vertexLow[1], vertexSecond[1], vertexHigh[1] },
                                                            { vertexIn[2], vertexLow[2], vertexSecond[2], vertexHigh[2] } };

            double[,] matrixOppositeSecond = new double[,] { { 1, 1, 1, 1 },
                                                             { vertexIn[0], vertexLow[0], vertexFirst[0], vertexHigh[0] },
                                                             { vertexIn[1], vertexLow[1], vertexFirst[1], vertexHigh[1] },
                                                             { vertexIn[2], vertexLow[2], vertexFirst[2], vertexHigh[2] } };

            double[,] matrixOppositeHigh = new double[,] { { 1, 1, 1, 1 },
                                                           { vertexIn[0], vertexLow[0], vertexFirst[0], vertexSecond[0] },
                                                           { vertexIn[1], vertexLow[1], vertexFirst[1], vertexSecond[1] },
                                                           { vertexIn[2], vertexLow[2], vertexFirst[2], vertexSecond[2] } };

            double volumeTotal = Math.Abs(NumericalUtils.GetMatrixDeterminant(matrixTotal)) / 6.0;
            double volumeOppositeLow = Math.Abs(NumericalUtils.GetMatrixDeterminant(matrixOppositeLow)) / 6.0;
            double volumeOppositeFirst = Math.Abs(NumericalUtils.GetMatrixDeterminant(matrixOppositeFirst)) / 6.0;
            double volumeOppositeSecond = Math.Abs(NumericalUtils.GetMatrixDeterminant(matrixOppositeSecond)) / 6.0;
            double volumeOppositeHigh = Math.Abs(NumericalUtils.GetMatrixDeterminant(matrixOppositeHigh)) / 6.0;

            ColorData_RGB outputLow = Module1.FindOutputRGB(gamutMapLUT, new ColorData_RGB(vertexLow[0], vertexLow[1], vertexLow[2]));
            ColorData_RGB outputFirst = Module1.FindOutputRGB(gamutMapLUT, new ColorData_RGB(vertexFirst[0], vertexFirst[1], vertexFirst[2]));
            ColorData_RGB outputSecond = Module1.FindOutputRGB(gamutMapLUT, new ColorData_RGB(vertexSecond[0], vertexSecond[1], vertexSecond[2]));
            ColorData_RGB outputHigh = Module1.FindOutputRGB(gamutMapLUT, new ColorData_RGB(vertexHigh[0], vertexHigh[1], vertexHigh[2]));

            double weightFirst = volumeOppositeFirst / volumeTotal;
            double weightLow = volumeOppositeLow / volumeTotal;
            double weightSecond = volumeOppositeSecond / volumeTotal;
            double weightHigh = volumeOppositeHigh / volumeTotal;

            double mappedR = Math.Round(outputLow.R * weightLow + outputFirst.R * weightFirst + outputSecond.R * weightSecond + outputHigh.R * weightHigh);
            double mappedG = Math.Round(outputLow.G * weightLow + outputFirst.G * weightFirst + outputSecond.G * weightSecond + outputHigh.G * weightHigh);
            double mappedB = Math.Round(outputLow.B * weightLow + outputFirst.B * weightFirst + outputSecond.B * weightSecond + outputHigh.B * weightHigh);

            return new ColorData_RGB(mappedR, mappedG, mappedB);
        }
        
        public static Dictionary<ColorData_RGB, double> ComputeDE00ForMeasuredRGBW(Gamut targetGamut
                                                                                 , ColorData_xy targetWP
                                                                                 , Dictionary<ColorData_RGB, ColorData_XYZ> measuredRGBW)
        {
            if (measuredRGBW[new ColorData_RGB(1, 0, 0)] != null &&
                measuredRGBW[new ColorData_RGB(0, 1, 0)] != null &&
                measuredRGBW[new ColorData_RGB(0, 0, 1)] != null &&
                measuredRGBW[new ColorData_RGB(1, 1, 1)] != null)
            {
                if (targetWP.x > 0 && targetWP.x < 1 && targetWP.y > 0 && targetWP.y < 1)
                {
                    Dictionary<ColorData_RGB, double> resultList = new Dictionary<ColorData_RGB, double>(new ColorData_RGB_EqualityComparer());

                    double YmaxMeasured = measuredRGBW[new ColorData_RGB(1, 1, 1)].Y;
                    if (YmaxMeasured < 100.0)
                    {
                        return resultList;
                    }

                    ConversionCoeffsRGBXYZ convCoeffs = AdaptConversionCoeffsToWhitePoint(targetWP, GetConversionCoeffs(targetGamut));
                    ColorData_RGB[] signalRGB = new ColorData_RGB[4];
                    signalRGB[0] = new ColorData_RGB(1, 0, 0);
                    signalRGB[1] = new ColorData_RGB(0, 1, 0);
                    signalRGB[2] = new ColorData_RGB(0, 0, 1);
                    signalRGB[3] = new ColorData_RGB(1, 1, 1);
                    ColorData_XYZ[] theoreticalXYZ = ConvertRGB2XYZ(signalRGB, convCoeffs);

                    ColorData_XYZ WP_XYZ = ConvertCIExy2XYZ(targetWP);

                    for (int ii = 0; ii < 4; ++ii)
                    {
                        ColorData_XYZ measuredXYZ_normalizedPerWhite = measuredRGBW[signalRGB[ii]];
                        ColorData_XYZ normalized_XYZ = new ColorData_XYZ(measuredXYZ_normalizedPerWhite.X / YmaxMeasured,
                                                                         measuredXYZ_normalizedPerWhite.Y / YmaxMeasured,
                                                                         measuredXYZ_normalizedPerWhite.Z / YmaxMeasured);
                        ColorData_XYZ normalized_ITP = theoreticalXYZ[ii];
                        ColorData_Lab labData_SRC = ConvertXYZ2Lab(WP_XYZ, normalized_ITP);
                        ColorData_Lab labdata_TGT = ConvertXYZ2Lab(WP_XYZ, normalized_XYZ);
                        resultList[signalRGB[ii]] = ComputeDE00(labData_SRC, labdata_TGT, false);
                    }
                    return resultList;
                }
                else
                {
                    DBG.Assert(false, "CIE chromaticity values should be within (0,1)");
                    return null;
                }
            }
            else
            {
                DBG.Assert(false, "XYZ measurement for R/G/B/W not provided");
                return null;
            }
        }

        public static Dictionary<ColorData_RGB, double> ComputeDE00ForMeasuredColors(Dictionary<ColorData_RGB, ColorData_XYZ> measuredColors
                                                                                    , Gamut targetGamut
                                                                                    , ColorData_xy targetWP
                                                                                    , UserPickGamma sourceGamma
                                                                                    , int bitDepthPerColorChannel)
        {
            if (targetWP.x > 0 && targetWP.x < 1 && targetWP.y > 0 && targetWP.y < 1)
            {
                double maxGrayscale = Math.Pow(2, bitDepthPerColorChannel) - 1;
                if (measuredColors[new ColorData_RGB(maxGrayscale, maxGrayscale, maxGrayscale)] == null)
                {
                    return null;
                }

                Dictionary<ColorData_RGB, double> resultList = new Dictionary<ColorData_RGB, double>(new ColorData_RGB_EqualityComparer());

                double YmaxMeasured = measuredColors[new ColorData_RGB(maxGrayscale, maxGrayscale, maxGrayscale)].Y;
                if (YmaxMeasured < 100.0)
                {
                    return resultList;
                }

                int measuredSize = measuredColors.Count;
                ColorData_RGB[] rawInputRGB = new ColorData_RGB[measuredSize];
                ColorData_RGB[] linearizedInputRGB = new ColorData_RGB[measuredSize];
                ColorData_XYZ[] normalized_XYZ = new ColorData_XYZ[measuredSize];

                int kk = 0;

                foreach (KeyValuePair<ColorData_RGB, ColorData_XYZ> currentEntry in measuredColors)
                {
                    rawInputRGB[kk] = currentEntry.Key;
                    linearizedInputRGB[kk] = new ColorData_RGB(ApplyInverseGammaCorrection(rawInputRGB[kk].R / maxGrayscale, sourceGamma),
                                                                 ApplyInverseGammaCorrection(rawInputRGB[kk].G / maxGrayscale, sourceGamma),
                                                                 ApplyInverseGammaCorrection(rawInputRGB[kk].B / maxGrayscale, sourceGamma));

                    ColorData_XYZ measuredXYZ_normalizedPerWhite = currentEntry.Value;
                    normalized_XYZ[kk] = new ColorData_XYZ(measuredXYZ_normalizedPerWhite.X / YmaxMeasured,
                                                         measuredXYZ_normalizedPerWhite.Y / YmaxMeasured,
                                                         measuredXYZ_normalizedPerWhite.Z / YmaxMeasured);
                    kk = kk + 1;
                }

                ConversionCoeffsRGBXYZ convCoeffs = AdaptConversionCoeffsToWhitePoint(targetWP, GetConversionCoeffs(targetGamut));

                ColorData_XYZ[] computed_XYZ = ConvertRGB2XYZ(linearizedInputRGB, convCoeffs);

                ColorData_XYZ WP_XYZ = ConvertCIExy2XYZ(targetWP);

                for (int ii = 0; ii < measuredSize; ++ii)
                {

                    ColorData_XYZ normalized_ITP = computed_XYZ[ii];
                    ColorData_Lab labData_SRC = ConvertXYZ2Lab(WP_XYZ, normalized_ITP);
                    ColorData_Lab labdata_TGT = ConvertXYZ2Lab(WP_XYZ, normalized_XYZ[ii]);

                    resultList[rawInputRGB[ii]] = ComputeDE00(labData_SRC, labdata_TGT, false);
                }
                return resultList;
            }
            else
            {
                DBG.Assert(false, "CIE chromaticity values should be within (0,1)");
                return null;
            }
        }

        public static double[] ComputeToneMappedLuminance(ColorData_XYZ[] inXYZdata, double[,] toneMappingLUT)
        {
            if (inXYZdata != null && toneMappingLUT != null)
            {
                int numOfMappingComponents = toneMappingLUT.GetLength(0);
                int numOfInputComponents = inXYZdata.Length;
                double[] result = new double[numOfInputComponents];
                double[] lumninanceHolder = new double[numOfInputComponents];

                for (int ii = 0; ii < numOfInputComponents; ++ii)
                {
                    double inputI = inXYZdata[ii].Y;

                    for (int jj = 0; jj < numOfMappingComponents; ++jj)
                    {
                        if (inputI <= toneMappingLUT[jj, 0])
                        {
                            if (jj == 0)
                            {
                                result[ii] = toneMappingLUT[0, 1];
                                break;
                            }
                            else
                            {
                                int earlierIndex = jj - 1;
                                lumninanceHolder[ii] = NumericalUtils.GetLinearlyInterpolatedYcoordinate(new CartesianPoint2D(
                                                                                        Math.Log10(toneMappingLUT[earlierIndex, 0] + double.Epsilon),
                                                                                        Math.Log10(toneMappingLUT[earlierIndex, 1] + double.Epsilon)),
                                                                                 new CartesianPoint2D(
                                                                                        Math.Log10(toneMappingLUT[jj, 0] + double.Epsilon),
                                                                                        Math.Log10(toneMappingLUT[jj, 1] + double.Epsilon
                                                                                 )), Math.Log10(inputI + double.Epsilon));

                                result[ii] = Math.Pow(10.0, lumninanceHolder[ii]);
                                break;
                            }

                        }
                        else
                        {
                            if (jj == numOfMappingComponents - 1)
                            {
                                result[ii] = toneMappingLUT[jj, 1];
                                break;
                            }
                            else
                            {
                                continue;
                            }
                        }
                    }
                    double luminanceOffset = result[ii] - toneMappingLUT[0, 1];

                    result[ii] = Math.Max(luminanceOffset / (1.0 - toneMappingLUT[0, 1]), 0.0);
                }
                return result;
            }
            else
            {
                DBG.Assert(false, "Empty pointer");
                return null;
            }
        }

        public static ColorData_XYZ[] AdjustChrominanceForToneMappedLuminance(ColorData_XYZ[] inXYZdata, double[] toneMappedY)
        {
            if (inXYZdata != null && toneMappedY != null)
            {
                int pointsNum = inXYZdata.Length;
                if (pointsNum != toneMappedY.Length)
                {
                    DBG.Assert(false, "Dimension mismatching");
                    return null;
                }
                int pointsCount = pointsNum;
                ColorData_XYZ[] result = new ColorData_XYZ[pointsCount];
                double deltaY;
                ColorData_XYZ inData;

                for (int ii = 0; ii < pointsCount; ++ii)
                {
                    double toneMappedYForPt = toneMappedY[ii];
                    deltaY = toneMappedYForPt / Math.Max(inXYZdata[ii].Y, double.Epsilon);
                    inData = inXYZdata[ii];
                    result[ii] = new ColorData_XYZ(inData.X * deltaY, toneMappedYForPt, inData.Z * deltaY);
                }
                return result;
            }
            else
            {
                DBG.Assert(false, "Empty pointer");
                return null;
            }
        }

        public static double ComputeLuminanceGainForCPLE(ColorData_xy inChromaticity,
                                                         double refTargetY,
                                                         ConversionCoeffsRGBXYZ gamutConversion,
                                                         double[,] panelXYZ2RGB,
                                                         double gainFactorK)
        {
            DBG.Assert((gainFactorK <=1 && gainFactorK >= 0), "Unsupported range of gain factor");
            if (gainFactorK == 0)
            {
                return 1.0;
            }

            int polyOrderPanelPCC = panelXYZ2RGB.GetLength(1);

            ColorData_RGB[] dataBasisRGB = new ColorData_RGB[4];
            dataBasisRGB[0] = new ColorData_RGB(1.0, 0.0, 0.0);
            dataBasisRGB[1] = new ColorData_RGB(0.0, 1.0, 0.0);
            dataBasisRGB[2] = new ColorData_RGB(0.0, 0.0, 1.0);
            dataBasisRGB[3] = new ColorData_RGB(1.0, 1.0, 1.0);

            ColorData_XYZ[] dataBasisXYZ = ConvertRGB2XYZ(dataBasisRGB, gamutConversion);

            ColorData_uv[] dataBasisuv = new ColorData_uv[dataBasisRGB.Length];
            for (int kk = 0; kk < dataBasisRGB.Length; ++kk)
            {
                dataBasisuv[kk] = ConvertXYZ2CIEuv(dataBasisXYZ[kk]);
            }

            // Step 1. find the gamut boundary point in uv
            CartesianPoint2D xyRed = Module1.ToCartesianPoint(dataBasisuv[0]);
            CartesianPoint2D xyGreen = Module1.ToCartesianPoint(dataBasisuv[1]);
            CartesianPoint2D xyBlue = Module1.ToCartesianPoint(dataBasisuv[2]);
            CartesianPoint2D xyWhite = Module1.ToCartesianPoint(dataBasisuv[3]);
            CartesianPoint2D xyCoordinates = Module1.ToCartesianPoint(ConvertCIExy2uv(inChromaticity));

            double deltaEpsilon = 0.00001;

            CartesianPoint2D xyPointOnSpectrum;
            if (NumericalUtils.GetEuclideanDistance(xyWhite, xyCoordinates) < deltaEpsilon)
            {
                return 1.0;
            }
            else if (NumericalUtils.GetEuclideanDistance(xyRed, xyCoordinates) < deltaEpsilon)
            {
                xyPointOnSpectrum = new CartesianPoint2D(xyRed.x, xyRed.y);
            }
            else if (NumericalUtils.GetEuclideanDistance(xyGreen, xyCoordinates) < deltaEpsilon)
            {
                xyPointOnSpectrum = new CartesianPoint2D(xyGreen.x, xyGreen.y);
            }
            else if (NumericalUtils.GetEuclideanDistance(xyBlue, xyCoordinates) < deltaEpsilon)
            {
                xyPointOnSpectrum = new CartesianPoint2D(xyBlue.x, xyBlue.y);
            }
            else
            {
                double centerSlope = 0, centerSlopeIntercept = 0;

                CartesianPoint2D[] basisRGB = new CartesianPoint2D[]{ xyRed,
                                                               xyGreen,
                                                               xyBlue };

                if (NumericalUtils.IsPointWithinTriangle(xyCoordinates, basisRGB, false))
                {
                    CartesianPoint2D[] whiteRedGreen = new CartesianPoint2D[]{ xyWhite,
                                                                           xyRed,
                                                                           xyGreen };
                    if (NumericalUtils.IsPointWithinTriangle(xyCoordinates, whiteRedGreen, false))
                    {
                        double yRed = xyRed.y, yGreen = xyGreen.y;
                        double xRed = xyRed.x, xGreen = xyGreen.x;
                        double denom = xRed - xGreen;
                        centerSlope = (yRed - yGreen) / denom;
                        centerSlopeIntercept = -((xGreen * yRed - yGreen * xRed) / denom);
                    }
                    else
                    {
                        CartesianPoint2D[] whiteGreenBlue = new CartesianPoint2D[]{ xyWhite,
                                                                          xyGreen,
                                                                          xyBlue };
                        if (NumericalUtils.IsPointWithinTriangle(xyCoordinates, whiteGreenBlue, false))
                        {
                            double yGreen = xyGreen.y, yBlue = xyBlue.y;
                            double xGreen = xyGreen.x, xBlue = xyBlue.x;
                            double denom = xGreen - xBlue;
                            centerSlope = (yGreen - yBlue) / denom;
                            centerSlopeIntercept = -((xBlue * yGreen - yBlue * xGreen) / denom);
                        }
                        else
                        {
                            CartesianPoint2D[] whiteBlueRed = new CartesianPoint2D[]{ xyWhite,
                                                                             xyBlue,
                                                                             xyRed };
                            if (NumericalUtils.IsPointWithinTriangle(xyCoordinates, whiteBlueRed, false))
                            {
                                double yBlue = xyBlue.y, yRed = xyRed.y;
                                double xBlue = xyBlue.x, xRed = xyRed.x;
                                double denom = xBlue - xRed;
                                centerSlope = (yBlue - yRed) / denom;
                                centerSlopeIntercept = -((yBlue * xRed - xBlue * yRed) / denom);
                            }
                            else
                            {
                                double distanceRG = NumericalUtils.GetDistanceBetweenPointAndLine(xyCoordinates,
                                                                                    new CartesianPoint2D[]{ xyRed, xyGreen });
                                double distanceGB = NumericalUtils.GetDistanceBetweenPointAndLine(xyCoordinates,
                                                                                        new CartesianPoint2D[]{ xyGreen, xyBlue });
                                double distanceBR = NumericalUtils.GetDistanceBetweenPointAndLine(xyCoordinates,
                                                                                        new CartesianPoint2D[]{ xyBlue, xyRed });

                                if (distanceRG < distanceGB && distanceRG < distanceBR)
                                {
                                    double yRed = xyRed.y, yGreen = xyGreen.y;
                                    double xRed = xyRed.x, xGreen = xyGreen.x;
                                    double denom = xRed - xGreen;
                                    centerSlope = (yRed - yGreen) / denom;
                                    centerSlopeIntercept = -((xGreen * yRed - yGreen * xRed) / denom);
                                }
                                else if (distanceGB < distanceRG && distanceGB < distanceBR)
                                {
                                    double yGreen = xyGreen.y, yBlue = xyBlue.y;
                                    double xGreen = xyGreen.x, xBlue = xyBlue.x;
                                    double denom = xGreen - xBlue;
                                    centerSlope = (yGreen - yBlue) / denom;
                                    centerSlopeIntercept = -((xBlue * yGreen - yBlue * xGreen) / denom);
                                }
                                else
                                {
                                    double yBlue = xyBlue.y, yRed = xyRed.y;
                                    double xBlue = xyBlue.x, xRed = xyRed.x;
                                    double denom = xBlue - xRed;
                                    centerSlope = (yBlue - yRed) / denom;
                                    centerSlopeIntercept = -((yBlue * xRed - xBlue * yRed) / denom);
                                }
                            }
                        }
                    }
                }
                else
                {
                    CartesianPoint2D[] basisRG = new CartesianPoint2D[2];
                    basisRG[0] = xyRed;
                    basisRG[1] = xyGreen;
                    CartesianPoint2D[] basisGB = new CartesianPoint2D[2];
                    basisGB[0] = xyGreen;
                    basisGB[1] = xyBlue;
                    CartesianPoint2D[] basisBR = new CartesianPoint2D[2];
                    basisBR[0] = xyBlue;
                    basisBR[1] = xyRed;
                    double distanceRG = NumericalUtils.GetDistanceBetweenPointAndLine(xyCoordinates, basisRG);
                    double distanceGB = NumericalUtils.GetDistanceBetweenPointAndLine(xyCoordinates, basisGB);
                    double distanceBR = NumericalUtils.GetDistanceBetweenPointAndLine(xyCoordinates, basisBR);
                    double crossedDistance = Math.Min(distanceRG, Math.Min(distanceGB, distanceBR));

                    if (Math.Abs(crossedDistance - distanceRG) < 1E-8)
                    {
                        double yRed = xyRed.y, yGreen = xyGreen.y;
                        double xRed = xyRed.x, xGreen = xyGreen.x;
                        double denom = xRed - xGreen;
                        centerSlope = (yRed - yGreen) / denom;
                        centerSlopeIntercept = -((xGreen * yRed - yGreen * xRed) / denom);
                    }
                    else if (Math.Abs(crossedDistance - distanceGB) < 1E-8)
                    {
                        double yGreen = xyGreen.y, yBlue = xyBlue.y;
                        double xGreen = xyGreen.x, xBlue = xyBlue.x;
                        double denom = xGreen - xBlue;
                        centerSlope = (yGreen - yBlue) / denom;
                        centerSlopeIntercept = -((xBlue * yGreen - yBlue * xGreen) / denom);
                    }
                    else if (Math.Abs(crossedDistance - distanceBR) < 1E-8)
                    {
                        double yBlue = xyBlue.y, yRed = xyRed.y;
                        double xBlue = xyBlue.x, xRed = xyRed.x;
                        double denom = xBlue - xRed;
                        centerSlope = (yBlue - yRed) / denom;
                        centerSlopeIntercept = -((yBlue * xRed - xBlue * yRed) / denom);
                    }
                    else
                    {
                        DBG.Assert(false, "Unhandled Case");
                    }
                }
                double denom2 = xyWhite.x - xyCoordinates.x;
                double centerSlopeFinal = (xyWhite.y - xyCoordinates.y) / denom2;
                double centerSlopeInterceptFinal = -((xyCoordinates.x * xyWhite.y - xyWhite.x * xyCoordinates.y) / denom2);

                double rGgradient = centerSlope - centerSlopeFinal;
                xyPointOnSpectrum = new CartesianPoint2D((centerSlopeInterceptFinal - centerSlopeIntercept) / rGgradient,
                                                         (centerSlopeInterceptFinal * centerSlope - centerSlopeFinal * centerSlopeIntercept) / rGgradient);
            }

            const int eqRadialSpace = 256;
            double[,] fitYLinRGB = new double[eqRadialSpace, 2];
            double[,] fitYprojRGB = new double[eqRadialSpace, 2];
            int kk2;
            for (kk2 = 0; kk2 < eqRadialSpace; ++kk2)
            {
                double xyNewY = kk2 / 255.0;
                CartesianPoint2D xyToFit = NumericalUtils.GetInternalLineSegment(xyPointOnSpectrum, xyWhite, xyNewY, 1.0 - xyNewY);
                double currentLength = NumericalUtils.GetEuclideanDistance(xyToFit, xyWhite) / NumericalUtils.GetEuclideanDistance(xyPointOnSpectrum, xyWhite);

                ColorData_XYZ dataXYZ = ConvertCIEuv2XYZ(Module1.ToColorDataUv(xyToFit));
                double[,] cC2 = new double[3, 1];
                cC2[0, 0] = dataXYZ.X;
                cC2[1, 0] = dataXYZ.Y;
                cC2[2, 0] = dataXYZ.Z;
                double[,] rgbData = NumericalUtils.MultiplyMatrices(gamutConversion.XYZtoRGB_3x3, cC2);

                fitYLinRGB[kk2, 0] = currentLength;
                fitYLinRGB[kk2, 1] = 1.0 / Math.Max(rgbData[0, 0], Math.Max(rgbData[1, 0], rgbData[2, 0]));

                double testGainK = 0.0;
                double upperBound = 1.1;
                double scale = 0.55;
                uint cycleTime = 10;
                do
                {
                    dataXYZ = ConvertCIEuv2XYZ(Module1.ToColorDataUv(xyToFit));
                    dataXYZ = dataXYZ.op_Multiply(scale);

                    double[,] cC = new double[1, 3];
                    cC[0, 0] = dataXYZ.X;
                    cC[0, 1] = dataXYZ.Y;
                    cC[0, 2] = dataXYZ.Z;
                    double[,] validateRGBmapped = NumericalUtils.MultiplyMatrices(panelXYZ2RGB, NumericalUtils.TransposeMatrix(GetPolynomialStructure(polyOrderPanelPCC, cC)));
                    if (validateRGBmapped[0, 0] <= 1.005 &&
                        validateRGBmapped[1, 0] <= 1.005 &&
                        validateRGBmapped[2, 0] <= 1.005 &&
                        validateRGBmapped[0, 0] >= -0.005 &&
                        validateRGBmapped[1, 0] >= -0.005 &&
                        validateRGBmapped[2, 0] >= -0.005)
                    {
                        testGainK = scale;
                    }
                    else
                    {
                        upperBound = scale;
                    }
                    scale = (upperBound + testGainK) * 0.5;


                    cycleTime = cycleTime - 1;
                }
                while (cycleTime > 0u);
                fitYprojRGB[kk2, 0] = currentLength;
                fitYprojRGB[kk2, 1] = scale;
            }
            double minColor = fitYLinRGB[0, 1] * 0.9;
            if (refTargetY < minColor)
            {
                return 1.0;
            }

            double xyYprojFinal, xyYrawFinal, currYCurve;
            bool searchFitTable = true;
            double distanceCenterWhiteToPoint = NumericalUtils.GetEuclideanDistance(xyPointOnSpectrum, xyWhite);
            if (distanceCenterWhiteToPoint < deltaEpsilon)
            {
                xyYprojFinal = 0.0;
                xyYrawFinal = 0.0;
                currYCurve = 0.0;
            }
            else
            {
                double projectedLength = NumericalUtils.GetEuclideanDistance(xyCoordinates, xyWhite) / NumericalUtils.GetEuclideanDistance(xyPointOnSpectrum, xyWhite);

                xyYrawFinal = projectedLength;
                xyYprojFinal = 0.0;
                currYCurve = 0.0;
                if (projectedLength > 1.0)
                {
                    xyYprojFinal = fitYLinRGB[0, 1];
                    currYCurve = fitYprojRGB[0, 1];
                    searchFitTable = false;
                }
            }

            if (searchFitTable)
            {
                int newRow;
                for (newRow = 0; newRow < eqRadialSpace; ++newRow)
                {
                    if (xyYrawFinal == fitYLinRGB[newRow, 0])
                    {
                        xyYprojFinal = fitYLinRGB [newRow, 1];
                        currYCurve = fitYprojRGB[newRow, 1];
                        break;
                    }
                    else
                    {
                        if (xyYrawFinal > fitYLinRGB[newRow, 0])
                        {
                            int previousRow = newRow - 1;
                            xyYprojFinal = NumericalUtils.GetLinearlyInterpolatedYcoordinate(new CartesianPoint2D(fitYLinRGB[previousRow, 0], fitYLinRGB[previousRow, 1])
                                                                                           , new CartesianPoint2D(fitYLinRGB[newRow, 0], fitYLinRGB[newRow, 1]), xyYrawFinal);

                            currYCurve = NumericalUtils.GetLinearlyInterpolatedYcoordinate(new CartesianPoint2D(fitYprojRGB[previousRow, 0], fitYprojRGB[previousRow, 1])
                                                                                         , new CartesianPoint2D(fitYprojRGB[newRow, 0], fitYprojRGB[newRow, 1]), xyYrawFinal);
                            break;
                        }
                    }
                }
            }

            double gainBeforeClipping = (currYCurve / xyYprojFinal - 1.0) * gainFactorK * (refTargetY - minColor) / Math.Max((xyYprojFinal - minColor), deltaEpsilon) + 1.0;

            if ((xyYrawFinal > 0.99) && (gainBeforeClipping < 1.0))
            {
                gainBeforeClipping = 1.0;
            }

            return gainBeforeClipping;
        }

        public static Boolean IsWhitePointWithinGamutBoundary(ColorData_xy targetWP, ColorData_xy[] chromaticityForRGB)
        {
            DBG.Assert(chromaticityForRGB != null && chromaticityForRGB.Length == 3, "Invalid RGB chromaticity coordinates");
            return NumericalUtils.IsPointWithinTriangle(Module1.ToCartesianPoint(targetWP), Module1.ToCartesianPoints(chromaticityForRGB), false);
        }
    }
}
