// Stand-in for ArcObjects rasters (ESRI.ArcGIS.Geodatabase, DataSourcesRaster): grids held in
// memory. A raster file is read as ESRI ASCII grid text; a raster saved in any format (TIFF,
// IMAGINE Image, GRID) is written as ESRI ASCII grid text at the given path, a plain stand-in for
// those binary formats.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public enum rstPixelType
    {
        PT_LONG,
        PT_FLOAT,
        PT_DOUBLE
    }

    public interface IRaster
    {
    }

    public interface IRasterDataset
    {
        void PrecalculateStats(int band);
    }

    public interface IPnt
    {
        double X { get; set; }
        double Y { get; set; }
        void SetCoords(double x, double y);
    }

    public class PntClass : IPnt
    {
        public double X { get; set; }
        public double Y { get; set; }

        public void SetCoords(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    public interface IPixelBlock
    {
        int Width { get; }
        int Height { get; }
    }

    public interface IRasterCursor
    {
        IPixelBlock PixelBlock { get; }
        /// <summary>Moves to the next block; false once there is none.</summary>
        bool Next();
    }

    public interface ISaveAs
    {
        IDataset SaveAs(string name, IWorkspace workspace, string format);
    }

    public class RasterDatasetClass : IRasterDataset
    {
        /// <summary>
        /// PrecalculateStats does nothing in this stub; in ArcObjects it computes and stores the
        /// band's statistics.
        /// </summary>
        public void PrecalculateStats(int band)
        {
        }
    }
}

namespace ESRI.ArcGIS.DataSourcesRaster
{
    using ESRI.ArcGIS.Geodatabase;

    public interface IRasterProps
    {
        int Width { get; }
        int Height { get; }
        IEnvelope Extent { get; }
        IPnt MeanCellSize();
        /// <summary>An array with one NoData value per band.</summary>
        object NoDataValue { get; }
        rstPixelType PixelType { get; }
        ISpatialReference SpatialReference { get; set; }
    }

    public interface IRaster2 : IRaster
    {
        IRasterDataset RasterDataset { get; }
        IGeoTransformationOperationSet GeoTransformations { get; set; }
        IRasterCursor CreateCursorEx(IPnt pixelBlockSize);
    }

    public interface IPixelBlock3 : IPixelBlock
    {
        /// <summary>The block's cells of a band, indexed [column, row], typed by the pixel type.</summary>
        object get_PixelData(int band);
    }

    public interface IFunctionRasterDataset : IRasterDataset
    {
    }

    public interface IFilter
    {
    }

    public interface IRemapFilter : IFilter
    {
        void AddClass(double min, double max, double value);
        void AddNoDataClass(double min, double max);
    }

    public enum esriRasterArithmeticOperation
    {
        esriRasterMinus,
        esriRasterMultiply,
        esriRasterArithmeticMultiply = esriRasterMultiply
    }

    public enum esriRasterClippingType
    {
        esriRasterClippingInside
    }

    /// <summary>
    /// Maps min &lt;= v &lt; max to a class value; a NoData class maps its range (a single value when
    /// min equals max) to NoData; values in no class become NoData.
    /// </summary>
    public class RemapFilterClass : IRemapFilter
    {
        private readonly List<double[]> classes = new List<double[]>();

        public void AddClass(double min, double max, double value)
        {
            classes.Add(new[] { min, max, value });
        }

        public void AddNoDataClass(double min, double max)
        {
            classes.Add(new[] { min, max, double.NaN });
        }

        /// <summary>The class value of v, or NaN for NoData.</summary>
        internal double Remap(double v)
        {
            foreach (double[] c in classes)
            {
                bool inside = c[0] == c[1] ? v == c[0] : c[0] <= v && v < c[1];
                if (inside)
                    return c[2];
            }
            return double.NaN;
        }
    }

    public class RasterWorkspaceFactoryClass : IWorkspaceFactory
    {
        public IWorkspace OpenFromFile(string fileName, int hWnd)
        {
            return new Workspace(fileName);
        }
    }

    /// <summary>
    /// A grid of one or more bands, cells indexed [column, row] from the upper left. NoData cells
    /// hold NaN; the band's NoData value is what files and pixel blocks show for them.
    /// </summary>
    public class RasterClass : IRaster2, IRasterProps, IRasterDataset, IFunctionRasterDataset, ISaveAs, IGeoDataset
    {
        internal readonly int Columns, Rows;
        internal readonly double XMin, YMin, CellSize;
        internal readonly double[][,] Bands;
        internal readonly double[] NoData;
        /// <summary>Set by functions that fix their output type; else it follows the cells.</summary>
        internal rstPixelType? FixedType;
        internal string FilePath;

        internal RasterClass(int columns, int rows, double xMin, double yMin, double cellSize, int bandCount, double noData)
        {
            Columns = columns;
            Rows = rows;
            XMin = xMin;
            YMin = yMin;
            CellSize = cellSize;
            Bands = new double[bandCount][,];
            NoData = new double[bandCount];
            for (int b = 0; b < bandCount; b++)
            {
                Bands[b] = new double[columns, rows];
                NoData[b] = noData;
            }
        }

        /// <summary>A raster of the same size and place as template, with the given number of bands.</summary>
        internal static RasterClass Like(RasterClass template, int bandCount)
        {
            return new RasterClass(template.Columns, template.Rows, template.XMin, template.YMin, template.CellSize, bandCount, template.NoData[0]) { SpatialReference = template.SpatialReference };
        }

        internal static RasterClass Read(string path)
        {
            Dictionary<string, double> header = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
            List<double> values = new List<double>();
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                    continue;
                if (char.IsLetter(parts[0][0]))
                    header[parts[0]] = double.Parse(parts[1], CultureInfo.InvariantCulture);
                else
                    values.AddRange(parts.Select(p => double.Parse(p, CultureInfo.InvariantCulture)));
            }
            int columns = (int)header["ncols"], rows = (int)header["nrows"];
            double cell = header["cellsize"];
            double xMin = header.ContainsKey("xllcorner") ? header["xllcorner"] : header["xllcenter"] - cell / 2;
            double yMin = header.ContainsKey("yllcorner") ? header["yllcorner"] : header["yllcenter"] - cell / 2;
            double noData = header.ContainsKey("NODATA_value") ? header["NODATA_value"] : -9999;
            if (values.Count != columns * rows)
                throw new InvalidDataException(path + " holds " + values.Count + " cells, not " + columns * rows);
            RasterClass raster = new RasterClass(columns, rows, xMin, yMin, cell, 1, noData);
            for (int i = 0; i < values.Count; i++)
                raster.Bands[0][i % columns, i / columns] = values[i] == noData ? double.NaN : values[i];
            raster.FilePath = path;
            // A .prj beside the grid gives its coordinate system.
            string prj = PrjPath(path);
            if (File.Exists(prj))
                raster.SpatialReference = new SpatialReference(File.ReadAllText(prj));
            return raster;
        }

        /// <summary>The .prj file beside a grid: its path with the extension, if any, replaced.</summary>
        private static string PrjPath(string path)
        {
            int dot = path.LastIndexOf('.');
            return (dot > path.LastIndexOfAny(new[] { '\\', '/' }) ? path.Substring(0, dot) : path) + ".prj";
        }

        /// <summary>Writes the first band as ESRI ASCII grid text, and its coordinate system, where known, as a .prj beside it.</summary>
        internal void Write(string path)
        {
            SpatialReference coordinateSystem = SpatialReference as SpatialReference;
            if (coordinateSystem != null)
                File.WriteAllText(PrjPath(path), coordinateSystem.Text);
            using (StreamWriter w = new StreamWriter(path))
            {
                w.WriteLine("ncols         " + Columns);
                w.WriteLine("nrows         " + Rows);
                w.WriteLine("xllcorner     " + XMin.ToString("R", CultureInfo.InvariantCulture));
                w.WriteLine("yllcorner     " + YMin.ToString("R", CultureInfo.InvariantCulture));
                w.WriteLine("cellsize      " + CellSize.ToString("R", CultureInfo.InvariantCulture));
                w.WriteLine("NODATA_value  " + NoData[0].ToString("R", CultureInfo.InvariantCulture));
                for (int r = 0; r < Rows; r++)
                {
                    string[] cells = new string[Columns];
                    for (int c = 0; c < Columns; c++)
                        cells[c] = (double.IsNaN(Bands[0][c, r]) ? NoData[0] : Bands[0][c, r]).ToString("R", CultureInfo.InvariantCulture);
                    w.WriteLine(string.Join(" ", cells));
                }
            }
        }

        public int Width { get { return Columns; } }
        public int Height { get { return Rows; } }
        public object NoDataValue { get { return NoData.Clone(); } }
        /// <summary>
        /// Setting this only stores the reference in this stub and the cells are never reprojected,
        /// whereas an ArcObjects raster is projected on the fly to a spatial reference set on it.
        /// </summary>
        public ISpatialReference SpatialReference { get; set; }
        public IGeoTransformationOperationSet GeoTransformations { get; set; }
        public IRasterDataset RasterDataset { get { return this; } }

        public IEnvelope Extent
        {
            get { return PointClass.NewEnvelope(XMin, YMin, XMin + Columns * CellSize, YMin + Rows * CellSize); }
        }

        public rstPixelType PixelType
        {
            get
            {
                if (FixedType.HasValue)
                    return FixedType.Value;
                // The pixel type is inferred from the cells in this stub rather than stored with
                // the dataset as in ArcObjects: PT_LONG when every cell is whole or NoData, else
                // PT_FLOAT, so cells 2.0 and 3.0 read as PT_LONG, and PT_DOUBLE comes only from
                // FixedType.
                return Bands.All(b => b.Cast<double>().All(v => double.IsNaN(v) || v == Math.Floor(v))) ? rstPixelType.PT_LONG : rstPixelType.PT_FLOAT;
            }
        }

        /// <summary>
        /// Cells are always square in this stub, so both coordinates carry the one cell size, while
        /// ArcObjects rasters may have different X and Y cell sizes.
        /// </summary>
        public IPnt MeanCellSize()
        {
            IPnt p = new PntClass();
            p.SetCoords(CellSize, CellSize);
            return p;
        }

        /// <summary>
        /// As in RasterDatasetClass, no statistics are computed here.
        /// </summary>
        public void PrecalculateStats(int band)
        {
        }

        public IRasterCursor CreateCursorEx(IPnt pixelBlockSize)
        {
            int w = pixelBlockSize != null && pixelBlockSize.X >= 1 ? Math.Min((int)pixelBlockSize.X, Columns) : Columns;
            int h = pixelBlockSize != null && pixelBlockSize.Y >= 1 ? Math.Min((int)pixelBlockSize.Y, Rows) : Rows;
            return new RasterCursor(this, w, h);
        }

        public IDataset SaveAs(string name, IWorkspace workspace, string format)
        {
            // The format is ignored and null is returned in this stub, whereas ArcObjects writes
            // the named format and returns the new dataset.
            Write(workspace.PathName.TrimEnd('\\', '/') + "\\" + name);
            return null;
        }

        private class RasterCursor : IRasterCursor
        {
            private readonly RasterClass raster;
            private readonly int blockWidth, blockHeight;
            private int left, top;

            internal RasterCursor(RasterClass raster, int blockWidth, int blockHeight)
            {
                this.raster = raster;
                this.blockWidth = blockWidth;
                this.blockHeight = blockHeight;
            }

            public IPixelBlock PixelBlock
            {
                get { return new PixelBlock(raster, left, top, Math.Min(blockWidth, raster.Columns - left), Math.Min(blockHeight, raster.Rows - top)); }
            }

            public bool Next()
            {
                left += blockWidth;
                if (left >= raster.Columns)
                {
                    left = 0;
                    top += blockHeight;
                }
                return top < raster.Rows;
            }
        }

        private class PixelBlock : IPixelBlock3
        {
            private readonly RasterClass raster;
            private readonly int left, top;

            internal PixelBlock(RasterClass raster, int left, int top, int width, int height)
            {
                this.raster = raster;
                this.left = left;
                this.top = top;
                Width = width;
                Height = height;
            }

            public int Width { get; private set; }
            public int Height { get; private set; }

            public object get_PixelData(int band)
            {
                rstPixelType type = raster.PixelType;
                Array data = type == rstPixelType.PT_LONG ? new int[Width, Height]
                    : type == rstPixelType.PT_FLOAT ? (Array)new float[Width, Height] : new double[Width, Height];
                for (int c = 0; c < Width; c++)
                    for (int r = 0; r < Height; r++)
                    {
                        double v = raster.Bands[band][left + c, top + r];
                        if (double.IsNaN(v))
                            v = raster.NoData[band];
                        data.SetValue(type == rstPixelType.PT_LONG ? (object)(int)v : type == rstPixelType.PT_FLOAT ? (object)(float)v : v, c, r);
                    }
                return data;
            }
        }
    }
}
