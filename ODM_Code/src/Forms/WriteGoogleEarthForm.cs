/*
 * Lets the user pick layers of the focused ArcMap map and export the checked ones through rUtils.
 * On load, each layer name is sorted into one of three checked lists by its first two characters.
 * The export button hides every map layer and then switches on one checked layer at a time. It
 * passes each layer to ru.ExportToKML with the save-location text, hides it again and steps a
 * progress form. Afterwards it restores each layer's earlier visibility and closes the form.
 * MainKML is a second path: it writes one doc.kml with an entry and a PNG per checked layer into a
 * folder derived from the same text box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Output;

namespace ODM_Code.Forms
{
    public class WriteGoogleEarthForm : Form
    {
        /// <summary>
        /// Set by MainKML to the save-location text without its last four characters; it is the
        /// folder for doc.kml and the PNGs.
        /// </summary>
        private String saveLocation = "";
        private IMxDocument doc;
        private IMap map;
        private IActiveView view; 
        /// <summary>
        /// Helper whose calls do the work: it resolves list text to a map index, sets the view and
        /// exports PNG, KML entry and KML output.
        /// </summary>
        private rUtils ru; 

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Leaves doc, map, view and ru unset; only the IMxDocument constructor fills them, and
        /// Load and both export paths read them.
        /// </summary>
        public WriteGoogleEarthForm()
        {
            InitializeComponent();
        }
        public WriteGoogleEarthForm(IMxDocument pMxDoc)
        {
            InitializeComponent();
            doc = pMxDoc;
            // The focus map and active view are captured once, so both export paths use the map
            // that was focused when the form was built.
            map = doc.FocusMap;
            view = doc.ActivatedView; 
            
            ru = new rUtils();
        }

        /// <summary>
        /// Runs once when the form loads, so the three lists reflect the map's layers at that
        /// moment.
        /// </summary>
        private void WriteGoogleEarthForm_Load(object sender, EventArgs e)
        {
            String layerName;
            //Populate Checkbox List
            for (int i = 0; i <= map.LayerCount - 1; i++)
            {
                // A null layer ends the scan, so no later layer is listed in any box.
                if (map.get_Layer(i) == null)
                {
                    return;
                }
                layerName = map.get_Layer(i).Name;
                // A name shorter than 2 characters is compared whole.
                String layerType = layerName.Length < 2 ? layerName : layerName.Substring(0, 2);

                // String.Equals is ordinal and case-sensitive: "NAbase" goes to the first list,
                // "Treat1" ("Tr") to the second, and "tr1" or "N" to the third.
                if (layerType.Equals("NA"))
                {
                    this.naCheckedListBox.Items.Add(layerName);
                }
                else if (layerType.Equals("TR") || layerType.Equals("Tr"))
                {
                    this.trCheckedListBox.Items.Add(layerName);
                }
                else
                {
                    this.coCheckedListBox.Items.Add(layerName);
                }
            }
        }

        /// <summary>
        /// Generate a Google Earth KML and associated PNGs for the data on the ArcMap view.
        /// </summary>
        /// <returns>True if no errors occurred.</returns>
        protected Boolean MainKML()
        {
            // An empty save location returns false before any file, folder or layer is touched.
            if (String.IsNullOrEmpty(this.saveLoc.Text))
            {
                return false;
            }
            // The view is handed to the helper before any PNG is exported from it.
            ru.SetView(view);

            // Needs text of at least four characters, or Substring throws; for example,
            // "C:\out\run.kmz" becomes the folder "C:\out\run".
            saveLocation = this.saveLoc.Text.Substring(0, (this.saveLoc.Text.Length - 4));
            String fileName = saveLocation + "\\doc.kml";

            //------------Constructing progress bar
            ProgressForm pf = new ProgressForm("Starting export process.", 1, this.CountChecked(), 1);
            pf.Show();
            pf.Activate();
            pf.BringToFront();
            //---------------

            if (!System.IO.Directory.Exists(saveLocation))
            {
                // The folder must exist before the StreamWriter opens doc.kml inside it.
                System.IO.Directory.CreateDirectory(saveLocation);
            }


            //---------Turn off all layers in ArcMap
            for (int k = 0; k <= map.LayerCount - 1; k++)
            {
                // Earlier visibility is not recorded here, so layers stay hidden after MainKML
                // returns.
                map.get_Layer(k).Visible = false;
            }

            //------Start writing XML
            StreamWriter textchannel = new StreamWriter(fileName);
            pf.SetProgressLabel("Writing XML...");
            // Opens the kml and Document elements; they are closed only after all three loops have
            // written their entries.
            textchannel.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            textchannel.WriteLine("<kml xmlns=\"http://www.opengis.net/kml/2.2\">");
            textchannel.WriteLine("<Document id=\"OptFuels Outputs\">");
            textchannel.WriteLine("  <name>OptFuels Optputs</name>");
            //------Start writing naive data XML-----
            foreach (Object selecteditem in this.naCheckedListBox.CheckedItems)
            {
                // Checked items are the layer names, so the map index is found again by name.
                int layerIndex = ru.GetLayerIndex(map, selecteditem.ToString());
                // turn on relevant layer in map
                this.map.get_Layer(layerIndex).Visible = true;
                                
                //create PNG of data
                String local = selecteditem.ToString();
                // The PNG is taken while this is the only visible layer; its returned path becomes
                // the image reference in the KML entry.
                String fileNameLoc = ru.ExportPNG(view, saveLocation, local);
                //write a new kml entry
                pf.SetProgressLabel("Exporting " + this.map.get_Layer(layerIndex).Name);

                // The entry is appended to the open stream, so the entries follow list order: NA,
                // then TR, then other layers.
                ru.AddLayerToKML(textchannel, this.map.get_Layer(layerIndex), fileNameLoc, layerIndex);

                // Hidden again so the next PNG shows only its own layer.
                this.map.get_Layer(layerIndex).Visible = false;
                pf.StepBar();
            }
            //------End writing naive data XML------
            System.Threading.Thread.CurrentThread.Join(0);

            //----Start writing treatment data XML-----
            foreach (Object selecteditem in this.trCheckedListBox.CheckedItems)
            {
                // Same steps as the NA loop, for layers listed under treatment.
                int layerIndex = ru.GetLayerIndex(map, selecteditem.ToString());
                this.map.get_Layer(layerIndex).Visible = true;
                //create PNG of data
                String local = selecteditem.ToString();
                String fileNameLoc = ru.ExportPNG(view, saveLocation, local);
                //write a new kml entry
                pf.SetProgressLabel("Exporting " + this.map.get_Layer(layerIndex).Name);

                ru.AddLayerToKML(textchannel, this.map.get_Layer(layerIndex), fileNameLoc, layerIndex);

                this.map.get_Layer(layerIndex).Visible = false;
                pf.StepBar();
            }
            //------End writing treatment data XML------
            System.Threading.Thread.CurrentThread.Join(0);


            //------Start writing other data XML----
            foreach (Object selecteditem in this.coCheckedListBox.CheckedItems)
            {
                // Same steps again for every layer that matched neither prefix.
                int layerIndex = ru.GetLayerIndex(map, selecteditem.ToString());
                this.map.get_Layer(layerIndex).Visible = true;
                //create PNG of data
                String local = selecteditem.ToString();
                String fileNameLoc = ru.ExportPNG(view, saveLocation, local);
                //write a new kml entry
                pf.SetProgressLabel("Exporting " + this.map.get_Layer(layerIndex).Name);

                ru.AddLayerToKML(textchannel, this.map.get_Layer(layerIndex), fileNameLoc, layerIndex);

                this.map.get_Layer(layerIndex).Visible = false;
                pf.StepBar();
            }
            //------End writing other data XML------
            System.Threading.Thread.CurrentThread.Join(0);


            //----Finish writing entire XML
            textchannel.WriteLine("</Document>");
            textchannel.WriteLine("</kml>");
            // Closing flushes the buffered KML text to doc.kml.
            textchannel.Close();
            //-------

            //-----Finish progress bar
            pf.SetProgressLabel("Done!");
            pf.Close();
            //--------------
            return true;
        }
    

        private void browseButton_Click(object sender, EventArgs e)
        {
            folderBrowseDiag.ShowDialog();
            // The dialog result is not checked; the text box takes whatever SelectedPath holds
            // after the dialog closes.
            saveLoc.Text = folderBrowseDiag.SelectedPath;
        }

        private void saveFileDiag_FileOk(object sender, CancelEventArgs e)
        {
        }

        private void openFileDiag_FileOk(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Wired to a button the designer hides; it reports the first list only, once per checked
        /// index and once per checked item.
        /// </summary>
        private void whatChecked_Click(object sender, System.EventArgs e)
        {
            int index;
            string s;
            string state;
            foreach (int i in naCheckedListBox.CheckedIndices)
            {
                MessageBox.Show("Index #: " + i.ToString() + ", is checked. Checked state is:" +
                   naCheckedListBox.GetItemCheckState(i).ToString() + ".");
            }
            foreach (Object itemChecked in naCheckedListBox.CheckedItems)
            {
                // IndexOf returns the first equal item, so of two identical names the first one's
                // state is shown.
                index = naCheckedListBox.Items.IndexOf(itemChecked);
                s = itemChecked.ToString();
                state = naCheckedListBox.GetItemCheckState(index).ToString();
                MessageBox.Show("Item with title: \"" + s + "\", is checked. Checked state is: " + state + ".");
            }
        }

        /// <summary>
        /// Event handler when export button is clicked. Exports each checked layer to KML
        /// in the chosen save location.
        /// </summary>
        private void exportButton_Click(object sender, System.EventArgs e)
        {
            // Refreshes the view before the layer states are changed.
            view.Refresh();
            // Turn off all layers
            bool[] wasVisible = new bool[map.LayerCount];
            for (int k = 0; k <= map.LayerCount - 1; k++)
            {
                // Hides every map layer, not only listed ones, so each export sees just the layer
                // it switches on; each is shown again as it was once the export ends.
                wasVisible[k] = map.get_Layer(k).Visible;
                map.get_Layer(k).Visible = false;
            }
            //------------Constructing progress bar
            ProgressForm pf = new ProgressForm("Exporting to Google Earth", 0, this.CountChecked(), 1);
            pf.Show();
            pf.Activate();
            pf.BringToFront();

            //---------------

            //*****************KML Writing
            try
            {
                // Go through both treatment and naive check lists, check off the item in ArcMap, and export to KMLs.
                int layerIndex;
                foreach (Object selecteditem in this.naCheckedListBox.CheckedItems)
                {
                    // The layer is found again by the name shown in the list.
                    layerIndex = ru.GetLayerIndex(map, selecteditem.ToString());
                    // turn on relevant layer in map
                    this.map.get_Layer(layerIndex).Visible = true;

                    pf.SetProgressLabel("Exporting " + this.map.get_Layer(layerIndex).Name);

                    // Convert to KML
                    ru.ExportToKML(this.map.get_Layer(layerIndex), saveLoc.Text);

                    // Hidden after its export so the next export sees only its own layer.
                    this.map.get_Layer(layerIndex).Visible = false;
                    pf.StepBar();
                }

                foreach (Object selecteditem in this.trCheckedListBox.CheckedItems)
                {
                    layerIndex = ru.GetLayerIndex(map, selecteditem.ToString());
                    // turn on relevant layer in map
                    this.map.get_Layer(layerIndex).Visible = true;

                    pf.SetProgressLabel("Exporting " + this.map.get_Layer(layerIndex).Name);

                    // Convert to KML
                    ru.ExportToKML(this.map.get_Layer(layerIndex), saveLoc.Text);

                    this.map.get_Layer(layerIndex).Visible = false;
                    pf.StepBar();
                }

                // Treat any left over check lists as comparison layers.
                foreach (Object selecteditem in this.coCheckedListBox.CheckedItems)
                {
                    // Same steps for the other-layers list.
                    layerIndex = ru.GetLayerIndex(map, selecteditem.ToString());
                    // turn on relevant layer in map
                    this.map.get_Layer(layerIndex).Visible = true;

                    pf.SetProgressLabel("Exporting " + this.map.get_Layer(layerIndex).Name);

                    // Convert to KML
                    ru.ExportToKML(this.map.get_Layer(layerIndex), saveLoc.Text);
                    this.map.get_Layer(layerIndex).Visible = false;
                    pf.StepBar();
                }
                // Shown only when every checked layer was exported
                MessageBox.Show("Export Done.", "KMZ Export");
            }
            catch (Exception error)
            {
                // The first exception ends all remaining exports; the error is traced and shown,
                // and the code after the catch still runs.
                System.Diagnostics.Trace.WriteLine(error.Message, "GEarth Export");
                MessageBox.Show(error.GetType().ToString() +
                    " :: " + error.Message, "GEarth Export");
            }

            //*************** finish writing KML.
            //wrap up progress bar
            pf.Close();
            // Restores by position from the array filled before export, so it relies on the map's
            // layer count and order being unchanged meanwhile.
            for (int k = 0; k < wasVisible.Length; k++)
            {
                map.get_Layer(k).Visible = wasVisible[k];
            }
            // refresh output
            this.view.Refresh();
            // The form closes after every export attempt, whether it succeeded or failed.
            this.Close();
        }

        /// <summary>
        /// The sum of checked items in the three lists sizes the progress form in both export
        /// paths.
        /// </summary>
        private int CountChecked()
        {
            int numChecked = 0;
            // Counts CheckedItems, which includes items in the indeterminate state as well as
            // checked ones.
            numChecked = this.naCheckedListBox.CheckedItems.Count +
                this.trCheckedListBox.CheckedItems.Count +
                this.coCheckedListBox.CheckedItems.Count;
            return numChecked;
        }

        /// <summary>
        /// Sets every NA item to the new state, so clearing the box also unchecks items ticked one
        /// by one.
        /// </summary>
        private void checkNAall_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkNAall.Checked)
            {
                for (int i = 0; i < this.naCheckedListBox.Items.Count; i++)
                {
                    this.naCheckedListBox.SetItemChecked(i, true);
                }
            }
            else
            {
                for (int i = 0; i < this.naCheckedListBox.Items.Count; i++)
                {
                    this.naCheckedListBox.SetItemChecked(i, false);
                }
            }
        }

        /// <summary>
        /// The same select-all behaviour for the treatment list.
        /// </summary>
        private void checkTRall_CheckedChanged(object sender, EventArgs e)
        {
            if (checkTRall.Checked)
            {
                for (int i = 0; i < this.trCheckedListBox.Items.Count; i++)
                {
                    this.trCheckedListBox.SetItemChecked(i, true);
                }
            }
            else
            {
                for (int i = 0; i < this.trCheckedListBox.Items.Count; i++)
                {
                    this.trCheckedListBox.SetItemChecked(i, false);
                }
            }
        }

        /// <summary>
        /// The same select-all behaviour for the other-layers list.
        /// </summary>
        private void checkCMPall_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkCMPall.Checked)
            {
                for (int i = 0; i < this.coCheckedListBox.Items.Count; i++)
                {
                    this.coCheckedListBox.SetItemChecked(i, true);
                }
            }
            else
            {
                for (int i = 0; i < this.coCheckedListBox.Items.Count; i++)
                {
                    this.coCheckedListBox.SetItemChecked(i, false);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, then lets the base form
            // release its controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.browseButton = new System.Windows.Forms.Button();
            this.saveFileDiag = new System.Windows.Forms.SaveFileDialog();
            this.openFileDiag = new System.Windows.Forms.OpenFileDialog();
            this.saveLoc = new System.Windows.Forms.TextBox();
            this.naCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.trCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.coCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.naCheckBoxLabel = new System.Windows.Forms.Label();
            this.trCheckBoxLabel = new System.Windows.Forms.Label();
            this.coCheckBoxLabel = new System.Windows.Forms.Label();
            this.whatChecked = new System.Windows.Forms.Button();
            this.exportButton = new System.Windows.Forms.Button();
            this.checkNAall = new System.Windows.Forms.CheckBox();
            this.checkTRall = new System.Windows.Forms.CheckBox();
            this.checkCMPall = new System.Windows.Forms.CheckBox();
            this.folderBrowseDiag = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Exports selected OptFuels output to Google Earth .kmz format.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 309);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Save KML to:";
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(256, 325);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(75, 23);
            this.browseButton.TabIndex = 3;
            this.browseButton.Text = "Browse";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // saveFileDiag
            // 
            this.saveFileDiag.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDiag_FileOk);
            // 
            // openFileDiag
            // 
            this.openFileDiag.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDiag_FileOk);
            // 
            // saveLoc
            // 
            this.saveLoc.Location = new System.Drawing.Point(13, 327);
            this.saveLoc.Name = "saveLoc";
            this.saveLoc.Size = new System.Drawing.Size(237, 20);
            this.saveLoc.TabIndex = 1;
            // 
            // naCheckedListBox
            // 
            this.naCheckedListBox.FormattingEnabled = true;
            this.naCheckedListBox.Location = new System.Drawing.Point(12, 87);
            this.naCheckedListBox.Name = "naCheckedListBox";
            this.naCheckedListBox.Size = new System.Drawing.Size(183, 199);
            this.naCheckedListBox.TabIndex = 37;
            // 
            // trCheckedListBox
            // 
            this.trCheckedListBox.FormattingEnabled = true;
            this.trCheckedListBox.Location = new System.Drawing.Point(202, 87);
            this.trCheckedListBox.Name = "trCheckedListBox";
            this.trCheckedListBox.Size = new System.Drawing.Size(183, 199);
            this.trCheckedListBox.TabIndex = 38;
            // 
            // coCheckedListBox
            // 
            this.coCheckedListBox.FormattingEnabled = true;
            this.coCheckedListBox.Location = new System.Drawing.Point(391, 87);
            this.coCheckedListBox.Name = "coCheckedListBox";
            this.coCheckedListBox.Size = new System.Drawing.Size(183, 199);
            this.coCheckedListBox.TabIndex = 39;
            // 
            // naCheckBoxLabel
            // 
            this.naCheckBoxLabel.AutoSize = true;
            this.naCheckBoxLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.naCheckBoxLabel.Location = new System.Drawing.Point(10, 52);
            this.naCheckBoxLabel.Name = "naCheckBoxLabel";
            this.naCheckBoxLabel.Size = new System.Drawing.Size(104, 13);
            this.naCheckBoxLabel.TabIndex = 40;
            this.naCheckBoxLabel.Text = "No Action Layers";
            // 
            // trCheckBoxLabel
            // 
            this.trCheckBoxLabel.AutoSize = true;
            this.trCheckBoxLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.trCheckBoxLabel.Location = new System.Drawing.Point(199, 52);
            this.trCheckBoxLabel.Name = "trCheckBoxLabel";
            this.trCheckBoxLabel.Size = new System.Drawing.Size(105, 13);
            this.trCheckBoxLabel.TabIndex = 41;
            this.trCheckBoxLabel.Text = "Treatment Layers";
            // 
            // coCheckBoxLabel
            // 
            this.coCheckBoxLabel.AutoSize = true;
            this.coCheckBoxLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.coCheckBoxLabel.Location = new System.Drawing.Point(388, 52);
            this.coCheckBoxLabel.Name = "coCheckBoxLabel";
            this.coCheckBoxLabel.Size = new System.Drawing.Size(79, 13);
            this.coCheckBoxLabel.TabIndex = 42;
            this.coCheckBoxLabel.Text = "Other Layers";
            // 
            // whatChecked
            // 
            this.whatChecked.Location = new System.Drawing.Point(433, 324);
            this.whatChecked.Name = "whatChecked";
            this.whatChecked.Size = new System.Drawing.Size(102, 23);
            this.whatChecked.TabIndex = 43;
            this.whatChecked.Text = "Show Checked";
            this.whatChecked.UseVisualStyleBackColor = true;
            this.whatChecked.Visible = false;
            this.whatChecked.Click += new System.EventHandler(this.whatChecked_Click);
            // 
            // exportButton
            // 
            this.exportButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.exportButton.Location = new System.Drawing.Point(13, 367);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size(94, 23);
            this.exportButton.TabIndex = 44;
            this.exportButton.Text = "Export Now";
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // checkNAall
            // 
            this.checkNAall.AutoSize = true;
            this.checkNAall.Location = new System.Drawing.Point(15, 69);
            this.checkNAall.Name = "checkNAall";
            this.checkNAall.Size = new System.Drawing.Size(87, 17);
            this.checkNAall.TabIndex = 45;
            this.checkNAall.Text = "Select all NA";
            this.checkNAall.UseVisualStyleBackColor = true;
            this.checkNAall.CheckedChanged += new System.EventHandler(this.checkNAall_CheckedChanged);
            // 
            // checkTRall
            // 
            this.checkTRall.AutoSize = true;
            this.checkTRall.Location = new System.Drawing.Point(205, 69);
            this.checkTRall.Name = "checkTRall";
            this.checkTRall.Size = new System.Drawing.Size(87, 17);
            this.checkTRall.TabIndex = 46;
            this.checkTRall.Text = "Select all TR";
            this.checkTRall.UseVisualStyleBackColor = true;
            this.checkTRall.CheckedChanged += new System.EventHandler(this.checkTRall_CheckedChanged);
            // 
            // checkCMPall
            // 
            this.checkCMPall.AutoSize = true;
            this.checkCMPall.Location = new System.Drawing.Point(394, 69);
            this.checkCMPall.Name = "checkCMPall";
            this.checkCMPall.Size = new System.Drawing.Size(99, 17);
            this.checkCMPall.TabIndex = 47;
            this.checkCMPall.Text = "Select all Comp";
            this.checkCMPall.UseVisualStyleBackColor = true;
            this.checkCMPall.CheckedChanged += new System.EventHandler(this.checkCMPall_CheckedChanged);
            // 
            // WriteGoogleEarthForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(587, 410);
            this.Controls.Add(this.checkCMPall);
            this.Controls.Add(this.checkTRall);
            this.Controls.Add(this.checkNAall);
            this.Controls.Add(this.exportButton);
            this.Controls.Add(this.whatChecked);
            this.Controls.Add(this.coCheckBoxLabel);
            this.Controls.Add(this.trCheckBoxLabel);
            this.Controls.Add(this.naCheckBoxLabel);
            this.Controls.Add(this.coCheckedListBox);
            this.Controls.Add(this.trCheckedListBox);
            this.Controls.Add(this.naCheckedListBox);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.saveLoc);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WriteGoogleEarthForm";
            this.Text = "Google Earth Data Export";
            this.Load += new System.EventHandler(this.WriteGoogleEarthForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label naCheckBoxLabel;
        private System.Windows.Forms.Label trCheckBoxLabel;
        private System.Windows.Forms.Label coCheckBoxLabel;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.SaveFileDialog saveFileDiag;
        private System.Windows.Forms.OpenFileDialog openFileDiag;
        /// <summary>
        /// Its text is used as the export folder by exportButton_Click and, minus four characters,
        /// as the folder by MainKML.
        /// </summary>
        private System.Windows.Forms.TextBox saveLoc;
        /// <summary>
        /// Filled on load with layer names that start with "NA".
        /// </summary>
        private System.Windows.Forms.CheckedListBox naCheckedListBox;
        /// <summary>
        /// Filled with names that start with "TR" or "Tr".
        /// </summary>
        private System.Windows.Forms.CheckedListBox trCheckedListBox;
        /// <summary>
        /// Filled with every name that matched neither prefix.
        /// </summary>
        private System.Windows.Forms.CheckedListBox coCheckedListBox;
        /// <summary>
        /// The designer sets this button invisible.
        /// </summary>
        private System.Windows.Forms.Button whatChecked;
        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.CheckBox checkNAall;
        private System.Windows.Forms.CheckBox checkTRall;
        private System.Windows.Forms.CheckBox checkCMPall;
        private System.Windows.Forms.FolderBrowserDialog folderBrowseDiag;
    }
}
