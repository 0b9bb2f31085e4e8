namespace ODM_Code.Forms
{
    partial class ScenarioMetaForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.butLoadData = new System.Windows.Forms.Button();
            this.alternativeSelectBox = new System.Windows.Forms.ComboBox();
            this.createNewFileCheckbox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labNumberPeriods = new System.Windows.Forms.Label();
            this.labClusterSize = new System.Windows.Forms.Label();
            this.labSolverOption = new System.Windows.Forms.Label();
            this.labAnalysisArea = new System.Windows.Forms.Label();
            this.labAlternativeName = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labBestSol = new System.Windows.Forms.Label();
            this.labExpLossTR = new System.Windows.Forms.Label();
            this.labExpLossNA = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.printScenDataDialog = new System.Windows.Forms.PrintDialog();
            this.printButton = new System.Windows.Forms.Button();
            this.printScenDataDocument = new System.Drawing.Printing.PrintDocument();
            this.clearOldReportsCheckBox = new System.Windows.Forms.CheckBox();
            this.tabPageCostCalc = new System.Windows.Forms.TabPage();
            this.tbCostBox = new System.Windows.Forms.RichTextBox();
            this.tabPageAcresSelected = new System.Windows.Forms.TabPage();
            this.acresTb = new System.Windows.Forms.RichTextBox();
            this.tabPageAreaConstraints = new System.Windows.Forms.TabPage();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.AreaREL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AreaPeriod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AreaUpper = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AreaLower = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AreaConName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageFireParam = new System.Windows.Forms.TabPage();
            this.fireParamsTextBox = new System.Windows.Forms.RichTextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPageCostCalc.SuspendLayout();
            this.tabPageAcresSelected.SuspendLayout();
            this.tabPageAreaConstraints.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.tabPageFireParam.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butLoadData
            // 
            this.butLoadData.Location = new System.Drawing.Point(16, 41);
            this.butLoadData.Name = "butLoadData";
            this.butLoadData.Size = new System.Drawing.Size(217, 23);
            this.butLoadData.TabIndex = 1;
            this.butLoadData.Text = "Generate Alternative Metadata Report";
            this.butLoadData.UseVisualStyleBackColor = true;
            this.butLoadData.Click += new System.EventHandler(this.butLoadData_Click);
            // 
            // alternativeSelectBox
            // 
            this.alternativeSelectBox.FormattingEnabled = true;
            this.alternativeSelectBox.Location = new System.Drawing.Point(16, 14);
            this.alternativeSelectBox.Name = "alternativeSelectBox";
            this.alternativeSelectBox.Size = new System.Drawing.Size(147, 21);
            this.alternativeSelectBox.TabIndex = 2;
            this.alternativeSelectBox.SelectedIndexChanged += new System.EventHandler(this.alternativeSelectBox_SelectedIndexChanged);
            // 
            // createNewFileCheckbox
            // 
            this.createNewFileCheckbox.AutoSize = true;
            this.createNewFileCheckbox.Location = new System.Drawing.Point(260, 12);
            this.createNewFileCheckbox.Name = "createNewFileCheckbox";
            this.createNewFileCheckbox.Size = new System.Drawing.Size(143, 17);
            this.createNewFileCheckbox.TabIndex = 3;
            this.createNewFileCheckbox.Text = "Write New Metadata File";
            this.createNewFileCheckbox.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label1.Location = new System.Drawing.Point(6, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Alternative Name: ";
            this.label1.Visible = false;            
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Analysis Area: ";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labNumberPeriods);
            this.groupBox1.Controls.Add(this.labClusterSize);
            this.groupBox1.Controls.Add(this.labSolverOption);
            this.groupBox1.Controls.Add(this.labAnalysisArea);
            this.groupBox1.Controls.Add(this.labAlternativeName);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(16, 73);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(258, 130);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Alternative Information";
            // 
            // labNumberPeriods
            // 
            this.labNumberPeriods.AutoSize = true;
            this.labNumberPeriods.Location = new System.Drawing.Point(126, 97);
            this.labNumberPeriods.Name = "labNumberPeriods";
            this.labNumberPeriods.Size = new System.Drawing.Size(0, 13);
            this.labNumberPeriods.TabIndex = 13;
            // 
            // labClusterSize
            // 
            this.labClusterSize.AutoSize = true;
            this.labClusterSize.Location = new System.Drawing.Point(126, 79);
            this.labClusterSize.Name = "labClusterSize";
            this.labClusterSize.Size = new System.Drawing.Size(0, 13);
            this.labClusterSize.TabIndex = 12;
            // 
            // labSolverOption
            // 
            this.labSolverOption.AutoSize = true;
            this.labSolverOption.Location = new System.Drawing.Point(126, 61);
            this.labSolverOption.Name = "labSolverOption";
            this.labSolverOption.Size = new System.Drawing.Size(0, 13);
            this.labSolverOption.TabIndex = 11;
            // 
            // labAnalysisArea
            // 
            this.labAnalysisArea.AutoSize = true;
            this.labAnalysisArea.Location = new System.Drawing.Point(126, 39);
            this.labAnalysisArea.Name = "labAnalysisArea";
            this.labAnalysisArea.Size = new System.Drawing.Size(0, 13);
            this.labAnalysisArea.TabIndex = 10;
            // 
            // labAlternativeName
            // 
            this.labAlternativeName.AutoSize = true;
            this.labAlternativeName.Location = new System.Drawing.Point(126, 20);
            this.labAlternativeName.Name = "labAlternativeName";
            this.labAlternativeName.Size = new System.Drawing.Size(0, 13);
            this.labAlternativeName.TabIndex = 9;
            this.labAlternativeName.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 97);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 13);
            this.label8.TabIndex = 8;
            this.label8.Text = "Number of Periods: ";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 79);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Cluster Size: ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Solver Option: ";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labBestSol);
            this.groupBox2.Controls.Add(this.labExpLossTR);
            this.groupBox2.Controls.Add(this.labExpLossNA);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Location = new System.Drawing.Point(322, 73);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(290, 130);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Results";
            // 
            // labBestSol
            // 
            this.labBestSol.AutoSize = true;
            this.labBestSol.Location = new System.Drawing.Point(116, 56);
            this.labBestSol.Name = "labBestSol";
            this.labBestSol.Size = new System.Drawing.Size(0, 13);
            this.labBestSol.TabIndex = 16;
            // 
            // labExpLossTR
            // 
            this.labExpLossTR.AutoSize = true;
            this.labExpLossTR.Location = new System.Drawing.Point(116, 34);
            this.labExpLossTR.Name = "labExpLossTR";
            this.labExpLossTR.Size = new System.Drawing.Size(0, 13);
            this.labExpLossTR.TabIndex = 15;
            // 
            // labExpLossNA
            // 
            this.labExpLossNA.AutoSize = true;
            this.labExpLossNA.Location = new System.Drawing.Point(116, 16);
            this.labExpLossNA.Name = "labExpLossNA";
            this.labExpLossNA.Size = new System.Drawing.Size(0, 13);
            this.labExpLossNA.TabIndex = 14;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 56);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(75, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "Best Iteration: ";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 34);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(104, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Expected Loss, TR: ";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(104, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Expected Loss, NA: ";
            // 
            // printScenDataDialog
            // 
            this.printScenDataDialog.UseEXDialog = true;
            // 
            // printButton
            // 
            this.printButton.Location = new System.Drawing.Point(537, 12);
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(75, 23);
            this.printButton.TabIndex = 10;
            this.printButton.Text = "Print Report";
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // printScenDataDocument
            // 
            this.printScenDataDocument.DocumentName = "Alternative Metadata Report";
            this.printScenDataDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.document_PrintPage);
            // 
            // clearOldReportsCheckBox
            // 
            this.clearOldReportsCheckBox.AutoSize = true;
            this.clearOldReportsCheckBox.Location = new System.Drawing.Point(260, 41);
            this.clearOldReportsCheckBox.Name = "clearOldReportsCheckBox";
            this.clearOldReportsCheckBox.Size = new System.Drawing.Size(109, 17);
            this.clearOldReportsCheckBox.TabIndex = 11;
            this.clearOldReportsCheckBox.Text = "Clear Old Reports";
            this.clearOldReportsCheckBox.UseVisualStyleBackColor = true;
            // 
            // tabPageCostCalc
            // 
            this.tabPageCostCalc.Controls.Add(this.tbCostBox);
            this.tabPageCostCalc.Location = new System.Drawing.Point(4, 22);
            this.tabPageCostCalc.Name = "tabPageCostCalc";
            this.tabPageCostCalc.Size = new System.Drawing.Size(596, 406);
            this.tabPageCostCalc.TabIndex = 5;
            this.tabPageCostCalc.Text = "Cost of Treatments";
            this.tabPageCostCalc.UseVisualStyleBackColor = true;
            // 
            // tbCostBox
            // 
            this.tbCostBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tbCostBox.Location = new System.Drawing.Point(3, 3);
            this.tbCostBox.Name = "tbCostBox";
            this.tbCostBox.Size = new System.Drawing.Size(590, 400);
            this.tbCostBox.TabIndex = 0;
            this.tbCostBox.Text = "";
            // 
            // tabPageAcresSelected
            // 
            this.tabPageAcresSelected.Controls.Add(this.acresTb);
            this.tabPageAcresSelected.Location = new System.Drawing.Point(4, 22);
            this.tabPageAcresSelected.Name = "tabPageAcresSelected";
            this.tabPageAcresSelected.Size = new System.Drawing.Size(596, 406);
            this.tabPageAcresSelected.TabIndex = 3;
            this.tabPageAcresSelected.Text = "Acres Selected";
            this.tabPageAcresSelected.UseVisualStyleBackColor = true;
            // 
            // acresTb
            // 
            this.acresTb.BackColor = System.Drawing.SystemColors.ControlLight;
            this.acresTb.Location = new System.Drawing.Point(3, 3);
            this.acresTb.Name = "acresTb";
            this.acresTb.Size = new System.Drawing.Size(590, 400);
            this.acresTb.TabIndex = 0;
            this.acresTb.Text = "";
            // 
            // tabPageAreaConstraints
            // 
            this.tabPageAreaConstraints.Controls.Add(this.dataGridView1);
            this.tabPageAreaConstraints.Location = new System.Drawing.Point(4, 22);
            this.tabPageAreaConstraints.Name = "tabPageAreaConstraints";
            this.tabPageAreaConstraints.Size = new System.Drawing.Size(596, 406);
            this.tabPageAreaConstraints.TabIndex = 4;
            this.tabPageAreaConstraints.Text = "Constraints";
            this.tabPageAreaConstraints.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AreaConName,
            this.AreaLower,
            this.AreaUpper,
            this.AreaPeriod,
            this.AreaREL});
            this.dataGridView1.Location = new System.Drawing.Point(23, 23);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(545, 273);
            this.dataGridView1.TabIndex = 0;
            // 
            // AreaREL
            // 
            this.AreaREL.HeaderText = "REL";
            this.AreaREL.Name = "AreaREL";
            this.AreaREL.ReadOnly = true;
            // 
            // AreaPeriod
            // 
            this.AreaPeriod.HeaderText = "Period";
            this.AreaPeriod.Name = "AreaPeriod";
            this.AreaPeriod.ReadOnly = true;
            // 
            // AreaUpper
            // 
            this.AreaUpper.HeaderText = "Upper";
            this.AreaUpper.Name = "AreaUpper";
            this.AreaUpper.ReadOnly = true;
            // 
            // AreaLower
            // 
            this.AreaLower.HeaderText = "Lower";
            this.AreaLower.Name = "AreaLower";
            this.AreaLower.ReadOnly = true;
            // 
            // AreaConName
            // 
            this.AreaConName.HeaderText = "Name";
            this.AreaConName.Name = "AreaConName";
            this.AreaConName.ReadOnly = true;
            // 
            // tabPageFireParam
            // 
            this.tabPageFireParam.Controls.Add(this.fireParamsTextBox);
            this.tabPageFireParam.Location = new System.Drawing.Point(4, 22);
            this.tabPageFireParam.Name = "tabPageFireParam";
            this.tabPageFireParam.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFireParam.Size = new System.Drawing.Size(596, 406);
            this.tabPageFireParam.TabIndex = 0;
            this.tabPageFireParam.Text = "Fire Parameters";
            this.tabPageFireParam.UseVisualStyleBackColor = true;
            // 
            // fireParamsTextBox
            // 
            this.fireParamsTextBox.Location = new System.Drawing.Point(9, 7);
            this.fireParamsTextBox.Name = "fireParamsTextBox";
            this.fireParamsTextBox.ReadOnly = true;
            this.fireParamsTextBox.Size = new System.Drawing.Size(581, 393);
            this.fireParamsTextBox.TabIndex = 0;
            this.fireParamsTextBox.Text = "";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageFireParam);
            this.tabControl1.Controls.Add(this.tabPageAreaConstraints);
            this.tabControl1.Controls.Add(this.tabPageAcresSelected);
            this.tabControl1.Controls.Add(this.tabPageCostCalc);
            this.tabControl1.Location = new System.Drawing.Point(12, 210);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(604, 432);
            this.tabControl1.TabIndex = 0;
            // 
            // ScenarioMetaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(628, 654);
            this.Controls.Add(this.clearOldReportsCheckBox);
            this.Controls.Add(this.printButton);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.createNewFileCheckbox);
            this.Controls.Add(this.alternativeSelectBox);
            this.Controls.Add(this.butLoadData);
            this.Controls.Add(this.tabControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScenarioMetaForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Alternative Report";
            this.Load += new System.EventHandler(this.ScenarioMetaForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPageCostCalc.ResumeLayout(false);
            this.tabPageAcresSelected.ResumeLayout(false);
            this.tabPageAreaConstraints.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.tabPageFireParam.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button butLoadData;
        private System.Windows.Forms.ComboBox alternativeSelectBox;
        private System.Windows.Forms.CheckBox createNewFileCheckbox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label labNumberPeriods;
        private System.Windows.Forms.Label labClusterSize;
        private System.Windows.Forms.Label labSolverOption;
        private System.Windows.Forms.Label labAnalysisArea;
        private System.Windows.Forms.Label labAlternativeName;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labExpLossNA;
        private System.Windows.Forms.Label labExpLossTR;
        private System.Windows.Forms.Label labBestSol;
        private System.Windows.Forms.PrintDialog printScenDataDialog;
        private System.Windows.Forms.Button printButton;
        private System.Drawing.Printing.PrintDocument printScenDataDocument;
        private System.Windows.Forms.CheckBox clearOldReportsCheckBox;
        private System.Windows.Forms.TabPage tabPageCostCalc;
        private System.Windows.Forms.RichTextBox tbCostBox;
        private System.Windows.Forms.TabPage tabPageAcresSelected;
        private System.Windows.Forms.RichTextBox acresTb;
        private System.Windows.Forms.TabPage tabPageAreaConstraints;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn AreaConName;
        private System.Windows.Forms.DataGridViewTextBoxColumn AreaLower;
        private System.Windows.Forms.DataGridViewTextBoxColumn AreaUpper;
        private System.Windows.Forms.DataGridViewTextBoxColumn AreaPeriod;
        private System.Windows.Forms.DataGridViewTextBoxColumn AreaREL;
        private System.Windows.Forms.TabPage tabPageFireParam;
        private System.Windows.Forms.RichTextBox fireParamsTextBox;
        private System.Windows.Forms.TabControl tabControl1;
    }
}
