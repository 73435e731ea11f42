/*
 * Static numeric helpers with no shared state: plane geometry on CartesianPoint2D values, dense
 * matrix algebra on double[,] arrays, a shuffle, a Hermite spline and a two-point curve fit. The
 * geometry builds on itself: GetOverlappingAreaOfPolygons clips through
 * GetVerticesOfClippedPolygon, which adds crossing points from GetIntersectionOfLineSegments, and
 * that method is solved with GetMatrixDeterminant. InverseMatrix combines cofactor determinants
 * with TransposeMatrix and ScaleMatrix. FastInverseMatrix factors its input into lower and upper
 * triangles and solves one column at a time with MultiplyMatrices, TriangleForwardSubs and
 * TriangleBackwardSubs. Matrix helpers return new arrays and signal bad sizes with DBG.Assert plus
 * a null result, except FastInverseMatrix, which overwrites its argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using QDCMTYPES;

namespace LANROREX
{
    public class NumericalUtils
    {
        /// <summary>
        /// A random permutation of the values (Fisher-Yates), seeded from a random device the way
        /// the cross-validation in Module1.SelectPolynomialOrder expects; the input is not changed.
        /// </summary>
        public static int[] RandomShuffle(int[] values)
        {
            // Clone copies the ints, so the caller's array is left as it was; a null argument
            // throws here.
            int[] shuffled = (int[])values.Clone();
            // The seed comes from Module1.ReadRandomDevice through an int cast, and the same seed
            // always gives the same order.
            Random random = new Random((int)Module1.ReadRandomDevice());
            // Walks from the last slot down, swapping each slot with a random slot at or below it;
            // arrays of length 0 or 1 skip the loop and come back as a plain copy.
            for (int i = shuffled.Length - 1; i > 0; i--)
            {
                // Next(i + 1) returns 0..i inclusive, so an element may stay in place, which every
                // permutation needs in order to be equally likely.
                int j = random.Next(i + 1);
                int swap = shuffled[i];
                shuffled[i] = shuffled[j];
                shuffled[j] = swap;
            }
            return shuffled;
        }

        // Methods to perform linear interpolation and extrapolation

        /// <summary>
        /// This function perforsm linear interpolation to aproximate value in internal line 
        /// segment that does not pass by control points using distance ratios
        /// pointA is the origin of the segment
        /// pointB is the maximun
        /// </summary>
        public static CartesianPoint2D GetInternalLineSegment(CartesianPoint2D pointA, CartesianPoint2D pointB,
                                                              double distanceRatioFromA, double distanceRatioFromB)
        {

            DBG.Assert(pointA != null && pointB != null && distanceRatioFromA >= 0 && distanceRatioFromB >= 0);
            // Divides AB internally in the ratio rA:rB measured from A, weighting each endpoint by
            // the other endpoint's ratio. Example: A=(0,0), B=(10,0), rA=1, rB=3 gives
            // x=(10*1+0*3)/4=2.5, a quarter of the way from A. Two zero ratios give 0/0, so both
            // coordinates become NaN.
            double sumOfDistanceRatios = distanceRatioFromA + distanceRatioFromB;

            CartesianPoint2D pointInter = new CartesianPoint2D((pointB.x * distanceRatioFromA + pointA.x * distanceRatioFromB) / sumOfDistanceRatios,
                                                               (pointB.y * distanceRatioFromA + pointA.y * distanceRatioFromB) / sumOfDistanceRatios);
            return pointInter;
        }

        /// <summary>
        /// This function perforsm linear extrapolation to aproximate value in external line 
        /// segment that does not pass by control points using distance ratios
        /// pointA is the origin of the segment
        /// pointB is the maximun
        /// </summary>
        public static CartesianPoint2D GetExternalLineSegment(CartesianPoint2D pointA, CartesianPoint2D pointB,
                                                              double distanceRatioFromA, double distanceRatioFromB)
        {
            DBG.Assert(pointA != null && pointB != null);
            // External division: the point lies on line AB outside the segment, with its distances
            // to A and B in the ratio rA:rB. Example: A=(0,0), B=(10,0), rA=3, rB=1 gives 30/2=15,
            // which is 15 from A and 5 from B. With rA below rB the point lands beyond A instead
            // (rA=1, rB=3 gives -5). Equal ratios make the divisor zero.
            double sumOfDistanceRatios = distanceRatioFromA - distanceRatioFromB;

            CartesianPoint2D pointExt = new CartesianPoint2D((pointB.x * distanceRatioFromA - pointA.x * distanceRatioFromB) / sumOfDistanceRatios,
                                                             (pointB.y * distanceRatioFromA - pointA.y * distanceRatioFromB) / sumOfDistanceRatios);
            return pointExt;

        }

        /// <summary>
        /// interpolate the value of y in the middle
        /// </summary>
        public static double GetLinearlyInterpolatedYcoordinate(CartesianPoint2D pointA, CartesianPoint2D pointB, double pointTarget_x)
        {
            DBG.Assert(pointA != null && pointB != null);

            double result;
            double pointAx = pointA.x;
            double pointB_x = pointB.x;

            
            // The target x is not clamped, so values outside [A.x, B.x] extrapolate along the same
            // line. Example: A=(0,0), B=(4,8) gives 2 at x=1 and 12 at x=6. Equal x values would
            // divide by zero, so that case returns the mean of the two y values whatever the
            // target x is.
            if (pointAx != pointB_x)
            {                
                double pointA_y = pointA.y;
                result = ((pointB.y - pointA_y) * ((pointTarget_x - pointAx)) / (pointB_x - pointAx)) + pointA_y;
            }
            else
            {
                // it is a vertical line
                result = (pointA.y + pointB.y) * 0.5;
            }
            return result;
        }


        /// <summary>
        /// Computes the area of the triangle formed by 3 points in cartesian axis
        /// </summary>
        public static double GetTriangleArea(CartesianPoint2D vertexA, CartesianPoint2D vertexB, CartesianPoint2D vertexC)
        {
            DBG.Assert(vertexA != null && vertexB != null && vertexC != null);

            // Shoelace formula for three vertices. Abs makes vertex order irrelevant, and
            // collinear points give 0. Example: (0,0),(4,0),(0,3) gives
            // 0*(0-3)+4*(3-0)+0*(0-0)=12, halved to 6.
            return Math.Abs((vertexA.x * (vertexB.y - vertexC.y) + vertexB.x * (vertexC.y - vertexA.y) + vertexC.x * (vertexA.y - vertexB.y)) * 0.5);

        }


        /// <summary>
        /// Computes the cross product of 2 arrays of doubles of 3 elements
        /// </summary>
        public static double[] GetCrossProductOf3DVectors(double[] vectorA, double[] vectorB)
        {

            DBG.Assert(vectorA.Length == 3 && vectorB.Length == 3, "Dimension mismatch");

            double[] returnValue = new double[3];

            // Right-handed cross product, computed component by component. Example:
            // (1,0,0)×(0,1,0) gives (0,0,1). Entries past index 2 are ignored, and an array
            // shorter than 3 throws on indexing.
            returnValue[0] = vectorA[1] * vectorB[2] - vectorA[2] * vectorB[1];
            returnValue[1] = vectorA[2] * vectorB[0] - vectorA[0] * vectorB[2];
            returnValue[2] = vectorA[0] * vectorB[1] - vectorA[1] * vectorB[0];

            return returnValue;

        }


        /// <summary>
        /// Computes the intersection point of 2 segments of lines in cartesian axis
        /// </summary>
        public static CartesianPoint2D GetIntersectionOfLineSegments(CartesianPoint2D[] lineA, CartesianPoint2D[] lineB)
        {

            // Intersects the infinite lines through each pair of endpoints with Cramer's rule, so
            // the point can lie outside both segments. Each line's own determinant x1*y2-y1*x2
            // acts as its constant term.
            double[,] lineA_2x2matrix = new double[2, 2] { { lineA[0].x, lineA[0].y }, { lineA[1].x, lineA[1].y } };
            double lineA_det2x2 = NumericalUtils.GetMatrixDeterminant(lineA_2x2matrix);

            double[,] lineB_2x2matrix = new double[2, 2] { { lineB[0].x, lineB[0].y }, { lineB[1].x, lineB[1].y } };
            double lineB_det2x2 = NumericalUtils.GetMatrixDeterminant(lineB_2x2matrix);


            // A 2x2 determinant taken against a column of ones reduces to a coordinate difference;
            // here lineAx_det2x2 equals lineA[0].x - lineA[1].x.
            double[,] lineAx_2x2matrix = new double[2, 2] { { lineA[0].x, 1 }, { lineA[1].x, 1 } };
            double lineAx_det2x2 = NumericalUtils.GetMatrixDeterminant(lineAx_2x2matrix);

            double[,] lineAy_2x2matrix = new double[2, 2] { { lineA[0].y, 1 }, { lineA[1].y, 1 } };
            double lineAy_det2x2 = NumericalUtils.GetMatrixDeterminant(lineAy_2x2matrix);


            double[,] lineBx_2x2matrix = new double[2, 2] { { lineB[0].x, 1 }, { lineB[1].x, 1 } };
            double lineBx_det2x2 = NumericalUtils.GetMatrixDeterminant(lineBx_2x2matrix);

            double[,] lineBy_2x2matrix = new double[2, 2] { { lineB[0].y, 1 }, { lineB[1].y, 1 } };
            double lineBy_det2x2 = NumericalUtils.GetMatrixDeterminant(lineBy_2x2matrix);


            double[,] matrix1_2x2matrix = new double[2, 2] { { lineAx_det2x2, lineAy_det2x2 }, { lineBx_det2x2, lineBy_det2x2 } };

            // This denominator is the cross product of the two direction vectors. Parallel or
            // coincident lines make it zero, and the coordinates then come out infinite or NaN.
            double matrix1det2x2 = NumericalUtils.GetMatrixDeterminant(matrix1_2x2matrix);

            double[,] intersectionIsatX = new double[2, 2] { { lineA_det2x2, lineAx_det2x2 }, { lineB_det2x2, lineBx_det2x2 } };

            double[,] intersectionIsatY = new double[2, 2] { { lineA_det2x2, lineAy_det2x2 }, { lineB_det2x2, lineBy_det2x2 } };


            // Example: A runs from (0,0) to (2,2) and B from (0,2) to (2,0). The line determinants
            // are 0 and -4, the differences are Ax=-2, Ay=-2, Bx=-2, By=2, the denominator is -8
            // and both numerators are -8, giving (1,1).
            double intersectionAtX = (NumericalUtils.GetMatrixDeterminant(intersectionIsatX) / matrix1det2x2);
            double intersectionAtY = (NumericalUtils.GetMatrixDeterminant(intersectionIsatY) / matrix1det2x2);
            return new CartesianPoint2D(intersectionAtX, intersectionAtY);
        }

        /// <summary>
        /// Returns the coordinates of the polygon that appears by clipping the subject polygon with the clip polygon
        /// extracted from: http://rosettacode.org/wiki/Sutherland-Hodgman_polygon_clipping 
        /// </summary>
        public static List<CartesianPoint2D> GetVerticesOfClippedPolygon(CartesianPoint2D[] subjectPolygon, CartesianPoint2D[] clipPolygon)
        {
            

            // Working list starts as the subject vertices. Each clip edge in turn rebuilds it from
            // the previous pass, Sutherland–Hodgman style, so what remains after the last edge is
            // the overlap.
            List<CartesianPoint2D> outputList = new List<CartesianPoint2D>();
            for (int i = 0; i < subjectPolygon.Length; i++)
            {
                outputList.Add(subjectPolygon[i]);
            }

            CartesianPoint2D[] clipSide;
            int numberVertices = clipPolygon.Length;
            // The previous clip vertex starts as the last one, so the first edge closes the clip
            // polygon by joining clipPolygon[0] back to the final vertex.
            CartesianPoint2D clipSideVertex0 = clipPolygon[numberVertices - 1];
            CartesianPoint2D[] overlapSide;
            for (int j = 0; j < numberVertices; j++)
            {
                // Each clip edge runs from clipPolygon[j] back to the vertex before it. Which side
                // IsPointRightOfBoundary accepts therefore depends on the winding of the clip
                // polygon.
                clipSide = new CartesianPoint2D[2];
                clipSide[0] = new CartesianPoint2D(clipPolygon[j]);
                clipSide[1] = new CartesianPoint2D(clipSideVertex0);
                // Snapshot of the current result, needed because outputList is cleared and
                // refilled during this pass.
                List<CartesianPoint2D> inputList = new List<CartesianPoint2D>();
                for (int i = 0; i < outputList.Count; i++)
                {
                    inputList.Add(outputList[i]);
                }
                outputList.Clear();

                // s is the previous vertex. It is seeded with the last vertex so that the edge
                // from the final vertex back to the first is also tested. If an earlier pass
                // removed every vertex, the inner loop does not run and the result stays empty.
                CartesianPoint2D s = null;
                if (inputList.Count != 0) {
                    s = inputList[inputList.Count - 1];
                }
                for (int i = 0; i < inputList.Count; i++)
                {
                    // Current vertex accepted: if the previous vertex was not accepted, the edge
                    // entered the kept side, so the crossing point is added before the vertex.
                    if (Module1.IsPointRightOfBoundary(inputList[i], clipSide))
                    {
                        if (!Module1.IsPointRightOfBoundary(s, clipSide))
                        {
                            overlapSide = new CartesianPoint2D[2];
                            overlapSide[0] = new CartesianPoint2D(s);
                            overlapSide[1] = new CartesianPoint2D(inputList[i]);
                            // GetIntersectionOfLineSegments works on whole lines, which is enough
                            // here because s and the current vertex lie on opposite sides of the
                            // clip edge.
                            outputList.Add(NumericalUtils.GetIntersectionOfLineSegments(clipSide, overlapSide));

                        }
                        outputList.Add(inputList[i]);
                    }
                    else if (Module1.IsPointRightOfBoundary(s, clipSide))
                    {
                        overlapSide = new CartesianPoint2D[2];
                        overlapSide[0] = new CartesianPoint2D(s);
                        overlapSide[1] = new CartesianPoint2D(inputList[i]);
                        outputList.Add(NumericalUtils.GetIntersectionOfLineSegments(clipSide, overlapSide));
                    }

                    // Moves the previous-vertex marker forward, and clipPolygon[j] becomes the far
                    // end of the next clip edge.
                    s = inputList[i];
                    clipSideVertex0 = clipPolygon[j];
                }

            }


            return outputList;
        }


        /// <summary>
        /// Computes the overlapping area of a polygon subject and clip, using shooelace theorem
        /// pasted from: http://rosettacode.org/wiki/Sutherland-Hodgman_polygon_clipping 
        /// </summary>
        public static double GetOverlappingAreaOfPolygons(CartesianPoint2D[] subjectPolygon, CartesianPoint2D[] clipPolygon)
        {

            // An empty clipped list skips the loop below, so polygons that do not overlap give
            // area 0.
            List<CartesianPoint2D> overlapPolygon = NumericalUtils.GetVerticesOfClippedPolygon(subjectPolygon, clipPolygon);

            double area = 0;
            for (int i = 0; i < overlapPolygon.Count; i++)
            {
                // j wraps to 0 on the last vertex, closing the polygon for the shoelace sum.
                int j = (i + 1) % overlapPolygon.Count;

                area += overlapPolygon[i].x * overlapPolygon[j].y;
                area -= overlapPolygon[i].y * overlapPolygon[j].x;
            }
            area /= 2.0;

            // Abs removes the sign that comes from vertex winding. Example: overlap
            // (0,0),(1,0),(1,1),(0,1) gives terms 0, 1, 1 and 0, which sum to 2 and halve to area
            // 1.
            return Math.Abs(area);
        }

        /// <summary>
        /// Computes the euclidean distance of 2 points
        /// </summary>
        public static double GetEuclideanDistance(CartesianPoint2D pointA, CartesianPoint2D pointB)
        {

            // Pythagorean distance; example: (0,0) and (3,4) give 5.
            return Math.Sqrt(Math.Pow(pointA.y - pointB.y, 2) + Math.Pow(pointA.x - pointB.x, 2));
        }

        /// <summary>
        /// Perpendicular distance from the point to the infinite line through verticesLine[0] and
        /// verticesLine[1], not to the segment between them.
        /// </summary>
        public static double GetDistanceBetweenPointAndLine(CartesianPoint2D pointA, CartesianPoint2D[] verticesLine)
        {
            double lenque = NumericalUtils.GetEuclideanDistance(verticesLine[0], verticesLine[1]);

            // The numerator is twice the area of the triangle formed by the point and both
            // vertices, divided by the base length. Example: point (0,5) and line (0,0)-(10,0)
            // give |-5*10|/10=5. Coincident vertices make lenque zero.
            double returnValue = Math.Abs((pointA.x * (verticesLine[1].y - verticesLine[0].y) - pointA.y * (verticesLine[1].x - verticesLine[0].x) +
                                                verticesLine[1].x * verticesLine[0].y - verticesLine[0].x * verticesLine[1].y)) / lenque;
            return returnValue;

        }

        /// <summary>
        /// check if point is internal or extenal point of the triangle,
        /// includes a treshold to accept marginal points just outside the triangle edges
        /// </summary>
        public static bool IsPointWithinTriangle(CartesianPoint2D point, CartesianPoint2D[] verticesOfTriangle, bool allowMarginalOffset)
        {
            // Barycentric test: v0 and v1 are edges from vertex 0 to vertices 2 and 1, and v2 runs
            // from vertex 0 to the point. u and v below are the point's weights along v0 and v1.
            double[] v0 = new double[2] { verticesOfTriangle[2].x - verticesOfTriangle[0].x, verticesOfTriangle[2].y - verticesOfTriangle[0].y };
            double[] v1 = new double[2] { verticesOfTriangle[1].x - verticesOfTriangle[0].x, verticesOfTriangle[1].y - verticesOfTriangle[0].y };
            double[] v2 = new double[2] { point.x - verticesOfTriangle[0].x, point.y - verticesOfTriangle[0].y };

            double dot00 = v0[0] * v0[0] + v0[1] * v0[1];
            double dot01 = v0[0] * v1[0] + v0[1] * v1[1];
            double dot02 = v0[0] * v2[0] + v0[1] * v2[1];
            double dot11 = v1[0] * v1[0] + v1[1] * v1[1];
            double dot12 = v1[0] * v2[0] + v1[1] * v2[1];

            // Holds the denominator itself, which both weights are divided by; it is zero when the
            // three vertices are collinear.
            double invDenom = (dot00 * dot11 - dot01 * dot01);
            double u = (dot11 * dot02 - dot01 * dot12) / invDenom;
            double v = (dot00 * dot12 - dot01 * dot02) / invDenom;

            double marginOfError;
            // The tolerance is compared with u and v, which are fractions of the edge vectors, so
            // its size as a distance scales with the triangle.
            if (allowMarginalOffset)
            {
                // If point lies inside or within 0.000001 distance from edge
                marginOfError = 0.000001;
            }
            else
            {
                // if point lies inside or within  0.0000000001 distance from edge
                marginOfError = 0.0000000001;
            }
            double minError = 0 - marginOfError;

            // True for points inside the triangle or on its edges, within the tolerance. Example:
            // triangle (0,0),(1,0),(0,1) and point (0.25,0.25) give u=v=0.25 and sum 0.5, so true;
            // point (1,1) gives u=v=1 and sum 2, so false.
            bool outside = u >= minError && v >= minError && (u + v) <= 1 + marginOfError;

            return outside;

        }


        // MATH UTILITIES
        /// <summary>
        /// Performns a addition between 2 matrices of 2 dimensions.
        /// both matrices must have the same size.
        /// </summary>
        public static double[,] AddMatrices(double[,] matrixA, double[,] matrixB)
        {
            DBG.Assert(matrixA != null && matrixB != null, "Empty input matrix");
            // Shapes are checked before anything is allocated. On a mismatch DBG.Assert reports it
            // and null is returned, so callers must handle null.
            if ((matrixA.GetLength(0) == matrixB.GetLength(0) && matrixA.GetLength(1) == matrixB.GetLength(1)))
            {
                int numberRows = matrixA.GetLength(0);
                int numberCols = matrixA.GetLength(1);
                double[,] returnMatrix = new double[numberRows, numberCols];
                for (int rowIndex = 0; rowIndex < numberRows; rowIndex++)
                {
                    for (int colIndex = 0; colIndex < numberCols; colIndex++)
                    {
                        // Element-wise sum written into a fresh matrix; neither input is modified.
                        returnMatrix[rowIndex, colIndex] = matrixA[rowIndex, colIndex] + matrixB[rowIndex, colIndex];
                    }
                }
                return returnMatrix;
            }
            else
            {
                DBG.Assert(false, "Matrix dimension missmatch");
                return null;
            }

        }


        /// <summary>
        /// Performns a subtraction between 2 matrices of 2 dimensions.
        /// both matrices must have the same size.
        /// </summary>
        public static double[,] SubtractMatrices(double[,] matrixA, double[,] matrixB)
        {
            DBG.Assert(matrixA != null && matrixB != null, "Empty input matrix");
            // Same contract as AddMatrices: equal shapes give A minus B element by element, and a
            // mismatch gives null.
            if ((matrixA.GetLength(0) == matrixB.GetLength(0) && matrixA.GetLength(1) == matrixB.GetLength(1)))
            {
                int numberRows = matrixA.GetLength(0);
                int numberCols = matrixA.GetLength(1);
                double[,] returnMatrix = new double[numberRows, numberCols];
                for (int rowIndex = 0; rowIndex < numberRows; rowIndex++)
                {
                    for (int colIndex = 0; colIndex < numberCols; colIndex++)
                    {
                        returnMatrix[rowIndex, colIndex] = matrixA[rowIndex, colIndex] - matrixB[rowIndex, colIndex];
                    }
                }
                return returnMatrix;
            }
            else
            {
                DBG.Assert(false, "Matrix dimension missmatch");
                return null;
            }

        }

        /// <summary>
        /// Performns a multiplication between 2 matrices of 2 dimensions.
        /// the collumns of the first matrix shoudl have the same length of the rows of the second one.
        /// </summary>
        public static double[,] MultiplyMatrices(double[,] matrixA, double[,] matrixB)
        {
            DBG.Assert(matrixA != null && matrixB != null, "Empty input matrix");
            // Inner dimensions must agree. Example: a 2x2 times a 2x3 gives a 2x3, as
            // Get2ndOrderPolyCoeff uses.
            if (matrixA.GetLength(1) == matrixB.GetLength(0))
            {
                int numberRowsA = matrixA.GetLength(0);
                // numberRowsB holds the shared inner dimension, which is the column count of A and
                // the length of the summation below.
                int numberRowsB = matrixA.GetLength(1);
                int numberColsA = matrixB.GetLength(0);
                int numberColsB = matrixB.GetLength(1);
                double[,] returnMatrix = new double[numberRowsA, numberColsB];
                for (int rowIndexA = 0; rowIndexA < numberRowsA; rowIndexA++)
                {
                    for (int colIndexB = 0; colIndexB < numberColsB; colIndexB++)
                    {
                        returnMatrix[rowIndexA, colIndexB] = 0;
                        for (int i = 0; i < numberRowsB; i++)
                        {
                            // Row-by-column dot product accumulated in place. Example: [[1,2]]
                            // times [[3],[4]] gives [[11]].
                            returnMatrix[rowIndexA, colIndexB] = returnMatrix[rowIndexA, colIndexB] + matrixA[rowIndexA, i] * matrixB[i, colIndexB];
                        }
                    }
                }
                return returnMatrix;
            }
            else
            {
                DBG.Assert(false, "Matrix dimension missmatch");
                return null;
            }

        }

        /// <summary>
        /// Performns the transpose of a given matrix.
        /// the rows become collumns
        /// </summary>
        public static double[,] TransposeMatrix(double[,] matrixA)
        {
            DBG.Assert(matrixA != null, "Empty input matrix");
            int numberRows = matrixA.GetLength(0);
            int numberCols = matrixA.GetLength(1);
            // The result has swapped dimensions. rowIndex walks the input's columns and colIndex
            // walks its rows, so a 2x3 input yields a 3x2 matrix with result[r,c]=input[c,r].
            double[,] returnMatrix = new double[numberCols, numberRows];
            for (int rowIndex = 0; rowIndex < numberCols; rowIndex++)
            {
                for (int colIndex = 0; colIndex < numberRows; colIndex++)
                {
                    returnMatrix[rowIndex, colIndex] = matrixA[colIndex, rowIndex];
                }
            }
            return returnMatrix;

        }

        /// <summary>
        /// Performns a scalar multiplication between a number and a matrix, each element is multiplied
        /// by the scaleFactor
        /// </summary>
        public static double[,] ScaleMatrix(double[,] matrixIn, double scaleFactor)
        {
            DBG.Assert(matrixIn != null, "Empty input matrix");
            int numberRows = matrixIn.GetLength(0);
            int numberCols = matrixIn.GetLength(1);
            // Writes a new matrix; InverseMatrix relies on this to divide by the determinant
            // without touching its own input.
            double[,] returnMatrix = new double[numberRows, numberCols];
            for (int rowIndex = 0; rowIndex < numberRows; rowIndex++)
            {
                for (int colIndex = 0; colIndex < numberCols; colIndex++)
                {
                    returnMatrix[rowIndex, colIndex] = matrixIn[rowIndex, colIndex] * scaleFactor;
                }
            }
            return returnMatrix;
        }

        /// <summary>
        /// extracted num numrecipes.com
        /// Returns the inverse matrix of the given matrix if it exist.
        /// if the matrix doesn t exist (determinant ==0 ) the function returns null
        /// </summary>
        public static double[,] InverseMatrix(double[,] matrixIn)
        {
            DBG.Assert(matrixIn != null, "Empty input matrix");
            // Non-square input is reported through the assert and returns null.
            if (matrixIn.GetLength(0) != matrixIn.GetLength(1))
            {
                DBG.Assert(false, "Input should be a square matrix");
                return null;
            }
            // A 1x1 matrix is inverted directly, before any determinant is taken; a zero entry
            // gives infinity rather than null.
            if (matrixIn.GetLength(0) == 1)
            {
                double[,] oneNumMatrix = new double[1, 1] { { 1 / matrixIn[0, 0] } };
                return oneNumMatrix;
            }

            int numberRows = matrixIn.GetLength(0);
            double deter = NumericalUtils.GetMatrixDeterminant(matrixIn);//determinant
            // Only an exactly zero determinant returns null; nearly singular matrices still
            // invert, to very large values.
            if (deter == 0)
            {
                return null;
            }
            if (numberRows == 2)
            {
                // Closed form for 2x2: swap the diagonal, negate the off-diagonal and divide by
                // the determinant. Example: [[4,7],[2,6]] has determinant 10 and gives
                // [[0.6,-0.7],[-0.2,0.4]].
                double[,] twoDimMatrix = new double[2, 2] { { matrixIn[1, 1], matrixIn[0, 1] * (-1) }, { matrixIn[1, 0] * (-1), matrixIn[0, 0] } };
                return NumericalUtils.ScaleMatrix(twoDimMatrix, 1 / deter);
            }
            double[,] adjointMatix = new double[numberRows, numberRows];

            // For size 3 and up, entry [j,i] is the signed minor that drops row j and column i,
            // which builds the cofactor matrix.
            for (int j = 0; j < numberRows; j++)
            {

                for (int i = 0; i < numberRows; i++)
                {
                    double[,] auxvariable = new double[numberRows - 1, numberRows - 1];
                    int p = 0;
                    // Copies every entry outside row j and column i into auxvariable. p and q
                    // advance only on copied entries, so the minor is packed without gaps.
                    for (int row = 0; row < numberRows; row++)
                    {
                        int q;
                        if (row != j)
                        {
                            q = 0;
                            for (int col = 0; col < numberRows; col++)
                            {
                                if (col != i)
                                {
                                    auxvariable[p, q] = matrixIn[row, col];
                                    q = q + 1;
                                }
                            }
                            p = p + 1;
                        }
                    }
                    adjointMatix[j, i] = Math.Pow(-1, (i + j)) * NumericalUtils.GetMatrixDeterminant(auxvariable);

                }
            }
            // Transposing the cofactors gives the adjugate, and scaling by 1/deter gives the
            // inverse. Each minor is itself a recursive Laplace expansion, so the cost grows
            // factorially with size.
            adjointMatix = NumericalUtils.TransposeMatrix(adjointMatix);
            return NumericalUtils.ScaleMatrix(adjointMatix, 1 / deter);

        }

        /// <summary>
        /// Performns the deteminant of a matrix
        /// </summary>
        public static double GetMatrixDeterminant(double[,] matrixIn)
        {

            DBG.Assert(matrixIn != null && matrixIn.GetLength(0) == matrixIn.GetLength(1), "Input should be a square matrix");
            int numberRows = matrixIn.GetLength(0);
            double returnValue = 0;


            // A 2x2 uses ad - bc directly; larger sizes expand recursively along the first row
            // down to 2x2 blocks.
            if (numberRows == 2)
            {
                returnValue = (matrixIn[1, 1] * matrixIn[0, 0] - matrixIn[0, 1] * matrixIn[1, 0]);
            }
            else
            {
                for (int colIndex = 0; colIndex < numberRows; colIndex++)
                {
                    double[,] auxvariable = new double[numberRows - 1, numberRows - 1];
                    // Builds the minor from rows 1..n-1 without column colIndex; j2 and i2 index
                    // the smaller matrix.
                    for (int j = 1, j2 = 0; j < numberRows; j++, j2++)
                    {
                        for (int i = 0, i2 = 0; i < numberRows; i++)
                        {
                            if (i != colIndex)
                            {
                                auxvariable[j2, i2] = matrixIn[j, i];
                                i2 = i2 + 1;
                            }


                        }


                    }
                    // The sign alternates with the column, giving the cofactor sign for row 0.
                    // Example: for the 3x3 identity only column 0 contributes, 1 times the 2x2
                    // identity determinant of 1, giving 1.
                    double exp = matrixIn[0, colIndex] * Math.Pow(-1, colIndex);
                    returnValue = NumericalUtils.GetMatrixDeterminant(auxvariable) * exp + returnValue;
                }
            }

            return returnValue;

        }




        /// <summary>
        /// From wikipedia implements an inverse matrix algorithm.
        /// The wikipedia source code is based on the book Mathematics for 3D game Programming 
        /// and Computer Graphics, Second Edition by Eric Lengyel
        /// </summary>
        public static double[,] FastInverseMatrix(double[,] matrixIn)
        {
            // Gaussian elimination with partial pivoting: matrixIn is overwritten in place with
            // the upper triangle U, and lower collects the multipliers. Callers who need the
            // original matrix must pass a copy.
            int numberRows = matrixIn.GetLength(0);


            var lower = new double[numberRows, numberRows]; // LOWER MATRIX
            lower[0, 0] = 0;

            var P = new double[numberRows];
            for (int i = 0; i < numberRows; i++)
            {
                P[i] = i;
            }
            for (int i = 0; i < numberRows; i++)
            {
                // The pivot search over rows i..n-1 of column i picks the largest magnitude, which
                // limits round-off growth. A zero pivot still leads to infinities or NaN rather
                // than null.
                int maxi = i;
                double max = Math.Abs(matrixIn[i, i]);
                for (int j = i; j < numberRows; j++)
                {
                    if (Math.Abs(matrixIn[j, i]) > max)
                    {
                        maxi = j;
                        max = Math.Abs(matrixIn[j, i]);
                    }
                }

                // P records which original row now sits at position i.
                double Ptemp = P[i];
                P[i] = P[maxi];
                P[maxi] = Ptemp;

                // Multipliers already stored for earlier columns must move with their row, so L
                // stays consistent with the swap.
                var temp = new double[i];
                for (int j = 0; j < i; j++)
                {
                    temp[j] = lower[i, j];
                    lower[i, j] = lower[maxi, j];
                    lower[maxi, j] = temp[j];
                }

                // Only columns from i onward are swapped, because the columns to the left are
                // already zero below the diagonal.
                var temp2 = new double[numberRows - i];
                for (int j = i; j < numberRows; j++)
                {
                    temp2[j - i] = matrixIn[i, j];
                    matrixIn[i, j] = matrixIn[maxi, j];
                    matrixIn[maxi, j] = temp2[j - i];
                }

                lower[i, i] = 1; // DIAG ELEMENT IS 1
                for (int j = i + 1; j < numberRows; j++) // LOWER PART
                {
                    // Each lower row has ratio times the pivot row subtracted from it, which
                    // zeroes column i; ratio is stored as the matching entry of L.
                    double ratio = matrixIn[j, i] / matrixIn[i, i];
                    for (int k = i; k < numberRows; k++)
                    {
                        matrixIn[j, k] = matrixIn[j, k] - matrixIn[i, k] * ratio;
                        lower[j, i] = ratio;
                    }
                }
            }

            var A = new double[numberRows * numberRows];
            A[0] = 0;
            for (int i = 0; i < numberRows; i++)
            {
                // Builds the permutation flat: entry P[i]*n+i is set, and the copy below turns it
                // into permutation[i, P[i]]=1. Multiplying permutation by a vector therefore
                // places element P[i] into row i.
                A[(int)P[i] * numberRows + i] = 1;
            }

            var permutation = new double[numberRows, numberRows]; // PERMUTATION MATRIX
            int index = 0;
            for (int i = 0; i < numberRows; i++)
            {
                for (int j = 0; j < numberRows; j++)
                {
                    permutation[j, i] = A[index];
                    index++;
                }
            }

            var eye = new double[numberRows, numberRows]; // AUXILIAR MATRIX, IDENTITY
            eye[0, 0] = 0;
            for (int i = 0; i < numberRows; i++)
            {
                eye[i, i] = 1;
            }

            var inversa = new double[numberRows, numberRows]; // OUT MATRIX
            inversa[0, 0] = 0;

            // For each unit vector e_i, solves L y = P e_i by forward substitution and then U z =
            // y by backward substitution. The solution z is column i of the inverse.
            var eyes = new double[numberRows, 1];
            for (int i = 0; i < numberRows; i++)
            {
                for (int j = 0; j < numberRows; j++)
                {
                    eyes[j, 0] = eye[j, i];
                }
                var y = NumericalUtils.TriangleForwardSubs(lower, NumericalUtils.MultiplyMatrices(permutation, eyes));
                var z = NumericalUtils.TriangleBackwardSubs(matrixIn, y);
                for (int j = 0; j < numberRows; j++)
                {
                    inversa[j, i] = z[j, 0];
                }
            }

            return inversa;

        }

        /// <summary>
        /// From wikipedia backward sustitution. Part of LU descomposition. 
        /// The wikipedia source code is based on the book Mathematics for 3D game Programming 
        /// and Computer Graphics, Second Edition by Eric Lengyel
        /// U: Upper matrix of LU 
        /// b: Matrix of the product of QP.
        /// </summary>
        public static double[,] TriangleBackwardSubs(double[,] U, double[,] b)
        {

            // b.Length equals the row count because b is an n×1 column.
            int tam = b.Length;
            var Ux = new double[tam, 1];

            // Starts from the last row, which has a single unknown, then works upward, subtracting
            // terms already solved. Example: U=[[2,1],[0,4]] and b=[3,8] give x1=2, then
            // x0=(3-1*2)/2=0.5. A zero diagonal entry gives infinity or NaN.
            Ux[tam - 1, 0] = b[tam - 1, 0] / U[tam - 1, tam - 1];

            for (int k = tam - 2; k > -1; k--)
            {
                double delta = 0;

                for (int l = k + 1; l < tam; l++)
                {
                    delta = U[k, l] * Ux[l, 0] + delta;
                }

                double sum = b[k, 0] - delta;
                Ux[k, 0] = sum / U[k, k];
            }

            return Ux;
        }

        /// <summary>
        /// From wikipedia forward sustitution. Part of LU descomposition. 
        /// The wikipedia source code is based on the book Mathematics for 3D game Programming 
        /// and Computer Graphics, Second Edition by Eric Lengyel
        /// L: Lower matrix of LU 
        /// b: Matrix of the product of QP.
        /// </summary>
        public static double[,] TriangleForwardSubs(double[,] L, double[,] b)
        {
            int tam = b.Length;
            var Lb = new double[tam, 1];

            // Mirror of backward substitution, running from the first row down. With the unit
            // diagonal that FastInverseMatrix builds, each division is by 1. Example:
            // L=[[1,0],[2,1]] and b=[3,8] give y0=3, then y1=8-2*3=2.
            Lb[0, 0] = b[0, 0] / L[0, 0];

            for (int i = 1; i < tam; i++)
            {
                double delta = 0;

                for (int j = 0; j <= i - 1; j++)
                {
                    delta = L[i, j] * Lb[j, 0] + delta;
                }

                double sum = b[i, 0] - delta;
                Lb[i, 0] = sum / L[i, i];
            }

            return Lb;
        }


        /// <summary>
        /// Computes a cubic hemite spline in [0,1] 
        /// </summary>
        public static double ComputeCubicHermiteSpline(double x, double p0, double p1, double m0, double m1)
        {
            DBG.Assert(x >= 0 && x <= 1, "Input x should be within the unit interval (0,1)");

            // Hermite basis weights: 2x³-3x²+1 for p0, x³-2x²+x for m0, 3x²-2x³ for p1 and x³-x²
            // for m1, so x=0 returns p0 and x=1 returns p1. At x=0.5 the weights are 0.5, 0.125,
            // 0.5 and -0.125. The range check is only an assert, so x outside [0,1] evaluates the
            // same polynomial.
            return (Math.Pow(x, 3) * 2 - Math.Pow(x, 2) * 3 + 1) * p0 +
                       (Math.Pow(x, 3) - Math.Pow(x, 2) * 2 + x) * m0 +
                       (Math.Pow(x, 2) * 3 - Math.Pow(x, 3) * 2) * p1 +
                       (Math.Pow(x, 3) - Math.Pow(x, 2)) * m1;
        }





        /// <summary>
        /// Extraxt the polynomical coeficients for 2nd order of a given x-y set that holds true:
        /// Y = a0+a1x+a2x^2. 
        /// </summary>
        public static double[] Get2ndOrderPolyCoeff(double[] x, double[] y)
        {
            // Only x[0], x[1], y[0] and y[1] are read. The last column starts at 1, and the loop
            // below fills columns right to left, each time multiplying by x, so row k becomes
            // [x_k², x_k, 1].
            double[,] H = new double[2, 3]{{0,0,1},
                                           {0,0,1}};
            
            //Create matrix H [(x1)2, x1, 1 ; (x2)2, x2, 1]
            for (int j = 1; j > -1; j--)
            {
                for (int k = 0; k < 2; k++)
                {
                    H[k, j] = H[k, j + 1] * x[k];
                }
            }
            //Create T matrix
            var T = new double[2, 2]{{1,0},
                                     {0,1}};
            // P1 is H's first column and Q=(|P1|,0). The reflection built from P2=P1-Q maps that
            // column onto the first axis.
            var P1 = new double[2];
            P1[0] = H[0, 0];
            P1[1] = H[1, 0];
            var Q = new double[] { 0, 0 };
            Q[0] = Math.Sqrt(Math.Pow(P1[1], 2) + Math.Pow(P1[0], 2));
            var P2 = new double[2];
            P2[0] = P1[0] - Q[0];
            P2[1] = P1[1] - Q[1];
            var W = new double[2, 2];

            double proy = Math.Pow(P2[0], 2) + Math.Pow(P2[1], 2);
            // proy is zero when P1 already lies on the first axis, which happens when x[1] is 0.
            // The assert reports this, but the divisions below still run and produce NaN.
            if (proy == 0) { DBG.Assert(false, "Division by zero, check input data"); }

            W[0, 0] = Math.Pow(P2[0], 2) / proy;
            W[1, 1] = Math.Pow(P2[1], 2) / proy;
            W[0, 1] = P2[1] * P2[0] / proy;
            W[1, 0] = W[0, 1];

            //Create R matrix, 2W-t
            var R = new double[2, 2];
            R[0, 0] = W[0, 0] * 2 - T[0, 0];
            R[0, 1] = W[0, 1] * 2 - T[0, 1];
            R[1, 0] = W[1, 0] * 2 - T[1, 0];
            R[1, 1] = W[1, 1] * 2 - T[1, 1];

            //Create A = RX1, where A is the product of two matrix
            var RX1 = new double[2, 3];
            var RY1 = new double[2];

            // R is applied to H and to y together, so the reflected system stays equivalent to the
            // original.
            RX1 = NumericalUtils.MultiplyMatrices(R, H);


            RY1[0] = R[0, 0] * y[0] + R[0, 1] * y[1];
            RY1[1] = R[1, 0] * y[0] + R[1, 1] * y[1];

            var RX2 = new double[2, 2];
            // Keeps only the x² and x columns and drops the constant column, so the system
            // actually solved is x_k²·p[0] + x_k·p[1] = y_k.
            RX2[0, 0] = RX1[0, 0];
            RX2[0, 1] = RX1[0, 1];
            RX2[1, 0] = RX1[1, 0];
            RX2[1, 1] = RX1[1, 1];

            //Calculate matrix determinant
            //if determinant = 0 then matrix([a11 a12,a21 a22]) is Singular
            double matrixDeterm = NumericalUtils.GetMatrixDeterminant(RX2);

            //Calculate inverse matrix      
            //Use a function which performs an inverse matrix
            var p = new double[2];
            // An exactly zero determinant, such as x[0] being 0 gives, returns {0, 0} instead of
            // throwing.
            if ((matrixDeterm) != 0)
            {
                var RX3 = new double[2, 2];
                RX3 = NumericalUtils.InverseMatrix(RX2);
                // p[0] multiplies x² and p[1] multiplies x. Example: points (1,3) and (2,10) give
                // p[0]+p[1]=3 and 4p[0]+2p[1]=10, so p[0]=2 and p[1]=1.
                p[0] = RX3[0, 1] * RY1[1] + RX3[0, 0] * RY1[0];
                p[1] = RX3[1, 1] * RY1[1] + RX3[1, 0] * RY1[0];

            }
            else
            {
                p[0] = 0;
                p[1] = 0;
            }
            return p;
        }

    }
    
        
}
