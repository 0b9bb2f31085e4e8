// Stand-in for esriUtil's raster utilities (rasterUtil, geoDatabaseUtility): the raster functions
// the add-in calls, computed cell by cell on the ArcObjects stand-in's in-memory grids. Every
// function returns a new raster; a NoData cell stays NoData unless the function says otherwise.
using System;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace esriUtil
{
    public class rasterUtil
    {
        public enum rasterType
        {
            GRID,
            TIFF,
            IMAGINE
        }

        public IRaster returnRaster(string path)
        {
            return RasterClass.Read(path);
        }

        public IRaster createRaster(IFunctionRasterDataset functionDataset)
        {
            return (IRaster)functionDataset;
        }

        /// <summary>
        /// Returns the raster as given and computes nothing, unlike esriUtil, whose method
        /// calculates statistics and a histogram for the raster.
        /// </summary>
        public IRaster calcStatsAndHist(IRaster raster)
        {
            return raster;
        }

        /// <summary>
        /// Builds no value attribute table, unlike esriUtil, which builds one for the raster.
        /// </summary>
        public void buildVat(IRaster raster)
        {
        }

        public IPnt getCellSize(IRaster raster)
        {
            return ((IRasterProps)raster).MeanCellSize();
        }

        public IFunctionRasterDataset calcArithmaticFunction(object inRaster1, object inRaster2, esriRasterArithmeticOperation op, rstPixelType outType)
        {
            RasterClass a = (RasterClass)inRaster1, b = (RasterClass)inRaster2;
            if (a.Columns != b.Columns || a.Rows != b.Rows)
                throw new ArgumentException("The rasters differ in size.");
            RasterClass result = RasterClass.Like(a, 1);
            for (int c = 0; c < a.Columns; c++)
                for (int r = 0; r < a.Rows; r++)
                {
                    double x = a.Bands[0][c, r], y = b.Bands[0][c, r];
                    // Only esriRasterMinus subtracts here and every other operation multiplies,
                    // while esriUtil hands the operation to an ArcObjects arithmetic function that
                    // carries out each one; both inputs must also be rasters of one size here.
                    result.Bands[0][c, r] = op == esriRasterArithmeticOperation.esriRasterMinus ? x - y : x * y;
                }
            result.FixedType = outType;
            return result;
        }

        /// <summary>1 where the cell is greater than the value, else 0.</summary>
        public IFunctionRasterDataset calcGreaterFunction(object inRaster, double value)
        {
            return Map(inRaster, v => v > value ? 1 : 0);
        }

        /// <summary>1 where the cell is less than the value, else 0.</summary>
        public IFunctionRasterDataset calcLessFunction(object inRaster, double value)
        {
            return Map(inRaster, v => v < value ? 1 : 0);
        }

        /// <summary>Each cell's class in the remap filter; cells in no class become NoData.</summary>
        public IFunctionRasterDataset calcRemapFunction(object inRaster, IFilter filter)
        {
            RemapFilterClass remap = (RemapFilterClass)filter;
            return Map(inRaster, remap.Remap);
        }

        /// <summary>NoData cells take the value.</summary>
        public IFunctionRasterDataset setnullToValueFunction(object inRaster, double value)
        {
            RasterClass raster = (RasterClass)inRaster, result = RasterClass.Like(raster, 1);
            for (int c = 0; c < raster.Columns; c++)
                for (int r = 0; r < raster.Rows; r++)
                    result.Bands[0][c, r] = double.IsNaN(raster.Bands[0][c, r]) ? value : raster.Bands[0][c, r];
            return result;
        }

        /// <summary>Cells holding the value become NoData.</summary>
        public IFunctionRasterDataset setNullValue(object inRaster, double value)
        {
            return Map(inRaster, v => v == value ? double.NaN : v);
        }

        public IFunctionRasterDataset createIdentityRaster(IRaster inRaster)
        {
            return Map(inRaster, v => v);
        }

        /// <summary>One band per raster, in the order given.</summary>
        public IFunctionRasterDataset compositeBandFunction(IRaster[] rasters)
        {
            RasterClass first = (RasterClass)rasters[0], result = RasterClass.Like(first, rasters.Length);
            for (int b = 0; b < rasters.Length; b++)
            {
                RasterClass raster = (RasterClass)rasters[b];
                result.Bands[b] = (double[,])raster.Bands[0].Clone();
                result.NoData[b] = raster.NoData[0];
            }
            return result;
        }

        /// <summary>The cells that the geometry's envelope covers.</summary>
        public IFunctionRasterDataset clipRasterFunction(IRaster inRaster, IGeometry geometry, esriRasterClippingType clipType)
        {
            // The clipType argument is ignored and every cell of the geometry's envelope is kept,
            // whereas esriUtil's clip function applies the clipping type to the geometry's own
            // shape.
            RasterClass raster = (RasterClass)inRaster;
            IEnvelope e = geometry.Envelope;
            double top = raster.YMin + raster.Rows * raster.CellSize;
            int c0 = Math.Max(0, (int)Math.Floor((e.XMin - raster.XMin) / raster.CellSize + 1e-9));
            int c1 = Math.Min(raster.Columns, (int)Math.Ceiling((e.XMax - raster.XMin) / raster.CellSize - 1e-9));
            int r0 = Math.Max(0, (int)Math.Floor((top - e.YMax) / raster.CellSize + 1e-9));
            int r1 = Math.Min(raster.Rows, (int)Math.Ceiling((top - e.YMin) / raster.CellSize - 1e-9));
            if (c1 <= c0 || r1 <= r0)
                throw new ArgumentException("The geometry does not overlap the raster.");
            RasterClass result = new RasterClass(c1 - c0, r1 - r0, raster.XMin + c0 * raster.CellSize, top - r1 * raster.CellSize, raster.CellSize, 1, raster.NoData[0]) { SpatialReference = raster.SpatialReference };
            for (int c = c0; c < c1; c++)
                for (int r = r0; r < r1; r++)
                    result.Bands[0][c - c0, r - r0] = raster.Bands[0][c, r];
            return result;
        }

        /// <summary>Writes the raster into the workspace folder as name plus the format's extension.</summary>
        public IRasterDataset saveRasterToDataset(IRaster raster, string name, IWorkspace workspace, rasterType type)
        {
            string extension = type == rasterType.IMAGINE ? ".img" : type == rasterType.TIFF ? ".tif" : "";
            ((ISaveAs)raster).SaveAs(name + extension, workspace, type.ToString());
            return (IRasterDataset)raster;
        }

        private static RasterClass Map(object inRaster, Func<double, double> cell)
        {
            RasterClass raster = (RasterClass)inRaster, result = RasterClass.Like(raster, 1);
            for (int c = 0; c < raster.Columns; c++)
                for (int r = 0; r < raster.Rows; r++)
                {
                    double v = raster.Bands[0][c, r];
                    result.Bands[0][c, r] = double.IsNaN(v) ? double.NaN : cell(v);
                }
            return result;
        }
    }

    public class geoDatabaseUtility
    {
        public IFeatureClass returnFeatureClass(string path)
        {
            int slash = path.LastIndexOfAny(new[] { '\\', '/' });
            string name = System.IO.Path.GetFileNameWithoutExtension(path.Substring(slash + 1));
            IWorkspaceFactory factory = new ShapefileWorkspaceFactoryClass();
            return ((IFeatureWorkspace)factory.OpenFromFile(path.Substring(0, slash), 0)).OpenFeatureClass(name);
        }
    }
}
