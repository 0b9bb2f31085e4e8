/*
 * Lists the alternative folders under the analysis area's input folder when the form loads, and on
 * Create makes a new alternative through AlternativeSetupCode. The area and input paths are fixed
 * when the form is built, so a later change of the analysisArea setting does not reach an open
 * form. Create works out the new folder's path itself, then has the code copy the files and write
 * the parameters file there, with the fire count read from that new folder.
 */
using System;
using System.Windows.Forms;
using ODM_Code.Code;

namespace ODM_Code.Forms
{
    /// <summary>
    /// Shows the analysis area's alternatives and creates a new one, S&lt;n&gt;_&lt;name&gt;, with the
    /// input files copied into it and the solver's parameters file written for it.
    /// </summary>
    public class AlternativeSetupForm : Form
    {
        private AlternativeSetupCode code;
        /// <summary>
        /// Field initialisers run before the constructor body, so both paths come from the stored
        /// setting once per form instance.
        /// </summary>
        string dbfPath = "C:\\magfire\\" + ConfigSettings.ReadSetting("analysisArea");
        string inputPath = "C:\\magfire\\" + ConfigSettings.ReadSetting("analysisArea") + "\\input";

        public AlternativeSetupForm()
        {
            InitializeComponent();
            code = new AlternativeSetupCode();
        }

        private void AlternativeSetupForm_Load(object sender, EventArgs e)
        {
            foreach (string alternative in code.GetExistingAlternatives(inputPath))
            {
                alternativesListBox.Items.Add(alternative);
            }
        }

        private void createButton_Click(object sender, EventArgs e)
        {
            // A name of only spaces also counts as empty, because it is trimmed first.
            if (nameTextBox.Text.Trim().Equals(""))
            {
                MessageBox.Show("Please enter a name for the new alternative.", "Alternative Setup");
                return;
            }
            // CopyNeededFiles numbers the new folder the same way, so this is the folder it makes.
            string newAlternative = inputPath + "\\S" + code.GetNextAvailableAlternativeNumber(inputPath) + "_" + nameTextBox.Text.Trim();
            code.CopyNeededFiles(dbfPath, inputPath, nameTextBox.Text.Trim());
            // This call must follow CopyNeededFiles, because CountFires reads the files that the
            // copy has just put into the new folder.
            code.WriteParametersFile(newAlternative, null, intensityTextBox.Text, clusterSizeTextBox.Text, code.CountFires(newAlternative));

            MessageBox.Show("Created " + newAlternative, "Alternative Setup");
            this.Close();
        }

        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private ListBox alternativesListBox;
        private TextBox nameTextBox;
        private TextBox intensityTextBox;
        private TextBox clusterSizeTextBox;
        private Button createButton;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.alternativesListBox = new System.Windows.Forms.ListBox();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.intensityTextBox = new System.Windows.Forms.TextBox();
            this.clusterSizeTextBox = new System.Windows.Forms.TextBox();
            this.createButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Text = "Existing alternatives:";
            // 
            // alternativesListBox
            // 
            this.alternativesListBox.Location = new System.Drawing.Point(15, 28);
            this.alternativesListBox.Name = "alternativesListBox";
            this.alternativesListBox.Size = new System.Drawing.Size(257, 95);
            this.alternativesListBox.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 138);
            this.label2.Name = "label2";
            this.label2.Text = "New name:";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(110, 135);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(162, 20);
            this.nameTextBox.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 164);
            this.label3.Name = "label3";
            this.label3.Text = "Intensity:";
            // 
            // intensityTextBox
            // 
            this.intensityTextBox.Location = new System.Drawing.Point(110, 161);
            this.intensityTextBox.Name = "intensityTextBox";
            this.intensityTextBox.Size = new System.Drawing.Size(162, 20);
            this.intensityTextBox.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 190);
            this.label4.Name = "label4";
            this.label4.Text = "Cluster size:";
            // 
            // clusterSizeTextBox
            // 
            this.clusterSizeTextBox.Location = new System.Drawing.Point(110, 187);
            this.clusterSizeTextBox.Name = "clusterSizeTextBox";
            this.clusterSizeTextBox.Size = new System.Drawing.Size(162, 20);
            this.clusterSizeTextBox.TabIndex = 3;
            // 
            // createButton
            // 
            this.createButton.Location = new System.Drawing.Point(197, 220);
            this.createButton.Name = "createButton";
            this.createButton.Size = new System.Drawing.Size(75, 23);
            this.createButton.TabIndex = 4;
            this.createButton.Text = "Create";
            this.createButton.Click += new System.EventHandler(this.createButton_Click);
            // 
            // AlternativeSetupForm
            // 
            this.ClientSize = new System.Drawing.Size(284, 255);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.alternativesListBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.intensityTextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.clusterSizeTextBox);
            this.Controls.Add(this.createButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlternativeSetupForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Alternative Setup";
            this.Load += new System.EventHandler(this.AlternativeSetupForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
