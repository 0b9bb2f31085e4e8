/*
 * Collects a raster path, an output folder and a name, with browse dialogs that can fill the first
 * two. Dump loads the raster through rasterUtil.returnRaster and passes it to rUtils.DumpToASCII.
 * The confirmation message rebuilds the output path as folder\name.txt.
 */
using System;
using System.Windows.Forms;
using esriUtil;

namespace ODM_Code.Forms
{
    /// <summary>
    /// Writes a raster file as an ESRI ASCII grid, &lt;folder&gt;\&lt;name&gt;.txt.
    /// </summary>
    public class AsciiDumpForm : Form
    {
        public AsciiDumpForm()
        {
            InitializeComponent();
        }

        private void rasterBrowseButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Select a raster";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                rasterTextBox.Text = dialog.FileName;
            }
        }

        private void folderBrowseButton_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                folderTextBox.Text = dialog.SelectedPath;
            }
        }

        private void dumpButton_Click(object sender, EventArgs e)
        {
            // The three text boxes are passed exactly as typed. The message and Close run only if
            // DumpToASCII returns without throwing.
            rUtils.DumpToASCII(new rasterUtil().returnRaster(rasterTextBox.Text), folderTextBox.Text, nameTextBox.Text);
            MessageBox.Show("Written " + folderTextBox.Text + "\\" + nameTextBox.Text + ".txt", "ASCII Dump");
            this.Close();
        }

        private TextBox rasterTextBox;
        private TextBox folderTextBox;
        private TextBox nameTextBox;
        private Button rasterBrowseButton;
        private Button folderBrowseButton;
        private Button dumpButton;

        private void InitializeComponent()
        {
            this.rasterTextBox = new System.Windows.Forms.TextBox();
            this.folderTextBox = new System.Windows.Forms.TextBox();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.rasterBrowseButton = new System.Windows.Forms.Button();
            this.folderBrowseButton = new System.Windows.Forms.Button();
            this.dumpButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labels, one per row
            // 
            string[] captions = { "Raster file:", "Output folder:", "Name:" };
            for (int i = 0; i < captions.Length; i++)
            {
                Label label = new System.Windows.Forms.Label();
                label.AutoSize = true;
                label.Location = new System.Drawing.Point(12, 15 + 27 * i);
                label.Text = captions[i];
                this.Controls.Add(label);
            }
            // 
            // rasterTextBox
            // 
            this.rasterTextBox.Location = new System.Drawing.Point(100, 12);
            this.rasterTextBox.Name = "rasterTextBox";
            this.rasterTextBox.Size = new System.Drawing.Size(230, 20);
            this.rasterTextBox.TabIndex = 0;
            // 
            // rasterBrowseButton
            // 
            this.rasterBrowseButton.Location = new System.Drawing.Point(336, 11);
            this.rasterBrowseButton.Name = "rasterBrowseButton";
            this.rasterBrowseButton.Size = new System.Drawing.Size(28, 22);
            this.rasterBrowseButton.TabIndex = 1;
            this.rasterBrowseButton.Text = "...";
            this.rasterBrowseButton.Click += new System.EventHandler(this.rasterBrowseButton_Click);
            // 
            // folderTextBox
            // 
            this.folderTextBox.Location = new System.Drawing.Point(100, 39);
            this.folderTextBox.Name = "folderTextBox";
            this.folderTextBox.Size = new System.Drawing.Size(230, 20);
            this.folderTextBox.TabIndex = 2;
            // 
            // folderBrowseButton
            // 
            this.folderBrowseButton.Location = new System.Drawing.Point(336, 38);
            this.folderBrowseButton.Name = "folderBrowseButton";
            this.folderBrowseButton.Size = new System.Drawing.Size(28, 22);
            this.folderBrowseButton.TabIndex = 3;
            this.folderBrowseButton.Text = "...";
            this.folderBrowseButton.Click += new System.EventHandler(this.folderBrowseButton_Click);
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(100, 66);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(230, 20);
            this.nameTextBox.TabIndex = 4;
            // 
            // dumpButton
            // 
            this.dumpButton.Location = new System.Drawing.Point(289, 100);
            this.dumpButton.Name = "dumpButton";
            this.dumpButton.Size = new System.Drawing.Size(75, 23);
            this.dumpButton.TabIndex = 5;
            this.dumpButton.Text = "Dump";
            this.dumpButton.Click += new System.EventHandler(this.dumpButton_Click);
            // 
            // AsciiDumpForm
            // 
            this.ClientSize = new System.Drawing.Size(376, 135);
            this.Controls.Add(this.rasterTextBox);
            this.Controls.Add(this.rasterBrowseButton);
            this.Controls.Add(this.folderTextBox);
            this.Controls.Add(this.folderBrowseButton);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.dumpButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AsciiDumpForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ASCII Dump";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
