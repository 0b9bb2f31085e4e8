/*
 * Tests how ConstraintsCode reads, edits, writes back and generates the tab-separated
 * Constraints.txt of an alternative, both directly and through the Constraints form's sortable
 * grid. Rows are identified by their INT_ROW_ID, not by their position. The grid test checks that
 * an edit made after sorting still reaches the right row. The default test checks what is
 * generated when no file exists.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ODM_Code.Code;
using Xunit;
using static ODM.Tests.AddInHost;

namespace ODM.Tests
{
    public class ConstraintsTests
    {
        /// <summary>
        /// Builds the code object for the Demo area folder, its input folder, and one alternative
        /// folder inside that input folder.
        /// </summary>
        private static ConstraintsCode For(string alternative)
        {
            return new ConstraintsCode("C:\\magfire\\Demo", InputC, InputC + "\\" + alternative);
        }

        [Fact]
        public void AnEditInTheSortedGridReachesItsConstraintInConstraintsTxtOnSave()
        {
            Run(() =>
            {
                Choose("S2_Thin");
                Click("Constraints", f =>
                {
                    DataGridView grid = Find<DataGridView>(f, "constraintsGrid");
                    // Sorting by NAME gives AC_OT1, AC_OT2, AC_TR1, AC_TR2, so row 3 is AC_TR2
                    // with id 9997. In file order, row 3 would have been AC_OT2, id 9993.
                    grid.Sort(grid.Columns[1], ListSortDirection.Ascending);
                    Assert.Equal("AC_TR2", grid.Rows[3].Cells[1].Value);
                    grid.Rows[3].Cells[2].Value = "600";
                    Press(f, "saveButton");
                    f.Close();
                }, Ok);

                // The file keeps its original row order, and only the L_LIMIT of 9997 changes,
                // from 500 to 600.
                Assert.Equal("INT_ROW_ID\tNAME\tL_LIMIT\tU_LIMIT\tPERIOD\tWEIGHT\tREL\n9999\tAC_TR1\t500\t2500\t1\t0.33\t\n9997\tAC_TR2\t600\t2500\t2\t0.33\t\n" +
                    "9995\tAC_OT1\t500\t2500\t1\t0.33\t\n9993\tAC_OT2\t500\t2500\t2\t0.33\t\n", Lines(Input + "/S2_Thin/Constraints.txt"));
            });
        }

        [Fact]
        public void AParsedFileIsWrittenBackUnchanged()
        {
            Run(() =>
            {
                string file = Input + "/S2_Thin/Constraints.txt";
                string before = Lines(file);
                ConstraintsCode code = For("S2_Thin");

                // True means the file existed and was parsed. Writing it back straight away must
                // reproduce the same text.
                Assert.True(code.ParseConstraintFile());
                code.WriteConstraints();

                Assert.Equal(before, Lines(file));
            });
        }

        [Fact]
        public void WithoutAFileOneConstraintIsMadePerFireAndPeriod()
        {
            Run(() =>
            {
                ConstraintsCode code = For("S1_NA");

                // S1_NA has no Constraints.txt, so parsing returns false and default rows are
                // built. Ids count down by 2 from 9999, with one row for each of periods 1 and 2.
                Assert.False(code.ParseConstraintFile());

                Assert.Equal(new[] { "9999\tAC_TR1\t500\t2500\t1\t0.33\t", "9997\tAC_TR2\t500\t2500\t2\t0.33\t" },
                    code.getConstraintList().Select(c => c.ToString()));
            });
        }

        [Fact]
        public void RemoveConstraintRemovesTheRowWithThatIdOnly()
        {
            Run(() =>
            {
                ConstraintsCode code = For("S2_Thin");
                code.ParseConstraintFile();

                // Removal goes by row id. The remaining three keep their order.
                code.RemoveConstraint(9997);

                Assert.Equal(new[] { 9999, 9995, 9993 }, code.getConstraintList().Select(c => c.rowId));
            });
        }
    }
}
