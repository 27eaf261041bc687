namespace LogisticRegressionClassifier
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox Data_Loc_TextBox;
        private System.Windows.Forms.TextBox Eta_TextBox;
        private System.Windows.Forms.TextBox MaxEpoch_TextBox;
        private System.Windows.Forms.ComboBox Algorithm_ComboBox;
        private System.Windows.Forms.Button Train_Model_Butt;
        private System.Windows.Forms.Button Run_All_Data_Butt;
        private System.Windows.Forms.Button Model_Eva_Butt;
        private System.Windows.Forms.Button Model_Parameter_Butt;
        private System.Windows.Forms.Label Status_Label;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.Data_Loc_TextBox = new System.Windows.Forms.TextBox();
            this.Eta_TextBox = new System.Windows.Forms.TextBox();
            this.MaxEpoch_TextBox = new System.Windows.Forms.TextBox();
            this.Algorithm_ComboBox = new System.Windows.Forms.ComboBox();
            this.Train_Model_Butt = new System.Windows.Forms.Button();
            this.Run_All_Data_Butt = new System.Windows.Forms.Button();
            this.Model_Eva_Butt = new System.Windows.Forms.Button();
            this.Model_Parameter_Butt = new System.Windows.Forms.Button();
            this.Status_Label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Data File (CSV)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 62);
            this.label2.Name = "label2";
            this.label2.TabIndex = 1;
            this.label2.Text = "Algorithm";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 104);
            this.label3.Name = "label3";
            this.label3.TabIndex = 2;
            this.label3.Text = "eta";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 146);
            this.label4.Name = "label4";
            this.label4.TabIndex = 3;
            this.label4.Text = "MaxEpoch";
            // 
            // Data_Loc_TextBox
            // 
            this.Data_Loc_TextBox.Location = new System.Drawing.Point(180, 17);
            this.Data_Loc_TextBox.Name = "Data_Loc_TextBox";
            this.Data_Loc_TextBox.Size = new System.Drawing.Size(560, 26);
            this.Data_Loc_TextBox.TabIndex = 4;
            // 
            // Eta_TextBox
            // 
            this.Eta_TextBox.Location = new System.Drawing.Point(180, 101);
            this.Eta_TextBox.Name = "Eta_TextBox";
            this.Eta_TextBox.Size = new System.Drawing.Size(120, 26);
            this.Eta_TextBox.TabIndex = 5;
            this.Eta_TextBox.Text = "0.1";
            // 
            // MaxEpoch_TextBox
            // 
            this.MaxEpoch_TextBox.Location = new System.Drawing.Point(180, 143);
            this.MaxEpoch_TextBox.Name = "MaxEpoch_TextBox";
            this.MaxEpoch_TextBox.Size = new System.Drawing.Size(120, 26);
            this.MaxEpoch_TextBox.TabIndex = 6;
            this.MaxEpoch_TextBox.Text = "100";
            // 
            // Algorithm_ComboBox
            // 
            this.Algorithm_ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Algorithm_ComboBox.Items.AddRange(new object[] {
            "SGD",
            "NR"});
            this.Algorithm_ComboBox.Location = new System.Drawing.Point(180, 59);
            this.Algorithm_ComboBox.Name = "Algorithm_ComboBox";
            this.Algorithm_ComboBox.Size = new System.Drawing.Size(120, 28);
            this.Algorithm_ComboBox.TabIndex = 7;
            // 
            // Train_Model_Butt
            // 
            this.Train_Model_Butt.Location = new System.Drawing.Point(20, 190);
            this.Train_Model_Butt.Name = "Train_Model_Butt";
            this.Train_Model_Butt.Size = new System.Drawing.Size(160, 60);
            this.Train_Model_Butt.TabIndex = 8;
            this.Train_Model_Butt.Text = "Train Model";
            this.Train_Model_Butt.UseVisualStyleBackColor = true;
            this.Train_Model_Butt.Click += new System.EventHandler(this.Train_Model_Butt_Click);
            // 
            // Run_All_Data_Butt
            // 
            this.Run_All_Data_Butt.Location = new System.Drawing.Point(200, 190);
            this.Run_All_Data_Butt.Name = "Run_All_Data_Butt";
            this.Run_All_Data_Butt.Size = new System.Drawing.Size(160, 60);
            this.Run_All_Data_Butt.TabIndex = 9;
            this.Run_All_Data_Butt.Text = "Run With All Data";
            this.Run_All_Data_Butt.UseVisualStyleBackColor = true;
            this.Run_All_Data_Butt.Click += new System.EventHandler(this.Run_All_Data_Butt_Click);
            // 
            // Model_Eva_Butt
            // 
            this.Model_Eva_Butt.Location = new System.Drawing.Point(380, 190);
            this.Model_Eva_Butt.Name = "Model_Eva_Butt";
            this.Model_Eva_Butt.Size = new System.Drawing.Size(160, 60);
            this.Model_Eva_Butt.TabIndex = 10;
            this.Model_Eva_Butt.Text = "Model Evaluation";
            this.Model_Eva_Butt.UseVisualStyleBackColor = true;
            this.Model_Eva_Butt.Click += new System.EventHandler(this.Model_Eva_Butt_Click);
            // 
            // Model_Parameter_Butt
            // 
            this.Model_Parameter_Butt.Enabled = false;
            this.Model_Parameter_Butt.Location = new System.Drawing.Point(560, 190);
            this.Model_Parameter_Butt.Name = "Model_Parameter_Butt";
            this.Model_Parameter_Butt.Size = new System.Drawing.Size(160, 60);
            this.Model_Parameter_Butt.TabIndex = 11;
            this.Model_Parameter_Butt.Text = "Model Parameter";
            this.Model_Parameter_Butt.UseVisualStyleBackColor = true;
            this.Model_Parameter_Butt.Click += new System.EventHandler(this.Model_Parameter_Butt_Click);
            // 
            // Status_Label
            // 
            this.Status_Label.AutoSize = true;
            this.Status_Label.Location = new System.Drawing.Point(20, 275);
            this.Status_Label.Name = "Status_Label";
            this.Status_Label.TabIndex = 12;
            this.Status_Label.Text = "Choose a data file, then train or run a model.";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 320);
            this.Controls.Add(this.Status_Label);
            this.Controls.Add(this.Model_Parameter_Butt);
            this.Controls.Add(this.Model_Eva_Butt);
            this.Controls.Add(this.Run_All_Data_Butt);
            this.Controls.Add(this.Train_Model_Butt);
            this.Controls.Add(this.Algorithm_ComboBox);
            this.Controls.Add(this.MaxEpoch_TextBox);
            this.Controls.Add(this.Eta_TextBox);
            this.Controls.Add(this.Data_Loc_TextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "Form1";
            this.Text = "Logistic Regression Classifier";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
