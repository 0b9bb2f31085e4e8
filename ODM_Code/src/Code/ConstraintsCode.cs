/*
 * Holds the editable list of constraints for one alternative folder and moves it to and from a
 * tab-separated Constraints.txt in that folder. The constructor counts fires (inputfile*.asc
 * files) and periods (from Scenarios.txt) into static fields. ParseConstraintFile then either
 * loads the existing file or auto-generates one constraint per fire-period pair from those counts,
 * so the constructor must run first. Row IDs are handed out from runningRowID, which starts at
 * 9999 and drops by 2 per loaded or generated constraint. Callers edit rows by ID through the Add,
 * Remove and Update methods and persist them with WriteConstraints.
 */
using System;
using System.IO;
using System.Collections.Generic;

using System.Windows.Forms;

namespace ODM_Code.Code
{
    public class ConstraintsCode
    {
        public class Constraint : System.IComparable<Constraint>
        {
            /// <summary>
            /// Column indexes shared by UpdateField and the Constraints.txt header, in the same
            /// left-to-right order as ToString writes the fields.
            /// </summary>
            public enum conItems
            {
                INT_ROW_ID = 0,
                NAME,
                L_LIMIT,
                U_LIMIT,
                PERIOD,
                WEIGHT,
                REL
            }

            public int rowId;
            public string name;
            public float lowLimit;
            public float uppLimit;
            public int period;
            public float weight;
            public string rel;

            public Constraint() { }

            /// <summary>
            /// Reads the first six cells in conItems order; rel is not taken from the row and stays
            /// null. Convert.ToInt16 throws OverflowException for IDs or periods outside the short
            /// range.
            /// </summary>
            public Constraint(object[] row)
            {
                rowId = Convert.ToInt16(row[0]);
                name = Convert.ToString(row[1]);
                lowLimit = Convert.ToSingle(row[2]);
                uppLimit = Convert.ToSingle(row[3]);
                period = Convert.ToInt16(row[4]);
                weight = Convert.ToSingle(row[5]);
            }

            /// <summary>
            /// Maps a grid column index to a field; an id outside 0 to 6 matches no case and
            /// changes nothing.
            /// </summary>
            public void UpdateField(int id, object val)
            {
                switch (id)
                {
                    case (int)Constraint.conItems.INT_ROW_ID:
                        rowId = Convert.ToInt16(val);
                        break;
                    case (int)Constraint.conItems.NAME:
                        name = Convert.ToString(val);
                        break;
                    case (int)Constraint.conItems.L_LIMIT:
                        lowLimit = Convert.ToSingle(val);
                        break;
                    case (int)Constraint.conItems.U_LIMIT:
                        uppLimit = Convert.ToSingle(val);
                        break;
                    case (int)Constraint.conItems.PERIOD:
                        period = Convert.ToInt16(val);
                        break;
                    case (int)Constraint.conItems.WEIGHT:
                        weight = Convert.ToSingle(val);
                        break;
                    case (int)Constraint.conItems.REL:
                        rel = Convert.ToString(val);
                        break;
                }
            }

            /// <summary>
            /// Returns six display strings (ID through weight) without rel, in the order used by
            /// getConstraintRows.
            /// </summary>
            public string[] elems()
            {
                string[] elems = { rowId.ToString(), name, lowLimit.ToString(), uppLimit.ToString(), period.ToString(), weight.ToString()};
                return elems;
            }

            /// <summary>
            /// Produces one tab-separated line of all seven fields, which ParseConstraintFile
            /// splits back by tab into the same positions.
            /// </summary>
            public override string ToString()
            {
                string s = "";
                s += rowId.ToString();
                s += "\t" + name;
                s += "\t" + lowLimit.ToString();
                s += "\t" + uppLimit.ToString();
                s += "\t" + period.ToString();
                s += "\t" + weight.ToString();
                s += "\t" + rel;
                return s;
            }

            /// <summary>
            /// Orders by rowId descending, so 9999 sorts before 9997. Since IDs are issued in
            /// falling steps of 2, a sorted list follows creation order.
            /// </summary>
            public int CompareTo(Constraint that)
            {
                if (this.rowId > that.rowId) return -1;
                else if (this.rowId < that.rowId) return 1;
                else return 0;
            }
            
        }

        /// <summary>
        /// Sorted in place on every getConstraintList call.
        /// </summary>
        private List<Constraint> constraintList; // container of constraints
        /// <summary>
        /// Next ID to assign. It starts at 9999 and drops by 2 per constraint, so after three
        /// loaded lines the next generated ID is 9993.
        /// </summary>
        private int runningRowID;

        /// <summary>
        /// Static, so every new instance overwrites the counts seen by all others.
        /// </summary>
        public static int fireCount;
        public static int periodCount;

        string dbfPath;
        string inputPath;
        string alternativePath;

        /// <summary>
        /// Constructor
        /// </summary>
        public ConstraintsCode(string dbfPath, string inputPath, string alternativePath)
        {
            this.constraintList = new List<Constraint>();
            this.runningRowID = 9999;

            this.dbfPath = dbfPath;
            this.inputPath = inputPath;
            this.alternativePath = alternativePath;

            fireCount = CountFires();
            periodCount = CountPeriods();
        }


        /// <summary>
        /// Get the constraint list
        /// </summary>
        /// <returns>Constraint list</returns>
        public List<Constraint> getConstraintList()
        {
            // Sorts the shared list itself, not a copy, so the caller's reference and later
            // getConstraintRows output follow the descending-ID order.
            constraintList.Sort();
            return constraintList;
        }


        /// <summary>
        /// Get the string[] representation of the constraint list
        /// </summary>
        /// <returns>String array of constraints list</returns>
        public List<String[]> getConstraintRows()
        {
            List<String[]> constraintsStr = new List<String[]>();

            foreach (Constraint con in constraintList)
            {
                constraintsStr.Add(con.elems());
            }

            return constraintsStr;
        }


        /// <summary>
        /// Count number of fires from asc files in the alternative folder
        /// </summary>
        private int CountFires()
        {
            // Only files matching inputfile*.asc count, one per fire; throws if the folder does
            // not exist.
            string[] files = Directory.GetFiles(alternativePath, "inputfile*.asc");
            return files.Length;
        }


        /// <summary>
        /// Count the number of periods from the Scenarios.txt
        /// </summary>
        private int CountPeriods()
        {
            // The first line is skipped as a header. The period count is the fourth tab-separated
            // field of the second line, and zero is returned when the file is absent.
            string scenarioPath = alternativePath + "\\Scenarios.txt";

            int count = 0;

            if (System.IO.File.Exists(scenarioPath))
            {
                using (StreamReader sin = new StreamReader(scenarioPath))
                {
                    string line = sin.ReadLine();
                    line = sin.ReadLine();
                    string[] fields = line.Split('\t'); 
                    count = Int32.Parse(fields[3]);
                }
            }

            return count;
        }


        /// <summary>
        /// Parses the output file of the constraint file (if exist)
        /// </summary>
        public bool ParseConstraintFile()
        {
            // Returns true when the file existed and was loaded, and false when constraints were
            // generated instead. Either way constraintList is appended to, not cleared first.
            string alternativeConsPath = alternativePath + "\\Constraints.txt";

            if (System.IO.File.Exists(alternativeConsPath))
            {
                using (StreamReader sin = new StreamReader(alternativeConsPath))
                {
                    // Discards the header line written by WriteConstraints.
                    string line = sin.ReadLine();
                    while (!sin.EndOfStream)
                    {
                        line = sin.ReadLine();
                        string[] fields = line.Split('\t');
                        Constraint tmp = new Constraint();
                        // Each line needs at least seven tab fields, or indexing throws; the
                        // numeric fields use the current culture's number format, the same one
                        // ToString wrote them with.
                        tmp.rowId = Int32.Parse(fields[0]);
                        tmp.name = fields[1];
                        tmp.lowLimit = float.Parse(fields[2]);
                        tmp.uppLimit = float.Parse(fields[3]);
                        tmp.period = Int32.Parse(fields[4]);    
                        tmp.weight = float.Parse(fields[5]);
                        tmp.rel = fields[6];

                        constraintList.Add(tmp);

                        // Keeps the running ID moving past loaded rows even though their stored
                        // IDs are used as they are.
                        runningRowID -= 2;
                    }
                }
                return true;
            }
            else
            {
                ConstraintsAutoGenerator();
                return false;
            }
        }


        /// <summary>
        /// Writes the constraints to an output file
        /// </summary>
        public void WriteConstraints()
        {
            // Overwrites any existing Constraints.txt.
            StreamWriter sout = new StreamWriter(alternativePath + "\\Constraints.txt");

            sout.WriteLine("INT_ROW_ID\tNAME\tL_LIMIT\tU_LIMIT\tPERIOD\tWEIGHT\tREL");
            for (int i = 0; i < constraintList.Count; i++)
            {
                String line = constraintList[i].ToString();
                sout.WriteLine(line);
            }
            sout.Close();
        }


        /// <summary>
        /// Automatic constraint generation
        /// </summary>
        private void ConstraintsAutoGenerator()
        {
            int fires = fireCount;
            int periods = periodCount;

            // One constraint per fire-period pair; zero fires or periods gives none.
            int total = fires * periods;

            for (int i = 1; i <= total; i++)
            {
                Constraint c = new Constraint();

                c.rowId = runningRowID;

                // The first three constraints are named AC_TR1 to AC_TR3 with periods 1 to 3, and
                // later ones AC_OT with numbering and period restarting at 1. For 2 fires and 3
                // periods this yields AC_TR1..3 then AC_OT1..3, periods 1,2,3,1,2,3, with IDs 9999
                // down to 9989.
                if (i <= 3)
                {
                    c.name = "AC_TR" + i;
                    c.period = i;
                }
                else
                {
                    c.name = "AC_OT" + (i - 3);
                    c.period = i - 3;
                }
                // Every generated constraint gets the same fixed limits and weight; rel is left
                // null.
                c.lowLimit = 500;
                c.uppLimit = 2500;
                c.weight = 0.33f;

                constraintList.Add(c);

                runningRowID -= 2;
            }
        }


        /// <summary>
        /// Helper to sort constraint list
        /// </summary>
        /// <param name="conList"></param>
        /// <param name="c"></param>
        private void SortConList(List<Constraint> conList, Comparer<Constraint> c)
        {
            // Lists of zero or one element are already sorted.
            if (conList.Count < 2) return;
            SortConListStep(conList, c, 0, conList.Count - 1);
        }


        /// <summary>
        /// Helper to sort constraint list
        /// </summary>
        /// <param name="conList"></param>
        /// <param name="c"></param>
        /// <param name="leftBound"></param>
        /// <param name="rightBound"></param>
        private void SortConListStep(List<Constraint> conList, Comparer<Constraint> c, int leftBound, int rightBound)
        {
            // Quicksort over the inclusive range, pivoting on the last element. For [3,1,2] the
            // pivot 2 leads to a swap of 3 and 1, then a swap of the pivot into index 1, giving
            // [1,2,3].
            if (leftBound >= rightBound) return;

            Constraint tmp;
            Constraint val = conList[rightBound];

            int left = leftBound;
            int right = rightBound - 1;

            // The left scan stops at an element greater than the pivot and the right scan at one
            // less than it; out-of-place pairs are swapped until the scans cross.
            while (left <= right)
            {
                while (left <= right && c.Compare(conList[left], val) <= 0) left++;
                while (right >= left && c.Compare(conList[right], val) >= 0) right--;
                if (left < right)
                {
                    tmp = conList[right];
                    conList[right] = conList[left];
                    conList[left] = tmp;
                }
            }

            // The left index now marks the first element greater than the pivot, so swapping the
            // pivot there leaves it in its final position before recursing on each side.
            tmp = conList[rightBound];
            conList[rightBound] = conList[left];
            conList[left] = tmp;

            SortConListStep(conList, c, leftBound, left - 1);
            SortConListStep(conList, c, left + 1, rightBound);
        }


        /// <summary>
        /// Add a constraint
        /// </summary>
        /// <param name="row">The constraint row</param>
        public void AddConstraint(Object[] row)
        {
            // The caller supplies the ID in row[0]; runningRowID is not consulted or advanced
            // here.
            Constraint c = new Constraint(row);
            constraintList.Add(c);
        }


        /// <summary>
        /// Remove constraint
        /// </summary>
        /// <param name="rowId">The constraint primary id</param>
        public void RemoveConstraint(int rowId)
        {
            // Removes every constraint with this ID; an unknown ID removes nothing.
            constraintList.RemoveAll(c => c.rowId == rowId);
        }


        /// <summary>
        /// Updates a constraint
        /// </summary>
        /// <param name="colId">The column (or field)</param>
        /// <param name="rowId">The row primary id</param>
        /// <param name="newVal">The new value for the field</param>
        public void UpdateConstraint(int colId, int rowId, Object newVal)
        {
            // The ID must exist: Find returns null when no constraint matches, and the call then
            // throws NullReferenceException.
            constraintList.Find(c => c.rowId == rowId).UpdateField(colId, newVal);
        }
    }
}
