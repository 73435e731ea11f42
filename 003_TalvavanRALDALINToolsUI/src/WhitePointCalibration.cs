/*
 * Computes a display white-point calibration from the XYZ values or chromaticities of the red,
 * green and blue primaries, held in a single shared instance. TestMain and UpdateMLL run the same
 * pipeline. It builds a luminance-normalised RGB-to-XYZ matrix and its inverse, estimates native
 * and target colour temperatures, and looks up the target's black-body point in a table copied
 * from ColorManagment.CTMap. It then derives a minimum-luminance-loss point on that temperature's
 * line, blends the two points with a slider, and turns the blend into per-channel scale factors,
 * loss percentages and gamma-corrected drive levels. Every step reads and writes fields rather
 * than passing results along, so the call order within the pipeline matters. GetOffsetByCT and
 * CalculateRGB reuse the black-body and minimum-loss points left by the last pipeline run. Each
 * step returns 1, except that Target_WP_BB_xy returns 0 and halts the run when the target
 * temperature is not in the table.
 */
using System;
using System.Drawing;

namespace Talvavan.RALDALIN.Tools.UI {
    class WhitePointCalibration {

        /// <summary>
        /// The constructor fills the temperature tables once, so BlackBodyLookup can work before
        /// any pipeline run.
        /// </summary>
        private WhitePointCalibration() {                       
            CCT_Table();
        }

        /// <summary>
        /// Creates the single instance on the first call and returns that same object on every
        /// later call.
        /// </summary>
        public static WhitePointCalibration GetInstance() {
            if (m_instance == null) {
                m_instance = new WhitePointCalibration();
            }

            return m_instance;
        }

        //
        // Initialize:
        //
        private void Init()
        {
            // Loading preset 0 overwrites every primary, white and gamma field and sets m_usercase
            // to 0. As a result, each TestMain run discards values set earlier through
            // SetWhitePoint or SetGamma.
            SetUseCase(0);
        }

        //
        // Main Function:
        //

        public void TestMain()
        {
            Init();

            //
            // Change User Input Parameters to XYZ Type 0:
            //
            if (XYZ_Type == 0)
            {
                // XYZ_Type 0 means the fields already hold tristimulus values. They are packed
                // row-major: entries 0–2 are the X of R, G, B, entries 3–5 their Y, and entries
                // 6–8 their Z.
                RGB_XYZ1[0] = R_Max_X;
                RGB_XYZ1[1] = G_Max_X;
                RGB_XYZ1[2] = B_Max_X;

                RGB_XYZ1[3] = R_Max_Y;
                RGB_XYZ1[4] = G_Max_Y;
                RGB_XYZ1[5] = B_Max_Y;

                RGB_XYZ1[6] = R_Max_Z;
                RGB_XYZ1[7] = G_Max_Z;
                RGB_XYZ1[8] = B_Max_Z;
            }
            else
            {
                // Otherwise the fields hold chromaticity coordinates, packed per primary as (x, y,
                // z). Convert_xyz_To_XYZ then writes RGB_XYZ1 in the same row-major layout the
                // other branch uses.
                double[] RGB_xyz = new double[9];
                double[] WP_xyz = new double[3];

                RGB_xyz[0] = R_Max_X;
                RGB_xyz[1] = R_Max_Y;
                RGB_xyz[2] = R_Max_Z;

                RGB_xyz[3] = G_Max_X;
                RGB_xyz[4] = G_Max_Y;
                RGB_xyz[5] = G_Max_Z;

                RGB_xyz[6] = B_Max_X;
                RGB_xyz[7] = B_Max_Y;
                RGB_xyz[8] = B_Max_Z;

                WP_xyz[0] = W_Max_X;
                WP_xyz[1] = W_Max_Y;
                WP_xyz[2] = W_Max_Z;

                if (Convert_xyz_To_XYZ(RGB_xyz, WP_xyz) != 1) return;
            }

            //
            // Apply Gamma
            //
            Gamma1[0] = GammaR;
            Gamma1[1] = GammaG;
            Gamma1[2] = GammaB;

            //	
            // Convert RGB_XYZ_SF to RGB_XYZ_Nor and find native white point:
            //

            if (Native_RGB_To_XYZ(RGB_XYZ1) != 1) return;

            //
            // Calculate XYZ to RGB_XYZ_SF Conversion Matrix:
            //
            if (Native_XYZ_To_RGB(RGB_XYZ_Nor1) != 1) return;


            //
            // Find Native White Point Lookup Table Index from x,y,L(lum) Coordinate:
            //

            if (Native_White_T(RGB_XYZ1) != 1) return;

            //	
            // Find Target White Point Lookup Table Index from x,y,L (lum) Coordinate:
            //  

            if (m_usercase == 3)
            {
                // Use case 3 derives the target temperature from the target chromaticity
                // Target_x1, Target_y1.
                if (Target_White_T((double)Target_x1, (double)Target_y1) != 1) return;
            }
            else
            {
                // Other use cases round the requested temperature to the nearest 50. For example,
                // 6480 gives 6480/50 + 0.5 = 130.1, which truncates to 130, and 130 × 50 = 6500.
                TargetWP_T_Rounded1 = (int)(Target_CCT / 50.0f + 0.5) * 50;
                printf("Target_WP_T_Rounded1 = {0:D} \n", TargetWP_T_Rounded1);
            }

            // Rebuilds the temperature tables from the current CTMap before the lookup, so a
            // changed map is picked up on each run.
            if (CCT_Table() != 1) return;

            //	
            // Find Target White Point Black Body Coordinate and Y offset:
            //

            if (Target_WP_BB_xy(TargetWP_T_Rounded1) != 1) return;


            //	
            // Calculate Target White Point Black Body Luminance Loss:
            //

            if (Target_WP_BB_LL(TargetWP_x_BB1, TargetWP_y_BB1, XYZ_RGB_Nor1, RGB_XYZ_Nor1) != 1) return;


            //	
            // Calculate Target White Point Minimum Luminance Loss:
            //  

            if (Target_WP_MLL_xyLL(NativeWP_T_Rounded1, TargetWP_T_Rounded1, TargetWP_Slope1, y_Intercept1, RGB_XYZ_Nor1) != 1)
                return;


            //	
            // Calculate Target White Point Intermediate (Blcak Body to Minimum) Point
            //
            // Slider: Black Body Point = 0.0 <-> Minimum Luminance Loss Point = 1.0; 
            //

            if (Target_WP_INT_xyLL(Slider_Pos1, TargetWP_x_BB1, TargetWP_x_MLL1, TargetWP_y_BB1, TargetWP_y_MLL1, XYZ_RGB_Nor1, RGB_XYZ_Nor1) != 1)
                return;

            //
            // Apply Gamma:
            //
            if (ApplyPanelGamma(Gamma1, RGB_SF1) != 1)
                return;

        } //End of main TestMain():


        //
        // ConvertXYZtoXYZ:
        //
        private int Convert_xyz_To_XYZ(double[] xyz, double[] xyzW)
        {
            // Builds the RGB-to-XYZ matrix from chromaticities. Each column of Npm is one
            // primary's XYZ with Y set to 1: (x/y, 1, (1−x−y)/y). Per-primary factors then scale
            // the columns so that full R+G+B reproduces the white point at Y = 1.
            double R_x;
            double R_y;
            double R_z;

            double G_x;
            double G_y;
            double G_z;

            double B_x;
            double B_y;
            double B_z;

            //
            // White Point Coordinate (x,y,z):
            //
            double W_x;
            double W_y;
            double W_z;

            // XYZ Conversion variables:

            double[,] Npm = new double[3, 3];
            double[,] Npm1 = new double[3, 3];

            double Det;


            R_x = xyz[0];
            R_y = xyz[1];
            R_z = xyz[2];
            G_x = xyz[3];
            G_y = xyz[4];
            G_z = xyz[5];
            B_x = xyz[6];
            B_y = xyz[7];
            B_z = xyz[8];
            W_x = xyzW[0];
            W_y = xyzW[1];
            W_z = xyzW[2];

            //
            Npm[0, 0] = (R_x / R_y);
            Npm[1, 0] = 1.0;
            Npm[2, 0] = (1.0 - R_x - R_y) / R_y;
            //
            Npm[0, 1] = (G_x / G_y);
            Npm[1, 1] = 1.0;
            Npm[2, 1] = (1.0 - G_x - G_y) / G_y;
            //
            Npm[0, 2] = (B_x / B_y);
            Npm[1, 2] = 1.0;
            Npm[2, 2] = (1.0 - B_x - B_y) / B_y;

            //
            // Inverse Npm:
            //
            Det = Npm[0, 0] * (Npm[2, 2] * Npm[1, 1] - Npm[2, 1] * Npm[1, 2])
                - Npm[1, 0] * (Npm[2, 2] * Npm[0, 1] - Npm[2, 1] * Npm[0, 2])
                + Npm[2, 0] * (Npm[1, 2] * Npm[0, 1] - Npm[1, 1] * Npm[0, 2]);

            // Inverts Npm through its cofactors divided by the determinant. Nothing checks Det, so
            // collinear primaries (Det = 0) yield infinite or NaN entries.
            Npm1[0, 0] = (Npm[2, 2] * Npm[1, 1] - Npm[2, 1] * Npm[1, 2]) / Det;
            Npm1[0, 1] = -(Npm[2, 2] * Npm[0, 1] - Npm[2, 1] * Npm[0, 2]) / Det;
            Npm1[0, 2] = (Npm[1, 2] * Npm[0, 1] - Npm[1, 1] * Npm[0, 2]) / Det;
            Npm1[1, 0] = -(Npm[2, 2] * Npm[1, 0] - Npm[2, 0] * Npm[1, 2]) / Det;
            Npm1[1, 1] = (Npm[2, 2] * Npm[0, 0] - Npm[2, 0] * Npm[0, 2]) / Det;
            Npm1[1, 2] = -(Npm[1, 2] * Npm[0, 0] - Npm[1, 0] * Npm[0, 2]) / Det;
            Npm1[2, 0] = (Npm[2, 1] * Npm[1, 0] - Npm[2, 0] * Npm[1, 1]) / Det;
            Npm1[2, 1] = -(Npm[2, 1] * Npm[0, 0] - Npm[2, 0] * Npm[0, 1]) / Det;
            Npm1[2, 2] = (Npm[1, 1] * Npm[0, 0] - Npm[1, 0] * Npm[0, 1]) / Det;

            //
            // Scaling Factors:
            //

            double Wx = W_x / W_y;
            double Wy = 1.0;
            double Wz = (1.0 - W_x - W_y) / W_y;

            // Sr, Sg, Sb solve Npm·S = W, where W is the white point's XYZ at Y = 1. They are the
            // amount of each primary needed to make that white.
            double Sr = Npm1[0, 0] * Wx + Npm1[0, 1] * Wy + Npm1[0, 2] * Wz;
            double Sg = Npm1[1, 0] * Wx + Npm1[1, 1] * Wy + Npm1[1, 2] * Wz;
            double Sb = Npm1[2, 0] * Wx + Npm1[2, 1] * Wy + Npm1[2, 2] * Wz;


            //
            // Compute new XYZ values for RGB:
            //
            RGB_XYZ1[0] = Sr * Npm[0, 0];
            // Multiplies each column by its primary's factor and stores the result row-major in
            // RGB_XYZ1. Columns stay R, G, B, and rows become X, Y, Z.
            RGB_XYZ1[1] = Sg * Npm[0, 1];
            RGB_XYZ1[2] = Sb * Npm[0, 2];

            RGB_XYZ1[3] = Sr * Npm[1, 0];
            RGB_XYZ1[4] = Sg * Npm[1, 1];
            RGB_XYZ1[5] = Sb * Npm[1, 2];

            RGB_XYZ1[6] = Sr * Npm[2, 0];
            RGB_XYZ1[7] = Sg * Npm[2, 1];
            RGB_XYZ1[8] = Sb * Npm[2, 2];


            return 1;
        } //End of function Convert_xyz_To_XYZ():


        //
        // Native_RGB_To_XYZ:
        //
        private int Native_RGB_To_XYZ(double[] RGB_XYZ)
        {
            //
            // Normalize XYZ to L=R+G+B=1:
            //
            double rgb_xyz = RGB_XYZ[3] + RGB_XYZ[4] + RGB_XYZ[5];

            // Every entry is divided by the white luminance (the sum of the Y row), so full white
            // has Y = 1 and losses can be read directly as 1 − Y. For preset 2 the divisor is
            // 84.94 + 279.9 + 58.37 = 423.21.
            RGB_XYZ_Nor1[0] = RGB_XYZ[0] / rgb_xyz;
            RGB_XYZ_Nor1[1] = RGB_XYZ[1] / rgb_xyz;
            RGB_XYZ_Nor1[2] = RGB_XYZ[2] / rgb_xyz;

            RGB_XYZ_Nor1[3] = RGB_XYZ[3] / rgb_xyz;
            RGB_XYZ_Nor1[4] = RGB_XYZ[4] / rgb_xyz;
            RGB_XYZ_Nor1[5] = RGB_XYZ[5] / rgb_xyz;

            RGB_XYZ_Nor1[6] = RGB_XYZ[6] / rgb_xyz;
            RGB_XYZ_Nor1[7] = RGB_XYZ[7] / rgb_xyz;
            RGB_XYZ_Nor1[8] = RGB_XYZ[8] / rgb_xyz;

            printf("RGB_XYZ_Nor1: \n");
            printf(" {0:0.0000} {1:0.0000} {2:0.0000} \n", RGB_XYZ_Nor1[0], RGB_XYZ_Nor1[1], RGB_XYZ_Nor1[2]);
            printf(" {0:0.0000} {1:0.0000} {2:0.0000} \n", RGB_XYZ_Nor1[3], RGB_XYZ_Nor1[4], RGB_XYZ_Nor1[5]);
            printf(" {0:0.0000} {1:0.0000} {2:0.0000} \n", RGB_XYZ_Nor1[6], RGB_XYZ_Nor1[7], RGB_XYZ_Nor1[8]);


            return 1;
        } //End of function Native_RGB_To_XYZ():

        //
        // Native_XYZ_To_RGB:
        //
        private int Native_XYZ_To_RGB(double[] RGB_XYZ_Nor)
        {
            // Inverts the normalised matrix by cofactors over the determinant, keeping the
            // row-major layout. The result maps an XYZ colour to the linear R, G, B amounts;
            // native white, with Y = 1, maps to (1, 1, 1).
            double Det = RGB_XYZ_Nor[0] * (RGB_XYZ_Nor[8] * RGB_XYZ_Nor[4] - RGB_XYZ_Nor[7] * RGB_XYZ_Nor[5])
                - RGB_XYZ_Nor[3] * (RGB_XYZ_Nor[8] * RGB_XYZ_Nor[1] - RGB_XYZ_Nor[7] * RGB_XYZ_Nor[2])
                + RGB_XYZ_Nor[6] * (RGB_XYZ_Nor[5] * RGB_XYZ_Nor[1] - RGB_XYZ_Nor[4] * RGB_XYZ_Nor[2]);

            XYZ_RGB_Nor1[0] = (RGB_XYZ_Nor[8] * RGB_XYZ_Nor[4] - RGB_XYZ_Nor[7] * RGB_XYZ_Nor[5]) / Det;
            XYZ_RGB_Nor1[1] = -(RGB_XYZ_Nor[8] * RGB_XYZ_Nor[1] - RGB_XYZ_Nor[7] * RGB_XYZ_Nor[2]) / Det;
            XYZ_RGB_Nor1[2] = (RGB_XYZ_Nor[5] * RGB_XYZ_Nor[1] - RGB_XYZ_Nor[4] * RGB_XYZ_Nor[2]) / Det;

            XYZ_RGB_Nor1[3] = -(RGB_XYZ_Nor[8] * RGB_XYZ_Nor[3] - RGB_XYZ_Nor[6] * RGB_XYZ_Nor[5]) / Det;
            XYZ_RGB_Nor1[4] = (RGB_XYZ_Nor[8] * RGB_XYZ_Nor[0] - RGB_XYZ_Nor[6] * RGB_XYZ_Nor[2]) / Det;
            XYZ_RGB_Nor1[5] = -(RGB_XYZ_Nor[5] * RGB_XYZ_Nor[0] - RGB_XYZ_Nor[3] * RGB_XYZ_Nor[2]) / Det;

            XYZ_RGB_Nor1[6] = (RGB_XYZ_Nor[7] * RGB_XYZ_Nor[3] - RGB_XYZ_Nor[6] * RGB_XYZ_Nor[4]) / Det;
            XYZ_RGB_Nor1[7] = -(RGB_XYZ_Nor[7] * RGB_XYZ_Nor[0] - RGB_XYZ_Nor[6] * RGB_XYZ_Nor[1]) / Det;
            XYZ_RGB_Nor1[8] = (RGB_XYZ_Nor[4] * RGB_XYZ_Nor[0] - RGB_XYZ_Nor[3] * RGB_XYZ_Nor[1]) / Det;


            printf("XYZ_RGB_Nor1: \n");
            printf(" {0:0.0000} {1:0.0000} {2:0.0000} \n", XYZ_RGB_Nor1[0], XYZ_RGB_Nor1[1], XYZ_RGB_Nor1[2]);
            printf(" {0:0.0000} {1:0.0000} {2:0.0000} \n", XYZ_RGB_Nor1[3], XYZ_RGB_Nor1[4], XYZ_RGB_Nor1[5]);
            printf(" {0:0.0000} {1:0.0000} {2:0.0000} \n\n", XYZ_RGB_Nor1[6], XYZ_RGB_Nor1[7], XYZ_RGB_Nor1[8]);

            return 1;
        } //End of function Native_XYZ_To_RGB():


        //
        // Native_White_T():
        //
        private int Native_White_T(double[] RGB_XYZ)
        {
            // Sums each row to get the native white's X, Y, Z, then its chromaticity. This step
            // receives the unnormalised RGB_XYZ1, but the scale cancels in x and y.
            double W_X = RGB_XYZ[0] + RGB_XYZ[1] + RGB_XYZ[2];
            double W_Y = RGB_XYZ[3] + RGB_XYZ[4] + RGB_XYZ[5];
            double W_Z = RGB_XYZ[6] + RGB_XYZ[7] + RGB_XYZ[8];

            double Wx = W_X / (W_X + W_Y + W_Z);
            double Wy = W_Y / (W_X + W_Y + W_Z);

            double DW = 0.0;
            double y = 0.0;
            double n = 0.0;
            double NativeWP_T = 0.0;

            DW = 0.3127 - Wx;
            DW = 0.329 - Wy;

            // Temperature is an exponential fit in n = (x − 0.3366)/(y − 0.1735). For x = 0.3127,
            // y = 0.329, n = −0.1537. The three terms then give about 7388.8 + 61.8 + 0.0003 −
            // 949.9 ≈ 6500.8, which rounds to 6500.
            y = Wx - 0.3366;
            n = Wy - 0.1735;
            double yn = y / n;

            NativeWP_T = (-949.86315) + (6253.80338) * exp(-yn / 0.92159) + (28.70599) * exp(-yn / 0.20039) + (0.00004) * exp(-yn / 0.07125);
            // Rounds to the nearest multiple of 50 so the result can match a table entry.
            NativeWP_T_Rounded1 = ((int)(NativeWP_T / 50.0 + 0.5)) * 50;

            printf("NativeWP_T = {0:0} NativeWP_T_Rounded = {1:D} \n", NativeWP_T, NativeWP_T_Rounded1);

            return 1;
        }   //End of function Native_White_T():


        //
        // Target_White_T():
        //
        private int Target_White_T(double Target_x, double Target_y)
        {
            // Applies the same fit as Native_White_T to the supplied target chromaticity, and
            // leaves the result, rounded to a multiple of 50, in TargetWP_T_Rounded1.
            double DW;
            double y;
            double n;

            DW = 0.3127 - Target_x;
            DW = 0.329 - Target_y;

            y = Target_x - 0.3366;
            n = Target_y - 0.1735;
            double yn = y / n;

            double TargetWP_T = (-949.86315) + (6253.80338) * exp(-yn / 0.92159) + (28.70599) * exp(-yn / 0.20039) + (0.00004) * exp(-yn / 0.07125);

            TargetWP_T_Rounded1 = ((int)(TargetWP_T / 50.0 + 0.5)) * 50;

            printf("Target_White_T = {0:0} Target_White_T_Rounded1 = {1:D} \n", TargetWP_T, TargetWP_T_Rounded1);

            return 1;
        }   //End of function Target_White_T():


        //
        // CCT_Table:
        //
        private int CCT_Table()
        {
            // CTMap is read as consecutive records of five floats: temperature, x, y, a value
            // whose reciprocal is stored as the slope, and an x-intercept. The map length has to
            // be a multiple of five and hold at most CCT_No records, otherwise the indexing
            // throws.
            ColorManagment m = ColorManagment.GetInstance();
            float[] map = m.CTMap;
            int mapSize = map.Length;

            for (int i = 0, j = 0; i < mapSize; i += 5, j++)
            {
                CCT[j] = (int)map[i];
                CCT_x[j] = map[i + 1];
                CCT_y[j] = map[i + 2];
                // A stored value of 0 produces an infinite slope here.
                CCT_Slope[j] = 1.0 / map[i + 3];
                CCT_x_Intercept[j] = map[i + 4];
            }

            return 1;

        } //End of function CCT_Table:

        //
        // Target_WP_BB_xy():
        //
        private int Target_WP_BB_xy(int TargetWP_T_Rounded)
        {
            int j;

            // A linear search that needs an exact match with the rounded temperature. Reaching the
            // last index without a match returns 0, which stops the calling pipeline.
            for (j = 0; j < CCT_No; j++)
            {
                if (CCT[j] == TargetWP_T_Rounded)
                {
                    TargetWP_x_BB1 = CCT_x[j];
                    TargetWP_y_BB1 = CCT_y[j];
                    TargetWP_Slope1 = CCT_Slope[j];
                    // The intercept defines the line y = slope·x + intercept through the
                    // black-body point. Target_WP_MLL_xyLL uses this line as its constraint.
                    y_Intercept1 = TargetWP_y_BB1 - TargetWP_Slope1 * TargetWP_x_BB1;
                    printf("TargetWP_x_BB1 = {0:0.000000} TargetWP_y_BB1 = {1:0.000000} TargetWP_Slope1 = {2:0.000000}  y_Intercept1 = {3:0.000000} \n",
                        TargetWP_x_BB1, TargetWP_y_BB1, TargetWP_Slope1, y_Intercept1);
                    break;
                }
                else if (j == CCT_No - 1)
                {
                    printf("ALARM: Target white point CCT is out of valid range of 2000K to 20000K! \n");
                    return 0;
                }
            }

            return 1;
        } //End of function Target_WP_BB_xy:


        //
        // Target_WP_BB_LL():
        //
        private int Target_WP_BB_LL(double TargetWP_x_BB, double TargetWP_y_BB, double[] XYZ_RGB_Nor, double[] RGB_XYZ_Nor)
        {

            double TargetWhite_X_BB;
            double TargetWhite_Y_BB;
            double TargetWhite_Z_BB;

            // Converts the black-body chromaticity to XYZ at Y = 1, then to linear RGB through the
            // inverse matrix.
            double[] scaled_XYZ_RGB = new double[9];

            double Y = 1.0;

            double X = TargetWP_x_BB * (Y / TargetWP_y_BB);
            double Z = (1.0 - TargetWP_x_BB - TargetWP_y_BB) * (Y / TargetWP_y_BB);
            printf("BB XYZ: {0:0.0000} {1:0.0000} {2:0.0000} \n\n", X, Y, Z);

            double R_SF = XYZ_RGB_Nor[0] * X + XYZ_RGB_Nor[1] * Y + XYZ_RGB_Nor[2] * Z;
            double G_SF = XYZ_RGB_Nor[3] * X + XYZ_RGB_Nor[4] * Y + XYZ_RGB_Nor[5] * Z;
            double B_SF = XYZ_RGB_Nor[6] * X + XYZ_RGB_Nor[7] * Y + XYZ_RGB_Nor[8] * Z;

            printf("R_SF = {0:0.000} G_SF = {1:0.000} B_SF = {2:0.000} \n\n", R_SF, G_SF, B_SF);

            //
            // Scale R,G,B so that Max = 1.0:
            //

            double Max;

            // Divides by the largest channel so that channel is fully driven (1.0) and the others
            // are reduced. A panel cannot go above full drive, so matching the colour costs
            // luminance.
            if (R_SF >= G_SF && R_SF >= B_SF)
                Max = R_SF;
            else if (G_SF >= R_SF && G_SF >= B_SF)
                Max = G_SF;
            else
                Max = B_SF;

            R_SF /= Max;
            G_SF /= Max;
            B_SF /= Max;

            printf("Max = {0:0.000000} R_SF = {1:0.000000} G_SF = {2:0.000000} B_SF = {3:0.000000} \n\n",
                Max, R_SF, G_SF, B_SF);

            //
            // Target White Point Luminance Loss
            //

            double LLTarget;

            LLTarget = (R_Max_Y + G_Max_Y + B_Max_Y);
            printf("L_Original_Nor = {0:0.0000} \n\n", LLTarget);

            // Scales each column of the normalised matrix by its channel factor. Summing the rows
            // then gives the XYZ of the corrected white.
            scaled_XYZ_RGB[0] = RGB_XYZ_Nor[0] * R_SF;
            scaled_XYZ_RGB[1] = RGB_XYZ_Nor[1] * G_SF;
            scaled_XYZ_RGB[2] = RGB_XYZ_Nor[2] * B_SF;

            scaled_XYZ_RGB[3] = RGB_XYZ_Nor[3] * R_SF;
            scaled_XYZ_RGB[4] = RGB_XYZ_Nor[4] * G_SF;
            scaled_XYZ_RGB[5] = RGB_XYZ_Nor[5] * B_SF;

            scaled_XYZ_RGB[6] = RGB_XYZ_Nor[6] * R_SF;
            scaled_XYZ_RGB[7] = RGB_XYZ_Nor[7] * G_SF;
            scaled_XYZ_RGB[8] = RGB_XYZ_Nor[8] * B_SF;

            printf(" {0:0.0000} {1:0.0000} {2:0.0000} \n", scaled_XYZ_RGB[0], scaled_XYZ_RGB[1], scaled_XYZ_RGB[2]);
            printf(" {0:0.0000} {1:0.0000} {2:0.0000} \n", scaled_XYZ_RGB[3], scaled_XYZ_RGB[4], scaled_XYZ_RGB[5]);
            printf(" {0:0.0000} {1:0.0000} {2:0.0000} \n\n", scaled_XYZ_RGB[6], scaled_XYZ_RGB[7], scaled_XYZ_RGB[8]);


            TargetWhite_X_BB = scaled_XYZ_RGB[0] + scaled_XYZ_RGB[1] + scaled_XYZ_RGB[2];
            TargetWhite_Y_BB = scaled_XYZ_RGB[3] + scaled_XYZ_RGB[4] + scaled_XYZ_RGB[5];
            TargetWhite_Z_BB = scaled_XYZ_RGB[6] + scaled_XYZ_RGB[7] + scaled_XYZ_RGB[8];

            printf("TargetWhite_X_BB = {0:0.0000} TargetWhite_Y_BB = {1:0.0000} TargetWhite_Z_BB = {2:0.0000} \n",
                TargetWhite_X_BB, TargetWhite_Y_BB, TargetWhite_Z_BB);
            // The corrected white's XYZ is kept for the TargetWP_BB property.
            m_targetwp_bb.X = TargetWhite_X_BB;
            m_targetwp_bb.Y = TargetWhite_Y_BB;
            m_targetwp_bb.Z = TargetWhite_Z_BB;
            //
            double LH_New;

            LH_New = scaled_XYZ_RGB[3] + scaled_XYZ_RGB[4] + scaled_XYZ_RGB[5];

            printf("L_New_Nor = {0:0.0000} \n\n", LH_New);

            // Loss is measured against the normalised full white, which has Y = 1. For example,
            // with a Y row of about (0.2127, 0.7152, 0.0722) and factors (1, 0.95, 0.8), Y =
            // 0.9499, a loss of about 5.0%.
            BB_LumLoss1 = ((1.0 - LH_New)) * 100.0;

            printf("BB_Loss (percent) = {0:0.0} \n\n", BB_LumLoss1);

            return 1;
        } //End of function Target_WP_BB_LL():


        //
        // Target_WP_MLL_xyLL():
        //
        private int Target_WP_MLL_xyLL(int NativeWP_T_Rounded, int TargetWP_T_Rounded, double TargetWP_Slope,
            double y_Intercept, double[] RGB_XYZ_Nor)
        {
            // Finds the white that stays on the target's line while dimming only one channel and
            // keeping the other two at full. When native is hotter than target, blue is dimmed;
            // when colder, red is dimmed; when equal, nothing is dimmed.
            double TargetWP_X_MLL;
            double TargetWP_Y_MLL;
            double TargetWP_Z_MLL;

            double a;
            double b;

            double cmp;
            double Ytmp;
            double XYZ_Sum;

            double[] scaled_XYZ_RGB = new double[9];

            if (NativeWP_T_Rounded > TargetWP_T_Rounded)
            {
                // From Y = slope·X + intercept·(X+Y+Z), with X = X_R + X_G + cmp·X_B and likewise
                // for Y and Z, solving for cmp gives a/b. The result is not limited to 0..1.
                a = TargetWP_Slope * (RGB_XYZ_Nor[0] + RGB_XYZ_Nor[1]) - (RGB_XYZ_Nor[3] + RGB_XYZ_Nor[4])
                    + y_Intercept * (RGB_XYZ_Nor[0] + RGB_XYZ_Nor[1] + RGB_XYZ_Nor[3] + RGB_XYZ_Nor[4] + RGB_XYZ_Nor[6] + RGB_XYZ_Nor[7]);

                b = RGB_XYZ_Nor[5] - TargetWP_Slope * RGB_XYZ_Nor[2] - y_Intercept * (RGB_XYZ_Nor[2] + RGB_XYZ_Nor[5] + RGB_XYZ_Nor[8]);

                cmp = a / b;

                // Here scaled_XYZ_RGB holds only three entries: the X, Y and Z of the resulting
                // white, with blue scaled by cmp.
                scaled_XYZ_RGB[0] = RGB_XYZ_Nor[0] + RGB_XYZ_Nor[1] + cmp * RGB_XYZ_Nor[2];
                scaled_XYZ_RGB[1] = RGB_XYZ_Nor[3] + RGB_XYZ_Nor[4] + cmp * RGB_XYZ_Nor[5];
                scaled_XYZ_RGB[2] = RGB_XYZ_Nor[6] + RGB_XYZ_Nor[7] + cmp * RGB_XYZ_Nor[8];

                TargetWP_X_MLL = scaled_XYZ_RGB[0];
                TargetWP_Y_MLL = scaled_XYZ_RGB[1];
                TargetWP_Z_MLL = scaled_XYZ_RGB[2];

                printf("TargetWP_X_MLL = {0:0.0000} TargetWP_Y_MLL = {1:0.0000} TargetWP_Z_MLL = {2:0.0000} \n\n",
                    TargetWP_X_MLL, TargetWP_Y_MLL, TargetWP_Z_MLL);

                TargetWP_x_MLL1 = TargetWP_X_MLL / (TargetWP_X_MLL + TargetWP_Y_MLL + TargetWP_Z_MLL);
                TargetWP_y_MLL1 = TargetWP_Y_MLL / (TargetWP_X_MLL + TargetWP_Y_MLL + TargetWP_Z_MLL);

                // Because the normalised full white has Y = 1, the percentage loss is just (1 − Y)
                // × 100.
                MLL_LumLoss1 = ((1.0 - TargetWP_Y_MLL)) * 100.0;

                printf("MLL_LumLoss = {0:0.000000} \n", MLL_LumLoss1);

            }
            else if (NativeWP_T_Rounded < TargetWP_T_Rounded)
            {
                // The same derivation with red as the scaled channel, so the red column is
                // multiplied by cmp.
                a = TargetWP_Slope * (RGB_XYZ_Nor[2] + RGB_XYZ_Nor[1]) - (RGB_XYZ_Nor[5] + RGB_XYZ_Nor[4])
                    + y_Intercept * (RGB_XYZ_Nor[2] + RGB_XYZ_Nor[1] + RGB_XYZ_Nor[5] + RGB_XYZ_Nor[4] + RGB_XYZ_Nor[8] + RGB_XYZ_Nor[7]);

                b = RGB_XYZ_Nor[3] - TargetWP_Slope * RGB_XYZ_Nor[0] - y_Intercept * (RGB_XYZ_Nor[0] + RGB_XYZ_Nor[3] + RGB_XYZ_Nor[6]);

                cmp = a / b;

                scaled_XYZ_RGB[0] = cmp * RGB_XYZ_Nor[0] + RGB_XYZ_Nor[1] + RGB_XYZ_Nor[2];
                scaled_XYZ_RGB[1] = cmp * RGB_XYZ_Nor[3] + RGB_XYZ_Nor[4] + RGB_XYZ_Nor[5];
                scaled_XYZ_RGB[2] = cmp * RGB_XYZ_Nor[6] + RGB_XYZ_Nor[7] + RGB_XYZ_Nor[8];

                TargetWP_X_MLL = scaled_XYZ_RGB[0];
                TargetWP_Y_MLL = scaled_XYZ_RGB[1];
                TargetWP_Z_MLL = scaled_XYZ_RGB[2];
                printf(" MLL: {0:0.0000} {1:0.0000} {2:0.0000} \n\n",
                    TargetWP_X_MLL, TargetWP_Y_MLL, TargetWP_Z_MLL);

                TargetWP_x_MLL1 = TargetWP_X_MLL / (TargetWP_X_MLL + TargetWP_Y_MLL + TargetWP_Z_MLL);
                TargetWP_y_MLL1 = TargetWP_Y_MLL / (TargetWP_X_MLL + TargetWP_Y_MLL + TargetWP_Z_MLL);

                MLL_LumLoss1 = ((1.0 - TargetWP_Y_MLL)) * 100.0;

                printf("MLL_LumLoss = {0:0.000000} \n", MLL_LumLoss1);

            }
            else
            {
                // With equal rounded temperatures the native white is used unchanged, so the loss
                // is (1 − 1) × 100 = 0.
                cmp = 1.0;
                scaled_XYZ_RGB[0] = RGB_XYZ_Nor[0] + RGB_XYZ_Nor[1] + RGB_XYZ_Nor[2];
                scaled_XYZ_RGB[1] = RGB_XYZ_Nor[3] + RGB_XYZ_Nor[4] + RGB_XYZ_Nor[5];
                scaled_XYZ_RGB[2] = RGB_XYZ_Nor[6] + RGB_XYZ_Nor[7] + RGB_XYZ_Nor[8];

                TargetWP_X_MLL = scaled_XYZ_RGB[0];
                TargetWP_Y_MLL = scaled_XYZ_RGB[1];
                TargetWP_Z_MLL = scaled_XYZ_RGB[2];

                printf(" MLL: {0:0.0000} {1:0.0000} {2:0.0000} \n\n",
                    TargetWP_X_MLL, TargetWP_Y_MLL, TargetWP_Z_MLL);

                TargetWP_x_MLL1 = TargetWP_X_MLL / (TargetWP_X_MLL + TargetWP_Y_MLL + TargetWP_Z_MLL);
                TargetWP_y_MLL1 = TargetWP_Y_MLL / (TargetWP_X_MLL + TargetWP_Y_MLL + TargetWP_Z_MLL);

                MLL_LumLoss1 = ((1.0 - TargetWP_Y_MLL)) * 100.0;

                printf("MLL_LumLoss = {0:0.000000} \n", MLL_LumLoss1);
            }
            // Kept for the TargetWP_MLL property.
            m_targetwp_mll.X = TargetWP_X_MLL;
            m_targetwp_mll.Y = TargetWP_Y_MLL;
            m_targetwp_mll.Z = TargetWP_Z_MLL;

            return 1;
        } //End of function Target_WP_MLL_xyLL:

        //
        // Target_WP_INT_xyLL():
        //
        private int Target_WP_INT_xyLL(double Slider_Pos, double TargetWP_x_BB, double TargetWP_x_MLL,
            double TargetWP_y_BB, double TargetWP_y_MLL, double[] XYZ_RGB_Nor, double[] RGB_XYZ_Nor)
        {

            double TargetWhite_X_Interm;
            double TargetWhite_Y_Interm;
            double TargetWhite_Z_Interm;

            double[] scaled_XYZ_RGB = new double[9];

            // A slider value of 1 gives the black-body point and 0 gives the minimum-loss point.
            // For example, with BB x = 0.3127, MLL x = 0.3200 and a slider of 0.25: 0.3127 + 0.75
            // × 0.0073 ≈ 0.3182.
            targetx = TargetWP_x_BB + (1.0 - Slider_Pos) * (TargetWP_x_MLL - TargetWP_x_BB);
            targety = TargetWP_y_BB + (1.0 - Slider_Pos) * (TargetWP_y_MLL - TargetWP_y_BB);

            double Y = 1.0;

            double X = targetx * (Y / targety);
            double Z = (1.0 - targetx - targety) * (Y / targety);
            printf("Intermediate White Point XYZ: {0:0.0000} {1:0.0000} {2:0.0000} \n\n", X, Y, Z);

            double R_SF = XYZ_RGB_Nor[0] * X + XYZ_RGB_Nor[1] * Y + XYZ_RGB_Nor[2] * Z;
            double G_SF = XYZ_RGB_Nor[3] * X + XYZ_RGB_Nor[4] * Y + XYZ_RGB_Nor[5] * Z;
            double B_SF = XYZ_RGB_Nor[6] * X + XYZ_RGB_Nor[7] * Y + XYZ_RGB_Nor[8] * Z;

            printf("R_SF = {0:0.000} G_SF = {1:0.000} B_SF = {2:0.000} \n\n", R_SF, G_SF, B_SF);

            //
            // Scale R,G,B so that Max = 1.0:
            //

            double Max;

            if (R_SF >= G_SF && R_SF >= B_SF)
                Max = R_SF;
            else if (G_SF >= R_SF && G_SF >= B_SF)
                Max = G_SF;
            else
                Max = B_SF;

            // The normalised factors stay in RGB_SF1 for ApplyPanelGamma, so that step must run
            // after this one.
            RGB_SF1[0] = R_SF / Max;
            RGB_SF1[1] = G_SF / Max;
            RGB_SF1[2] = B_SF / Max;

            printf("Max = {0:0.000000} R_SF = {1:0.000000} G_SF = {2:0.000000} B_SF = {3:0.000000} \n\n",
                Max, RGB_SF1[0], RGB_SF1[1], RGB_SF1[2]);

            //
            // Target White Point Luminance Loss
            //

            double LLTarget;

            LLTarget = (R_Max_Y + G_Max_Y + B_Max_Y);
            printf("L_Original_Nor = {0:0.0000} \n\n", LLTarget);

            scaled_XYZ_RGB[0] = RGB_XYZ_Nor[0] * RGB_SF1[0];
            scaled_XYZ_RGB[1] = RGB_XYZ_Nor[1] * RGB_SF1[1];
            scaled_XYZ_RGB[2] = RGB_XYZ_Nor[2] * RGB_SF1[2];

            scaled_XYZ_RGB[3] = RGB_XYZ_Nor[3] * RGB_SF1[0];
            scaled_XYZ_RGB[4] = RGB_XYZ_Nor[4] * RGB_SF1[1];
            scaled_XYZ_RGB[5] = RGB_XYZ_Nor[5] * RGB_SF1[2];

            scaled_XYZ_RGB[6] = RGB_XYZ_Nor[6] * RGB_SF1[0];
            scaled_XYZ_RGB[7] = RGB_XYZ_Nor[7] * RGB_SF1[1];
            scaled_XYZ_RGB[8] = RGB_XYZ_Nor[8] * RGB_SF1[2];

            printf(" {0:0.0000} {1:0.0000} {2:0.0000} \n", scaled_XYZ_RGB[0], scaled_XYZ_RGB[1], scaled_XYZ_RGB[2]);
            printf(" {0:0.0000} {1:0.0000} {2:0.0000} \n", scaled_XYZ_RGB[3], scaled_XYZ_RGB[4], scaled_XYZ_RGB[5]);
            printf(" {0:0.0000} {1:0.0000} {2:0.0000} \n\n", scaled_XYZ_RGB[6], scaled_XYZ_RGB[7], scaled_XYZ_RGB[8]);

            TargetWhite_X_Interm = scaled_XYZ_RGB[0] + scaled_XYZ_RGB[1] + scaled_XYZ_RGB[2];
            TargetWhite_Y_Interm = scaled_XYZ_RGB[3] + scaled_XYZ_RGB[4] + scaled_XYZ_RGB[5];
            TargetWhite_Z_Interm = scaled_XYZ_RGB[6] + scaled_XYZ_RGB[7] + scaled_XYZ_RGB[8];

            printf("TargetWhite_X_Interm = {0:0.0000} TargetWhite_Y_Interm = {1:0.0000} TargetWhite_Z_Interm = {2:0.0000} \n",
                TargetWhite_X_Interm, TargetWhite_Y_Interm, TargetWhite_Z_Interm);
            // Kept for the TargetWP property, while targetx and targety feed Current_x and
            // Current_y.
            m_targetwp.X = TargetWhite_X_Interm;
            m_targetwp.Y = TargetWhite_Y_Interm;
            m_targetwp.Z = TargetWhite_Z_Interm;

            double LH_New;

            LH_New = scaled_XYZ_RGB[3] + scaled_XYZ_RGB[4] + scaled_XYZ_RGB[5];

            printf("L_New_Nor = {0:0.0000} \n\n", LH_New);

            Intermediate_LumLoss1 = (1.0 - LH_New) * 100.0;

            printf("Intermediate_Loss (percent) = {0:0.0} \n\n", Intermediate_LumLoss1);

            return 1;
        } //End of function Target_WP_INT_xyLL():


        //
        // ApplyPanelGamma():
        //
        private int ApplyPanelGamma(double[] Gamma, double[] RGB_SF)
        {
            // Raising a linear factor to 1/gamma gives the drive fraction that produces it on a
            // panel with that gamma. For example, 0.8 at gamma 2.2 gives 0.8^0.4545 ≈ 0.9035.
            RGB_SF_Gamma1[0] = System.Math.Pow(RGB_SF[0], 1.0 / Gamma[0]);
            RGB_SF_Gamma1[1] = System.Math.Pow(RGB_SF[1], 1.0 / Gamma[1]);
            RGB_SF_Gamma1[2] = System.Math.Pow(RGB_SF[2], 1.0 / Gamma[2]);

            printf("Gamma = {0:0.000000} Gamma = {1:0.000000} Gamma = {2:0.000000} \n", Gamma[0], Gamma[1], Gamma[2]);
            printf("Gamma Corrected Scale Factor: R_SF = {0:0.000000} G_SF = {1:0.000000} B_SF = {2:0.000000} \n\n", RGB_SF_Gamma1[0], RGB_SF_Gamma1[1], RGB_SF_Gamma1[2]);

            // Maps a drive fraction to 0–255 by rounding half up. For example, 0.9035 × 255 =
            // 230.39; adding 0.5 gives 230.89, which truncates to 230.
            int R_DR = (int)(RGB_SF_Gamma1[0] * 255.0 + 0.5);
            int G_DR = (int)(RGB_SF_Gamma1[1] * 255.0 + 0.5);
            int B_DR = (int)(RGB_SF_Gamma1[2] * 255.0 + 0.5);

            printf("R_DR = {0:D} G_DR = {1:D} B_DR = {2:D} \n\n", R_DR, G_DR, B_DR);

            return 1;
        } //End of ApplyPanelGamma:

        double exp(double v)
        {
            return System.Math.Exp(v);
        }

        /// <summary>
        /// Has no body, so every printf call in the class produces no output.
        /// </summary>
        private void printf(string format, params object[] args) {
        }

        /// <summary>
        /// Writes the minimum-loss and black-body chromaticities from the last pipeline run to the
        /// console.
        /// </summary>
        private void LogResult() {
            string str = "MLL: ";
            str +=  "x = " + TargetWP_x_MLL1.ToString() + " ";
            str += "y = " + TargetWP_y_MLL1.ToString() + " ";
            System.Console.WriteLine(str);
            str = "BB:";
            str += "x = " + TargetWP_x_BB1.ToString() + " ";
            str += "y = " + TargetWP_y_BB1.ToString() + " ";
            System.Console.WriteLine(str);
        }

        public void SetUseCase(int usecase) {
            // Values outside 0–3 are ignored and leave every field unchanged. This method only
            // loads inputs and does not run the pipeline.
            if (usecase < 0 || usecase > 3) return;

            m_usercase = usecase;
            switch (m_usercase)
            {
                case 0:
                    XYZ_Type = 0;
                    // Preset 0 gives tristimulus values directly, with a white chromaticity near
                    // (0.3135, 0.3237).
                    R_Max_X = 0.4124564f;
                    R_Max_Y = 0.2126729f;
                    R_Max_Z = 0.0193339f;
                    //
                    G_Max_X = 0.3575761f;
                    G_Max_Y = 0.7151522f;
                    G_Max_Z = 0.1191920f;
                    //
                    B_Max_X = 0.1804375f;
                    B_Max_Y = 0.0721750f;
                    B_Max_Z = 0.9503041f;
                    //
                    XYZ_Type = 0;
                    W_Max_X = 0.3135f;
                    W_Max_Y = 0.3237f;
                    W_Max_Z = 1.0F - W_Max_X - W_Max_Y;
                    //
                    SetGamma(2.2f);
                    break;
                case 1:
                    // Preset 1 gives chromaticities, with each z computed as 1 − x − y, so
                    // TestMain takes the conversion branch.
                    XYZ_Type = 1;
                    R_Max_X = 0.64F;
                    R_Max_Y = 0.33F;
                    R_Max_Z = 1.0F - R_Max_X - R_Max_Y;
                    //
                    G_Max_X = 0.3F;
                    G_Max_Y = 0.6F;
                    G_Max_Z = 1.0F - G_Max_X - G_Max_Y;
                    //
                    B_Max_X = 0.15F;
                    B_Max_Y = 0.06F;
                    B_Max_Z = 1.0F - B_Max_X - B_Max_Y;
                    //
                    W_Max_X = 0.3127F;
                    W_Max_Y = 0.329F;
                    W_Max_Z = 1.0F - W_Max_X - W_Max_Y;
                    //
                    SetGamma(2.2f);
                    break;
                case 2:
                    XYZ_Type = 0;
                    R_Max_X = 146.1F;
                    R_Max_Y = 84.94F;
                    R_Max_Z = 11.72F;
                    //
                    G_Max_X = 166.5F;
                    G_Max_Y = 279.9F;
                    G_Max_Z = 54.42F;
                    //
                    B_Max_X = 88.83F;
                    B_Max_Y = 58.37F;
                    B_Max_Z = 442.8F;
                    //
                    W_Max_X = R_Max_X + G_Max_X + B_Max_X;
                    W_Max_Y = R_Max_Y + G_Max_Y + B_Max_Y;
                    W_Max_Z = R_Max_Z + G_Max_Z + B_Max_Z;
                    //
                    SetGamma(2.2f);
                    break;
                case 3:
                    XYZ_Type = 0;
                    R_Max_X = 146.1F;
                    R_Max_Y = 84.94F;
                    R_Max_Z = 11.72F;
                    //
                    G_Max_X = 166.5F;
                    G_Max_Y = 279.9F;
                    G_Max_Z = 54.42F;
                    //
                    B_Max_X = 88.83F;
                    B_Max_Y = 58.37F;
                    B_Max_Z = 442.8F;
                    //
                    W_Max_X = R_Max_X + G_Max_X + B_Max_X;
                    W_Max_Y = R_Max_Y + G_Max_Y + B_Max_Y;
                    W_Max_Z = R_Max_Z + G_Max_Z + B_Max_Z;
                    //
                    double rn = 49.57F, gn = 93.50F, bn = 143.8F;
                    // Solves measured = full × (158/255)^gamma for gamma per channel, using X for
                    // red, Y for green and Z for blue. For example, for green,
                    // ln(93.5/279.9)/ln(158/255) = −1.0965/−0.4787 ≈ 2.29.
                    double rO = System.Math.Log(rn / R_Max_X) / System.Math.Log(158.0 / 255.0);
                    double gO = System.Math.Log(gn / G_Max_Y) / System.Math.Log(158.0 / 255.0);
                    double bO = System.Math.Log(bn / B_Max_Z) / System.Math.Log(158.0 / 255.0);
                    SetGamma((float)rO, (float)gO, (float)bO);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets the same gamma for all three channels.
        /// </summary>
        public void SetGamma(float gamma) {
            SetGamma(gamma, gamma, gamma);
        }

        /// <summary>
        /// Stored as floats and copied into Gamma1 on the next pipeline run.
        /// </summary>
        public void SetGamma(double r, double g, double b) {            
            GammaR = (float)r; 
            GammaG = (float)g; 
            GammaB = (float)b;            
        }

        /// <summary>
        /// Replaces the primaries and the white without changing XYZ_Type. Callers therefore set
        /// XYZType to say whether these are tristimulus values or chromaticities.
        /// </summary>
        public void SetWhitePoint(XYZ R, XYZ G, XYZ B, XYZ W) {                         
            R_Max_X = (float)R.X;
            R_Max_Y = (float)R.Y;
            R_Max_Z = (float)R.Z;
            G_Max_X = (float)G.X;
            G_Max_Y = (float)G.Y;
            G_Max_Z = (float)G.Z;
            B_Max_X = (float)B.X;
            B_Max_Y = (float)B.Y;
            B_Max_Z = (float)B.Z;
            W_Max_X = (float)W.X;
            W_Max_Y = (float)W.Y;
            W_Max_Z = (float)W.Z;            
        }

        /// <summary>
        /// Uses the sum of the three primaries as the white, matching full drive on all channels.
        /// </summary>
        public void SetWhitePoint(XYZ R, XYZ G, XYZ B) {
            XYZ W = new XYZ();
            W.X = R.X + G.X + B.X;
            W.Y = R.Y + G.Y + B.Y;
            W.Z = R.Z + G.Z + B.Z;
            SetWhitePoint(R, G, B, W);            
        }
        public void SetWhitePoint(XYZ W) { 
            W_Max_X = (float)W.X;
            W_Max_Y = (float)W.Y;
            W_Max_Z = (float)W.Z;
        }

        /// <summary>
        /// Reruns the pipeline from the current fields, without resetting them as TestMain does.
        /// The target temperature always comes from the target point's chromaticity, whatever
        /// m_usercase holds.
        /// </summary>
        public void UpdateMLL(PointF target, PointF native) {
            Target_x1 = target.X;
            Target_y1 = target.Y;

            if (XYZ_Type == 0)
            {
                RGB_XYZ1[0] = R_Max_X;
                RGB_XYZ1[1] = G_Max_X;
                RGB_XYZ1[2] = B_Max_X;

                RGB_XYZ1[3] = R_Max_Y;
                RGB_XYZ1[4] = G_Max_Y;
                RGB_XYZ1[5] = B_Max_Y;

                RGB_XYZ1[6] = R_Max_Z;
                RGB_XYZ1[7] = G_Max_Z;
                RGB_XYZ1[8] = B_Max_Z;
            }
            else
            {
                double[] RGB_xyz = new double[9];
                double[] WP_xyz = new double[3];

                RGB_xyz[0] = R_Max_X;
                RGB_xyz[1] = R_Max_Y;
                RGB_xyz[2] = R_Max_Z;

                RGB_xyz[3] = G_Max_X;
                RGB_xyz[4] = G_Max_Y;
                RGB_xyz[5] = G_Max_Z;

                RGB_xyz[6] = B_Max_X;
                RGB_xyz[7] = B_Max_Y;
                RGB_xyz[8] = B_Max_Z;

                WP_xyz[0] = W_Max_X;
                WP_xyz[1] = W_Max_Y;
                WP_xyz[2] = W_Max_Z;

                if (Convert_xyz_To_XYZ(RGB_xyz, WP_xyz) != 1) return;
            }

            //	
            // Convert RGB_XYZ_SF to RGB_XYZ_Nor and find native white point:
            //
            if (Native_RGB_To_XYZ(RGB_XYZ1) != 1) return;
            //
            // Calculate XYZ to RGB_XYZ_SF Conversion Matrix:
            //
            if (Native_XYZ_To_RGB(RGB_XYZ_Nor1) != 1) return;
            //
            // Find Native White Point Lookup Table Index from x,y,L(lum) Coordinate:
            //
            
            if (Native_White_T(RGB_XYZ1) != 1) return; 
            //	
            // Find Target White Point Lookup Table Index from x,y,L (lum) Coordinate:
            //      
            if (Target_White_T((double)Target_x1, (double)Target_y1) != 1) return;
            //	
            // Find Target White Point Black Body Coordinate and Y offset:
            //

            if (Target_WP_BB_xy(TargetWP_T_Rounded1) != 1) return;
            //	
            // Calculate Target White Point Black Body Luminance Loss:
            //

            if (Target_WP_BB_LL(TargetWP_x_BB1, TargetWP_y_BB1, XYZ_RGB_Nor1, RGB_XYZ_Nor1) != 1) return;

            //	
            // Calculate Target White Point Minimum Luminance Loss:
            //      
            if (Target_WP_MLL_xyLL(NativeWP_T_Rounded1, TargetWP_T_Rounded1, TargetWP_Slope1, y_Intercept1, RGB_XYZ_Nor1) != 1)
                return;

            //	
            // Calculate Target White Point Intermediate (Blcak Body to Minimum) Point
            //
            // Slider: Black Body Point = 0.0 <-> Minimum Luminance Loss Point = 1.0; 
            //
            if (Target_WP_INT_xyLL(Slider_Pos1, TargetWP_x_BB1, TargetWP_x_MLL1, TargetWP_y_BB1, TargetWP_y_MLL1, XYZ_RGB_Nor1, RGB_XYZ_Nor1) != 1)
                return;

            //
            // Apply Gamma:
            //
            Gamma1[0] = GammaR;
            Gamma1[1] = GammaG;
            Gamma1[2] = GammaB;
            // Gamma1 is refilled just above from the current gamma fields, so a SetGamma call made
            // since the last run takes effect here.
            if (ApplyPanelGamma(Gamma1, RGB_SF1) != 1) { 
                
            }
        }


        private int BlackBodyLookup(int CT, ref double x, ref double y, ref double slope)
        {
            // Indexing assumes the table starts at 2000 with a step of 50, so 361 entries cover
            // 2000–20000. If RoundCT gives 6500, the index is (6500 − 2000)/50 = 90.
            int tempticks = 2000; // hard coded for 0 at 2000K
            int index = -1;
            ColorManagment m = ColorManagment.GetInstance();
            int roundtemp = m.RoundCT(CT, 50);
            index = (int)((roundtemp - tempticks) / 50); // see table for stride of 50
            if (index >= 0 && index < CCT_x.Length)
            {
                x = CCT_x[index];
                y = CCT_y[index];
                slope = CCT_Slope[index];
            }
            else
            {
                // Out-of-range temperatures return −1 and leave x, y and slope untouched.
                index = -1;
            }
            return index;
        }

        public void GetOffsetByCT(int CT, ref double x, ref double y) {
            // Uses the slider value from the last LLSlider assignment.
            GetOffsetByCT(CT, Slider_Pos1, ref x, ref y);
        }

        public void GetOffsetByCT(int CT, float percent, ref double x, ref double y) {

            // called to support LM3 slider						
            // note values for slider:for grayscale - 1 represents 100% grayscale
            // and zero represents no grayscale						
            // for us we need to reverse that
            //compute unscaled values
            double blackx = 0.0, blacky = 0.0, blackslope = 0.0;
            int index = BlackBodyLookup(CT, ref blackx, ref blacky, ref blackslope);
            // if out of range just return no calc
            if (index < 0)
            {
                return;
            }
            // The offset length comes from the black-body-to-minimum-loss distance of the last
            // pipeline run, whatever CT is passed. A pipeline run must come first, or the distance
            // is 0.
            double targetx = this.TargetWP_x_MLL1;
            double targety = this.TargetWP_y_MLL1;
            double blackbodyx = this.TargetWP_x_BB1;
            double blackbodyy = this.TargetWP_y_BB1;

            double diffsquared = Math.Pow((targety - blackbodyy), 2) + Math.Pow((targetx - blackbodyx), 2);
            // Dividing the distance along the line by sqrt(1 + slope²) gives its x-component. For
            // example, a distance of 0.01 with slope 3 gives 0.01/√10 ≈ 0.00316.
            double c = Math.Sqrt(diffsquared / (1.0 + blackslope * blackslope));
            // A percent of 1 leaves the black-body point itself, and 0 gives the full offset. With
            // percent 0.5 the example becomes 0.00158, and y moves 3 × 0.00158 ≈ 0.00474.
            c = c * (1.0f - percent);
            // sign back
            int sign = blackslope > 0 ? 1 : -1;
            x = blackx + sign * c;
            y = blacky + blackslope * (x - blackx);
        }

        public void CalculateRGB(double Slider_Pos, int CT, ref RGB rgb) {

            // slider_pos - to be clear this value represents the level of desaturation 1.0f = desaturate to the MLLxy point 

            double blackx = 0.0, blacky = 0.0, targetx = 0.0, targety = 0.0;
            // we handle reversing the scale in get offset by ct
            GetOffsetByCT(CT, 1.0f, ref blackx, ref blacky);
            // These two calls give the two ends of the blend: the black-body point for CT and the
            // fully offset point. When CT is outside the table, both stay at 0.0.
            GetOffsetByCT(CT, 0.0f, ref targetx, ref targety);

            if (XYZ_RGB_Nor1 == null) return;
            double[] xyzSet = XYZ_RGB_Nor1;
            double xyz_x, xyz_y, xyz_z;
            RGB tempRGB = rgb;

            // Interpolates as Target_WP_INT_xyLL does, so a slider of 1 gives the black-body end.
            // The result is stored in the fields that Current_x and Current_y return.
            this.targetx = blackx + (1.0f - Slider_Pos) * (targetx - blackx);
            this.targety = blacky + (1.0f - Slider_Pos) * (targety - blacky);

            // we make sure the luma is normalized to 1 - we cannot change luma
            xyz_y = 1.0f;
            xyz_x = this.targetx * (xyz_y / this.targety);
            xyz_z = (1.0f - this.targetx - this.targety) * (xyz_y / this.targety);

            // setup scale factors
            tempRGB.R = xyzSet[0] * xyz_x + xyzSet[1] * xyz_y + xyzSet[2] * xyz_z;
            tempRGB.G = xyzSet[3] * xyz_x + xyzSet[4] * xyz_y + xyzSet[5] * xyz_z;
            tempRGB.B = xyzSet[6] * xyz_x + xyzSet[7] * xyz_y + xyzSet[8] * xyz_z;
            // normalize so that no value >1 (clamp vs smooth)
            double max = Math.Max(tempRGB.R, tempRGB.G);
            max = Math.Max(max, tempRGB.B);
            tempRGB.R /= max;
            tempRGB.G /= max;
            tempRGB.B /= max;
        }

        /// <summary>
        /// The loss percentage at the black-body point from the last Target_WP_BB_LL run.
        /// </summary>
        public double BlackBodyLL {
            get { return this.BB_LumLoss1; }
        }

        public double MinmumLL {
            get { return this.MLL_LumLoss1; }
        }

        /// <summary>
        /// Black-body chromaticity found by Target_WP_BB_xy in the last pipeline run.
        /// </summary>
        public double BlackBody_x
        {
            get { return TargetWP_x_BB1; }
        }

        public double BlackBody_y
        {
            get { return TargetWP_y_BB1; }
        }

        public double MinmumLL_x
        {
            get { return TargetWP_x_MLL1; }
        }

        public double MinmumLL_y
        {
            get { return TargetWP_y_MLL1; }
        }

        /// <summary>
        /// Last blended point, written by either Target_WP_INT_xyLL or CalculateRGB, whichever ran
        /// last.
        /// </summary>
        public double Current_x
        {
            get { return targetx; }
        }

        public double Current_y
        {
            get { return targety; }
        }

        public double CurrentLL
        {
            get { return Intermediate_LumLoss1; }
        }

        /// <summary>
        /// Write-only. It is read by the next pipeline run and by the two-argument GetOffsetByCT.
        /// </summary>
        public float LLSlider
        {
            set { Slider_Pos1 = value; }
        }

        /// <summary>
        /// 0 makes the pipeline treat the primary fields as tristimulus values; any other value
        /// treats them as chromaticities.
        /// </summary>
        public int XYZType {
            set { XYZ_Type = value; }
        }

        public XYZ TargetWP_BB{ get { return m_targetwp_bb; } }
        public XYZ TargetWP_MLL { get { return m_targetwp_mll; } }
        public XYZ TargetWP { get { return m_targetwp; } }

        /// <summary>
        /// The table size: 361 entries at steps of 50 from 2000 cover 2000–20000.
        /// </summary>
        const int CCT_No = 361;
        int XYZ_Type = 1;
        /// <summary>
        /// The defaults are chromaticities, matching the default XYZ_Type of 1.
        /// </summary>
        float R_Max_X = 0.64f;
        float R_Max_Y = 0.33f;
        float R_Max_Z = 0.03f;
        //
        float G_Max_X = 0.3f;
        float G_Max_Y = 0.6f;
        float G_Max_Z = 0.1f;
        //
        float B_Max_X = 0.15f;
        float B_Max_Y = 0.06f;
        float B_Max_Z = 0.79f;
        //
        float W_Max_X = 0.31f;
        float W_Max_Y = 0.32f;
        float W_Max_Z = 0.37f;
        //
        float GammaR = 2.2f;
        float GammaG = 2.2f;
        float GammaB = 2.2f;
        //
        float Target_x1 = 0.3127f;
        float Target_y1 = 0.329f;
        /// <summary>
        /// Used only by TestMain when m_usercase is not 3.
        /// </summary>
        float Target_CCT = -1.0f;
        //
        float Slider_Pos1 = 0.5f;
        //
        int[] CCT = new int[CCT_No];
        /// <summary>
        /// Filled by CCT_Table, where entry j matches the j-th five-float record of CTMap.
        /// </summary>
        double[] CCT_x = new double[CCT_No];
        double[] CCT_y = new double[CCT_No];
        double[] CCT_Slope = new double[CCT_No];
        double[] CCT_x_Intercept = new double[CCT_No];  
        /// <summary>
        /// Tristimulus matrix of the primaries, stored row-major: rows X, Y, Z and columns R, G, B.
        /// </summary>
        double[] RGB_XYZ1 = new double[9];
        double[] Gamma1 = new double[3];
        /// <summary>
        /// RGB_XYZ1 divided by the white's luminance, so that full white has Y = 1.
        /// </summary>
        double[] RGB_XYZ_Nor1 = new double[9];
        /// <summary>
        /// The inverse of RGB_XYZ_Nor1, mapping XYZ to linear R, G, B.
        /// </summary>
        double[] XYZ_RGB_Nor1 = new double[9];
        /// <summary>
        /// Per-channel linear factors of the blended white, with the largest channel at 1.
        /// </summary>
        double[] RGB_SF1 = new double[3];
        double[] RGB_SF_Gamma1 = new double[3];
        /// <summary>
        /// Rounded native and target temperatures, both multiples of 50.
        /// </summary>
        int NativeWP_T_Rounded1 = 0;
        int TargetWP_T_Rounded1 = 0;
        double TargetWP_x_BB1 = 0.0;
        double TargetWP_y_BB1 = 0.0;
        double BB_LumLoss1 = 0.0;
        double TargetWP_Slope1 = 0.0;
        double y_Intercept1 = 0.0;
        double TargetWP_x_MLL1 = 0.0;
        double TargetWP_y_MLL1 = 0.0;
        double MLL_LumLoss1 = 0.0;
        /// <summary>
        /// The blended chromaticity exposed through Current_x and Current_y.
        /// </summary>
        double targetx = 0.0;
        double targety = 0.0;
        double Intermediate_LumLoss1 = 0.0;


        /// <summary>
        /// Created lazily by GetInstance.
        /// </summary>
        private static WhitePointCalibration m_instance = null;
        /// <summary>
        /// Starts at 3, but every TestMain call resets it to 0 through Init.
        /// </summary>
        int m_usercase = 3;
        XYZ m_targetwp_bb = new XYZ();
        XYZ m_targetwp_mll = new XYZ();
        XYZ m_targetwp = new XYZ();
    } //End of Class

} //End of namespace
