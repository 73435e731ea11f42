using System;
using System.IO;
using QDCMTYPES;
using INTPTR = System.IntPtr;
using BYTE = System.Byte;
using SHORT = System.Int16;

namespace LANROREX
{
// Tools for exclusively PCC Matrix structures
    public class PCCMatrixUtils
    {
        // This function uses scaleFactor for R, G, and B
        public static QDCMTYPES.PCCM Multiply(
            QDCMTYPES.RgbScaleFactor rgbScalefactor, 
            QDCMTYPES.PCCM pccm)
        {
            // Scales each row by its own channel's factor: the r row by rgbScalefactor.r, g by .g
            // and b by .b, with all eleven terms of a row multiplied alike. For factors (2, 1,
            // 0.5), a term of 0.4 becomes 0.8 in r, stays 0.4 in g and becomes 0.2 in b.
            var destPccm = new QDCMTYPES.PCCM();

            destPccm.r = Multiply(rgbScalefactor.r, pccm.r);
            destPccm.g = Multiply(rgbScalefactor.g, pccm.g);
            destPccm.b = Multiply(rgbScalefactor.b, pccm.b);

            return destPccm;
        }


        // This function uses a single scaleFactor for the color vector.
        public static QDCMTYPES.PCCV Multiply(
            double scaleFactor,
            QDCMTYPES.PCCV pccv)
        {
            // Multiplies every one of the eleven terms by the same factor into a new PCCV. A
            // factor of 0 gives an all-zero vector, and a factor of 1 gives a copy of the values.
            var destPccv = new QDCMTYPES.PCCV();

            destPccv.r = pccv.r * scaleFactor;
            destPccv.g = pccv.g * scaleFactor;
            destPccv.b = pccv.b * scaleFactor;

            destPccv.rg = pccv.rg * scaleFactor;
            destPccv.gb = pccv.gb * scaleFactor;
            destPccv.rb = pccv.rb * scaleFactor;

            destPccv.rr = pccv.rr * scaleFactor;
            destPccv.gg = pccv.gg * scaleFactor;
            destPccv.bb = pccv.bb * scaleFactor;

            destPccv.rgb = pccv.rgb * scaleFactor;

            destPccv.c = pccv.c * scaleFactor;

            return destPccv;
        }


        /// <summary>
        /// Each product row is the sum of m2's rows, weighted by the r, g and b terms of the
        /// matching m1 row: product.X.t = m1.X.r*m2.r.t + m1.X.g*m2.g.t + m1.X.b*m2.b.t for every
        /// term t. Only the three linear terms of m1 are read; its cross, square, rgb and c terms
        /// play no part. All eleven terms of m2 are carried through.
        /// </summary>
        public static QDCMTYPES.PCCM MatrixMultiply(
            QDCMTYPES.PCCM m1,
            QDCMTYPES.PCCM m2)
        {
            var productPccm = new QDCMTYPES.PCCM();


            // Worked example: if m1.r is (r=1, g=0, b=0), every term of the product's r row equals
            // the same term of m2.r. With (0.5, 0.5, 0), each term is the average of m2.r and
            // m2.g.
            productPccm.r.r = m2.g.r * m1.r.g + m2.r.r * m1.r.r + m2.b.r * m1.r.b;

            productPccm.r.g = m2.g.g * m1.r.g + m2.r.g * m1.r.r + m2.b.g * m1.r.b;

            productPccm.r.b = m2.g.b * m1.r.g + m2.r.b * m1.r.r + m2.b.b * m1.r.b;

            productPccm.r.rg = m2.g.rg * m1.r.g + m2.r.rg * m1.r.r + m2.b.rg * m1.r.b;

            productPccm.r.gb = m2.g.gb * m1.r.g + m2.r.gb * m1.r.r + m2.b.gb * m1.r.b;

            productPccm.r.rb = m2.g.rb * m1.r.g + m2.r.rb * m1.r.r + m2.b.rb * m1.r.b;

            productPccm.r.rr = m2.g.rr * m1.r.g + m2.r.rr * m1.r.r + m2.b.rr * m1.r.b;

            productPccm.r.gg = m2.g.gg * m1.r.g + m2.r.gg * m1.r.r + m2.b.gg * m1.r.b;

            productPccm.r.bb = m2.g.bb * m1.r.g + m2.r.bb * m1.r.r + m2.b.bb * m1.r.b;

            productPccm.r.rgb = m2.g.rgb * m1.r.g + m2.r.rgb * m1.r.r + m2.b.rgb * m1.r.b;

            productPccm.r.c = m2.g.c * m1.r.g + m2.r.c * m1.r.r + m2.b.c * m1.r.b;



            // The g row repeats the same pattern with m1.g's linear terms as the weights.
            productPccm.g.r = m2.g.r * m1.g.g + m2.r.r * m1.g.r + m2.b.r * m1.g.b;

            productPccm.g.g = m2.g.g * m1.g.g + m2.r.g * m1.g.r + m2.b.g * m1.g.b;

            productPccm.g.b = m2.g.b * m1.g.g + m2.r.b * m1.g.r + m2.b.b * m1.g.b;

            productPccm.g.rg = m2.g.rg * m1.g.g + m2.r.rg * m1.g.r + m2.b.rg * m1.g.b;

            productPccm.g.gb = m2.g.gb * m1.g.g + m2.r.gb * m1.g.r + m2.b.gb * m1.g.b;

            productPccm.g.rb = m2.g.rb * m1.g.g + m2.r.rb * m1.g.r + m2.b.rb * m1.g.b;

            productPccm.g.rr = m2.g.rr * m1.g.g + m2.r.rr * m1.g.r + m2.b.rr * m1.g.b;

            productPccm.g.gg = m2.g.gg * m1.g.g + m2.r.gg * m1.g.r + m2.b.gg * m1.g.b;

            productPccm.g.bb = m2.g.bb * m1.g.g + m2.r.bb * m1.g.r + m2.b.bb * m1.g.b;

            productPccm.g.rgb = m2.g.rgb * m1.g.g + m2.r.rgb * m1.g.r + m2.b.rgb * m1.g.b;

            productPccm.g.c = m2.g.c * m1.g.g + m2.r.c * m1.g.r + m2.b.c * m1.g.b;



            // The b row likewise uses m1.b's linear terms as the weights.
            productPccm.b.r = m2.g.r * m1.b.g + m2.r.r * m1.b.r + m2.b.r * m1.b.b;

            productPccm.b.g = m2.g.g * m1.b.g + m2.r.g * m1.b.r + m2.b.g * m1.b.b;

            productPccm.b.b = m2.g.b * m1.b.g + m2.r.b * m1.b.r + m2.b.b * m1.b.b;

            productPccm.b.rg = m2.g.rg * m1.b.g + m2.r.rg * m1.b.r + m2.b.rg * m1.b.b;

            productPccm.b.gb = m2.g.gb * m1.b.g + m2.r.gb * m1.b.r + m2.b.gb * m1.b.b;

            productPccm.b.rb = m2.g.rb * m1.b.g + m2.r.rb * m1.b.r + m2.b.rb * m1.b.b;

            productPccm.b.rr = m2.g.rr * m1.b.g + m2.r.rr * m1.b.r + m2.b.rr * m1.b.b;

            productPccm.b.gg = m2.g.gg * m1.b.g + m2.r.gg * m1.b.r + m2.b.gg * m1.b.b;

            productPccm.b.bb = m2.g.bb * m1.b.g + m2.r.bb * m1.b.r + m2.b.bb * m1.b.b;

            productPccm.b.rgb = m2.g.rgb * m1.b.g + m2.r.rgb * m1.b.r + m2.b.rgb * m1.b.b;

            productPccm.b.c = m2.g.c * m1.b.g + m2.r.c * m1.b.r + m2.b.c * m1.b.b;

            // Argument order matters: swapping m1 and m2 weights by the other matrix's linear
            // terms and generally gives a different result.
            return productPccm;
        }
        
        
        /// <summary>
        /// Copies value by value into the rows dst already holds instead of assigning whole rows.
        /// The r, b, g order has no effect because every assignment is independent of the others.
        /// </summary>
        public static void CopyPCCMValues(QDCMTYPES.PCCM src, QDCMTYPES.PCCM dst)
        {
            dst.r.r = src.r.r;
            dst.r.g = src.r.g;
            dst.r.b = src.r.b;
            dst.r.rg = src.r.rg;
            dst.r.gb = src.r.gb;
            dst.r.rb = src.r.rb;
            dst.r.rr = src.r.rr;
            dst.r.gg = src.r.gg;
            dst.r.bb = src.r.bb;
            dst.r.rgb = src.r.rgb;
            dst.r.c = src.r.c;

            dst.b.r = src.b.r;
            dst.b.g = src.b.g;
            dst.b.b = src.b.b;
            dst.b.rg = src.b.rg;
            dst.b.gb = src.b.gb;
            dst.b.rb = src.b.rb;
            dst.b.rr = src.b.rr;
            dst.b.gg = src.b.gg;
            dst.b.bb = src.b.bb;
            dst.b.rgb = src.b.rgb;
            dst.b.c = src.b.c;

            dst.g.r = src.g.r;
            dst.g.g = src.g.g;
            dst.g.b = src.g.b;
            dst.g.rg = src.g.rg;
            dst.g.gb = src.g.gb;
            dst.g.rb = src.g.rb;
            dst.g.rr = src.g.rr;
            dst.g.gg = src.g.gg;
            dst.g.bb = src.g.bb;
            dst.g.rgb = src.g.rgb;
            dst.g.c = src.g.c;
        }


        /// <summary>
        /// Reads one line of file and fills pccv from its whitespace-separated numbers. It returns
        /// how many numbers were taken (3, 4, 5, 7, 8, 10 or 11), or 0 when the line is missing or
        /// has any other count. withMessages turns on the error boxes here and is also passed on to
        /// the line reader.
        /// </summary>
        public static int PopulatePCCVFromLineInFile(
            string file,
            SHORT lineNumber,
            QDCMTYPES.PCCV pccv,
            bool withMessages)
        {
            // All eleven terms are cleared first, so a term absent from the line's layout ends up
            // 0. A failed read therefore also leaves pccv all zero.
            pccv.rgb = 0.0;
            pccv.rb = 0.0;
            pccv.gb = 0.0;
            pccv.rg = 0.0;
            pccv.bb = 0.0;
            pccv.gg = 0.0;
            pccv.rr = 0.0;
            pccv.b = 0.0;
            pccv.g = 0.0;
            pccv.r = 0.0;
            pccv.c = 0.0;

            double[] numbers;
            // This stays 0, so the indexes into numbers below are simply positions within the
            // line.
            var offsetIntoStringBuffer = 0;

            var strLine = LANROREXFileUtils2.ReadLineFromFile(file, lineNumber, withMessages);
            // A null line counts as missing. The box, when enabled, says so, and the method
            // returns 0, the same value a malformed line gives.
            if (strLine == null)
            {
                if (withMessages)
                {
                    MessageBoxUtils2.ErrorMessageBox(
                    "Invalid format in:\n\n"
                    + file
                    + "\n\n\n"
                    + "Missing Line\n\n\n\n");
                }

                return 0;
            }

            // Splitting on space, tab, CR and LF with empty entries removed makes runs of
            // whitespace count as one separator. It also absorbs the trailing space and line break
            // that AppendPCCVToFile writes.
            string[] substrings = strLine.Split(
                new char[] { ' ', '\t', '\r', '\n' },
                StringSplitOptions.RemoveEmptyEntries);

            int nonWhiteSpaceChars = substrings.Length;

            // The token count picks the layout. Counts of 6 or 9, fewer than 3 or more than 11
            // fall to the default branch.
            switch (nonWhiteSpaceChars)
            {
                // 1st order
                case 3:
                case 4:
                case 5:

                // 2nd order
                case 7:
                case 8:

                // 3rd order
                case 10:
                case 11:

                    numbers = new double[nonWhiteSpaceChars];

                    int i = 0;
                    do
                    {
                        numbers[i] = Convert.ToDouble(substrings[i]);
                        i++;
                    }  while (i < nonWhiteSpaceChars);


                    // The first three numbers are the linear r, g and b terms in every layout.
                    pccv.r = numbers[offsetIntoStringBuffer + 0];
                    pccv.g = numbers[offsetIntoStringBuffer + 1];
                    pccv.b = numbers[offsetIntoStringBuffer + 2];

                    // Example: the line "0.9 0.05 0.02 0.01" has 4 tokens, so r=0.9, g=0.05,
                    // b=0.02 and c=0.01, and every other term stays 0.
                    switch (nonWhiteSpaceChars)
                    {
                        case 3: // rgbvv
                            {
                                break;
                            }
                        case 4: // rgbvvv
                            {
                                pccv.c = numbers[offsetIntoStringBuffer + 3];
                                break;
                            }
                        // Five tokens skip the cross and square terms and go straight to rgb, then
                        // c.
                        case 5: // rgbvvvvv
                            {
                                pccv.rgb = numbers[offsetIntoStringBuffer + 3];
                                pccv.c = numbers[offsetIntoStringBuffer + 4];
                                break;
                            }
                        // Seven tokens add the cross terms rg, gb and rb before c, with no square
                        // or rgb terms.
                        case 7: // rgbvvvvvvvv
                            {
                                pccv.rg = numbers[offsetIntoStringBuffer + 3];
                                pccv.gb = numbers[offsetIntoStringBuffer + 4];
                                pccv.rb = numbers[offsetIntoStringBuffer + 5];
                                pccv.c = numbers[offsetIntoStringBuffer + 6];
                                break;
                            }
                        // Eight tokens are the seven-token layout with rgb inserted before c.
                        case 8: // rgbvvvvvvvvvv
                            {
                                pccv.rg = numbers[offsetIntoStringBuffer + 3];
                                pccv.gb = numbers[offsetIntoStringBuffer + 4];
                                pccv.rb = numbers[offsetIntoStringBuffer + 5];
                                pccv.rgb = numbers[offsetIntoStringBuffer + 6];
                                pccv.c = numbers[offsetIntoStringBuffer + 7];
                                break;
                            }
                        // Ten tokens carry the cross, square and rgb terms but no c, so c keeps
                        // the 0 set above.
                        case 10:// rgbvvvvvvvvvvvv
                            {
                                pccv.rg = numbers[offsetIntoStringBuffer + 3];
                                pccv.gb = numbers[offsetIntoStringBuffer + 4];
                                pccv.rb = numbers[offsetIntoStringBuffer + 5];
                                pccv.rr = numbers[offsetIntoStringBuffer + 6];
                                pccv.gg = numbers[offsetIntoStringBuffer + 7];
                                pccv.bb = numbers[offsetIntoStringBuffer + 8];
                                pccv.rgb = numbers[offsetIntoStringBuffer + 9];
                                break;
                            }
                        // Eleven tokens fill every term in the order r, g, b, rg, gb, rb, rr, gg,
                        // bb, rgb, c.
                        case 11: //rgbvvvvvvvvvvvvv
                            {
                                pccv.rg = numbers[offsetIntoStringBuffer + 3];
                                pccv.gb = numbers[offsetIntoStringBuffer + 4];
                                pccv.rb = numbers[offsetIntoStringBuffer + 5];
                                pccv.rr = numbers[offsetIntoStringBuffer + 6];
                                pccv.gg = numbers[offsetIntoStringBuffer + 7];
                                pccv.bb = numbers[offsetIntoStringBuffer + 8];
                                pccv.rgb = numbers[offsetIntoStringBuffer + 9];
                                pccv.c = numbers[offsetIntoStringBuffer + 10];
                                break;
                            }
                        default:
                            {
                                DBG.Assert(false);
                                return 0;
                            }
                            
                    } // End switch (nonWhiteSpaceChars)

                    // Success returns the token count, which PopulatePCCMFromFile compares across
                    // rows to confirm they share one layout.
                    return nonWhiteSpaceChars;

                default:
                    {
                        // Unlike the missing-line message, this one quotes the offending line's
                        // text.
                        if (withMessages)
                        {
                            MessageBoxUtils2.ErrorMessageBox(
                            "Invalid format in:\n\n"
                            + file
                            + "\n\n\n"
                            + "Misformatted Line:\n\n"
                            + strLine
                            + "\n\n\n\n");
                        }

                        return 0;
                    }

            }
 
        }


        public static bool PopulatePCCMFromFile(
        string filePCCM,
        QDCMTYPES.PCCM pccm
        )
        {
            // The incoming pccm is asserted to have zero rr, gg and bb terms in all three rows.
            // isZeroPCCM feeds only that assert.
            var rCheckAllCorners =
                (pccm.r.rr == 0.0) &&
                (pccm.r.gg == 0.0) &&
                (pccm.r.bb == 0.0);

            var gCheckAllCorners =
                (pccm.g.rr == 0.0) &&
                (pccm.g.gg == 0.0) &&
                (pccm.g.bb == 0.0);

            var bCheckAllCorners =
                (pccm.b.rr == 0.0) &&
                (pccm.b.gg == 0.0) &&
                (pccm.b.bb == 0.0);

            var isZeroPCCM =
                (rCheckAllCorners &&
                gCheckAllCorners &&
                bCheckAllCorners);

            DBG.Assert(isZeroPCCM == true);


            int offsetPCCM = 0;

            // Each read zeroes and refills its own row. A failure on one line does not stop the
            // following lines from being read.
            var numRNonWhiteSpaceChars = PCCMatrixUtils.PopulatePCCVFromLineInFile(
                filePCCM, 
                (SHORT)offsetPCCM,
                pccm.r,
                true);

            // The line index advances by one per row, which gives the r, g, b order that
            // SavePCCMToFile writes.
            ++offsetPCCM;
            
            var numGNonWhiteSpaceChars = PCCMatrixUtils.PopulatePCCVFromLineInFile(
                filePCCM,
                (SHORT)offsetPCCM,
                pccm.g,
                true);

            ++offsetPCCM;

            var numBNonWhiteSpaceChars = PCCMatrixUtils.PopulatePCCVFromLineInFile(
                filePCCM,
                (SHORT)offsetPCCM,
                pccm.b,
                true);


            bool haveRGB = false;

            // Requiring equal counts rejects files whose rows use different layouts, and the 0 <
            // check rejects the case where every read failed.
            if (
                (numRNonWhiteSpaceChars == numGNonWhiteSpaceChars) &&
                (numGNonWhiteSpaceChars == numBNonWhiteSpaceChars) &&
                (0 < numRNonWhiteSpaceChars) )
            {
                haveRGB = true;
            }

            return haveRGB;

        }


        /// <summary>
        /// Copies a 3-row array into pccm: row 0 to r, row 1 to g and row 2 to b. The column count
        /// chooses the layout just as the token count does for file lines, and the array needs at
        /// least three rows. Terms outside the chosen layout are not touched, so they keep whatever
        /// pccm held before; unlike the file reader, nothing is cleared first.
        /// </summary>
        public static bool PopulatePCCMFromPCCArrays(
            double[,] panelPCC,
            QDCMTYPES.PCCM pccm)
        {
            // We have enough info to populate the PCC Matrix.

            int bandsPerColorComponent =
                panelPCC.GetLength(1);

            // Any column count other than 3, 4, 5, 7, 8, 10 or 11 shows an error box and returns
            // false without writing to pccm. This path has no option to suppress the box.
            switch (bandsPerColorComponent)
            {
                // 1st order XYZ Systems
                case 3:
                case 4:
                case 5:

                // 2nd order XYZ Systems
                case 7:
                case 8:
                    
                // 3rd order XYZ Systems
                case 10:
                case 11:

                    // Columns 0, 1 and 2 hold the linear terms in every layout.
                    pccm.r.r = panelPCC[0, 0];
                    pccm.r.g = panelPCC[0, 1];
                    pccm.r.b = panelPCC[0, 2];
                    pccm.g.r = panelPCC[1, 0];
                    pccm.g.g = panelPCC[1, 1];
                    pccm.g.b = panelPCC[1, 2];
                    pccm.b.r = panelPCC[2, 0];
                    pccm.b.g = panelPCC[2, 1];
                    pccm.b.b = panelPCC[2, 2];

                    switch (bandsPerColorComponent)
                    {
                        case 3: // rgbvv
                            {
                                break;
                            }
                        // Example: with 4 columns, panelPCC[1, 3] becomes pccm.g.c, while rg, gb,
                        // rb, rr, gg, bb and rgb stay as they were.
                        case 4: // rgbvvv
                            {
                                pccm.r.c = panelPCC[0, 3];
                                pccm.g.c = panelPCC[1, 3];
                                pccm.b.c = panelPCC[2, 3];
                                break;
                            }
                        // With 5 columns, column 3 is rgb and column 4 is c.
                        case 5: // rgbvvvvv
                            {
                                pccm.r.rgb = panelPCC[0, 3];
                                pccm.r.c = panelPCC[0, 4];
                                pccm.g.rgb = panelPCC[1, 3];
                                pccm.g.c = panelPCC[1, 4];
                                pccm.b.rgb = panelPCC[2, 3];
                                pccm.b.c = panelPCC[2, 4];
                                break;
                            }
                        case 7: // rgbvvvvvvvv
                            {
                                pccm.r.rg = panelPCC[0, 3];
                                pccm.r.gb = panelPCC[0, 4];
                                pccm.r.rb = panelPCC[0, 5];
                                pccm.r.c = panelPCC[0, 6];
                                pccm.g.rg = panelPCC[1, 3];
                                pccm.g.gb = panelPCC[1, 4];
                                pccm.g.rb = panelPCC[1, 5];
                                pccm.g.c = panelPCC[1, 6];
                                pccm.b.rg = panelPCC[2, 3];
                                pccm.b.gb = panelPCC[2, 4];
                                pccm.b.rb = panelPCC[2, 5];
                                pccm.b.c = panelPCC[2, 6];
                                break;
                            }
                        case 8: // rgbvvvvvvvvvv
                            {
                                pccm.r.rg = panelPCC[0, 3];
                                pccm.r.gb = panelPCC[0, 4];
                                pccm.r.rb = panelPCC[0, 5];
                                pccm.r.rgb = panelPCC[0, 6];
                                pccm.r.c = panelPCC[0, 7];
                                pccm.g.rg = panelPCC[1, 3];
                                pccm.g.gb = panelPCC[1, 4];
                                pccm.g.rb = panelPCC[1, 5];
                                pccm.g.rgb = panelPCC[1, 6];
                                pccm.g.c = panelPCC[1, 7];
                                pccm.b.rg = panelPCC[2, 3];
                                pccm.b.gb = panelPCC[2, 4];
                                pccm.b.rb = panelPCC[2, 5];
                                pccm.b.rgb = panelPCC[2, 6];
                                pccm.b.c = panelPCC[2, 7];
                                break;
                            }
                        // Ten columns map to rg, gb, rb, rr, gg, bb and rgb, and c is left
                        // unchanged.
                        case 10:// rgbvvvvvvvvvvvv
                            {
                                pccm.r.rg = panelPCC[0, 3];
                                pccm.r.gb = panelPCC[0, 4];
                                pccm.r.rb = panelPCC[0, 5];
                                pccm.r.rr = panelPCC[0, 6];
                                pccm.r.gg = panelPCC[0, 7];
                                pccm.r.bb = panelPCC[0, 8];
                                pccm.r.rgb = panelPCC[0, 9];
                                pccm.g.rg = panelPCC[1, 3];
                                pccm.g.gb = panelPCC[1, 4];
                                pccm.g.rb = panelPCC[1, 5];
                                pccm.g.rr = panelPCC[1, 6];
                                pccm.g.gg = panelPCC[1, 7];
                                pccm.g.bb = panelPCC[1, 8];
                                pccm.g.rgb = panelPCC[1, 9];
                                pccm.b.rg = panelPCC[2, 3];
                                pccm.b.gb = panelPCC[2, 4];
                                pccm.b.rb = panelPCC[2, 5];
                                pccm.b.rr = panelPCC[2, 6];
                                pccm.b.gg = panelPCC[2, 7];
                                pccm.b.bb = panelPCC[2, 8];
                                pccm.b.rgb = panelPCC[2, 9];
                                break;
                            }
                        case 11: //rgbvvvvvvvvvvvvv
                            {
                                pccm.r.rg = panelPCC[0, 3];
                                pccm.r.gb = panelPCC[0, 4];
                                pccm.r.rb = panelPCC[0, 5];
                                pccm.r.rr = panelPCC[0, 6];
                                pccm.r.gg = panelPCC[0, 7];
                                pccm.r.bb = panelPCC[0, 8];
                                pccm.r.rgb = panelPCC[0, 9];
                                pccm.r.c = panelPCC[0, 10];
                                pccm.g.rg = panelPCC[1, 3];
                                pccm.g.gb = panelPCC[1, 4];
                                pccm.g.rb = panelPCC[1, 5];
                                pccm.g.rr = panelPCC[1, 6];
                                pccm.g.gg = panelPCC[1, 7];
                                pccm.g.bb = panelPCC[1, 8];
                                pccm.g.rgb = panelPCC[1, 9];
                                pccm.g.c = panelPCC[1, 10];
                                pccm.b.rg = panelPCC[2, 3];
                                pccm.b.gb = panelPCC[2, 4];
                                pccm.b.rb = panelPCC[2, 5];
                                pccm.b.rr = panelPCC[2, 6];
                                pccm.b.gg = panelPCC[2, 7];
                                pccm.b.bb = panelPCC[2, 8];
                                pccm.b.rgb = panelPCC[2, 9];
                                pccm.b.c = panelPCC[2, 10];
                                break;
                            }

                    } // End switch (bandsPerColorComponent)

                    // true means pccm was written for a supported layout; it says nothing about
                    // the values themselves.
                    return true;

                default:
                    {
                        MessageBoxUtils2.ErrorMessageBox(
                        "Invalid polynomial order in PCC Matrix arrays: " + bandsPerColorComponent + "\n\n");

                        return false;
                    }
            }
        }


        /// <summary>
        /// Inverse of PopulatePCCMFromPCCArrays: writes pccm's terms into a caller-allocated 3-row
        /// array whose column count selects the layout. An array copied in and back out at the same
        /// width therefore gets the same numbers back. Every column from 0 to width-1 of rows 0 to
        /// 2 is written, and terms outside the layout are not exported.
        /// </summary>
        public static bool PopulatePCCMToPCCArrays(
            double[,] panelPCC,
            QDCMTYPES.PCCM pccm)
        {
            int bandsPerColorComponent =
                panelPCC.GetLength(1);

            // An unsupported width shows an error box and returns false, leaving the array
            // unchanged.
            switch (bandsPerColorComponent)
            {
                // 1st order XYZ Systems
                case 3:
                case 4:
                case 5:

                // 2nd order XYZ Systems
                case 7:
                case 8:
                    
                // 3rd order XYZ Systems
                case 10:
                case 11:

                    panelPCC[0, 0] = pccm.r.r;
                    panelPCC[0, 1] = pccm.r.g;
                    panelPCC[0, 2] = pccm.r.b;
                    panelPCC[1, 0] = pccm.g.r;
                    panelPCC[1, 1] = pccm.g.g;
                    panelPCC[1, 2] = pccm.g.b;
                    panelPCC[2, 0] = pccm.b.r;
                    panelPCC[2, 1] = pccm.b.g;
                    panelPCC[2, 2] = pccm.b.b;

                    switch (bandsPerColorComponent)
                    {
                        case 3: // rgbvv
                            {
                                break;
                            }
                        // With 4 columns, column 3 takes c, matching the r, g, b, c line that
                        // AppendPCCVToFile writes for order 4.
                        case 4: // rgbvvv
                            {
                                panelPCC[0, 3] = pccm.r.c;
                                panelPCC[1, 3] = pccm.g.c;
                                panelPCC[2, 3] = pccm.b.c;
                                break;
                            }
                        case 5: // rgbvvvvv
                            {
                                panelPCC[0, 3] = pccm.r.rgb;
                                panelPCC[0, 4] = pccm.r.c;
                                panelPCC[1, 3] = pccm.g.rgb;
                                panelPCC[1, 4] = pccm.g.c;
                                panelPCC[2, 3] = pccm.b.rgb;
                                panelPCC[2, 4] = pccm.b.c;
                                break;
                            }
                        case 7: // rgbvvvvvvvv
                            {
                                panelPCC[0, 3] = pccm.r.rg;
                                panelPCC[0, 4] = pccm.r.gb;
                                panelPCC[0, 5] = pccm.r.rb;
                                panelPCC[0, 6] = pccm.r.c;
                                panelPCC[1, 3] = pccm.g.rg;
                                panelPCC[1, 4] = pccm.g.gb;
                                panelPCC[1, 5] = pccm.g.rb;
                                panelPCC[1, 6] = pccm.g.c;
                                panelPCC[2, 3] = pccm.b.rg;
                                panelPCC[2, 4] = pccm.b.gb;
                                panelPCC[2, 5] = pccm.b.rb;
                                panelPCC[2, 6] = pccm.b.c;
                                break;
                            }
                        case 8: // rgbvvvvvvvvvv
                            {
                                panelPCC[0, 3] = pccm.r.rg;
                                panelPCC[0, 4] = pccm.r.gb;
                                panelPCC[0, 5] = pccm.r.rb;
                                panelPCC[0, 6] = pccm.r.rgb;
                                panelPCC[0, 7] = pccm.r.c;
                                panelPCC[1, 3] = pccm.g.rg;
                                panelPCC[1, 4] = pccm.g.gb;
                                panelPCC[1, 5] = pccm.g.rb;
                                panelPCC[1, 6] = pccm.g.rgb;
                                panelPCC[1, 7] = pccm.g.c;
                                panelPCC[2, 3] = pccm.b.rg;
                                panelPCC[2, 4] = pccm.b.gb;
                                panelPCC[2, 5] = pccm.b.rb;
                                panelPCC[2, 6] = pccm.b.rgb;
                                panelPCC[2, 7] = pccm.b.c;
                                break;
                            }
                        // With 10 columns there is no c column, so pccm's c terms are not
                        // exported.
                        case 10:// rgbvvvvvvvvvvvv
                            {
                                panelPCC[0, 3] = pccm.r.rg;
                                panelPCC[0, 4] = pccm.r.gb;
                                panelPCC[0, 5] = pccm.r.rb;
                                panelPCC[0, 6] = pccm.r.rr;
                                panelPCC[0, 7] = pccm.r.gg;
                                panelPCC[0, 8] = pccm.r.bb;
                                panelPCC[0, 9] = pccm.r.rgb;
                                panelPCC[1, 3] = pccm.g.rg;
                                panelPCC[1, 4] = pccm.g.gb;
                                panelPCC[1, 5] = pccm.g.rb;
                                panelPCC[1, 6] = pccm.g.rr;
                                panelPCC[1, 7] = pccm.g.gg;
                                panelPCC[1, 8] = pccm.g.bb;
                                panelPCC[1, 9] = pccm.g.rgb;
                                panelPCC[2, 3] = pccm.b.rg;
                                panelPCC[2, 4] = pccm.b.gb;
                                panelPCC[2, 5] = pccm.b.rb;
                                panelPCC[2, 6] = pccm.b.rr;
                                panelPCC[2, 7] = pccm.b.gg;
                                panelPCC[2, 8] = pccm.b.bb;
                                panelPCC[2, 9] = pccm.b.rgb;
                                break;
                            }
                        case 11: //rgbvvvvvvvvvvvvv
                            {
                                panelPCC[0, 3] = pccm.r.rg;
                                panelPCC[0, 4] = pccm.r.gb;
                                panelPCC[0, 5] = pccm.r.rb;
                                panelPCC[0, 6] = pccm.r.rr;
                                panelPCC[0, 7] = pccm.r.gg;
                                panelPCC[0, 8] = pccm.r.bb;
                                panelPCC[0, 9] = pccm.r.rgb;
                                panelPCC[0, 10] = pccm.r.c;
                                panelPCC[1, 3] = pccm.g.rg;
                                panelPCC[1, 4] = pccm.g.gb;
                                panelPCC[1, 5] = pccm.g.rb;
                                panelPCC[1, 6] = pccm.g.rr;
                                panelPCC[1, 7] = pccm.g.gg;
                                panelPCC[1, 8] = pccm.g.bb;
                                panelPCC[1, 9] = pccm.g.rgb;
                                panelPCC[1, 10] = pccm.g.c;
                                panelPCC[2, 3] = pccm.b.rg;
                                panelPCC[2, 4] = pccm.b.gb;
                                panelPCC[2, 5] = pccm.b.rb;
                                panelPCC[2, 6] = pccm.b.rr;
                                panelPCC[2, 7] = pccm.b.gg;
                                panelPCC[2, 8] = pccm.b.bb;
                                panelPCC[2, 9] = pccm.b.rgb;
                                panelPCC[2, 10] = pccm.b.c;
                                break;
                            }
                    }

                    return true;

                default:
                    {
                        MessageBoxUtils2.ErrorMessageBox(
                        "Invalid polynomial order in PCC Matrix arrays: " + bandsPerColorComponent + "\n\n");

                        return false;
                    }

            }

        }


        /// <summary>
        /// Writes pccm to filePCCM as three lines, r, g and b, in the layout given by pccOrder.
        /// That term count is what PopulatePCCMFromFile later checks across the lines. The
        /// directory must already exist, as the assert requires.
        /// </summary>
        public static void SavePCCMToFile(
            QDCMTYPES.PCCM pccm,
            string filePCCM,
            int pccOrder)
        {
            DBG.Assert(pccm != null);
            DBG.Assert(Directory.Exists(Path.GetDirectoryName(filePCCM)));

            LANROREXFileUtils2.DeleteFileIfFound(filePCCM);
            // The call order here fixes which line each row lands on when the file is read back.
            PCCMatrixUtils.AppendPCCVToFile(pccm.r, filePCCM, pccOrder);
            PCCMatrixUtils.AppendPCCVToFile(pccm.g, filePCCM, pccOrder);
            PCCMatrixUtils.AppendPCCVToFile(pccm.b, filePCCM, pccOrder);
        }


        /// <summary>
        /// Adds one text line for pccv to the end of file by reading the whole file, appending the
        /// formatted line and handing everything back to be written. Each value gets six decimals
        /// and a trailing space, in the term order PopulatePCCVFromLineInFile expects for the same
        /// count.
        /// </summary>
        public static void AppendPCCVToFile(
            QDCMTYPES.PCCV pccv,
            string file,
            int pccOrder)
        {
            // This switch only asserts on an unsupported order. If execution continues, the second
            // switch's default returns before anything is written.
            switch (pccOrder)
            {
                case 3:
                case 4:
                case 5:
                case 7:
                case 8:
                case 10:
                case 11:
                    break;
                default:
                    DBG.Assert(false);
                    break;
            }

            // The existing text is read in full so the new line can be added after it, which means
            // every call rewrites the whole file.
            string dataToAppend = LANROREXFileUtils2.ReadLinesInFile(file, false);
            // The format {0,0:F6} means width 0, so no padding, and six decimals under the current
            // culture. For example, 0.1234567 is written as 0.123457, so values survive a save and
            // reload only to six places.
            var strLine =
                string.Format("{0,0:F6} {1,0:F6} {2,0:F6} ",
                pccv.r,
                pccv.g,
                pccv.b);

            switch (pccOrder)
            {
                case 3:
                    {
                        break;
                    }
                case 4:
                    {
                        // Example for order 4 with r=1, g=0.5, b=-0.25 and c=0.01, under a culture
                        // using a dot: "1.000000 0.500000 -0.250000 0.010000 " before the line
                        // break.
                        strLine += string.Format("{0,0:F6} ",
                                pccv.c);
                        break;
                    }
                case 5:
                    {
                        strLine += string.Format("{0,0:F6} {1,0:F6} ",
                                pccv.rgb,
                                pccv.c);
                        break;
                    }
                case 7:
                    {
                        strLine += string.Format("{0,0:F6} {1,0:F6} {2,0:F6} {3,0:F6} ",
                                pccv.rg,
                                pccv.gb,
                                pccv.rb,
                                pccv.c);
                        break;
                    }
                case 8:
                    {
                        strLine += string.Format("{0,0:F6} {1,0:F6} {2,0:F6} {3,0:F6} {4,0:F6} ",
                                pccv.rg,
                                pccv.gb,
                                pccv.rb,
                                pccv.rgb,
                                pccv.c);
                        break;
                    }
                case 10:
                    {
                        // Order 10 writes no c value, matching the reader's ten-token layout,
                        // which leaves c at 0.
                        strLine += string.Format("{0,0:F6} {1,0:F6} {2,0:F6} {3,0:F6} {4,0:F6} {5,0:F6} {6,0:F6} ",
                                pccv.rg,
                                pccv.gb,
                                pccv.rb,
                                pccv.rr,
                                pccv.gg,
                                pccv.bb,
                                pccv.rgb);
                        break;
                    }
                case 11:
                    {
                        // Order 11 writes all eleven terms in the order the reader assigns them.
                        strLine += string.Format("{0,0:F6} {1,0:F6} {2,0:F6} {3,0:F6} {4,0:F6} {5,0:F6} {6,0:F6} {7,0:F6} ",
                                pccv.rg,
                                pccv.gb,
                                pccv.rb,
                                pccv.rr,
                                pccv.gg,
                                pccv.bb,
                                pccv.rgb,
                                pccv.c);
                        break;
                    }
                default:
                    {
                        DBG.Assert(false);
                        return;
                    }

            }

            // CRLF ends the line. The reader splits on CR and LF, so they never become tokens.
            strLine += "\r\n";

            dataToAppend += strLine;

            LANROREXFileUtils2.WriteToLinesInFile(dataToAppend, file, false);
        }

    }

}
