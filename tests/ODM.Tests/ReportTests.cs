/*
 * Drives the add-in on the S2_Thin and S1_NA inputs and checks the scenario report and the values
 * it is built from. The first test writes the treatment grids, runs the Scenario Report form into
 * a new file and searches the report for expected fragments. The other two tests call the rUtils
 * lookups directly, one of them after ConstraintsCode has written the constraints it reads.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ODM_Code;
using ODM_Code.Code;
using Xunit;
using static ODM.Tests.AddInHost;

namespace ODM.Tests
{
    public class ReportTests
    {
        [Fact]
        public void GenerateWritesEverySectionOfTheReport()
        {
            Run(() =>
            {
                Choose("S2_Thin");
                string results = Input + "/S2_Thin/results/";
                rUtils ru = new rUtils();
                // Both grids must exist before the report runs: true writes TR_period.txt and
                // false writes TR_regime.txt.
                ru.IntPrjIdLookup(InputC + "\\S2_Thin\\results", 2, true);
                ru.IntPrjIdLookup(InputC + "\\S2_Thin\\results", 2, false);
                Directory.CreateDirectory(results + "gis");
                // Input and InputC name the same folder in two path styles, so these copies put
                // the period and regime grids just written under gis as treatPeriod.tif and
                // treatRegime.tif.
                File.Copy(results + "TR_period.txt", results + "gis/treatPeriod.tif");
                File.Copy(results + "TR_regime.txt", results + "gis/treatRegime.tif");

                Click("Scenario Report", f =>
                {
                    Find<CheckBox>(f, "createNewFileCheckbox").Checked = true;
                    Press(f, "butLoadData");
                    f.Close();
                });

                // Takes the first Report_*.txt, so the folder is expected to hold only one; each
                // fragment is checked as a substring, so the order of sections is not asserted.
                string report = Lines(Directory.GetFiles(results, "Report_*.txt")[0]);
                foreach (string part in new[] { "Analysis Area: Demo\nNumber of Periods: 2\n", "Expected Loss, No Action: 1234.5\n", "Expected Loss, Best Treatment: 1010.75\n",
                    "Best Solution Iteration: 2\n", "Fire Scenario: 1\n   Weight: 1.0\n", "Ignition File: C:\\magfire\\Demo\\input\\ignition1.shp",
                    "Wind Speed: 20\n   Wind Direction: 225\n   Foliar Moist.: 100\n",
                    "Acre Constraints", "AC_OT2\t500\t2500\t2\t\n",
                    "Acres Treated", "Treatment: 3\nPeriod 1: 0\nPeriod 2: 0.44478968", "Grand Total: 1.33436905",
                    "Treatment Costs", "\n3: ", "End of Report." })
                    Assert.Contains(part, report);
            });
        }

        [Fact]
        public void CostsGoToTheFirstAreaWithAcresOfTheTreatmentsUsed()
        {
            Run(() =>
            {
                // Project 5 is not in the best solution; project 27 has no area.
                Assert.Equal(new Dictionary<int, double> { { 1, 1200 }, { 2, 800.5 }, { 3, 1500 } },
                    new rUtils().Meta_getCostAmounts(InputC + "\\S2_Thin"));
            });
        }

        [Fact]
        public void TheReportReadsTheConstraintsThatTheConstraintsCodeWrote()
        {
            Run(() =>
            {
                ConstraintsCode code = new ConstraintsCode("C:\\magfire\\Demo", InputC, InputC + "\\S1_NA");
                // WriteConstraints must follow ParseConstraintFile, and the rows read back keep
                // their trailing tab.
                code.ParseConstraintFile();
                code.WriteConstraints();

                Assert.Equal(new[] { "AC_TR1\t500\t2500\t1\t", "AC_TR2\t500\t2500\t2\t" }, new rUtils().Meta_getAreaConstraints(InputC + "\\S1_NA"));
            });
        }
    }
}
