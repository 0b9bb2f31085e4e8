using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Output;

namespace ODM_Code.Forms
{
    /// <summary>
    /// Lists every top-level non-group layer by name, plus the leaf layers nested under group
    /// layers whose name contains "Fire", and exports the checked ones
    /// with ru.ExportToKML.
    /// </summary>
    public class WriteGoogleEarthForm2 : Form
    {
        private IMxDocument doc;
        private IMap map;
        private IActiveView view;
        private rUtils ru;
        /// <summary>
        /// Maps each list item's text to its layer. Export resolves checked items only through this
        /// map, so keys must match the list text exactly.
        /// </summary>
        private Dictionary<String, ILayer> checkBoxNameLookup;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public WriteGoogleEarthForm2()
        {
            this.InitializeComponent();
        }
        public WriteGoogleEarthForm2(IMxDocument pMxDoc)
        {
            this.InitializeComponent();

            doc = pMxDoc;
            map = doc.FocusMap;
            view = doc.ActivatedView;

            ru = new rUtils();
            this.checkBoxNameLookup = new Dictionary<string, ILayer>();
        }
        private void WriteGoogleEarthForm2_Load(object sender, EventArgs e)
        {
            string layerName;
            // Populate Checkbox List
            for (int i = 0; i < map.LayerCount; i++)
            {
                // A null layer ends the scan, so layers after it are not listed.
                if (map.get_Layer(i) == null)
                {
                    return;
                }
                ILayer layer = map.get_Layer(i);

                // Check for group layer.
                if (layer is GroupLayerClass)
                {
                    OnLoadHelper(layer);

                    continue; // onto next layer, skip checkbox stuff for group layer.
                }

                // Gets layer name
                layerName = layer.Name;
                // The indexer lets a repeated name replace the earlier layer instead of throwing.
                // Both list entries then resolve to the later layer.
                this.checkBoxNameLookup[layerName] = layer;
                this.checkBoxList.Items.Add(layerName);
            }
        }

        private void exportButton_Click(object sender, EventArgs e)
        {
            // Allow folder selection; a cancelled dialog exports nothing
            this.folderBrowserDiag.Description = "Select a save location for comparison and other layers.";
            this.folderBrowserDiag.ShowNewFolderButton = true;
            if (this.folderBrowserDiag.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            view.Refresh();
            // Turn off all layers
            Dictionary<ILayer, bool> wasVisible = new Dictionary<ILayer, bool>();
            foreach (ILayer layer in this.checkBoxNameLookup.Values)
            {
                // Only layers held in the lookup are hidden, including nested ones; each is shown
                // again as it was once the export ends.
                wasVisible[layer] = layer.Visible;
                layer.Visible = false;
            }
            doc.UpdateContents();
            view.Refresh();

            // Construct progress bar
            String barTitle = "Exporting to Google Earth";
            ProgressForm pf = new ProgressForm(barTitle, 0, this.checkBoxList.CheckedItems.Count, 1);
            pf.Show();
            pf.Activate();
            pf.BringToFront();

            // Go through item check list verifying items are checked for output
            try
            {
                ILayer layer;
                string layerName;
                foreach (object item in this.checkBoxList.CheckedItems)
                {
                    layer = this.checkBoxNameLookup[item.ToString()];
                    layerName = layer.Name;
                    pf.SetProgressLabel("Exporting " + layerName);
                    // The item text becomes the output name, so nested layers carry their group
                    // prefix, e.g. "Fire 25 : Treatments Flame".
                    ru.ExportToKML(layer, this.folderBrowserDiag.SelectedPath, item.ToString());
                    pf.StepBar();
                }
                // Shown only when every checked layer was exported
                MessageBox.Show("Export Done.", "KMZ Export");
            }
            catch (Exception err)
            {
                System.Diagnostics.Trace.WriteLine(err.Message, "GEarth Export");
                MessageBox.Show(err.GetType().ToString() +
                    " :: " + err.Message, "GEarth Export");
            }

            // Close the progress bar, show the layers as they were and refresh output view
            pf.Close();
            foreach (ILayer layer in wasVisible.Keys)
            {
                layer.Visible = wasVisible[layer];
            }
            view.Refresh();
            this.Close();
        }

        /// <summary>
        /// Helper method for when layer is group layer
        /// </summary>
        private void OnLoadHelper(ILayer pLayer)
        {
            // Only group children are descended into. Non-group layers sitting directly under the
            // fire group are not listed.
            if (pLayer is GroupLayerClass)
            {
                // Cast layer as group layer for iteration of child layers
                ICompositeLayer compositeLayer = (ICompositeLayer)pLayer;

                // Gets name of group layer, only really uses part relating to fire.
                if (pLayer.Name.IndexOf("Fire") >= 0)
                {
                    // This takes "Fire" and the number after it: "Run Fire 25 grids" gives
                    // "Fire 25", and "Fire 100" gives "Fire 100".
                    string groupLayerName = Regex.Match(pLayer.Name, "Fire *[0-9]*").Value; // i.e Fire 25

                    // Recursively call handler for child layers
                    for (int i = 0; i < compositeLayer.Count; i++)
                    {
                        ILayer child = compositeLayer.get_Layer(i);
                        // Check if child is group layer.
                        if (child is GroupLayerClass)
                        {
                            this.OnLoadHelper(child, groupLayerName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Helper method for recursive checking of group layer names.
        /// </summary>
        private void OnLoadHelper(ILayer pLayer, string groupName)
        {
            // Check if sub layer is in fact a group layer
            if (pLayer is GroupLayerClass)
            {
                // Each nested group level appends its name, e.g. "Fire 25" becomes "Fire 25 :
                // Treatments".
                groupName += " : " + pLayer.Name;

                // Cast as group layer to iterate children
                ICompositeLayer compositeLayer = (ICompositeLayer)pLayer;

                for (int i = 0; i < compositeLayer.Count; i++)
                {
                    // Get child layer and recursively check for group for child names
                    ILayer child = compositeLayer.get_Layer(i);
                    this.OnLoadHelper(child, groupName);
                }
                // This return keeps group layers themselves out of the list.
                return;
            }

            // If not group layer, add to checkbox list and store in dictionary object for mapping of checkbox names to layers.
            string checkBoxLayerName = groupName + " " + pLayer.Name;
            this.checkBoxNameLookup[checkBoxLayerName] = pLayer;
            this.checkBoxList.Items.Add(checkBoxLayerName);
        }

        protected override void Dispose(bool disposing)
        {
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
            this.checkBoxList = new System.Windows.Forms.CheckedListBox();
            this.exportButton = new System.Windows.Forms.Button();
            this.folderBrowserDiag = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 26);
            this.label1.TabIndex = 1;
            this.label1.Text = "Exports selected OptFuels output to Google Earth .kmz format.\r\nSelect the layers" +
                " in the list below you want to export.";
            // 
            // checkBoxList
            // 
            this.checkBoxList.CheckOnClick = true;
            this.checkBoxList.FormattingEnabled = true;
            this.checkBoxList.Location = new System.Drawing.Point(15, 48);
            this.checkBoxList.Name = "checkBoxList";
            this.checkBoxList.Size = new System.Drawing.Size(297, 274);
            this.checkBoxList.TabIndex = 2;
            // 
            // exportButton
            // 
            this.exportButton.Location = new System.Drawing.Point(129, 345);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size(75, 23);
            this.exportButton.TabIndex = 3;
            this.exportButton.Text = "Export";
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // WriteGoogleEarthForm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(333, 393);
            this.Controls.Add(this.exportButton);
            this.Controls.Add(this.checkBoxList);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WriteGoogleEarthForm2";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export to KMZ";
            this.Load += new System.EventHandler(this.WriteGoogleEarthForm2_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckedListBox checkBoxList;
        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDiag;
    }
}
