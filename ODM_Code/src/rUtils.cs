using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;

using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.GlobeCore;

using ODM_Code.Forms;

using esriUtil;

namespace ODM_Code
{
    /// <summary>
    /// Besides the active view from SetView, results are read from fixed locations under
    /// C:\magfire, chosen by the analysisArea setting. Renderer and projection files come from the
    /// res folder next to the assembly.
    /// </summary>
    public class rUtils
    {
        IActiveView ruView;

        public rUtils()
        {

        }

        /// <summary>
        /// This must be called before GetLatLongBox, AddLayerToKML or the ExportPNG overload that
        /// takes a raster, since they use this view.
        /// </summary>
        public void SetView(IActiveView view)
        {
            ruView = view;
        }

        /// <summary>
        /// This takes a .txt file and returns it as a raster
        /// </summary>
        /// <param name="inputFile">A .txt file (as a string)</param>
        /// <param name="eru">rasterUtil class in utils that does</param>
        /// some of the heavy lifting on reading .txt
        /// <returns>the text file as an IRaster object</returns>
        public IRaster AddDataFormMakeRaster(string inputFile, rasterUtil eru)
        {
            // The .prj is copied before the raster is opened, so the dataset is read with that
            // coordinate system.
            CopyPRJ(inputFile);

            IRaster newRaster = eru.returnRaster(inputFile);

            IRaster2 raster2 = (IRaster2)newRaster;

            // Statistics are calculated here, when the raster is loaded.
            raster2.RasterDataset.PrecalculateStats(0);

            return newRaster;

        }

        /// <summary>
        /// Takes an IRaster object and a name as a string and saves it as
        /// a raster.
        /// </summary>
        /// <param name="ras">An IRaster object</param>
        /// <param name="savePath">A string with the path of the save location for the raster</param>
        public void AddDataFormSaveRaster(IRaster ras, string savePath, IWorkspace wks)
        {
            ISaveAs saveDataAs = ras as ISaveAs;
            saveDataAs.SaveAs(savePath, wks, "TIFF");
        }

        public void AddDataFormSaveRaster(IRaster ras, string savePath, IWorkspace wks, string type)
        {
            ISaveAs saveDataAs = ras as ISaveAs;
            string rasType = "";
            // Matching is exact and includes the dot. Anything other than ".tif" or ".img",
            // including ".IMG", is saved as TIFF.
            switch (type)
            {
                case ".tif":
                    rasType = "TIFF";
                    break;
                case ".img":
                    rasType = "IMAGINE Image";
                    break;
                default:
                    rasType = "TIFF";
                    break;
            }
            saveDataAs.SaveAs(savePath, wks, rasType);
        }

        /// <summary>
        /// Loads a shapefile into the passed IActiveView
        /// object.
        /// </summary>
        /// <param name="view">The IActiveView object into which
        /// the shapefile will be loaded as a layer</param>
        /// <param name="pathToShapefile">A string giving the path
        /// to the shapefile which is to be loaded</param>
        public void AddShapefileToMap(IActiveView view, string pathToShapefile)
        {
            // A null view makes this return silently, without loading anything.
            if (view == null)
            {
                return;
            }

            //Add the shapefile to the map
            IWorkspaceFactory wsFactory = new ShapefileWorkspaceFactoryClass();
            // The workspace is the shapefile's folder and the feature class is its file name
            // without the extension.
            IFeatureWorkspace pFeatureWS = (IFeatureWorkspace)wsFactory.OpenFromFile(Path.GetDirectoryName(pathToShapefile), 0);
            IFeatureClass featClass = pFeatureWS.OpenFeatureClass(Path.GetFileNameWithoutExtension(pathToShapefile));
            IFeatureLayer featLayer = new FeatureLayerClass();
            featLayer.FeatureClass = featClass;
            featLayer.Name = featClass.AliasName;
            featLayer.Visible = true;

            ILegendInfo legenInfo = (ILegendInfo)featLayer;
            // Hides the first legend group of the new layer in the table of contents.
            legenInfo.get_LegendGroup(0).Visible = false;
            view.FocusMap.AddLayer(featLayer);

            // Every added shapefile zooms the view to the full extent.
            view.Extent = view.FullExtent;
            view.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, null);
        }

        /// <summary>
        /// Creates a layer from the specified raster on disk.
        /// </summary>
        /// <param name="pathToRasterDataset">Path to the existing raster dataset to load</param>
        /// <returns>An IRasterLayer object</returns>
        public IRasterLayer CreateLayerFromDisk(string pathToRasterDataset)
        {
            //Create layer from raster and return it
            IRasterLayer rLayer = new RasterLayerClass();
            rLayer.CreateFromFilePath(pathToRasterDataset);

            return rLayer;
        }

        /// <summary>
        /// Exports an inputted IRaster object to an ASCII file which it then
        /// saves to disk at the specified location.
        /// </summary>
        /// <param name="rasterToExport">The IRaster object to export to ASCII</param>
        /// <param name="exportLocation">The location where the ASCII should be saved</param>
        public static void DumpToASCII(IRaster rasterToExport, string exportLocation, string name)
        {
            //Get the appropriate properties from the raster
            IRasterProps rProps = (IRasterProps)rasterToExport;
            int width = rProps.Width;
            int height = rProps.Height;
            double minX = rProps.Extent.LowerLeft.X;
            double minY = rProps.Extent.LowerLeft.Y;
            IPnt rCellSize = rProps.MeanCellSize();
            double cellSize = rCellSize.X;
            object NODATA = ((Array)rProps.NoDataValue).GetValue(0);

            string exportPath = exportLocation + "\\" + name + ".txt";
            // Create the new file and open it for writing
            StreamWriter write = new StreamWriter(exportPath);

            // Write the heading section in
            write.WriteLine("ncols         " + width);
            write.WriteLine("nrows         " + height);
            write.WriteLine("xllcorner     " + minX.ToString(CultureInfo.InvariantCulture));
            write.WriteLine("yllcorner     " + minY.ToString(CultureInfo.InvariantCulture));
            write.WriteLine("cellsize      " + cellSize.ToString(CultureInfo.InvariantCulture));
            write.WriteLine("NODATA_value  " + "-9999");

            // Initiate raster data manipulation objects
            IRaster2 rast = rasterToExport as IRaster2;
            IPnt pnt = new PntClass();
            pnt.SetCoords(width, height);
            // A cursor block as large as the whole raster means the loop normally handles one
            // block covering every cell.
            IRasterCursor rCursor = rast.CreateCursorEx(pnt);
            IPixelBlock3 pBlock = null;
            long pwidth = 0;
            long pheight = 0;
            Array pArray = null;
            object rValue;

            // Loop through every point in the raster
            do
            {
                pBlock = rCursor.PixelBlock as IPixelBlock3;
                pwidth = pBlock.Width;
                pheight = pBlock.Height;
                pArray = (Array)pBlock.get_PixelData(0);
                for (long i2 = 0; i2 < pheight; i2++)
                {
                    for (long j2 = 0; j2 < pwidth; j2++)
                    {
                        // ArcObjects pixel arrays are indexed [column, row], so j2 is x and i2 is
                        // y.
                        rValue = pArray.GetValue(j2, i2);
                        // Check for NODATA values
                        if (Convert.ToDouble(rValue) == Convert.ToDouble(NODATA))
                        {
                            rValue = -9999;
                        }
                        // Values are written with a '.' decimal point whatever the culture, and a
                        // trailing space before each line break.
                        write.Write(Convert.ToString(rValue, CultureInfo.InvariantCulture) + " ");
                    }
                    write.Write("\n");
                }

            } while (rCursor.Next());

            //Close stream
            write.Close();
        }

        /// <summary>
        /// Exports an IActiveView object to PNG
        /// </summary>
        /// <param name="view">The IActiveView object to export</param>
        /// <param name="outPath">The filepath to save the PNG to</param>
        public string ExportPNG(IActiveView view, string outPath, string rasName)
        {
            //Check not empty
            if (view == null)
            {
                return "";
            }

            //Setup exporter parameters
            IExport pExporter = new ExportPNGClass();
            IExportPNG pExportPNG = (IExportPNG)pExporter;
            // The file name has spaces replaced with underscores and commas removed. Only the file
            // name is returned, not the full path.
            rasName = rasName.Replace(" ", "_");
            rasName = rasName.Replace(",", "");
            rasName = rasName.Replace("Period ", "P");
            pExporter.ExportFileName = outPath + "\\" + rasName + ".png";
            int screenRes = 96;
            int outputRes = 300;
            pExporter.Resolution = outputRes;

            IColor tColor = new RgbColorClass();
            // 16777215 is 0xFFFFFF (white), so white areas of the exported view become transparent
            // in the PNG.
            tColor.RGB = 16777215;
            pExportPNG.TransparentColor = tColor;
            tagRECT pOutRECT = new tagRECT();
            pOutRECT.left = 0;
            pOutRECT.top = 0;
            // outputRes / screenRes is integer division: 300 / 96 gives 3, not 3.125. The pixel
            // bounds are therefore exactly three times the export frame.
            pOutRECT.right = view.ExportFrame.right * (outputRes / screenRes);
            pOutRECT.bottom = view.ExportFrame.bottom * (outputRes / screenRes);
            IEnvelope pEnvelope = new EnvelopeClass();
            pEnvelope.PutCoords(pOutRECT.left, pOutRECT.top, pOutRECT.right, pOutRECT.bottom);
            pExporter.PixelBounds = pEnvelope;

            int pBID = pExporter.StartExporting();
            // The whole export frame is drawn at 300 dpi into the scaled pixel bounds.
            view.Output(pBID, (short)pExporter.Resolution, ref pOutRECT, null, null);

            //Cleanup
            pExporter.FinishExporting();
            pExporter.Cleanup();

            return rasName + ".png";
        }

        public string ExportPNG(IActiveView view, IRaster ras, string outPath, string rasName)
        {
            //Check not empty
            if (view == null)
            {
                return "";
            }

            //Setup exporter parameters
            IExport pExporter = new ExportPNGClass();
            IExportPNG pExportPNG = (IExportPNG)pExporter;
            rasName = rasName.Replace(" ", "_");
            rasName = rasName.Replace(",", "");
            rasName = rasName.Replace("Period ", "P");
            pExporter.ExportFileName = outPath + "\\" + rasName + ".png";
            int screenRes = 96;
            int outputRes = 300;
            pExporter.Resolution = outputRes;

            IColor tColor = new RgbColorClass();
            tColor.RGB = 16777215;
            pExportPNG.TransparentColor = tColor;
            tagRECT pOutRECT = new tagRECT();
            pOutRECT.left = 0;
            pOutRECT.top = 0;
            pOutRECT.right = view.ExportFrame.right * (outputRes / screenRes);
            pOutRECT.bottom = view.ExportFrame.bottom * (outputRes / screenRes);

            // The corner points are computed in screen coordinates through ruView.
            IRasterProps rRSprops = ras as IRasterProps;

            //Get extent in screen coordinates
            IPoint ul = GetScreenCoordinatesFromMapCoorindates(rRSprops.Extent.UpperLeft, ruView);
            IPoint ur = GetScreenCoordinatesFromMapCoorindates(rRSprops.Extent.UpperRight, ruView);
            IPoint ll = GetScreenCoordinatesFromMapCoorindates(rRSprops.Extent.LowerLeft, ruView);
            IPoint lr = GetScreenCoordinatesFromMapCoorindates(rRSprops.Extent.LowerRight, ruView);

            IEnvelope pEnvelope = new EnvelopeClass();
            pEnvelope.PutCoords(pOutRECT.left, pOutRECT.top, pOutRECT.right, pOutRECT.bottom);
            pExporter.PixelBounds = pEnvelope;

            int pBID = pExporter.StartExporting();
            view.Output(pBID, (short)pExporter.Resolution, ref pOutRECT, null, null);

            //Cleanup
            pExporter.FinishExporting();
            pExporter.Cleanup();

            return rasName + ".png";
        }

        public IRemapFilter GetFilterForBinary()
        {
            // Creates a generic filter
            IRemapFilter newFilter = new RemapFilterClass();

            // Positive values become 1, negative values -1, and exactly 0 becomes NoData. Values
            // beyond ±10000 or within ±0.0001 of zero fall into no class.
            newFilter.AddClass(0.0001, 10000.0, 1.0);
            newFilter.AddClass(-10000.0, -0.0001, -1.0);
            newFilter.AddNoDataClass(0.0, 0.0);

            return newFilter;
        }

        public List<double> GetLatLongBox(ILayer layer)
        {
            int screenRes = 96;
            int outputRes = 300;
            tagRECT pOutRECT = new tagRECT();
            pOutRECT.left = 0;
            pOutRECT.top = 0;
            // ruView must have been set through SetView first; otherwise this line throws
            // NullReferenceException.
            pOutRECT.right = ruView.ExportFrame.right * (outputRes / screenRes);
            pOutRECT.bottom = ruView.ExportFrame.bottom * (outputRes / screenRes);
            IEnvelope pEnvelope = new EnvelopeClass();
            pEnvelope.PutCoords(pOutRECT.left, pOutRECT.top, pOutRECT.right, pOutRECT.bottom);

            //Transform to geographic projection
            IScreenDisplay sDisplay = ruView.ScreenDisplay;
            IDisplayTransformation sTransform = sDisplay.DisplayTransformation;

            // Project the extent
            sTransform.TransformRect(pEnvelope, ref pOutRECT, 0);

            List<double> rlList = new List<double>();
            // The order is north, south, east, west. AddLayerToKML reads indices 0 to 3 in exactly
            // this order, so both places must change together.
            rlList.Add(pEnvelope.YMax);
            rlList.Add(pEnvelope.YMin);
            rlList.Add(pEnvelope.XMax);
            rlList.Add(pEnvelope.XMin);

            return rlList;
        }

        public IPoint GetScreenCoordinatesFromMapCoorindates(IPoint mapPoint, IActiveView activeView)
        {
            // Returns null for a null or empty point or a missing view.
            if (mapPoint == null || mapPoint.IsEmpty || activeView == null)
            {
                return null;
            }

            // cast active view to a screen display
            IScreenDisplay screenDisplay = activeView.ScreenDisplay;

            // refer to the display transformation
            IDisplayTransformation transformation = screenDisplay.DisplayTransformation;

            // output variable for the screen coordinates
            Int32 screenPointX;
            Int32 screenPointY;

            // transform the point via our DisplayTransformation
            transformation.FromMapPoint(mapPoint, out screenPointX, out screenPointY);

            // create a new point object and populate it with the
            // screen coordinates
            IPoint screenPoint = new PointClass();
            screenPoint.PutCoords(screenPointX, screenPointY);

            return screenPoint;
        }

        public ISpatialReference GetAlbersProjection()
        {
            string curDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string prjfile = curDir + "\\res\\coord.prj";
            ISpatialReferenceFactory pSpatialReferenceFactory = new SpatialReferenceEnvironmentClass();
            //Create the Spatial Reference (PRJ) from the prj file as done in the sample code.
            ISpatialReference spatialReference = pSpatialReferenceFactory.CreateESRISpatialReferenceFromPRJFile(prjfile);
            return spatialReference;
        }

        public ISpatialReference GetGoogleProjection()
        {
            string curDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string prjfile = curDir + "\\res\\gearth.prj";
            ISpatialReferenceFactory pSpatialReferenceFactory = new SpatialReferenceEnvironmentClass();
            //Create the Spatial Reference (PRJ) from the prj file as done in the sample code.
            ISpatialReference spatialReference = pSpatialReferenceFactory.CreateESRISpatialReferenceFromPRJFile(prjfile);
            return spatialReference;
        }

        public IRemapFilter GetArrivalTimeClasses()
        {
            // Creates a generic filter
            IRemapFilter newFilter = new RemapFilterClass();

            // The classes are symmetric around zero, -5 to 5, and 0 itself is mapped to NoData.
            // Neighbouring classes share their break values.
            newFilter.AddClass(-5000.0, -3000.0, -5.0);
            newFilter.AddClass(-3000.0, -2000.0, -4.0);
            newFilter.AddClass(-2000.0, -1000.0, -3.0);
            newFilter.AddClass(-1000.0, -300.0, -2.0);
            newFilter.AddClass(-300.0, 0.0, -1.0);
            newFilter.AddNoDataClass(0.0, 0.0);
            newFilter.AddClass(0.0, 300.0, 1.0);
            newFilter.AddClass(300.0, 1000.0, 2.0);
            newFilter.AddClass(1000.0, 2000.0, 3.0);
            newFilter.AddClass(2000.0, 3000.0, 4.0);
            newFilter.AddClass(3000.0, 5000.0, 5.0);

            return newFilter;
        }

        public IRemapFilter GetExpectedLossClasses()
        {
            // Creates a generic filter
            IRemapFilter newFilter = new RemapFilterClass();

            // These are the same five symmetric classes per side with 0 as NoData, on
            // expected-loss breaks.
            newFilter.AddClass(-500.0, -150.0, -5.0);
            newFilter.AddClass(-150.0, -50.0, -4.0);
            newFilter.AddClass(-50.0, -25.0, -3.0);
            newFilter.AddClass(-25.0, -10.0, -2.0);
            newFilter.AddClass(-10.0, 0.0, -1.0);
            newFilter.AddNoDataClass(0.0, 0.0);
            newFilter.AddClass(0.0, 10.0, 1.0);
            newFilter.AddClass(10.0, 25.0, 2.0);
            newFilter.AddClass(25.0, 50.0, 3.0);
            newFilter.AddClass(50.0, 150.0, 4.0);
            newFilter.AddClass(150.0, 500.0, 5.0);

            return newFilter;
        }

        public IRemapFilter GetNodeFlamelengthClasses()
        {
            // Creates a generic filter
            IRemapFilter newFilter = new RemapFilterClass();

            // These are the same five symmetric classes per side with 0 as NoData, on flame-length
            // breaks.
            newFilter.AddClass(-50.0, -3.0, -5.0);
            newFilter.AddClass(-3.0, -1.0, -4.0);
            newFilter.AddClass(-1.0, -0.3, -3.0);
            newFilter.AddClass(-0.3, -0.05, -2.0);
            newFilter.AddClass(-0.05, 0.0, -1.0);
            newFilter.AddNoDataClass(0.0, 0.0);
            newFilter.AddClass(0.0, 0.05, 1.0);
            newFilter.AddClass(0.05, 0.3, 2.0);
            newFilter.AddClass(0.3, 1.0, 3.0);
            newFilter.AddClass(1.0, 3.0, 4.0);
            newFilter.AddClass(3.0, 50.0, 5.0);

            return newFilter;
        }

        public int GetLayerIndex(IMap map, string layerName)
        {
            int index = 0;

            for (int j = 0; j <= map.LayerCount - 1; j++)
            {
                if (map.get_Layer(j).Name.Equals(layerName))
                {
                    // The loop continues after a match, so the last layer with this name wins.
                    // When no layer matches, 0 is returned, which cannot be told apart from a
                    // match at index 0.
                    index = j;
                }
            }

            return index;
        }



        /// <summary>
        /// A utility fucntion that takes an ILayer
        /// object formatted as either a .nlr or a .lyr file
        /// and returns the raster renderer object.
        /// </summary>
        /// <param name="path">The path to the .nlr or
        /// .lyr formatted file</param>
        /// <returns>An IRasterRenderer object which is
        /// taken from the ILayer object at the path specified</returns>
        public IRasterRenderer ImportRasterRenderer(string path)
        {
            IGxLayer pRasterGXLayer = new GxLayerClass();
            IGxFile pGxFile = (IGxFile)pRasterGXLayer;
            IRasterRenderer pRasterRenderer = null;
            pGxFile.Path = path;

            // Returns null when the file does not load as a layer. The cast throws if it loads a
            // layer that is not a raster layer.
            if (pRasterGXLayer.Layer != null)
            {
                IRasterLayer rLayer = (IRasterLayer)(pRasterGXLayer.Layer);
                pRasterRenderer = rLayer.Renderer;
            }

            return pRasterRenderer;
        }


        /// <summary>
        /// Applies an IRasterRenderer from NLR
        /// file to an IRaster and generates an IRasterLayer.
        /// </summary>
        /// <param name="ir">The IRaster to apply a renderer to</param>
        /// <returns>An IRasterLayer object with the renderer applied</returns>
        public IRasterLayer PrepRasterForMap(IRaster ir, string layerNameForRenderer, string nameForLayer)
        {
            string curDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            IRasterRenderer pRasterRenderer = ImportRasterRenderer(curDir + "\\res\\" + layerNameForRenderer);

            // The renderer is bound to the new raster and updated before it is assigned, so it is
            // drawn from this raster's values.
            pRasterRenderer.Raster = ir;
            pRasterRenderer.Update();
            IRasterLayer newLayer = new RasterLayerClass();
            newLayer.CreateFromRaster(ir);
            newLayer.Name = nameForLayer;

            newLayer.Renderer = pRasterRenderer;

            return newLayer;
        }

        /// <summary>
        /// Reprojects the input raster from local coordinate system
        /// to GE-compatible geographic WGS84.
        /// </summary>
        /// <param name="inRaster">The raster to reproject</param>
        /// <returns>An IRaster object which has been reprojected</returns>
        public IRaster Reproject(IRaster inRaster)
        {
            string curDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string prjfile = curDir + "\\res\\gearth.prj";
            ISpatialReferenceFactory pSpatialReferenceFactory = new SpatialReferenceEnvironmentClass();
            //Create the Spatial Reference (PRJ) from the prj file as done in the sample code.
            ISpatialReference outSpatialReference = pSpatialReferenceFactory.CreateESRISpatialReferenceFromPRJFile(prjfile);

            return ProjectRasterWithDatumTransformation(inRaster, outSpatialReference);
        }

        /// <summary>
        /// This function takes the input IRaster and projects it using
        /// the inputted IProjectedCoordinateSystem.
        /// </summary>
        /// <param name="raster">The original IRaster object</param>
        /// <param name="outSR">The projection to apply to the original IRaster object</param>
        /// <returns>An IRaster object which has been reprojected</returns>
        protected IRaster ProjectRasterWithDatumTransformation(IRaster raster, ISpatialReference outSR)
        {

            IRasterProps rasterProps = (IRasterProps)raster;
            // The input raster object is changed in place, and the same reference is returned.
            rasterProps.SpatialReference = outSR;

            esriSRGeoTransformation2Type pGeoTransformationType = (esriSRGeoTransformation2Type)1696;

            // Create geo transformations
            ISpatialReferenceFactory2 pSpatialRef2 = new SpatialReferenceEnvironmentClass();
            IGeoTransformation pGeoTransformation = (IGeoTransformation)pSpatialRef2.CreateGeoTransformation((int)pGeoTransformationType);
            IGeoTransformationOperationSet pGeoTransformationSet = new GeoTransformationOperationSetClass();

            // The same transformation object is used for both directions.
            pGeoTransformationSet.Set(esriTransformDirection.esriTransformForward, pGeoTransformation);
            pGeoTransformationSet.Set(esriTransformDirection.esriTransformReverse, pGeoTransformation);

            // Set up the transformation
            IRaster2 raster2 = (IRaster2)raster;
            raster2.GeoTransformations = pGeoTransformationSet;

            return raster;
        }

        public bool AddLayerToKML(StreamWriter writer, ILayer layer, string pngPath, int idNum)
        {
            //Check that layer is not empty
            if (layer == null)
            {
                return false;
            }
            string layerName = layer.Name;

            // layerName and pngPath are written without XML escaping, so characters such as & or <
            // in them produce invalid KML.
            writer.WriteLine("  <GroundOverlay id=\"" + idNum + "\">");
            writer.WriteLine("    <Snippet></Snippet>");
            writer.WriteLine("    <name>" + layerName + "</name>");
            writer.WriteLine("    <Icon>");
            writer.WriteLine("      <href>" + pngPath + "</href>");
            writer.WriteLine("      <viewBoundScale>1.0</viewBoundScale>");
            writer.WriteLine("    </Icon>");

            // The box is the current extent of the view given to SetView.
            List<Double> latLongBox = GetLatLongBox(null);

            writer.WriteLine("    <LatLonBox>");
            writer.WriteLine("      <north>" + latLongBox[0] + "</north>");
            writer.WriteLine("      <south>" + latLongBox[1] + "</south>");
            writer.WriteLine("      <east>" + latLongBox[2] + "</east>");
            writer.WriteLine("      <west>" + latLongBox[3] + "</west>");
            writer.WriteLine("      <rotation>0</rotation>");
            writer.WriteLine("    </LatLonBox>");
            writer.WriteLine("  </GroundOverlay>");

            return true;
        }

        /// <summary>
        /// Utility function that returns a boolean
        /// indicating whether or not ODM has been set up and
        /// initialised yet.
        /// </summary>
        /// <returns>A boolean indicating whether ODM is initialised</returns>
        public static bool CheckInit()
        {
            // The comparison is case-sensitive; only the exact text "true" counts as initialised.
            if (ConfigSettings.ReadSetting("initialised").Equals("true"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Utility fucntion that checks whether results for a
        /// certain iteration are present
        /// </summary>
        public bool CheckIteration(string resultsPath, int iterationToCheck)
        {
            bool foundIt = false;
            string[] atFiles = Directory.GetFiles(resultsPath, "arrivaltime*");

            foreach (string atFile in atFiles)
            {
                // Paths from Directory.GetFiles are resultsPath plus a separator plus the file
                // name, so resultsPath.Length + 12 skips the separator and the 11 letters of
                // "arrivaltime". For resultsPath "C:\res" (6 characters), index 18 is the '4' in
                // "C:\res\arrivaltime4_1.txt". This assumes resultsPath has no trailing separator.
                int firstIndex = resultsPath.Length + 12;
                int underscoreIndex = atFile.IndexOf("_", firstIndex);
                // The iteration is the text between "arrivaltime" and the next underscore. A name
                // with no underscore after that point gives a negative length and Substring
                // throws. A non-numeric iteration makes int.Parse throw.
                if (int.Parse(atFile.Substring(firstIndex, underscoreIndex - firstIndex)) == iterationToCheck)
                {
                    foundIt = true;
                    break;
                }
            }

            return foundIt;
        }

        /// <summary>
        /// Simulation has either multiple fires or multiple iterations
        /// </summary>
        public bool CheckForMultifire(string resultsFolderPath)
        {
            bool isMultifire = true;

            //Load FileInfo
            DirectoryInfo resDir = new DirectoryInfo(resultsFolderPath);
            string searchPattern = "arrivaltime*";
            FileInfo[] resFiles = resDir.GetFiles(searchPattern);
            // Throws IndexOutOfRangeException when the folder has no arrivaltime files. Only the
            // first file's name is checked.
            FileInfo firstFile = resFiles[0];
            string fileName = firstFile.Name;

            // Determine whether or not the filename contains
            // either two underscores (reg only) or four underscores reg AND per
            int numUnders = 0;
            foreach (char c in fileName)
            {
                if (c.Equals('_'))
                {
                    numUnders++;
                }
            }

            // We only have regime if there are only two underscores
            if (numUnders != 2)
            {
                isMultifire = false;
            }

            ConfigSettings.WriteSetting("multiFire", "false");

            return isMultifire;
        }

        /// <summary>
        /// A function to check wweher a scenario is a z run.
        /// Only usable after a step 5.1 or 5.3.
        /// </summary>
        /// <param name="selectedAlternative">A string giving the alternative path.</param>
        /// <returns>A boolean indicating whether the given alternative is a Z run.</returns>
        public bool CheckForZRun(string selectedAlternative)
        {
            bool isZRun = false;

            // Figure out the problem code name
            string scenario = selectedAlternative.Substring(1, selectedAlternative.IndexOf("_") - 1);

            // Connect to the scenario table
            string scenPath = "C:\\magfire\\" + ConfigSettings.ReadSetting("analysisArea") + "\\mf_scenario.dbf";
            string providerString = "Provider=VFPOLEDB.1";
            string dataSpecificString = "data source=" + scenPath;
            string connectionString = providerString + ";" + dataSpecificString + ";";

            // Open scenario table connection
            string getTableString = "SELECT * FROM mf_scenario";
            DataSet ds = new DataSet();
            DataTable scenTable = null;

            try
            {
                OleDbConnection dbConnection = new OleDbConnection(connectionString);
                OleDbCommand commandTable = new OleDbCommand(getTableString, dbConnection);
                OleDbDataAdapter adapterTable = new OleDbDataAdapter(commandTable);
                // Fill opens a closed connection itself and closes it again when done.
                adapterTable.Fill(ds);
                scenTable = ds.Tables["Table"];
                dbConnection.Close();
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message, "CheckForZRun TableOpen");
                throw;
            }

            try
            {
                // Get scen row from scenTable
                string filter = "Prob_code = " + scenario;
                DataRow[] scenRow = scenTable.Select(filter);

                if (scenRow[0]["Intensity"].Equals("Z"))
                {
                    isZRun = true;
                }
            }
            catch (IndexOutOfRangeException e)
            {
                Trace.WriteLine(e.Message, "CheckForZRun IOOR");
                // An alternative with no matching scenario row ends up here. It is rethrown as a
                // new IndexOutOfRangeException without the original message.
                throw new IndexOutOfRangeException();
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message, "CheckForZRun RowRead");
                throw;
            }

            return isZRun;
        }

        /// <summary>
        /// Utility to return max multi.
        /// </summary>
        public int CheckMultifireBounds(string resultsFolderPath)
        {
            int multiBounds = 0;

            //Load FileInfo
            DirectoryInfo resDir = new DirectoryInfo(resultsFolderPath);
            string searchPattern = "arrivaltime*";
            FileInfo[] resFiles = resDir.GetFiles(searchPattern);
            List<int> bounds = new List<int>();

            foreach (FileInfo info in resFiles)
            {
                if (info.Name.EndsWith(".txt"))
                {
                    int multiIndex = info.Name.IndexOf("_");
                    // Only the single character after the first underscore is read, so only
                    // one-digit values are supported. For "arrivaltime1_2_3.txt" this reads '2'; a
                    // value of 12 would be read as 1.
                    string multiPart = info.Name.Substring(multiIndex + 1, 1);
                    bounds.Add(Int32.Parse(multiPart));
                }
            }

            foreach (int bound in bounds)
            {
                if (bound > multiBounds)
                {
                    multiBounds = bound;
                }
            }

            return multiBounds;
        }

        /// <summary>
        /// Utility to return max period.
        /// </summary>
        public int CheckPeriodBounds(string resultsFolderPath)
        {
            int periodBounds = 0;

            //Load FileInfo
            DirectoryInfo resDir = new DirectoryInfo(resultsFolderPath);
            string searchPattern = "arrivaltime*";
            FileInfo[] resFiles = resDir.GetFiles(searchPattern);
            List<int> bounds = new List<int>();

            foreach (FileInfo info in resFiles)
            {
                if (info.Name.EndsWith(".txt"))
                {
                    int periodIndex = info.Name.IndexOf("_");
                    // The period is the character three places after the first underscore. For
                    // "arrivaltime1_2_3.txt" this reads '3'. It is one digit only, and it relies
                    // on the multi part also being one digit.
                    string periodPart = info.Name.Substring(periodIndex + 3, 1);
                    bounds.Add(Int32.Parse(periodPart));
                }
            }

            foreach (int bound in bounds)
            {
                if (bound > periodBounds)
                {
                    periodBounds = bound;
                }
            }

            return periodBounds;
        }

        public void ClearTemp()
        {
            string dirName = "C:\\magfire\\temp";
            string[] files = Directory.GetFiles(dirName);

            foreach (string file in files)
            {
                // Only files are deleted; subfolders stay. A missing folder makes GetFiles throw.
                File.Delete(file);
            }
        }

        /// <summary>
        /// Copies a txt file to a prj file of the same name
        /// </summary>
        public void CopyPRJ(string nameOfTxt)
        {
            //Get working directory
            string curDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string prjfile = curDir + "\\res\\coord.prj";
            // Dropping the last four characters assumes a three-letter extension: "a\b.txt"
            // becomes "a\b.prj".
            string baseFile = nameOfTxt.Substring(0, nameOfTxt.Length - 4);
            string copyDest = baseFile + ".prj";

            // An existing .prj is never overwritten. If the resource file is missing, nothing
            // happens and no error is raised.
            if (File.Exists(prjfile) && !File.Exists(copyDest))
            {
                File.Copy(prjfile, copyDest);
            }
        }

        public int CountFires(string alternativePath)
        {
            int numFires = 0;
            // Every file whose name starts with "inputfile" is counted, whatever its extension.
            string[] inputfiles = Directory.GetFiles(alternativePath, "inputfile*");
            numFires = inputfiles.Length;

            return numFires;
        }

        private void CreateTreatSchedRasters(string resultsFolderPath, bool isPeriod, int[,] treatArray)
        {
            //Open treatgrid.txt to write header
            StreamReader headread = new StreamReader("C:\\magfire\\" + ConfigSettings.ReadSetting("analysisArea") + "\\input\\treatgrid.txt");

            //Open new .txt file for writing out
            StreamWriter tswrite;

            // Setup progress bar
            string pLabelText;

            if (isPeriod)
            {
                pLabelText = "Writing treatment schedule period raster.";
            }
            else
            {
                pLabelText = "Writing treatment schedule regime raster.";
            }

            // The bar has one step per cell, and the label is updated after every row.
            ProgressForm pTreatSched = new ProgressForm(pLabelText, 1, treatArray.GetLength(0) * treatArray.GetLength(1), 1);
            pTreatSched.Show();
            pTreatSched.Activate();
            pTreatSched.BringToFront();

            if (isPeriod)
            {
                tswrite = new StreamWriter(resultsFolderPath + "\\TR_period.txt");
            }
            else
            {
                tswrite = new StreamWriter(resultsFolderPath + "\\TR_regime.txt");
            }

            string line = headread.ReadLine();
            tswrite.WriteLine(line);
            pTreatSched.SetProgressLabel(line);
            line = headread.ReadLine();
            tswrite.WriteLine(line);
            pTreatSched.SetProgressLabel(line);
            line = headread.ReadLine();
            tswrite.WriteLine(line);
            pTreatSched.SetProgressLabel(line);
            line = headread.ReadLine();
            tswrite.WriteLine(line);
            pTreatSched.SetProgressLabel(line);
            line = headread.ReadLine();
            tswrite.WriteLine(line);
            pTreatSched.SetProgressLabel(line);
            // Only the first five header lines of treatgrid.txt are copied. The sixth is always
            // written as NODATA 0, because cells that no treatment was mapped to keep the default
            // 0 in the array.
            line = "NODATA_value\t 0";
            tswrite.WriteLine(line);
            pTreatSched.SetProgressLabel(line);

            headread.Close();

            pTreatSched.SetProgressLabel(pLabelText);

            string rowLabelBase = pLabelText;

            for (int i = 0; i < treatArray.GetLength(0); i++)
            {
                for (int j = 0; j < treatArray.GetLength(1); j++)
                {
                    tswrite.Write(treatArray[i, j].ToString());

                    if (j + 1 != treatArray.GetLength(1))
                    {
                        tswrite.Write(" ");
                    }

                    if (j + 1 == treatArray.GetLength(1))
                    {
                        tswrite.Write("\n");
                    }

                    pTreatSched.StepBar();
                }

                pLabelText = rowLabelBase + "\nRow: " + i;
                pTreatSched.SetProgressLabel(pLabelText);
            }

            pTreatSched.Close();
            tswrite.Close();
        }

        /// <summary>
        /// Returns the list of alternative scenarios
        /// from the specified directory
        /// </summary>
        /// <param name="inputPath">The folder to search for subfolders in</param>
        /// <returns>A List of strings containing the folders in that folder</returns>
        public List<string> GetAlternativeList(string inputPath)
        {
            // Attempt to load alternatives into list box
            string[] alternatives = Directory.GetDirectories(inputPath);
            List<string> fixedList = new List<string>();

            foreach (string alternative in alternatives)
            {
                string[] tempArray = alternative.Split('\\', '/');
                int tempInt = tempArray.Length;
                string justTheName = tempArray[tempInt - 1];

                // Only subfolders that contain a "results" folder are listed, by their last path
                // segment.
                if (Directory.Exists(alternative + "\\results"))
                {
                    fixedList.Add(justTheName);
                }
            }

            return fixedList;
        }

        /// <summary>
        /// Figures out the "best solution" and returns its number.
        /// </summary>
        public int GetBestSolutionNum(string resultsFolderPath)
        {
            int bestSolutionNum;

            try
            {

                if (Directory.Exists(resultsFolderPath))
                {
                    // Open the SimulatedAnnealing.txt file
                    StreamReader saRead = new StreamReader(resultsFolderPath + "\\SimulatedAnnealing.txt");

                    string line = saRead.ReadLine();

                    // If every value is 10000000 or more, no row replaces the start value and 0 is
                    // returned.
                    double lowestValue = 10000000;
                    int bestSolNum = 0;

                    while (!saRead.EndOfStream)
                    {
                        line = saRead.ReadLine();

                        // Reading stops at the first line of one character or less.
                        if (line.Length <= 1)
                        {
                            break;
                        }

                        string[] lineParts = line.Split('\t');
                        // The first line is a header. Each row is the solution number, a tab, then
                        // its value. The lowest value wins, and on ties the earliest row is kept.
                        double thisValue = Double.Parse(lineParts[1]);

                        if (lowestValue > thisValue)
                        {
                            lowestValue = thisValue;
                            bestSolNum = Int32.Parse(lineParts[0]);
                        }
                    }

                    saRead.Close();
                    bestSolutionNum = bestSolNum;
                }
                else
                {
                    // A missing results folder is not an error; it yields solution 0.
                    bestSolutionNum = 0;
                }
            }
            catch (IndexOutOfRangeException e)
            {
                string error = "\nIndex not found, probably due to a SimulatedAnnealing.txt\nfile read eror. Cancelling function.";
                MessageBox.Show(e.Message + error, "GetBestSolution Index Error");
                Trace.WriteLine(e.Message, "GetBestSolution Index Error");

                // Return default sol number
                bestSolutionNum = 0;
            }
            catch (IOException e)
            {
                string error = "The selected scenario seems to be running and/or the interface cannot" +
                    "\naccess the SimulatedAnnealing.txt file. If adding data from OptFuels" +
                    "\nresults, try manually entering an iteration to load.";
                MessageBox.Show(error, "Best Solution File Load Error");
                Trace.WriteLine(e.Message);

                throw;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString() + "\n" + e.Message, "GetBestSolution Error");
                Trace.WriteLine(e.Message, "GetBestSolution Error");

                throw;
            }

            return bestSolutionNum;
        }

        public Dictionary<int, string> GetRegimeValues(string pathTo43b, string resultsPath)
        {
            // Connection string
            string providerString = "Provider=VFPOLEDB.1";
            string dataSpecificString = "data source=" + pathTo43b;
            string connectionString = providerString + ";" + dataSpecificString + ";";

            // Table getter
            string getTableString = "SELECT * FROM _43b";
            DataSet ds = new DataSet();
            DataTable regimeTable = null;

            OleDbConnection dbConnection = new OleDbConnection(connectionString);
            OleDbCommand commandTable = new OleDbCommand(getTableString, dbConnection);
            OleDbDataAdapter adapterTable = new OleDbDataAdapter(commandTable);
            adapterTable.Fill(ds);
            regimeTable = ds.Tables["Table"];

            Dictionary<int, string> regIndex = new Dictionary<int, string>();

            //Execute update as loop
            for (int i = 0; i < regimeTable.Rows.Count; i++)
            {
                //These come out as objects, so we have to convert them to
                //strings before putting them into strings
                DataRow row43b = regimeTable.Rows[i];
                // Column 2 becomes the key and column 1 the value. Duplicate keys keep the last
                // row. The (int) unboxing cast succeeds only if the column holds Int32 values; any
                // other numeric type throws InvalidCastException.
                regIndex[(int)row43b[2]] = (string)row43b[1];
            }

            return regIndex;
        }

        public string GetIgnitionFilePath(string scenario, string fireNum)
        {
            string ignitionPath = "";

            try
            {
                string inputFile = "C:\\magfire\\" + ConfigSettings.ReadSetting("analysisArea") +
                    "\\input\\" + scenario + "\\inputfile" + fireNum + ".asc";

                StreamReader sr = new StreamReader(inputFile);
                string fileLine = "";
                while (!sr.EndOfStream)
                {
                    fileLine = sr.ReadLine();
                    if (fileLine.StartsWith("MTT_IGNITION_FILE"))
                    {
                        // Index 19 skips the 17 characters of "MTT_IGNITION_FILE" plus two
                        // separator characters. For "MTT_IGNITION_FILE: ign.shp" this returns
                        // "ign.shp". A matching line shorter than 19 characters throws. If several
                        // lines match, the last one wins.
                        ignitionPath = fileLine.Substring(19);
                    }
                }
                sr.Close();
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message, "GetIgnitionFilePath");
                throw;
            }

            return ignitionPath;
        }

        public string GetIgnitionFilePath(string pathToInputFile)
        {
            string ignitionPath = "";

            StreamReader sr = new StreamReader(pathToInputFile);
            string fileLine = "";
            while (!sr.EndOfStream)
            {
                fileLine = sr.ReadLine();
                if (fileLine.StartsWith("MTT_IGNITION_FILE"))
                {
                    // Uses the same 19-character offset as the other overload. Here there is no
                    // try/catch, so read and parse errors go straight to the caller.
                    ignitionPath = fileLine.Substring(19);
                }
            }
            sr.Close();
            
            return ignitionPath;
        }

        protected int[,] GetTreatGrid()
        {
            StreamReader headread = new StreamReader("C:\\magfire\\" + ConfigSettings.ReadSetting("analysisArea") + "\\input\\treatgrid.txt");

            string line = headread.ReadLine();
            // The number is the text after the last space: "ncols 120" gives 120. A trailing space
            // on the line leaves an empty string, and the parse fails.
            int ncols = Int32.Parse(line.Substring(line.LastIndexOf(" ")));

            line = headread.ReadLine();
            int nrows = Int32.Parse(line.Substring(line.LastIndexOf(" ")));

            // Set up the progress bar
            string pLabelText = "Loading treatgrid.txt";
            ProgressForm pTreatGrid = new ProgressForm(pLabelText, 1, ncols * nrows, 1);
            pTreatGrid.Show();
            pTreatGrid.Activate();
            pTreatGrid.BringToFront();
            pTreatGrid.SetProgressLabel(pLabelText);

            // The array is [rows, columns], which matches the row-by-row order of the data lines.
            int[,] treatArray = new int[nrows, ncols];

            // Skip the rest of the lines in the header
            line = headread.ReadLine();
            line = headread.ReadLine();
            line = headread.ReadLine();
            line = headread.ReadLine();

            // Read data lines into the array
            try
            {
                for (int i = 0; i < nrows; i++)
                {
                    line = headread.ReadLine();
                    // Splitting on single spaces yields empty entries when values are separated by
                    // more than one space, and parsing those fails.
                    string[] lineArray = line.Split(' ');

                    for (int j = 0; j < ncols; j++)
                    {
                        treatArray[i, j] = Int32.Parse(lineArray[j]);
                        pTreatGrid.StepBar();
                    }
                }
            }

            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Exception in getTreatGrid");
                Trace.WriteLine(e.Message, "GetTreatGrid");
                // A partly read grid would give a wrong schedule raster.
                pTreatGrid.Close();
                headread.Close();
                throw;
            }

            pTreatGrid.Close();
            headread.Close();

            return treatArray;
        }

        public bool IntPrjIdLookup(string resultsFolder, int bestSolutionNum, bool isPeriod)
        {
            bool success = false;

            // Connection string
            string providerString = "Provider=VFPOLEDB.1";
            string dataSpecificString = "data source=C:\\magfire\\" + ConfigSettings.ReadSetting("analysisArea") + "\\input\\_54.DBF";
            string connectionString = providerString + ";" + dataSpecificString + ";";

            // Table getter
            string getTableString = "SELECT * FROM _54";

            // Load the Out_Int_RP file into a dictionary
            Dictionary<int, int> outIntRP = LoadOutIntRP(resultsFolder, bestSolutionNum);

            // Treatgrid.txt file into array
            int[,] treats = GetTreatGrid();
            // A separate output grid starts all zero. Cells whose treatgrid id is not a key of
            // outIntRP stay 0 and are written as NODATA.
            int[,] tgArray = new int[treats.GetLength(0), treats.GetLength(1)];

            // Set up progress bar
            ProgressForm pIntRp = new ProgressForm("IntProjIDLookup Progress", 1, outIntRP.Count, 1);
            pIntRp.Show();
            pIntRp.Activate();
            pIntRp.BringToFront();

            string pLabelText;

            if (isPeriod)
            {
                pLabelText = "Reading treatment schedule period values.";
            }
            else
            {
                pLabelText = "Reading treatment schedule regime values.";
            }

            pIntRp.SetProgressLabel(pLabelText);
            try
            {


                OleDbConnection dbConnection = new OleDbConnection(connectionString);
                DataSet ds = new DataSet();
                OleDbCommand commandTable = new OleDbCommand(getTableString, dbConnection);
                OleDbDataAdapter adapterTable = new OleDbDataAdapter(commandTable);
                adapterTable.Fill(ds);
                DataTable chosenPrjTable = ds.Tables["Table"];

                string filter;
                // The progress bar has one step per key of outIntRP.
                foreach (int key in outIntRP.Keys)
                {
                    // Filter each time out_intrp value matches int_prjid in 54 file
                    int outProjID = outIntRP[key];
                    filter = "Int_prj_id = " + outProjID.ToString();
                    // prjRow[0] below throws IndexOutOfRangeException when no _54 row has this
                    // Int_prj_id. That exception is then reported and rethrown by the outer catch.
                    DataRow[] prjRow = chosenPrjTable.Select(filter);

                    // For the selected interior treatment, loop through and double
                    // check that it has the same value as treatid in treatgrid.txt
                    for (int i = 0; i < treats.GetLength(0); i++)
                    {
                        for (int j = 0; j < treats.GetLength(1); j++)
                        {
                            if (treats[i, j] == key)
                            {
                                if (isPeriod)
                                {
                                    // If we're doing a period, check that we haven't
                                    // previously specified no treatment (prevent overwrite)
                                    if (Int32.Parse(prjRow[0]["Comp2"].ToString()) != 164)
                                    {
                                        // In a period grid, a row whose Comp2 is 164 writes 0
                                        // (NODATA) instead of Comp5. Any value an earlier key
                                        // wrote to the same cell is replaced either way.
                                        tgArray[i, j] = Int32.Parse(prjRow[0]["Comp5"].ToString());
                                    }
                                    else
                                    {
                                        tgArray[i, j] = 0;
                                    }
                                }
                                else
                                {
                                    // If we're doing a regime, we can just go ahead
                                    // and put the value in place
                                    tgArray[i, j] = Int32.Parse(prjRow[0]["Comp2"].ToString());
                                }
                            }
                        }
                    }

                    pIntRp.StepBar();
                    System.Threading.Thread.CurrentThread.Join(0);
                }

                pIntRp.Close();

                try
                {
                    if (isPeriod)
                    {
                        CreateTreatSchedRasters(resultsFolder, true, tgArray);
                    }
                    else
                    {
                        CreateTreatSchedRasters(resultsFolder, false, tgArray);
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "Exception in createTreatSchedRasters");
                    Trace.WriteLine(e.Message, "Unable to create schedule rasters");
                    throw;
                }

                success = true;

                dbConnection.Close();
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "Exception in intPrjId_Lookup");
                Trace.WriteLine(e.Message, "intPrjId_Lookup");
                throw;
            }

            return success;

        }

        private Dictionary<int, int> LoadOutIntRP(string resultsFolderPath, int bestSolutionNum)
        {
            // Load original intensities
            Dictionary<int, int> outIntRP = new Dictionary<int, int>();

            StreamReader outIntRead = new StreamReader(resultsFolderPath + "\\Out_Int_RP_" + bestSolutionNum 
                + ".txt");
            String line = outIntRead.ReadLine();
            try
            {
                while (!outIntRead.EndOfStream)
                {
                    line = outIntRead.ReadLine();

                    // The first line is a header. Reading stops at the first line of one character
                    // or less, so anything after a blank line is ignored.
                    if (line.Length <= 1)
                    {
                        break;
                    }

                    string[] lineParts = line.Split('\t');
                    int oldInt = Int32.Parse(lineParts[0]);
                    int newProjId = Int32.Parse(lineParts[2]);

                    if (oldInt != 0)
                    {
                        // A repeated non-zero key makes Add throw ArgumentException. The catch
                        // shows the message and throws it on. Rows whose first column is 0 are
                        // left out.
                        outIntRP.Add(oldInt, newProjId);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                // A partly read mapping would give wrong schedules and cost totals.
                outIntRead.Close();
                throw;
            }

            outIntRead.Close();

            return outIntRP;
        }

        /// <summary>
        /// Rounds a number to 4 decimal places
        /// and returns it as a string.
        /// </summary>
        /// <param name="number">The number to try</param>
        public static string RoundDoubleForView(double number)
        {
            // Math.Round rounds halves to even by default, and ToString uses the current culture.
            return Math.Round(number, 4).ToString();
        }

        /// <summary>
        /// Trims a string to 2 decimal places.
        /// </summary>
        public string Meta_truncate(string inString)
        {
            int size = inString.Length;
            int truncPoint = inString.IndexOf(".");
            int numAfterDec = size - truncPoint;
            string outString = null;
            if (truncPoint < 0 || numAfterDec < 3)
            {
                outString = inString;
            }
            else
            {
                // truncPoint + 3 keeps the dot and two digits without rounding: "12.3456" becomes
                // "12.34". numAfterDec counts the dot, so "12.3" (value 2) and strings with no dot
                // are returned unchanged.
                outString = inString.Substring(0, truncPoint + 3);
            }

            return outString;
        }

        /// <summary>
        /// Utility to read and return no action exp loss.
        /// </summary>
        public string Meta_getNoActionExpLoss(string resultsPath)
        {
            // Just load the first data line
            StreamReader annealRead = new StreamReader(resultsPath + "\\SimulatedAnnealing.txt");
            string line = annealRead.ReadLine();

            // The first data row, after the header, holds the no-action expected loss. The value
            // is returned as text, unparsed.
            line = annealRead.ReadLine();
            string[] values = line.Split('\t');

            annealRead.Close();

            return values[1];
        }

        /// <summary>
        /// Utility to get the exp loss for a scenario after
        /// treatment has been applied.
        /// </summary>
        public string Meta_getTreatmentExpLoss(string resultsPath, int iteration)
        {
            // Find appropriate row based on iteration number
            StreamReader annealRead = new StreamReader(resultsPath + "\\SimulatedAnnealing.txt");
            annealRead.ReadLine();

            string line;
            string[] values;
            string targetIter = iteration.ToString();
            string expTreatLoss = "";

            while (!annealRead.EndOfStream)
            {
                line = annealRead.ReadLine();
                values = line.Split('\t');

                // The match is by string, so an iteration written as "07" in the file does not
                // match 7. If no row matches, an empty string is returned.
                if (values[0].Equals(targetIter))
                {
                    expTreatLoss = values[1];
                    break;
                }
            }

            annealRead.Close();

            return expTreatLoss;
        }

        /// <summary>
        /// Separated out to a util function so that it can be seen by the CR report
        /// </summary>
        public Dictionary<int, string[]> Meta_getFireScenInfo(string alternativePath, int scenNum)
        {
            string scenPath = alternativePath + "\\scenarios.txt";

            if (!File.Exists(scenPath))
            {
                throw new FileNotFoundException("Scenarios file not found");
            }

            Dictionary<int, string[]> scenInfo = new Dictionary<int,string[]>();

            using (StreamReader scenRead = File.OpenText(scenPath))
            {
                string line = scenRead.ReadLine();
                int scenCounter = 0;

                while ((line = scenRead.ReadLine()) != null)
                {
                    string[] scalarRow = line.Split('\t');
                    scenCounter++;
                    string fire = scalarRow[0];
                    string prob = scalarRow[6];
                    string moist = scalarRow[7];
                    string wind = scalarRow[8];
                    string windDir = scalarRow[9];
                    // Each row needs at least 22 tab-separated columns. Fewer columns make this
                    // index throw.
                    string severity = scalarRow[21];
                    // The Nth data row of scenarios.txt is paired with inputfileN.asc; counting
                    // starts at 1.
                    string ignFilePath = GetIgnitionFilePath(alternativePath + "\\inputfile" + scenCounter + ".asc");

                    // The order in the array is severity, fire, ignition path, probability,
                    // moisture, wind, wind direction, and callers index by this position.
                    string[] infoArray = {severity, fire, ignFilePath, prob, moist, wind, windDir };

                    scenInfo.Add(scenCounter, infoArray);
                }
            }

            return scenInfo;
        }

        /// <summary>
        /// Utility function to get constraints used during
        /// a scenario.
        /// </summary>
        public List<string> Meta_getAreaConstraints(string alternativePath)
        {

            if (!File.Exists(alternativePath + "\\constraints.txt"))
            {
                throw new FileNotFoundException("Constraints file not found.");
            }

            StreamReader Areasr = File.OpenText(alternativePath + "\\constraints.txt");

            string line = Areasr.ReadLine();
            List<string> constraintData = new List<string>();
            while ((line = Areasr.ReadLine()) != null)
            {
                string[] row = line.Split('\t');
                // Column 0 is dropped and columns 1 to 4 are rejoined with a trailing tab. Rows
                // need at least five columns.
                line = row[1] + "\t" + row[2] + "\t" + row[3] + "\t" + row[4] + "\t";
                constraintData.Add(line);
            }

            Areasr.Close();

            return constraintData;
        }

        /// <summary>
        /// Utility to compute the cost of treatments in
        /// an unburnable area, in a wui, and
        /// in neither.
        /// </summary>
        public Dictionary<int, double> Meta_getCostAmounts(string alternativePath)
        {
            // Get best sol
            string resultsPath = alternativePath + "\\results";
            int bestSol = GetBestSolutionNum(resultsPath);

            // Get intensities used in final scenario
            Dictionary<int, int> usedInts = LoadOutIntRP(resultsPath, bestSol);

            // Get effectsfunctionsvalues.txt path
            string effnsPath = alternativePath + "\\effectsfunctionsvalues.txt";

            // Setup for summing
            Dictionary<int, double> totalCosts = new Dictionary<int, double>();
            // Keys 1, 2 and 3 always exist in the result, even when no rows match.
            totalCosts[1] = 0.0;
            totalCosts[2] = 0.0;
            totalCosts[3] = 0.0;

            // Read in the file to assess the values
            using (StreamReader sr = File.OpenText(effnsPath))
            {
                string line = sr.ReadLine();

                while ((line = sr.ReadLine()) != null)
                {
                    // Check if we used the intensity from this row
                    string[] row = line.Split('\t');
                    int checkVal = Int32.Parse(row[0]);

                    // Matching is against the dictionary values (the project ids from column 2 of
                    // Out_Int_RP), not its keys.
                    if (usedInts.ContainsValue(checkVal))
                    {
                        // We used the intensity in the final treatment
                        // Add it to one of the sums

                        double agriArea = Double.Parse(row[1]);
                        double urbArea = Double.Parse(row[2]);
                        double wildUrbArea = Double.Parse(row[3]);
                        double cost = Double.Parse(row[4]);
                        // Each row's cost goes to exactly one total: column 1 area first, then
                        // column 2, then column 3, whichever is the first non-zero. A row with all
                        // three areas zero is counted nowhere.
                        if (!agriArea.Equals(0.0))
                        {
                            totalCosts[1] = totalCosts[1] + cost;
                        }
                        else if (!urbArea.Equals(0.0))
                        {
                            totalCosts[2] = totalCosts[2] + cost;
                        }
                        else if (!wildUrbArea.Equals(0.0))
                        {
                            totalCosts[3] = totalCosts[3] + cost;
                        }
                    }
                }
            }

            return totalCosts;
        }

        /// <summary>
        /// Function to determine how many acres were treated
        /// per treatment. This version is as close to the ODP method as
        /// I can manage, and results seem to be more accurate than the other version
        /// that went vector based based on counts.
        /// </summary>
        public Dictionary<int, double[]> Meta_calcAreaTreated(string gisPath)
        {
            rasterUtil eru = new rasterUtil();

            // Load period and regime
            string periodRas = gisPath + "\\treatPeriod.tif";
            string regimeRas = gisPath + "\\treatRegime.tif";
            IRaster pRas = eru.returnRaster(periodRas);
            IRaster rRas = eru.returnRaster(regimeRas);
            
            // Composite
            IRaster outRaster = eru.createRaster(eru.compositeBandFunction(new IRaster[] { rRas, pRas }));

            // Multiply X * Y * 0.000247105, where X is cell size, Y is cell size
            IPnt cellSize = eru.getCellSize(pRas);
            // 4046.8564224 is the number of square metres in an acre, so this assumes the cell
            // size is in metres. A 30 m cell gives 900 / 4046.856 ≈ 0.2224 acres per pixel.
            double acrePerPix = cellSize.X * cellSize.Y / 4046.8564224;

            // Result dictionary, key = tkey, value = acres treated
            IPnt pnt = new PntClass();
            IRasterCursor rCursor = ((IRaster2)outRaster).CreateCursorEx(pnt);
            IPixelBlock3 pBlock = null;
            int pwidth = 0;
            int pheight = 0;

            Array aRegime = null;
            Array aPeriod = null;
            Dictionary<int, double[]> resultsDict = new Dictionary<int, double[]>();

            // Loop through the cursor
            do
            {
                pBlock = rCursor.PixelBlock as IPixelBlock3;
                pheight = pBlock.Height;
                pwidth = pBlock.Width;
                aPeriod = (Array)pBlock.get_PixelData(0);
                aRegime = (Array)pBlock.get_PixelData(1);

                for (int i = 0; i < pheight; i++)
                {
                    for (int j = 0; j < pwidth; j++)
                    {
                        // Check each pixel
                        // If it is a 0
                        // If it is a 164 in period

                        int pPeriod = (int)aPeriod.GetValue(j, i);
                        int pRegime = (int)aRegime.GetValue(j, i);

                        // Period values 0 and 164 are never counted. Pixels with regime 0 are
                        // skipped next.
                        if (pPeriod == 0 || pPeriod == 164)
                        {
                            continue;
                        }

                        if (pRegime != 0)
                        {
                            // We have a treatment in this pixel
                            // Add it to the dict
                            double[] thisVal;
                            if (resultsDict.TryGetValue(pPeriod, out thisVal))
                            {
                                // Treatment for this tkey already exists, so add to it
                                resultsDict[pPeriod][pRegime - 1] += acrePerPix;
                            }
                            else
                            {
                                // The tkey didn't exist, so start a spot for it
                                resultsDict[pPeriod] = new double[3];
                                // pRegime - 1 indexes an array of length 3, so regime values must
                                // be 1, 2 or 3. Any other non-zero value throws
                                // IndexOutOfRangeException.
                                resultsDict[pPeriod][pRegime - 1] = acrePerPix;
                            }
                        }
                    }
                }

            } while (rCursor.Next());

            return resultsDict;
        }

        /// <summary>
        /// Utility to export the appropriate layers to KML.
        /// Splits the work off from the ExportToKML.
        /// </summary>
        /// <param name="pLayer"></param>
        public void ExportWorker(ILayer pLayer)
        {
            // Extract the workspace path from the layer
            IDataset layerData = (IDataset)pLayer;
            string scenPath = layerData.Workspace.PathName;
            string upPath = scenPath.Substring(0, scenPath.LastIndexOf("\\"));
            string gEarthFolder = upPath + "\\gEarth";

            // Check if the gEarth folder exists
            if (!Directory.Exists(gEarthFolder))
            {
                Directory.CreateDirectory(gEarthFolder);
            }

            // Set layer to visible
            pLayer.Visible = true;

            // Export to KML
            ExportToKML(pLayer, gEarthFolder, layerData.Name);

            // Set layer to invisible
            pLayer.Visible = false;
        }

        public void ExportWorker(ILayer pLayer, string gEarthOutPath)
        {
            // Extract the workspace path from the layer
            IDataset layerData = (IDataset)pLayer;

            // Check if the gEarth folder exists
            if (!Directory.Exists(gEarthOutPath))
            {
                Directory.CreateDirectory(gEarthOutPath);
            }

            // Set layer to visible
            pLayer.Visible = true;

            // Export to KML
            ExportToKML(pLayer, gEarthOutPath, layerData.Name);

            // Set layer to invisible
            pLayer.Visible = false;
        }

        /// <summary>
        /// Exports the specified ILayer to KML.
        /// </summary>
        /// <param name="layer">The layer to export</param>
        /// <param name="outPath">The folder to write the KMZ file to</param>
        public void ExportToKML(ILayer layer, string outPath)
        {
            IKmlConversion layerToKml = new KmlConvertorClass();

            // Create an IQueryFilter.
            IQueryFilter pFilter = new QueryFilterClass();

            //Create an IPropertySet.
            IPropertySet propertySet = new PropertySetClass();

            // Set the output filename.
            string outputFilename = layer.Name;
            // Colons are kept in the name here, unlike in the three-argument overload.
            outputFilename = outputFilename.Replace(" ", "_");
            outputFilename = outputFilename.Replace(",", "");
            outputFilename = outPath + "\\" + outputFilename + ".kmz";

            //Convert a layer to a KML/KMZ file
            layerToKml.LayerToFile(layer, pFilter, propertySet, outputFilename);
        }

        /// <summary>
        /// Exports the specified ILayer to KML.
        /// </summary>
        /// <param name="layer">The layer to export</param>
        /// <param name="outPath">The folder to write the KMZ file to</param>
        public void ExportToKML(ILayer layer, string outPath, string name)
        {
            if (!Directory.Exists(outPath))
            {
                Directory.CreateDirectory(outPath);
            }

            IKmlConversion layerToKml = new KmlConvertorClass();

            // Create an IQueryFilter.
            IQueryFilter pFilter = new QueryFilterClass();

            //Create an IPropertySet.
            IPropertySet propertySet = new PropertySetClass();

            // Set the output filename.
            string outputFilename = name;
            outputFilename = outputFilename.Replace(" ", "_");
            outputFilename = outputFilename.Replace(",", "");
            // Colons are removed because Windows file names cannot contain them.
            outputFilename = outputFilename.Replace(":", "");
            outputFilename = outPath + "\\" + outputFilename + ".kmz";

            // Set layer to visible
            layer.Visible = true;

            //Convert a layer to a KML/KMZ file
            layerToKml.LayerToFile(layer, pFilter, propertySet, outputFilename);

            // Set layer to invisible
            layer.Visible = false;
        }
    }
}
