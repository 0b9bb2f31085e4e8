/*
 * Builds a report on one alternative, chosen from the names that rUtils.GetAlternativeList returns
 * for the analysis area's input folder, shows it in the form, can save it as a text file and can
 * print that file. On load the combo box is filled and preset to the configured current
 * alternative. The generate click builds the alternative, results and gis paths into fields, then
 * runs five section methods in a fixed order. Each section fills its own controls and, when a new
 * file was asked for, appends to the shared writer sw, which the click opens first and closes
 * last. Printing reads the most recently saved file through the shared reader sr, one page per
 * PrintPage call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ODM_Code.Forms
{
    public partial class ScenarioMetaForm : Form
    {
        /// <summary>
        /// Both roots are built once, when the form is constructed, from the analysisArea setting
        /// at that moment; a later change to the setting does not reach a form that is already
        /// open.
        /// </summary>
        String dbfPath = "C:\\magfire\\" + ConfigSettings.ReadSetting("analysisArea");
        String inputPath = "C:\\magfire\\" + ConfigSettings.ReadSetting("analysisArea") + "\\input";
        /// <summary>
        /// The alternative, results and gis paths are empty until the generate button has been
        /// clicked; every section method and clearOldReports read them, so they must be set first.
        /// </summary>
        String alternativePath = "";
        String resultsPath = "";
        String gisPath = "";
        /// <summary>
        /// Holds the path of the last report file this form wrote and stays empty until one is
        /// written; printing refuses to run while it is empty.
        /// </summary>
        String reportTextName = "";
        private rUtils ru;
        /// <summary>
        /// sw is open only during a generate click that asked for a new file and is null otherwise;
        /// sr is open only while printButton_Click is printing.
        /// </summary>
        private System.IO.StreamWriter sw;
        private System.IO.StreamReader sr;

        public ScenarioMetaForm()
        {
            InitializeComponent();
            ru = new rUtils();
        }

        public void ScenarioMetaForm_Load(object sender, EventArgs e)
        {
            // Items are added in the order the list returns them, so the combo box keeps that
            // order.
            List<String> listAlternatives = ru.GetAlternativeList(inputPath);
            foreach (String alt in listAlternatives)
            {
                alternativeSelectBox.Items.Add(alt);
            }

            // The section methods read alternativeSelectBox.Text, so the configured current
            // alternative is what a first click uses unless the user picks another.
            alternativeSelectBox.SelectedText = ConfigSettings.ReadSetting("currentAlternative");
        }

        private void butLoadData_Click(object sender, EventArgs e)
        {
            //Determine the important paths regarding the alternative
            alternativePath = inputPath + "\\" + alternativeSelectBox.Text;
            // For an input folder C:\magfire\Area\input and alternative X, this gives
            // ...\input\X\results, and the next line gives ...\input\X\results\gis.
            resultsPath = inputPath + "\\" + alternativeSelectBox.Text + "\\" + "results";
            gisPath = inputPath + "\\" + alternativeSelectBox.Text + "\\" + "results" + "\\" + "gis";

            //Determine whether or not to clear old report files from the results folder
            if (clearOldReportsCheckBox.Checked == true)
            {
                // This runs before the new report file is created, so the file made by this click
                // is not among those deleted. It also sits outside the try blocks, so a failure
                // here ends the click before any section runs.
                clearOldReports(resultsPath);
            }

            //Determine whether or not to create a new metadata text file.
            bool newMetaFile = createNewFileCheckbox.Checked;
            // The writer is created outside the try blocks too, so if the results folder is
            // missing the click stops here and no section is filled.
            if (newMetaFile)
            {
                //Create a new report text file and write the header date.
                reportTextName = resultsPath + "\\" + "Report_" + System.DateTime.Now.ToString("yyMMdd_HHmmss") + ".txt";
                // The name is "Report_" plus a two-digit year, month, day, then 24-hour clock
                // hours, minutes and seconds. An existing file of the same name is overwritten.
                sw = new System.IO.StreamWriter(reportTextName, false, System.Text.Encoding.ASCII);
                sw.WriteLine("OptFuels Report");
                sw.WriteLine(System.DateTime.Now.ToString());
                sw.WriteLine();
            }

            //General Information
            try
            {
                // Each section has its own try, so a failure in one shows a message box and the
                // remaining sections still run. The IOException catch comes first because the
                // general Exception catch would otherwise take it.
                updateMainParams(newMetaFile);
            }
            catch (System.IO.IOException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Source + "\n" + ex.Message + "\n" + ex.StackTrace, "IO Error");
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Source + "\n" + ex.Message + "\n" + ex.StackTrace, "Data Read Error");
            }

            //Fire Params
            try
            {
                updateFireParams(newMetaFile);
            }
            catch (System.IO.IOException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Source + "\n" + ex.Message + "\n" + ex.StackTrace, "IO Error");
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Source + "\n" + ex.Message + "\n" + ex.StackTrace, "Data Read Error");
            }

            //Area Constraints
            try
            {
                // This must run before updateCostTable, which decides whether costs exist from the
                // row count of the grid filled here.
                updateAreaConstraints(newMetaFile);
            }
            catch (System.IO.IOException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Source + "\n" + ex.Message + "\n" + ex.StackTrace, "IO Error");
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Source + "\n" + ex.Message + "\n" + ex.StackTrace, "Data Read Error");
            }

            //Acres Treated
            try
            {
                updateAcresTreated(newMetaFile);
            }
            catch (System.IO.IOException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Source + "\n" + ex.Message + "\n" + ex.StackTrace, "IO Error");
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Source + "\n" + ex.Message + "\n" + ex.StackTrace, "Data Read Error");
            }

            //Cost Calculations
            try
            {
                updateCostTable(newMetaFile);
            }
            catch (System.IO.IOException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Source + "\n" + ex.Message + "\n" + ex.StackTrace, "IO Error");
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Source + "\n" + ex.Message + "\n" + ex.StackTrace, "Data Read Error");
            }

            if (sw != null)
            {
                // Setting sw back to null after closing leaves the form in the same state a click
                // without a new file starts from.
                sw.WriteLine("\r\n===========================\r\nEnd of Report.");
                sw.Close();
                sw = null;
            }

        }

        //Fill out form's text boxes that gives basic information about alternative
        private void updateMainParams(bool writeNewDocument)
        {
            String tAlternative = alternativeSelectBox.Text;
            // The number is the text between the first character and the first underscore: "A12_x"
            // gives IndexOf 3, then Substring(1, 2) = "12", parsed as 12. A name with no
            // underscore gives a length of -2, so Substring throws and the caller reports a data
            // read error before any label is set.
            String alternativeString = tAlternative.Substring(1, (tAlternative.IndexOf("_") - 1));
            int tScenario = int.Parse(alternativeString);

            // The best solution number is needed first because it selects which treatment run's
            // expected loss is read two lines below.
            int bestSolNum = ru.GetBestSolutionNum(resultsPath);
            String tEL_NA = ru.Meta_getNoActionExpLoss(resultsPath);
            tEL_NA = ru.Meta_truncate(tEL_NA);
            String tEL_TR = ru.Meta_getTreatmentExpLoss(resultsPath, bestSolNum);
            tEL_TR = ru.Meta_truncate(tEL_TR);

            labAnalysisArea.Text = ConfigSettings.ReadSetting("analysisArea");
            labNumberPeriods.Text = ConfigSettings.ReadSetting("PeriodCount");
            labExpLossNA.Text = tEL_NA;
            labExpLossTR.Text = tEL_TR;
            labBestSol.Text = bestSolNum.ToString();
            
            //Write to the text file if requested
            if (writeNewDocument)
            {
                sw.WriteLine("Analysis Area: " + ConfigSettings.ReadSetting("analysisArea"));
                sw.WriteLine("Number of Periods: " + ConfigSettings.ReadSetting("PeriodCount"));
                sw.WriteLine();
                sw.WriteLine("Expected Loss, No Action: " + tEL_NA);
                sw.WriteLine("Expected Loss, Best Treatment: " + tEL_TR);
                sw.WriteLine("Best Solution Iteration: " + bestSolNum.ToString());
                sw.WriteLine();
            }
        }

        //Update the fire parameters text box
        private void updateFireParams(bool writeNewDocument)
        {
            String tAlternative = alternativeSelectBox.Text;
            String alternativeString = tAlternative.Substring(1, (tAlternative.IndexOf("_") - 1));
            int tScenario = int.Parse(alternativeString);
            // Same parse as in updateMainParams; the resulting number selects which fire scenarios
            // rUtils returns for this alternative.
            Dictionary<int, String[]> dataDict = ru.Meta_getFireScenInfo(alternativePath, tScenario);

            String box1 = "";
            // When no data comes back, the text box is emptied and, if a file is being written,
            // the section gets only its heading and a blank line.
            if (dataDict != null)
            {
                foreach (int tKey in dataDict.Keys)
                {
                    String[] tData = dataDict[tKey];
                    box1 = box1 + "Fire Scenario: " + tKey + "\r\n";
                    // Each array must hold at least seven entries. Indexes 0, 1, 2, 4, 5 and 6 are
                    // shown and index 3 is not; wind is listed before foliar moisture even though
                    // its indexes come later.
                    box1 = box1 + "   " + "Weight: " + tData[0] + "\r\n";
                    box1 = box1 + "   " + "Description: " + tData[1] + "\r\n";
                    box1 = box1 + "   " + "Ignition File: " + tData[2] + "\r\n";
                    box1 = box1 + "   " + "Wind Speed: " + tData[5] + "\r\n";
                    box1 = box1 + "   " + "Wind Direction: " + tData[6] + "\r\n";
                    box1 = box1 + "   " + "Foliar Moist.: " + tData[4] + "\r\n";
                    box1 = box1 + "\r\n";
                }
            }
            fireParamsTextBox.Text = box1;

            if (writeNewDocument)
            {
                sw.WriteLine("===========================");
                sw.WriteLine("Fire Parameters");
                sw.WriteLine();

                sw.WriteLine(box1);
            }
        }

        //Update the area constraints data grid view
        private void updateAreaConstraints(bool writeNewDocument)
        {
            List<String> listData = ru.Meta_getAreaConstraints(this.alternativePath);
            // Emptying first means rows from an earlier alternative do not linger, even when the
            // new list comes back empty.
            dataGridView1.Rows.Clear();

            if (writeNewDocument)
            {
                sw.WriteLine("===========================");
                sw.WriteLine("Acre Constraints\r\n");
                sw.WriteLine("NAME \tLOWER \tUPPER \tPERIOD");
            }

            foreach(String aLine in listData)
            {
                // Cells fill the grid columns in the order they were added: name, lower, upper,
                // period, REL. The file gets the line unchanged, tabs included.
                String[] segLine = aLine.Split(new char[] { '\t' });
                // The grid was emptied above, so generating again for the same alternative shows
                // its rows once.
                dataGridView1.Rows.Add(segLine);

                if (writeNewDocument)
                {
                    sw.WriteLine(aLine);
                }
            }
        }

        //Update text box that displays acres treated by treatment
        private void updateAcresTreated(bool writeNewDocument)
        {
            String treatPeriodPath = gisPath + "\\treatPeriod.tif";
            String treatRegimePath = gisPath + "\\treatRegime.tif";
            // Both rasters must exist. If either is missing, the user is told, the text box keeps
            // whatever it held and the report file gets nothing for this section.
            if (!File.Exists(treatPeriodPath) || !File.Exists(treatRegimePath))
            {
                MessageBox.Show("Treatment Schedule rasters not detected. Please create them using the\n" +
                    "\"Add OptFuels Data\" utility", "Files Not Found");
                return;
            }

            Dictionary<int, double[]> dataDict = ru.Meta_calcAreaTreated(gisPath);

            String tOutput = "";

            double sumPeriod1 = 0.0;
            double sumPeriod2 = 0.0;
            double sumPeriod3 = 0.0;

            // Only the first three entries of each array are read, so each must have at least
            // three. For example, a treatment with 10, 0 and 5 acres adds 10, 0 and 5 to the three
            // running totals, and the grand total is the sum of those totals.
            foreach (int tKey in dataDict.Keys)
            {
                tOutput = tOutput + "Treatment: " + tKey.ToString();
                tOutput = tOutput + "\nPeriod 1: " + dataDict[tKey][0];
                tOutput = tOutput + "\nPeriod 2: " + dataDict[tKey][1];
                tOutput = tOutput + "\nPeriod 3: " + dataDict[tKey][2];
                tOutput = tOutput + "\n\n";

                sumPeriod1 += dataDict[tKey][0];
                sumPeriod2 += dataDict[tKey][1];
                sumPeriod3 += dataDict[tKey][2];
            }

            tOutput = tOutput + "Period 1 Total: " + sumPeriod1 + "\n";
            tOutput = tOutput + "Period 2 Total: " + sumPeriod2 + "\n";
            tOutput = tOutput + "Period 3 Total: " + sumPeriod3 + "\n";
            tOutput = tOutput + "Grand Total: " + (sumPeriod1 + sumPeriod2 + sumPeriod3).ToString();

            acresTb.Text = tOutput;

            if (writeNewDocument)
            {
                sw.WriteLine("===========================");
                sw.WriteLine("Acres Treated\r\n");
                sw.WriteLine(tOutput);
            }
        }

        //Update text box that displays treatment costs
        private void updateCostTable(bool writeNewDocument)
        {
            //If the area constraints don't exist, there is currently no location to gather cost data. Output an error message and exit.
            if(this.dataGridView1.RowCount < 4)
            {
                // The grid does not allow user-added rows, so RowCount equals the number of
                // constraint lines shown. With fewer than four, no cost section goes into the
                // report file.
                this.tbCostBox.Text = "Costs not defined.";
                return;
            }

            Dictionary<int,double> dataDict = ru.Meta_getCostAmounts(this.alternativePath);

            String tOutput = "";
            foreach(int tKey in dataDict.Keys)
            {
                // The "C" format uses the current culture's currency symbol and decimal places, so
                // the text depends on the machine's regional settings.
                tOutput = tOutput + tKey.ToString() + ": " + dataDict[tKey].ToString("C") + "\n";
            }

            tbCostBox.Text = tOutput;

            if (writeNewDocument)
            {
                sw.WriteLine("===========================");
                sw.WriteLine("Treatment Costs\r\n");
                sw.WriteLine(tOutput);
            }
        }

        //Open the print dialog in order to print the report using a local printer
        private void printButton_Click(object sender, EventArgs e)
        {
            // reportTextName is set only when a generate click writes a new file, and it keeps
            // pointing at that file through later clicks and alternative changes.
            if (reportTextName.Equals(""))
            {
                MessageBox.Show("Could not determine report text file location. Please create a new one by checking the\n" +
                    "\"Write New Metadata Report\" box and pressing the \"Generate\" button.", "Report Print Error");
                return;
            }

            printScenDataDialog.Document = printScenDataDocument;
            DialogResult dr = printScenDataDialog.ShowDialog();
            // document_PrintPage reads from sr, so it must be open before Print. Print returns
            // only after every page has been produced, so it is closed afterwards, or when Print
            // fails.
            sr = new System.IO.StreamReader(reportTextName);
            try
            {
                if (dr == System.Windows.Forms.DialogResult.OK)
                {
                    // Print raises PrintPage once per page, each call continuing from where sr
                    // stopped, until a handler sets HasMorePages to false.
                    printScenDataDocument.Print();
                }
            }
            finally
            {
                sr.Close();
            }
        }

        //Produce a page of the report to print. Loops until all text has been printed.
        private void document_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Both fonts are created for each page and disposed at the end of the handler.
            Font tFontHeader = new Font("Calibri", 18, FontStyle.Bold);        
            Font tFontNormal = new Font("Calibri", 12, FontStyle.Regular);

            float linesPerPage = 0;
            float yPos = 0;
            int count = 0;
            float leftMargin;
            float topMargin;
            string line = null;
            
            // The margins and the line height are in hundredths of an inch, the units Windows draws in;
            // Mono's print surface draws in points whatever its page unit says.
            float drawUnitsPerHundredth = Type.GetType("Mono.Runtime") != null ? 0.72f : 1f;

            // MarginBounds.Left is an integer, so the division truncates before scaling: a left
            // margin of 101 gives 50, or 36 on Mono after the 0.72 factor.
            leftMargin = e.MarginBounds.Left / 2 * drawUnitsPerHundredth;
            topMargin = e.MarginBounds.Top / 2 * drawUnitsPerHundredth;

            line = null;

            // The count uses the full margin height and is kept as a float, so a height of 900
            // with a line height of 20 allows up to 45 lines on a page.
            linesPerPage = e.MarginBounds.Height / tFontNormal.GetHeight(e.Graphics);

            //Read the contents of the metadata text file, print until reaching the end.
            while (count < linesPerPage && ((line = sr.ReadLine()) != null))
            {
                line = line.Replace("\t", "   ");
                // With a top margin of 100 and a line height of 20 on Windows, the third line
                // (count 2) is drawn at 50 + 40 = 90.
                yPos = topMargin + (count * tFontNormal.GetHeight(e.Graphics) * drawUnitsPerHundredth);
                e.Graphics.DrawString(line, tFontNormal, Brushes.Black, leftMargin, yPos, new StringFormat());
                count++;
            }

            // The loop tests count first, so once a page is full no further line is read and line
            // still holds the last one drawn. A non-null line therefore means the page filled, and
            // null means the file ended.
            if (line != null)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }

            tFontHeader.Dispose();
            tFontNormal.Dispose();
        }

        private void alternativeSelectBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Clear old data
            this.fireParamsTextBox.Text = "";
            // Only the tab contents are cleared; the labels in the two group boxes and the last
            // report file name stay as they were until the next generate click.
            this.dataGridView1.Rows.Clear();
            this.acresTb.Text = "";
            this.tbCostBox.Text = "";
        }

        private void clearOldReports(String resultsPath)
        {
            // "Report*" matches every file in the results folder whose name starts with Report,
            // not only the files this form wrote; a missing folder makes GetFiles throw.
            String[] reportNames = Directory.GetFiles(resultsPath, "Report*");
            foreach(String report in reportNames)
            {
                File.Delete(report);
            }
        }

    }
}
