using System;
using System.IO;

namespace LogisticRegressionClassifier
{
    class MyML
    {
        /// <summary>
        /// X with a column of ones put in front, so that weight 0 is the bias.
        /// </summary>
        public static double[,] AddBiasToXtr(double[,] X)
        {
            double[,] X_bias = new double[X.GetLength(0), X.GetLength(1) + 1];
            for (int nd = 0; nd < X.GetLength(0); nd++)
            {
                X_bias[nd, 0] = 1.0;
                for (int dx = 0; dx < X.GetLength(1); dx++)
                {
                    X_bias[nd, dx + 1] = X[nd, dx];
                }
            }
            return X_bias;
        }
        /// <summary>
        /// The correct-classification rate in percent.
        /// </summary>
        public static double ComputeCAR(double[,] Y, double[,] Yp)
        {
            int Nd = Y.GetLength(0);
            int Correct = 0;
            for (int nd = 0; nd < Nd; nd++)
            {
                if (Y[nd, 0] == Yp[nd, 0])
                {
                    Correct++;
                }
            }
            return 100.0 * Correct / Nd;
        }
        /// <summary>
        /// Z-score normalizes the feature columns of Data; its last column, the label, is copied unchanged.
        /// The mean and standard deviation of every column go into ColumnMean and ColumnSTD.
        /// </summary>
        public static void ZScoreNormalizeData(double[,] Data, ref double[,] NormData, ref double[] ColumnMean, ref double[] ColumnSTD)
        {
            int Nd = Data.GetLength(0);
            int Cols = Data.GetLength(1);
            for (int c = 0; c < Cols; c++)
            {
                double Sum = 0.0;
                for (int nd = 0; nd < Nd; nd++)
                {
                    Sum += Data[nd, c];
                }
                ColumnMean[c] = Sum / Nd;
                double SumSq = 0.0;
                for (int nd = 0; nd < Nd; nd++)
                {
                    SumSq += (Data[nd, c] - ColumnMean[c]) * (Data[nd, c] - ColumnMean[c]);
                }
                ColumnSTD[c] = Math.Sqrt(SumSq / Nd);
                for (int nd = 0; nd < Nd; nd++)
                {
                    NormData[nd, c] = c == Cols - 1 ? Data[nd, c] : ZScore(Data[nd, c], ColumnMean[c], ColumnSTD[c]);
                }
            }
        }
        /// <summary>
        /// Splits the Nd x (Dx + 1) CSV file at DataLoc, in a new random order, into Xtr.GetLength(0) training rows
        /// and the next Xte.GetLength(0) test rows. Both are normalized with the training features' mean and
        /// standard deviation, which are left in Xtr_mean and Xtr_std; the labels stay as in the file.
        /// </summary>
        public static void CreateTrainTestDataSets_2Class(string DataLoc, int Dx, int Nd, ref double[,] Xtr, ref double[,] Ytr,
            ref double[,] Xte, ref double[,] Yte, ref double[] Xtr_mean, ref double[] Xtr_std)
        {
            double[,] AllXY = MyMatrix.GetMatrixFromCsvFile(DataLoc, Nd, Dx + 1);
            int Nd_tr = Xtr.GetLength(0);
            int Nd_te = Xte.GetLength(0);
            Random rand = new Random();
            int[] Order = new int[Nd];
            for (int nd = 0; nd < Nd; nd++)
            {
                Order[nd] = nd;
            }
            for (int nd = Nd - 1; nd > 0; nd--)
            {
                int swap = rand.Next(nd + 1);
                int t = Order[nd]; Order[nd] = Order[swap]; Order[swap] = t;
            }
            double[,] TrainXY = new double[Nd_tr, Dx + 1];
            for (int nd = 0; nd < Nd_tr; nd++)
            {
                for (int c = 0; c <= Dx; c++)
                {
                    TrainXY[nd, c] = AllXY[Order[nd], c];
                }
            }
            double[,] NormTrainXY = new double[Nd_tr, Dx + 1];
            double[] Mean = new double[Dx + 1];
            double[] STD = new double[Dx + 1];
            ZScoreNormalizeData(TrainXY, ref NormTrainXY, ref Mean, ref STD);
            for (int dx = 0; dx < Dx; dx++)
            {
                Xtr_mean[dx] = Mean[dx];
                Xtr_std[dx] = STD[dx];
                for (int nd = 0; nd < Nd_tr; nd++)
                {
                    Xtr[nd, dx] = NormTrainXY[nd, dx];
                }
                for (int nd = 0; nd < Nd_te; nd++)
                {
                    Xte[nd, dx] = ZScore(AllXY[Order[Nd_tr + nd], dx], Mean[dx], STD[dx]);
                }
            }
            for (int nd = 0; nd < Nd_tr; nd++)
            {
                Ytr[nd, 0] = TrainXY[nd, Dx];
            }
            for (int nd = 0; nd < Nd_te; nd++)
            {
                Yte[nd, 0] = AllXY[Order[Nd_tr + nd], Dx];
            }
        }
        /// <summary>
        /// A 9 x 1 column: TP, TN, FP, FN, then in percent the correct-classification rate, sensitivity,
        /// specificity, precision and F1.
        /// </summary>
        public static double[,] TwoClassPerformance(double[,] Y, double[,] Yp, double NegativeLabel, double PositiveLabel)
        {
            double TP = 0, TN = 0, FP = 0, FN = 0;
            for (int nd = 0; nd < Y.GetLength(0); nd++)
            {
                if (Y[nd, 0] == PositiveLabel && Yp[nd, 0] == PositiveLabel) TP++;
                if (Y[nd, 0] == NegativeLabel && Yp[nd, 0] == NegativeLabel) TN++;
                if (Y[nd, 0] == NegativeLabel && Yp[nd, 0] == PositiveLabel) FP++;
                if (Y[nd, 0] == PositiveLabel && Yp[nd, 0] == NegativeLabel) FN++;
            }
            double Sensitivity = 100.0 * TP / (TP + FN);
            double Specificity = 100.0 * TN / (TN + FP);
            double Precision = 100.0 * TP / (TP + FP);
            double F1 = 2.0 * Precision * Sensitivity / (Precision + Sensitivity);
            return new double[,] { { TP }, { TN }, { FP }, { FN }, { ComputeCAR(Y, Yp) }, { Sensitivity }, { Specificity }, { Precision }, { F1 } };
        }
        /// <summary>
        /// Makes the folder and its parents where missing.
        /// </summary>
        public static void CreateFolder(string FolderLoc)
        {
            Directory.CreateDirectory(FolderLoc);
        }
        private static double ZScore(double x, double Mean, double STD)
        {
            return STD == 0 ? x - Mean : (x - Mean) / STD;
        }
    }
}
