// Stand-in for ArcObjects geometry (ESRI.ArcGIS.Geometry): points, envelopes and feature shapes,
// the shapes handing on to NetTopologySuite; spatial references keep the .prj text and its name;
// geo-transformations are plain stand-ins.
using System;
using System.IO;
using System.Text.RegularExpressions;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Geometry
{
    public interface IGeometry
    {
        IEnvelope Envelope { get; }
        bool IsEmpty { get; }
    }

    public interface IArea
    {
        double Area { get; }
    }

    public interface IPoint : IGeometry
    {
        double X { get; set; }
        double Y { get; set; }
        void PutCoords(double x, double y);
    }

    public interface IEnvelope : IGeometry
    {
        double XMin { get; }
        double YMin { get; }
        double XMax { get; }
        double YMax { get; }
        IPoint LowerLeft { get; }
        IPoint UpperLeft { get; }
        IPoint UpperRight { get; }
        IPoint LowerRight { get; }
        void PutCoords(double xMin, double yMin, double xMax, double yMax);
    }

    public class PointClass : IPoint
    {
        private bool empty = true;
        private double x, y;

        public double X { get { return x; } set { x = value; empty = false; } }
        public double Y { get { return y; } set { y = value; empty = false; } }
        public bool IsEmpty { get { return empty; } }

        public IEnvelope Envelope
        {
            get { return NewEnvelope(x, y, x, y); }
        }

        public void PutCoords(double x, double y)
        {
            X = x;
            Y = y;
        }

        internal static IPoint New(double x, double y)
        {
            IPoint p = new PointClass();
            p.PutCoords(x, y);
            return p;
        }

        internal static IEnvelope NewEnvelope(double xMin, double yMin, double xMax, double yMax)
        {
            IEnvelope e = new EnvelopeClass();
            e.PutCoords(xMin, yMin, xMax, yMax);
            return e;
        }
    }

    public class EnvelopeClass : IEnvelope
    {
        private bool empty = true;

        public double XMin { get; private set; }
        public double YMin { get; private set; }
        public double XMax { get; private set; }
        public double YMax { get; private set; }
        public bool IsEmpty { get { return empty; } }
        public IEnvelope Envelope { get { return this; } }
        public IPoint LowerLeft { get { return PointClass.New(XMin, YMin); } }
        public IPoint UpperLeft { get { return PointClass.New(XMin, YMax); } }
        public IPoint UpperRight { get { return PointClass.New(XMax, YMax); } }
        public IPoint LowerRight { get { return PointClass.New(XMax, YMin); } }

        public void PutCoords(double xMin, double yMin, double xMax, double yMax)
        {
            XMin = Math.Min(xMin, xMax);
            XMax = Math.Max(xMin, xMax);
            YMin = Math.Min(yMin, yMax);
            YMax = Math.Max(yMin, yMax);
            empty = false;
        }
    }

    /// <summary>A feature's shape: a NetTopologySuite geometry seen through the ArcObjects interfaces.</summary>
    internal class Shape : IGeometry, IArea
    {
        internal readonly Nts.Geometry Geometry;

        internal Shape(Nts.Geometry geometry)
        {
            Geometry = geometry;
        }

        public bool IsEmpty { get { return Geometry == null || Geometry.IsEmpty; } }
        public double Area { get { return Geometry.Area; } }

        public IEnvelope Envelope
        {
            get
            {
                Nts.Envelope e = Geometry.EnvelopeInternal;
                return PointClass.NewEnvelope(e.MinX, e.MinY, e.MaxX, e.MaxY);
            }
        }

        /// <summary>The NetTopologySuite form of any geometry handed in (shapes, envelopes, points).</summary>
        internal static Nts.Geometry ToNts(IGeometry geometry)
        {
            Shape shape = geometry as Shape;
            if (shape != null)
                return shape.Geometry;
            Nts.GeometryFactory factory = Nts.GeometryFactory.Default;
            IPoint point = geometry as IPoint;
            if (point != null)
                return factory.CreatePoint(new Nts.Coordinate(point.X, point.Y));
            IEnvelope e = geometry.Envelope;
            return factory.ToGeometry(new Nts.Envelope(e.XMin, e.XMax, e.YMin, e.YMax));
        }
    }

    public interface ISpatialReference
    {
        string Name { get; }
    }

    /// <summary>A coordinate system read from a .prj file: its text and the name it gives.</summary>
    internal class SpatialReference : ISpatialReference
    {
        internal readonly string Text;

        internal SpatialReference(string text)
        {
            Text = text;
            Match m = Regex.Match(text, "^\\s*\\w+\\[\\s*\"([^\"]*)\"");
            Name = m.Success ? m.Groups[1].Value : "Unknown";
        }

        public string Name { get; private set; }
    }

    public interface ISpatialReferenceFactory
    {
        ISpatialReference CreateESRISpatialReferenceFromPRJFile(string prjFile);
    }

    public interface ISpatialReferenceFactory2 : ISpatialReferenceFactory
    {
        object CreateGeoTransformation(int gtType);
    }

    public interface IGeoTransformation
    {
    }

    public enum esriSRGeoTransformation2Type
    {
    }

    public enum esriTransformDirection
    {
        esriTransformForward,
        esriTransformReverse
    }

    public interface IGeoTransformationOperationSet
    {
        void Set(esriTransformDirection direction, IGeoTransformation transformation);
    }

    public class SpatialReferenceEnvironmentClass : ISpatialReferenceFactory2
    {
        private class GeoTransformation : IGeoTransformation
        {
        }

        public ISpatialReference CreateESRISpatialReferenceFromPRJFile(string prjFile)
        {
            // Only the .prj text and its leading quoted name are kept in this stub, whereas
            // ArcObjects parses the whole definition into a projected or geographic coordinate
            // system.
            return new SpatialReference(File.ReadAllText(prjFile));
        }

        /// <summary>
        /// gtType is ignored in this stub and an empty transformation comes back, unlike
        /// ArcObjects, which creates the predefined transformation that the code names.
        /// </summary>
        public object CreateGeoTransformation(int gtType)
        {
            return new GeoTransformation();
        }
    }

    public class GeoTransformationOperationSetClass : IGeoTransformationOperationSet
    {
        /// <summary>
        /// Set does nothing in this stub, while in ArcObjects it adds the transformation, for the
        /// given direction, to the set a raster uses when it is projected.
        /// </summary>
        public void Set(esriTransformDirection direction, IGeoTransformation transformation)
        {
        }
    }
}
