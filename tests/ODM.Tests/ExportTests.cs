/*
 * Exercises the export and viewer tools: the Google Earth export forms, the analysis outline
 * layer, the Flammap input-file editor, the About form and the sediment form. The KMZ tests unzip
 * the written archive and inspect its KML. The newer export is checked for its file naming and its
 * degree bounds, the older form for one archive per checked layer. Most tests press a toolbar
 * button through Click or press a form's button inside Answer. They then check the files, layers
 * or open forms that result.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using ESRI.ArcGIS.Carto;
using ODM_Code;
using ODM_Code.Forms;
using Xunit;
using static ODM.Tests.AddInHost;

namespace ODM.Tests
{
    public class ExportTests
    {
        /// <summary>
        /// A KMZ is a zip archive; the KML text is read from its doc.kml entry.
        /// </summary>
        private static string Kml(string kmz)
        {
            using (ZipArchive zip = ZipFile.OpenRead(kmz))
            using (StreamReader reader = new StreamReader(zip.GetEntry("doc.kml").Open()))
                return reader.ReadToEnd();
        }

        [Fact]
        public void WriteGoogleEarthExportsTheCheckedLayerPlacedInDegrees()
        {
            Run(() =>
            {
                Choose("S2_Thin");
                // A blank iteration loads the best solution. The two Ok handlers answer the
                // messages that follow loading.
                Click("Add OptFuels Data", RasterTests.AddData(""), Ok, Ok);
                // A fire group whose number has three digits.
                Map.get_Layer(3).Name = "S2_Thin Fire 100";
                // The fire group sits at map index 3, below the ignition and two treatment layers.
                // Child 1 is the Treatment group, and its first layer is the arrival time grid.
                ILayer arrival = ((ICompositeLayer)((ICompositeLayer)Map.get_Layer(3)).get_Layer(1)).get_Layer(0);

                Action<Form> export = f =>
                {
                    CheckedListBox list = Find<CheckedListBox>(f, "checkBoxList");
                    // The list item names the fire number, the treatment group and the layer,
                    // separated by " : ".
                    list.SetItemChecked(list.Items.IndexOf("Fire 100 : Treatment (2) Arrival Time, Period 1"), true);
                    // The folder is set on the form's dialog field so the export can proceed
                    // without a folder picker being used.
                    Field<FolderBrowserDialog>(f, "folderBrowserDiag").SelectedPath = "C:\\kmz";
                    Press(f, "exportButton");
                };

                // Cancelling the folder choice exports nothing.
                Click("Write Google Earth", f =>
                {
                    export(f);
                    f.Close();
                }, d => d.DialogResult = DialogResult.Cancel);
                Assert.False(Directory.Exists(Drive + "/kmz"));
                // The first Ok answers the folder dialog and the second the message shown after
                // exporting.
                Click("Write Google Earth", export, Ok, Ok);

                // The file name comes from the item text with spaces made underscores and the
                // colon and comma dropped. "Fire 100 : Treatment" becomes "Fire_100__Treatment".
                XElement box = XDocument.Parse(Kml(Drive + "/kmz/Fire_100__Treatment_(2)_Arrival_Time_Period_1.kmz")).Descendants().Single(e => e.Name.LocalName == "LatLonBox");
                double north = (double)box.Elements().Single(e => e.Name.LocalName == "north"), west = (double)box.Elements().Single(e => e.Name.LocalName == "west");
                // The grids are placed in projected metres (xllcorner 500000), so bounds within
                // these degree ranges show the overlay was reprojected.
                Assert.InRange(north, 59.2, 59.4);
                Assert.InRange(west, -88.1, -87.9);

                // The older export helper writes into gEarth beside the folder of the layer's grid.
                new rUtils().ExportWorker(arrival);
                Assert.True(File.Exists(Input + "/S2_Thin/gEarth/arrivaltime2_1_1.txt.kmz"));
            });
        }

        [Fact]
        public void TheOlderExportFormWritesAKmzPerCheckedLayer()
        {
            Run(() =>
            {
                Window.AddData(Input + "/S2_Thin/results/objvalues2_1_1.txt");
                // The older form is built on the host document and shown directly, since this test
                // does not open it from a toolbar button.
                WriteGoogleEarthForm form = new WriteGoogleEarthForm(Window.Host.Document);
                form.Show();
                Find<CheckedListBox>(form, "coCheckedListBox").SetItemChecked(0, true);
                Type(form, "saveLoc", "C:\\kmz");

                // Answer presses the button and gives Ok to the message it shows.
                Answer(() => Press(form, "exportButton"), Ok);

                // The KML placemark carries the layer's name, including its .txt extension.
                Assert.Contains("<name>objvalues2_1_1.txt</name>", Kml(Drive + "/kmz/objvalues2_1_1.txt.kmz"));
            });
        }

        [Fact]
        public void AnalysisOutlineAddsTheLayerOfItsLayerPackage()
        {
            Run(() =>
            {
                // The layer from the outline's layer package goes in at the top of the map.
                Click("Analysis Outline");

                Assert.Equal("AnalysisAreasHollow", Map.get_Layer(0).Name);
            });
        }

        [Fact]
        public void FlammapShowsTheIgnitionFileAndSavesTheEditedInputFile()
        {
            Run(() =>
            {
                Choose("S2_Thin");
                Click("Flammap", f =>
                {
                    // The combo lists the alternative's inputfile .asc files. S2_Thin has only
                    // inputfile1.asc.
                    Assert.Equal(new[] { "inputfile1.asc" }, Find<ComboBox>(f, "fireComboBox").Items.Cast<string>());
                    // The ignition shapefile shown is the one named in the input file, located in
                    // the area's input folder.
                    Assert.Equal("Ignition file: C:\\magfire\\Demo\\input\\ignition1.shp", Find<Label>(f, "ignitionLabel").Text);
                    TextBox text = Find<TextBox>(f, "inputFileTextBox");
                    text.Text = text.Text.Replace("WIND_SPEED: 20", "WIND_SPEED: 25");
                    Press(f, "saveButton");
                    f.Close();
                }, Ok);

                // Saving writes the edited text back over the alternative's input file.
                Assert.Contains("WIND_SPEED: 25\n", Lines(Input + "/S2_Thin/inputfile1.asc"));
            });
        }

        [Fact]
        public void HelpShowsTheAddInsNameVersionCompanyAuthorAndDate()
        {
            Run(() =>
            {
                Click("Help");

                Form about = Application.OpenForms.Cast<Form>().Single(f => f is AboutForm);
                string text = Find<Label>(about, "aboutLabel").Text;
                // The About label has to carry the add-in name, version, company, authors, build
                // date and solver name.
                foreach (string part in new[] { "ODM_AddIn", "Version 3.8.4", "BELREVIA", "Sam Rivera and Alex Moreno", "5/22/2014", "OptFuels Heuristic Solver" })
                    Assert.Contains(part, text);
            });
        }

        [Fact]
        public void SedimentByArrivalOpensItsStandInListingTheMapsLayers()
        {
            Run(() =>
            {
                Window.AddData(Input + "/S2_Thin/results/arrivaltime0_1_1.txt");

                Click("Sediment by Arrival");

                // The form is found by its title because Click returns messages, not forms.
                Form form = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Summarize Sediment by Arrival Time");
                Assert.Equal(new[] { "arrivaltime0_1_1.txt" }, Find<ListBox>(form, "lstLayers").Items.Cast<string>());
            });
        }
    }
}
