// Stand-in for ArcMap's select tool: a dialog listing a feature layer's rows; OK makes the checked
// rows the layer's selection set.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;

namespace ArcMapStandIn
{
    /// <summary>
    /// ArcMap selects by clicking or dragging over features in the map display; this dialog picks
    /// them by row instead, and no shape is drawn or hit-tested.
    /// </summary>
    public class SelectFeaturesForm : Form
    {
        private readonly IFeatureLayer layer;

        public SelectFeaturesForm(IFeatureLayer layer)
        {
            this.layer = layer;
            Text = "Select Features - " + layer.Name;
            Size = new Size(600, 400);
            StartPosition = FormStartPosition.CenterParent;

            Rows = new ListView { Dock = DockStyle.Fill, View = View.Details, CheckBoxes = true, FullRowSelect = true };
            IFields fields = layer.FeatureClass.Fields;
            List<int> columns = Enumerable.Range(0, fields.FieldCount).Where(i => i != fields.FindField("Shape")).ToList();
            foreach (int i in columns)
                Rows.Columns.Add(fields.get_Field(i).Name, 100);
            IFeatureCursor cursor = layer.FeatureClass.Search(null, false);
            for (IFeature feature = cursor.NextFeature(); feature != null; feature = cursor.NextFeature())
            {
                ListViewItem item = new ListViewItem(columns.Select(i => string.Concat(feature.get_Value(i))).ToArray()) { Tag = feature };
                Rows.Items.Add(item);
            }

            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            ok.Click += (s, e) => Apply();
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(Rows);
            Controls.Add(buttons);
        }

        /// <summary>One row per feature, its Tag the IFeature; check rows to select them.</summary>
        public ListView Rows { get; private set; }

        /// <summary>Makes the checked rows the layer's selection set, as OK does.</summary>
        public void Apply()
        {
            IFeatureSelection selection = (IFeatureSelection)layer;
            selection.Clear();
            foreach (ListViewItem item in Rows.Items.Cast<ListViewItem>().Where(i => i.Checked))
                selection.Add((IFeature)item.Tag);
        }
    }
}
