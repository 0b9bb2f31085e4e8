/*
 * On load, fills the list with the names of folders directly under the magfire path that contain
 * an input subfolder, and preselects the stored area. OK reads the area's periods through
 * SetDecisionVariablesCode, built without a map document, writes three settings and closes with
 * DialogResult.OK. An empty selection only shows a warning and keeps the dialog open.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ODM_Code.Code;

namespace ODM_Code.Forms
{
    /// <summary>
    /// Lists the analysis areas, the folders under C:\magfire that hold an input folder. OK stores
    /// the chosen area, marks the add-in initialised and stores the area's period count; Cancel
    /// stores nothing.
    /// </summary>
    public class SelectAnalysisAreaForm : Form
    {
        private const string magfirePath = "C:\\magfire";

        public SelectAnalysisAreaForm()
        {
            InitializeComponent();
        }

        private void SelectAnalysisAreaForm_Load(object sender, EventArgs e)
        {
            // Only direct subfolders are checked, and GetDirectories throws when C:\magfire does
            // not exist.
            foreach (string dir in Directory.GetDirectories(magfirePath))
            {
                if (Directory.Exists(dir + "\\input"))
                {
                    areaListBox.Items.Add(Path.GetFileName(dir));
                }
            }
            // Preselects the stored area by matching it against the folder names just added.
            areaListBox.SelectedItem = ConfigSettings.ReadSetting("analysisArea");
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (areaListBox.SelectedItem == null)
            {
                MessageBox.Show("Please select an analysis area.", "Select Analysis Area");
                return;
            }
            string area = areaListBox.SelectedItem.ToString();
            // Periods are read before any setting is written, so if reading them throws, the
            // stored area and flags stay as they were.
            int[] periods = new SetDecisionVariablesCode(null).GetPeriods(magfirePath + "\\" + area + "\\input");

            ConfigSettings.WriteSetting("analysisArea", area);
            ConfigSettings.WriteSetting("initialised", "true");
            // A null result is stored as 0, and periods {1, 2, 3} give "3".
            ConfigSettings.WriteSetting("PeriodCount", periods == null ? "0" : periods.Length.ToString());
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private ListBox areaListBox;
        private Label label1;
        private Button okButton;
        private Button cancelButton;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.areaListBox = new System.Windows.Forms.ListBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Text = "Analysis areas:";
            // 
            // areaListBox
            // 
            this.areaListBox.Location = new System.Drawing.Point(15, 28);
            this.areaListBox.Name = "areaListBox";
            this.areaListBox.Size = new System.Drawing.Size(257, 160);
            this.areaListBox.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(116, 200);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(197, 200);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // SelectAnalysisAreaForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(284, 235);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.areaListBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectAnalysisAreaForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Analysis Area";
            this.Load += new System.EventHandler(this.SelectAnalysisAreaForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
