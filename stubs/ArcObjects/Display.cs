// Plain stand-ins for ArcObjects display, export and conversion (ESRI.ArcGIS.Display, Output,
// GlobeCore, GeoAnalyst, CatalogUI): a screen display whose transformation maps the view's extent
// onto its export frame, a PNG export that writes an empty image of the requested size, and a KML
// conversion that writes a .kmz holding doc.kml with the layer's name and its extent in WGS 84
// degrees. Raster conversion is not stood in: nothing in the add-in reaches it.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;

namespace ESRI.ArcGIS.Display
{
    public struct tagRECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    public interface IColor
    {
        int RGB { get; set; }
    }

    public class RgbColorClass : IColor
    {
        public int RGB { get; set; }
    }

    public interface IDisplayTransformation
    {
        void TransformRect(IEnvelope mapRect, ref tagRECT deviceRect, int flags);
        void FromMapPoint(IPoint mapPoint, out int x, out int y);
    }

    public interface IScreenDisplay
    {
        IDisplayTransformation DisplayTransformation { get; }
    }

    /// <summary>The display of a map's view: device pixels of the export frame over the view's extent.</summary>
    internal class ScreenDisplay : IScreenDisplay, IDisplayTransformation
    {
        private readonly MapClass map;

        internal ScreenDisplay(MapClass map)
        {
            this.map = map;
        }

        public IDisplayTransformation DisplayTransformation { get { return this; } }

        /// <summary>Sets the envelope to the map area that the device rectangle covers.</summary>
        public void TransformRect(IEnvelope mapRect, ref tagRECT deviceRect, int flags)
        {
            // flags are ignored: the rectangle always goes from device to map, into mapRect. In
            // ArcObjects the flags choose the direction and whether position or size is
            // transformed.
            IEnvelope e = map.Extent;
            tagRECT frame = map.ExportFrame;
            double sx = (e.XMax - e.XMin) / (frame.right - frame.left), sy = (e.YMax - e.YMin) / (frame.bottom - frame.top);
            mapRect.PutCoords(e.XMin + deviceRect.left * sx, e.YMax - deviceRect.bottom * sy, e.XMin + deviceRect.right * sx, e.YMax - deviceRect.top * sy);
        }

        public void FromMapPoint(IPoint mapPoint, out int x, out int y)
        {
            IEnvelope e = map.Extent;
            tagRECT frame = map.ExportFrame;
            x = (int)Math.Round((mapPoint.X - e.XMin) / (e.XMax - e.XMin) * (frame.right - frame.left));
            y = (int)Math.Round((e.YMax - mapPoint.Y) / (e.YMax - e.YMin) * (frame.bottom - frame.top));
        }
    }
}

namespace ESRI.ArcGIS.Output
{
    using ESRI.ArcGIS.Display;

    public interface IExport
    {
        string ExportFileName { get; set; }
        double Resolution { get; set; }
        IEnvelope PixelBounds { get; set; }
        int StartExporting();
        void FinishExporting();
        void Cleanup();
    }

    public interface IExportPNG
    {
        IColor TransparentColor { get; set; }
    }

    public class ExportPNGClass : IExport, IExportPNG
    {
        public string ExportFileName { get; set; }
        public double Resolution { get; set; }
        public IEnvelope PixelBounds { get; set; }
        public IColor TransparentColor { get; set; }

        /// <summary>
        /// Returns a fixed 1 where ArcObjects returns the handle of the device context that the
        /// export is drawn into.
        /// </summary>
        public int StartExporting()
        {
            return 1;
        }

        public void FinishExporting()
        {
            // Resolution and TransparentColor are ignored, and only PixelBounds' XMax and YMax
            // give the size, so a 0 by 0 bound still gives a 1 by 1 image.
            using (Bitmap image = new Bitmap(Math.Max(1, (int)PixelBounds.XMax), Math.Max(1, (int)PixelBounds.YMax)))
                image.Save(ExportFileName, ImageFormat.Png);
        }

        public void Cleanup()
        {
        }
    }
}

namespace ESRI.ArcGIS.GlobeCore
{
    using ESRI.ArcGIS.esriSystem;
    using ESRI.ArcGIS.Geodatabase;

    public interface IKmlConversion
    {
        void LayerToFile(ILayer layer, IQueryFilter filter, IPropertySet properties, string outputFile);
    }

    public class KmlConvertorClass : IKmlConversion
    {
        public void LayerToFile(ILayer layer, IQueryFilter filter, IPropertySet properties, string outputFile)
        {
            XNamespace kml = "http://www.opengis.net/kml/2.2";
            XElement overlay = new XElement(kml + "GroundOverlay", new XElement(kml + "name", layer.Name));
            IEnvelope e = ((LayerBase)layer).Extent;
            SpatialReference coordinateSystem = ((LayerBase)layer).SpatialReference as SpatialReference;
            if (e != null && coordinateSystem != null)
            {
                // The box is in WGS 84 degrees: the extent's corners projected from the layer's coordinate system.
                ICoordinateTransformation toWgs84 = new CoordinateTransformationFactory().CreateFromCoordinateSystems(
                    new CoordinateSystemFactory().CreateFromWkt(coordinateSystem.Text), GeographicCoordinateSystem.WGS84);
                double[][] corners = new[] { new[] { e.XMin, e.YMin }, new[] { e.XMin, e.YMax }, new[] { e.XMax, e.YMin }, new[] { e.XMax, e.YMax } }
                    .Select(c => toWgs84.MathTransform.Transform(c)).ToArray();
                overlay.Add(new XElement(kml + "LatLonBox",
                    new XElement(kml + "north", corners.Max(c => c[1])), new XElement(kml + "south", corners.Min(c => c[1])),
                    new XElement(kml + "east", corners.Max(c => c[0])), new XElement(kml + "west", corners.Min(c => c[0]))));
            }
            XDocument doc = new XDocument(new XElement(kml + "kml", new XElement(kml + "Document", new XElement(kml + "name", layer.Name), overlay)));
            using (FileStream file = new FileStream(outputFile, FileMode.Create))
            using (ZipArchive zip = new ZipArchive(file, ZipArchiveMode.Create))
            using (Stream entry = zip.CreateEntry("doc.kml").Open())
                doc.Save(entry);
        }
    }
}

namespace ESRI.ArcGIS.GeoAnalyst
{
    using ESRI.ArcGIS.Geodatabase;

    public enum esriRasterEnvSettingEnum
    {
        esriRasterEnvValue
    }

    public interface IConversionOp
    {
        IRasterDataset ToRasterDataset(IGeoDataset geoDataset, string rasterFormat, IWorkspace workspace, string name);
    }

    public interface IRasterAnalysisEnvironment
    {
        IWorkspace OutWorkspace { get; set; }
        ISpatialReference OutSpatialReference { get; set; }
        void SetCellSize(esriRasterEnvSettingEnum envType, ref object cellSizeProvider);
        void SetExtent(esriRasterEnvSettingEnum envType, ref object extentProvider, ref object snapRasterData);
    }

    public class RasterConversionOpClass : IConversionOp, IRasterAnalysisEnvironment
    {
        public IWorkspace OutWorkspace { get; set; }
        public ISpatialReference OutSpatialReference { get; set; }

        /// <summary>
        /// The cell size and extent settings are dropped, where ArcObjects keeps them for the
        /// raster operations that follow.
        /// </summary>
        public void SetCellSize(esriRasterEnvSettingEnum envType, ref object cellSizeProvider)
        {
        }

        public void SetExtent(esriRasterEnvSettingEnum envType, ref object extentProvider, ref object snapRasterData)
        {
        }

        public IRasterDataset ToRasterDataset(IGeoDataset geoDataset, string rasterFormat, IWorkspace workspace, string name)
        {
            throw new NotSupportedException("Raster conversion is not part of the ArcObjects stand-in.");
        }
    }
}

namespace ESRI.ArcGIS.CatalogUI
{
    /// <summary>The add-in imports this namespace but calls nothing in it.</summary>
    internal static class NamespaceMarker
    {
    }
}
