/*
 * Builds an ArcMap dialog that compares raster outputs of alternatives stored as subfolders of
 * C:\magfire\<analysisArea>\input and shows the results as map layers or text. The document
 * constructor fixes the folder paths, the two tool objects, the focus map and the active view,
 * which all the handlers share. Load lists the alternative folders in every combo box. The one
 * action button dispatches on the selected tab to one of three workflows: cross-alternative
 * difference rasters, summed and mean differences computed by CheckProjectNAvTR, or a flamelength
 * threshold reclass against iteration 0. Changing tabs presets and locks the metric check boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using ESRI.ArcGIS;
using ESRI.ArcGIS.GeoAnalyst;
using esriUtil;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using System.Reflection;
using ODM_Code.Code;

namespace ODM_Code.Forms {
    public class ComparisonForm : Form
    {
        
        private Dictionary<string, IRaster> rasList = new Dictionary<string, IRaster>();
        /// <summary>
        /// Analysis-area root under C:\magfire, assigned only by the document constructor.
        /// </summary>
        private string dbfPath;
        /// <summary>
        /// Folder whose subfolders are the alternatives; every results path in the click handlers
        /// starts from here.
        /// </summary>
        private string inputPath;
        private rUtils ru;
        private esriUtil.rasterUtil eru;
        /// <summary>
        /// Focus map of the document passed to the constructor; comparison layers are added to it
        /// and cleared from it.
        /// </summary>
        private ESRI.ArcGIS.Carto.IMap map;
        /// <summary>
        /// Active view of the same document; refreshed after layers are cleared or added.
        /// </summary>
        private ESRI.ArcGIS.Carto.IActiveView view;
        /// <summary>
        /// Builds the controls only: the paths, tool objects, map and view stay null, so Load and
        /// the click handlers depend on the document constructor having been used.
        /// </summary>
        public ComparisonForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both paths come from the "analysisArea" setting, e.g. a setting of X gives dbfPath
        /// C:\magfire\X and inputPath C:\magfire\X\input. The map's spatial reference is set here,
        /// before any comparison layer is added.
        /// </summary>
        public ComparisonForm(ESRI.ArcGIS.ArcMapUI.IMxDocument pMxDoc)
        {
            InitializeComponent();
            dbfPath = @"C:\magfire\" + ConfigSettings.ReadSetting("analysisArea");
            inputPath = @"C:\magfire\" + ConfigSettings.ReadSetting("analysisArea") + @"\input";
            ru = new rUtils();
            eru = new rasterUtil();
            map = pMxDoc.FocusMap;
            view = pMxDoc.ActiveView;
            map.SpatialReference = ru.GetAlbersProjection();
        }

        /// <summary>
        /// Takes each immediate subfolder of inputPath and keeps its last path segment, splitting
        /// on either slash. Only names that start with an uppercase S are kept, e.g. ...\input\S1
        /// adds "S1" and ...\input\base is skipped. Each kept name goes into all five alternative
        /// combo boxes in the same order. With no matching folders the boxes stay empty.
        /// </summary>
        public void ComparisonForm_Load(object sender, EventArgs e)
        {
            string[] directories = Directory.GetDirectories(inputPath);
            foreach (string dir in directories)
            {
                string[] dirpath = dir.Split('\\', '/');
                int length = dirpath.Length;

                string tempAlt = dirpath[length - 1];

                if (tempAlt.StartsWith("S"))
                {
                    altComBox1.Items.Add(tempAlt);
                    altComBox2.Items.Add(tempAlt);
                    sd_altComBox1.Items.Add(tempAlt);
                    sd_altComBox2.Items.Add(tempAlt);
                    nflrAlternativeBox.Items.Add(tempAlt);
                }
            }
        }

        /// <summary>
        /// Mirrors the master box onto the four metric boxes and the binary box, both on check and
        /// on uncheck. An uncheck made in code, as the tab handler does, therefore clears all five
        /// boxes too.
        /// </summary>
        private void checkCmp_CheckChanged(object sender, EventArgs e)
        {

            if (checkCmp.Checked)
            {
                checkCmpAt.Checked = true;
                checkCmpEl.Checked = true;
                checkCmpFl.Checked = true;
                checkCmpBp.Checked = true;
                checkCmpBin.Checked = true;
            }
            else
            {
                checkCmpAt.Checked = false;
                checkCmpEl.Checked = false;
                checkCmpFl.Checked = false;
                checkCmpBp.Checked = false;
                checkCmpBin.Checked = false;
            }
        }

        /// <summary>
        /// Routes the single button by the selected tab. Each of the three tabs has its own
        /// workflow, and only the cross-alternative one reads the metric check boxes.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {
            if (tabControl1.SelectedTab.Equals(tabPageCross)) {
                button1_Click_CrossAlternative(sender, e);
            } else if (tabControl1.SelectedTab.Equals(tabPageCheckProj)) {
                button1_Click_CheckProject(sender, e);
            } else if (tabControl1.SelectedTab.Equals(tabPageFlameLength)) {
                button1_Click_NodeFlamelength(sender, e);
            }
        }

        /// <summary>
        /// Starts from "missing" and clears it only when every nested test passes, so only the
        /// first failing rule is reported. The tests run in this order: both alternatives, both
        /// fires, both periods, then the iteration. For the iteration, each side needs either its
        /// best-solution box checked or non-empty iteration text; useBestSol1 unchecked with an
        /// empty iterationBox1 shows the iteration message and returns true. Text made only of
        /// spaces counts as filled.
        /// </summary>
        private bool missingUserInput() {
            bool missingInput = true;

            if (!altComBox1.Text.Equals("") && !altComBox2.Text.Equals(""))
            {
                if (!fireBox1.Text.Equals("") && !fireBox2.Text.Equals(""))
                {
                    if (!periodBox1.Text.Equals("") && !periodBox2.Text.Equals(""))
                    {
                        if (!(useBestSol1.Checked == false && iterationBox1.Text.Equals("")) &&
                            !(useBestSol2.Checked == false && iterationBox2.Text.Equals("")))
                        {
                            missingInput = false;
                        }
                        else
                        {
                            MessageBox.Show("You must enter an iteration or check \"Use Best Solution\"", "Comparison Input Error");
                        }
                    }
                    else
                    {
                        MessageBox.Show("You must input a valid period.", "Comparison Input Error");
                    }
                }
                else
                {
                    MessageBox.Show("You must input a fire number.", "Comparison Input Error");
                }
            }
            else
            {
                MessageBox.Show("You must select an alternative for both selections.", "Comparison Input Error");
            }

            return missingInput;
        }

        /// <summary>
        /// Returns false, with a message, when either period is not an integer; both periods are
        /// checked on every call whatever the alternative.
        /// </summary>
        private bool checkUserInput(string resultsFolder, int alternative)
        {
            int per1, per2;
            // The parsed periods are discarded, and file names use the raw text, so a period typed
            // as "01" passes here but becomes "_01.tif" in the raster name.
            if (!Int32.TryParse(periodBox1.Text, out per1) || !Int32.TryParse(periodBox2.Text, out per2))
            {
                MessageBox.Show("You must input a whole number for each period.", "Comparison Input Error");
                return false;
            }


            return true;
        }

        /// <summary>
        /// Validates the inputs and picks a solution number for each side. For every checked metric
        /// it subtracts the second alternative's raster from the first and adds the difference as a
        /// layer, plus a binary layer when that box is checked. Any missing file or failed
        /// subtraction returns at once. Layers added for earlier metrics then stay in the map, and
        /// the form stays open.
        /// </summary>
        private void button1_Click_CrossAlternative(object sender, EventArgs e)
        {
            // With alternative S1 this gives inputPath\S1\results, the folder passed to the
            // solution lookup; the gis subfolder below holds the .tif files.
            string resultsPath1 = inputPath + @"\" + altComBox1.Text + @"\results";
            string resultsPath2 = inputPath + @"\" + altComBox2.Text + @"\results";

            string resultsGISPath1 = inputPath + @"\" + altComBox1.Text + @"\results\gis\";
            string resultsGISPath2 = inputPath + @"\" + altComBox2.Text + @"\results\gis\";

            // Folder of the running assembly; the .lyr renderer files are read from its res
            // subfolder.
            string currentDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            // Runs before validation, so it happens even when the input is then rejected.
            ru.ClearTemp();

            if (missingUserInput())
            {
                return;
            }

            if (!checkUserInput(resultsPath1, 1))
            {
                return;
            }
            if (!checkUserInput(resultsPath2, 2))
            {
                return;
            }

            int solNum1 = 0;
            int solNum2 = 0;

            // The lookup result or the typed iteration becomes the number in every file name for
            // that side. Int32.Parse throws FormatException on text that is not a whole number.
            if (useBestSol1.Checked == true)
            {
                solNum1 = ru.GetBestSolutionNum(resultsPath1);
            }
            else
            {
                solNum1 = Int32.Parse(iterationBox1.Text);
            }

            if (useBestSol2.Checked == true)
            {
                solNum2 = ru.GetBestSolutionNum(resultsPath2);
            }
            else
            {
                solNum2 = Int32.Parse(iterationBox2.Text);
            }

            // Shows the two numbers chosen, e.g. "12 | 0", before any raster work starts.
            MessageBox.Show(solNum1.ToString() + " | " + solNum2.ToString(), "Solution Values");
            
            // Clearing happens before the loop, so the new comparison layers are the only ones in
            // the map afterwards.
            if (clearLayers.Checked)
            {
                map.ClearLayers();
                view.Refresh();
                view.ContentsChanged();
            }

            // Filled by the switch for the current metric and reused across loop iterations.
            string raster1String = null;
            string raster2String = null;
            string layerName = null;
            string binLayerName = null;
            string rasterLayerPath = null;
            string binRasterLayerPath = null;
            IRaster returnedRaster = null;
            IRaster returnedRaster1 = null;
            IRaster diffRaster = null;

            // The list order fixes the order in which layers are added. checkCmpBin is left out on
            // purpose: it is read inside the loop, so each checked metric gets its own binary
            // layer.
            List<CheckBox> checkBoxList = new List<CheckBox>();
            checkBoxList.Add(checkCmpAt);
            checkBoxList.Add(checkCmpEl);
            checkBoxList.Add(checkCmpFl);
            checkBoxList.Add(checkCmpBp);
            foreach (CheckBox box in checkBoxList)
            {
                if (box.Checked) {
                    // Cases match the check box texts set in InitializeComponent letter for
                    // letter. Example: metric "Arrival Time" with alternative S1, solution 12,
                    // fire 1 and period 1 gives input\S1\results\gis\arrivaltime12_1_1.tif.
                    // "Expected Loss" reads the objvalues files.
                    switch (box.Text) {
                        case "Arrival Time":
                            raster1String = resultsGISPath1 + "arrivaltime" + solNum1 + "_" + fireBox1.Text + "_" + periodBox1.Text + ".tif";
                            raster2String = resultsGISPath2 + "arrivaltime" + solNum2 + "_" + fireBox2.Text + "_" + periodBox2.Text + ".tif";
                            layerName = "Arrival Time Comparison";
                            binLayerName = "Arrival Time Binary Comparison";
                            rasterLayerPath = currentDir + @"\res\at_class.lyr";
                            // Only arrival time uses bincomp.lyr for its binary layer; the other
                            // three metrics share bincomp2.lyr.
                            binRasterLayerPath = currentDir + @"\res\bincomp.lyr";
                            break;
                        case "Node Flamelength":
                            raster1String = resultsGISPath1 + "nodeflamelength" + solNum1 + "_" + fireBox1.Text + "_" + periodBox1.Text + ".tif";
                            raster2String = resultsGISPath2 + "nodeflamelength" + solNum2 + "_" + fireBox2.Text + "_" + periodBox2.Text + ".tif";
                            layerName = "Node Flamelength Comparison";
                            binLayerName = "Node Flamelength Binary Comparison";
                            rasterLayerPath = currentDir + @"\res\fl_class.lyr";
                            binRasterLayerPath = currentDir + @"\res\bincomp2.lyr";
                            break;
                        case "Expected Loss":
                            raster1String = resultsGISPath1 + "objvalues" + solNum1 + "_" + fireBox1.Text + "_" + periodBox1.Text + ".tif";
                            raster2String = resultsGISPath2 + "objvalues" + solNum2 + "_" + fireBox2.Text + "_" + periodBox2.Text + ".tif";
                            layerName = "Expected Loss Comparison";
                            binLayerName = "Expected Loss Binary Comparison";
                            rasterLayerPath = currentDir + @"\res\el_class.lyr";
                            binRasterLayerPath = currentDir + @"\res\bincomp2.lyr";
                            break;
                        case "Burn Probability":
                            raster1String = resultsGISPath1 + "burnprobability" + solNum1 + "_" + fireBox1.Text + "_" + periodBox1.Text + ".tif";
                            raster2String = resultsGISPath2 + "burnprobability" + solNum2 + "_" + fireBox2.Text + "_" + periodBox2.Text + ".tif";
                            layerName = "Burn Probability Comparison";
                            binLayerName = "Burn Probability Binary Comparison";
                            rasterLayerPath = currentDir + @"\res\burnProb.lyr";
                            binRasterLayerPath = currentDir + @"\res\bincomp2.lyr";
                            break;
                    }
                    
                    // Each file is checked before it is loaded. A missing file returns without the
                    // final refresh or close.
                    if (!File.Exists(raster1String))
                    {
                        MessageBox.Show(raster1String + " does not exist.\nCreate the raster by using the \"Add OptFuels Data\" tool first.", "Raster Load Error");
                        return;
                    }
                    returnedRaster = eru.returnRaster(raster1String);
                    
                    if (!File.Exists(raster2String))
                    {
                        MessageBox.Show(raster2String + " does not exist.\nCreate the raster by using the \"Add OptFuels Data\" tool first.", "Raster Load Error");
                        return;
                    }
                    returnedRaster1 = eru.returnRaster(raster2String);
                    try
                    {
                        // Cell-by-cell first minus second as floating point: a cell of 30 in
                        // alternative 1 and 45 in alternative 2 gives -15.
                        diffRaster = eru.createRaster(eru.calcArithmaticFunction(returnedRaster, returnedRaster1, esriRasterArithmeticOperation.esriRasterMinus, rstPixelType.PT_FLOAT));
                    }
                    catch (Exception ex)
                    {
                        // Like a missing file, a failed difference ends the run.
                        MessageBox.Show(ex.Message, "Comparison Calculation Error");
                        System.Diagnostics.Trace.WriteLine(ex.Message, "Minus Function");
                        return;
                    }
                    // Statistics, histogram and the attribute table are built on the difference
                    // raster before a layer is made from it.
                    diffRaster = eru.calcStatsAndHist(diffRaster);
                    eru.buildVat(diffRaster);

                    ESRI.ArcGIS.Carto.IRasterLayer diffRasterLayer = new ESRI.ArcGIS.Carto.RasterLayerClass();
                    diffRasterLayer.CreateFromRaster(diffRaster);
                    diffRasterLayer.Name = layerName;
                    // The designer sets this box checked and disabled, and nothing here changes
                    // it, so the .lyr renderer is applied on every run.
                    if (useRenderers.Checked)
                    {
                        diffRasterLayer.Renderer = ru.ImportRasterRenderer(rasterLayerPath);
                    }
                    // Hides the layer's first legend group before the layer joins the map.
                    ESRI.ArcGIS.Carto.ILegendInfo diffLegendInfo = (ESRI.ArcGIS.Carto.ILegendInfo)diffRasterLayer;
                    diffLegendInfo.get_LegendGroup(0).Visible = false;
                    map.AddLayer(diffRasterLayer);

                    IFilter binFilter;
                    
                    // The remap reuses diffRaster as input and reassigns the variable afterwards;
                    // the continuous layer was already built from the earlier raster.
                    if (checkCmpBin.Checked)
                    {
                        binFilter = ru.GetFilterForBinary();
                        diffRaster = eru.createRaster(eru.calcRemapFunction(diffRaster, binFilter));
                        diffRaster = eru.calcStatsAndHist(diffRaster);
                        eru.buildVat(diffRaster);

                        ESRI.ArcGIS.Carto.IRasterLayer diffBinRasterLayer = new ESRI.ArcGIS.Carto.RasterLayerClass();
                        diffBinRasterLayer.CreateFromRaster(diffRaster);
                        diffBinRasterLayer.Name = binLayerName;
                        if (useRenderers.Checked)
                        {
                            diffBinRasterLayer.Renderer = ru.ImportRasterRenderer(binRasterLayerPath);
                        }
                        ESRI.ArcGIS.Carto.ILegendInfo diffBinLegendInfo = (ESRI.ArcGIS.Carto.ILegendInfo)diffBinRasterLayer;
                        diffBinLegendInfo.get_LegendGroup(0).Visible = false;
                        map.AddLayer(diffBinRasterLayer);                        
                    }
                }
            }

            // Refreshes once after all metrics are added, then confirms and closes the form.
            view.Refresh();
            view.ContentsChanged();

            MessageBox.Show("Selected data added to map.", "OptFuels Comparison Tool");

            this.Close();
        }

         /// <summary>
         /// The treatment grid and the shapefile always come from alternative 1. Fire, period and
         /// iteration are passed as raw text with no checks on this path. checkBox2 sits in the
         /// Alternative 1 panel and checkBox1 in the Alternative 2 panel, so each overrides the
         /// matching iteration with the best solution number. In each result array, index 0 fills
         /// the Sum row and index 1 the Mean row. The n label uses index 2 of the arrival-time
         /// array. The form stays open for another run.
         /// </summary>
         private void button1_Click_CheckProject(object sender, EventArgs e) {
             string resultsPath1 = inputPath + @"\" + sd_altComBox1.Text + @"\results";
             string resultsPath2 = inputPath + @"\" + sd_altComBox2.Text + @"\results";
             string treatgridPath = inputPath + @"\" + sd_altComBox1.Text + @"\treatgrid.txt";
             string treatshpPath = inputPath + @"\" + sd_altComBox1.Text + @"\treat.shp";

             CheckProjectNAvTR ppnavtr = new CheckProjectNAvTR(resultsPath1, resultsPath2, treatgridPath);
             ppnavtr.setTreatShapePath(treatshpPath);
             ppnavtr.setFire1(sd_fireBox1.Text);
             ppnavtr.setPeriod1(sd_perBox1.Text);
             ppnavtr.setIter1(sd_iterBox1.Text);
             ppnavtr.setFire2(sd_fireBox2.Text);
             ppnavtr.setPeriod2(sd_perBox2.Text);
             ppnavtr.setIter2(sd_iterBox2.Text);
             ppnavtr.setUseTreated(sd_checkTreatedOnly.Checked);
             
             if (checkBox2.Checked) {
                 ppnavtr.setIter1(ru.GetBestSolutionNum(resultsPath1).ToString());
             }
             if (checkBox1.Checked) {
                 ppnavtr.setIter2(ru.GetBestSolutionNum(resultsPath2).ToString());
             }

             Dictionary<string, double[]> results = ppnavtr.RunPairedTTest();
             tbATSum.Text = rUtils.RoundDoubleForView(results["arrivaltime"][0]);
             tbATMean.Text = rUtils.RoundDoubleForView(results["arrivaltime"][1]);
             tbFLSum.Text = rUtils.RoundDoubleForView(results["nodeflamelength"][0]);
             tbFLMean.Text = rUtils.RoundDoubleForView(results["nodeflamelength"][1]);
             tbOVSum.Text = rUtils.RoundDoubleForView(results["objvalues"][0]);
             tbOVMean.Text = rUtils.RoundDoubleForView(results["objvalues"][1]);
             label29.Text = "n = " + results["arrivaltime"][2].ToString();
         }

        /// <summary>
        /// Uses only the best solution of one alternative and compares it with the iteration 0 file
        /// of the same fire and period. Fire and period are not validated: empty boxes give names
        /// such as nodeflamelength12__.tif, which then fail File.Exists.
        /// </summary>
        private void button1_Click_NodeFlamelength(object sender, EventArgs e) {
            //get path to results
            string resultsPath = inputPath + @"\" + nflrAlternativeBox.Text + @"\results";
            string resultsGISPath = inputPath + @"\" + nflrAlternativeBox.Text + @"\results\gis\";

            // The threshold is read before the temp folder and the map are cleared, so a run
            // refused for an empty or non-numeric threshold changes nothing.
            float threshold;
            if (!float.TryParse(nflrThresholdBox.Text, out threshold))
            {
                MessageBox.Show("You must input a numeric threshold.", "Comparison Input Error");
                return;
            }

            //clear temp
            ru.ClearTemp();

            if (clearLayers.Checked)
            {
                map.ClearLayers();
                view.Refresh();
                view.ContentsChanged();
            }

            //find best solution
            int solNum1 = ru.GetBestSolutionNum(resultsPath);
                
            //get node flamelength rasters based on user's input
            string nodeFlamelengthString = resultsGISPath + "nodeflamelength" + solNum1 + "_" + nflrFireBox.Text + "_" + nflrPeriodBox.Text + ".tif";
            // Iteration 0 is built into the name directly, never chosen by the user.
            string noActionFlamelengthString = resultsGISPath + "nodeflamelength0_" + nflrFireBox.Text + "_" + nflrPeriodBox.Text + ".tif";
            string nflrRasterLayerName = "Node Flamelength Diff Reclass";

            IRaster nodeFlamelengthRaster = null;
            IRaster noActionFlamelengthRaster = null;
            IRaster greaterRaster = null;
            IRaster lessRaster = null;
            IRaster diffRaster = null;

            if (!File.Exists(nodeFlamelengthString))
            {
                MessageBox.Show(nodeFlamelengthString + " does not exist.\nCreate the raster by using the \"Add OptFuels Data\" tool first.", "Raster Load Error");
                return;
            }
            nodeFlamelengthRaster = eru.returnRaster(nodeFlamelengthString);
                    
            if (!File.Exists(noActionFlamelengthString))
            {
                MessageBox.Show(noActionFlamelengthString + " does not exist.\nCreate the raster by using the \"Add OptFuels Data\" tool first.", "Raster Load Error");
                return;
            }
            noActionFlamelengthRaster = eru.returnRaster(noActionFlamelengthString);
            try
            {
                // Taking the greater and less results as 1 where the test holds and 0 elsewhere,
                // the product keeps the solution's flamelength only where iteration 0 exceeds the
                // threshold and the solution is below it. The final test then turns that into 1 or
                // 0. With threshold 4, iteration 0 at 6 and the solution at 3: 1, 1, product 3,
                // result 1. A solution at 5 gives less 0 and result 0, and a solution at 0 gives
                // product 0 and result 0.
                greaterRaster = eru.createRaster(eru.calcGreaterFunction(noActionFlamelengthRaster, threshold));
                lessRaster = eru.createRaster(eru.calcLessFunction(nodeFlamelengthRaster, threshold));
                diffRaster = eru.createRaster(eru.calcArithmaticFunction(nodeFlamelengthRaster, greaterRaster, esriRasterArithmeticOperation.esriRasterMultiply, rstPixelType.PT_FLOAT));
                diffRaster = eru.createRaster(eru.calcArithmaticFunction(diffRaster, lessRaster, esriRasterArithmeticOperation.esriRasterMultiply, rstPixelType.PT_FLOAT));
                diffRaster = eru.createRaster(eru.calcGreaterFunction(diffRaster, 0));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Comparison Calculation Error");
                System.Diagnostics.Trace.WriteLine(ex.Message, "No Action Threshold Function");
                return;
            }
            
            // Built like the cross-alternative layers, but no renderer is imported, the legend is
            // left as is and there is no view refresh before the form closes.
            diffRaster = eru.calcStatsAndHist(diffRaster);
            eru.buildVat(diffRaster);

            ESRI.ArcGIS.Carto.IRasterLayer rasterLayer = new ESRI.ArcGIS.Carto.RasterLayerClass();
            rasterLayer.CreateFromRaster(diffRaster);
            rasterLayer.Name = nflrRasterLayerName;
            map.AddLayer(rasterLayer);

            this.Close();
        }

        /// <summary>
        /// Presets the metric boxes for each tab. On the flamelength tab only flamelength is
        /// checked and the boxes are locked; checkCmpBp is not touched there. On the sum tab all
        /// four metrics are checked and locked, and the treated-only option is shown. On the
        /// cross-alternative tab everything is cleared and unlocked. checkCmp is unchecked last in
        /// each branch. If it had been checked, its CheckedChanged handler then clears the five
        /// boxes set just above it.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e) {
            if (tabControl1.SelectedTab.Equals(tabPageFlameLength)) {
                checkCmpAt.Checked = false;
                checkCmpEl.Checked = false;
                checkCmpFl.Checked = true;
                checkCmpBin.Checked = false;
                checkCmp.Checked = false;
                checkCmpAt.Enabled = false;
                checkCmpEl.Enabled = false;
                checkCmpFl.Enabled = false;
                checkCmpBin.Enabled = false;
                checkCmp.Enabled = false;
                sd_checkTreatedOnly.Visible = false;
                button1.Text = "Add Layers";
            } else if (tabControl1.SelectedTab.Equals(tabPageCheckProj)) {
                checkCmpAt.Checked = true;
                checkCmpEl.Checked = true;
                checkCmpFl.Checked = true;
                checkCmpBp.Checked = true;
                checkCmpBin.Checked = false;
                checkCmp.Checked = false;
                checkCmpAt.Enabled = false;
                checkCmpEl.Enabled = false;
                checkCmpFl.Enabled = false;
                checkCmpBp.Enabled = false;
                checkCmpBin.Enabled = false;
                checkCmp.Enabled = false;
                // The treated-only option only matters on the sum-difference tab, where its value
                // goes to CheckProjectNAvTR, so it is shown only here.
                sd_checkTreatedOnly.Visible = true;
                button1.Text = "Calculate Differences";
            } else {
                checkCmpAt.Checked = false;
                checkCmpEl.Checked = false;
                checkCmpFl.Checked = false;
                checkCmpBp.Checked = false;
                checkCmpBin.Checked = false;
                checkCmp.Checked = false;
                checkCmpAt.Enabled = true;
                checkCmpEl.Enabled = true;
                checkCmpFl.Enabled = true;
                checkCmpBp.Enabled = true;
                checkCmpBin.Enabled = true;
                checkCmp.Enabled = true;
                sd_checkTreatedOnly.Visible = false;
                button1.Text = "Add Layers";
            }
        }

        /// <summary>
        /// Designer container; InitializeComponent never assigns it, so Dispose goes straight to
        /// the base class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container when disposing from code, then lets Form release the
        /// controls and the handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control, then wires the four handlers: tab change, select-all,
        /// the action button and Load. Defaults: fire and period "1" and iteration "0" on both
        /// comparison tabs. Clear layers and default renderers start checked, the treated-only box
        /// starts checked but hidden, and the rebuild box is hidden. label9's text comes from the
        /// form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComparisonForm));
            this.altComBox2 = new System.Windows.Forms.ComboBox();
            this.fireBox2 = new System.Windows.Forms.TextBox();
            this.periodBox2 = new System.Windows.Forms.TextBox();
            this.iterationBox2 = new System.Windows.Forms.TextBox();
            this.useBestSol2 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.useBestSol1 = new System.Windows.Forms.CheckBox();
            this.iterationBox1 = new System.Windows.Forms.TextBox();
            this.periodBox1 = new System.Windows.Forms.TextBox();
            this.fireBox1 = new System.Windows.Forms.TextBox();
            this.altComBox1 = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageCross = new System.Windows.Forms.TabPage();
            this.tabPageCheckProj = new System.Windows.Forms.TabPage();
            this.label29 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tbOVMean = new System.Windows.Forms.TextBox();
            this.tbOVSum = new System.Windows.Forms.TextBox();
            this.tbFLMean = new System.Windows.Forms.TextBox();
            this.tbFLSum = new System.Windows.Forms.TextBox();
            this.tbATMean = new System.Windows.Forms.TextBox();
            this.tbATSum = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.sd_altComBox2 = new System.Windows.Forms.ComboBox();
            this.sd_fireBox2 = new System.Windows.Forms.TextBox();
            this.sd_perBox2 = new System.Windows.Forms.TextBox();
            this.sd_iterBox2 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.sd_altComBox1 = new System.Windows.Forms.ComboBox();
            this.sd_fireBox1 = new System.Windows.Forms.TextBox();
            this.sd_perBox1 = new System.Windows.Forms.TextBox();
            this.sd_iterBox1 = new System.Windows.Forms.TextBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.tabPageFlameLength = new System.Windows.Forms.TabPage();
            this.label13 = new System.Windows.Forms.Label();
            this.nflrFireBox = new System.Windows.Forms.TextBox();
            this.nflrPeriodBox = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.nflrAlternativeBox = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.nflrThresholdBox = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkCmpBin = new System.Windows.Forms.CheckBox();
            this.checkCmp = new System.Windows.Forms.CheckBox();
            this.checkCmpEl = new System.Windows.Forms.CheckBox();
            this.checkCmpAt = new System.Windows.Forms.CheckBox();
            this.checkCmpFl = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.formOptions = new System.Windows.Forms.GroupBox();
            this.sd_checkTreatedOnly = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.useRenderers = new System.Windows.Forms.CheckBox();
            this.clearLayers = new System.Windows.Forms.CheckBox();
            this.rebuildGIS = new System.Windows.Forms.CheckBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.checkCmpBp = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageCross.SuspendLayout();
            this.tabPageCheckProj.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabPageFlameLength.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.formOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // altComBox2
            // 
            this.altComBox2.FormattingEnabled = true;
            this.altComBox2.Location = new System.Drawing.Point(18, 33);
            this.altComBox2.Name = "altComBox2";
            this.altComBox2.Size = new System.Drawing.Size(121, 21);
            this.altComBox2.TabIndex = 1;
            // 
            // fireBox2
            // 
            this.fireBox2.Location = new System.Drawing.Point(65, 61);
            this.fireBox2.Name = "fireBox2";
            this.fireBox2.Size = new System.Drawing.Size(34, 20);
            this.fireBox2.TabIndex = 4;
            this.fireBox2.Text = "1";
            // 
            // periodBox2
            // 
            this.periodBox2.Location = new System.Drawing.Point(65, 84);
            this.periodBox2.Name = "periodBox2";
            this.periodBox2.Size = new System.Drawing.Size(34, 20);
            this.periodBox2.TabIndex = 5;
            this.periodBox2.Text = "1";
            // 
            // iterationBox2
            // 
            this.iterationBox2.Location = new System.Drawing.Point(65, 106);
            this.iterationBox2.Name = "iterationBox2";
            this.iterationBox2.Size = new System.Drawing.Size(34, 20);
            this.iterationBox2.TabIndex = 15;
            this.iterationBox2.Text = "0";
            // 
            // useBestSol2
            // 
            this.useBestSol2.AutoSize = true;
            this.useBestSol2.Location = new System.Drawing.Point(18, 132);
            this.useBestSol2.Name = "useBestSol2";
            this.useBestSol2.Size = new System.Drawing.Size(110, 17);
            this.useBestSol2.TabIndex = 17;
            this.useBestSol2.Text = "Use Best Solution";
            this.useBestSol2.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(15, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 16);
            this.label2.TabIndex = 19;
            this.label2.Text = "Alternative 2";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 109);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 13);
            this.label6.TabIndex = 25;
            this.label6.Text = "Iteration:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 87);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(40, 13);
            this.label7.TabIndex = 24;
            this.label7.Text = "Period:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 64);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(27, 13);
            this.label8.TabIndex = 23;
            this.label8.Text = "Fire:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 5);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(328, 91);
            this.label9.TabIndex = 26;
            this.label9.Text = resources.GetString("label9.Text");
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 87);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 13);
            this.label4.TabIndex = 21;
            this.label4.Text = "Period:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "Fire:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 109);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 13);
            this.label5.TabIndex = 22;
            this.label5.Text = "Iteration:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(14, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 16);
            this.label1.TabIndex = 18;
            this.label1.Text = "Alternative 1";
            // 
            // useBestSol1
            // 
            this.useBestSol1.AutoSize = true;
            this.useBestSol1.Location = new System.Drawing.Point(17, 132);
            this.useBestSol1.Name = "useBestSol1";
            this.useBestSol1.Size = new System.Drawing.Size(110, 17);
            this.useBestSol1.TabIndex = 16;
            this.useBestSol1.Text = "Use Best Solution";
            this.useBestSol1.UseVisualStyleBackColor = true;
            // 
            // iterationBox1
            // 
            this.iterationBox1.Location = new System.Drawing.Point(64, 106);
            this.iterationBox1.Name = "iterationBox1";
            this.iterationBox1.Size = new System.Drawing.Size(34, 20);
            this.iterationBox1.TabIndex = 14;
            this.iterationBox1.Text = "0";
            // 
            // periodBox1
            // 
            this.periodBox1.Location = new System.Drawing.Point(64, 84);
            this.periodBox1.Name = "periodBox1";
            this.periodBox1.Size = new System.Drawing.Size(34, 20);
            this.periodBox1.TabIndex = 3;
            this.periodBox1.Text = "1";
            // 
            // fireBox1
            // 
            this.fireBox1.Location = new System.Drawing.Point(64, 61);
            this.fireBox1.Name = "fireBox1";
            this.fireBox1.Size = new System.Drawing.Size(34, 20);
            this.fireBox1.TabIndex = 2;
            this.fireBox1.Text = "1";
            // 
            // altComBox1
            // 
            this.altComBox1.FormattingEnabled = true;
            this.altComBox1.Location = new System.Drawing.Point(17, 33);
            this.altComBox1.Name = "altComBox1";
            this.altComBox1.Size = new System.Drawing.Size(121, 21);
            this.altComBox1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.altComBox1);
            this.panel1.Controls.Add(this.fireBox1);
            this.panel1.Controls.Add(this.periodBox1);
            this.panel1.Controls.Add(this.iterationBox1);
            this.panel1.Controls.Add(this.useBestSol1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Location = new System.Drawing.Point(7, 106);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(153, 162);
            this.panel1.TabIndex = 29;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.altComBox2);
            this.panel2.Controls.Add(this.fireBox2);
            this.panel2.Controls.Add(this.periodBox2);
            this.panel2.Controls.Add(this.iterationBox2);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.useBestSol2);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Location = new System.Drawing.Point(179, 106);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(153, 162);
            this.panel2.TabIndex = 30;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageCross);
            this.tabControl1.Controls.Add(this.tabPageCheckProj);
            this.tabControl1.Controls.Add(this.tabPageFlameLength);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(355, 308);
            this.tabControl1.TabIndex = 31;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageCross
            // 
            this.tabPageCross.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageCross.Controls.Add(this.label9);
            this.tabPageCross.Controls.Add(this.panel2);
            this.tabPageCross.Controls.Add(this.panel1);
            this.tabPageCross.Location = new System.Drawing.Point(4, 22);
            this.tabPageCross.Name = "tabPageCross";
            this.tabPageCross.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCross.Size = new System.Drawing.Size(347, 282);
            this.tabPageCross.TabIndex = 0;
            this.tabPageCross.Text = "Cross-Alternative";
            // 
            // tabPageCheckProj
            // 
            this.tabPageCheckProj.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageCheckProj.Controls.Add(this.label29);
            this.tabPageCheckProj.Controls.Add(this.panel5);
            this.tabPageCheckProj.Controls.Add(this.label28);
            this.tabPageCheckProj.Controls.Add(this.label27);
            this.tabPageCheckProj.Controls.Add(this.label26);
            this.tabPageCheckProj.Controls.Add(this.label25);
            this.tabPageCheckProj.Controls.Add(this.label24);
            this.tabPageCheckProj.Controls.Add(this.panel3);
            this.tabPageCheckProj.Controls.Add(this.panel4);
            this.tabPageCheckProj.Location = new System.Drawing.Point(4, 22);
            this.tabPageCheckProj.Name = "tabPageCheckProj";
            this.tabPageCheckProj.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCheckProj.Size = new System.Drawing.Size(347, 282);
            this.tabPageCheckProj.TabIndex = 1;
            this.tabPageCheckProj.Text = "Sum Difference";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(6, 261);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(19, 13);
            this.label29.TabIndex = 39;
            this.label29.Text = "n=";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.tbOVMean);
            this.panel5.Controls.Add(this.tbOVSum);
            this.panel5.Controls.Add(this.tbFLMean);
            this.panel5.Controls.Add(this.tbFLSum);
            this.panel5.Controls.Add(this.tbATMean);
            this.panel5.Controls.Add(this.tbATSum);
            this.panel5.Location = new System.Drawing.Point(96, 200);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(240, 55);
            this.panel5.TabIndex = 38;
            // 
            // tbOVMean
            // 
            this.tbOVMean.Location = new System.Drawing.Point(165, 29);
            this.tbOVMean.Name = "tbOVMean";
            this.tbOVMean.Size = new System.Drawing.Size(66, 20);
            this.tbOVMean.TabIndex = 5;
            // 
            // tbOVSum
            // 
            this.tbOVSum.Location = new System.Drawing.Point(165, 3);
            this.tbOVSum.Name = "tbOVSum";
            this.tbOVSum.Size = new System.Drawing.Size(66, 20);
            this.tbOVSum.TabIndex = 4;
            // 
            // tbFLMean
            // 
            this.tbFLMean.Location = new System.Drawing.Point(87, 29);
            this.tbFLMean.Name = "tbFLMean";
            this.tbFLMean.Size = new System.Drawing.Size(66, 20);
            this.tbFLMean.TabIndex = 3;
            // 
            // tbFLSum
            // 
            this.tbFLSum.Location = new System.Drawing.Point(87, 3);
            this.tbFLSum.Name = "tbFLSum";
            this.tbFLSum.Size = new System.Drawing.Size(66, 20);
            this.tbFLSum.TabIndex = 2;
            // 
            // tbATMean
            // 
            this.tbATMean.Location = new System.Drawing.Point(8, 29);
            this.tbATMean.Name = "tbATMean";
            this.tbATMean.Size = new System.Drawing.Size(66, 20);
            this.tbATMean.TabIndex = 1;
            // 
            // tbATSum
            // 
            this.tbATSum.Location = new System.Drawing.Point(8, 3);
            this.tbATSum.Name = "tbATSum";
            this.tbATSum.Size = new System.Drawing.Size(66, 20);
            this.tbATSum.TabIndex = 0;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(262, 184);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(61, 13);
            this.label28.TabIndex = 37;
            this.label28.Text = "Obj. Values";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(183, 184);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(64, 13);
            this.label27.TabIndex = 36;
            this.label27.Text = "Flamelength";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(104, 184);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(62, 13);
            this.label26.TabIndex = 35;
            this.label26.Text = "Arrival Time";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(4, 236);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(86, 13);
            this.label25.TabIndex = 34;
            this.label25.Text = "Mean Difference";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(4, 214);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(80, 13);
            this.label24.TabIndex = 33;
            this.label24.Text = "Sum Difference";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.sd_altComBox2);
            this.panel3.Controls.Add(this.sd_fireBox2);
            this.panel3.Controls.Add(this.sd_perBox2);
            this.panel3.Controls.Add(this.sd_iterBox2);
            this.panel3.Controls.Add(this.label14);
            this.panel3.Controls.Add(this.checkBox1);
            this.panel3.Controls.Add(this.label17);
            this.panel3.Controls.Add(this.label18);
            this.panel3.Controls.Add(this.label19);
            this.panel3.Location = new System.Drawing.Point(179, 12);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(153, 162);
            this.panel3.TabIndex = 32;
            // 
            // sd_altComBox2
            // 
            this.sd_altComBox2.FormattingEnabled = true;
            this.sd_altComBox2.Location = new System.Drawing.Point(18, 33);
            this.sd_altComBox2.Name = "sd_altComBox2";
            this.sd_altComBox2.Size = new System.Drawing.Size(121, 21);
            this.sd_altComBox2.TabIndex = 1;
            // 
            // sd_fireBox2
            // 
            this.sd_fireBox2.Location = new System.Drawing.Point(65, 61);
            this.sd_fireBox2.Name = "sd_fireBox2";
            this.sd_fireBox2.Size = new System.Drawing.Size(34, 20);
            this.sd_fireBox2.TabIndex = 4;
            this.sd_fireBox2.Text = "1";
            // 
            // sd_perBox2
            // 
            this.sd_perBox2.Location = new System.Drawing.Point(65, 84);
            this.sd_perBox2.Name = "sd_perBox2";
            this.sd_perBox2.Size = new System.Drawing.Size(34, 20);
            this.sd_perBox2.TabIndex = 5;
            this.sd_perBox2.Text = "1";
            // 
            // sd_iterBox2
            // 
            this.sd_iterBox2.Location = new System.Drawing.Point(65, 106);
            this.sd_iterBox2.Name = "sd_iterBox2";
            this.sd_iterBox2.Size = new System.Drawing.Size(34, 20);
            this.sd_iterBox2.TabIndex = 15;
            this.sd_iterBox2.Text = "0";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(15, 109);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(48, 13);
            this.label14.TabIndex = 25;
            this.label14.Text = "Iteration:";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(18, 132);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(110, 17);
            this.checkBox1.TabIndex = 17;
            this.checkBox1.Text = "Use Best Solution";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(15, 87);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(40, 13);
            this.label17.TabIndex = 24;
            this.label17.Text = "Period:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(15, 13);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(94, 16);
            this.label18.TabIndex = 19;
            this.label18.Text = "Alternative 2";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(15, 64);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(27, 13);
            this.label19.TabIndex = 23;
            this.label19.Text = "Fire:";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.sd_altComBox1);
            this.panel4.Controls.Add(this.sd_fireBox1);
            this.panel4.Controls.Add(this.sd_perBox1);
            this.panel4.Controls.Add(this.sd_iterBox1);
            this.panel4.Controls.Add(this.checkBox2);
            this.panel4.Controls.Add(this.label20);
            this.panel4.Controls.Add(this.label21);
            this.panel4.Controls.Add(this.label22);
            this.panel4.Controls.Add(this.label23);
            this.panel4.Location = new System.Drawing.Point(7, 12);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(153, 162);
            this.panel4.TabIndex = 31;
            // 
            // sd_altComBox1
            // 
            this.sd_altComBox1.FormattingEnabled = true;
            this.sd_altComBox1.Location = new System.Drawing.Point(17, 33);
            this.sd_altComBox1.Name = "sd_altComBox1";
            this.sd_altComBox1.Size = new System.Drawing.Size(121, 21);
            this.sd_altComBox1.TabIndex = 0;
            // 
            // sd_fireBox1
            // 
            this.sd_fireBox1.Location = new System.Drawing.Point(64, 61);
            this.sd_fireBox1.Name = "sd_fireBox1";
            this.sd_fireBox1.Size = new System.Drawing.Size(34, 20);
            this.sd_fireBox1.TabIndex = 2;
            this.sd_fireBox1.Text = "1";
            // 
            // sd_perBox1
            // 
            this.sd_perBox1.Location = new System.Drawing.Point(64, 84);
            this.sd_perBox1.Name = "sd_perBox1";
            this.sd_perBox1.Size = new System.Drawing.Size(34, 20);
            this.sd_perBox1.TabIndex = 3;
            this.sd_perBox1.Text = "1";
            // 
            // sd_iterBox1
            // 
            this.sd_iterBox1.Location = new System.Drawing.Point(64, 106);
            this.sd_iterBox1.Name = "sd_iterBox1";
            this.sd_iterBox1.Size = new System.Drawing.Size(34, 20);
            this.sd_iterBox1.TabIndex = 14;
            this.sd_iterBox1.Text = "0";
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(17, 132);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(110, 17);
            this.checkBox2.TabIndex = 16;
            this.checkBox2.Text = "Use Best Solution";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(14, 13);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(94, 16);
            this.label20.TabIndex = 18;
            this.label20.Text = "Alternative 1";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(14, 109);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(48, 13);
            this.label21.TabIndex = 22;
            this.label21.Text = "Iteration:";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(14, 64);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(27, 13);
            this.label22.TabIndex = 20;
            this.label22.Text = "Fire:";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(14, 87);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(40, 13);
            this.label23.TabIndex = 21;
            this.label23.Text = "Period:";
            // 
            // tabPageFlameLength
            // 
            this.tabPageFlameLength.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageFlameLength.Controls.Add(this.label13);
            this.tabPageFlameLength.Controls.Add(this.nflrFireBox);
            this.tabPageFlameLength.Controls.Add(this.nflrPeriodBox);
            this.tabPageFlameLength.Controls.Add(this.label15);
            this.tabPageFlameLength.Controls.Add(this.label16);
            this.tabPageFlameLength.Controls.Add(this.label12);
            this.tabPageFlameLength.Controls.Add(this.nflrAlternativeBox);
            this.tabPageFlameLength.Controls.Add(this.label11);
            this.tabPageFlameLength.Controls.Add(this.nflrThresholdBox);
            this.tabPageFlameLength.Location = new System.Drawing.Point(4, 22);
            this.tabPageFlameLength.Name = "tabPageFlameLength";
            this.tabPageFlameLength.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFlameLength.Size = new System.Drawing.Size(347, 282);
            this.tabPageFlameLength.TabIndex = 2;
            this.tabPageFlameLength.Text = "Node Flamelength Reclass";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(7, 49);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(282, 13);
            this.label13.TabIndex = 26;
            this.label13.Text = "Values > Threshold will be 1, values <= Threshold will be 0";
            // 
            // nflrFireBox
            // 
            this.nflrFireBox.Location = new System.Drawing.Point(57, 132);
            this.nflrFireBox.Name = "nflrFireBox";
            this.nflrFireBox.Size = new System.Drawing.Size(34, 20);
            this.nflrFireBox.TabIndex = 22;
            // 
            // nflrPeriodBox
            // 
            this.nflrPeriodBox.Location = new System.Drawing.Point(57, 155);
            this.nflrPeriodBox.Name = "nflrPeriodBox";
            this.nflrPeriodBox.Size = new System.Drawing.Size(34, 20);
            this.nflrPeriodBox.TabIndex = 23;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(7, 135);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(27, 13);
            this.label15.TabIndex = 24;
            this.label15.Text = "Fire:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(7, 158);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(40, 13);
            this.label16.TabIndex = 25;
            this.label16.Text = "Period:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(7, 84);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(82, 16);
            this.label12.TabIndex = 19;
            this.label12.Text = "Alternative";
            // 
            // nflrAlternativeBox
            // 
            this.nflrAlternativeBox.FormattingEnabled = true;
            this.nflrAlternativeBox.Location = new System.Drawing.Point(10, 105);
            this.nflrAlternativeBox.Name = "nflrAlternativeBox";
            this.nflrAlternativeBox.Size = new System.Drawing.Size(121, 21);
            this.nflrAlternativeBox.TabIndex = 4;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(7, 17);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(174, 13);
            this.label11.TabIndex = 3;
            this.label11.Text = "Enter Node Flamelength Threshold:";
            // 
            // nflrThresholdBox
            // 
            this.nflrThresholdBox.Location = new System.Drawing.Point(188, 14);
            this.nflrThresholdBox.Name = "nflrThresholdBox";
            this.nflrThresholdBox.Size = new System.Drawing.Size(42, 20);
            this.nflrThresholdBox.TabIndex = 2;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkCmpBp);
            this.groupBox2.Controls.Add(this.checkCmpBin);
            this.groupBox2.Controls.Add(this.checkCmp);
            this.groupBox2.Controls.Add(this.checkCmpEl);
            this.groupBox2.Controls.Add(this.checkCmpAt);
            this.groupBox2.Controls.Add(this.checkCmpFl);
            this.groupBox2.Location = new System.Drawing.Point(22, 325);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox2.Size = new System.Drawing.Size(153, 154);
            this.groupBox2.TabIndex = 32;
            this.groupBox2.TabStop = false;
            // 
            // checkCmpBin
            // 
            this.checkCmpBin.AutoSize = true;
            this.checkCmpBin.Location = new System.Drawing.Point(22, 122);
            this.checkCmpBin.Margin = new System.Windows.Forms.Padding(2);
            this.checkCmpBin.Name = "checkCmpBin";
            this.checkCmpBin.Size = new System.Drawing.Size(90, 17);
            this.checkCmpBin.TabIndex = 9;
            this.checkCmpBin.Text = "Binary GRIDs";
            this.checkCmpBin.UseVisualStyleBackColor = true;
            // 
            // checkCmp
            // 
            this.checkCmp.AutoSize = true;
            this.checkCmp.Location = new System.Drawing.Point(4, 12);
            this.checkCmp.Margin = new System.Windows.Forms.Padding(2);
            this.checkCmp.Name = "checkCmp";
            this.checkCmp.Size = new System.Drawing.Size(133, 17);
            this.checkCmp.TabIndex = 2;
            this.checkCmp.Text = "Select All Comparisons";
            this.checkCmp.UseVisualStyleBackColor = true;
            this.checkCmp.CheckedChanged += new System.EventHandler(this.checkCmp_CheckChanged);
            // 
            // checkCmpEl
            // 
            this.checkCmpEl.AutoSize = true;
            this.checkCmpEl.Location = new System.Drawing.Point(22, 80);
            this.checkCmpEl.Margin = new System.Windows.Forms.Padding(2);
            this.checkCmpEl.Name = "checkCmpEl";
            this.checkCmpEl.Size = new System.Drawing.Size(96, 17);
            this.checkCmpEl.TabIndex = 8;
            this.checkCmpEl.Text = "Expected Loss";
            this.checkCmpEl.UseVisualStyleBackColor = true;
            // 
            // checkCmpAt
            // 
            this.checkCmpAt.AutoSize = true;
            this.checkCmpAt.Location = new System.Drawing.Point(22, 35);
            this.checkCmpAt.Margin = new System.Windows.Forms.Padding(2);
            this.checkCmpAt.Name = "checkCmpAt";
            this.checkCmpAt.Size = new System.Drawing.Size(81, 17);
            this.checkCmpAt.TabIndex = 4;
            this.checkCmpAt.Text = "Arrival Time";
            this.checkCmpAt.UseVisualStyleBackColor = true;
            // 
            // checkCmpFl
            // 
            this.checkCmpFl.AutoSize = true;
            this.checkCmpFl.Location = new System.Drawing.Point(22, 58);
            this.checkCmpFl.Margin = new System.Windows.Forms.Padding(2);
            this.checkCmpFl.Name = "checkCmpFl";
            this.checkCmpFl.Size = new System.Drawing.Size(112, 17);
            this.checkCmpFl.TabIndex = 7;
            this.checkCmpFl.Text = "Node Flamelength";
            this.checkCmpFl.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(22, 499);
            this.button1.Margin = new System.Windows.Forms.Padding(2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(139, 23);
            this.button1.TabIndex = 33;
            this.button1.Text = "Add Layers";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // formOptions
            // 
            this.formOptions.Controls.Add(this.sd_checkTreatedOnly);
            this.formOptions.Controls.Add(this.label10);
            this.formOptions.Controls.Add(this.useRenderers);
            this.formOptions.Controls.Add(this.clearLayers);
            this.formOptions.Controls.Add(this.rebuildGIS);
            this.formOptions.Location = new System.Drawing.Point(194, 325);
            this.formOptions.Name = "formOptions";
            this.formOptions.Size = new System.Drawing.Size(153, 154);
            this.formOptions.TabIndex = 34;
            this.formOptions.TabStop = false;
            // 
            // sd_checkTreatedOnly
            // 
            this.sd_checkTreatedOnly.AutoSize = true;
            this.sd_checkTreatedOnly.Checked = true;
            this.sd_checkTreatedOnly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.sd_checkTreatedOnly.Location = new System.Drawing.Point(18, 80);
            this.sd_checkTreatedOnly.Name = "sd_checkTreatedOnly";
            this.sd_checkTreatedOnly.Size = new System.Drawing.Size(109, 17);
            this.sd_checkTreatedOnly.TabIndex = 28;
            this.sd_checkTreatedOnly.Text = "Use Only Treated";
            this.sd_checkTreatedOnly.UseVisualStyleBackColor = true;
            this.sd_checkTreatedOnly.Visible = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(7, 12);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(114, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Compare Form Options";
            // 
            // useRenderers
            // 
            this.useRenderers.AutoSize = true;
            this.useRenderers.Checked = true;
            this.useRenderers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.useRenderers.Enabled = false;
            this.useRenderers.Location = new System.Drawing.Point(18, 58);
            this.useRenderers.Name = "useRenderers";
            this.useRenderers.Size = new System.Drawing.Size(134, 17);
            this.useRenderers.TabIndex = 27;
            this.useRenderers.Text = "Use Default Renderers";
            this.useRenderers.UseVisualStyleBackColor = true;
            // 
            // clearLayers
            // 
            this.clearLayers.AutoSize = true;
            this.clearLayers.Checked = true;
            this.clearLayers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.clearLayers.Location = new System.Drawing.Point(18, 35);
            this.clearLayers.Name = "clearLayers";
            this.clearLayers.Size = new System.Drawing.Size(121, 17);
            this.clearLayers.TabIndex = 8;
            this.clearLayers.Text = "Clear Current Layers";
            this.clearLayers.UseVisualStyleBackColor = true;
            // 
            // rebuildGIS
            // 
            this.rebuildGIS.AutoSize = true;
            this.rebuildGIS.Location = new System.Drawing.Point(18, 104);
            this.rebuildGIS.Name = "rebuildGIS";
            this.rebuildGIS.Size = new System.Drawing.Size(83, 17);
            this.rebuildGIS.TabIndex = 9;
            this.rebuildGIS.Text = "Rebuild GIS";
            this.rebuildGIS.UseVisualStyleBackColor = true;
            this.rebuildGIS.Visible = false;
            // 
            // checkCmpBp
            // 
            this.checkCmpBp.AutoSize = true;
            this.checkCmpBp.Location = new System.Drawing.Point(22, 101);
            this.checkCmpBp.Margin = new System.Windows.Forms.Padding(2);
            this.checkCmpBp.Name = "checkCmpBp";
            this.checkCmpBp.Size = new System.Drawing.Size(99, 17);
            this.checkCmpBp.TabIndex = 10;
            this.checkCmpBp.Text = "Burn Probability";
            this.checkCmpBp.UseVisualStyleBackColor = true;
            // 
            // ComparisonForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(379, 545);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.formOptions);
            this.Controls.Add(this.tabControl1);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ComparisonForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Compare OptFuels Outputs";
            this.Load += new System.EventHandler(this.ComparisonForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageCross.ResumeLayout(false);
            this.tabPageCross.PerformLayout();
            this.tabPageCheckProj.ResumeLayout(false);
            this.tabPageCheckProj.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.tabPageFlameLength.ResumeLayout(false);
            this.tabPageFlameLength.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.formOptions.ResumeLayout(false);
            this.formOptions.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox altComBox2;
        private System.Windows.Forms.TextBox fireBox2;
        private System.Windows.Forms.TextBox periodBox2;
        private System.Windows.Forms.TextBox iterationBox2;
        private System.Windows.Forms.CheckBox useBestSol2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox useBestSol1;
        private System.Windows.Forms.TextBox iterationBox1;
        private System.Windows.Forms.TextBox periodBox1;
        private System.Windows.Forms.TextBox fireBox1;
        private System.Windows.Forms.ComboBox altComBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageCross;
        private System.Windows.Forms.TabPage tabPageCheckProj;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// The Text values of these metric boxes are the keys that the cross-alternative switch
        /// matches.
        /// </summary>
        private System.Windows.Forms.CheckBox checkCmpBin;
        private System.Windows.Forms.CheckBox checkCmp;
        private System.Windows.Forms.CheckBox checkCmpEl;
        private System.Windows.Forms.CheckBox checkCmpAt;
        private System.Windows.Forms.CheckBox checkCmpFl;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox formOptions;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox useRenderers;
        private System.Windows.Forms.CheckBox clearLayers;
        private System.Windows.Forms.CheckBox rebuildGIS;
        /// <summary>
        /// Created in InitializeComponent but never opened by any handler in this file.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.TabPage tabPageFlameLength;
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// Parsed as a float before any temp or map work on the flamelength tab.
        /// </summary>
        private System.Windows.Forms.TextBox nflrThresholdBox;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox nflrAlternativeBox;
        private System.Windows.Forms.TextBox nflrFireBox;
        private System.Windows.Forms.TextBox nflrPeriodBox;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ComboBox sd_altComBox2;
        private System.Windows.Forms.TextBox sd_fireBox2;
        private System.Windows.Forms.TextBox sd_perBox2;
        private System.Windows.Forms.TextBox sd_iterBox2;
        private System.Windows.Forms.Label label14;
        /// <summary>
        /// In panel3, the Alternative 2 panel of the sum tab, despite the number 1.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ComboBox sd_altComBox1;
        private System.Windows.Forms.TextBox sd_fireBox1;
        private System.Windows.Forms.TextBox sd_perBox1;
        private System.Windows.Forms.TextBox sd_iterBox1;
        /// <summary>
        /// In panel4, the Alternative 1 panel of the sum tab.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TextBox tbATSum;
        private System.Windows.Forms.TextBox tbATMean;
        private System.Windows.Forms.TextBox tbFLSum;
        private System.Windows.Forms.TextBox tbFLMean;
        private System.Windows.Forms.TextBox tbOVSum;
        private System.Windows.Forms.TextBox tbOVMean;
        private System.Windows.Forms.Label label29;
        /// <summary>
        /// Starts checked and hidden; shown only while the sum-difference tab is selected.
        /// </summary>
        private System.Windows.Forms.CheckBox sd_checkTreatedOnly;
        /// <summary>
        /// Fourth metric box in groupBox2; it takes part in select-all and in the cross-alternative
        /// loop like the other three.
        /// </summary>
        private System.Windows.Forms.CheckBox checkCmpBp;
    }
}
