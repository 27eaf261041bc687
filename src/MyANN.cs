/*
 * Applies the logistic sigmoid, which maps any real number into the range 0 to 1, either to one
 * value or entry by entry into a new matrix of the same shape.
 */
using System;

namespace LogisticRegressionClassifier
{
    class MyANN
    {
        /// <summary>
        /// The logistic sigmoid 1 / (1 + e^-x).
        /// </summary>
        public static double SigmoidFunctionScalar(double x)
        {
            // x = 0 gives 0.5. A large negative x makes Math.Exp infinite, and the result is 0.
            return 1.0 / (1.0 + Math.Exp(-x));
        }
        /// <summary>
        /// The logistic sigmoid of every entry.
        /// </summary>
        public static double[,] SigmoidFunctionMatrixV2(double[,] A)
        {
            double[,] S = new double[A.GetLength(0), A.GetLength(1)];
            for (int r = 0; r < A.GetLength(0); r++)
            {
                for (int c = 0; c < A.GetLength(1); c++)
                {
                    S[r, c] = SigmoidFunctionScalar(A[r, c]);
                }
            }
            return S;
        }
    }
}
