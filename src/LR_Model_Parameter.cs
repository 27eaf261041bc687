/*
 * Each button click plots row 0 of the weight matrix in Form1.GlobalVar.W on the chart, one point
 * per column at x equal to that column's index.
 */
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
            int Dx_bias = Best_W.GetLength(1);
            this.chart2.Series["LR_W"].Points.Clear();
            for (int dx_bias = 0; dx_bias < Dx_bias; dx_bias++)
            {
                this.chart2.Series["LR_W"].Points.AddXY(Convert.ToDouble(dx_bias), Best_W[0, dx_bias]);
            }
            // The axis runs from -1 to the column count, so points at x = 0 through Dx_bias - 1
            // sit one unit inside each edge.
            this.chart2.ChartAreas[0].AxisX.Maximum = Convert.ToDouble(Dx_bias);
            this.chart2.ChartAreas[0].AxisX.Minimum = -1.0f; 
            
        }
    }
}
