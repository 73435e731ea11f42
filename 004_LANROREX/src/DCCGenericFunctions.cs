/*
 * Color-math routines that work on caller-owned unmanaged arrays of three-double triples (RGB,
 * XYZ, xyY and refData entries), walking them by raw pointer with a stride of three doubles. The
 * forward chain scales device code values by a maximum, removes a transfer curve with
 * InverseGammaCorrection, and maps linear RGB to XYZ through entries 9–17 of a shared coefficient
 * block. The reverse direction uses entries 0–8, GammaCorrection and ManageOOGOOR to bring RGB
 * back into range. XYZ2Lab and CIEDE2000 turn reference and predicted XYZ into per-sample color
 * errors, and the copy, append and weight-expansion helpers reshape refData sets between these
 * steps. Callers must size every output buffer for the stated count, since no method checks
 * lengths, and most methods return 1 whatever the input.
 */
using System;

using System.Runtime.InteropServices;

namespace LANROREX
{
	/// <summary>
	/// Every member is a static method or a private constant, so no state is kept between calls and
	/// all buffers belong to the caller.
	/// </summary>
	public class DCCGenericFunctions
	{
		/// <summary>
		/// Linear-light threshold for the Rec. 709 encode: values at or above it take the power
		/// segment, values below it the 4.5 slope.
		/// </summary>
		private const double REC_709_BREAK_POINT = 0.018;
		/// <summary>
		/// Encoded-side threshold for the Rec. 709 decode; 4.5 × 0.018 = 0.081, so both decode
		/// branches meet where the encode branches do.
		/// </summary>
		private const double REC_709_INV_BREAK_POINT = 0.081;
		/// <summary>
		/// Linear threshold for the sRGB-style encode; only values strictly greater take the power
		/// curve.
		/// </summary>
		private const double SRGB_BREAK_POINT = 0.0031308;
		/// <summary>
		/// Encoded threshold for the sRGB-style decode; values at or below it are simply divided by
		/// 12.92.
		/// </summary>
		private const double SRGB_INV_BREAK_POINT = 0.03928;
		/// <summary>
		/// PQ exponent applied to linear input before the rational step; PQ_PARAM_M_INV is its
		/// reciprocal and undoes it on decode.
		/// </summary>
		private const double PQ_PARAM_M_RECIPROCAL = 0.1593017578125;
		/// <summary>
		/// PQ exponent applied after the rational step; PQ_PARAM_M_INV_RECIPROCAL is its reciprocal
		/// and undoes it on decode.
		/// </summary>
		private const double PQ_PARAM_M = 78.84375;
		private const double PQ_PARAM_M_INV_RECIPROCAL = 0.012683313515655966;
		private const double PQ_PARAM_M_INV = 6.277394636015326;
		/// <summary>
		/// PQ_PARAM_C1 equals PQ_PARAM_C3 − PQ_PARAM_C2 + 1, which makes 1.0 map to exactly 1.0
		/// both ways: (C2 + C1) / (C3 + 1) = 19.6875 / 19.6875.
		/// </summary>
		private const double PQ_PARAM_C1 = 0.8359375;
		private const double PQ_PARAM_C2 = 18.8515625;
		private const double PQ_PARAM_C3 = 18.6875;

		// Normalization of XYZ values, for example XYZ value can be normalized
		// to Luminance = 1cd/sq meter (after normalization Luminance = 1)
		public static unsafe int NormalizeXYZ(XYZ* xyz_in, XYZ* xyz_norm, double norm_out, double norm_in, UInt32 size)
		{
			// Each XYZ is read as three consecutive doubles, so both buffers must hold size
			// triples; a size of 0 writes nothing.
			if (size > 0)
			{
				double* xyz_in_ptr = (double*)xyz_in; // source XYZ
				double* xyz_norm_ptr = (double*)xyz_norm; // destination (normalized XYZ)
				UInt32 n = size; // number of XYZ values to normalize

				do
				{
					// Divides before multiplying: with norm_in 200 and norm_out 1, Y = 200 becomes
					// 1 and X = 190 becomes 0.95; a norm_in of 0 yields infinities or NaN.
					xyz_norm_ptr[0] = xyz_in_ptr[0] / norm_in * norm_out;

					xyz_norm_ptr[1] = xyz_in_ptr[1] / norm_in * norm_out;

					xyz_norm_ptr[2] = xyz_in_ptr[2] / norm_in * norm_out;

					xyz_in_ptr += 3;
					xyz_norm_ptr += 3;
					n--;
				}
				while (n > 0);
			}

			return 1;
		}

		// the same as the function above, but with RGB data
		public static unsafe int NormalizeRGB(RGBData* rgb_in, RGBData* rgb_norm, double norm_out, double norm_in, bool is_output_integer, UInt32 size)
		{
			// Same scaling as NormalizeXYZ; each channel is read before its own slot is written,
			// so rgb_in and rgb_norm may be the same buffer.
			if (size > 0)
			{
				double* rgb_in_ptr = (double*)rgb_in;
				double* rgb_norm_ptr = (double*)rgb_norm;
				UInt32 n = size;

				do
				{
					rgb_norm_ptr[0] = rgb_in_ptr[0] / norm_in * norm_out;

					rgb_norm_ptr[1] = rgb_in_ptr[1] / norm_in * norm_out;

					rgb_norm_ptr[2] = rgb_in_ptr[2] / norm_in * norm_out;

					rgb_in_ptr += 3;
					rgb_norm_ptr += 3;
					n--;
				}
				while (n > 0);
			}
			// Optional second pass rounds the scaled values in place to whole numbers, still
			// stored as doubles: normalizing 0.5 to norm_out 255 gives 127.5, which becomes 128.
			if (is_output_integer == true && size > 0)
			{
				double* rgb_norm_ptr = (double*)rgb_norm;
				UInt32 n = size;
				do
				{
					// Adding 0.5 and casting to int truncates toward zero, so non-negative values
					// round half up while −0.7 becomes 0 (−0.2 truncated).
					rgb_norm_ptr[0] = (int)(rgb_norm_ptr[0] + 0.5);

					rgb_norm_ptr[1] = (int)(rgb_norm_ptr[1] + 0.5);

					rgb_norm_ptr[2] = (int)(rgb_norm_ptr[2] + 0.5);

					rgb_norm_ptr = rgb_norm_ptr + 3;

					n = n - 1;
				}
				while (n > 0);
			}

			return 1;
		}

		// Copy RGB data to a refData structure
		public static unsafe int copyRGB2refData(RGBData* ColorSet_RGB, refData* refData, UInt32 size)
		{
			// Plain triple-by-triple copy; both types are read as three doubles each, so refData
			// must have room for size entries.
			if (size > 0)
			{
				double* ColorSet_RGB_ptr = (double*)ColorSet_RGB;
				double* refData_ptr = (double*)refData;
				UInt32 n = size; // number of RGBData Structures

				do
				{
					refData_ptr[0] = ColorSet_RGB_ptr[0];

					refData_ptr[1] = ColorSet_RGB_ptr[1];

					refData_ptr[2] = ColorSet_RGB_ptr[2];

					ColorSet_RGB_ptr = ColorSet_RGB_ptr + 3;
					refData_ptr = refData_ptr + 3;
					n = n - 1;
				}
				while (n > 0);
			}
			return 1;
		}

		/// <summary>
		/// XYZ counterpart of copyRGB2refData: size triples copied unchanged, nothing copied for
		/// size 0.
		/// </summary>
		public static unsafe int CopyXYZ2RefData(XYZ* ColorSet_XYZ, refData* refData, UInt32 size)
		{
			if (size > 0)
			{
				double* ColorSet_XYZ_ptr = (double*)ColorSet_XYZ;
				double* refData_ptr = (double*)refData;
				UInt32 n = size; // number of XYZ Structures

				do
				{
					refData_ptr[0] = ColorSet_XYZ_ptr[0];

					refData_ptr[1] = ColorSet_XYZ_ptr[1];

					refData_ptr[2] = ColorSet_XYZ_ptr[2];

					ColorSet_XYZ_ptr = ColorSet_XYZ_ptr + 3;
					refData_ptr = refData_ptr + 3;
					n = n - 1;
				}
				while (n > 0);
			}

			return 1;
		}

		// This function converts XYZ to Lab
		public static PointDoubleLab XYZ2Lab(PointDouble3D white, PointDouble3D XYZ)
		{
			double fy, rcbrt, fx, fz;

			// rcbrt = (6/29)^3 ≈ 0.008856, the ratio to white below which a channel uses the
			// linear segment instead of the cube root.
			rcbrt = Math.Pow( (6.0 / 29.0), 3);

			// Each channel is divided by the matching white component, so a white with a zero
			// component gives infinite or NaN ratios.
			if ((XYZ.Y / white.Y) > rcbrt)
			{
				fy = Math.Pow((XYZ.Y / white.Y), (1.0 / 3.0));
			}
			else
			{
				// 7.787037… is (29/6)^2 / 3; with the 16/116 offset this segment meets the cube
				// root at the threshold, both giving 6/29 ≈ 0.2069.
				fy = XYZ.Y * 7.787037037037035 / white.Y + (16.0 / 116.0);
			}

			if ((XYZ.X / white.X) > rcbrt)
			{
				fx = Math.Pow((XYZ.X / white.X), (1.0 / 3.0));
			}
			else
			{
				fx = XYZ.X * 7.787037037037035 / white.X + (16.0 / 116.0);
			}

			if ((XYZ.Z / white.Z) > rcbrt)
			{
				fz = Math.Pow((XYZ.Z / white.Z), (1.0 / 3.0));
			}
			else
			{
				fz = XYZ.Z * 7.787037037037035 / white.Z + (16.0 / 116.0);
			}

			// Example: XYZ equal to the white gives fx = fy = fz = 1 and Lab (100, 0, 0); Y at
			// 18.4% of white gives fy ≈ 0.569 and L ≈ 50.
			return new PointDoubleLab(116.0 * fy - 16.0, (fx - fy) * 500.0, (fy - fz) * 200.0);
		}

		// CIEDE2000 color difference between two Lab points
		public static double CIEDE2000(PointDoubleLab in1, PointDoubleLab in2)
		{
			double Chroma_A, Chroma_B, Ave_C, G, Ave_L, Ave_Cp, Ave_hp;

			double DeltaLp, DeltaCp, DeltahP, SL, SC, SH, Cpp, L, T, RT, Result1, Result2;

			double temp1, temp2, temp3, temp4;

			double Aa, Ab, Ap_a, Ap_b, aap, abp, Cp_a, Cp_b, hp_a, hp_b, deltaE, DefHP;

			double deltaTheta;

			// Math.Atan2 returns radians, so hues are turned into degrees in [0, 360) with r2d and
			// turned back with d2r before every trig call.
			const double d2r = 0.017453292522222223;

			const double r2d = 57.29577950560105;

			const double Pow25_7 = 6103515625.0; // 25 ^ 7

			// The _A, aap, Cp_a and hp_a values come from in2 and the _B, abp, Cp_b and hp_b
			// values from in1; deltas are in1 minus in2, and swapping the inputs gives the same
			// result because every signed term is squared or multiplied by another that flips with
			// it.
			Aa = in2.a;

			Ab = in2.b;

			Chroma_A = Math.Sqrt((Aa * Aa) + (Ab * Ab));

			Ap_a = in1.a;

			Ap_b = in1.b;

			Chroma_B = Math.Sqrt((Ap_a * Ap_a) + (Ap_b * Ap_b));

			Ave_C = (Chroma_A + Chroma_B) / 2.0;

			// G falls as average chroma grows: at Ave_C = 25 the 7th-power ratio is 0.5 and G =
			// 0.5·(1 − √0.5) ≈ 0.146, stretching a* by about 14.6%; for neutral pairs G is 0.5.
			G = 0.5 * (1.0 - Math.Sqrt( Math.Pow(Ave_C, 7.0) / (Math.Pow(Ave_C, 7.0) + Pow25_7)));

			aap = Aa * (G + 1.0);

			abp = Ap_a * (G + 1.0);

			Cp_a = Math.Sqrt((aap * aap) + (Ab * Ab));

			Cp_b = Math.Sqrt((abp * abp) + (Ap_b * Ap_b));

			/* Compute hp_a */
			if ((Ab == 0) && (aap == 0))
			{
				hp_a = 0;
			}
			else
			{
				hp_a = Math.Atan2(Ab, aap) * r2d;

				if (hp_a < 0)
				{
					hp_a = hp_a + 360;
				}
			}

			/* Compute hp_b */
			if ((Ap_b == 0) && (abp == 0))
			{
				hp_b = 0;
			}
			else
			{
				hp_b = Math.Atan2(Ap_b, abp) * r2d;

				if (hp_b < 0)
				{
					hp_b = hp_b + 360;
				}
			}

			DeltaLp = (in1.L - in2.L);

			DeltaCp = Cp_b - Cp_a;

			temp1 = Cp_a * Cp_b;

			DefHP = 0;

			// If either adjusted chroma is zero the hue difference is forced to 0, which makes
			// DeltahP 0.
			if (temp1 == 0)
			{
				DefHP = 0;
			}
			else
			{
				deltaTheta = hp_b - hp_a;

				// Brings the hue difference into [−180, 180]: hp_a 350 and hp_b 10 give deltaTheta
				// −340, which becomes +20.
				if (Math.Abs(deltaTheta) <= 180)
				{
					DefHP = deltaTheta;
				}
				else if (deltaTheta > 180)
				{
					DefHP = deltaTheta - 360;
				}
				else if (deltaTheta < -180)
				{
					DefHP = deltaTheta + 360;
				}
			}

			// Turns the angular difference into a chroma-scaled hue difference,
			// 2·sin(Δh/2)·√(C'a·C'b).
			DeltahP = 2 * Math.Sin((0.5 * DefHP) * d2r) * Math.Sqrt(temp1);

			Ave_L = (in2.L + in1.L) / 2.0;

			Ave_Cp = (Cp_a + Cp_b) / 2.0;

			Ave_hp = 0;

			// The mean hue follows the short way round the circle: hues 350 and 10 sum to 360 with
			// a gap over 180, so the last branch gives 0, not 180. When one chroma is zero its hue
			// is 0, so the plain sum equals the other hue.
			if ((temp1 != 0) && (Math.Abs(hp_b - hp_a) <= 180))
			{
				Ave_hp = (hp_a + hp_b) / 2.0;
			}
			else if ((temp1 != 0) && (Math.Abs(hp_b - hp_a) > 180) && (hp_a + hp_b < 360))
			{
				Ave_hp = (hp_a + hp_b + 360) / 2.0;
			}
			else if ((temp1 != 0) && (Math.Abs(hp_b - hp_a) > 180) && (hp_a + hp_b >= 360))
			{
				Ave_hp = (hp_a + hp_b - 360) / 2.0;
			}
			else if (temp1 == 0)
			{
				Ave_hp = hp_a + hp_b;
			}

			// T weights hue-dependent deviation; at Ave_hp = 0 it is 1 − 0.147 + 0.24 + 0.318 −
			// 0.091 ≈ 1.320.
			T = 1.0 - 0.17 * Math.Cos((Ave_hp - 30.0) * d2r) + 0.24 * Math.Cos((2.0 * Ave_hp) * d2r) + 0.32 * Math.Cos(((3 * Ave_hp) + 6) * d2r) - 0.2 * Math.Cos(((4.0 * Ave_hp) - 63.0) * d2r);

			L = Ave_L - 50.0;

			// SL is 1 at mid-lightness and grows away from it: at Ave_L 100, L = 50 and SL = 1 +
			// 37.5/√2520 ≈ 1.747.
			SL = 1 + ((0.015 * L * L) / Math.Sqrt(20.0 + L * L));

			SC = 1 + 0.045 * Ave_Cp;

			SH = 1 + 0.015 * Ave_Cp * T;

			Cpp = Math.Pow(Ave_Cp, 7.0);

			temp2 = Ave_hp - 275.0;

			temp3 = temp2 / 25.0;

			// temp4 is a bell curve in degrees that peaks at 30 when Ave_hp is 275 and falls to
			// about 11 at 25 degrees away.
			temp4 = Math.Exp(temp3 * (temp3 * -1)) * 30.0;

			// RT couples the chroma and hue terms around that hue; it is 0 when Ave_Cp is 0
			// because Cpp is then 0.
			RT = -Math.Sin((2 * temp4) * d2r) * (Math.Sqrt(Cpp / (Cpp + Pow25_7)) * 2.0);

			Result1 = DeltahP / SH;

			Result2 = DeltaCp / SC;

			temp1 = DeltaLp / SL;

			// Lightness, chroma and hue terms enter with unit weight beside their S divisors, so
			// identical inputs give exactly 0.
			deltaE = Math.Sqrt(RT * Result2 * Result1 + (temp1 * temp1 + Result2 * Result2 + Result1 * Result1));

			return deltaE;
		}

		/// <summary>
		/// Turns device code values into XYZ: normalize by max_RGB, undo the transfer curve named
		/// by gamma_type, then apply the RGB→XYZ entries of transform_coeffs. The two scratch
		/// buffers exist only for this call.
		/// </summary>
		public static unsafe int GetXYZFromRefRGB(RGBData* rgb_ref, RgbXyzConversCoeffs* transform_coeffs, double max_RGB, QDCMTYPES.UserPickGamma gamma_type, int size_data, XYZ* xyz_out)
		{
			UInt32 present_index;

			UInt32 size_data_uns = (UInt32)size_data;

			// Each triple is 24 bytes. 178956970 × 24 = 4294967280 is the largest such product
			// below 2^32, so larger counts saturate to 0xFFFFFFFF instead of wrapping.
			UInt32 size_bytes = (size_data_uns <= 178956970) ? size_data_uns * 24 : 0xFFFFFFFF;

			// Memory from Marshal.AllocHGlobal is not zeroed, hence the fill loop that follows.
			RGBData* rgb_norm = (RGBData*)Marshal.AllocHGlobal(new IntPtr((long)size_bytes)).ToPointer();

			if (rgb_norm != null)
			{
				present_index = size_data_uns;

				if (size_data_uns > 0)
				{
					double* rgb_norm_ptr = (double*)rgb_norm;

					do
					{
						present_index--;

						rgb_norm_ptr[0] = 0.0;

						rgb_norm_ptr[1] = 0.0;

						rgb_norm_ptr[2] = 0.0;

						rgb_norm_ptr = rgb_norm_ptr + 3;
					}
					while (present_index > 0);
				}
			}

			// Example: code value 128 with max_RGB 255 becomes ≈ 0.502 before decoding.
			NormalizeRGB(rgb_ref, rgb_norm, 1.0, max_RGB, false, (UInt32)size_data);

			RGBData* linear_rgb = (RGBData*)Marshal.AllocHGlobal(new IntPtr((long)size_bytes)).ToPointer();

			if (linear_rgb != null)
			{
				present_index = size_data_uns;

				if (size_data_uns > 0)
				{
					double* linear_rgb_ptr = (double*)linear_rgb;
					do
					{
						present_index--;

						linear_rgb_ptr[0] = 0.0;

						linear_rgb_ptr[1] = 0.0;

						linear_rgb_ptr[2] = 0.0;

						linear_rgb_ptr = linear_rgb_ptr + 3;
					}
					while (present_index > 0);
				}
			}

			// Order matters: the transfer curve is undone on normalized values, and the matrix
			// must see linear light.
			InverseGammaCorrection(rgb_norm, gamma_type, size_data, linear_rgb);
			ConvertRGB2XYZ(linear_rgb, transform_coeffs, (UInt32)size_data, xyz_out);
			// Both scratch buffers are freed before returning; the inner return codes are not
			// inspected, so the method returns 1 and the result lives in the caller's xyz_out.
			Marshal.FreeHGlobal((IntPtr)rgb_norm);
			Marshal.FreeHGlobal((IntPtr)linear_rgb);
			return 1;
		}

		/// <summary>
		/// Encodes linear RGB with the curve chosen by gamma; the switch is evaluated again for
		/// every triple.
		/// </summary>
		public static unsafe int GammaCorrection(RGBData* linear_rgb, QDCMTYPES.UserPickGamma gamma, int size_data, RGBData* nonlinear_rgb)
		{
			int return_flag = 1;
			if (size_data > 0)
			{
				double* nonlinear_rgb_ptr = (double*)nonlinear_rgb;

				double* linear_rgb_ptr = (double*)linear_rgb;

				int n = size_data;

				double encoded_B_value;
				double encoded_G_value;
				double encoded_R_value;

				do
				{
					switch (gamma)
					{
						case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_LINEAR:
							nonlinear_rgb_ptr[0] = linear_rgb_ptr[0];

							nonlinear_rgb_ptr[1] = linear_rgb_ptr[1];

							nonlinear_rgb_ptr[2] = linear_rgb_ptr[2];

							break;
						case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_REC_709:
							encoded_R_value = linear_rgb_ptr[0];

							// Rec. 709: 0.5 takes the power branch, 1.099·0.5^0.45 − 0.099 ≈
							// 0.705; 0.01 takes the linear branch and gives 0.045.
							if (encoded_R_value >= REC_709_BREAK_POINT)
								nonlinear_rgb_ptr[0] = Math.Pow(encoded_R_value, 0.45) * 1.099 - 0.099;
							else
								nonlinear_rgb_ptr[0] = encoded_R_value * 4.5;

							encoded_G_value = linear_rgb_ptr[1];

							if (encoded_G_value >= REC_709_BREAK_POINT)
								nonlinear_rgb_ptr[1] = Math.Pow(encoded_G_value, 0.45) * 1.099 - 0.099;
							else
								nonlinear_rgb_ptr[1] = encoded_G_value * 4.5;

							encoded_B_value = linear_rgb_ptr[2];

							if (encoded_B_value >= REC_709_BREAK_POINT)
								nonlinear_rgb_ptr[2] = Math.Pow(encoded_B_value, 0.45) * 1.099 - 0.099;
							else
								nonlinear_rgb_ptr[2] = encoded_B_value * 4.5;

							break;
						case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_PC_INTERNET:

							encoded_R_value = linear_rgb_ptr[0];

							// sRGB-style curve: 0.5 encodes to 1.055·0.5^(1/2.4) − 0.055 ≈ 0.735.
							if (encoded_R_value > SRGB_BREAK_POINT)
								nonlinear_rgb_ptr[0] = Math.Pow(encoded_R_value, 1.0 / 2.4) * 1.055 - 0.055;
							else
								nonlinear_rgb_ptr[0] = encoded_R_value * 12.92;

							encoded_G_value = linear_rgb_ptr[1];

							if (encoded_G_value > SRGB_BREAK_POINT)
								nonlinear_rgb_ptr[1] = Math.Pow(encoded_G_value, 1.0 / 2.4) * 1.055 - 0.055;
							else
								nonlinear_rgb_ptr[1] = encoded_G_value * 12.92;

							encoded_B_value = linear_rgb_ptr[2];

							if (encoded_B_value > SRGB_BREAK_POINT)
								nonlinear_rgb_ptr[2] = Math.Pow(encoded_B_value, 1.0 / 2.4) * 1.055 - 0.055;
							else
								nonlinear_rgb_ptr[2] = encoded_B_value * 12.92;

							break;

						case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P2:

							// Pure power law; Math.Pow returns NaN for negative inputs with this
							// fractional exponent.
							nonlinear_rgb_ptr[0] = Math.Pow(linear_rgb_ptr[0], (1.0 / 2.2));

							nonlinear_rgb_ptr[1] = Math.Pow(linear_rgb_ptr[1], (1.0 / 2.2));

							nonlinear_rgb_ptr[2] = Math.Pow(linear_rgb_ptr[2], (1.0 / 2.2));

							break;

						case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_SMPTE_2084:

							// PQ encode: 1.0 maps to 1.0, while 0.0 maps to 0.8359375^78.84375 ≈
							// 7.3e-7 rather than exactly 0.
							encoded_R_value = Math.Pow(linear_rgb_ptr[0], PQ_PARAM_M_RECIPROCAL);

							nonlinear_rgb_ptr[0] = Math.Pow((encoded_R_value * PQ_PARAM_C2 + PQ_PARAM_C1) / (encoded_R_value * (PQ_PARAM_C3) + 1.0), PQ_PARAM_M);

							encoded_G_value = Math.Pow(linear_rgb_ptr[1], PQ_PARAM_M_RECIPROCAL);

							nonlinear_rgb_ptr[1] = Math.Pow((encoded_G_value * PQ_PARAM_C2 + PQ_PARAM_C1) / (encoded_G_value * (PQ_PARAM_C3) + 1.0), PQ_PARAM_M);

							encoded_B_value = Math.Pow(linear_rgb_ptr[2], PQ_PARAM_M_RECIPROCAL);

							nonlinear_rgb_ptr[2] = Math.Pow((encoded_B_value * PQ_PARAM_C2 + PQ_PARAM_C1) / (encoded_B_value * (PQ_PARAM_C3) + 1.0), PQ_PARAM_M);

							break;
						// An unsupported value sets the flag to 0, but the loop still walks every
						// triple and leaves those output slots unwritten.
						default:
							{
								DBG.Assert(false, "\n\nUnsupported UserPickGamma\n\n");
								return_flag = 0;
								break;
							}
					} // switch

					linear_rgb_ptr = linear_rgb_ptr + 3;

					nonlinear_rgb_ptr = nonlinear_rgb_ptr + 3;

					n = n - 1;
				}
				while ((UInt32)n > 0);// end while
			} // If

			return return_flag;
		} // GammaCorrection()

		/// <summary>
		/// Adds USER_PICK_GAMMA_CUSTOM, a power law with exponent 1/custom_gamma; the named curves
		/// go to the four-argument overload, whose return value is not passed on.
		/// </summary>
		public static unsafe int GammaCorrection(RGBData* linear_rgb, QDCMTYPES.UserPickGamma gamma, int size_data, double custom_gamma, RGBData* nonlinear_rgb)
		{
			int return_flag = 1;

			switch (gamma)
			{
				case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_LINEAR:
				case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_REC_709:
				case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_PC_INTERNET:
				case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P2:
				case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_SMPTE_2084:
					GammaCorrection(linear_rgb, gamma, size_data, nonlinear_rgb);
					break;

				case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_CUSTOM:
				{
					double* nonlinear_rgb_ptr = nonlinear_rgb == null ? null : (double*)nonlinear_rgb;

					double* linear_rgb_ptr = (double*)linear_rgb;

					int n = size_data;

					if (size_data > 0)
					{
						// custom_gamma 2.4 gives an exponent of ≈ 0.4167, so 0.5 encodes to ≈
						// 0.749.
						double exponential_gamma = 1.0 / custom_gamma;

						do
						{
							nonlinear_rgb_ptr[0] = Math.Pow(linear_rgb_ptr[0], exponential_gamma);

							nonlinear_rgb_ptr[1] = Math.Pow(linear_rgb_ptr[1], exponential_gamma);

							nonlinear_rgb_ptr[2] = Math.Pow(linear_rgb_ptr[2], exponential_gamma);

							linear_rgb_ptr = linear_rgb_ptr + 3;

							nonlinear_rgb_ptr = nonlinear_rgb_ptr + 3;

							n = n - 1;
						}
						while ((UInt32)n > 0);// end while

					} // If size_data > 0

					break;
				}

				default:
				{
					DBG.Assert(false, "\n\nUnsupported UserPickGamma\n\n");
					return_flag = 0;
					break;
				}

			} // end of switch

			return return_flag;

		} // GammaCorrection

		// Inverse Gamma Correction
		public static unsafe int InverseGammaCorrection(RGBData* nonlinear_rgb, QDCMTYPES.UserPickGamma gamma, int size_data, RGBData* linear_rgb)
		{
			// Reverses the curves of GammaCorrection, reading nonlinear_rgb and writing linear_rgb
			// one triple at a time.
			int return_flag = 1;

			if (size_data > 0)
			{
				double* linear_rgb_ptr = (double*)linear_rgb;

				double* nonlinear_rgb_ptr = (double*)nonlinear_rgb;

				int n = size_data;

				double encoded_B_value;
				double encoded_G_value;
				double encoded_R_value;
				double clipped_value;

				do
				{
					switch (gamma)
					{
						case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_LINEAR:

							linear_rgb_ptr[0] = nonlinear_rgb_ptr[0];

							linear_rgb_ptr[1] = nonlinear_rgb_ptr[1];

							linear_rgb_ptr[2] = nonlinear_rgb_ptr[2];
							break;

						case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_REC_709:
							encoded_R_value = nonlinear_rgb_ptr[0];

							// 0.705 decodes to ((0.705 + 0.099)/1.099)^(1/0.45) ≈ 0.5, undoing the
							// Rec. 709 encode example.
							if (encoded_R_value >= REC_709_INV_BREAK_POINT)
								linear_rgb_ptr[0] = Math.Pow((encoded_R_value + 0.099) / 1.099, 1.0 / 0.45);
							else
								linear_rgb_ptr[0] = encoded_R_value / 4.5;

							encoded_G_value = nonlinear_rgb_ptr[1];

							if (encoded_G_value >= REC_709_INV_BREAK_POINT)
								linear_rgb_ptr[1] = Math.Pow((encoded_G_value + 0.099) / 1.099, 1.0 / 0.45);
							else
								linear_rgb_ptr[1] = encoded_G_value / 4.5;

							encoded_B_value = nonlinear_rgb_ptr[2];

							if (encoded_B_value >= REC_709_INV_BREAK_POINT)
								linear_rgb_ptr[2] = Math.Pow((encoded_B_value + 0.099) / 1.099, 1.0 / 0.45);
							else
								linear_rgb_ptr[2] = encoded_B_value / 4.5;

							break;

						case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_PC_INTERNET:
							encoded_R_value = nonlinear_rgb_ptr[0];

							// 0.735 decodes to ((0.735 + 0.055)/1.055)^2.4 ≈ 0.5; values at or
							// below 0.03928 are divided by 12.92.
							if (encoded_R_value > SRGB_INV_BREAK_POINT)
								linear_rgb_ptr[0] = Math.Pow((encoded_R_value + 0.055) / 1.055, 2.4);
							else
								linear_rgb_ptr[0] = encoded_R_value / 12.92;

							encoded_G_value = nonlinear_rgb_ptr[1];

							if (encoded_G_value > SRGB_INV_BREAK_POINT)
								linear_rgb_ptr[1] = Math.Pow((encoded_G_value + 0.055) / 1.055, 2.4);
							else
								linear_rgb_ptr[1] = encoded_G_value / 12.92;

							encoded_B_value = nonlinear_rgb_ptr[2];

							if (encoded_B_value > SRGB_INV_BREAK_POINT)
								linear_rgb_ptr[2] = Math.Pow((encoded_B_value + 0.055) / 1.055, 2.4);
							else
								linear_rgb_ptr[2] = encoded_B_value / 12.92;

							break;

						case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P2:

							linear_rgb_ptr[0] = Math.Pow(nonlinear_rgb_ptr[0], 2.2);

							linear_rgb_ptr[1] = Math.Pow(nonlinear_rgb_ptr[1], 2.2);

							linear_rgb_ptr[2] = Math.Pow(nonlinear_rgb_ptr[2], 2.2);
							break;

						case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_SMPTE_2084:
							encoded_R_value = Math.Pow(nonlinear_rgb_ptr[0], PQ_PARAM_M_INV_RECIPROCAL);

							// Encoded values below PQ_PARAM_C1 get a zero numerator and decode to
							// exactly 0, instead of passing a negative base to Math.Pow, which
							// would return NaN.
							clipped_value = (encoded_R_value - PQ_PARAM_C1 > 0.0) ? encoded_R_value - PQ_PARAM_C1 : 0.0;

							// With 1.0 in, numerator and denominator are both 0.1640625, so the
							// result is 1.0.
							linear_rgb_ptr[0] = Math.Pow(clipped_value / (PQ_PARAM_C2 - encoded_R_value * (PQ_PARAM_C3)), PQ_PARAM_M_INV);

							encoded_G_value = Math.Pow(nonlinear_rgb_ptr[1], PQ_PARAM_M_INV_RECIPROCAL);

							clipped_value = (encoded_G_value - PQ_PARAM_C1 > 0.0) ? encoded_G_value - PQ_PARAM_C1 : 0.0;

							linear_rgb_ptr[1] = Math.Pow(clipped_value / (PQ_PARAM_C2 - encoded_G_value * (PQ_PARAM_C3)), PQ_PARAM_M_INV);

							encoded_B_value = Math.Pow(nonlinear_rgb_ptr[2], PQ_PARAM_M_INV_RECIPROCAL);

							clipped_value = (encoded_B_value - PQ_PARAM_C1 > 0.0) ? encoded_B_value - PQ_PARAM_C1 : 0.0;

							linear_rgb_ptr[2] = Math.Pow(clipped_value / (PQ_PARAM_C2 - encoded_B_value * (PQ_PARAM_C3)), PQ_PARAM_M_INV);

							break;
						default:
							{
								DBG.Assert(false, "\n\nUnsupported UserPickGamma\n\n");
								return_flag = 0;
								break;
							}
					} // switch

					nonlinear_rgb_ptr = nonlinear_rgb_ptr + 3;

					linear_rgb_ptr = linear_rgb_ptr + 3;

					n = n - 1;
				}
				while ((UInt32)n > 0);// end while
			} // if (size_data > 0) 

			return return_flag;
		}


		/// <summary>
		/// Custom case raises each channel to custom_gamma itself, undoing the 1/custom_gamma
		/// exponent of GammaCorrection for the same value.
		/// </summary>
		public static unsafe int InverseGammaCorrection(RGBData* nonlinear_rgb, QDCMTYPES.UserPickGamma gamma, int size_data, double custom_gamma, RGBData* linear_rgb)
		{
			int return_flag = 1;

			switch (gamma)
			{
				case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_LINEAR:
				case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_REC_709:
				case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_PC_INTERNET:
				case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P2:
				case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_SMPTE_2084:
					InverseGammaCorrection(nonlinear_rgb, gamma, size_data, linear_rgb);
					break;

				case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_CUSTOM:
				{
					double* linear_rgb_ptr = (double*)linear_rgb;

					double* nonlinear_rgb_ptr = (double*)nonlinear_rgb;

					int n = size_data;


					if (size_data > 0)
					{
						do
						{
							// Example: 0.749 with custom_gamma 2.4 returns ≈ 0.5.
							linear_rgb_ptr[0] = Math.Pow(nonlinear_rgb_ptr[0], custom_gamma);

							linear_rgb_ptr[1] = Math.Pow(nonlinear_rgb_ptr[1], custom_gamma);

							linear_rgb_ptr[2] = Math.Pow(nonlinear_rgb_ptr[2], custom_gamma);

							nonlinear_rgb_ptr = nonlinear_rgb_ptr + 3;

							linear_rgb_ptr = linear_rgb_ptr + 3;

							n = n - 1;
						}
						while ((UInt32)n > 0);// end while
					} // if (size_data > 0) 
					break;
				}
				default:
				{
					DBG.Assert(false, "\n\nUnsupported UserPickGamma\n\n");
					return_flag = 0;
					break;
				}

			} // End Switch
			return return_flag;
		}

		// Conversion XYZ to RGB
		public static unsafe int ConvertXYZ2RGB(XYZ* xyz_in, RgbXyzConversCoeffs* rCoeffs, UInt32 size, RGBData* rgb_out)
		{
			// rCoeffs is read as a flat double array: entries 0–8 form the row-major XYZ→RGB
			// matrix (R from 0–2, G from 3–5, B from 6–8, each taking X, Y, Z in order despite the
			// shuffled term order). xyz_in and rgb_out must be distinct, since the first channel
			// is written before the others read the same triple.
			if (size > 0)
			{
				double* xyz_in_ptr = (double*)xyz_in;
				double* rgb_out_ptr = (double*)rgb_out;
				double* coeffs = (double*)rCoeffs;
				UInt32 n = size;

				do
				{
					rgb_out_ptr[0] = coeffs[0] * xyz_in_ptr[0] + xyz_in_ptr[1] * coeffs[1] + xyz_in_ptr[2] * coeffs[2];

					rgb_out_ptr[1] = xyz_in_ptr[1] * coeffs[4] + coeffs[3] * xyz_in_ptr[0] + coeffs[5] * xyz_in_ptr[2];

					rgb_out_ptr[2] = xyz_in_ptr[1] * coeffs[7] + coeffs[6] * xyz_in_ptr[0] + coeffs[8] * xyz_in_ptr[2];

					xyz_in_ptr = xyz_in_ptr + 3;
					rgb_out_ptr = rgb_out_ptr + 3;
					n = n - 1;
				}
				while (n > 0);// end while;
			}

			return 1;
		}

		// Conversion RGB to XYZ
		public static unsafe int ConvertRGB2XYZ(RGBData* rgb_in, RgbXyzConversCoeffs* rCoeffs, UInt32 size, XYZ* xyz_out)
		{
			// Entries 9–17 are the rows for X, Y and Z, so 12–14 give luminance, which
			// ManageOOGOOR reuses; rgb_in and xyz_out must be distinct for the same reason as in
			// ConvertXYZ2RGB.
			if (size > 0)
			{
				double* rgb_in_ptr = (double*)rgb_in;

				double* xyz_out_ptr = (double*)xyz_out;

				double* coeffs = (double*)rCoeffs;

				UInt32 n = size;

				do
				{
					xyz_out_ptr[0] = rgb_in_ptr[1] * coeffs[10] + rgb_in_ptr[0] * coeffs[9] + rgb_in_ptr[2] * coeffs[11];

					xyz_out_ptr[1] = coeffs[12] * rgb_in_ptr[0] + rgb_in_ptr[1] * coeffs[13] + rgb_in_ptr[2] * coeffs[14];

					xyz_out_ptr[2] = coeffs[15] * rgb_in_ptr[0] + rgb_in_ptr[1] * coeffs[16] + rgb_in_ptr[2] * coeffs[17];

					rgb_in_ptr = rgb_in_ptr + 3;
					xyz_out_ptr = xyz_out_ptr + 3;
					n = n - 1;
				}
				while (n > 0);// end while
			}

			return 1;
		}

		public unsafe static int ConvertXYZ2xyY(XYZ* xyz_in, UInt32 size, xyYData* xyY_out)
		{
			// x and y are X and Y over X + Y + Z and Y is carried through; black (0, 0, 0) gives
			// NaN chromaticity from 0/0.
			if (size > 0)
			{
				double* xyz_in_ptr = (double*)xyz_in;

				double* xyY_out_ptr = (double*)xyY_out;

				UInt32 n = size;

				do
				{
					xyY_out_ptr[0] = xyz_in_ptr[0] / (xyz_in_ptr[0] + xyz_in_ptr[1] + xyz_in_ptr[2]);

					xyY_out_ptr[1] = xyz_in_ptr[1] / (xyz_in_ptr[0] + xyz_in_ptr[1] + xyz_in_ptr[2]);

					xyY_out_ptr[2] = xyz_in_ptr[1];

					xyY_out_ptr = xyY_out_ptr + 3;
					xyz_in_ptr = xyz_in_ptr + 3;

					n = n - 1;
				}
				while (n > 0);// end while
			}

			return 1;
		}

		public unsafe static int ConvertxyY2XYZ(xyYData* xyY_in, UInt32 size, XYZ* XYZ_out)
		{
			if (size > 0)
			{
				double* xyY_in_ptr = (double*)xyY_in;

				double* XYZ_out_ptr = (double*)XYZ_out;

				UInt32 n = size;

				double y_chr;

				do
				{
					// Example: x 0.3127, y 0.3290, Y 1 gives X ≈ 0.9505 and Z ≈ 1.089; y = 0
					// divides by zero.
					XYZ_out_ptr[0] = xyY_in_ptr[2] * xyY_in_ptr[0] / xyY_in_ptr[1];

					XYZ_out_ptr[1] = xyY_in_ptr[2];

					y_chr = xyY_in_ptr[1];

					XYZ_out_ptr[2] = (1 - xyY_in_ptr[0] - y_chr) * xyY_in_ptr[2] / y_chr;

					xyY_in_ptr = xyY_in_ptr + 3;
					XYZ_out_ptr = XYZ_out_ptr + 3;

					n = n - 1;
				}
				while (n > 0);// end while

			}

			return 1;
		}

		/// <summary>
		/// Limits out-of-range RGB per sample according to manage_type. BYPASS (and any other strategy) copies
		/// the input unchanged. CHOP clamps each channel to [0,1]. MANAGED_HARDCLIP lifts negative
		/// triples and then scales the triple down so its largest channel is 1.
		/// </summary>
		public static unsafe int ManageOOGOOR(RGBData* rgb_in, RgbXyzConversCoeffs* conversion_coeffs, ManagementStrategyForOOGOOR manage_type, int size_data, RGBData* managed_rgb_out)
		{
			// conversion_coeffs is read only by MANAGED_HARDCLIP, which uses entries 12–14, the
			// luminance row of the RGB→XYZ matrix.
			if (size_data > 0)
			{
				double* rgb_in_ptr = (double*)rgb_in;

				double* managed_rgb_out_ptr = (double*)managed_rgb_out;

				double* coeffs = (double*)conversion_coeffs;

				int n = size_data;

				do
				{
					if (manage_type == ManagementStrategyForOOGOOR.BYPASS)
					{
						managed_rgb_out_ptr[0] = rgb_in_ptr[0];

						managed_rgb_out_ptr[1] = rgb_in_ptr[1];

						managed_rgb_out_ptr[2] = rgb_in_ptr[2];
					}
					else if (manage_type == ManagementStrategyForOOGOOR.CHOP)
					{
						double tmpChop;
						// 1
						tmpChop = rgb_in_ptr[0];

						// CHOP caps each channel at 1 first and raises negatives to 0 afterwards,
						// so (1.3, −0.2, 0.4) becomes (1, 0, 0.4).
						if (tmpChop > 1.0)
							managed_rgb_out_ptr[0] = 1.0;
						else
							managed_rgb_out_ptr[0] = tmpChop;

						// 2
						tmpChop = rgb_in_ptr[1];

						if (tmpChop > 1.0)
							managed_rgb_out_ptr[1] = 1.0;
						else
							managed_rgb_out_ptr[1] = tmpChop;

						// 3
						tmpChop = rgb_in_ptr[2];

						if (tmpChop > 1.0)
							managed_rgb_out_ptr[2] = 1.0;
						else
							managed_rgb_out_ptr[2] = tmpChop;

						//1
						if (managed_rgb_out_ptr[0] < 0)
							managed_rgb_out_ptr[0] = 0;

						//2
						if (managed_rgb_out_ptr[1] < 0)
							managed_rgb_out_ptr[1] = 0;

						//3 
						if (managed_rgb_out_ptr[2] < 0)
							managed_rgb_out_ptr[2] = 0;
					}
					else if (manage_type == ManagementStrategyForOOGOOR.MANAGED_HARDCLIP)
					{
						double R_in = rgb_in_ptr[0];
						double G_in = rgb_in_ptr[1];
						double B_in = rgb_in_ptr[2];

						// mc1 is the smallest of the three channels; only a negative minimum
						// triggers the lift.
						double min_GB = (G_in < B_in) ? G_in : B_in;

						double mc1 = (R_in < min_GB) ? R_in : min_GB;

						if (mc1 < 0.0)
						{
							// Luminance of the original triple, kept so the lifted triple can be
							// scaled back to the same Y.
							double new_mc1 = coeffs[12] * R_in + coeffs[13] * G_in + coeffs[14] * B_in;

							// Subtracting the negative minimum raises the lowest channel to
							// exactly 0 and the others by the same amount.
							managed_rgb_out_ptr[0] = R_in - mc1;

							managed_rgb_out_ptr[1] = rgb_in_ptr[1] - mc1;

							managed_rgb_out_ptr[2] = rgb_in_ptr[2] - mc1;

							double tmp2 = managed_rgb_out_ptr[0] * coeffs[12] + coeffs[13] * managed_rgb_out_ptr[1] + coeffs[14] * managed_rgb_out_ptr[2];

							double new_tmp1;

							// A lifted triple with zero luminance would divide by zero, so the
							// scale becomes 0 and the triple turns black.
							if (tmp2 == 0.0)
								new_tmp1 = 0.0;
							else
								new_tmp1 = new_mc1 / tmp2;

							// Example with luminance row 0.2, 0.7, 0.1: (1.2, −0.1, 0.5) has Y
							// 0.22, lifts to (1.3, 0, 0.6) with Y 0.32, and scales by 0.6875 to
							// about (0.894, 0, 0.413).
							managed_rgb_out_ptr[0] = managed_rgb_out_ptr[0] * new_tmp1;

							managed_rgb_out_ptr[1] = managed_rgb_out_ptr[1] * new_tmp1;

							managed_rgb_out_ptr[2] = managed_rgb_out_ptr[2] * new_tmp1;
						}
						else
						{
							managed_rgb_out_ptr[0] = R_in;

							managed_rgb_out_ptr[1] = rgb_in_ptr[1];

							managed_rgb_out_ptr[2] = rgb_in_ptr[2];
						}

						double R = managed_rgb_out_ptr[0];
						double G = managed_rgb_out_ptr[1];
						double B = managed_rgb_out_ptr[2];

						double max_GB;

						if (G > B)
							max_GB = G;
						else
							max_GB = B;

						double max;

						if (R > max_GB)
							max = R;
						else
							max = max_GB;

						// Runs whether or not a lift happened and keeps channel ratios: (2, 1,
						// 0.5) scales by 0.5 to (1, 0.5, 0.25).
						if (max > 1.0)
						{
							double scaling = 1.0 / max;

							managed_rgb_out_ptr[0] = R * scaling;

							managed_rgb_out_ptr[1] = G * scaling;

							managed_rgb_out_ptr[2] = B * scaling;
						}
					}
					else // manage_type == ManagementStrategyForOOGOOR.NO_MANAGEMENT
					{
						managed_rgb_out_ptr[0] = rgb_in_ptr[0];

						managed_rgb_out_ptr[1] = rgb_in_ptr[1];

						managed_rgb_out_ptr[2] = rgb_in_ptr[2];
					}

					rgb_in_ptr = rgb_in_ptr + 3;

					managed_rgb_out_ptr = managed_rgb_out_ptr + 3;

					n = n - 1;
				}
				while ((UInt32)n > 0);// end while;
			} // if (size_data > 0)
			return 1;
		}

		// Repeats each entry as many times as its weight factor
		public static unsafe int ApplyWiFactor(refData* data_in, int* weight_factor, int size_data, refData* data_expanded)
		{
			// n counts written entries across all inputs, so data_expanded must hold the sum of
			// all weights; a weight of 0 or below skips its entry. Example: weights {2, 0, 1} on
			// A, B, C give A, A, C.
			int n = 0;

			double* data_in_ptr = (double*)data_in;

			double* data_expanded_ptr = (double*)data_expanded;

			// A size_data of 0 or below runs no iterations and writes nothing.
			for (int i = 0; i < size_data; i++)
			{
				for (int j = 0; j <= weight_factor[i] - 1; j++)
				{
					data_expanded_ptr[n * 3] = data_in_ptr[i * 3];

					data_expanded_ptr[n * 3 + 1] = data_in_ptr[i * 3 + 1];

					data_expanded_ptr[n * 3 + 2] = data_in_ptr[i * 3 + 2];

					n = n + 1;
				}
			}

			return 1;
		}

		// Concatenates the body and the appendix refData sets into data_combined
		public static unsafe int AppendColor(refData* data_body, refData* data_appendix, int size_body, int size_appendix, refData* data_combined)
		{
			// The body is copied first so the appendix can land directly after it.
			double* data_body_ptr = (double*)data_body;

			double* data_combined_ptr = (double*)data_combined;

			int i = 0;


			if (size_body > 0)
			{
				int n = size_body;

				do
				{
					data_combined_ptr[0] = data_body_ptr[0];

					data_combined_ptr[1] = data_body_ptr[1];

					data_combined_ptr[2] = data_body_ptr[2];

					data_body_ptr = data_body_ptr + 3;

					data_combined_ptr = data_combined_ptr + 3;

					n = n - 1;
				}
				while ((UInt32)n > 0); // end while
			}

			// Appendix entries start at offset size_body × 3 doubles: sizes 3 and 2 give five
			// entries, with the appendix at indices 3 and 4.
			int new_size = size_appendix + size_body;

			// Entered when size_appendix is positive, so a zero or negative appendix copies
			// nothing.
			if (size_body < new_size)
			{
				double* data_combined_tail_ptr = (double*)data_combined + size_body * 3; // start of the appended elements

				double* data_appendix_ptr = (double*)data_appendix;

				i = new_size - size_body;

				do
				{
					data_combined_tail_ptr[0] = data_appendix_ptr[0];

					data_combined_tail_ptr[1] = data_appendix_ptr[1];

					data_combined_tail_ptr[2] = data_appendix_ptr[2];

					data_appendix_ptr = data_appendix_ptr + 3;

					data_combined_tail_ptr = data_combined_tail_ptr + 3;

					i = i - 1;
				}
				while ((UInt32)i > 0);// end while;

			} // if size_body < new_size

			return 1;

		} // AppendColor

		// Copies RefData to RGB structure
		public static unsafe int CopyRefData2RGB(refData* data_generic, int size_data, RGBData* data_rgb)
		{
			// Reverse of copyRGB2refData: size_data triples copied unchanged; a zero or negative
			// size copies nothing.
			if (size_data > 0)
			{
				double* data_generic_ptr = (double*)data_generic;

				double* data_rgb_ptr = (double*)data_rgb;

				int n = size_data;

				do
				{
					data_rgb_ptr[0] = data_generic_ptr[0];

					data_rgb_ptr[1] = data_generic_ptr[1];

					data_rgb_ptr[2] = data_generic_ptr[2];

					data_generic_ptr = data_generic_ptr + 3;

					data_rgb_ptr = data_rgb_ptr + 3;

					n = n - 1;
				}
				while ((UInt32)n > 0);// end while

			} // if

			return 1;

		} // CopyRefData2RGB()

		// Copies RefData to XYZ structure
		public static unsafe int CopyRefData2XYZ(refData* data_generic, int size_data, XYZ* data_xyz)
		{
			// Reverse of CopyXYZ2RefData: size_data triples copied unchanged; a zero or negative
			// size copies nothing.
			if (size_data > 0)
			{
				double* data_generic_ptr = (double*)data_generic;

				double* data_xyz_ptr = (double*)data_xyz;

				int n = size_data;

				do
				{
					data_xyz_ptr[0] = data_generic_ptr[0];

					data_xyz_ptr[1] = data_generic_ptr[1];

					data_xyz_ptr[2] = data_generic_ptr[2];

					data_generic_ptr = data_generic_ptr + 3;

					data_xyz_ptr = data_xyz_ptr + 3;

					n = n - 1;
				}
				while ((UInt32)n > 0);// end while

			} // if

			return 1;

		} // CopyRefData2XYZ()

		/// <summary>
		/// Fills color_diff with one CIEDE2000 value per sample, comparing reference and predicted
		/// XYZ after both are converted to Lab against the same white.
		/// </summary>
		public static unsafe int ColorErrorEstimation(XYZ* xyz_ref, XYZ* xyz_predicted, XYZ* xyz_white, int size_data, double* color_diff)
		{
			// The white is read even when size_data is 0, so xyz_white must always point at one
			// triple.
			double* xyz_white_ptr = (double*)xyz_white;

			PointDouble3D white = new PointDouble3D(xyz_white_ptr[0], xyz_white_ptr[1], xyz_white_ptr[2]);

			int present_index = 0;

			if (size_data > 0)
			{
				double* xyz_predicted_ptr = (double*)xyz_predicted;

				double* xyz_ref_ptr = (double*)xyz_ref;

				do
				{
					PointDouble3D temp1 = new PointDouble3D(xyz_ref_ptr[0], xyz_ref_ptr[1], xyz_ref_ptr[2]);

					PointDouble3D temp2 = new PointDouble3D(xyz_predicted_ptr[0], xyz_predicted_ptr[1], xyz_predicted_ptr[2]);

					PointDoubleLab referencePoint = XYZ2Lab(white, temp1);

					PointDoubleLab predictedPoint = XYZ2Lab(white, temp2);

					// calculation of color difference
					color_diff[present_index] = CIEDE2000(referencePoint, predictedPoint);

					present_index = present_index + 1;

					xyz_ref_ptr = xyz_ref_ptr + 3;

					xyz_predicted_ptr = xyz_predicted_ptr + 3;
				}
				while (present_index < size_data);// end while

			} // if size_data > 0

			return 1;

		} // ColorErrorEstimation

		/// <summary>
		/// Writes LUT_out only for black inputs and, under the two grays-constraint options, for
		/// neutral inputs; every other LUT_out entry keeps what the caller put there, so LUT_out is
		/// expected to be prefilled.
		/// </summary>
		public static unsafe int Modify3DLUT(RGBData* LUT_in, int size_LUT, UserPickDataAppendAndContstraintOption constraint_option, RGBData* LUT_out)
		{

			if (size_LUT > 0)
			{

				double first_member, second_member;

				int i;

				double* LUT_in_ptr = (double*)LUT_in;

				double* LUT_out_ptr = (double*)LUT_out;

				i = size_LUT;

				do
				{
					// First pass: an input of exactly (0, 0, 0) forces black; the comparison is
					// exact, so 1e-12 does not count.
					if ((LUT_in_ptr[0] == 0.0) &&
						(LUT_in_ptr[1] == 0.0) &&
						(LUT_in_ptr[2] == 0.0))
					{
						LUT_out_ptr[0] = 0.0;

						LUT_out_ptr[1] = 0.0;

						LUT_out_ptr[2] = 0.0;
					}

					LUT_in_ptr = LUT_in_ptr + 3;

					LUT_out_ptr = LUT_out_ptr + 3;

					i = i - 1;
				}
				while ((UInt32)i > 0);// end while

				LUT_out_ptr = (double*)LUT_out;

				LUT_in_ptr = (double*)LUT_in;

				i = size_LUT;

				do
				{
					// Second pass: with a grays constraint, an input whose channels are exactly
					// equal is copied to all three outputs, so (0.5, 0.5, 0.5) stays neutral;
					// black meets this too and is written as 0 again.
					if ((constraint_option == UserPickDataAppendAndContstraintOption.APPEND_NONE_WITH_GRAYS_CONSTRAINT) ||
						(constraint_option == UserPickDataAppendAndContstraintOption.APPEND_GRAYS_WITH_GRAYS_CONSTRAINT))
					{
						first_member = LUT_in_ptr[0];

						second_member = LUT_in_ptr[1];

						if ((first_member == second_member) &&
							(second_member == LUT_in_ptr[2]))
						{
							LUT_out_ptr[0] = first_member;

							LUT_out_ptr[1] = first_member;

							LUT_out_ptr[2] = first_member;
						}

					}

					LUT_in_ptr = LUT_in_ptr + 3;

					LUT_out_ptr = LUT_out_ptr + 3;

					i = i - 1;
				}
				while ((UInt32)i > 0);// end while

			} // if size_LUT > 0

			return 1;

		} // Modify3DLUT

		/// <summary>
		/// Tests whether an xy point lies inside the triangle of three vertices and reports its
		/// distance to each vertex; euc_distance_vertices must hold three doubles and is written
		/// whatever the result.
		/// </summary>
		public static unsafe int IsPrimaryWithinGamut(double* primary_xy, double* gamut_vertice1_xy, double* gamut_vertice2_xy, double* gamut_vertice3_xy, double* euc_distance_vertices)
		{
			const int inside = 1;
			const int not_inside = 0;

			int retval;

			double view_v, view_w, rho;

			double vector_v, vector_w;

			double w_component, v_component;

			double covariance, common_denominator;

			double a11, a12, a21, a22, a31, a32;


			// vector_v, vector_w are the x and y of edge vertex1→vertex3, w_component and
			// v_component the x and y of edge vertex1→vertex2, and view_v, view_w the point
			// relative to vertex1.
			vector_v = gamut_vertice3_xy[0] - gamut_vertice1_xy[0];

			vector_w = gamut_vertice3_xy[1] - gamut_vertice1_xy[1];

			w_component = gamut_vertice2_xy[0] - gamut_vertice1_xy[0];

			v_component = gamut_vertice2_xy[1] - gamut_vertice1_xy[1];

			view_v = primary_xy[0] - gamut_vertice1_xy[0];

			view_w = primary_xy[1] - gamut_vertice1_xy[1];

			// a11 and a22 are squared edge lengths, a12 = a21 their dot product, and a31, a32 the
			// point's dot products with each edge: the normal equations for the point as
			// rho·edge13 + covariance·edge12.
			a11 = vector_v * vector_v + vector_w * vector_w; // norm

			covariance = vector_v * w_component + v_component * vector_w;

			a12 = covariance;

			a21 = covariance;

			a31 = view_v * vector_v + vector_w * view_w;

			a22 = v_component * v_component + w_component * w_component;

			a32 = view_v * w_component + v_component * view_w;

			// Zero for collinear vertices; the divisions then yield infinities or NaN, and every
			// such case fails the test below and returns not_inside.
			common_denominator = a22 * a11 - a12 * a21;

			rho = (a22 * a31 - a32 * a12) / common_denominator;

			// covariance is reused to hold the coefficient along edge vertex1→vertex2.
			covariance = (a32 * a11 - a31 * a21) / common_denominator;

			/* Euclidian distances to vertices */

			double delta_x, delta_y;

			delta_x = gamut_vertice1_xy[0] - primary_xy[0];
			delta_y = gamut_vertice1_xy[1] - primary_xy[1];
			euc_distance_vertices[0] = Math.Sqrt(delta_y * delta_y + delta_x * delta_x);

			delta_x = gamut_vertice2_xy[0] - primary_xy[0];
			delta_y = gamut_vertice2_xy[1] - primary_xy[1];
			euc_distance_vertices[1] = Math.Sqrt(delta_y * delta_y + delta_x * delta_x);

			delta_x = gamut_vertice3_xy[0] - primary_xy[0];
			delta_y = gamut_vertice3_xy[1] - primary_xy[1];
			euc_distance_vertices[2] = Math.Sqrt(delta_y * delta_y + delta_x * delta_x);

			retval = not_inside;

			// Both coefficients must be non-negative and their sum strictly below 1, so a point on
			// the vertex2–vertex3 edge counts as not inside. Example: vertices (0,0), (1,0), (0,1)
			// with point (0.25, 0.25) give rho = covariance = 0.25, sum 0.5, inside.
			if (rho >= 0.0 && covariance >= 0.0 && covariance + rho < 1.0)
				retval = inside;

			return retval;
		}

	}
}
