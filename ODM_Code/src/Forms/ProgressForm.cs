/*
 * The caller builds the dialog with a range and a step, shows it, then calls SetProgressLabel and
 * StepBar between pieces of work. Each of these calls Refresh because the busy thread handles no
 * queued paint messages.
 */
using System.Windows.Forms;

namespace ODM_Code.Forms
{
    /// <summary>
    /// A small window with a label and a progress bar, shown while a long task runs on the same
    /// thread; each call repaints it at once.
    /// </summary>
    public class ProgressForm : Form
    {
        private Label progressLabel;
        private ProgressBar progressBar;

        public ProgressForm()
        {
            InitializeComponent();
        }

        public ProgressForm(int min, int max, int step)
            : this()
        {
            progressBar.Maximum = max;
            progressBar.Minimum = min;
            progressBar.Step = step;
        }

        public ProgressForm(string label, int min, int max, int step)
            : this(min, max, step)
        {
            this.Text = label;
            SetProgressLabel(label);
        }

        public void SetProgressLabel(string text)
        {
            progressLabel.Text = text;
            this.Refresh();
        }

        public void StepBar()
        {
            // PerformStep adds Step to Value and stops at Maximum, so with 0, 10 and 1 ten calls
            // fill the bar.
            progressBar.PerformStep();
            this.Refresh();
        }

        private void InitializeComponent()
        {
            this.progressLabel = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // progressLabel
            // 
            this.progressLabel.Location = new System.Drawing.Point(12, 9);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(360, 40);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 55);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(360, 23);
            // 
            // ProgressForm
            // 
            this.ClientSize = new System.Drawing.Size(384, 90);
            this.Controls.Add(this.progressLabel);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProgressForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Progress";
            this.ResumeLayout(false);
        }
    }
}
