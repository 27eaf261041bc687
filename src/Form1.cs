/*
 * Trains or evaluates a logistic regression classifier from a WinForms window. The two training
 * clicks read the CSV path, eta and MaxEpoch from the text boxes, use ReadDataSize to count rows
 * and features, and then hand the work to LogisticReg. The weights they end with are kept in
 * GlobalVar.W. The parameter button starts disabled and is enabled only after one of those clicks
 * has set GlobalVar.W.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LogisticRegressionClassifier
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Static, so the weights outlive any one click and can be read by other code; each
        /// training click replaces them.
        /// </summary>
        public static class GlobalVar
        {
            /// <summary>
            /// The weights of the model trained last.
            /// </summary>
            public static double[,] W;
        }

        public Form1()
        {
            InitializeComponent();
            // Selects the first item, SGD, so Algorithm_ComboBox.Text is not empty when it is
            // passed to RunWithAllData_2Class.
            this.Algorithm_ComboBox.SelectedIndex = 0;
        }

        private void Train_Model_Butt_Click(object sender, EventArgs e)
        {
            string DataLoc = this.Data_Loc_TextBox.Text;
            int Nd, Dx;
            if (!ReadDataSize(DataLoc, out Nd, out Dx))
            {
                return;
            }
            // Each line holds Dx features and then the label; with Dx = 3, the line "1,2,3,0"
            // gives the Xtr row {1,2,3} and a Ytr of 0.
            double[,] AllXY = MyMatrix.GetMatrixFromCsvFile(DataLoc, Nd, Dx + 1);
            double[,] Xtr = new double[Nd, Dx];
            double[,] Ytr = new double[Nd, 1];
            for (int nd = 0; nd < Nd; nd++)
            {
                for (int dx = 0; dx < Dx; dx++)
                {
                    Xtr[nd, dx] = AllXY[nd, dx];
                }
                Ytr[nd, 0] = AllXY[nd, Dx];
            }
            // Both values are parsed with the invariant culture, so eta needs a decimal point
            // ("0.1", not "0,1") whatever the system locale is.
            double eta = double.Parse(this.Eta_TextBox.Text, CultureInfo.InvariantCulture);
            int MaxEpoch = int.Parse(this.MaxEpoch_TextBox.Text, CultureInfo.InvariantCulture);
            // Calls Train_SGD_Model whatever Algorithm_ComboBox shows; the last argument is the
            // folder of the data file.
            GlobalVar.W = LogisticReg.Train_SGD_Model(Xtr, Ytr, MaxEpoch, eta, Path.GetDirectoryName(Path.GetFullPath(DataLoc)));
            this.Model_Parameter_Butt.Enabled = true;
            this.Status_Label.Text = "The model is trained; TrainingProgress.csv beside the data file shows its progress.";
        }

        private void Run_All_Data_Butt_Click(object sender, EventArgs e)
        {
            string DataLoc = this.Data_Loc_TextBox.Text;
            int Nd, Dx;
            if (!ReadDataSize(DataLoc, out Nd, out Dx))
            {
                return;
            }
            double eta = double.Parse(this.Eta_TextBox.Text, CultureInfo.InvariantCulture);
            int MaxEpoch = int.Parse(this.MaxEpoch_TextBox.Text, CultureInfo.InvariantCulture);
            // Gets a trailing slash because the file and folder names below are appended to it
            // directly.
            string DataDiskLoc = Path.GetDirectoryName(Path.GetFullPath(DataLoc)) + "/";
            LogisticReg.RunWithAllData_2Class(DataDiskLoc, Path.GetFileName(DataLoc), Nd, Dx, this.Algorithm_ComboBox.Text, eta, MaxEpoch);
            // Reads back the weights the run left on disk as one row of Dx + 1 values, one more
            // than the number of features.
            GlobalVar.W = MyMatrix.GetMatrixFromCsvFile(DataDiskLoc + "SaveResult_AllData/Best_w.csv", 1, Dx + 1);
            this.Model_Parameter_Butt.Enabled = true;
            this.Status_Label.Text = "The results are in " + DataDiskLoc + "SaveResult_AllData/.";
        }

        private void Model_Eva_Butt_Click(object sender, EventArgs e)
        {
            LogisticReg.Model_Eva_Template();
            this.Status_Label.Text = "The results are in D:/DataSet/SaveResult/DataSet16/.";
        }

        private void Model_Parameter_Butt_Click(object sender, EventArgs e)
        {
            new LR_Model_Parameter().Show();
        }

        /// <summary>
        /// Nd is the number of non-empty lines of the data file, Dx the number of values on a line less the label.
        /// </summary>
        private bool ReadDataSize(string DataLoc, out int Nd, out int Dx)
        {
            // The out parameters must be set on the false path too.
            Nd = 0;
            Dx = 0;
            if (!File.Exists(DataLoc))
            {
                this.Status_Label.Text = "There is no data file at " + DataLoc + ".";
                return false;
            }
            // Blank lines are dropped here as in GetMatrixFromCsvFile, so Nd matches the rows that
            // will be read. Dx comes from the first line only, so "1,2,3,0" gives Dx = 3. A file
            // with no non-empty line throws at Lines[0].
            string[] Lines = File.ReadAllLines(DataLoc).Where(line => line.Trim().Length > 0).ToArray();
            Nd = Lines.Length;
            Dx = Lines[0].Split(',').Length - 1;
            return true;
        }
    }
}
