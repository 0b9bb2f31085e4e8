/*
 * Builds the About dialog's text from this assembly's title, version, company and description
 * attributes, plus the two metadata entries keyed "Author" and "Date", joined by CRLF breaks into
 * one label. Attribute returns the first attribute of the requested type, and Metadata returns the
 * first metadata pair with the requested key.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ODM_Code.Forms
{
    /// <summary>
    /// The add-in's name, version, company, author, description and date, read from this
    /// assembly's attributes.
    /// </summary>
    public class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
            Assembly assembly = typeof(AboutForm).Assembly;
            aboutLabel.Text = Attribute<AssemblyTitleAttribute>(assembly).Title
                + "\r\nVersion " + assembly.GetName().Version
                + "\r\n" + Attribute<AssemblyCompanyAttribute>(assembly).Company
                + "\r\nAuthors: " + Metadata(assembly, "Author")
                + "\r\nDate: " + Metadata(assembly, "Date")
                + "\r\n\r\n" + Attribute<AssemblyDescriptionAttribute>(assembly).Description;
        }

        private static T Attribute<T>(Assembly assembly) where T : Attribute
        {
            // Each attribute read here must be declared on the assembly, since indexing [0] on an
            // empty result array throws and the constructor fails with it.
            return (T)assembly.GetCustomAttributes(typeof(T), false)[0];
        }

        private static string Metadata(Assembly assembly, string key)
        {
            // First throws when no metadata pair carries the key, so both "Author" and "Date" must
            // be present.
            return assembly.GetCustomAttributes(typeof(AssemblyMetadataAttribute), false)
                .Cast<AssemblyMetadataAttribute>().First(m => m.Key == key).Value;
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private Label aboutLabel;
        private Button closeButton;

        private void InitializeComponent()
        {
            this.aboutLabel = new System.Windows.Forms.Label();
            this.closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // aboutLabel
            // 
            this.aboutLabel.Location = new System.Drawing.Point(12, 12);
            this.aboutLabel.Name = "aboutLabel";
            this.aboutLabel.Size = new System.Drawing.Size(320, 130);
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(257, 150);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 0;
            this.closeButton.Text = "Close";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // AboutForm
            // 
            this.AcceptButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(344, 185);
            this.Controls.Add(this.aboutLabel);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About ODM_AddIn";
            this.ResumeLayout(false);
        }
    }
}
