/*
 * Drives the add-in's area and alternative tools through its toolbar buttons and forms, then
 * checks the configuration settings, map and files those tools leave behind. Every test runs
 * inside Run, and most first call Choose to set up the Demo area. Click presses a toolbar button.
 * It then hands the opened form and the dialogs that follow to the handlers passed after the
 * button name, in that order, and returns the messages shown. The alternative tests check how new
 * S-numbered folders are named and filled, and what parameters.txt gets for the solver. The last
 * test launches the solver on those parameters and reads its log.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ODM_Code.Code;
using Xunit;
using static ODM.Tests.AddInHost;

namespace ODM.Tests
{
    public class AreaAndAlternativeTests
    {
        [Fact]
        public void SelectAnalysisAreaClearsTheMapOnYesAndStoresTheAreaItsPeriodsAndInitialised()
        {
            Run(() =>
            {
                Window.AddData(Input + "/treatgrid.txt");
                // Yes comes before the form handler because the clear-the-map question is asked
                // before the area list opens.
                Click("Select Analysis Area", Yes, f =>
                {
                    Assert.Contains("Demo", Find<ListBox>(f, "areaListBox").Items.Cast<string>());
                    Pick(f, "areaListBox", "Demo");
                    Press(f, "okButton");
                });

                Assert.Equal("Demo", ConfigSettings.ReadSetting("analysisArea"));
                Assert.Equal("true", ConfigSettings.ReadSetting("initialised"));
                // The Demo data holds two treatment periods, so the stored period count reads 2.
                Assert.Equal("2", ConfigSettings.ReadSetting("PeriodCount"));
                Assert.Equal("Select Features", Window.ToolLabel.Text);
                Assert.Equal(0, Map.LayerCount);
            });
        }

        [Fact]
        public void AlternativeComboListsTheSFoldersOfTheAreaAndStoresTheChoice()
        {
            Run(() =>
            {
                foreach (string folder in new[] { "S1_NA", "S2_Burn", "notes" })
                    Directory.CreateDirectory(Drive + "/magfire/Other/input/" + folder);
                Choose("");
                // Pointing the analysis area at Other makes the combo read Other's input folder
                // instead of Demo's.
                ConfigSettings.WriteSetting("analysisArea", "Other");

                // Polling lets the window pick up the changed setting before the combo's items are
                // read.
                Window.Poll();
                ToolStripComboBox box = (ToolStripComboBox)Window.FindItem("Alternative");
                // Sorting makes the check independent of the order in which directories are
                // enumerated.
                Assert.Equal(new[] { "S1_NA", "S2_Burn" }, box.Items.Cast<string>().OrderBy(s => s));
                box.SelectedItem = "S2_Burn";

                Assert.Equal("S2_Burn", ConfigSettings.ReadSetting("currentAlternative"));
            });
        }

        [Fact]
        public void AlternativeSetupCreatesTheNextAlternativeAndItsParameters()
        {
            Run(() =>
            {
                Choose("");
                Click("Alternative Setup", f =>
                {
                    Assert.Equal(new[] { "S1_NA", "S2_Thin" }, Find<ListBox>(f, "alternativesListBox").Items.Cast<string>().OrderBy(s => s));
                    Type(f, "nameTextBox", "Burn");
                    Type(f, "intensityTextBox", "2");
                    Type(f, "clusterSizeTextBox", "3");
                    Press(f, "createButton");
                }, Ok);

                // The highest existing alternative is S2_Thin, so the new one gets number 3 and
                // the typed name: S3_Burn.
                string created = Input + "/S3_Burn";
                foreach (string file in new[] { "_31.DBF", "_54.DBF", "treat.shp", "treatgrid.txt", "inputfile1.asc", "scenarios.txt" })
                    Assert.True(File.Exists(created + "/" + file), file);
                Assert.True(Directory.Exists(created + "/results"));
                // The second line of parameters.txt starts with the new alternative's input and
                // results folders. The typed intensity 2 and cluster size 3 appear after the fixed
                // values.
                Assert.Equal(
                    "C:\\magfire\\Demo\\input\\S3_Burn\tC:\\magfire\\Demo\\input\\S3_Burn\\results\t10\t50\t1\t0.990\t100000.0\t2\t3\t1",
                    File.ReadAllLines(Drive + "/magfire/main/parameters.txt")[1]);
            });
        }

        [Fact]
        public void AlternativeSetupNumbersTheNewAlternativeAfterTheHighest()
        {
            Run(() =>
            {
                Choose("");
                Directory.Move(Input + "/S1_NA", Input + "/S5_NA");
                Directory.CreateDirectory(Input + "/Shapes");
                Click("Alternative Setup", f =>
                {
                    Type(f, "nameTextBox", "Burn");
                    Press(f, "createButton");
                }, Ok);

                Assert.True(Directory.Exists(Input + "/S6_Burn"));
            });
        }

        [Fact]
        public void AlternativeSetupRefusesAnEmptyName()
        {
            Run(() =>
            {
                Choose("");
                // With no name typed, the first message shown is the refusal. The handler closes
                // the form itself, since nothing is created.
                Assert.Contains("Please enter a name", Click("Alternative Setup", f =>
                {
                    Press(f, "createButton");
                    f.Close();
                }, Ok)[0]);

                // Demo still holds only its two alternatives, and no parameters file was written.
                Assert.Equal(2, Directory.GetDirectories(Input).Length);
                Assert.False(File.Exists(Drive + "/magfire/main/parameters.txt"));
            });
        }

        [Fact]
        public void LaunchScenarioNeedsAnAnalysisArea()
        {
            Run(() =>
            {
                // Without Choose no area is set, so the launch stops at its first check.
                Assert.Contains("Please first select the analysis area", Click("Launch Scenario", Ok)[0]);
            });
        }

        [Fact]
        public void LaunchScenarioRunsTheSolverOnTheParametersWritten()
        {
            Run(() =>
            {
                Choose("S2_Thin");
                // The solver executable is copied into the main folder so the launch has a program
                // to start.
                File.Copy(Path.Combine(Repository(), "stubs/quickstart/bin/Debug/quickstart.exe"), Drive + "/magfire/main/quickstart.exe");
                // Writes the parameters for S2_Thin directly, with intensity 2 and cluster size 3,
                // instead of going through the Alternative Setup form.
                new AlternativeSetupCode().WriteParametersFile("C:\\magfire\\Demo\\input\\S2_Thin", null, "2", "3", 1);

                Click("Launch Scenario");

                string log = Input + "/S2_Thin/results/quickstart.log";
                // The log may appear only after Click returns, so the test polls every 200 ms for
                // up to 30 seconds.
                Stopwatch wait = Stopwatch.StartNew();
                while (!File.Exists(log) && wait.Elapsed < TimeSpan.FromSeconds(30))
                    Thread.Sleep(200);
                // The log's first line must end with the input folder, intensity and cluster size
                // taken from the parameters written above.
                Assert.EndsWith("\tINFOLDER=C:\\magfire\\Demo\\input\\S2_Thin\tINTENSITY=2\tCLUST_SIZE=3", File.ReadAllLines(log)[0]);
            });
        }
    }
}
