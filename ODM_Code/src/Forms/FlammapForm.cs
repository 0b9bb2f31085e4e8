/*
 * Lists inputfile1.asc through inputfileN.asc in the current alternative folder, with N taken from
 * rUtils.CountFires. It shows the chosen file's text along with the ignition path that rUtils
 * reports for it. Saving writes the text back over the file and reads the ignition path again, so
 * the label follows the edit. The alternative path is fixed at construction from the analysisArea
 * and currentAlternative settings.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ODM_Code.Forms
{
    /// <summary>
    /// The FlamMap input files of the current alternative's fire runs, inputfile&lt;N&gt;.asc: each
    /// one's ignition file and its text, which can be edited and saved.
    /// </summary>
    public class FlammapForm : Form
    {
        private rUtils ru;
        string alternativePath = "C:\\magfire\\" + ConfigSettings.ReadSetting("analysisArea") + "\\input\\" + ConfigSettings.ReadSetting("currentAlternative");

        public FlammapForm()
        {
            InitializeComponent();
            ru = new rUtils();
        }

        private void FlammapForm_Load(object sender, EventArgs e)
        {
            int fires = ru.CountFires(alternativePath);
            // Numbering starts at 1: CountFires returning 3 lists inputfile1.asc, inputfile2.asc
            // and inputfile3.asc.
            for (int i = 1; i <= fires; i++)
            {
                fireComboBox.Items.Add("inputfile" + i + ".asc");
            }
            if (fires > 0)
            {
                // Setting index 0 raises SelectedIndexChanged, which loads the first file. With no
                // fires, the box stays empty and no file is read.
                fireComboBox.SelectedIndex = 0;
            }
        }

        private string SelectedInputFile()
        {
            return alternativePath + "\\" + fireComboBox.SelectedItem;
        }

        private void fireComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ignitionLabel.Text = "Ignition file: " + ru.GetIgnitionFilePath(SelectedInputFile());
            inputFileTextBox.Text = File.ReadAllText(SelectedInputFile());
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // WriteAllText replaces the whole file with the text box's contents, before the
            // ignition path is read again.
            File.WriteAllText(SelectedInputFile(), inputFileTextBox.Text);
            ignitionLabel.Text = "Ignition file: " + ru.GetIgnitionFilePath(SelectedInputFile());
            MessageBox.Show("Saved " + SelectedInputFile(), "Flammap");
        }

        private ComboBox fireComboBox;
        private Label ignitionLabel;
        private TextBox inputFileTextBox;
        private Button saveButton;

        private void InitializeComponent()
        {
            this.fireComboBox = new System.Windows.Forms.ComboBox();
            this.ignitionLabel = new System.Windows.Forms.Label();
            this.inputFileTextBox = new System.Windows.Forms.TextBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // fireComboBox
            // 
            this.fireComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fireComboBox.Location = new System.Drawing.Point(12, 12);
            this.fireComboBox.Name = "fireComboBox";
            this.fireComboBox.Size = new System.Drawing.Size(200, 21);
            this.fireComboBox.TabIndex = 0;
            this.fireComboBox.SelectedIndexChanged += new System.EventHandler(this.fireComboBox_SelectedIndexChanged);
            // 
            // ignitionLabel
            // 
            this.ignitionLabel.Location = new System.Drawing.Point(12, 40);
            this.ignitionLabel.Name = "ignitionLabel";
            this.ignitionLabel.Size = new System.Drawing.Size(460, 20);
            // 
            // inputFileTextBox
            // 
            this.inputFileTextBox.Location = new System.Drawing.Point(12, 63);
            this.inputFileTextBox.Multiline = true;
            this.inputFileTextBox.Name = "inputFileTextBox";
            this.inputFileTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.inputFileTextBox.Size = new System.Drawing.Size(460, 300);
            this.inputFileTextBox.TabIndex = 1;
            this.inputFileTextBox.WordWrap = false;
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(397, 372);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 2;
            this.saveButton.Text = "Save";
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // FlammapForm
            // 
            this.ClientSize = new System.Drawing.Size(484, 407);
            this.Controls.Add(this.fireComboBox);
            this.Controls.Add(this.ignitionLabel);
            this.Controls.Add(this.inputFileTextBox);
            this.Controls.Add(this.saveButton);
            this.Name = "FlammapForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Flammap Input Files";
            this.Load += new System.EventHandler(this.FlammapForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
