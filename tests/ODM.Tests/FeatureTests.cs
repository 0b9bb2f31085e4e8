/*
 * Checks the feature tools. The base-layer builder clips treatment units and rasters to a mask
 * polygon, and the clustering writes each unit's touching neighbours. Both tests run on shapefiles
 * copied from tests/ODM.Tests/data. Clipping is verified from the Acres field and from the grids
 * written as ASCII text, under a culture that uses a decimal comma.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Geodatabase;
using ODM_Code.Code;
using Xunit;
using static ODM.Tests.AddInHost;

namespace ODM.Tests
{
    public class FeatureTests
    {
        private static IFeatureClass Open(string folder, string name)
        {
            // Opens a shapefile by folder and name through a shapefile workspace.
            return ((IFeatureWorkspace)new ShapefileWorkspaceFactoryClass().OpenFromFile(folder, 0)).OpenFeatureClass(name);
        }

        [Fact]
        public void CreateBaseLayersClipsTheTreatmentsAndRastersToTheMask()
        {
            Run(() =>
            {
                Choose("");
                // The example's units with a 7th that overlaps the mask and touches its edge elsewhere.
                foreach (string file in Directory.GetFiles(Path.Combine(Repository(), "tests/ODM.Tests/data"), "treat.*"))
                    File.Copy(file, Area + "/base/" + Path.GetFileName(file), true);
                // A slope with a fraction, on a machine whose numbers take a decimal comma.
                File.WriteAllText(Area + "/base/slope.txt", Lines(Area + "/base/slope.txt").Replace("26 8 3", "26 8.5 3"));
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                foreach (string file in new[] { "mask.shp", "treat.shp", "aspect.txt", "elevation.txt", "slope.txt", "treatgrid.txt" })
                    Window.AddData(Area + "/base/" + file);

                // Each raster combo is picked by the name of its layer in the map, which includes
                // the .txt extension.
                System.Collections.Generic.List<string> messages = Click("Create Base Layers", f =>
                {
                    Pick(f, "maskComboBox", "mask");
                    Pick(f, "treatComboBox", "treat");
                    foreach (string raster in new[] { "aspect", "elevation", "slope", "treatgrid" })
                        Pick(f, raster + "ComboBox", raster + ".txt");
                    Press(f, "runButton");
                }, Ok);
                // A single message shows the tool reported once and raised no error.
                Assert.Equal("Create Base Layers: Base layers written to C:\\magfire\\Demo\\input", messages.Single());

                // Units 5 and 6 lie outside the mask; units 1 to 4 are 60 m by 30 m, unit 7 keeps 10 m by 30 m.
                IFeatureClass treat = Open(InputC, "treat");
                IFeatureCursor cursor = treat.Search(null, false);
                Dictionary<int, double> acres = new Dictionary<int, double>();
                for (IFeature unit = cursor.NextFeature(); unit != null; unit = cursor.NextFeature())
                    acres[(int)unit.get_Value(cursor.FindField("NCUT_UN_ID"))] = Math.Round((double)unit.get_Value(cursor.FindField("Acres")) * 4046.8564224, 3);
                Assert.Equal(new Dictionary<int, double> { { 1, 1800 }, { 2, 1800 }, { 3, 1800 }, { 4, 1800 }, { 7, 300 } }, acres);
                string[] grid = File.ReadAllLines(Input + "/treatgrid.txt");
                // The clipped treatment grid covers the mask with 4 columns and 2 rows of 30 m
                // cells.
                Assert.Equal(new[] { "ncols         4", "nrows         2", "xllcorner     500000", "yllcorner     4000000", "cellsize      30" }, grid.Take(5));
                // Skip(6) passes the five header lines checked above and the NODATA line. Each 60
                // m unit fills two 30 m cells of one row.
                Assert.Equal(new[] { "1 1 2 2 ", "3 3 4 4 " }, grid.Skip(6));
                Assert.True(File.Exists(Input + "/slope.img"));
                Assert.Equal(new[] { "16 34 26 8.5 ", "29 42 37 33 " }, File.ReadAllLines(Input + "/slope.txt").Skip(6));
            });
        }

        [Fact]
        public void TheClusterFileListsTheTouchingPolygonsOfEachUnit()
        {
            Run(() =>
            {
                foreach (string file in Directory.GetFiles(Path.Combine(Repository(), "tests/ODM.Tests/data"), "units.*"))
                    File.Copy(file, Drive + "/" + Path.GetFileName(file));
                // The units shapefile was copied to the drive's root, so it is opened from C:\.
                IFeatureLayer layer = new FeatureLayerClass { FeatureClass = Open("C:\\", "units") };

                // Writes the cluster table for every unit of the layer into the given file.
                new Clustering("C:\\clusters.txt").CalculateAdjacent(layer);

                // Units 10, 20 and 40 stand in a row, 20 in the middle; unit 30 touches none.
                Assert.Equal("CUT_UN_ID\t Acres\t X_Coord\t Y_Coord\t Nghbr_ID \n40\t2.5\t25\t5\t20\n30\t2.5\t55\t5\t\n20\t2.5\t15\t5\t10-40\n10\t2.5\t5\t5\t20\n",
                    Lines(Drive + "/clusters.txt"));
            });
        }
    }
}
