using System;
using System.Windows.Forms;

namespace LogisticRegressionClassifier
{
    public partial class LR_Model_Parameter : Form
    {
        public LR_Model_Parameter()
        {
            InitializeComponent();
        }

        private void Show_Model_W_Butt_Click(object sender, EventArgs e)
        {
            double[,] Best_W = MyMatrix.CopyMatrixValue(Form1.GlobalVar.W);
            int Dx_brr = Best_W.GetLength(1);
            this.chart2.Series["LR_W"].Points.Clear();
            for (int dx_brr = 0; dx_brr < Dx_brr; dx_brr++)
            {
                this.chart2.Series["LR_W"].Points.AddXY(Convert.ToDouble(dx_brr), Best_W[0, dx_brr]);
            }
            // For 17 weights the x axis runs from -1 to 17, leaving one unit of margin around
            // indices 0 to 16.
            this.chart2.ChartAreas[0].AxisX.Maximum = Convert.ToDouble(Dx_brr - 1 + 1);
            this.chart2.ChartAreas[0].AxisX.Minimum = -1.0f; 
            
        }
    }
}
