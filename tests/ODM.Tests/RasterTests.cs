/*
 * Drives the raster tools of the add-in. These are Add OptFuels Data, Comparison, ASCII Dump,
 * Save, and the rUtils and rasterUtil helpers. The tests compare cell values read back from map
 * layers with the source ASCII grids of the alternatives. Grid reads an ASCII grid file and Cells
 * reads a layer's first band. Both round to 4 decimals and turn NoData into NaN, so the two can be
 * compared directly. Result files are named by iteration, fire and period: arrivaltime2_1_1 is
 * iteration 2, fire 1, period 1. Cache copies these grids into results\gis the way a first load
 * leaves them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Geodatabase;
using esriUtil;
using ODM_Code;
using Xunit;
using static ODM.Tests.AddInHost;

namespace ODM.Tests
{
    public class RasterTests
    {
        /// <summary>The cell values of an ASCII grid file to 4 decimals, NoData as NaN, row by row.</summary>
        private static double[] Grid(string path)
        {
            string[] lines = File.ReadAllLines(path);
            // The sixth header line (index 5) holds the NODATA value, split on spaces or tabs.
            // Grid relies on exactly six header lines.
            double noData = double.Parse(lines[5].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)[1], CultureInfo.InvariantCulture);
            // Values are parsed with the invariant culture, so the helper still works after a test
            // switches to de-DE.
            return lines.Skip(6).SelectMany(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                .Select(v => double.Parse(v, CultureInfo.InvariantCulture)).Select(v => v == noData ? double.NaN : Math.Round(v, 4)).ToArray();
        }

        /// <summary>The first band of a raster layer's raster to 4 decimals, NoData as NaN, row by row.</summary>
        private static double[] Cells(ILayer layer)
        {
            IRaster raster = ((IRasterLayer)layer).Raster;
            IRasterProps props = (IRasterProps)raster;
            // Only the first pixel block of a default cursor is read. For the small test rasters
            // (4 by 2 cells) that block is expected to hold every cell.
            IPixelBlock3 block = (IPixelBlock3)((IRaster2)raster).CreateCursorEx(null).PixelBlock;
            Array data = (Array)block.get_PixelData(0);
            // NoDataValue holds one entry per band; the first band's entry is used.
            double noData = Convert.ToDouble(((Array)props.NoDataValue).GetValue(0));
            List<double> cells = new List<double>();
            for (int r = 0; r < props.Height; r++)
                for (int c = 0; c < props.Width; c++)
                {
                    // The pixel array is indexed column first, then row.
                    double v = Convert.ToDouble(data.GetValue(c, r));
                    cells.Add(v == noData ? double.NaN : Math.Round(v, 4));
                }
            return cells.ToArray();
        }

        private static ILayer Layer(string name)
        {
            for (int i = 0; i < Map.LayerCount; i++)
                if (Map.get_Layer(i).Name == name)
                    return Map.get_Layer(i);
            // Throwing with the name makes a missing layer fail the test with a readable message.
            throw new Exception("No layer " + name);
        }

        private static string[] Children(ILayer group)
        {
            ICompositeLayer composite = (ICompositeLayer)group;
            // Names come back in the group's own order, top to bottom.
            return Enumerable.Range(0, composite.Count).Select(i => composite.get_Layer(i).Name).ToArray();
        }

        private static void Check(Form form, string name)
        {
            Find<CheckBox>(form, name).Checked = true;
        }

        /// <summary>Answers Add OptFuels Data with fire 1, period 1, No Action and Treatment at the iteration.</summary>
        internal static Action<Form> AddData(string iteration)
        {
            return f =>
            {
                Assert.Equal("S2_Thin", f.Controls.Find("comboBox1", true)[0].Text);
                Assert.True(Find<CheckBox>(f, "fire1CheckBox").Enabled && !Find<CheckBox>(f, "fire2CheckBox").Enabled);
                Assert.True(Find<CheckBox>(f, "period2CheckBox").Enabled && !Find<CheckBox>(f, "period3CheckBox").Enabled);
                Check(f, "fire1CheckBox");
                Check(f, "period1CheckBox");
                Check(f, "checkNA");
                Check(f, "checkTr");
                Type(f, "iterationBox", iteration);
                Find<Button>(f, "btnAddData").PerformClick();
            };
        }

        [Fact]
        public void AddOptFuelsDataBuildsTheFireGroupsAndCachesTheRasters()
        {
            Run(() =>
            {
                Choose("S2_Thin");
                string gis = Input + "/S2_Thin/results/gis/";

                Assert.Contains("Using iteration 2", Click("Add OptFuels Data", AddData(""), Ok, Ok)[0]);

                ILayer fire = Layer("S2_Thin Fire 1");
                Assert.Equal(new[] { "No Action", "Treatment (2)" }, Children(fire));
                ILayer noAction = ((ICompositeLayer)fire).get_Layer(0), treatment = ((ICompositeLayer)fire).get_Layer(1);
                // Each fire group holds one layer per result type for each checked period.
                Assert.Equal(new[] { "Arrival Time, Period 1", "Burn Probability, Period 1", "Expected Loss, Period 1", "Flame Length, Period 1" }, Children(noAction));
                Assert.Equal(Grid(Input + "/S2_Thin/results/arrivaltime2_1_1.txt"), Cells(((ICompositeLayer)treatment).get_Layer(0)));
                // Map order from the top: the ignition of fire 1, the treatment regime and period
                // layers, then the fire group.
                Assert.Equal(new[] { "ignition1", "S2_Thin Treatment Regime", "S2_Thin Treatment Period", "S2_Thin Fire 1" }, Enumerable.Range(0, Map.LayerCount).Select(i => Map.get_Layer(i).Name));
                Assert.Equal(Grid(Input + "/S2_Thin/results/TR_period.txt"), Cells(Layer("S2_Thin Treatment Period")));
                // The first load caches No Action grids (iteration 0), treatment grids and the
                // treatment regime as .tif files under results\gis.
                Assert.True(File.Exists(gis + "arrivaltime0_1_1.tif") && File.Exists(gis + "objvalues2_1_1.tif") && File.Exists(gis + "treatRegime.tif"));

                // A second run reads the cached rasters: their source grids are gone.
                File.Delete(Input + "/S2_Thin/results/arrivaltime2_1_1.txt");
                // Naming iteration 2 explicitly has to give the same group, now built from the
                // cache.
                Click("Add OptFuels Data", AddData("2"), Ok, Ok);
                ILayer cached = ((ICompositeLayer)((ICompositeLayer)Layer("S2_Thin Fire 1")).get_Layer(1)).get_Layer(0);
                Assert.Equal(Grid(gis + "arrivaltime2_1_1.tif"), Cells(cached));

                // Iteration 0 treats unit 1 alone: added without clearing the map, its schedule is
                // its own, not the cached one, and the fire group keeps one child of each name.
                File.WriteAllText(Input + "/S2_Thin/results/Out_Int_RP_0.txt", "CUT_UN_ID\tINT_RP\tINT_PRJ_ID\tSELECTED\n1\t1\t2\t1\n");
                Click("Add OptFuels Data", f =>
                {
                    // With the map kept, the new treatment group joins the existing fire group
                    // instead of replacing it.
                    Find<CheckBox>(f, "chkClearMap").Checked = false;
                    AddData("0")(f);
                }, Ok, Ok);
                // Sorted so that only the names matter. A second No Action child would break the
                // equality.
                Assert.Equal(new[] { "No Action", "Treatment (0)", "Treatment (2)" }, Children(Layer("S2_Thin Fire 1")).OrderBy(n => n));
                Assert.Equal(2, Cells(Layer("S2_Thin Treatment Period")).Count(c => !double.IsNaN(c)));
            });
        }

        [Fact]
        public void AddOptFuelsDataAddsTheIgnitionOfTheCheckedFiresOnly()
        {
            Run(() =>
            {
                Choose("S2_Thin");
                string alternative = Input + "/S2_Thin/";
                // Gives fire 2 its own result grid, input file and ignition shapefile, all copied
                // from fire 1 with the names changed.
                File.Copy(alternative + "results/arrivaltime0_1_1.txt", alternative + "results/arrivaltime0_2_1.txt");
                File.WriteAllText(alternative + "inputfile2.asc", Lines(alternative + "inputfile1.asc").Replace("ignition1", "ignition2"));
                foreach (string file in Directory.GetFiles(Input, "ignition1.*"))
                    File.Copy(file, file.Replace("ignition1", "ignition2"));

                Click("Add OptFuels Data", f =>
                {
                    Check(f, "fire2CheckBox");
                    Check(f, "period1CheckBox");
                    Find<Button>(f, "btnAddData").PerformClick();
                }, Ok, Ok);

                // Only fire 2 was checked, so ignition2 is added and ignition1 is not.
                Assert.Equal(new[] { "ignition2", "S2_Thin Fire 2" }, Enumerable.Range(0, Map.LayerCount).Select(i => Map.get_Layer(i).Name));
            });
        }

        [Fact]
        public void AddOptFuelsDataRefusesAnIterationWithoutResults()
        {
            Run(() =>
            {
                Choose("S2_Thin");
                Assert.Contains("Invalid iteration chosen", Click("Add OptFuels Data", f =>
                {
                    AddData("5")(f);
                    f.Close();
                }, Ok)[0]);
                Assert.Equal(0, Map.LayerCount);
            });
        }

        /// <summary>Caches an alternative's result grids in results\gis as Add OptFuels Data does.</summary>
        private static void Cache(string alternative)
        {
            // The pattern matches fire 1 grids of every period. arrivaltime0_1_2.txt, for example,
            // becomes gis\arrivaltime0_1_2.tif with its content unchanged.
            string results = Input + "/" + alternative + "/results/";
            Directory.CreateDirectory(results + "gis");
            foreach (string grid in Directory.GetFiles(results, "*_1_*.txt"))
                File.Copy(grid, results + "gis/" + Path.GetFileNameWithoutExtension(grid) + ".tif");
        }

        private static double[] Pairs(double[] a, double[] b, Func<double, double, double> cell)
        {
            // Pairs cells by position and rounds each result as Cells does, so the arrays can be
            // compared with Equal.
            return a.Zip(b, cell).Select(v => Math.Round(v, 4)).ToArray();
        }

        [Fact]
        public void ComparisonMapsTheDifferenceOfTwoAlternativesAndItsSign()
        {
            Run(() =>
            {
                Choose("S2_Thin");
                Cache("S2_Thin");
                Cache("S1_NA");

                List<string> messages = Click("Comparison", f =>
                {
                    Pick(f, "altComBox1", "S2_Thin");
                    Pick(f, "altComBox2", "S1_NA");
                    foreach (string box in new[] { "fireBox1", "fireBox2", "periodBox1", "periodBox2" })
                        Type(f, box, "1");
                    foreach (string box in new[] { "useBestSol1", "useBestSol2", "checkCmpAt", "checkCmpBin" })
                        Check(f, box);
                    Press(f, "button1");
                }, Ok, Ok);

                // The first message gives the best solutions used: iteration 2 for S2_Thin and 0
                // for S1_NA.
                Assert.Equal("Solution Values: 2 | 0", messages[0]);
                double[] difference = Pairs(Grid(Input + "/S2_Thin/results/arrivaltime2_1_1.txt"), Grid(Input + "/S1_NA/results/arrivaltime0_1_1.txt"), (a, b) => a - b);
                Assert.Equal(difference, Cells(Layer("Arrival Time Comparison")));
                // The binary layer holds the sign of each difference: -1, 0 or 1.
                Assert.Equal(difference.Select(d => (double)Math.Sign(d)), Cells(Layer("Arrival Time Binary Comparison")));
            });
        }

        [Fact]
        public void ComparisonStopsWithoutALayerWhenItsInputOrCalculationFails()
        {
            Run(() =>
            {
                Choose("S2_Thin");
                Cache("S2_Thin");
                Cache("S1_NA");
                Window.AddData(Input + "/treatgrid.txt");
                // One grid of each comparison has another size than its partner.
                string small = "ncols 1\nnrows 1\nxllcorner 500000\nyllcorner 4000000\ncellsize 30\nNODATA_value -9999\n5\n";
                File.WriteAllText(Input + "/S1_NA/results/gis/arrivaltime0_1_1.tif", small);
                File.WriteAllText(Input + "/S2_Thin/results/gis/nodeflamelength0_1_1.tif", small);

                List<string> messages = Click("Comparison", f =>
                {
                    // Tab 2 is the node flame length reclass. The first press has no threshold, so
                    // it gives the input error, and the map still holds only the treatgrid layer.
                    Find<TabControl>(f, "tabControl1").SelectedIndex = 2;
                    Pick(f, "nflrAlternativeBox", "S2_Thin");
                    Type(f, "nflrFireBox", "1");
                    Type(f, "nflrPeriodBox", "1");
                    Press(f, "button1");
                    Assert.Equal(1, Map.LayerCount);
                    Type(f, "nflrThresholdBox", "4");
                    Press(f, "button1");

                    Find<TabControl>(f, "tabControl1").SelectedIndex = 0;
                    Pick(f, "altComBox1", "S2_Thin");
                    Pick(f, "altComBox2", "S1_NA");
                    foreach (string box in new[] { "useBestSol1", "useBestSol2", "checkCmpAt" })
                        Check(f, box);
                    Press(f, "button1");
                    f.Close();
                }, Ok, Ok, Ok, Ok);

                Assert.Equal(new[] { "Comparison Input Error: You must input a numeric threshold.", "Comparison Calculation Error: The rasters differ in size.",
                    "Solution Values: 2 | 0", "Comparison Calculation Error: The rasters differ in size." }, messages);
                Assert.Equal(0, Map.LayerCount);
            });
        }

        [Fact]
        public void ComparisonMarksCellsThatTreatmentBringsBelowTheFlameLengthThreshold()
        {
            Run(() =>
            {
                Choose("S2_Thin");
                Cache("S2_Thin");

                Click("Comparison", f =>
                {
                    Find<TabControl>(f, "tabControl1").SelectedIndex = 2;
                    Pick(f, "nflrAlternativeBox", "S2_Thin");
                    Type(f, "nflrFireBox", "1");
                    Type(f, "nflrPeriodBox", "1");
                    Type(f, "nflrThresholdBox", "4");
                    Press(f, "button1");
                });

                double[] expected = Pairs(Grid(Input + "/S2_Thin/results/nodeflamelength0_1_1.txt"), Grid(Input + "/S2_Thin/results/nodeflamelength2_1_1.txt"),
                    (none, best) => none > 4 && best < 4 && best > 0 ? 1 : 0);
                // Guards that the data has at least one such cell, so an all-zero layer cannot
                // pass.
                Assert.Contains(1.0, expected);
                Assert.Equal(expected, Cells(Layer("Node Flamelength Diff Reclass")));
            });
        }

        [Fact]
        public void ComparisonSumsTheDifferencesAndReportsAPairedTTestPerRaster()
        {
            Run(() =>
            {
                Choose("S2_Thin");
                Cache("S2_Thin");
                Cache("S1_NA");
                double[] treated = Grid(Input + "/S2_Thin/results/arrivaltime2_1_1.txt"), none = Grid(Input + "/S1_NA/results/arrivaltime0_1_1.txt");

                Click("Comparison", f =>
                {
                    // Tab 1 summarises the differences between the two alternatives.
                    Find<TabControl>(f, "tabControl1").SelectedIndex = 1;
                    Pick(f, "sd_altComBox1", "S2_Thin");
                    Pick(f, "sd_altComBox2", "S1_NA");
                    foreach (string box in new[] { "sd_fireBox1", "sd_fireBox2", "sd_perBox1", "sd_perBox2" })
                        Type(f, box, "1");
                    Check(f, "checkBox1");
                    Check(f, "checkBox2");
                    Press(f, "button1");

                    // The sum is compared to 2 decimals and the mean to 3, since the text boxes
                    // show rounded values.
                    Assert.Equal(treated.Sum() - none.Sum(), double.Parse(Find<TextBox>(f, "tbATSum").Text), 2);
                    Assert.Equal(treated.Average() - none.Average(), double.Parse(Find<TextBox>(f, "tbATMean").Text), 3);
                    // n is the number of cell pairs: 4 by 2 cells gives 8.
                    Assert.Equal("n = 8", Find<Label>(f, "label29").Text);
                    f.Close();
                });

                List<Form> reports = Application.OpenForms.Cast<Form>().Where(f => f.Text.StartsWith("Paired T-Test for ")).ToList();
                // One report form opens per raster type, titled "Paired T-Test for " (18
                // characters) plus the raster name.
                Assert.Equal(new[] { "arrivaltime", "nodeflamelength", "objvalues", "burnprobability" }, reports.Select(f => f.Text.Substring(18)));
                // Units 1 and 3 are VALUECAT 1, units 2 and 4 VALUECAT 2: four cell pairs each.
                string report = reports[0].Controls[0].Text;
                // Each VALUECAT row of the report starts with the category and its count of 4 cell
                // pairs.
                Assert.Contains("\n1\t4\t", report);
                Assert.Contains("\n2\t4\t", report);
            });
        }

        [Fact]
        public void AsciiDumpWritesTheGridWithNoDataAsMinus9999()
        {
            Run(() =>
            {
                Directory.CreateDirectory(Drive + "/out");
                // Numbers keep their decimal point on a machine whose numbers take a comma.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Click("ASCII Dump", f =>
                {
                    Type(f, "rasterTextBox", InputC + "\\S2_Thin\\results\\arrivaltime0_1_2.txt");
                    Type(f, "folderTextBox", "C:\\out");
                    Type(f, "nameTextBox", "dump");
                    Press(f, "dumpButton");
                }, Ok);

                string[] lines = File.ReadAllLines(Drive + "/out/dump.txt");
                // The header keeps its padded labels and writes NODATA as -9999.
                Assert.Equal(new[] { "ncols         4", "nrows         2", "xllcorner     500000", "yllcorner     4000000", "cellsize      30", "NODATA_value  -9999" }, lines.Take(6));
                Assert.EndsWith(" -9999 ", lines[7]);
                Assert.Equal(Grid(Input + "/S2_Thin/results/arrivaltime0_1_2.txt"), Grid(Drive + "/out/dump.txt"));
            });
        }

        [Fact]
        public void SaveWritesTheChosenRasterLayerOfAGroupToTheFolderNameAndFormat()
        {
            Run(() =>
            {
                Directory.CreateDirectory(Drive + "/out");
                Choose("S2_Thin");
                Click("Add OptFuels Data", AddData(""), Ok, Ok);

                // Save opens its form without waiting, so the form is found by its title.
                Click("Save");
                Form form = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Save Raster");
                // Raster layers inside groups are listed by their path, with " > " between the
                // group and layer names.
                Pick(form, "cmbRaster", "S2_Thin Fire 1 > Treatment (2) > Arrival Time, Period 1");
                Type(form, "txtFolder", "C:\\out");
                Type(form, "txtName", "saved");
                Pick(form, "cmbType", "TIFF");
                Answer(() => Press(form, "btnSave"), Ok);

                Assert.Equal(Grid(Input + "/S2_Thin/results/arrivaltime2_1_1.txt"), Grid(Drive + "/out/saved.tif"));
            });
        }

        [Fact]
        public void ResultFoldersGiveTheirFiresPeriodsIterationsAndBestSolution()
        {
            Run(() =>
            {
                string made = Drive + "/made/";
                Directory.CreateDirectory(made);
                // The files can be empty because the tools read only their names: iteration, fire
                // and period.
                foreach (string grid in new[] { "arrivaltime0_1_1.txt", "arrivaltime0_3_2.txt", "arrivaltime7_2_1.txt" })
                    File.WriteAllText(made + grid, "");
                File.WriteAllText(made + "SimulatedAnnealing.txt", "ITERATION\tEXP_LOSS\n0\t50\n3\t20\n7\t20\n9\t30\n");
                rUtils ru = new rUtils();

                // The highest fire number among the names is 3, from arrivaltime0_3_2.
                Assert.Equal(3, ru.CheckMultifireBounds("C:\\made"));
                // The highest period number is 2.
                Assert.Equal(2, ru.CheckPeriodBounds("C:\\made"));
                // A result file for iteration 7 exists, but none for 5.
                Assert.True(ru.CheckIteration("C:\\made", 7));
                Assert.False(ru.CheckIteration("C:\\made", 5));
                Assert.Equal(3, ru.GetBestSolutionNum("C:\\made"));
                // A folder without a SimulatedAnnealing.txt gives 0.
                Assert.Equal(0, ru.GetBestSolutionNum("C:\\missing"));
            });
        }

        [Fact]
        public void ArrivalTimeClassesTakeTheirLowerBreakAndLeaveZeroAndOutliersAsNoData()
        {
            Run(() =>
            {
                // Six arrival times around the class breaks: -3000, -300, 0, 299.9, 300 and 5000.
                File.WriteAllText(Drive + "/times.txt", "ncols 6\nnrows 1\nxllcorner 0\nyllcorner 0\ncellsize 30\nNODATA_value -9999\n-3000 -300 0 299.9 300 5000\n");
                rasterUtil eru = new rasterUtil();
                IRasterLayer layer = new RasterLayerClass();

                // The grid is remapped with the add-in's arrival time classes, and the resulting
                // raster is wrapped in a layer so Cells can read it.
                layer.CreateFromRaster(eru.createRaster(eru.calcRemapFunction(eru.returnRaster("C:\\times.txt"), new rUtils().GetArrivalTimeClasses())));

                // Each value takes the class whose lower break it reaches: 299.9 stays in class 1
                // while 300 moves to 2. 0 and 5000 fall in no class and become NoData.
                Assert.Equal(new[] { -4, -1, double.NaN, 1, 2, double.NaN }, Cells(layer));
            });
        }
    }
}
