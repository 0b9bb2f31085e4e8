/*
 * Lets the user match six base inputs to layers of the focus map, then runs CreateBasemapCode on
 * them. Load walks every top-level layer and descends through group layers, recording each leaf
 * layer by name. Feature layers go into the mask and treatment lists, and every other leaf goes
 * into the four raster lists. Run turns each choice into a LayerData holding the full path and the
 * dataset name, stored in layerInfoDict under a fixed key. It then calls LoadAllTheLayers and
 * ProcessData, in that order, writing into the input folder fixed at construction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ODM_Code.Code;

namespace ODM_Code.Forms
{
    /// <summary>
    /// Picks the mask and treatment layers and the aspect, elevation, slope and treatgrid rasters
    /// among the focus map's layers, and has CreateBasemapCode write the area's base layers into
    /// its input folder.
    /// </summary>
    public class CreateBasemapForm : Form
    {
        private IMxDocument doc;
        /// <summary>
        /// Keyed by layer name, so when two leaf layers share a name, only the last one found is
        /// kept, though the name is listed once for each.
        /// </summary>
        private Dictionary<string, ILayer> layersByName = new Dictionary<string, ILayer>();
        string inputPath = "C:\\magfire\\" + ConfigSettings.ReadSetting("analysisArea") + "\\input";

        public CreateBasemapForm(IMxDocument doc)
        {
            InitializeComponent();
            this.doc = doc;
        }

        private void CreateBasemapForm_Load(object sender, EventArgs e)
        {
            for (int i = 0; i < doc.FocusMap.LayerCount; i++)
            {
                AddLayerChoices(doc.FocusMap.get_Layer(i));
            }
        }

        /// <summary>
        /// Offers feature layers as mask and treatment layers and raster layers as rasters, those
        /// inside group layers too.
        /// </summary>
        private void AddLayerChoices(ILayer layer)
        {
            ICompositeLayer group = layer as ICompositeLayer;
            if (group != null)
            {
                for (int i = 0; i < group.Count; i++)
                {
                    AddLayerChoices(group.get_Layer(i));
                }
                return;
            }
            // Indexer assignment rather than Add, so a repeated name overwrites the earlier entry
            // instead of throwing.
            layersByName[layer.Name] = layer;
            // Any leaf that is not a feature layer is offered as a raster choice, whatever its
            // actual kind.
            ComboBox[] boxes = layer is IFeatureLayer
                ? new[] { maskComboBox, treatComboBox }
                : new[] { aspectComboBox, elevationComboBox, slopeComboBox, treatgridComboBox };
            foreach (ComboBox box in boxes)
            {
                box.Items.Add(layer.Name);
            }
        }

        private void runButton_Click(object sender, EventArgs e)
        {
            ComboBox[] boxes = { maskComboBox, treatComboBox, aspectComboBox, elevationComboBox, slopeComboBox, treatgridComboBox };
            // keys[i] belongs to boxes[i], so the two arrays must stay in the same order.
            string[] keys = { "maskLayer", "treatLayer", "aspect", "elevation", "slope", "treatgrid" };
            CreateBasemapCode code = new CreateBasemapCode(inputPath);
            for (int i = 0; i < boxes.Length; i++)
            {
                // Returns at the first empty choice; entries already stored in this code object
                // are dropped along with it.
                if (boxes[i].SelectedItem == null)
                {
                    MessageBox.Show("Please choose a layer for each entry.", "Create Base Layers");
                    return;
                }
                // A shapefile's dataset name has no extension; a raster file's name keeps it.
                IDataset data = (IDataset)layersByName[boxes[i].SelectedItem.ToString()];
                // Example: a feature layer whose dataset is roads, in workspace C:\data, gives
                // C:\data\roads.shp; a raster named dem.tif in the same workspace gives
                // C:\data\dem.tif.
                string fullPath = data.Workspace.PathName + "\\" + data.Name + (data is IFeatureLayer ? ".shp" : "");
                code.layerInfoDict[keys[i]] = new CreateBasemapCode.LayerData(fullPath, data.Name);
            }
            code.LoadAllTheLayers();
            code.ProcessData();

            MessageBox.Show("Base layers written to " + inputPath, "Create Base Layers");
            this.Close();
        }

        private ComboBox maskComboBox;
        private ComboBox treatComboBox;
        private ComboBox aspectComboBox;
        private ComboBox elevationComboBox;
        private ComboBox slopeComboBox;
        private ComboBox treatgridComboBox;
        private Button runButton;

        private void InitializeComponent()
        {
            this.maskComboBox = new System.Windows.Forms.ComboBox();
            this.treatComboBox = new System.Windows.Forms.ComboBox();
            this.aspectComboBox = new System.Windows.Forms.ComboBox();
            this.elevationComboBox = new System.Windows.Forms.ComboBox();
            this.slopeComboBox = new System.Windows.Forms.ComboBox();
            this.treatgridComboBox = new System.Windows.Forms.ComboBox();
            this.runButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // one labelled layer choice per row
            // 
            ComboBox[] boxes = { maskComboBox, treatComboBox, aspectComboBox, elevationComboBox, slopeComboBox, treatgridComboBox };
            string[] names = { "maskComboBox", "treatComboBox", "aspectComboBox", "elevationComboBox", "slopeComboBox", "treatgridComboBox" };
            string[] captions = { "Mask layer:", "Treatment layer:", "Aspect raster:", "Elevation raster:", "Slope raster:", "Treatgrid raster:" };
            for (int i = 0; i < boxes.Length; i++)
            {
                Label label = new System.Windows.Forms.Label();
                label.AutoSize = true;
                label.Location = new System.Drawing.Point(12, 15 + 27 * i);
                label.Text = captions[i];
                boxes[i].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                boxes[i].Location = new System.Drawing.Point(110, 12 + 27 * i);
                boxes[i].Name = names[i];
                boxes[i].Size = new System.Drawing.Size(200, 21);
                boxes[i].TabIndex = i;
                this.Controls.Add(label);
                this.Controls.Add(boxes[i]);
            }
            // 
            // runButton
            // 
            this.runButton.Location = new System.Drawing.Point(235, 180);
            this.runButton.Name = "runButton";
            this.runButton.Size = new System.Drawing.Size(75, 23);
            this.runButton.TabIndex = 6;
            this.runButton.Text = "Run";
            this.runButton.Click += new System.EventHandler(this.runButton_Click);
            // 
            // CreateBasemapForm
            // 
            this.ClientSize = new System.Drawing.Size(322, 215);
            this.Controls.Add(this.runButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateBasemapForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Create Base Layers";
            this.Load += new System.EventHandler(this.CreateBasemapForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
