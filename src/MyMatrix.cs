/*
 * Holds dense matrix helpers over double[,] plus CSV reading and writing. Each operation allocates
 * and returns a new array, and the methods shown leave their inputs unchanged. Shapes are taken
 * from the first argument, so callers must pass matching sizes, or the call throws
 * IndexOutOfRangeException. Both CSV methods use the invariant culture, so a matrix that is
 * written can be read back exactly.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace LogisticRegressionClassifier
{
    class MyMatrix
    {
        public static double[,] CopyMatrixValue(double[,] A)
        {
            // Clone makes a shallow copy, which for an array of doubles copies every value.
            return (double[,])A.Clone();
        }
        /// <summary>
        /// Every entry is drawn from a normal distribution by the Box-Muller transform.
        /// </summary>
        public static double[,] GenerateStandardGaussianRandMatrix(int Rows, int Cols, double Mean, double STD, Random rand)
        {
            double[,] A = new double[Rows, Cols];
            for (int r = 0; r < Rows; r++)
            {
                for (int c = 0; c < Cols; c++)
                {
                    // 1 - NextDouble lies in (0, 1], so Log never sees 0; u1 = 1 makes the entry
                    // equal to Mean.
                    double u1 = 1.0 - rand.NextDouble();
                    double u2 = rand.NextDouble();
                    // Only the cosine half of the Box-Muller pair is used, so each entry takes one
                    // fresh pair of uniforms.
                    A[r, c] = Mean + STD * Math.Sqrt(-2.0 * Math.Log(u1)) * Math.Cos(2.0 * Math.PI * u2);
                }
            }
            return A;
        }
        public static double[,] TransposeMatrix(double[,] A)
        {
            double[,] A_T = new double[A.GetLength(1), A.GetLength(0)];
            for (int r = 0; r < A.GetLength(0); r++)
            {
                for (int c = 0; c < A.GetLength(1); c++)
                {
                    A_T[c, r] = A[r, c];
                }
            }
            return A_T;
        }
        public static double[,] MultiplyMatrix(double[,] A, double[,] B)
        {
            int Rows = A.GetLength(0);
            int Inner = A.GetLength(1);
            int Cols = B.GetLength(1);
            // C starts at zero, so += accumulates the sums. The r, k, c loop order walks B and C
            // along their rows. A needs as many columns as B has rows; for example, 2x3 times 3x1
            // gives 2x1.
            double[,] C = new double[Rows, Cols];
            for (int r = 0; r < Rows; r++)
            {
                for (int k = 0; k < Inner; k++)
                {
                    double a = A[r, k];
                    for (int c = 0; c < Cols; c++)
                    {
                        C[r, c] += a * B[k, c];
                    }
                }
            }
            return C;
        }
        public static double[,] MultiplyMatrixWithScalar(double[,] A, double s)
        {
            double[,] C = new double[A.GetLength(0), A.GetLength(1)];
            for (int r = 0; r < A.GetLength(0); r++)
            {
                for (int c = 0; c < A.GetLength(1); c++)
                {
                    C[r, c] = A[r, c] * s;
                }
            }
            return C;
        }
        public static double[,] Add2Matrix(double[,] A, double[,] B)
        {
            // Adds by subtracting -B, which allocates one temporary the size of B.
            return Substract2Matrix(A, MultiplyMatrixWithScalar(B, -1.0));
        }
        public static double[,] Substract2Matrix(double[,] A, double[,] B)
        {
            double[,] C = new double[A.GetLength(0), A.GetLength(1)];
            for (int r = 0; r < A.GetLength(0); r++)
            {
                for (int c = 0; c < A.GetLength(1); c++)
                {
                    C[r, c] = A[r, c] - B[r, c];
                }
            }
            return C;
        }
        /// <summary>
        /// A whole number from Min to Max, both included.
        /// </summary>
        public static int Randi(int Min, int Max, Random rand)
        {
            // Random.Next excludes its upper bound, hence Max + 1, so Randi(0, 9) gives 0 to 9.
            // Max = int.MaxValue wraps to a negative bound, and Next throws
            // ArgumentOutOfRangeException.
            return rand.Next(Min, Max + 1);
        }
        public static double[,] ExtractMatrixRow(double[,] A, int Row)
        {
            // The result is a 1 x Cols matrix, so it can go straight into MultiplyMatrix.
            double[,] R = new double[1, A.GetLength(1)];
            for (int c = 0; c < A.GetLength(1); c++)
            {
                R[0, c] = A[Row, c];
            }
            return R;
        }
        /// <summary>
        /// The sum of the products of the matching entries of two matrices of one shape.
        /// </summary>
        public static double DotProduct2Matrix(double[,] A, double[,] B)
        {
            // For two column vectors this is the usual dot product. B must be at least the size of
            // A.
            double Sum = 0.0;
            for (int r = 0; r < A.GetLength(0); r++)
            {
                for (int c = 0; c < A.GetLength(1); c++)
                {
                    Sum += A[r, c] * B[r, c];
                }
            }
            return Sum;
        }
        /// <summary>
        /// The inverse of a square matrix by Gauss-Jordan elimination with partial pivoting.
        /// </summary>
        public static double[,] MatrixInverse(double[,] A)
        {
            // Works on the copy M and reduces it to the identity. Every row operation is also
            // applied to Inv, which starts as the identity and so ends as the inverse.
            int N = A.GetLength(0);
            double[,] M = CopyMatrixValue(A);
            double[,] Inv = new double[N, N];
            for (int i = 0; i < N; i++)
            {
                Inv[i, i] = 1.0;
            }
            for (int col = 0; col < N; col++)
            {
                // Partial pivoting takes the row, from col down, with the largest absolute value
                // in this column, which keeps rounding error small.
                int Pivot = col;
                for (int r = col + 1; r < N; r++)
                {
                    if (Math.Abs(M[r, col]) > Math.Abs(M[Pivot, col]))
                    {
                        Pivot = r;
                    }
                }
                // Only an exact zero pivot is rejected; a nearly singular matrix gets through and
                // gives very large entries.
                if (M[Pivot, col] == 0)
                {
                    throw new InvalidOperationException("The matrix is singular.");
                }
                for (int c = 0; c < N; c++)
                {
                    double t = M[col, c]; M[col, c] = M[Pivot, c]; M[Pivot, c] = t;
                    t = Inv[col, c]; Inv[col, c] = Inv[Pivot, c]; Inv[Pivot, c] = t;
                }
                double Diag = M[col, col];
                for (int c = 0; c < N; c++)
                {
                    M[col, c] /= Diag;
                    Inv[col, c] /= Diag;
                }
                // Clears the column in every other row, above as well as below, so no back
                // substitution is needed. A diagonal matrix such as [[2,0],[0,4]] is only scaled,
                // giving [[0.5,0],[0,0.25]].
                for (int r = 0; r < N; r++)
                {
                    double Factor = M[r, col];
                    if (r == col || Factor == 0)
                    {
                        continue;
                    }
                    for (int c = 0; c < N; c++)
                    {
                        M[r, c] -= Factor * M[col, c];
                        Inv[r, c] -= Factor * Inv[col, c];
                    }
                }
            }
            return Inv;
        }
        /// <summary>
        /// B's rows below A's.
        /// </summary>
        public static double[,] Append_Two_Matrix_Yaxis(double[,] A, double[,] B)
        {
            int RowsA = A.GetLength(0);
            // The column count comes from A, so B needs at least that many columns; any extra
            // columns of B are dropped.
            double[,] C = new double[RowsA + B.GetLength(0), A.GetLength(1)];
            for (int c = 0; c < A.GetLength(1); c++)
            {
                for (int r = 0; r < RowsA; r++)
                {
                    C[r, c] = A[r, c];
                }
                for (int r = 0; r < B.GetLength(0); r++)
                {
                    C[RowsA + r, c] = B[r, c];
                }
            }
            return C;
        }
        /// <summary>
        /// One line a row, values separated by commas; the folder must exist.
        /// </summary>
        public static void WriteMatrixToCsvFile(double[,] A, string FileLoc)
        {
            // The "R" format makes GetMatrixFromCsvFile read back the same doubles. An existing
            // file is overwritten.
            File.WriteAllLines(FileLoc, Enumerable.Range(0, A.GetLength(0)).Select(r =>
                string.Join(",", Enumerable.Range(0, A.GetLength(1)).Select(c => A[r, c].ToString("R", CultureInfo.InvariantCulture)))));
        }
        /// <summary>
        /// The first Rows non-empty lines of a CSV file, Cols values each.
        /// </summary>
        public static double[,] GetMatrixFromCsvFile(string FileLoc, int Rows, int Cols)
        {
            // Blank lines are skipped before Take, so Rows counts only non-empty lines, and
            // ReadLines stops reading after them. Fewer lines than Rows throws at Lines[r]. Values
            // past Cols on a line are ignored.
            string[] Lines = File.ReadLines(FileLoc).Where(line => line.Trim().Length > 0).Take(Rows).ToArray();
            double[,] A = new double[Rows, Cols];
            for (int r = 0; r < Rows; r++)
            {
                string[] Values = Lines[r].Split(',');
                for (int c = 0; c < Cols; c++)
                {
                    A[r, c] = double.Parse(Values[c], CultureInfo.InvariantCulture);
                }
            }
            return A;
        }
        public static void PrintMatrix(double[,] A)
        {
            for (int r = 0; r < A.GetLength(0); r++)
            {
                // "F4" uses the current culture, unlike the CSV methods.
                Console.WriteLine(string.Join(" ", Enumerable.Range(0, A.GetLength(1)).Select(c => A[r, c].ToString("F4"))));
            }
        }
    }
}
