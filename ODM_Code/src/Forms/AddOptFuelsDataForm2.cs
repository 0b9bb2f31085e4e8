/*
 * A dialog that loads one alternative's fire-simulation results into the ArcMap focus map as
 * raster layers. On Load it lists the alternatives found under inputPath. Choosing an alternative
 * runs setCheckboxes, which enables only the fires, periods and output types that the
 * alternative's results folder supports. The Add Layers handler validates the choices and resolves
 * the iteration. For each checked fire it then builds or reuses GeoTIFFs from the results text
 * files and files them, hidden, into a "No Action" group and a "Treatment (iteration)" group under
 * one group layer per fire. After that it optionally adds the treatment period and regime rasters,
 * ignition shapefiles and an analysis-area layer, and then closes. The ru and eru helpers, the map
 * and the view are shared by every step and are set only by the constructors that take an
 * IMxDocument.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.DataSourcesRaster;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Drawing.Drawing2D;
using System.Drawing;
using esriUtil;

namespace ODM_Code.Forms{
    /// <summary>
    /// Description of AddOptFuelsDataForm.
    /// </summary>
    public class AddOptFuelsDataForm2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Helper used for alternative lists, iteration checks, bounds lookups, raster building and
        /// layer preparation; null unless a document constructor ran.
        /// </summary>
        private rUtils ru;
        /// <summary>
        /// Passed into ru.AddDataFormMakeRaster and used directly to open rasters already cached in
        /// the gis folder.
        /// </summary>
        private rasterUtil eru;
        /// <summary>
        /// Focus map that every layer is added to or removed from; group lookups and duplicate
        /// checks scan only its top-level layers.
        /// </summary>
        private IMap map;
        /// <summary>
        /// Refreshed after clearing and again at the end so the table of contents shows the new
        /// layers.
        /// </summary>
        private IActiveView view;
        /// <summary>
        /// When true, Load writes the currentAlternative setting into the combo box and applies
        /// setCheckboxes to it; both document constructors set it.
        /// </summary>
        private bool preSelectBool;
        /// <summary>
        /// Disposed in Dispose only when not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox1;
        /// <summary>
        /// Master box whose CheckedChanged handler copies its state to the four no-action output
        /// boxes.
        /// </summary>
        private System.Windows.Forms.CheckBox checkNA;
        private System.Windows.Forms.CheckBox checkNaAt;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkNaBp;
        private System.Windows.Forms.CheckBox checkNaNf;
        private System.Windows.Forms.CheckBox checkNaEl;
        private System.Windows.Forms.GroupBox groupBoxNa;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Master box whose CheckedChanged handler copies its state to the four treatment output
        /// boxes and to treatSchedBox.
        /// </summary>
        private System.Windows.Forms.CheckBox checkTr;
        private System.Windows.Forms.CheckBox checkTrEl;
        private System.Windows.Forms.CheckBox checkTrAt;
        private System.Windows.Forms.CheckBox checkTrNf;
        private System.Windows.Forms.CheckBox checkTrBp;
        private System.Windows.Forms.Button btnAddData;
        /// <summary>
        /// Adds the treatment period and regime rasters; each adds two steps to the progress count
        /// in countChecks.
        /// </summary>
        private System.Windows.Forms.CheckBox treatSchedBox;
        /// <summary>
        /// When checked, every file in the gis folder is deleted first, so all rasters are rebuilt
        /// from the text results.
        /// </summary>
        private System.Windows.Forms.CheckBox chkRebuildGis;
        private System.Windows.Forms.Button btnHelp;
        /// <summary>
        /// Checked by default and hidden by the designer, so ignition shapefiles are added unless
        /// code changes it.
        /// </summary>
        private System.Windows.Forms.CheckBox chkIgnitionFile;
        /// <summary>
        /// Checked by default; clears every map layer before loading.
        /// </summary>
        private System.Windows.Forms.CheckBox chkClearMap;
        private System.Windows.Forms.Label lblIteration;
        /// <summary>
        /// Blank means the best solution is used; otherwise it must parse as an int that
        /// ru.CheckIteration accepts.
        /// </summary>
        private System.Windows.Forms.TextBox iterationBox;
        private System.Windows.Forms.GroupBox formOptions;
        private System.Windows.Forms.CheckBox chkDefaultRenderers;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Container whose CheckBox children are counted by checkUserInputFires and countChecks.
        /// </summary>
        private System.Windows.Forms.GroupBox fireBox;
        private System.Windows.Forms.GroupBox periodBox;
        /// <summary>
        /// The Text of each fire box ("1" to "4") supplies the fire number in file and group names;
        /// all start disabled until setCheckboxes enables them.
        /// </summary>
        private System.Windows.Forms.CheckBox fire1CheckBox;
        private System.Windows.Forms.CheckBox fire4CheckBox;
        private System.Windows.Forms.CheckBox fire3CheckBox;
        private System.Windows.Forms.CheckBox fire2CheckBox;
        /// <summary>
        /// The Text of each period box ("1" to "4") supplies the period number in file names; all
        /// start disabled until setCheckboxes enables them.
        /// </summary>
        private System.Windows.Forms.CheckBox period1CheckBox;
        private System.Windows.Forms.CheckBox period4CheckBox;
        private System.Windows.Forms.CheckBox period3CheckBox;
        private System.Windows.Forms.CheckBox period2CheckBox;

        string dbfPath = "C:\\magfire\\" + ConfigSettings.ReadSetting("analysisArea");
        /// <summary>
        /// Root that holds one folder per alternative, each with a results subfolder; the
        /// analysisArea setting is read once, when the form is constructed, so a later settings
        /// change is not seen by this instance.
        /// </summary>
        string inputPath = "C:\\magfire\\" + ConfigSettings.ReadSetting("analysisArea") + "\\input";

        /// <summary>
        /// Builds only the controls; ru, map and view stay unset, and Load and the button handler
        /// both depend on them.
        /// </summary>
        public AddOptFuelsDataForm2()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }

        //standard add data form
        public AddOptFuelsDataForm2(IMxDocument pMxDoc)
        {
            // Controls must exist before anything else touches them.
            InitializeComponent();
            ru = new rUtils();
            eru = new rasterUtil();
            this.map = pMxDoc.FocusMap;
            this.view = pMxDoc.ActiveView;
            // The focus map's spatial reference is replaced with the projection from ru before
            // this form adds any layer.
            this.map.SpatialReference = ru.GetAlbersProjection();
            // Makes Load preselect the configured current alternative.
            preSelectBool = true;
        }

        //open form from load scenarios
        public AddOptFuelsDataForm2(IMxDocument pMxDoc, string preSelectAlternative)
        {
            // Performs the same setup as the single-argument constructor.
            InitializeComponent();
            ru = new rUtils();
            eru = new rasterUtil();
            this.map = pMxDoc.FocusMap;
            this.view = pMxDoc.ActiveView;
            this.map.SpatialReference = ru.GetAlbersProjection();
            preSelectBool = true;
        }

        /// <summary>
        /// Fills the alternative list first, so any preselected text refers to an alternative
        /// already loaded into the combo box.
        /// </summary>
        private void AddOptFuelsDataForm_Load(object sender, EventArgs e)
        {
            // The alternative names come from ru scanning inputPath; each one becomes an entry in
            // the combo box.
            List<string> alternatives = this.ru.GetAlternativeList(this.inputPath);

            foreach (string alt in alternatives)
            {
                comboBox1.Items.Add(alt);
            }          

            if (preSelectBool)
            {
                // setCheckboxes reads comboBox1.Text, so it runs only after the configured name
                // has been written into the box.
                comboBox1.SelectedText = ConfigSettings.ReadSetting("currentAlternative");
                setCheckboxes();
            }
        }

        /// <summary>
        /// Every change of selection re-derives which fire, period and output boxes are enabled for
        /// the new alternative.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            setCheckboxes();
        }

        //toggle all no action outputs together
        private void checkNA_CheckedChanged(object sender, EventArgs e)
        {
            // The child boxes have no handlers of their own, so setting them here does not
            // re-enter this method; unchecking the master clears all four even if the user set
            // them one by one.
            if (checkNA.Checked)
            {
                checkNaAt.Checked = true;
                checkNaBp.Checked = true;
                checkNaEl.Checked = true;
                checkNaNf.Checked = true;
                return;
            }

            checkNaAt.Checked = false;
            checkNaBp.Checked = false;
            checkNaEl.Checked = false;
            checkNaNf.Checked = false;
        }

        //toggle all treatment outputs together
        private void checkTr_CheckedChanged(object sender, EventArgs e)
        {
            // Works like the no-action toggle but also drives the treatment schedule box.
            if (checkTr.Checked)
            {
                checkTrAt.Checked = true;
                checkTrBp.Checked = true;
                checkTrEl.Checked = true;
                checkTrNf.Checked = true;
                treatSchedBox.Checked = true;
                return;
            }

            checkTrAt.Checked = false;
            checkTrBp.Checked = false;
            checkTrEl.Checked = false;
            checkTrNf.Checked = false;
            treatSchedBox.Checked = false;
        }

        //ok button to add data to map and close form
        private void button1_Click(object sender, EventArgs e)
        {
            //setup folders
            string resPath = this.inputPath + "\\" + comboBox1.Text + "\\results";
            // Results live under the alternative's folder. With inputPath C:\magfire\A\input and
            // alternative S2, this is C:\magfire\A\input\S2\results\gis\. The trailing backslash
            // lets file names be appended directly.
            string gisLayerFolder = this.inputPath + "\\" + comboBox1.Text + "\\results\\gis\\";
            string executingDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The analysis-area layer package is looked up in a res folder beside the running
            // assembly.
            string hollowLayerFilePath = executingDir + "\\res\\AnalysisAreasHollow.lpk";

            // The folder is created before any validation, because the raster workspace opened
            // further down needs it to exist; it is created even when a check below then returns.
            if (!Directory.Exists(gisLayerFolder))
            {
                Directory.CreateDirectory(gisLayerFolder);
            }

            //make sure the alternative was specified
            if (comboBox1.Text.Equals(""))
            {
                // An empty combo box text stops the handler before anything in the map changes.
                MessageBox.Show("You must select an alternative.", "Alternative not selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //ensure the user has checked appropriate boxes
            if (!checkUserInputFires())
            {
                // At least one fire box must be checked; disabled boxes that are still checked
                // also count.
                MessageBox.Show("You must select at least 1 fire.", "Fire not selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The same rule applies to the period boxes.
            if (!checkUserInputPeriods())
            {
                MessageBox.Show("You must select at least 1 period.", "Period not selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            
            //get the iteration to use and give error about the iteration if there was one
            int iter = 0;
            // A blank box means the best solution in the results folder is used. If that lookup
            // cannot read SimulatedAnnealing.txt it shows why and throws an IOException, and the
            // handler returns.
            if (iterationBox.Text.Equals(""))
            {
                try
                {
                    // The resolved iteration becomes the prefix of the treatment file names and
                    // the name of the treatment group.
                    iter = this.ru.GetBestSolutionNum(resPath);
                    MessageBox.Show("Using iteration " + iter, "Best Treatment Found!");
                }
                catch (IOException ex)
                {
                    Trace.WriteLine(ex.Message);
                    return;
                }
            }
            else
            {
                //check to see if the iteration entered is valid
                if (!int.TryParse(iterationBox.Text, out iter) || !this.ru.CheckIteration(resPath, iter))
                {
                    // Text such as "12a" fails TryParse; a number is rejected when
                    // ru.CheckIteration returns false for the results folder. Either case leaves
                    // the map untouched.
                    MessageBox.Show("Invalid iteration chosen. Please enter a valid iteration to load.", "Iteration File Load Error");
                    return;
                }
                else
                {
                    MessageBox.Show("Using iteration " + iter, "User-entered Iteration");
                }
            }

            //based on criteria checked, clear the map            
            if(this.chkClearMap.Checked)
            {
                // Removes all layers, including earlier fire groups, so getFireGroup below will
                // create fresh groups.
                this.map.ClearLayers();
                this.view.Refresh();
                this.view.ContentsChanged();
            }

            //based on user selection, nuke gisLayerFolder
            try
            {
                if (this.chkRebuildGis.Checked)
                {
                    // After the cache is wiped, each output takes the build-and-save branch
                    // instead of reusing a .tif.
                    this.nukeOldGisFiles(gisLayerFolder);
                }
            }
            catch (Exception ex)
            {
                // A failed delete is only traced; loading continues with whatever files remain.
                Trace.WriteLine(ex.Message, "NukeOldFiles");
            }
           
            //initialize variables
            string gdbFilename = "";
            string gdbFilepath = "";
            string gdbLayerPath = "";

            // fireVal and periodVal are overwritten for each checked box. After the loops, fireVal
            // holds the number of the last checked fire, which the ignition loop uses as its upper
            // bound.
            string fireVal = "1";
            string periodVal = "1";
            // Base names of the result files. A file name is base + iteration + "_" + fire + "_" +
            // period; for example burnprobability0_2_3 has the cached form .tif in the gis folder
            // and the source form .txt in results.
            string nodeFlameLength = "nodeflamelength";
            string burnProb = "burnprobability";
            string arrivalTime = "arrivaltime";
            string exploss = "objvalues";
            string treatPeriod = "treatPeriod";
            string treatRegime = "treatRegime";

            // Layer file names handed to ru.PrepRasterForMap together with a render label.
            string nodeFlameLyrFile = "nodeFlame.lyr";
            string burnProbLyr = "burnProb.lyr";
            string arrialTimeLyr = "arrivalTime.lyr";
            string explossLyr = "expectedLoss.lyr";
            string treatPeriodLyr = "treatPeriod.lyr";
            string treatRegimeLyr = "treatRegime.lyr";

            string renderLabel = "";

            //create a ProgressForm, passing in appropriately minumum, maximum, and step values
            ProgressForm pf = new ProgressForm(1, this.countChecks(), 1);
            pf.Show();
            pf.Activate();
            pf.BringToFront();
            pf.SetProgressLabel("Adding layers to map.");

            IRaster rasterToLoad = null;
            IRasterLayer rasterLayer = null;
            ILegendInfo legendInfo;

            IWorkspaceFactory wsf = new RasterWorkspaceFactoryClass();
            // Raster workspace on the gis folder; AddDataFormSaveRaster writes newly built rasters
            // into it as the cache.
            IWorkspace ws = wsf.OpenFromFile(gisLayerFolder, 0);
            // The extension is shared by the cache-existence checks and the save calls, so both
            // refer to the same file.
            string rasterExtension = ".tif";

            ///////////////////////
            //load requested data//
            ///////////////////////

            //set up fire & period checkboxes
            List<CheckBox> fireCheckBoxList = new List<CheckBox>{this.fire1CheckBox,
                this.fire2CheckBox, this.fire3CheckBox, this.fire4CheckBox};
            // List order matters: fireCheckBoxList[i - 1] is taken as fire i in the ignition loop.
            List<CheckBox> periodCheckBoxList = new List<CheckBox>{this.period1CheckBox,
                this.period2CheckBox, this.period3CheckBox, this.period4CheckBox};
            List<CheckBox> naCheckBoxList = new List<CheckBox>{this.checkNaAt, this.checkNaBp, this.checkNaEl, this.checkNaNf};
            List<CheckBox> trCheckBoxList = new List<CheckBox>{this.checkTrAt, this.checkTrBp, this.checkTrEl, this.checkTrNf};

            int fireCount = 0;

            //check fires
            foreach (CheckBox fireCheck in fireCheckBoxList)
            {
                // A Text outside "1" to "4" leaves fireVal at its previous value; the designer
                // sets exactly those four texts.
                if (fireCheck.Checked)
                {
                    //increment fire count
                    fireCount++;
                    
                    //set val for paths
                    switch (fireCheck.Text)
                    {
                        case "1":
                            fireVal = "1";
                            break;
                        case "2":
                            fireVal = "2";
                            break;
                        case "3":
                            fireVal = "3";
                            break;
                        case "4":
                            fireVal = "4";
                            break;
                    }

                    //grab the fire group and its child groups
                    IGroupLayer fireGroupLayer = this.getFireGroup(comboBox1.Text + " Fire " + fireVal);
                    // Both child groups come back detached from the fire group and are re-added at
                    // the end. The treatment group is named per iteration, so loading another
                    // iteration makes a sibling group beside it.
                    IGroupLayer noActionGroupLayer = this.getNoActionGroup(fireGroupLayer);
                    IGroupLayer treatmentGroupLayer = this.getTreatmentGroup(fireGroupLayer, "Treatment (" + iter + ")");

                    //check periods
                    foreach (CheckBox periodCheck in periodCheckBoxList)
                    {
                        // Period boxes are read the same way as fire boxes; every checked period
                        // is combined with every checked output.
                        if (periodCheck.Checked)
                        {
                            //set val for period paths
                            switch (periodCheck.Text)
                            {
                                case "1":
                                    periodVal = "1";
                                    break;
                                case "2":
                                    periodVal = "2";
                                    break;
                                case "3":
                                    periodVal = "3";
                                    break;
                                case "4":
                                    periodVal = "4";
                                    break;
                            }

                            //add NO ACTION layers
                            foreach (CheckBox naCheck in naCheckBoxList)
                            {
                                // Each output has its own try, so a missing or bad file shows an
                                // error and the loop moves on to the next output and period.
                                try
                                {
                                    if (naCheck.Checked)
                                    {
                                        // The case labels must equal the designer texts of the
                                        // output boxes. No-action files always use iteration 0 in
                                        // their names.
                                        switch (naCheck.Text)
                                        {
                                            case "Arrival Time":
                                                gdbFilename = arrivalTime + "0_" + fireVal + "_" + periodVal + rasterExtension;
                                                gdbFilepath = resPath + "\\" + arrivalTime + "0_" + fireVal + "_" + periodVal + ".txt";
                                                pf.SetProgressLabel("Adding " + gdbFilename);
                                                renderLabel = "Arrival Time, Period " + periodVal;
                                                gdbLayerPath = arrialTimeLyr;
                                                break;
                                            case "Burn Probability":
                                                gdbFilename = burnProb + "0_" + fireVal + "_" + periodVal + rasterExtension;
                                                gdbFilepath = resPath + "\\" + burnProb + "0_" + fireVal + "_" + periodVal + ".txt";
                                                pf.SetProgressLabel("Adding " + gdbFilename);
                                                renderLabel = "Burn Probability, Period " + periodVal;
                                                gdbLayerPath = burnProbLyr;
                                                break;
                                            case "Node Flamelength":
                                                gdbFilename = nodeFlameLength + "0_" + fireVal + "_" + periodVal + rasterExtension;
                                                gdbFilepath = resPath + "\\" + nodeFlameLength + "0_" + fireVal + "_" + periodVal + ".txt";
                                                pf.SetProgressLabel("Adding " + gdbFilename);
                                                renderLabel = "Flame Length, Period " + periodVal;
                                                gdbLayerPath = nodeFlameLyrFile;
                                                break;
                                            case "Expected Loss":
                                                gdbFilename = exploss + "0_" + fireVal + "_" + periodVal + rasterExtension;
                                                gdbFilepath = resPath + "\\" + exploss + "0_" + fireVal + "_" + periodVal + ".txt";
                                                pf.SetProgressLabel("Adding " + gdbFilename);
                                                renderLabel = "Expected Loss, Period " + periodVal;
                                                gdbLayerPath = explossLyr;
                                                break;
                                        }

                                        //check to see if the layer already exists in the directory.
                                        //if so, use it instead of making the raster, saving the raster, and reading the text
                                        //if not, build the layer normally
                                        if(System.IO.File.Exists(gisLayerFolder + gdbFilename))
                                        {
                                            //use the existing layer
                                            rasterToLoad = this.eru.returnRaster(gisLayerFolder + gdbFilename);
                                            // A cached .tif skips reading the text file; the layer
                                            // still gets the same layer file and label as a
                                            // freshly built one.
                                            rasterLayer = ru.PrepRasterForMap(rasterToLoad, gdbLayerPath, renderLabel);
                                            // Layers are added switched off, and the first legend
                                            // group is hidden as well, so loading many rasters
                                            // does not draw each one.
                                            rasterLayer.Visible = false;
                                            legendInfo = (ILegendInfo)rasterLayer;
                                            legendInfo.get_LegendGroup(0).Visible = false;

                                            //add layer to the fire group
                                            noActionGroupLayer.Add(rasterLayer);
                                        }
                                        else
                                        {
                                            //make the raster
                                            rasterToLoad =  ru.AddDataFormMakeRaster(gdbFilepath, eru);
                                            rasterLayer = ru.PrepRasterForMap(rasterToLoad, gdbLayerPath, renderLabel);
                                            ru.AddDataFormSaveRaster(rasterToLoad, gdbFilename, ws, rasterExtension);
                                            rasterLayer.Visible = false;
                                            legendInfo = (ILegendInfo)rasterLayer;
                                            legendInfo.get_LegendGroup(0).Visible = false;

                                            //add layer to the fire group
                                            noActionGroupLayer.Add(rasterLayer);
                                        }                                        
                                        
                                        // Reached only after a checked output was added without an
                                        // exception; failed outputs do not advance the bar.
                                        pf.StepBar();
                                    }

                                }
                                catch (Exception ex)
                                {
                                    // Errors are both traced and shown to the user, then the next
                                    // output is tried.
                                    Trace.WriteLine(ex.Message, "Add NoAction Data");
                                    MessageBox.Show(ex.Message, "Add NoAction Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }

                            //add TREATMENT layers
                            foreach (CheckBox trCheck in trCheckBoxList)
                            {
                                // Treatment outputs use the resolved iteration in their names;
                                // with iteration 57, fire 1 and period 2 the arrival time file is
                                // arrivaltime57_1_2.
                                if (trCheck.Checked)
                                {
                                    try
                                    {
                                        switch (trCheck.Text)
                                        {
                                            case "Arrival Time":
                                                // Same naming as the no-action block with iter in
                                                // place of 0, so each iteration's cache files sit
                                                // side by side in the gis folder.
                                                gdbFilename = arrivalTime + iter + "_" + fireVal + "_" + periodVal + rasterExtension;
                                                gdbFilepath = resPath + "\\" + arrivalTime + iter + "_" + fireVal + "_" + periodVal + ".txt";
                                                pf.SetProgressLabel("Adding " + gdbFilename);
                                                renderLabel = "Arrival Time, Period " + periodVal;
                                                gdbLayerPath = arrialTimeLyr;
                                                break;
                                            case "Burn Probability":
                                                gdbFilename = burnProb + iter + "_" + fireVal + "_" + periodVal + rasterExtension;
                                                gdbFilepath = resPath + "\\" + burnProb + iter + "_" + fireVal + "_" + periodVal + ".txt";
                                                pf.SetProgressLabel("Adding " + gdbFilename);
                                                renderLabel = "Burn Probability, Period " + periodVal;
                                                gdbLayerPath = burnProbLyr;
                                                break;
                                            case "Node Flamelength":
                                                gdbFilename = nodeFlameLength + iter + "_" + fireVal + "_" + periodVal + rasterExtension;
                                                gdbFilepath = resPath + "\\" + nodeFlameLength + iter + "_" + fireVal + "_" + periodVal + ".txt";
                                                pf.SetProgressLabel("Adding " + gdbFilename);
                                                renderLabel = "Flame Length, Period " + periodVal;
                                                gdbLayerPath = nodeFlameLyrFile;
                                                break;
                                            case "Expected Loss":
                                                gdbFilename = exploss + iter + "_" + fireVal + "_" + periodVal + rasterExtension;
                                                gdbFilepath = resPath + "\\" + exploss + iter + "_" + fireVal + "_" + periodVal + ".txt";
                                                pf.SetProgressLabel("Adding " + gdbFilename);
                                                renderLabel = "Expected Loss, Period " + periodVal;
                                                gdbLayerPath = explossLyr;
                                                break;
                                        }

                                        //check to see if the layer already exists in the directory.
                                        //if so, use it instead of making the raster, saving the raster, and reading the text
                                        //if not, build the layer normally
                                        if (System.IO.File.Exists(gisLayerFolder + gdbFilename))
                                        {
                                            // Reuses the cached .tif for this iteration, fire and
                                            // period.
                                            rasterToLoad = this.eru.returnRaster(gisLayerFolder + gdbFilename);
                                            rasterLayer = ru.PrepRasterForMap(rasterToLoad, gdbLayerPath, renderLabel);
                                            rasterLayer.Visible = false;
                                            legendInfo = (ILegendInfo)rasterLayer;
                                            legendInfo.get_LegendGroup(0).Visible = false;

                                            //add layer to the fire group
                                            treatmentGroupLayer.Add(rasterLayer);
                                        }
                                        else
                                        {
                                            //make the raster
                                            rasterToLoad = ru.AddDataFormMakeRaster(gdbFilepath, eru);
                                            rasterLayer = ru.PrepRasterForMap(rasterToLoad, gdbLayerPath, renderLabel);
                                            ru.AddDataFormSaveRaster(rasterToLoad, gdbFilename, ws, rasterExtension);
                                            rasterLayer.Visible = false;
                                            legendInfo = (ILegendInfo)rasterLayer;
                                            legendInfo.get_LegendGroup(0).Visible = false;

                                            //add layer to the fire group
                                            treatmentGroupLayer.Add(rasterLayer);
                                        }                                       
                                        
                                        // Advances only on success, as in the no-action loop.
                                        pf.StepBar();

                                    }
                                    catch (Exception ex)
                                    {
                                        // A treatment failure is reported and the loop goes on
                                        // with the remaining outputs.
                                        Trace.WriteLine(ex.Message, "Add Treatment Data");
                                        MessageBox.Show(ex.Message, "Add Treatment Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }

                                }
                            }
                        }
                    }

                    // Both child groups are made visible and added back, No Action first. The fire
                    // group is then added to the map, even when every output in it failed.
                    noActionGroupLayer.Visible = true;
                    treatmentGroupLayer.Visible = true;
                    fireGroupLayer.Add(noActionGroupLayer);
                    fireGroupLayer.Add(treatmentGroupLayer);
                    fireGroupLayer.Visible = true;
                    this.map.AddLayer(fireGroupLayer);
                }
            }

            // The progress form is hidden while the schedule rasters are built and is shown again
            // before it closes.
            pf.Visible = false;

            //test for treatment schedule
            if (this.treatSchedBox.Checked)
            {
                // The cached schedule rasters, which the Scenario Report reads, hold the best
                // solution's schedule; another iteration's is built afresh and not cached.
                bool cacheSchedule = iterationBox.Text.Equals("");

                // IndexOutOfRangeException is reported here; any other exception closes the
                // progress form and leaves the handler.
                try
                {
                    gdbFilename = treatPeriod + rasterExtension;
                    // The period raster is built from TR_period.txt in the results folder; the
                    // regime block uses TR_regime.txt.
                    gdbFilepath = resPath + "\\TR_period.txt";
                    renderLabel = comboBox1.Text + " Treatment Period";

                    // The cache is used only for the best-solution schedule, matching the rule
                    // that only that schedule is saved.
                    if (cacheSchedule && System.IO.File.Exists(gisLayerFolder + gdbFilename))
                    {
                        rasterToLoad = this.eru.returnRaster(gisLayerFolder + gdbFilename);
                        rasterLayer = ru.PrepRasterForMap(rasterToLoad, treatPeriodLyr, renderLabel);
                        rasterLayer.Visible = false;
                        legendInfo = (ILegendInfo)rasterLayer;
                        legendInfo.get_LegendGroup(0).Visible = false;
                        // Removes any top-level layer that already has this name before the new
                        // one is added, so one "<alternative> Treatment Period" layer remains.
                        this.checkTreatmentScheduleExisting(rasterLayer);

                        this.map.AddLayer(rasterLayer);
                    }
                    else
                    {
                        // In this branch ru.IntPrjIdLookup runs with the iteration ahead of
                        // reading TR_period.txt; it receives true here and false in the regime
                        // block.
                        this.ru.IntPrjIdLookup(resPath, iter, true);
                        rasterToLoad = ru.AddDataFormMakeRaster(gdbFilepath, eru);
                        rasterLayer = ru.PrepRasterForMap(rasterToLoad, treatPeriodLyr, renderLabel);
                        if (cacheSchedule)
                        {
                            ru.AddDataFormSaveRaster(rasterToLoad, gdbFilename, ws, rasterExtension);
                        }
                        rasterLayer.Visible = false;
                        legendInfo = (ILegendInfo)rasterLayer;
                        legendInfo.get_LegendGroup(0).Visible = false;
                        this.checkTreatmentScheduleExisting(rasterLayer);

                        this.map.AddLayer(rasterLayer);
                    }
                }
                catch (IndexOutOfRangeException ex)
                {
                    // An IndexOutOfRangeException is shown, and the regime block still runs.
                    MessageBox.Show("Index out of range.\nMake sure the correct 54.dbf is being used.\n\n" + ex.Message,
                        "Exception in Treatment Regime", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception)
                {
                    // Any other exception closes the progress form and is rethrown out of the
                    // click handler; fire groups already added stay in the map and the dialog
                    // stays open.
                    pf.Close();
                    throw;
                }
                
                // Unlike the per-output loops, this step is taken whether or not the period layer
                // was added.
                pf.StepBar();

                try
                {
                    gdbFilename = treatRegime + rasterExtension;
                    // The regime raster follows the same cache and rebuild rules as the period
                    // raster.
                    gdbFilepath = resPath + "\\TR_regime.txt";
                    renderLabel = comboBox1.Text + " Treatment Regime";

                    // The regime cache is likewise read only when the iteration box is blank.
                    if (cacheSchedule && System.IO.File.Exists(gisLayerFolder + gdbFilename))
                    {
                        rasterToLoad = this.eru.returnRaster(gisLayerFolder + gdbFilename);
                        rasterLayer = ru.PrepRasterForMap(rasterToLoad, treatRegimeLyr, renderLabel);
                        rasterLayer.Visible = false;
                        legendInfo = (ILegendInfo)rasterLayer;
                        legendInfo.get_LegendGroup(0).Visible = false;
                        // Keeps a single "<alternative> Treatment Regime" layer at the top level.
                        this.checkTreatmentScheduleExisting(rasterLayer);

                        this.map.AddLayer(rasterLayer);
                    }
                    else
                    {
                        // Passes false for the regime lookup, before TR_regime.txt is read.
                        this.ru.IntPrjIdLookup(resPath, iter, false);
                        rasterToLoad = ru.AddDataFormMakeRaster(gdbFilepath, eru);
                        rasterLayer = ru.PrepRasterForMap(rasterToLoad, treatRegimeLyr, renderLabel);
                        if (cacheSchedule)
                        {
                            ru.AddDataFormSaveRaster(rasterToLoad, gdbFilename, ws, rasterExtension);
                        }
                        rasterLayer.Visible = false;
                        legendInfo = (ILegendInfo)rasterLayer;
                        legendInfo.get_LegendGroup(0).Visible = false;
                        this.checkTreatmentScheduleExisting(rasterLayer);

                        this.map.AddLayer(rasterLayer);
                    }
                }
                catch (IndexOutOfRangeException ex)
                {
                    MessageBox.Show("Index out of range.\nMake sure the correct 54.dbf is being used.\n\n" + ex.Message,
                        "Exception in Treatment Regime", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception)
                {
                    // Same rethrow behavior as the period block.
                    pf.Close();
                    throw;
                }

                // Second of the two schedule steps that countChecks adds.
                pf.StepBar();
            }

            pf.Visible = true;
            pf.BringToFront();
            pf.SetProgressLabel("Done!");
            // The progress form closes before ignition and analysis-area layers are added.
            pf.Close();

            //test for ignition file
            if (this.chkIgnitionFile.Checked)
            {
                //add an ignition file for each fire added
                for (int i = 1; i <= int.Parse(fireVal); i++)
                {
                    // The loop runs from 1 to the last checked fire, skipping unchecked fires.
                    // With fires 1 and 3 checked, fireVal is "3": fire 1 is added, fire 2 is
                    // skipped and fire 3 is added.
                    if (!fireCheckBoxList[i - 1].Checked)
                    {
                        continue;
                    }
                    try
                    {
                       // ru supplies the ignition shapefile path for this alternative and fire;
                       // addIgnitionFileToMap skips a layer whose name is already in the map.
                       string ignitionPath = ru.GetIgnitionFilePath(comboBox1.Text, i.ToString());
                       this.addIgnitionFileToMap(ignitionPath);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex.Message, "AddIgnitionToMap");
                        // Inner exceptions are traced too; ignition failures never stop the
                        // remaining fires.
                        if (ex.InnerException != null)
                        {
                            Trace.WriteLine(ex.InnerException.Message, "AddIgnitionToMap InnerException");
                        }
                    }
                }                   
            }         

            //test and see if the ten analysis area file should be added
            try
            {
                // Only the five analysis areas listed receive the analysis-area layer; any other
                // setting adds nothing.
                string currentArea = ConfigSettings.ReadSetting("analysisArea");
                switch (currentArea)
                {
                    case "DBF_LT_NORTH":
                    case "DBF_LT_WEST":
                    case "DBF_LT_EAST":
                    case "DBF_LT_SOUTH":
                    case "DBF_TUT_WEST":
                        this.addHollowFileToMap(hollowLayerFilePath);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message, "AddHollowLayer");
            }

            // The final refresh shows all groups and schedule layers before the confirmation and
            // Close.
            view.Refresh();
            view.ContentsChanged();
            MessageBox.Show("Selected data added to map.", "Add OptFuels Data");
            Close();
        }

        //the hollow file is grouped with other analysis layers, if it exists
        private void addHollowFileToMap(string layerFilePath)
        {
            // Only top-level layers are compared, so an "Analysis Areas" layer inside a group is
            // not seen and a second one would be added.
            bool layerNotInMap = true;

            //don't add analysis area to map if it already exists in the focus map
            for (int i = 0; i < this.map.LayerCount; i++)
            {
                string mapLayerName = this.map.get_Layer(i).Name;
                if (mapLayerName.Equals("Analysis Areas"))
                {
                    layerNotInMap = false;
                }
            }

            if (layerNotInMap)
            {
                //open the layer file and add it to the map
                ILayerFile lyrFile = new LayerFileClass();
                // The layer comes from the layer package beside the assembly, with its first
                // legend group hidden like the raster layers.
                lyrFile.Open(layerFilePath);
                ILayer newLayer = lyrFile.Layer;
                ILegendInfo legendInfo = (ILegendInfo)newLayer;
                legendInfo.get_LegendGroup(0).Visible = false;

                if (newLayer != null)
                {
                    // Added at most once per click, and only when no top-level "Analysis Areas"
                    // layer exists.
                    this.map.AddLayer(newLayer);
                }
            }
        }

        //the ignition file is grouped with other run layers, if it exists
        private void addIgnitionFileToMap(string ignitionPath)
        {
            //get the layer name from the filename
            int lastSlash = ignitionPath.LastIndexOf("\\") + 1;
            int lastPeriod = ignitionPath.LastIndexOf(".");
            string layerName = ignitionPath.Substring(lastSlash, lastPeriod - lastSlash);

            //the above code returns a name that begins upper case,
            //this layer should try to emulate most other layers' naming conventions
            //so the ToLower takes care of that,
            //where ArcMap will incorrectly uppercase the first letter
            layerName = layerName.ToLower();

            // The lower-cased name is compared with each top-level layer name.
            bool layerNotInMap = true;

            //don't add ignition file to map if it already exists in the focus map
            for (int i = 0; i < this.map.LayerCount; i++)
            {
                string mapLayerName = this.map.get_Layer(i).Name;
                if (mapLayerName.Equals(layerName))
                {
                    layerNotInMap = false;
                }
            }

            if (layerNotInMap)
            {
                //open the layer file and add it to the map
                this.ru.AddShapefileToMap(this.view, ignitionPath);
            }
        }

        /// <summary>
        /// Wired to btnHelp, which the designer hides.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Help system under development. Please refer to included documentation", "Not Implemented Yet");
        }

        //function to check and make sure the user has selected a fire & period to load
        //return true if fires and periods selected, false otherwise. 
        private bool checkUserInputFires()
        {
            // Counts checked fire boxes; zero checked means no fire is selected.
            int selectedFireCount = 0;

            // Counts checked CheckBox children of fireBox and returns false on zero.
            foreach (Control c in this.fireBox.Controls)
            {
                if (c is CheckBox)
                {
                    CheckBox b = (CheckBox)c;
                    if (b.Checked)
                    {
                        selectedFireCount++;
                    }
                }
            }

            if (selectedFireCount == 0)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Same count over the period boxes; false when none is checked.
        /// </summary>
        private bool checkUserInputPeriods()
        {
            int period = 0;

            foreach (Control c in this.periodBox.Controls)
            {
                if (c is CheckBox)
                {
                    CheckBox b = (CheckBox)c;
                    if (b.Checked)
                    {
                        period++;
                    }
                }
            }

            if (period == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// calculate the number of checkboxes the user has selected to run. 
        /// </summary>
        /// <returns></returns>
        private int countChecks()
        {
            //one for each group (fire 1-4, period 1-4)
            int fire = 0;
            // The total is the number of checked outputs times the checked periods times the
            // checked fires, which is how many times the nested loops call StepBar when all
            // succeed.
            int period = 0;
            //a bit more complicated to tabulate, as treatment & no action checkboxes need to be counted
            int checks = 0;

            //get fires
            foreach (Control c in this.fireBox.Controls)
            {
                if (c is CheckBox)
                {
                    CheckBox b = (CheckBox)c;
                    if (b.Checked)
                    {
                        fire++;
                    }
                }
            }

            //get periods
            foreach (Control c in this.periodBox.Controls)
            {
                if (c is CheckBox)
                {
                    CheckBox b = (CheckBox)c;
                    if (b.Checked)
                    {
                        period++;
                    }
                }
            }


            //get no action and treatment checkboxes
            if (this.checkNaAt.Checked)
            {
                // Each of the eight no-action and treatment output boxes counts once when checked.
                checks++;
            }
            if (this.checkNaBp.Checked)
            {
                checks++;
            }
            if (this.checkNaEl.Checked)
            {
                checks++;
            }
            if (this.checkNaNf.Checked)
            {
                checks++;
            }
            if (this.checkTrAt.Checked)
            {
                checks++;
            }
            if (this.checkTrBp.Checked)
            {
                checks++;
            }
            if (this.checkTrEl.Checked)
            {
                checks++;
            }
            if (this.checkTrNf.Checked)
            {
                checks++;
            }

            //add the checks in appropriately
            checks = checks * period * fire;

            //treatment schedule, therefore needs to be calculated seperately
            if (this.treatSchedBox.Checked)
            {
                // Two more steps for the period and regime rasters. For example, 4 outputs, 1
                // period and 1 fire with the schedule box checked give 4 + 2 = 6.
                checks = checks + 2;
            }

            return checks;
        }

        /// <summary>
        /// Searches only top-level layers of type GroupLayerClass. A match is taken out of the map
        /// and returned with its children, so the caller's later AddLayer puts it back exactly
        /// once; otherwise a new empty group with this name is made.
        /// </summary>
        private IGroupLayer getFireGroup(string newGroupName)
        {
            for (int i = 0; i < map.LayerCount; i++)
            {
                ILayer curLayer = map.get_Layer(i);
                if (curLayer is GroupLayerClass && curLayer.Name.Equals(newGroupName))
                {
                    map.DeleteLayer(curLayer);
                    return (IGroupLayer)curLayer;
                }
            }

            IGroupLayer newGroupLayer = new GroupLayerClass();
            newGroupLayer.Name = newGroupName;

            return newGroupLayer;
        }

        /// <summary>
        /// Reuses a "No Action" child of the fire group when one exists, taken out of the group so
        /// the caller adds it back once, otherwise creates it. A reused group keeps the layers it
        /// already holds and new layers are appended.
        /// </summary>
        private IGroupLayer getNoActionGroup(IGroupLayer fireGroupLayer)
        {
            ICompositeLayer checkGroup = (ICompositeLayer)fireGroupLayer;

            if (checkGroup.Count > 0)
            {
                for (int i = 0; i < checkGroup.Count; i++)
                {
                    ILayer childLayer = checkGroup.get_Layer(i);
                    // The first child named exactly "No Action" is used.
                    if (childLayer.Name.Equals("No Action"))
                    {
                        fireGroupLayer.Delete(childLayer);
                        return (IGroupLayer)childLayer;
                    }
                }
            }

            IGroupLayer naGroupLayer = new GroupLayerClass();
            naGroupLayer.Name = "No Action";

            return naGroupLayer;
        }

        /// <summary>
        /// Works like getNoActionGroup but matches the given name ("Treatment (iteration)"); groups
        /// for other iterations stay in the fire group untouched.
        /// </summary>
        private IGroupLayer getTreatmentGroup(IGroupLayer fireGroupLayer, string treatmentName)
        {
            ICompositeLayer checkGroup = (ICompositeLayer)fireGroupLayer;

            if (checkGroup.Count > 0)
            {
                for (int i = 0; i < checkGroup.Count; i++)
                {
                    ILayer childLayer = checkGroup.get_Layer(i);
                    if (childLayer.Name.Equals(treatmentName))
                    {
                        fireGroupLayer.Delete(childLayer);
                        return (IGroupLayer)childLayer;
                    }
                }
            }

            IGroupLayer treatmentGroupLayer = new GroupLayerClass();
            treatmentGroupLayer.Name = treatmentName;

            return treatmentGroupLayer;
        }

        //helper method used in AddOptFuelsDataForm
        //the name of the group layers are supposed to be unique. A treatment schedule should only ever
        //have 1 representation per folder. This ensures that.
        private void checkTreatmentScheduleExisting(ILayer checkLayer)
        {
            // Compares names against top-level map layers only. Callers run it before AddLayer, so
            // the new layer itself is never matched.
            for (int i = 0; i < this.map.LayerCount; i++)
            {
                if (this.map.get_Layer(i).Name.Equals(checkLayer.Name))
                {
                    this.map.DeleteLayer(this.map.get_Layer(i));
                }
            }
        }

        //helper method for setting check box enabled status
        private void setCheckboxes()
        {
            // The same results folder path used by the button handler for this alternative.
            string resultsFolder = this.inputPath + "\\" + comboBox1.Text + "\\results";
            int fireBounds, periodBounds;
            bool isZRun;

            try
            {
                //set checkbox bounds
                fireBounds = this.ru.CheckMultifireBounds(resultsFolder);
                // Both bounds come from ru reading the results folder; an exception there skips
                // both switches.
                periodBounds = this.ru.CheckPeriodBounds(resultsFolder);

                // A bound n enables fire boxes 1 through n and disables the rest; a value outside
                // 1 to 4 changes nothing. Only Enabled changes, and Checked values stay as they
                // were.
                switch (fireBounds)
                {
                    case 1:
                        this.fire1CheckBox.Enabled = true;
                        this.fire2CheckBox.Enabled = false;
                        this.fire3CheckBox.Enabled = false;
                        this.fire4CheckBox.Enabled = false;
                        break;
                    case 2:
                        this.fire1CheckBox.Enabled = true;
                        this.fire2CheckBox.Enabled = true;
                        this.fire3CheckBox.Enabled = false;
                        this.fire4CheckBox.Enabled = false;
                        break;
                    case 3:
                        this.fire1CheckBox.Enabled = true;
                        this.fire2CheckBox.Enabled = true;
                        this.fire3CheckBox.Enabled = true;
                        this.fire4CheckBox.Enabled = false;
                        break;
                    case 4:
                        this.fire1CheckBox.Enabled = true;
                        this.fire2CheckBox.Enabled = true;
                        this.fire3CheckBox.Enabled = true;
                        this.fire4CheckBox.Enabled = true;
                        break;
                }

                // Period boxes follow the same rule as fire boxes, using periodBounds.
                switch (periodBounds)
                {
                    case 1:
                        this.period1CheckBox.Enabled = true;
                        this.period2CheckBox.Enabled = false;
                        this.period3CheckBox.Enabled = false;
                        this.period4CheckBox.Enabled = false;
                        break;
                    case 2:
                        this.period1CheckBox.Enabled = true;
                        this.period2CheckBox.Enabled = true;
                        this.period3CheckBox.Enabled = false;
                        this.period4CheckBox.Enabled = false;
                        break;
                    case 3:
                        this.period1CheckBox.Enabled = true;
                        this.period2CheckBox.Enabled = true;
                        this.period3CheckBox.Enabled = true;
                        this.period4CheckBox.Enabled = false;
                        break;
                    case 4:
                        this.period1CheckBox.Enabled = true;
                        this.period2CheckBox.Enabled = true;
                        this.period3CheckBox.Enabled = true;
                        this.period4CheckBox.Enabled = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                // On failure the fire and period boxes keep their previous Enabled state; on the
                // first call that is the designer's all-disabled state.
                Trace.WriteLine(ex.Message, "AddOptFuelsDataForm CheckBounds Error");
            }

            //enable checkboxes
            checkNA.Enabled = true;
            checkNaAt.Enabled = true;
            checkNaBp.Enabled = true;
            checkNaEl.Enabled = true;
            checkNaNf.Enabled = true;
            checkTr.Enabled = true;
            checkTrAt.Enabled = true;
            checkTrBp.Enabled = true;
            checkTrEl.Enabled = true;
            checkTrNf.Enabled = true;
            treatSchedBox.Enabled = true;

            //disable checkboxes that aren't applicable
            //self-like run has no existing treatment schedule to offer
            isZRun = false;

            // If the z-run lookup throws, the alternative is taken as no z-run; the S1_NA rule
            // below still applies.
            try
            {
                //get the z-run info first
                isZRun = this.ru.CheckForZRun(comboBox1.Text);
            }
            //just a way to catch no z-run, this should still be able to enable checkboxes
            catch {
            }

            // For S1_NA, the treatment outputs and the schedule are disabled.
            if (comboBox1.Text.Equals("S1_NA"))
            {
                checkTr.Enabled = false;
                checkTrAt.Enabled = false;
                checkTrBp.Enabled = false;
                checkTrEl.Enabled = false;
                checkTrNf.Enabled = false;
                treatSchedBox.Enabled = false;
            }

            //z-run has no existing no_action data to offer
            if (isZRun && !comboBox1.Text.Equals("S1_NA"))
            {
                // A z-run alternative other than S1_NA has its no-action boxes disabled; if
                // CheckForZRun threw, isZRun stays false and they stay enabled.
                checkNA.Enabled = false;
                checkNaAt.Enabled = false;
                checkNaBp.Enabled = false;
                checkNaEl.Enabled = false;
                checkNaNf.Enabled = false;
            }
        }

        /// <summary>
        /// Deletes every file directly in the folder (subfolders are left alone) and notes any name
        /// ending in "lock".
        /// </summary>
        private void nukeOldGisFiles(string gisFolder)
        {
            bool lockWarning = false;
            string[] gisFiles = System.IO.Directory.GetFiles(gisFolder);

            foreach (string file in gisFiles)
            {
                // The lock warning is raised once, after the loop, no matter how many lock files
                // were seen.
                if (file.EndsWith("lock"))
                {
                    lockWarning = true;
                }
                // If a file cannot be deleted, File.Delete throws, the loop stops and the caller
                // traces the message; in that case no warning box appears.
                System.IO.File.Delete(file);
            }

            if (lockWarning)
            {
                MessageBox.Show("One or more files in the selected GIS directory appear to be locked,\nlikely because they are in use by another program. Rebuilding layers\nmay not work correctly.", "Warning: File Locks Present");
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes components only for an explicit dispose, then lets the base form release
            // its own resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.checkNA = new System.Windows.Forms.CheckBox();
            this.checkNaAt = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkNaBp = new System.Windows.Forms.CheckBox();
            this.checkNaNf = new System.Windows.Forms.CheckBox();
            this.checkNaEl = new System.Windows.Forms.CheckBox();
            this.groupBoxNa = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.treatSchedBox = new System.Windows.Forms.CheckBox();
            this.checkTr = new System.Windows.Forms.CheckBox();
            this.checkTrEl = new System.Windows.Forms.CheckBox();
            this.checkTrAt = new System.Windows.Forms.CheckBox();
            this.checkTrNf = new System.Windows.Forms.CheckBox();
            this.checkTrBp = new System.Windows.Forms.CheckBox();
            this.btnAddData = new System.Windows.Forms.Button();
            this.chkRebuildGis = new System.Windows.Forms.CheckBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.chkIgnitionFile = new System.Windows.Forms.CheckBox();
            this.chkClearMap = new System.Windows.Forms.CheckBox();
            this.lblIteration = new System.Windows.Forms.Label();
            this.iterationBox = new System.Windows.Forms.TextBox();
            this.formOptions = new System.Windows.Forms.GroupBox();
            this.chkDefaultRenderers = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.fireBox = new System.Windows.Forms.GroupBox();
            this.fire4CheckBox = new System.Windows.Forms.CheckBox();
            this.fire3CheckBox = new System.Windows.Forms.CheckBox();
            this.fire2CheckBox = new System.Windows.Forms.CheckBox();
            this.fire1CheckBox = new System.Windows.Forms.CheckBox();
            this.periodBox = new System.Windows.Forms.GroupBox();
            this.period4CheckBox = new System.Windows.Forms.CheckBox();
            this.period3CheckBox = new System.Windows.Forms.CheckBox();
            this.period2CheckBox = new System.Windows.Forms.CheckBox();
            this.period1CheckBox = new System.Windows.Forms.CheckBox();
            this.groupBoxNa.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.formOptions.SuspendLayout();
            this.fireBox.SuspendLayout();
            this.periodBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 11);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(213, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select OptFuels Alternative Data to Display:";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(12, 34);
            this.comboBox1.Margin = new System.Windows.Forms.Padding(2);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(168, 21);
            this.comboBox1.TabIndex = 1;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // checkNA
            // 
            this.checkNA.AutoSize = true;
            this.checkNA.Location = new System.Drawing.Point(8, 13);
            this.checkNA.Margin = new System.Windows.Forms.Padding(2);
            this.checkNA.Name = "checkNA";
            this.checkNA.Size = new System.Drawing.Size(73, 17);
            this.checkNA.TabIndex = 2;
            this.checkNA.Text = "No Action";
            this.checkNA.UseVisualStyleBackColor = true;
            this.checkNA.CheckedChanged += new System.EventHandler(this.checkNA_CheckedChanged);
            // 
            // checkNaAt
            // 
            this.checkNaAt.AutoSize = true;
            this.checkNaAt.Location = new System.Drawing.Point(26, 36);
            this.checkNaAt.Margin = new System.Windows.Forms.Padding(2);
            this.checkNaAt.Name = "checkNaAt";
            this.checkNaAt.Size = new System.Drawing.Size(81, 17);
            this.checkNaAt.TabIndex = 4;
            this.checkNaAt.Text = "Arrival Time";
            this.checkNaAt.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 161);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Select Output Layers";
            // 
            // checkNaBp
            // 
            this.checkNaBp.AutoSize = true;
            this.checkNaBp.Location = new System.Drawing.Point(26, 58);
            this.checkNaBp.Margin = new System.Windows.Forms.Padding(2);
            this.checkNaBp.Name = "checkNaBp";
            this.checkNaBp.Size = new System.Drawing.Size(99, 17);
            this.checkNaBp.TabIndex = 6;
            this.checkNaBp.Text = "Burn Probability";
            this.checkNaBp.UseVisualStyleBackColor = true;
            // 
            // checkNaNf
            // 
            this.checkNaNf.AutoSize = true;
            this.checkNaNf.Location = new System.Drawing.Point(26, 81);
            this.checkNaNf.Margin = new System.Windows.Forms.Padding(2);
            this.checkNaNf.Name = "checkNaNf";
            this.checkNaNf.Size = new System.Drawing.Size(112, 17);
            this.checkNaNf.TabIndex = 7;
            this.checkNaNf.Text = "Node Flamelength";
            this.checkNaNf.UseVisualStyleBackColor = true;
            // 
            // checkNaEl
            // 
            this.checkNaEl.AutoSize = true;
            this.checkNaEl.Location = new System.Drawing.Point(26, 104);
            this.checkNaEl.Margin = new System.Windows.Forms.Padding(2);
            this.checkNaEl.Name = "checkNaEl";
            this.checkNaEl.Size = new System.Drawing.Size(96, 17);
            this.checkNaEl.TabIndex = 8;
            this.checkNaEl.Text = "Expected Loss";
            this.checkNaEl.UseVisualStyleBackColor = true;
            // 
            // groupBoxNa
            // 
            this.groupBoxNa.Controls.Add(this.checkNA);
            this.groupBoxNa.Controls.Add(this.checkNaEl);
            this.groupBoxNa.Controls.Add(this.checkNaAt);
            this.groupBoxNa.Controls.Add(this.checkNaNf);
            this.groupBoxNa.Controls.Add(this.checkNaBp);
            this.groupBoxNa.Location = new System.Drawing.Point(12, 174);
            this.groupBoxNa.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxNa.Name = "groupBoxNa";
            this.groupBoxNa.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxNa.Size = new System.Drawing.Size(136, 148);
            this.groupBoxNa.TabIndex = 9;
            this.groupBoxNa.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.treatSchedBox);
            this.groupBox1.Controls.Add(this.checkTr);
            this.groupBox1.Controls.Add(this.checkTrEl);
            this.groupBox1.Controls.Add(this.checkTrAt);
            this.groupBox1.Controls.Add(this.checkTrNf);
            this.groupBox1.Controls.Add(this.checkTrBp);
            this.groupBox1.Location = new System.Drawing.Point(152, 174);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(145, 148);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            // 
            // treatSchedBox
            // 
            this.treatSchedBox.AutoSize = true;
            this.treatSchedBox.Location = new System.Drawing.Point(24, 125);
            this.treatSchedBox.Margin = new System.Windows.Forms.Padding(2);
            this.treatSchedBox.Name = "treatSchedBox";
            this.treatSchedBox.Size = new System.Drawing.Size(122, 17);
            this.treatSchedBox.TabIndex = 9;
            this.treatSchedBox.Text = "Treatment Schedule";
            this.treatSchedBox.UseVisualStyleBackColor = true;
            // 
            // checkTr
            // 
            this.checkTr.AutoSize = true;
            this.checkTr.Location = new System.Drawing.Point(6, 12);
            this.checkTr.Margin = new System.Windows.Forms.Padding(2);
            this.checkTr.Name = "checkTr";
            this.checkTr.Size = new System.Drawing.Size(109, 17);
            this.checkTr.TabIndex = 2;
            this.checkTr.Text = "OptFuels Solution";
            this.checkTr.UseVisualStyleBackColor = true;
            this.checkTr.CheckedChanged += new System.EventHandler(this.checkTr_CheckedChanged);
            // 
            // checkTrEl
            // 
            this.checkTrEl.AutoSize = true;
            this.checkTrEl.Location = new System.Drawing.Point(24, 103);
            this.checkTrEl.Margin = new System.Windows.Forms.Padding(2);
            this.checkTrEl.Name = "checkTrEl";
            this.checkTrEl.Size = new System.Drawing.Size(96, 17);
            this.checkTrEl.TabIndex = 8;
            this.checkTrEl.Text = "Expected Loss";
            this.checkTrEl.UseVisualStyleBackColor = true;
            // 
            // checkTrAt
            // 
            this.checkTrAt.AutoSize = true;
            this.checkTrAt.Location = new System.Drawing.Point(24, 35);
            this.checkTrAt.Margin = new System.Windows.Forms.Padding(2);
            this.checkTrAt.Name = "checkTrAt";
            this.checkTrAt.Size = new System.Drawing.Size(81, 17);
            this.checkTrAt.TabIndex = 4;
            this.checkTrAt.Text = "Arrival Time";
            this.checkTrAt.UseVisualStyleBackColor = true;
            // 
            // checkTrNf
            // 
            this.checkTrNf.AutoSize = true;
            this.checkTrNf.Location = new System.Drawing.Point(24, 80);
            this.checkTrNf.Margin = new System.Windows.Forms.Padding(2);
            this.checkTrNf.Name = "checkTrNf";
            this.checkTrNf.Size = new System.Drawing.Size(112, 17);
            this.checkTrNf.TabIndex = 7;
            this.checkTrNf.Text = "Node Flamelength";
            this.checkTrNf.UseVisualStyleBackColor = true;
            // 
            // checkTrBp
            // 
            this.checkTrBp.AutoSize = true;
            this.checkTrBp.Location = new System.Drawing.Point(24, 58);
            this.checkTrBp.Margin = new System.Windows.Forms.Padding(2);
            this.checkTrBp.Name = "checkTrBp";
            this.checkTrBp.Size = new System.Drawing.Size(99, 17);
            this.checkTrBp.TabIndex = 6;
            this.checkTrBp.Text = "Burn Probability";
            this.checkTrBp.UseVisualStyleBackColor = true;
            // 
            // btnAddData
            // 
            this.btnAddData.Location = new System.Drawing.Point(12, 333);
            this.btnAddData.Margin = new System.Windows.Forms.Padding(2);
            this.btnAddData.Name = "btnAddData";
            this.btnAddData.Size = new System.Drawing.Size(93, 23);
            this.btnAddData.TabIndex = 12;
            this.btnAddData.Text = "Add Layers";
            this.btnAddData.UseVisualStyleBackColor = true;
            this.btnAddData.Click += new System.EventHandler(this.button1_Click);
            // 
            // chkRebuildGis
            // 
            this.chkRebuildGis.AutoSize = true;
            this.chkRebuildGis.Location = new System.Drawing.Point(19, 81);
            this.chkRebuildGis.Margin = new System.Windows.Forms.Padding(2);
            this.chkRebuildGis.Name = "chkRebuildGis";
            this.chkRebuildGis.Size = new System.Drawing.Size(117, 17);
            this.chkRebuildGis.TabIndex = 20;
            this.chkRebuildGis.Text = "Rebuild GIS Layers";
            this.chkRebuildGis.UseVisualStyleBackColor = true;
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(402, 11);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(56, 26);
            this.btnHelp.TabIndex = 21;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Visible = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // chkIgnitionFile
            // 
            this.chkIgnitionFile.AutoSize = true;
            this.chkIgnitionFile.Checked = true;
            this.chkIgnitionFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIgnitionFile.Location = new System.Drawing.Point(19, 103);
            this.chkIgnitionFile.Name = "chkIgnitionFile";
            this.chkIgnitionFile.Size = new System.Drawing.Size(109, 17);
            this.chkIgnitionFile.TabIndex = 24;
            this.chkIgnitionFile.Text = "Show Ignition File";
            this.chkIgnitionFile.UseVisualStyleBackColor = true;
            this.chkIgnitionFile.Visible = false;
            // 
            // chkClearMap
            // 
            this.chkClearMap.AutoSize = true;
            this.chkClearMap.Checked = true;
            this.chkClearMap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkClearMap.Location = new System.Drawing.Point(19, 35);
            this.chkClearMap.Name = "chkClearMap";
            this.chkClearMap.Size = new System.Drawing.Size(121, 17);
            this.chkClearMap.TabIndex = 25;
            this.chkClearMap.Text = "Clear Current Layers";
            this.chkClearMap.UseVisualStyleBackColor = true;
            // 
            // lblIteration
            // 
            this.lblIteration.AutoSize = true;
            this.lblIteration.Location = new System.Drawing.Point(213, 111);
            this.lblIteration.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblIteration.Name = "lblIteration";
            this.lblIteration.Size = new System.Drawing.Size(163, 39);
            this.lblIteration.TabIndex = 26;
            this.lblIteration.Text = "Iteration to Display:\r\n\r\nDefault (blank) uses best solution";
            // 
            // iterationBox
            // 
            this.iterationBox.Location = new System.Drawing.Point(315, 108);
            this.iterationBox.Margin = new System.Windows.Forms.Padding(2);
            this.iterationBox.Name = "iterationBox";
            this.iterationBox.Size = new System.Drawing.Size(55, 20);
            this.iterationBox.TabIndex = 27;
            // 
            // formOptions
            // 
            this.formOptions.Controls.Add(this.chkDefaultRenderers);
            this.formOptions.Controls.Add(this.label3);
            this.formOptions.Controls.Add(this.chkClearMap);
            this.formOptions.Controls.Add(this.chkIgnitionFile);
            this.formOptions.Controls.Add(this.chkRebuildGis);
            this.formOptions.Location = new System.Drawing.Point(302, 174);
            this.formOptions.Name = "formOptions";
            this.formOptions.Size = new System.Drawing.Size(156, 148);
            this.formOptions.TabIndex = 28;
            this.formOptions.TabStop = false;
            // 
            // chkDefaultRenderers
            // 
            this.chkDefaultRenderers.AutoSize = true;
            this.chkDefaultRenderers.Checked = true;
            this.chkDefaultRenderers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDefaultRenderers.Location = new System.Drawing.Point(19, 58);
            this.chkDefaultRenderers.Name = "chkDefaultRenderers";
            this.chkDefaultRenderers.Size = new System.Drawing.Size(134, 17);
            this.chkDefaultRenderers.TabIndex = 27;
            this.chkDefaultRenderers.Text = "Use Default Renderers";
            this.chkDefaultRenderers.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 13);
            this.label3.TabIndex = 26;
            this.label3.Text = "Add Data Options";
            // 
            // fireBox
            // 
            this.fireBox.Controls.Add(this.fire4CheckBox);
            this.fireBox.Controls.Add(this.fire3CheckBox);
            this.fireBox.Controls.Add(this.fire2CheckBox);
            this.fireBox.Controls.Add(this.fire1CheckBox);
            this.fireBox.Location = new System.Drawing.Point(13, 67);
            this.fireBox.Name = "fireBox";
            this.fireBox.Size = new System.Drawing.Size(167, 38);
            this.fireBox.TabIndex = 29;
            this.fireBox.TabStop = false;
            this.fireBox.Text = "Fire to Display";
            // 
            // fire4CheckBox
            // 
            this.fire4CheckBox.AutoSize = true;
            this.fire4CheckBox.Enabled = false;
            this.fire4CheckBox.Location = new System.Drawing.Point(121, 15);
            this.fire4CheckBox.Name = "fire4CheckBox";
            this.fire4CheckBox.Size = new System.Drawing.Size(32, 17);
            this.fire4CheckBox.TabIndex = 3;
            this.fire4CheckBox.Text = "4";
            this.fire4CheckBox.UseVisualStyleBackColor = true;
            // 
            // fire3CheckBox
            // 
            this.fire3CheckBox.AutoSize = true;
            this.fire3CheckBox.Enabled = false;
            this.fire3CheckBox.Location = new System.Drawing.Point(83, 15);
            this.fire3CheckBox.Name = "fire3CheckBox";
            this.fire3CheckBox.Size = new System.Drawing.Size(32, 17);
            this.fire3CheckBox.TabIndex = 2;
            this.fire3CheckBox.Text = "3";
            this.fire3CheckBox.UseVisualStyleBackColor = true;
            // 
            // fire2CheckBox
            // 
            this.fire2CheckBox.AutoSize = true;
            this.fire2CheckBox.Enabled = false;
            this.fire2CheckBox.Location = new System.Drawing.Point(45, 15);
            this.fire2CheckBox.Name = "fire2CheckBox";
            this.fire2CheckBox.Size = new System.Drawing.Size(32, 17);
            this.fire2CheckBox.TabIndex = 1;
            this.fire2CheckBox.Text = "2";
            this.fire2CheckBox.UseVisualStyleBackColor = true;
            // 
            // fire1CheckBox
            // 
            this.fire1CheckBox.AutoSize = true;
            this.fire1CheckBox.Enabled = false;
            this.fire1CheckBox.Location = new System.Drawing.Point(6, 15);
            this.fire1CheckBox.Name = "fire1CheckBox";
            this.fire1CheckBox.Size = new System.Drawing.Size(32, 17);
            this.fire1CheckBox.TabIndex = 0;
            this.fire1CheckBox.Text = "1";
            this.fire1CheckBox.UseVisualStyleBackColor = true;
            // 
            // periodBox
            // 
            this.periodBox.Controls.Add(this.period4CheckBox);
            this.periodBox.Controls.Add(this.period3CheckBox);
            this.periodBox.Controls.Add(this.period2CheckBox);
            this.periodBox.Controls.Add(this.period1CheckBox);
            this.periodBox.Location = new System.Drawing.Point(13, 111);
            this.periodBox.Name = "periodBox";
            this.periodBox.Size = new System.Drawing.Size(167, 38);
            this.periodBox.TabIndex = 30;
            this.periodBox.TabStop = false;
            this.periodBox.Text = "Period to Display";
            // 
            // period4CheckBox
            // 
            this.period4CheckBox.AutoSize = true;
            this.period4CheckBox.Enabled = false;
            this.period4CheckBox.Location = new System.Drawing.Point(121, 16);
            this.period4CheckBox.Name = "period4CheckBox";
            this.period4CheckBox.Size = new System.Drawing.Size(32, 17);
            this.period4CheckBox.TabIndex = 4;
            this.period4CheckBox.Text = "4";
            this.period4CheckBox.UseVisualStyleBackColor = true;
            // 
            // period3CheckBox
            // 
            this.period3CheckBox.AutoSize = true;
            this.period3CheckBox.Enabled = false;
            this.period3CheckBox.Location = new System.Drawing.Point(83, 16);
            this.period3CheckBox.Name = "period3CheckBox";
            this.period3CheckBox.Size = new System.Drawing.Size(32, 17);
            this.period3CheckBox.TabIndex = 3;
            this.period3CheckBox.Text = "3";
            this.period3CheckBox.UseVisualStyleBackColor = true;
            // 
            // period2CheckBox
            // 
            this.period2CheckBox.AutoSize = true;
            this.period2CheckBox.Enabled = false;
            this.period2CheckBox.Location = new System.Drawing.Point(45, 16);
            this.period2CheckBox.Name = "period2CheckBox";
            this.period2CheckBox.Size = new System.Drawing.Size(32, 17);
            this.period2CheckBox.TabIndex = 2;
            this.period2CheckBox.Text = "2";
            this.period2CheckBox.UseVisualStyleBackColor = true;
            // 
            // period1CheckBox
            // 
            this.period1CheckBox.AutoSize = true;
            this.period1CheckBox.Enabled = false;
            this.period1CheckBox.Location = new System.Drawing.Point(7, 16);
            this.period1CheckBox.Name = "period1CheckBox";
            this.period1CheckBox.Size = new System.Drawing.Size(32, 17);
            this.period1CheckBox.TabIndex = 1;
            this.period1CheckBox.Text = "1";
            this.period1CheckBox.UseVisualStyleBackColor = true;
            // 
            // AddOptFuelsDataForm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 369);
            this.Controls.Add(this.periodBox);
            this.Controls.Add(this.fireBox);
            this.Controls.Add(this.formOptions);
            this.Controls.Add(this.iterationBox);
            this.Controls.Add(this.lblIteration);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnAddData);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBoxNa);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddOptFuelsDataForm2";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add OptFuels Alternative Outputs";
            this.Load += new System.EventHandler(this.AddOptFuelsDataForm_Load);
            this.groupBoxNa.ResumeLayout(false);
            this.groupBoxNa.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.formOptions.ResumeLayout(false);
            this.formOptions.PerformLayout();
            this.fireBox.ResumeLayout(false);
            this.fireBox.PerformLayout();
            this.periodBox.ResumeLayout(false);
            this.periodBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
