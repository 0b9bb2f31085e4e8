// Stand-in for esriUtil's forms. frmSaveRaster saves a raster layer of the map to a folder, name
// and format. frmSummarizeGraphSedimentByArivalTime stands in for a whole sediment model that is
// not rebuilt here: it opens listing the map's layers and says what it stands in for.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Geodatabase;

namespace esriUtil.Forms
{
    internal static class MapLayers
    {
        /// <summary>
        /// The map's layers, those inside group layers included, top to bottom, each keyed by its
        /// name with its groups' names before it, as "Group > Layer".
        /// </summary>
        internal static IEnumerable<KeyValuePair<string, ILayer>> All(IMap map)
        {
            for (int i = 0; i < map.LayerCount; i++)
                foreach (KeyValuePair<string, ILayer> layer in WithChildren(map.get_Layer(i), ""))
                    yield return layer;
        }

        private static IEnumerable<KeyValuePair<string, ILayer>> WithChildren(ILayer layer, string groups)
        {
            string path = groups + layer.Name;
            yield return new KeyValuePair<string, ILayer>(path, layer);
            ICompositeLayer group = layer as ICompositeLayer;
            if (group != null)
                for (int i = 0; i < group.Count; i++)
                    foreach (KeyValuePair<string, ILayer> child in WithChildren(group.get_Layer(i), path + " > "))
                        yield return child;
        }
    }
}

namespace esriUtil.Forms.RasterAnalysis
{
    public class frmSaveRaster : Form
    {
        private readonly List<IRasterLayer> layers = new List<IRasterLayer>();
        private readonly ComboBox cmbRaster = new ComboBox { Name = "cmbRaster", DropDownStyle = ComboBoxStyle.DropDownList, Left = 110, Top = 12, Width = 220, DropDownWidth = 400 };
        private readonly TextBox txtFolder = new TextBox { Name = "txtFolder", Left = 110, Top = 42, Width = 190 };
        private readonly TextBox txtName = new TextBox { Name = "txtName", Left = 110, Top = 72, Width = 220 };
        private readonly ComboBox cmbType = new ComboBox { Name = "cmbType", DropDownStyle = ComboBoxStyle.DropDownList, Left = 110, Top = 102, Width = 220 };

        public frmSaveRaster(IMap map)
        {
            Text = "Save Raster";
            ClientSize = new System.Drawing.Size(345, 170);
            // Every raster layer, named with its groups: names repeat from one group to the next.
            foreach (KeyValuePair<string, ILayer> layer in MapLayers.All(map))
            {
                IRasterLayer rasterLayer = layer.Value as IRasterLayer;
                if (rasterLayer != null && rasterLayer.Raster != null)
                {
                    layers.Add(rasterLayer);
                    cmbRaster.Items.Add(layer.Key);
                }
            }
            cmbType.Items.AddRange(Enum.GetNames(typeof(rasterUtil.rasterType)));
            cmbType.SelectedIndex = 0;
            Button btnBrowse = new Button { Name = "btnBrowse", Text = "...", Left = 305, Top = 41, Width = 25 };
            btnBrowse.Click += (s, e) =>
            {
                FolderBrowserDialog dialog = new FolderBrowserDialog();
                if (dialog.ShowDialog() == DialogResult.OK)
                    txtFolder.Text = dialog.SelectedPath;
            };
            Button btnSave = new Button { Name = "btnSave", Text = "Save", Left = 255, Top = 135 };
            btnSave.Click += btnSave_Click;
            Controls.AddRange(new Control[] {
                new Label { Text = "Raster", Left = 10, Top = 15 }, cmbRaster,
                new Label { Text = "Output folder", Left = 10, Top = 45 }, txtFolder, btnBrowse,
                new Label { Text = "Name", Left = 10, Top = 75 }, txtName,
                new Label { Text = "Format", Left = 10, Top = 105 }, cmbType, btnSave });
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (cmbRaster.SelectedItem == null || txtFolder.Text == "" || txtName.Text == "")
            {
                MessageBox.Show("Choose a raster, an output folder and a name.", "Save Raster");
                return;
            }
            IWorkspace workspace = new RasterWorkspaceFactoryClass().OpenFromFile(txtFolder.Text, 0);
            rasterUtil.rasterType type = (rasterUtil.rasterType)Enum.Parse(typeof(rasterUtil.rasterType), (string)cmbType.SelectedItem);
            new rasterUtil().saveRasterToDataset(layers[cmbRaster.SelectedIndex].Raster, txtName.Text, workspace, type);
            MessageBox.Show("Raster saved.", "Save Raster");
            Close();
        }
    }
}

namespace esriUtil.Forms.OptFuels
{
    public class frmSummarizeGraphSedimentByArivalTime : Form
    {
        public frmSummarizeGraphSedimentByArivalTime(IMap map, rasterUtil rsUtil)
        {
            Text = "Summarize Sediment by Arrival Time";
            ClientSize = new System.Drawing.Size(360, 260);
            ListBox lstLayers = new ListBox { Name = "lstLayers", Left = 10, Top = 60, Width = 340, Height = 190 };
            foreach (KeyValuePair<string, ILayer> layer in MapLayers.All(map))
                lstLayers.Items.Add(layer.Value.Name);
            Controls.Add(new Label { Left = 10, Top = 10, Width = 340, Height = 45, Text = "Stand-in for esriUtil's sediment-by-arrival-time tool, a sediment model that is not part of this build. Layers of the map:" });
            Controls.Add(lstLayers);
        }
    }
}
