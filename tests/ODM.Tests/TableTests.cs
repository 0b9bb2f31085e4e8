/*
 * Exercises the decision-variable and treatment-grid code: choosing ids through the Set Decision
 * Variables form, merging them into _dv.txt, looking up ids, periods and treatments, writing the
 * period and regime grids, and recognising a Z run. Click takes a handler for the form, then one
 * handler per dialog it raises, in order, and returns the collected messages.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ArcMapStandIn;
using ESRI.ArcGIS.Carto;
using ODM_Code;
using ODM_Code.Code;
using Xunit;
using static ODM.Tests.AddInHost;

namespace ODM.Tests
{
    public class TableTests
    {
        [Fact]
        public void SetDecisionVariablesWritesTheProjectIdsOfTheSelectedUnits()
        {
            Run(() =>
            {
                Choose("S2_Thin");
                // The handlers after the form answer, in turn, the warning from the first press,
                // the feature chooser from the second press and the count message that follows it.
                List<string> messages = Click("Set Decision Variables", f =>
                {
                    Assert.Equal(new object[] { 1, 2 }, Find<ComboBox>(f, "periodComboBox").Items.Cast<object>());
                    Pick(f, "treatmentComboBox", "Thin");
                    Pick(f, "periodComboBox", 2);
                    Press(f, "setButton");
                    // The first press has nothing selected and yields messages[0]; selecting layer
                    // 0's features lets the second press open the chooser.
                    Window.SelectFeatures((IFeatureLayer)Map.get_Layer(0));
                    Press(f, "setButton");
                    f.Close();
                }, Ok, s =>
                {
                    ListView rows = ((SelectFeaturesForm)s).Rows;
                    // Items are zero-based, so the second and fourth rows are checked; their ids,
                    // 8 and 20, are what lands in _dv.txt.
                    rows.Items[1].Checked = true;
                    rows.Items[3].Checked = true;
                    ((Button)s.AcceptButton).PerformClick();
                }, Ok);

                Assert.Equal("treat", Map.get_Layer(0).Name);
                Assert.Contains("No treatment units are selected", messages[0]);
                Assert.Contains("2 project ids", messages[1]);
                Assert.Equal("int_prj_id\tstatus\n8\t1\n20\t1\n", Lines(Input + "/S2_Thin/_dv.txt"));
            });
        }

        [Fact]
        public void WriteDVFileMergesWithTheIdsInTheFileSorted()
        {
            Run(() =>
            {
                string file = Input + "/S2_Thin/_dv.txt";
                File.WriteAllText(file, "int_prj_id\tstatus\n15\t1\n3\t1\n");

                // Ids are merged and sorted as numbers: 15 and 3 from the file plus 20 and 8 give
                // 3, 8, 15, 20, where a text sort would put 15 before 3.
                new SetDecisionVariablesCode(null).WriteDVFile(file, new List<int> { 20, 8 });

                Assert.Equal("int_prj_id\tstatus\n3\t1\n8\t1\n15\t1\n20\t1\n", Lines(file));
            });
        }

        [Fact]
        public void ProjectIdsAreLookedUpByTreatmentNameAndPeriodSkippingUnitsWithoutARow()
        {
            Run(() =>
            {
                SetDecisionVariablesCode code = new SetDecisionVariablesCode(null);
                Assert.Equal(new[] { 1, 2 }, code.GetPeriods(InputC));
                Assert.Equal(new[] { "Thin", "Rx Burn", "Thin and Burn", "No Treatment" }, code.GetTreatments(InputC));

                // Three units give two ids, because one of 2, 9 and 4 has no row for Rx Burn in
                // period 1 and is dropped.
                Assert.Equal(new[] { 9, 21 }, code.IntPrjIdLookup(InputC, new List<int> { 2, 9, 4 }, "Rx Burn", 1));
            });
        }

        [Fact]
        public void TreatmentScheduleGridsTakeThePeriodAndRegimeOfTheBestSolution()
        {
            Run(() =>
            {
                Choose("S2_Thin");
                rUtils ru = new rUtils();
                string results = InputC + "\\S2_Thin\\results";

                // The flag picks the grid: true writes TR_period.txt and false writes
                // TR_regime.txt, each two rows of four cells.
                Assert.True(ru.IntPrjIdLookup(results, 2, true));
                Assert.True(ru.IntPrjIdLookup(results, 2, false));

                // Unit 3 has no treatment (164): NODATA, 0, in the period grid.
                Assert.EndsWith("NODATA_value\t 0\n2 2 1 1\n0 0 2 2\n", Lines(Input + "/S2_Thin/results/TR_period.txt"));
                Assert.EndsWith("NODATA_value\t 0\n1 1 2 2\n164 164 3 3\n", Lines(Input + "/S2_Thin/results/TR_regime.txt"));
            });
        }

        [Fact]
        public void AZRunIsKnownByTheIntensityOfItsScenario()
        {
            Run(() =>
            {
                Choose("S2_Thin");
                rUtils ru = new rUtils();

                // Only the scenario name is passed, not a path.
                Assert.True(ru.CheckForZRun("S3_Z"));
                Assert.False(ru.CheckForZRun("S2_Thin"));
            });
        }
    }
}
