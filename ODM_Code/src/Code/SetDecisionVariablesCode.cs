using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using System.Diagnostics;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ODM_Code.Code
{
    #region SetDecisionVariablesCode class
    /// <summary>
    /// Reads the project's Visual FoxPro tables and writes the decision-variable status file.
    /// GetTreatments has to run before IntPrjIdLookup, because only GetTreatments fills the
    /// treatment-name lookup that the query filter needs.
    /// </summary>
    public class SetDecisionVariablesCode
    {
        #region private member variables
        /// <summary>
        /// Maps a treatment Name to its In_mgrg_id. When two rows share a Name, the later row's id
        /// wins.
        /// </summary>
        private Dictionary<string, int> _43Dict;
        #endregion

        #region constructors
        /// <summary>
        /// A constructor for the SetDecisionVariablesCode class.
        /// Initializes the lookup of treatment names to their In_mgrg_id.
        /// </summary>
        /// <param name="doc">The map document</param>
        public SetDecisionVariablesCode(IMxDocument doc)
        {
            // The lookup starts empty. Until GetTreatments has run, the action lookup in
            // IntPrjIdLookup throws, and that method then returns an empty list.
            _43Dict = new Dictionary<string, int>();  
        }
        #endregion

        #region public class methods
        /// <summary>
        /// Gets the time horizon from the _31.DBF file and returns
        /// what it thinks is an array of the periods.
        /// </summary>
        /// <remarks>
        /// If there is an error it returns null.
        /// This assumes that the period start with 1.
        /// </remarks>
        /// <param name="inputPath">Path to the project folder</param>
        /// <returns>An of value of the periods found in the _31.DBF file</returns>
        public int[] GetPeriods(string inputPath)
        {
            // The data source names the .DBF file itself, and the SELECT names the table by that
            // file's base name.
            string connectionString = "Provider=VFPOLEDB.1";
            string sourceString = "data source=" + inputPath + "\\_31.DBF";
            string fullString = connectionString + ";" + sourceString + ";";
            string selector = "SELECT * FROM _31";
            try
            {
                // Connect to the Database
                OleDbConnection connect = new OleDbConnection(fullString);
                DataSet dvDataSet = new DataSet();
                OleDbCommand selectSet = new OleDbCommand(selector, connect);
                OleDbDataAdapter dbAdapter = new OleDbDataAdapter(selectSet);
                dbAdapter.Fill(dvDataSet);
                DataTable dvDataTable = dvDataSet.Tables["Table"];
                // Only the first row is read. An empty table throws here, which lands in the catch
                // and yields null.
                DataRow dvDataRow = dvDataTable.Rows[0];
                // Get the value stored, and convert it to an interger
                object timeRow = dvDataRow["Time_perds"];
                // A value beyond the Int16 range throws, and a negative count fails at the array
                // allocation; both return null. A count of zero gives an empty array.
                int numOfPeriods = Convert.ToInt16(timeRow);
                // Example: Time_perds = 4 gives {1, 2, 3, 4}.
                int[] periods = new int[numOfPeriods];
                // Populate the periods array with ints starting at 1
                for (int i = 1; i <= numOfPeriods; i++)
                    periods[i - 1] = i;
                // We are done so close the database connection
                connect.Close();
                return periods;
            }
            catch (Exception err)
            {
                Trace.WriteLine(err.Message, "GetPeriods");
                return null;
            }
        }

        /// <summary>
        /// Gets the path for the treatment shapefile and returns it.
        /// It attempts to locate a file named "treat.shp" in the
        /// project folder and if that fails 
        /// the user is prompted for the file path.
        /// </summary>
        /// <param name="inputPath">Path to the project folder</param>
        /// <returns>The file path to the selected file</returns>
        public string GetTreatFilePath(string inputPath)
        {
            // The user is asked only when treat.shp is missing from the project folder.
            string file = inputPath + "\\treat.shp";
            if (File.Exists(file))
                return file;
            OpenFileDialog fileSearch = new OpenFileDialog();
            fileSearch.InitialDirectory = inputPath;
            fileSearch.Title = "Select a treatment shapefile";
            fileSearch.Filter = "Shapefiles (*.shp)|*.shp";
            // The dialog result is not checked, so a cancelled dialog still returns FileName.
            // Callers need to confirm that the returned path exists.
            fileSearch.ShowDialog();
            return fileSearch.FileName;
        }

        /// <summary>
        /// Gets the treatment names from the _43b.DBF
        /// and returns them as a list.
        /// </summary>
        /// <param name="inputPath">Path to the project folder</param>
        /// <returns>A list of strings containing the names of the actions</returns>
        public List<string> GetTreatments(string inputPath)
        {
            string connectionString = "Provider=VFPOLEDB.1";
            string sourceString = "data source=" + inputPath + "\\_43b.DBF";
            string fullString = connectionString + ";" + sourceString + ";";
            string selector = "SELECT * FROM _43b";
            try
            {
                // Connect to the Database
                OleDbConnection connect = new OleDbConnection(fullString);
                DataSet dvDataSet = new DataSet();
                OleDbCommand selectSet = new OleDbCommand(selector, connect);
                OleDbDataAdapter dbAdapter = new OleDbDataAdapter(selectSet);
                dbAdapter.Fill(dvDataSet);
                DataTable dvDataTable = dvDataSet.Tables["Table"];
                DataRowCollection TreatmentRows = dvDataTable.Rows;
                // Now get all the rows with the Name column
                // and add them to a list
                List<string> treatments = new List<string>();
                // Every row adds its Name to the list. Duplicate names are returned twice, while
                // the lookup keeps one id per name.
                foreach (DataRow treatmentRow in TreatmentRows)
                {
                    object nameRow = treatmentRow["Name"];
                    string value = Convert.ToString(nameRow);

                    //THIS ASSUMES THAT NAME = KEY
                    // need In_mgrg_id to look up later
                    object id = treatmentRow["In_mgrg_id"];
                    // An id outside the Int16 range throws. The method then returns null, but
                    // entries already added to the lookup stay.
                    int int_mgrg_id = Convert.ToInt16(id);

                    treatments.Add(value);
                    _43Dict[value] = int_mgrg_id;
                }
                // We are done so close the database connection
                connect.Close();
                return treatments;
            }
            catch (Exception err)
            {
                Trace.WriteLine(err.Message, "GetTreatments");
                return null;
            }
        }

        /// <summary>
        /// Takes in a list of cutting units, an action key and a period.
        /// Looks up the rows in the _54.DBF and
        /// uses the cut_un_ids to locate the correct int_prj_ids
        /// these values are stored in a list and returned when
        /// the sub routine is finished.
        /// </summary>
        /// <param name="inputPath">Path to the project folder</param>
        /// <param name="cuttingUnits">The cutting unit ids to look up</param>
        /// <param name="action">The name of the action</param>
        /// <param name="period">The period to look up</param>
        /// <returns>A list of the new int_pri_id</returns>
        public List<int> IntPrjIdLookup(string inputPath, List<int> cuttingUnits, string action, int period)
        {

            List<int> int_prj_ids = new List<int>();

            //Filter the mega-mess to give me management area, cutting attribute info
            string connectionString = "Provider=VFPOLEDB.1";
            string sourceString = "data source=" + inputPath + "\\_54.DBF";
            string fullString = connectionString + ";" + sourceString + ";";
            string selector = "SELECT * FROM _54";
            try
            {
                // Connect to the Database
                OleDbConnection connect = new OleDbConnection(fullString);
                DataSet dvDataSet = new DataSet();
                OleDbCommand selectSet = new OleDbCommand(selector, connect);
                OleDbDataAdapter dbAdapter = new OleDbDataAdapter(selectSet);
                dbAdapter.Fill(dvDataSet);
                DataTable dvDataTable = dvDataSet.Tables["Table"];

                // select set of attributes to create _54 subset
                foreach (int  Cut_Un_ID in cuttingUnits)
                {
                    // Example: cutting unit 12, an action whose In_mgrg_id is 3 and period 2 give
                    // "Comp1 = 12 AND Comp2 = 3 AND Comp5 = 2". The action must be a key loaded by
                    // GetTreatments.
                    string tmp = "Comp1 = " + Cut_Un_ID.ToString() + " AND Comp2 = " + _43Dict[action].ToString() + " AND Comp5 = " + period.ToString();
                    DataRow[] dataRows = dvDataTable.Select(tmp);

                    // Units with no matching row are skipped, so the result can be shorter than
                    // cuttingUnits. Where several rows match, only the first is used. Result order
                    // follows cuttingUnits.
                    if (dataRows.Length > 0)
                    {
                        DataRow dataRow = dataRows[0];
                        if (dataRow.ItemArray.Length > 0)
                        {
                            //THIS ASSUMES THAT INT_PRJ_ID IS AT INDEX 0

                            object value = dataRow[0];
                            // The id is read from column 0 and converted through Int16, so ids
                            // above 32767 throw.
                            int int_prj_id = Convert.ToInt16(value);
                            int_prj_ids.Add(int_prj_id);
                        }
                    }
                }

                // We are done so close the database connection
                connect.Close();

                return int_prj_ids;
            }
            catch (Exception err)
            {
                Trace.WriteLine(err.Message, "GetPeriods");

                // Unlike GetPeriods and GetTreatments, a failure here returns the ids gathered
                // before the error rather than null.
                return int_prj_ids;
            }       
        }

        /// <summary>
        /// Takes in a treat feature layer and checks to
        /// see if a selection was made.  If a selection
        /// is made it returns the selection otherwise
        /// returns an empty list.
        /// </summary>
        /// <param name="treatFeat">Treat feature layer being checked</param>
        /// <param name="onlySelected">A bool to only get the selected features</param>
        /// <returns>A list of the NCUT_UN_IDs</returns>
        public List<int> LookupFeatures(IFeatureLayer treatFeat, bool onlySelected)
        {
            // create list we will return 
            List<int> NCUT_UN_ID = new List<int>();

            IFeatureSelection treatSelection = (IFeatureSelection)treatFeat;

            // make sure there is a selection

            if (treatSelection.SelectionSet.Count > 0)
            {

                // With nothing selected the returned list is empty; no feature of the layer is
                // read.
                ICursor treatSelectCursor;

                // A recycling cursor reuses one feature object, so each value is read before the
                // next NextFeature call. The loop below is bounded by the selection count, so each
                // selected feature is read once.
                treatSelection.SelectionSet.Search(null, true, out treatSelectCursor);

                // cast the cursor to a feature cursor
                IFeatureCursor treatFeatCursor =
                    (IFeatureCursor)treatSelectCursor;

                // returns integer of shpfile field named NCUT_UN_ID

                int indexCUt_UN_ID = 0;

                // FindField gives -1 when the layer has no NCUT_UN_ID field.
                indexCUt_UN_ID = treatFeatCursor.FindField("NCUT_UN_ID");

                // temporary feature to hold the current feature
                // being processed
                IFeature featTemp;

                // loop through all the selected features
                for (int i = 0; i < treatSelection.SelectionSet.Count; i++)
                {
                    // get next feature

                    featTemp = treatFeatCursor.NextFeature();

                    // get the current row's CUT_UN_ID
                    // object:  CUT_UN_ID

                    object objectCUT_UN_ID = featTemp.get_Value(indexCUt_UN_ID);

                    int ncut_un_id = Convert.ToInt16(objectCUT_UN_ID);


                    // add to list.
                    NCUT_UN_ID.Add(ncut_un_id);
                }
            }

            return NCUT_UN_ID;
        }

        /// <summary>
        /// Takes in a list of new decision variables, merges them with
        /// the ones in the current _dv.txt file and writes the file anew.
        /// </summary>
        /// <remarks>
        /// The list is expected to contain all the new decision variables,
        /// they are not verified to be unique.
        /// </remarks>
        /// <param name="pathToDVFile">Path to where the _dv.txt file will be stored</param>
        /// <param name="newDVs">List of the new decision variables</param>
        public void WriteDVFile(string pathToDVFile, List<int> newDVs)
        {
            if (File.Exists(pathToDVFile))
            {
                StreamReader sr = new StreamReader(pathToDVFile);
                // The first line is the header and is skipped.
                string line = sr.ReadLine();
                while (!sr.EndOfStream)
                {
                    line = sr.ReadLine();
                    string[] dvl = line.Split('\t');
                    // Each data line must start with an integer before its first tab. A blank or
                    // non-numeric line throws a FormatException out of this method.
                    int dv = int.Parse(dvl[0]);
                    // Ids from the file are appended to the caller's list, so newDVs is changed,
                    // and an id present in both appears twice. The old status column is dropped.
                    newDVs.Add(dv);
                }
                // The reader is closed before the writer below reopens the same file and
                // overwrites it.
                sr.Close();
            }
            //Sort the list of ints
            newDVs.Sort();

            //Open up the StreamWriter to write out a new _dv.txt file
            StreamWriter sw = new StreamWriter(pathToDVFile);
            // The ids are sorted ascending first. Example: the file holds 7 and 3 and newDVs holds
            // 5, so the rewritten file lists 3, 5, 7.
            sw.WriteLine("int_prj_id\tstatus");
            foreach (int dv in newDVs)
                sw.WriteLine(dv.ToString() + "\t1");
            sw.Close();
        }
        #endregion
    }//end of class SetDecisionVariablesCode
    #endregion
}
