/*
 * Drives the main form and the parameter form as a user would, finding controls by name, setting
 * the data path and clicking buttons. It then checks the weights left in the static
 * Form1.GlobalVar.W, the files written next to the data, and the state of labels and buttons. All
 * forms and tests share W, so each test that reads W first either clicks a button that sets it or
 * sets it itself.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace LogisticRegressionClassifier.Tests
{
    public class FormTests
    {
        /// <summary>
        /// The path goes into the text box once the form is shown, and the caller owns the returned
        /// form and disposes it with using.
        /// </summary>
        private static Form1 ShowForm1(string DataLoc)
        {
            Form1 form = new Form1();
            form.Show();
            TestData.Find<TextBox>(form, "Data_Loc_TextBox").Text = DataLoc;
            return form;
        }

        [Fact]
        public void TrainModel_SetsWeightsThatClassifyTheTrainingData()
        {
            string Folder = TestData.NewFolder();
            // Thirty alternating rows with two features and labels 0 and 1, separated widely
            // enough that every row should be classified right.
            TestData.WriteSeparable(Folder + "data.csv", 30, 2, 0, 1);
            using (Form1 form = ShowForm1(Folder + "data.csv"))
            {
                TestData.Find<Button>(form, "Train_Model_Butt").PerformClick();

                double[,] AllXY = MyMatrix.GetMatrixFromCsvFile(Folder + "data.csv", 30, 3);
                // Reading only two columns of the same file gives just the features, while AllXY
                // keeps the label at column 2.
                double[,] X = MyMatrix.GetMatrixFromCsvFile(Folder + "data.csv", 30, 2);
                double[,] Yp = LogisticReg.PredictLR_2Class_Model(Form1.GlobalVar.W, X);
                // Three weights for two features: the bias plus one per feature.
                Assert.Equal(3, Form1.GlobalVar.W.GetLength(1));
                Assert.All(Enumerable.Range(0, 30), nd => Assert.Equal(AllXY[nd, 2], Yp[nd, 0]));
                Assert.True(File.Exists(Folder + "TrainingProgress.csv"));
                Assert.True(TestData.Find<Button>(form, "Model_Parameter_Butt").Enabled);
            }
        }

        [Fact]
        public void RunWithAllData_NR_SetsWeightsFromItsResults()
        {
            string Folder = TestData.NewFolder();
            TestData.WriteSeparable(Folder + "data.csv", 40, 3, -1, 1);
            using (Form1 form = ShowForm1(Folder + "data.csv"))
            {
                TestData.Find<ComboBox>(form, "Algorithm_ComboBox").SelectedItem = "NR";
                TestData.Find<Button>(form, "Run_All_Data_Butt").PerformClick();

                Assert.Equal(MyMatrix.GetMatrixFromCsvFile(Folder + "SaveResult_AllData/Best_w.csv", 1, 4), Form1.GlobalVar.W);
                Assert.Equal("100", File.ReadAllLines(Folder + "SaveResult_AllData/TrainTestPerf.csv")[4]);
                Assert.Contains("SaveResult_AllData", TestData.Find<Label>(form, "Status_Label").Text);
            }
        }

        [Fact]
        public void ModelEvaluation_WritesAllRunsOfDataSet16()
        {
            string Folder = TestData.NewFolder();
            string Before = Directory.GetCurrentDirectory();
            // The current directory is moved to the temporary folder and restored in finally, so
            // later tests get the old one back even if an assert fails.
            Directory.SetCurrentDirectory(Folder);
            try
            {
                TestData.WriteSeparable("D:/DataSet/DataSet16.csv", 360, 16, 1, 2);
                // The path box is left empty, because this evaluation reads DataSet16.csv and
                // writes its results under D:/DataSet.
                using (Form1 form = ShowForm1(""))
                {
                    TestData.Find<Button>(form, "Model_Eva_Butt").PerformClick();
                }

                string[] AllRun = File.ReadAllLines("D:/DataSet/SaveResult/DataSet16/TrainTestPerf_AllRun.csv");
                // Eighteen lines, as many as the single-run TrainTestPerf.csv, each with 20
                // comma-separated values.
                Assert.Equal(18, AllRun.Length);
                Assert.All(AllRun, line => Assert.Equal(20, line.Split(',').Length));
                // Labels 1 and 2 are shifted to 0 and 1.
                Assert.Equal(new[] { "0", "1" }, File.ReadAllLines("D:/DataSet/Ytr.csv").Distinct().OrderBy(y => y));
            }
            finally
            {
                Directory.SetCurrentDirectory(Before);
            }
        }

        [Fact]
        public void TrainModel_WithNoDataFile_KeepsWeightsAndSaysSo()
        {
            double[,] W = { { 1, 2 } };
            // Storing a known array lets Assert.Same prove that the reference itself was left
            // alone, not just equal values.
            Form1.GlobalVar.W = W;
            string Missing = TestData.NewFolder() + "missing.csv";
            using (Form1 form = ShowForm1(Missing))
            {
                TestData.Find<Button>(form, "Train_Model_Butt").PerformClick();

                Assert.Same(W, Form1.GlobalVar.W);
                Assert.Contains(Missing, TestData.Find<Label>(form, "Status_Label").Text);
                // Unlike after a successful training, the parameter button stays disabled.
                Assert.False(TestData.Find<Button>(form, "Model_Parameter_Butt").Enabled);
            }
        }

        [Fact]
        public void ShowModelParameter_PlotsTheWeights()
        {
            Form1.GlobalVar.W = new double[,] { { 0.5, -1, 2, 0, 3 } };
            using (LR_Model_Parameter form = new LR_Model_Parameter())
            {
                form.Show();
                TestData.Find<Button>(form, "Show_Model_W_Butt").PerformClick();

                Chart chart = TestData.Find<Chart>(form, "chart2");
                Assert.Equal(new double[] { 0, 1, 2, 3, 4 }, chart.Series["LR_W"].Points.Select(p => p.XValue));
                Assert.Equal(new double[] { 0.5, -1, 2, 0, 3 }, chart.Series["LR_W"].Points.Select(p => p.YValues[0]));
                Assert.Equal(-1, chart.ChartAreas[0].AxisX.Minimum);
                // The five weights sit at x = 0 to 4, and the axis is padded by one on each side,
                // from -1 to 5.
                Assert.Equal(5, chart.ChartAreas[0].AxisX.Maximum);
            }
        }
    }
}
