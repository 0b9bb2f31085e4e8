/*
 * On load, fills the two lists with the treatment names and periods from the chosen area's input
 * folder. It then finds the focus-map layer for the area's treatment shapefile, adding the
 * shapefile to the map and searching again if no layer is found. Set sends that layer's treatment
 * units, all of them or only the selected ones, to IntPrjIdLookup with the chosen treatment and
 * period, and writes the resulting ids to the current alternative's _dv.txt. The layer found at
 * load is kept for every later click.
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
    /// Sets a treatment and period on the treatment units selected in the area's treatment layer:
    /// their project ids are merged into the current alternative's _dv.txt.
    /// </summary>
    public class SetDecisionVariablesForm : Form
    {
        private IMxDocument doc;
        private SetDecisionVariablesCode code;
        private IFeatureLayer treatLayer;
        /// <summary>
        /// Built once, when the form is created; area "a" gives C:\magfire\a\input.
        /// </summary>
        string inputPath = "C:\\magfire\\" + ConfigSettings.ReadSetting("analysisArea") + "\\input";

        public SetDecisionVariablesForm(IMxDocument doc)
        {
            InitializeComponent();
            this.doc = doc;
            code = new SetDecisionVariablesCode(doc);
        }

        private void SetDecisionVariablesForm_Load(object sender, EventArgs e)
        {
            // GetTreatments also fills the name lookup that IntPrjIdLookup needs.
            foreach (string treatment in code.GetTreatments(inputPath))
            {
                treatmentComboBox.Items.Add(treatment);
            }
            foreach (int period in code.GetPeriods(inputPath))
            {
                periodComboBox.Items.Add(period);
            }

            string treatPath = code.GetTreatFilePath(inputPath);
            treatLayer = FindLayer(treatPath);
            if (treatLayer == null)
            {
                // If the second search also misses, treatLayer stays null for later clicks.
                new rUtils().AddShapefileToMap(doc.ActiveView, treatPath);
                treatLayer = FindLayer(treatPath);
            }
            treatLayerLabel.Text = "Treatment layer: " + treatPath;
        }

        /// <summary>
        /// The focus map's feature layer whose data is the given shapefile, or null.
        /// </summary>
        private IFeatureLayer FindLayer(string shapefilePath)
        {
            // Only top-level layers are searched, so a layer inside a group layer is not found.
            for (int i = 0; i < doc.FocusMap.LayerCount; i++)
            {
                IDataset data = doc.FocusMap.get_Layer(i) as IDataset;
                // The is test also fails for a layer that isn't a dataset (data null), so
                // Workspace is never read on null. For example, workspace C:\magfire\a\input and
                // name treat give C:\magfire\a\input\treat.shp.
                if (data is IFeatureLayer && SamePath(data.Workspace.PathName + "\\" + data.Name + ".shp", shapefilePath))
                {
                    return (IFeatureLayer)data;
                }
            }
            return null;
        }

        private static bool SamePath(string a, string b)
        {
            // Slash direction and case are ignored, so "C:/Magfire/a/treat.shp" matches
            // "c:\magfire\a\treat.shp".
            return a.Replace('/', '\\').Equals(b.Replace('/', '\\'), StringComparison.OrdinalIgnoreCase);
        }

        private void setButton_Click(object sender, EventArgs e)
        {
            if (treatmentComboBox.SelectedItem == null || periodComboBox.SelectedItem == null)
            {
                MessageBox.Show("Please choose a treatment and a period.", "Set Decision Variables");
                return;
            }
            List<int> units = code.LookupFeatures(treatLayer, onlySelectedCheckBox.Checked);
            if (units.Count == 0)
            {
                MessageBox.Show("No treatment units are selected in the treatment layer.", "Set Decision Variables");
                return;
            }
            // The cast unboxes the period item, which the load added as an int.
            List<int> ids = code.IntPrjIdLookup(inputPath, units, treatmentComboBox.SelectedItem.ToString(), (int)periodComboBox.SelectedItem);
            // The alternative is read on each click, so alternative alt1 gives
            // ...\input\alt1\_dv.txt.
            string dvPath = inputPath + "\\" + ConfigSettings.ReadSetting("currentAlternative") + "\\_dv.txt";
            // The message reports the number of ids the lookup returned, counted before the write.
            int newIds = ids.Count;
            code.WriteDVFile(dvPath, ids);

            MessageBox.Show(newIds + " project ids written to " + dvPath, "Set Decision Variables");
        }

        private Label label1;
        private Label label2;
        private Label treatLayerLabel;
        private ComboBox treatmentComboBox;
        private ComboBox periodComboBox;
        private CheckBox onlySelectedCheckBox;
        private Button setButton;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.treatLayerLabel = new System.Windows.Forms.Label();
            this.treatmentComboBox = new System.Windows.Forms.ComboBox();
            this.periodComboBox = new System.Windows.Forms.ComboBox();
            this.onlySelectedCheckBox = new System.Windows.Forms.CheckBox();
            this.setButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Treatment:";
            // 
            // treatmentComboBox
            // 
            this.treatmentComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.treatmentComboBox.Location = new System.Drawing.Point(90, 12);
            this.treatmentComboBox.Name = "treatmentComboBox";
            this.treatmentComboBox.Size = new System.Drawing.Size(182, 21);
            this.treatmentComboBox.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Text = "Period:";
            // 
            // periodComboBox
            // 
            this.periodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.periodComboBox.Location = new System.Drawing.Point(90, 39);
            this.periodComboBox.Name = "periodComboBox";
            this.periodComboBox.Size = new System.Drawing.Size(182, 21);
            this.periodComboBox.TabIndex = 1;
            // 
            // treatLayerLabel
            // 
            this.treatLayerLabel.Location = new System.Drawing.Point(12, 68);
            this.treatLayerLabel.Name = "treatLayerLabel";
            this.treatLayerLabel.Size = new System.Drawing.Size(260, 30);
            // 
            // onlySelectedCheckBox
            // 
            this.onlySelectedCheckBox.AutoSize = true;
            this.onlySelectedCheckBox.Checked = true;
            this.onlySelectedCheckBox.Location = new System.Drawing.Point(15, 102);
            this.onlySelectedCheckBox.Name = "onlySelectedCheckBox";
            this.onlySelectedCheckBox.TabIndex = 2;
            this.onlySelectedCheckBox.Text = "Only selected units";
            // 
            // setButton
            // 
            this.setButton.Location = new System.Drawing.Point(197, 130);
            this.setButton.Name = "setButton";
            this.setButton.Size = new System.Drawing.Size(75, 23);
            this.setButton.TabIndex = 3;
            this.setButton.Text = "Set";
            this.setButton.Click += new System.EventHandler(this.setButton_Click);
            // 
            // SetDecisionVariablesForm
            // 
            this.ClientSize = new System.Drawing.Size(284, 165);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.treatmentComboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.periodComboBox);
            this.Controls.Add(this.treatLayerLabel);
            this.Controls.Add(this.onlySelectedCheckBox);
            this.Controls.Add(this.setButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetDecisionVariablesForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Set Decision Variables";
            this.Load += new System.EventHandler(this.SetDecisionVariablesForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
