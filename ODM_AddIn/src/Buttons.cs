/*
 * Handles the toolbar commands of an ArcMap add-in. Each button responds to a click by opening one
 * form or starting one external program, and one combo box lists the alternatives. Eight of the
 * sixteen buttons first call ODM_Code.rUtils.CheckInit, and when it returns false they show the
 * same message asking the user to pick the analysis area, so the select-analysis-area button is
 * normally run first. The combo box reads the "analysisArea" setting through ConfigSettings to
 * find alternative folders, and it writes the chosen folder name to "currentAlternative". Modal
 * forms are disposed once ShowDialog returns, while the save, sediment-by-arrival and help windows
 * are shown non-modally and left open.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;
using Button = ESRI.ArcGIS.Desktop.AddIns.Button;
using ComboBox = ESRI.ArcGIS.Desktop.AddIns.ComboBox;
namespace ODM_AddIn
{
   # region Save
    public class SaveButton : Button
    {
       
        ODM_Code.rUtils ru;
        public SaveButton()
        {
            //  -------------------- SaveButton constructor commands -------------------------------------  //
            ru = new ODM_Code.rUtils();          //init a new instance of my rUtils
        }

        protected override void OnClick()
        {
            // The form gets the focus map as it stands at click time, and Show returns at once, so
            // the window stays open beside the map without blocking ArcMap.
            esriUtil.Forms.RasterAnalysis.frmSaveRaster form = new esriUtil.Forms.RasterAnalysis.frmSaveRaster(ArcMap.Document.FocusMap);
            form.StartPosition = FormStartPosition.CenterScreen;
            form.Show();
        }

        protected override void OnUpdate()
        {
        }
    }
    #endregion Save

    #region Set Decision Variables
    public class SetDecisionVariablesButton : Button
    {
        public SetDecisionVariablesButton()
        {
            
        }

        protected override void OnClick()
        {
            // When CheckInit returns false, no form is created and only the message box in the
            // else branch appears.
            if (ODM_Code.rUtils.CheckInit())
            {
                IMxDocument pmxd = ArcMap.Application.Document as IMxDocument;
                // The form is built with the current map document, so it works against whatever
                // map is open when the button is clicked.
                ODM_Code.Forms.SetDecisionVariablesForm frm = new ODM_Code.Forms.SetDecisionVariablesForm(pmxd);
                frm.Activate();
                frm.BringToFront();
                frm.ShowDialog();
                // A form shown with ShowDialog is not disposed when the user closes it, so Dispose
                // is called here to release its window handle and controls.
                frm.Dispose();
            }
            else
            {
                MessageBox.Show("Please first select the analysis area by clicking the \"Select Analysis Area\" button.",
                    "Missing Analysis Area Parameter");
            }
        }

        protected override void OnUpdate()
        {
        }
    }
    #endregion Set Decision Variables

    #region Comparison
    public class ComparisonButton : Button
    {
        public ComparisonButton()
        {

        }

        protected override void OnClick()
        {
            if (ODM_Code.rUtils.CheckInit())
            {
                // The document is fetched through ArcMap.Application on each click instead of
                // being cached, so a newly opened document is picked up.
                IMxDocument pmxd = ArcMap.Application.Document as IMxDocument;
                ODM_Code.Forms.ComparisonForm frm = new ODM_Code.Forms.ComparisonForm(pmxd);
                frm.ShowDialog();
                frm.Activate();
                frm.BringToFront();
                frm.Dispose();
            }
            else
            {
                MessageBox.Show("Please first select the analysis area by clicking the \"Select Analysis Area\" button.",
                    "Missing Analysis Area Parameter");
            }
        }

        protected override void OnUpdate()
        {
        }
    }
    #endregion Comparison

    #region Constraints
    public class ConstraintsButton : Button
    {
        public ConstraintsButton()
        {
            
        }

        /// <summary>
        /// This button has no CheckInit gate, so the constraints form opens even before an analysis
        /// area has been chosen.
        /// </summary>
        protected override void OnClick()
        {
            //  -------------------- Constraints Button -------------------------------------- //
            //       Launch Constraints form    
            ODM_Code.Forms.ConstraintsForm cForm = new ODM_Code.Forms.ConstraintsForm();
            cForm.Activate();
            cForm.ShowDialog();
            cForm.BringToFront();
            cForm.Dispose();
        }

        protected override void OnUpdate()
        {
        }
    }
    #endregion Constraints

    #region Change Analysis Area
    public class SelectAnalysisAreaButton : Button
    {
        ODM_Code.rUtils ru;         //declare my utility object
        public SelectAnalysisAreaButton()
        {
            //  -------------------- Zone Select button constructor commands -------------------------------------  //
            ru = new ODM_Code.rUtils();
            // Reading the property forces ArcMap.Application to look up the application hook
            // through AddInStartupObject.GetHook and cache it, so the hook is in place before the
            // first click.
            _ = ArcMap.Application.Document;
        }

        protected override void OnClick()
        {
      
            // The later calls go through pmxd, so clearing, refreshing and the contents update all
            // act on the same document.
            IMxDocument pmxd = ArcMap.Application.Document as IMxDocument;

            // Clear current view if needed
            if (ArcMap.Document.FocusMap.LayerCount > 0 && MessageBox.Show("Clear current map?", "Select Analysis Area", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Runs only when the map already has layers and the user answers Yes; an empty map
                // skips the prompt entirely.
                pmxd.FocusMap.ClearLayers();

            }
            // Refresh and ContentsChanged run whether or not layers were cleared, so both the
            // drawing and the table of contents reflect the current layer list before the
            // selection form opens.
            pmxd.ActiveView.Refresh();
            pmxd.ActiveView.ContentsChanged();
          
            // The form is modal, so the analysis area chosen in it is settled before resetControl
            // runs.
            ODM_Code.Forms.SelectAnalysisAreaForm saaf = new ODM_Code.Forms.SelectAnalysisAreaForm();
            saaf.ShowDialog();
            saaf.Activate();
            saaf.BringToFront();
            saaf.Dispose();
            // This resets the active tool after the form closes, so a tool left latched by the
            // selection step does not stay active.
            resetControl();

        }

        protected override void OnUpdate()
        {
        }
        /// <summary>
        /// Looks up the stock ArcMap select tool by its ProgID in the application's command bars
        /// and makes it the current tool. If Find returns null, the current tool is left unchanged.
        /// </summary>
        protected void resetControl()
        {//The globe, select and pan tools both latch upon use because the task makes use of a select feature task (which holds up the control I think) and others hold it also.
            //To get around the lock up I simply reset the tool in control to the SelectTool via ArcGIS code

            ICommandBars pCommandBars = ArcMap.Application.Document.CommandBars;
            UID pUID = new ESRI.ArcGIS.esriSystem.UIDClass();
            pUID.Value = "esriArcMapUI.SelectTool";
            ICommandItem pCommandItem = pCommandBars.Find(pUID, false, false);
            if (null != pCommandItem)
                ArcMap.Application.CurrentTool = pCommandItem;
        }
    }
    #endregion Change Analysis Area

   

    #region AlternativeSelectBox
    /// <summary>
    /// Input folder combobox
    /// </summary>
    public class AlternativeSelectBox : ComboBox
    {

        public AlternativeSelectBox()
        {
            //  -------------------- Alternative combobox constructor commands -------------------------------------  //

        }

        /// <summary>
        /// The folder whose subdirectories were last listed; it is rebuilt each time the analysis
        /// area changes.
        /// </summary>
        private string inputPath;
        /// <summary>
        /// The analysis area that the current item list was built for, and it decides whether
        /// OnUpdate needs to rebuild the list.
        /// </summary>
        string currZone = "";
        /// <summary>
        /// The add-in framework calls this repeatedly, so the comparison with currZone keeps the
        /// directory scan from running on every call. The list is rebuilt only when CheckInit
        /// passes and the stored analysis area differs from the one last loaded.
        /// </summary>
        protected override void OnUpdate()

        {

            if (ODM_Code.rUtils.CheckInit() && !currZone.Equals(ConfigSettings.ReadSetting("analysisArea")))
            {
                // The old items are removed first, so alternatives from a previous analysis area
                // never mix with the new ones.
                this.Clear();
                // currZone is updated before the existence check, so a missing input folder is not
                // rescanned until the analysis area changes again.
                currZone = ConfigSettings.ReadSetting("analysisArea");
                inputPath = "C:\\magfire\\" + ConfigSettings.ReadSetting("analysisArea") + "\\input";
                // If the input folder does not exist, the combo box stays empty.
                if (System.IO.Directory.Exists(inputPath))
                {
                    //Add the directories (alternatives) to the combo box
                    string[] alternatives = System.IO.Directory.GetDirectories(inputPath);
                    foreach (string option in alternatives)
                    {
                        // GetDirectories returns full paths, so only the last segment (split at
                        // backslashes or slashes) is shown; C:\magfire\Zone1\input\S01 yields "S01".
                        string[] parts = option.Split(new[] { '\\', '/' });
                        var x = parts.Length;
                        string lastpart = parts[x - 1];
                        // Only folders whose name starts with a capital S are offered; for
                        // example, S01 is listed, while Base and s02 are skipped.
                        if (lastpart.StartsWith("S")) { this.Add(lastpart); }
                    }

                }
               
            }
        }

        /// <summary>
        /// The cookie identifies the item that the user picked. Its caption, which is the bare
        /// folder name added in OnUpdate, becomes the "currentAlternative" setting that other parts
        /// of the add-in can read.
        /// </summary>
        protected override void OnSelChange(int cookie)
        {

            try
            {
                Item _selectedItem = this.GetItem(cookie);

                string v = _selectedItem.Caption;
                ConfigSettings.WriteSetting("currentAlternative", v);
            }
            catch (Exception ex)
            {
                // A failed lookup or settings write is only traced, so the user sees no error and
                // the previous "currentAlternative" value remains.
                Trace.WriteLine(ex.Message, "AlternativeSelectBox OnSelChange");
            }


        }



    }
    #endregion AlternativeSelectBox
     
    #region Launch Scenario
    /// <summary>
    /// Launch Model button
    /// </summary>
    public class LaunchScenarioButton :Button
    {
        public LaunchScenarioButton()
        {
            //  -------------------- LaunchScenario constructor commands -------------------------------------  //
           

        }

        protected override void OnClick()
        {
            //  -------------------- LaunchScenario button click commands -------------------------------------  //
            if (ODM_Code.rUtils.CheckInit())
            {

                // The external program is started without waiting for it and without checking its
                // exit code; the button returns as soon as the process launches.
                System.Diagnostics.Process.Start("C:\\magfire\\main\\quickstart.exe");
            }
            else
            {
                MessageBox.Show("Please first select the analysis area by clicking the \"Select Analysis Area\" button.",
                    "Missing Analysis Area Parameter");
            }
        }

        protected override void OnUpdate()
        {
        }
    }
    #endregion Launch Scenario







    #region Alternative Setup
    public class AlternativeSetupButton : Button
    {
        public AlternativeSetupButton()
        {
            
        }

        protected override void OnClick()
        {
            if (ODM_Code.rUtils.CheckInit())
            {
                // This form is built without the map document, unlike the decision-variable and
                // comparison forms.
                ODM_Code.Forms.AlternativeSetupForm frm = new ODM_Code.Forms.AlternativeSetupForm();
                frm.Activate();
                frm.ShowDialog();
                frm.BringToFront();
                frm.Dispose();
                
            }
            else
            {
                MessageBox.Show("Please first select the analysis area by clicking the \"Select Analysis Area\" button.",
                    "Missing Analysis Area Parameter");
            }

        }

        protected override void OnUpdate()
        {
        }
    }
    #endregion Alternative Setup

    #region Write Google Earth
    public class WriteGoogleEarthButton : Button
    {
        public WriteGoogleEarthButton()
        {

        }

        protected override void OnClick()
        {
            IMxDocument pmxd = ArcMap.Application.Document as IMxDocument;
            // This button has no CheckInit gate, so the export form can be opened before an
            // analysis area is chosen.
            ODM_Code.Forms.WriteGoogleEarthForm2 frm = new ODM_Code.Forms.WriteGoogleEarthForm2(pmxd);
            frm.ShowDialog();
            frm.Activate();
            frm.BringToFront();
            frm.Dispose();
        }

        protected override void OnUpdate()
        {
        }
    }
    #endregion Write Google Earth

    #region Analysis Outline
    public class dbgAnalysisOutlineButton : Button
    {
        public dbgAnalysisOutlineButton()
        {

        }

        protected override void OnClick()
        {
            // The outline layer is added to whichever data frame has focus.
            IMap map = ArcMap.Document.FocusMap;
            string addinFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // The layer package is expected in a res folder beside the add-in assembly, so its
            // location follows wherever the add-in is deployed.
            string layerPath = addinFolder + "\\res\\AnalysisAreasHollow.lpk";
            ILayerFile layerFile = new LayerFileClass();
            layerFile.Open(layerPath);
            ILayer layer = layerFile.Layer;
            // When the layer file yields no layer, nothing is added and the click has no visible
            // effect.
            if (layer != null)
            {
                // The cast requires the layer to implement ILegendInfo. Hiding legend group 0
                // keeps the outline's symbol entries from showing under the layer in the table of
                // contents.
                ILegendInfo legendInfo = (ILegendInfo)layer;
                legendInfo.get_LegendGroup(0).Visible = false;
                map.AddLayer(layer);
            }
        }

        protected override void OnUpdate()
        {
        }
    }
    #endregion Analysis Outline

    #region Ascii Dump
    public class AsciiDump : Button
    {
        public AsciiDump()
        {

        }

        protected override void OnClick()
        {
            // Any exception from building or showing the form is reported in a message box instead
            // of escaping into ArcMap.
            try
            {
                ODM_Code.Forms.AsciiDumpForm frm = new ODM_Code.Forms.AsciiDumpForm();
                frm.ShowDialog();
                frm.Activate();
                frm.BringToFront();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "AsciiDump Error");
            }
        }

        protected override void OnUpdate()
        {
        }
    }
    #endregion Ascii Dump

    #region Scenario Report
    public class ScenarioReportButton : Button
    {
        public ScenarioReportButton()
        {

        }

        protected override void OnClick()
        {
            if (ODM_Code.rUtils.CheckInit())
            {
                ODM_Code.Forms.ScenarioMetaForm frm = new ODM_Code.Forms.ScenarioMetaForm();
                frm.ShowDialog();
                frm.Activate();
                frm.BringToFront();
                frm.Dispose();
            }
            else
            {
                MessageBox.Show("Please first select the analysis area by clicking the \"Select Analysis Area\" button.",
                    "Missing Analysis Area Parameter");
            }
        }

        protected override void OnUpdate()
        {
        }
    }
    #endregion Scenario Report

    #region Sediment By Arrival
    public class SedByArrivalButton : Button
    {
        public SedByArrivalButton()
        {

        }

        protected override void OnClick()
        {
            // A new raster utility is created on each click and handed to the form together with
            // the focus map; the form is shown non-modally and is not disposed here.
            esriUtil.rasterUtil rsUtil = new esriUtil.rasterUtil();
            IMxDocument pmxd = ArcMap.Document;
            IMap map = pmxd.FocusMap;
            esriUtil.Forms.OptFuels.frmSummarizeGraphSedimentByArivalTime frm = new esriUtil.Forms.OptFuels.frmSummarizeGraphSedimentByArivalTime(map, rsUtil);
            frm.Show();
        }

        protected override void OnUpdate()
        {
        }
    }
    #endregion Sediment By Arrival

    #region Flammap
    public class FlammapButton : Button
    {
        public FlammapButton()
        {

        }

        protected override void OnClick()
        {
            if (ODM_Code.rUtils.CheckInit())
            {
                ODM_Code.Forms.FlammapForm frm = new ODM_Code.Forms.FlammapForm();
                frm.Activate();
                frm.ShowDialog();
                frm.BringToFront();
                frm.Dispose();
            }
            else
            {
                MessageBox.Show("Please first select the analysis area by clicking the \"Select Analysis Area\" button.",
                    "Missing Analysis Area Parameter");
            }
        }

        protected override void OnUpdate()
        {
        }
    }
    #endregion Flammap

    #region Add OptFuels Data
    public class AddOptFuelsDataButton : Button
    {
        public AddOptFuelsDataButton()
        {

        }

        protected override void OnClick()
        {
            if (ODM_Code.rUtils.CheckInit())
            {
                IMxDocument pmxd = ArcMap.Application.Document as IMxDocument;
                ODM_Code.Forms.AddOptFuelsDataForm2 frm = new ODM_Code.Forms.AddOptFuelsDataForm2(pmxd);
                frm.ShowDialog();
                frm.Activate();
                frm.BringToFront();
                frm.Dispose();
            }
            else
            {
                MessageBox.Show("Please first select the analysis area by clicking the \"Select Analysis Area\" button.",
                    "Missing Analysis Area Parameter");
            }
        }

        protected override void OnUpdate()
        {
        }
    }
    #endregion Add OptFuels Data

    #region Help
    public class HelpButton : Button
    {
        /// <summary>
        /// Holds the most recent About form; each click replaces it with a new non-modal form, so
        /// repeated clicks can leave several windows open.
        /// </summary>
        ODM_Code.Forms.AboutForm af;
        public HelpButton()
        {

        }

        protected override void OnClick()
        {
            af = new ODM_Code.Forms.AboutForm();
            af.Show();
            af.BringToFront();
        }

        protected override void OnUpdate()
        {
        }
    }
    #endregion Help

    #region Create Baselayers
    public class CreateBaselayersButton : Button
    {
        public CreateBaselayersButton()
        {

        }

        protected override void OnClick()
        {
            if (ODM_Code.rUtils.CheckInit())
            {
                IMxDocument pmxd = ArcMap.Application.Document as IMxDocument;
                // The form receives the map document, so it can work with the open map, and it is
                // available only after CheckInit passes.
                ODM_Code.Forms.CreateBasemapForm frm = new ODM_Code.Forms.CreateBasemapForm(pmxd);
                frm.ShowDialog();
                frm.Activate();
                frm.BringToFront();
                frm.Dispose();
            }
            else
            {
                MessageBox.Show("Please first select the analysis area by clicking the \"Select Analysis Area\" button.",
                    "Missing Analysis Area Parameter");
            }
        }

        protected override void OnUpdate()
        {
        }
    }
    #endregion Create Baselayers
   
}
