using System;
using System.Collections.Generic;

using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using System.IO;
using esriUtil;

namespace ODM_Code.Code
{
    /// <summary>
    /// Finds touching polygons in a treatment layer and writes cluster rows, one per cutting unit,
    /// as a tab-separated file.
    /// </summary>
    public class Clustering
    {
        #region private class memeber variables
        private string outputFilePath;
        private List<ClusterItem> clusters;
        #endregion

        #region public class methods
        /// <summary>
        /// Contructor for the clustering class, takes in the string which determines
        /// the path where the cluster file will be written.
        /// </summary>
        /// <param name="outputFilePath">The output file path to where the cluster file will be stored</param>
        public Clustering(string outputFilePath)
        {
            this.outputFilePath = outputFilePath;
            clusters = new List<ClusterItem>();
        }

        /// <summary>
        /// Takes in a feature layer and iterates through it, and finds all the touching
        /// polygons.
        /// </summary>
        /// <param name="treatFeat">the feature layer to be run through for the adjacent polygons</param>
        public void CalculateAdjacent(IFeatureLayer treatFeat)
        {

            IFeatureClass treatFeatureClass = treatFeat.FeatureClass;
            ISpatialFilter spatialFilter = new SpatialFilterClass();
            // Touches matches polygons that share boundary but not interior, so overlapping
            // polygons do not count as neighbours.
            spatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelTouches;

            ISelectionSet selectionOfPolys = null;

            // create list of all the NCUtID's in the treat layer
            // so we can strip them out of the nghbr_id tags later
            selectionOfPolys = treatFeatureClass.Select(spatialFilter,
                esriSelectionType.esriSelectionTypeIDSet,
                esriSelectionOption.esriSelectionOptionNormal, null);
            // Builds the ";id;id;" form. Example: ids 4 and 7 give ";4;7;".
            string neighbors = ";";
            IEnumIDs enumIDs = selectionOfPolys.IDs;
            enumIDs.Reset();
            int currID = enumIDs.Next();
            // IEnumIDs.Next returns -1 once the ids run out.
            while (currID >= 0)
            {
                neighbors = neighbors + currID.ToString() + ";";
                currID = enumIDs.Next();
            }

            // Rewinds so the second pass visits the same ids again.
            enumIDs.Reset();
            currID = enumIDs.Next();

            // for each polygon in the selection get the adjacent polygons
            while (currID >= 0)
            {
                // Each feature's own shape becomes the filter geometry, so Select returns the
                // features touching it.
                spatialFilter.Geometry = treatFeatureClass.GetFeature(currID).Shape;
                selectionOfPolys = treatFeatureClass.Select(spatialFilter,
                    esriSelectionType.esriSelectionTypeIDSet,
                    esriSelectionOption.esriSelectionOptionNormal, null);

                IEnumIDs adjacentIDs = selectionOfPolys.IDs;
                adjacentIDs.Reset();
                List<int> adjacent = new List<int>();
                int adjacentID = adjacentIDs.Next();
                while (adjacentID >= 0)
                {
                    // A neighbour is named by its CUT_UN_ID, the key of the file's rows.
                    IFeature adjacentFeature = treatFeatureClass.GetFeature(adjacentID);
                    adjacent.Add((int)adjacentFeature.get_Value(adjacentFeature.Fields.FindField("CUT_UN_ID")));
                    adjacentID = adjacentIDs.Next();
                }
                AddClusterInfo(treatFeatureClass.GetFeature(currID), adjacent.ToArray());
                currID = enumIDs.Next();
            }

            // With no ids only the leading ";" is left, and it is reset to empty; otherwise the outer
            // separators are cut off, so ";4;7;" gives "4;7".
            if (neighbors == ";")
            {
                neighbors = "";
            }
            else
            {
                neighbors = neighbors.Substring(1, neighbors.Length - 2);
            }

            WriteClusterFile();
        }

        /// <summary>
        /// Adds the information of a feature to the list of cluster items
        /// which is later written out as input into the clustering algorithm (Sfies).
        /// </summary>
        /// <param name="currentfeature">the feature being cluster handled with its adjacent polygons</param>
        /// <param name="adjacent">an array of the currents features adjacent polygons</param>
        private void AddClusterInfo(IFeature currentfeature, int[] adjacent)
        {

            int indexCUT_UN_ID =
                currentfeature.Fields.FindField("CUT_UN_ID");
            // The unboxing casts need exact field types: CUT_UN_ID must hold an int, and Acres,
            // X_Coord and Y_Coord must hold doubles, or an InvalidCastException follows. A missing
            // field gives index -1.
            int cut_un_id = (int)currentfeature.get_Value(indexCUT_UN_ID);

            // put Acres, X, and Y in the csv for clustering
            int indexAcres = currentfeature.Fields.FindField("Acres");
            double acres = (double)currentfeature.get_Value(indexAcres);

            int indexX = currentfeature.Fields.FindField("X_Coord");
            double x = (double)currentfeature.get_Value(indexX);

            int indexY = currentfeature.Fields.FindField("Y_Coord");
            double y = (double)currentfeature.get_Value(indexY);

            ClusterItem temp = new ClusterItem(cut_un_id, acres, x, y, adjacent);
            clusters.Add(temp);
        }
        
        private void WriteClusterFile()
        {
            // CompareTo sorts descending by CUT_UN_ID. Example: 3, 9, 5 are written as 9, 5, 3.
            clusters.Sort();
            StreamWriter file = new StreamWriter(outputFilePath);
            file.WriteLine("CUT_UN_ID" + "\t" + " Acres" + "\t" +
                        " X_Coord" + "\t" + " Y_Coord" + "\t" + " Nghbr_ID ");
            foreach (ClusterItem item in clusters)
                item.WriteItem(ref file);
            file.Close();
        }
        #endregion

        private class ClusterItem : IComparable<ClusterItem>
        {
            public int CUT_UN_ID;
            public double acres;
            public double xcoord;
            public double ycoord;
            public int[] adjacentpolygons;

            public ClusterItem(int CUT_UN_ID, double acres, double xcoord, double ycoord, int[] adjacentpolygons)
            {
                this.CUT_UN_ID = CUT_UN_ID;
                this.acres = acres;
                this.xcoord = xcoord;
                this.ycoord = ycoord;
                this.adjacentpolygons = adjacentpolygons;
            }

            public void WriteItem(ref StreamWriter sw)
            {
                sw.Write(CUT_UN_ID.ToString() + '\t');
                sw.Write(acres.ToString() + '\t');
                sw.Write(xcoord.ToString() + '\t');
                sw.Write(ycoord.ToString() + '\t');

                // Example: neighbours {4, 7} give "4-7" under Nghbr_ID once the last '-' is cut off.
                // With no neighbours the column is left empty.
                string temp = "";
                for (int i = 0; i < adjacentpolygons.Length; i++)
                {
                    temp = temp + adjacentpolygons[i].ToString() + '-';
                }
                temp = temp.TrimEnd('-');
                sw.Write(temp);
                sw.Write("\n");
            }

            /// <summary>
            /// The comparison is reversed, so larger ids come first; equal ids compare as 0.
            /// </summary>
            public int CompareTo(ClusterItem that)
            {
                if (this.CUT_UN_ID > that.CUT_UN_ID)
                {
                    return -1;
                }
                else if (this.CUT_UN_ID < that.CUT_UN_ID)
                {
                    return 1;
                }
                return 0;
            }
        }
    }
}
