/*
 * Tests the logistic regression and its matrix and metric helpers without any form. It covers
 * whole-data SGD and NR runs that write result files, probabilities against hard labels, an
 * inverse needing a row swap, the nine performance measures, z-score normalisation, and a
 * train/test split scaled with training statistics. The file-based tests write into a fresh
 * temporary folder, and the others use small hand-built arrays.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace LogisticRegressionClassifier.Tests
{
    public class LogisticRegTests
    {
        [Fact]
        public void RunWithAllData_SGD_WritesNormalizedDataAndResults()
        {
            string Folder = TestData.NewFolder();
            TestData.WriteSeparable(Folder + "data.csv", 40, 3, -1, 1);

            // The folder and the file name are passed separately, with row and feature counts that
            // match the file just written.
            LogisticReg.RunWithAllData_2Class(Folder, "data.csv", 40, 3, "SGD", 0.1, 100);

            Assert.True(File.Exists(Folder + "NormData.csv"));
            Assert.Equal(4, File.ReadAllText(Folder + "SaveResult_AllData/Best_w.csv").Split(',').Length);
            string[] TrainTestPerf = File.ReadAllLines(Folder + "SaveResult_AllData/TrainTestPerf.csv");
            Assert.Equal(18, TrainTestPerf.Length);
            Assert.Equal("100", TrainTestPerf[4]);
        }

        [Fact]
        public void RunWithAllData_NR_FindsTheBestSplitOfOverlappingClasses()
        {
            string Folder = TestData.NewFolder();
            string Labels = "01010101001";
            // Row nd gets feature nd + 1 and the label at character nd, so x = 1..11 carry
            // 0,1,0,1,0,1,0,1,0,0,1. The six zeros plus the 1 at x = 11 make up the 7.
            File.WriteAllLines(Folder + "data.csv", Enumerable.Range(0, 11).Select(nd => (nd + 1) + "," + Labels[nd]));

            // The start weights are random, so a few runs; a step taken against rounded predictions
            // misses this split in most of them.
            for (int run = 0; run < 5; run++)
            {
                LogisticReg.RunWithAllData_2Class(Folder, "data.csv", 11, 1, "NR", 0.1, 100);

                // No split does better than putting only the last sample in class 1: 7 of 11 right.
                Assert.Equal(700.0 / 11, double.Parse(File.ReadAllLines(Folder + "SaveResult_AllData/TrainTestPerf.csv")[4], CultureInfo.InvariantCulture), 10);
            }
        }

        [Fact]
        public void PredictClassProb_2Class_MatchesPredictedLabels()
        {
            // Bias 0.5, then weights 2 and -1. Row 1 gives 0.5 - 2 = -1.5 and row 2 gives 0.5 - 3
            // = -2.5, so both fall below probability 0.5 and get label 0.
            double[,] W = { { 0.5, 2.0, -1.0 } };
            double[,] X = { { 1.0, 0.0 }, { -1.0, 0.0 }, { 0.0, 3.0 } };

            double[,] P = LogisticReg.PredictClassProb_2Class(W, X);
            double[,] Yp = LogisticReg.PredictLR_2Class_Model(W, X);

            // Weight 0 is the bias: row 0 gives sigmoid(0.5 + 2).
            Assert.Equal(1.0 / (1.0 + Math.Exp(-2.5)), P[0, 1], 12);
            for (int nd = 0; nd < 3; nd++)
            {
                // Columns 0 and 1 hold the two class probabilities, and the label is 1 exactly
                // when column 1 exceeds 0.5.
                Assert.Equal(1.0, P[nd, 0] + P[nd, 1], 12);
                Assert.Equal(P[nd, 1] > 0.5 ? 1.0 : 0.0, Yp[nd, 0]);
            }
        }

        [Fact]
        public void MatrixInverse_TimesItsMatrix_IsIdentity()
        {
            // A zero in the first pivot forces a row swap.
            double[,] A = { { 0, 2, 1 }, { 1, 1, 0 }, { 3, 0, 4 } };

            double[,] I = MyMatrix.MultiplyMatrix(MyMatrix.MatrixInverse(A), A);

            for (int r = 0; r < 3; r++)
            {
                for (int c = 0; c < 3; c++)
                {
                    Assert.Equal(r == c ? 1.0 : 0.0, I[r, c], 10);
                }
            }
        }

        [Fact]
        public void TwoClassPerformance_GivesCountsAndRates()
        {
            double[,] Y = { { 1 }, { 1 }, { 1 }, { 0 }, { 0 } };
            // The pairs give TP, TP, FN, FP, TN. That is 3 of 5 right, or 60, with sensitivity
            // 2/3, specificity 1/2 and precision 2/3. F1 of equal precision and sensitivity is
            // that same 2/3, and all are given as percentages.
            double[,] Yp = { { 1 }, { 1 }, { 0 }, { 1 }, { 0 } };

            double[,] Perf = MyML.TwoClassPerformance(Y, Yp, 0, 1);

            // TP, TN, FP, FN, CAR, sensitivity, specificity, precision, F1.
            double[] Expected = { 2, 1, 1, 1, 60, 200.0 / 3, 50, 200.0 / 3, 200.0 / 3 };
            Assert.Equal(9, Perf.GetLength(0));
            for (int i = 0; i < 9; i++)
            {
                Assert.Equal(Expected[i], Perf[i, 0], 10);
            }
        }

        [Fact]
        public void ZScoreNormalizeData_NormalizesFeaturesAndKeepsLabels()
        {
            // Column 0 has mean 3 and deviations -2, 0, 2, so dividing by N gives variance 8/3 and
            // row 0 becomes about -1.22. Column 1 is a constant 5, and column 2 holds the labels.
            double[,] Data = { { 1, 5, -1 }, { 3, 5, 1 }, { 5, 5, -1 } };
            double[,] Norm = new double[3, 3];
            double[] Mean = new double[3];
            double[] STD = new double[3];

            MyML.ZScoreNormalizeData(Data, ref Norm, ref Mean, ref STD);

            Assert.Equal(3, Mean[0]);
            Assert.Equal(-2.0 / Math.Sqrt(8.0 / 3.0), Norm[0, 0], 10);
            // A column whose standard deviation is 0 is only centred.
            Assert.Equal(new double[] { 0, 0, 0 }, new[] { Norm[0, 1], Norm[1, 1], Norm[2, 1] });
            Assert.Equal(new double[] { -1, 1, -1 }, new[] { Norm[0, 2], Norm[1, 2], Norm[2, 2] });
        }

        [Fact]
        public void CreateTrainTestDataSets_ScalesTestRowsWithTrainingStatistics()
        {
            string Folder = TestData.NewFolder();
            TestData.WriteSeparable(Folder + "data.csv", 10, 2, 1, 2);
            double[,] All = MyMatrix.GetMatrixFromCsvFile(Folder + "data.csv", 10, 3);
            double[,] Xtr = new double[7, 2], Ytr = new double[7, 1], Xte = new double[3, 2], Yte = new double[3, 1];
            double[] Mean = new double[2], STD = new double[2];

            // Two features and ten rows, with the arrays sized for 7 training rows and 3 test
            // rows.
            MyML.CreateTrainTestDataSets_2Class(Folder + "data.csv", 2, 10, ref Xtr, ref Ytr, ref Xte, ref Yte, ref Mean, ref STD);

            for (int dx = 0; dx < 2; dx++)
            {
                Assert.Equal(0.0, Enumerable.Range(0, 7).Average(nd => Xtr[nd, dx]), 10);
                // Mean 0 and mean square 1 over the 7 rows show that the training columns are
                // scaled by their own population statistics.
                Assert.Equal(1.0, Enumerable.Range(0, 7).Average(nd => Xtr[nd, dx] * Xtr[nd, dx]), 10);
            }
            // Each test row, scaled back with the training mean and standard deviation, is a row of the file.
            for (int nd = 0; nd < 3; nd++)
            {
                // Test labels must equal the file's raw 1 or 2, so this split leaves the labels
                // unshifted.
                Assert.Contains(Enumerable.Range(0, 10), row =>
                    Math.Abs(Xte[nd, 0] * STD[0] + Mean[0] - All[row, 0]) < 1e-9 &&
                    Math.Abs(Xte[nd, 1] * STD[1] + Mean[1] - All[row, 1]) < 1e-9 &&
                    Yte[nd, 0] == All[row, 2]);
            }
        }
    }
}
