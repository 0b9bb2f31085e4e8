using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.GeoAnalyst;
using ESRI.ArcGIS.Geometry;
using esriUtil;

namespace ODM_Code.Code
{
    /// <summary>
    /// Copies the treatment layer and terrain rasters into the project folder, clipped to the
    /// project area, and exports each raster as an ASCII grid. Callers fill layerInfoDict with the
    /// keys "maskLayer", "treatLayer", "aspect", "elevation", "slope" and "treatgrid", then call
    /// LoadAllTheLayers, then ProcessData.
    /// </summary>
    public class CreateBasemapCode
    {
        #region Private Fields
        private rasterUtil eru;

        // contains the names and path of the following layers
        // maskLayer:       Used to clip the treat layer and rasters to the proper project area
        // treatLayer:      Where the collected treat shapes are stored
        // treatGridLayer:  Treatment grid raster layer
        // aspectLayer:     Aspect raster layer
        // elevationLayer:  Elevation raster layer
        // slopeLayer       Slope raster layer 
        public Dictionary<string, LayerData> layerInfoDict;

        // Members variables to hold the loaded layers
        private IFeatureClass projectMaskFeatureClass;
        private IFeatureClass treatmentFeatureClass;
        private IRaster treatgridRaster;
        private IRaster aspectRaster;
        private IRaster elevationRaster;
        private IRaster slopeRaster;

        // The path to the project folder so we know where to save our new layers
        private string exportLocation;
        #endregion

        #region Constructor
        public CreateBasemapCode(string pathToNewProjectInput)
        {
            eru = new rasterUtil();
            layerInfoDict = new Dictionary<string, LayerData>();

            // File names are joined to this path with a backslash, so it is expected to be a
            // folder path without a trailing separator.
            exportLocation = pathToNewProjectInput;
        }
        #endregion

        #region Public Methods
        // Loads all the data layers we need
        // I had to do this is a seperate method, because layerInfoDict
        // is not filled out at the ctor.
        public void LoadAllTheLayers()
        {
            // A missing key throws KeyNotFoundException, and nothing here catches it.
            projectMaskFeatureClass = LoadLayer("maskLayer");
            treatmentFeatureClass   = LoadLayer("treatLayer");
            
            string location  = layerInfoDict["aspect"].fullPath;
            aspectRaster     = eru.returnRaster(location);
            
            location         = layerInfoDict["elevation"].fullPath;
            elevationRaster  = eru.returnRaster(location);

            location         = layerInfoDict["slope"].fullPath;
            slopeRaster      = eru.returnRaster(location);

            location          = layerInfoDict["treatgrid"].fullPath;
            treatgridRaster   = eru.returnRaster(location);
        }
        
        // Clips the treatment layer to the project area
        // Rewrites the treatment shp file to contain the new clipped area
        // Updates the treatments acerage data
        // Clips the rasters to the project area
        // Saves the rasters to a _.img file format
        // Writes an ASCII file for each of the rasters
        public void ProcessData()
        {
            // The feature clip runs first and writes treat.shp into the project folder. If it
            // fails, its error is traced and thrown on before anything else is processed.
            ClipFeatures();
            UpdateAcresInFeature();

            // Each raster is clipped to the same mask envelope, so all four share one extent
            // before saving.
            treatgridRaster = ClipRasters(treatgridRaster);
            aspectRaster    = ClipRasters(aspectRaster);
            elevationRaster = ClipRasters(elevationRaster);
            slopeRaster     = ClipRasters(slopeRaster);

            // Each raster is written to the project folder as <name>.img in IMAGINE format. The
            // reload below depends on those names, and it makes the ASCII export read the saved
            // files rather than the clip results.
            SaveHelper(treatgridRaster, "treatgrid");
            SaveHelper(aspectRaster, "aspect");
            SaveHelper(elevationRaster, "elevation");
            SaveHelper(slopeRaster, "slope");

            //Now that the files have been saved reload the rasters from the new location
            treatgridRaster = eru.returnRaster(exportLocation + @"\treatgrid.img");
            aspectRaster    = eru.returnRaster(exportLocation + @"\aspect.img");
            elevationRaster = eru.returnRaster(exportLocation + @"\elevation.img");
            slopeRaster     = eru.returnRaster(exportLocation + @"\slope.img");

            //Dump our new rasters to ASCII files
            DumpToASCII(treatgridRaster, "treatgrid");
            DumpToASCII(aspectRaster, "aspect");
            DumpToASCII(elevationRaster, "elevation");
            DumpToASCII(slopeRaster, "slope");
        }
        #endregion

        #region Private Methods
        // Returns a feature class from the given key from the layerInfoDict
        private IFeatureClass LoadLayer(string key)
        {
            // Get the treeinfo info and break it up into a usable state

            string fullPath = layerInfoDict[key].fullPath;
            // Splits off the folder to open as the workspace. Example: a fullPath of
            // "...\data\treat.shp" opens "...\data". A path with no backslash makes LastIndexOf
            // return -1, and Substring throws.
            string tempPath = fullPath.Substring(0, fullPath.LastIndexOf('\\'));
            string name = layerInfoDict[key].name;

            // Open shape file in
            IWorkspaceFactory workspaceFactory = new ShapefileWorkspaceFactoryClass();
            IFeatureWorkspace featureWorkspace = (IFeatureWorkspace)workspaceFactory.OpenFromFile(tempPath, 0);
            // The feature class is opened by name within that folder, so name must match a
            // shapefile there.
            IFeatureClass temp = featureWorkspace.OpenFeatureClass(name);

            return temp;
        }
        
        #region Feature Functions
        // Clips the treatmentFeatureClass to the project area
        // Writes the clipped treatment layer to the new project location
        // Sets the the treatmentFeatureClass to the newly clipped treatment
        // Feature
        private void ClipFeatures()
        {
            // The treatment class is the input that gets cut, and the mask class supplies the clip
            // shape.
            ITable joinTable = (ITable)treatmentFeatureClass;
            ITable targetTable = (ITable)projectMaskFeatureClass;

            // Create an output FeatureClassName to receive the result of the join.
            IFeatureClassName outFCName = new FeatureClassNameClass();
            outFCName.FeatureType = esriFeatureType.esriFTSimple;
            outFCName.ShapeFieldName = "Shape";
            // Assumes the shape type is the same as the one of the project area
            outFCName.ShapeType = treatmentFeatureClass.ShapeType;

            // The result is written as a shapefile named "treat" in the project folder.
            IWorkspaceName workspaceName = new WorkspaceNameClass();
            workspaceName.WorkspaceFactoryProgID = "esriCore.ShapeFileWorkspaceFactory.1";
            workspaceName.PathName = exportLocation;

            IDatasetName datasetName = (IDatasetName)outFCName;
            datasetName.Name = "treat";
            datasetName.WorkspaceName = workspaceName;

            IBasicGeoprocessor basicGeoprocessor = new BasicGeoprocessorClass();

            try
            {
                // The false arguments clip all features of both tables rather than only the
                // selected ones.
                IFeatureClass tempClipClass = basicGeoprocessor.Clip(joinTable, false, targetTable, false, 0.0, outFCName);
                treatmentFeatureClass = tempClipClass;
            }
            catch (Exception err)
            {
                // The failure is traced and thrown on, so nothing is written over the source
                // layer's acres and the caller learns of it.
                Trace.WriteLine(err.Message);
                throw;
            }

            
        }

        // Sets each treatment feature's Acres field to its area in acres
        // (square metres / 4046.8564224, as Meta_calcAreaTreated counts them)
        private void UpdateAcresInFeature()
        {
            IFeatureCursor updateCursor = treatmentFeatureClass.Update(null, false);
            int indexAcres = updateCursor.FindField("Acres");
            IFeature feature = updateCursor.NextFeature();
            while (feature != null)
            {
                feature.set_Value(indexAcres, ((IArea)feature.Shape).Area / 4046.8564224);
                updateCursor.UpdateFeature(feature);
                feature = updateCursor.NextFeature();
            }
        }
        #endregion
        
        #region Raster Functions
        // Create a grid from a feature class and write to the folder by name and field type = Number
        // Taken from ArcObjects Mapping_SDK_9_x_Code_CS_Complete.zip
        private IGeoDataset RasterizeTreat(IFeatureClass feaureClass, string string_RasterWorkspace, int int32_NumberOfCells)
        {

            IGeoDataset inputGeodataset;
            ISpatialReference inputSpatialReference;

            inputGeodataset = (IGeoDataset)feaureClass;
            inputSpatialReference = inputGeodataset.SpatialReference;
            IConversionOp convOperation = new RasterConversionOpClass();
            IWorkspaceFactory workspaceFactory = new RasterWorkspaceFactoryClass();

            IWorkspace outputWS = workspaceFactory.OpenFromFile(string_RasterWorkspace, 0);
            IRasterAnalysisEnvironment env = (IRasterAnalysisEnvironment)convOperation;
            env.OutWorkspace = outputWS;
            IEnvelope inputEnvelope = new EnvelopeClass();
            inputEnvelope = inputGeodataset.Extent;

            double extentMinX, extentMaxX;
            extentMinX = inputEnvelope.XMin;
            extentMaxX = inputEnvelope.XMax;

            double totalExtentDistance = extentMaxX - extentMinX;

            double cellSize = totalExtentDistance / int32_NumberOfCells;

            // Example: an extent 1000 units wide and 100 cells give cells 10 units wide. Only the
            // X extent is used.
            object object_cellSize = cellSize;
            env.SetCellSize(esriRasterEnvSettingEnum.esriRasterEnvValue, ref object_cellSize);

            object object_extent = inputEnvelope;
            object object_missing = System.Type.Missing;
            env.SetExtent(esriRasterEnvSettingEnum.esriRasterEnvValue, ref object_extent,
                      ref object_missing);

            env.OutSpatialReference = inputSpatialReference;

            IRasterDataset outputRasterDataset = new RasterDatasetClass();
            string rasterName = feaureClass.AliasName;

            // GRID dataset names are capped at 13 characters, and spaces are replaced with
            // underscores.
            if (rasterName.Length > 13)
                rasterName = rasterName.Substring(0, 13);
            // no space in between string names 
            rasterName = rasterName.Replace(" ", "_");

            outputRasterDataset = convOperation.ToRasterDataset(inputGeodataset, "GRID", outputWS, rasterName);
            IGeoDataset geoDataset_output = (IGeoDataset)outputRasterDataset;
            return geoDataset_output;
        }

        // Clips the passed in raster into the extent of the project area
        private IRaster ClipRasters(IRaster rasterToClip)
        {
            // Get the Extent of the mask layer
            IFeature tempFeature = projectMaskFeatureClass.GetFeature(0);
            // Only the feature with OID 0 is used, and only its bounding envelope. Cells outside
            // the polygon but inside its rectangle are therefore kept. A mask with no OID 0 throws
            // here.
            IGeometry tempGeometry = tempFeature.Shape.Envelope;



            IRaster toReturn = (IRaster)eru.clipRasterFunction(rasterToClip, tempGeometry, esriRasterClippingType.esriRasterClippingInside);
            

            return toReturn;
        }

        // Saves the passed in raster in the exportLocation directory with
        // the name given to it
        private void SaveHelper(IRaster rasterToSave, string name)
        {
            IWorkspaceFactory workspaceFactory = new RasterWorkspaceFactoryClass();
            IWorkspace workspace = workspaceFactory.OpenFromFile(exportLocation, 0);


            eru.saveRasterToDataset(rasterToSave, name, workspace, rasterUtil.rasterType.IMAGINE);
        }

        // Dumps the passed in raster to an ASCII file for Land in the projects folder with the given name
        private void DumpToASCII(IRaster rasterToExport, string name)
        {
            // Writes an ESRI ASCII grid: a six-line header, then one line of cell values per
            // raster row.
            IRasterProps rasterProperties = (IRasterProps)rasterToExport;
            //Get the properties of the TestRaster
            int numCols = rasterProperties.Width;
            int numRows = rasterProperties.Height;
            double xLLCorner = rasterProperties.Extent.LowerLeft.X;
            double yLLCorner = rasterProperties.Extent.LowerLeft.Y;
            // Only the X cell size is written, so cells are taken to be square.
            double rasterCellSize = rasterProperties.MeanCellSize().X;
            // The NoData value and the exported pixels both come from band 0 only; other bands are
            // not written.
            object noDataValue = ((System.Array)rasterProperties.NoDataValue).GetValue(0);

            string pathFolder = exportLocation + "\\" + name + ".txt";

            System.IO.StreamWriter file = new System.IO.StreamWriter(pathFolder);
            file.WriteLine("ncols         " + numCols.ToString());
            file.WriteLine("nrows         " + numRows.ToString());
            file.WriteLine("xllcorner     " + xLLCorner.ToString(CultureInfo.InvariantCulture));
            file.WriteLine("yllcorner     " + yLLCorner.ToString(CultureInfo.InvariantCulture));
            file.WriteLine("cellsize      " + rasterCellSize.ToString(CultureInfo.InvariantCulture));
            file.WriteLine("NODATA_value  -9999");

            IRaster2 rasterInQuestion = (IRaster2)rasterToExport;

            ESRI.ArcGIS.Geodatabase.IPnt sizeOfRaster = new ESRI.ArcGIS.Geodatabase.PntClass();
            // The cursor block is the full raster size, so one block normally holds the whole
            // grid. The do/while still handles any further blocks.
            sizeOfRaster.SetCoords(numCols, numRows);
            IRasterCursor rasterCursor = rasterInQuestion.CreateCursorEx(sizeOfRaster);

            IPixelBlock3 pixelBlock3 = null;
            long width = 0;
            long height = 0;
            System.Array pixels = null;
            do
            {
                pixelBlock3 = (IPixelBlock3)rasterCursor.PixelBlock;
                width = pixelBlock3.Width;
                height = pixelBlock3.Height;
                pixels = (System.Array)pixelBlock3.get_PixelData(0);

                //iterate through the cols, then rows
                for (long r = 0; r < height; r++)
                {
                    for (long c = 0; c < width; c++)
                    {
                        // Pixel arrays are indexed [column, row].
                        object pixelVal = pixels.GetValue(c, r);
                        // Cells equal to the raster's own NoData value are written as -9999 to
                        // match the header.
                        if (Convert.ToDouble(pixelVal) == Convert.ToDouble(noDataValue))
                            pixelVal = -9999;                        
                        
                        file.Write(Convert.ToString(pixelVal, CultureInfo.InvariantCulture) + " ");
                    }
                    file.Write("\n");
                }
            }
            while (rasterCursor.Next());
            file.Close();
        }
        #endregion

        #endregion

        #region LayerData
        // A Structure to help us store the EXACT info for each of the
        // Shapefiles we are going to load
        public class LayerData
        {
            /// <summary>
            /// Full path to the data file. LoadLayer uses only its folder, while rasters are opened
            /// from the whole path.
            /// </summary>
            public string fullPath
            {
                get;
                set;
            }
            /// <summary>
            /// Name of the feature class opened within that folder; it is not read for rasters.
            /// </summary>
            public string name
            {
                get;
                set;
            }

            public LayerData(string fullPath, string name)
            {
                this.fullPath = fullPath;
                this.name = name;
            }
        }
        #endregion
    }
}
