// Stand-in for ArcObjects feature data (ESRI.ArcGIS.Geodatabase, DataSourcesFile): shapefile
// workspaces, feature classes, rows, cursors, filters and selection sets. Shapefiles are read and
// written through NetTopologySuite.IO.Esri.Shapefile, spatial tests are NetTopologySuite's.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.Geometry;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using NetTopologySuite.IO.Esri.Shapefiles.Readers;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriGeometryType
    {
        esriGeometryNull,
        esriGeometryPoint,
        esriGeometryMultipoint,
        esriGeometryPolyline,
        esriGeometryPolygon
    }

    public enum esriFeatureType
    {
        esriFTSimple
    }

    public enum esriSpatialRelEnum
    {
        esriSpatialRelUndefined,
        esriSpatialRelTouches
    }

    public enum esriSelectionType
    {
        esriSelectionTypeIDSet
    }

    public enum esriSelectionOption
    {
        esriSelectionOptionNormal
    }

    public interface IWorkspace
    {
        string PathName { get; }
    }

    public interface IFeatureWorkspace
    {
        IFeatureClass OpenFeatureClass(string name);
    }

    public interface IWorkspaceFactory
    {
        IWorkspace OpenFromFile(string fileName, int hWnd);
    }

    public interface IDataset
    {
        string Name { get; }
        IWorkspace Workspace { get; }
    }

    public interface IGeoDataset
    {
        ISpatialReference SpatialReference { get; }
        IEnvelope Extent { get; }
    }

    public interface IField
    {
        string Name { get; }
    }

    public interface IFields
    {
        int FieldCount { get; }
        IField get_Field(int index);
        /// <summary>The index of the named field, ignoring case, or -1.</summary>
        int FindField(string name);
    }

    public interface IRow
    {
        IFields Fields { get; }
        object get_Value(int index);
        void set_Value(int index, object value);
        void Store();
    }

    public interface IFeature : IRow
    {
        IGeometry Shape { get; set; }
    }

    public interface ICursor
    {
        IFields Fields { get; }
        IRow NextRow();
    }

    public interface IFeatureCursor
    {
        int FindField(string name);
        IFeature NextFeature();
        void UpdateFeature(IFeature feature);
    }

    public interface IQueryFilter
    {
    }

    public interface ISpatialFilter : IQueryFilter
    {
        IGeometry Geometry { get; set; }
        esriSpatialRelEnum SpatialRel { get; set; }
    }

    public class QueryFilterClass : IQueryFilter
    {
    }

    public class SpatialFilterClass : ISpatialFilter
    {
        public IGeometry Geometry { get; set; }
        public esriSpatialRelEnum SpatialRel { get; set; }
    }

    public interface IEnumIDs
    {
        void Reset();
        /// <summary>The next id, or -1 once they run out.</summary>
        int Next();
    }

    public interface ISelectionSet
    {
        int Count { get; }
        IEnumIDs IDs { get; }
        void Search(IQueryFilter filter, bool recycling, out ICursor cursor);
    }

    public interface ITable
    {
        ICursor Search(IQueryFilter filter, bool recycling);
    }

    public interface IFeatureClass
    {
        string AliasName { get; }
        esriGeometryType ShapeType { get; }
        IFields Fields { get; }
        IFeature GetFeature(int id);
        IFeatureCursor Search(IQueryFilter filter, bool recycling);
        IFeatureCursor Update(IQueryFilter filter, bool recycling);
        ISelectionSet Select(IQueryFilter filter, esriSelectionType type, esriSelectionOption option, IWorkspace selectionContainer);
    }

    public interface IWorkspaceName
    {
        string WorkspaceFactoryProgID { get; set; }
        string PathName { get; set; }
    }

    public interface IDatasetName
    {
        string Name { get; set; }
        IWorkspaceName WorkspaceName { get; set; }
    }

    public interface IFeatureClassName
    {
        esriFeatureType FeatureType { get; set; }
        string ShapeFieldName { get; set; }
        esriGeometryType ShapeType { get; set; }
    }

    public class WorkspaceNameClass : IWorkspaceName
    {
        public string WorkspaceFactoryProgID { get; set; }
        public string PathName { get; set; }
    }

    public class FeatureClassNameClass : IFeatureClassName, IDatasetName
    {
        public esriFeatureType FeatureType { get; set; }
        public string ShapeFieldName { get; set; }
        public esriGeometryType ShapeType { get; set; }
        public string Name { get; set; }
        public IWorkspaceName WorkspaceName { get; set; }
    }

    /// <summary>A folder opened by a workspace factory; its feature classes are the shapefiles in it.</summary>
    internal class Workspace : IWorkspace, IFeatureWorkspace
    {
        internal Workspace(string path)
        {
            // A missing folder throws DirectoryNotFoundException here, where ArcObjects reports a
            // failed open as a COMException.
            if (!Directory.Exists(path))
                throw new DirectoryNotFoundException("Workspace not found: " + path);
            PathName = path;
        }

        public string PathName { get; private set; }

        public IFeatureClass OpenFeatureClass(string name)
        {
            return FeatureClass.Open(PathName + "\\" + name + ".shp");
        }
    }

    internal class Fields : IFields
    {
        private class Field : IField
        {
            public string Name { get; set; }
        }

        private readonly List<Field> fields;

        internal Fields(IEnumerable<string> names)
        {
            fields = names.Select(n => new Field { Name = n }).ToList();
        }

        public int FieldCount { get { return fields.Count; } }

        public IField get_Field(int index)
        {
            return fields[index];
        }

        public int FindField(string name)
        {
            return fields.FindIndex(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// A shapefile held in memory. Its fields are FID (the 0-based record number), Shape, then the
    /// dBASE fields; storing a row writes the whole shapefile back.
    /// </summary>
    internal class FeatureClass : IFeatureClass, ITable, IGeoDataset, IDataset
    {
        internal const int FirstAttribute = 2;
        internal readonly string FilePath;
        private readonly ShapeType shapeType;
        private readonly DbfField[] dbfFields;
        private readonly string projection;
        internal readonly List<Feature> Rows = new List<Feature>();

        private FeatureClass(string path, ShapeType shapeType, DbfField[] dbfFields, string projection)
        {
            FilePath = path;
            this.shapeType = shapeType;
            this.dbfFields = dbfFields;
            this.projection = projection;
            Fields = new Fields(new[] { "FID", "Shape" }.Concat(dbfFields.Select(f => f.Name)));
        }

        internal static FeatureClass Open(string path)
        {
            using (ShapefileReader reader = Shapefile.OpenRead(path))
            {
                FeatureClass fc = new FeatureClass(path, Shapefile.GetShapeType(path), reader.Fields.ToArray(), reader.Projection);
                while (reader.Read())
                    fc.Rows.Add(new Feature(fc, fc.Rows.Count, reader.Geometry, reader.Fields.GetValues().Select(Normalize).ToArray()));
                return fc;
            }
        }

        /// <summary>Integers come back as Int32 and decimals as Double, as ArcObjects gives them.</summary>
        private static object Normalize(object value)
        {
            if (value == null)
                return DBNull.Value;
            if (value is long || value is int)
                return Convert.ToInt32(value);
            if (value is decimal)
                return Convert.ToDouble(value);
            string s = value as string;
            return s != null ? s.Trim() : value;
        }

        /// <summary>A new shapefile at path with this class's fields, holding the given shapes and values.</summary>
        internal FeatureClass CreateCopy(string path, IEnumerable<KeyValuePair<Nts.Geometry, object[]>> rows)
        {
            FeatureClass fc = new FeatureClass(path, shapeType, dbfFields, projection);
            foreach (KeyValuePair<Nts.Geometry, object[]> row in rows)
                fc.Rows.Add(new Feature(fc, fc.Rows.Count, row.Key, (object[])row.Value.Clone()));
            fc.Save();
            return fc;
        }

        internal void Save()
        {
            ShapefileWriterOptions options = new ShapefileWriterOptions(shapeType, dbfFields) { Projection = projection };
            using (ShapefileWriter writer = Shapefile.OpenWrite(FilePath, options))
            {
                foreach (Feature row in Rows)
                {
                    writer.Geometry = row.Geometry;
                    for (int i = 0; i < dbfFields.Length; i++)
                    {
                        object v = row.Values[i];
                        Type type = writer.Fields[i].GetType().BaseType.IsGenericType ? writer.Fields[i].GetType().BaseType.GetGenericArguments()[0] : null;
                        writer.Fields[i].Value = v is DBNull ? null : type != null ? Convert.ChangeType(v, type) : v;
                    }
                    writer.Write();
                }
            }
        }

        public IFields Fields { get; private set; }
        public string AliasName { get { return Name; } }
        public string Name { get { return Path.GetFileNameWithoutExtension(FilePath.Replace('\\', '/')); } }
        public IWorkspace Workspace { get { return new Workspace(FilePath.Substring(0, FilePath.Replace('\\', '/').LastIndexOf('/'))); } }
        public ISpatialReference SpatialReference { get { return projection == null ? null : new SpatialReference(projection); } }

        public IEnvelope Extent
        {
            get
            {
                Nts.Envelope e = new Nts.Envelope();
                foreach (Feature row in Rows)
                    e.ExpandToInclude(row.Geometry.EnvelopeInternal);
                return PointClass.NewEnvelope(e.MinX, e.MinY, e.MaxX, e.MaxY);
            }
        }

        public esriGeometryType ShapeType
        {
            get
            {
                switch (shapeType)
                {
                    case NetTopologySuite.IO.Esri.ShapeType.Point: return esriGeometryType.esriGeometryPoint;
                    case NetTopologySuite.IO.Esri.ShapeType.MultiPoint: return esriGeometryType.esriGeometryMultipoint;
                    case NetTopologySuite.IO.Esri.ShapeType.PolyLine: return esriGeometryType.esriGeometryPolyline;
                    case NetTopologySuite.IO.Esri.ShapeType.Polygon: return esriGeometryType.esriGeometryPolygon;
                    // Z and M shapefile types such as PolygonZ land here as esriGeometryNull,
                    // where ArcObjects reports the base type with Z or M awareness.
                    default: return esriGeometryType.esriGeometryNull;
                }
            }
        }

        public IFeature GetFeature(int id)
        {
            // An OID with no row throws ArgumentOutOfRangeException, where ArcObjects throws a
            // COMException. OIDs here are 0-based record numbers, so a class of 3 rows takes 0 to
            // 2.
            if (id < 0 || id >= Rows.Count)
                throw new ArgumentOutOfRangeException("id", "No feature with OID " + id);
            return Rows[id];
        }

        public IFeatureCursor Search(IQueryFilter filter, bool recycling)
        {
            // recycling is ignored: every cursor hands out the stored Feature objects themselves,
            // so a value set on one shows in later cursors before Store. In ArcObjects a
            // non-recycling cursor gives fresh row objects.
            return new Cursor(Fields, Matching(filter));
        }

        public IFeatureCursor Update(IQueryFilter filter, bool recycling)
        {
            return new Cursor(Fields, Matching(filter));
        }

        ICursor ITable.Search(IQueryFilter filter, bool recycling)
        {
            return new Cursor(Fields, Matching(filter));
        }

        public ISelectionSet Select(IQueryFilter filter, esriSelectionType type, esriSelectionOption option, IWorkspace selectionContainer)
        {
            return new SelectionSet(this, Matching(filter).Select(f => f.OID));
        }

        /// <summary>All rows, or those whose shape touches or intersects a spatial filter's geometry.</summary>
        private List<Feature> Matching(IQueryFilter filter)
        {
            ISpatialFilter spatial = filter as ISpatialFilter;
            if (spatial == null || spatial.Geometry == null)
                return Rows.ToList();
            Nts.Geometry g = Geometry.Shape.ToNts(spatial.Geometry);
            // Only Touches is told apart; any other relation is tested as intersects, where
            // ArcObjects applies each relation it names. IQueryFilter here carries no where
            // clause, so a filter that is not spatial matches every row.
            if (spatial.SpatialRel == esriSpatialRelEnum.esriSpatialRelTouches)
                return Rows.Where(r => r.Geometry.Touches(g)).ToList();
            return Rows.Where(r => r.Geometry.Intersects(g)).ToList();
        }
    }

    internal class Feature : IFeature
    {
        private readonly FeatureClass owner;
        internal readonly int OID;
        internal Nts.Geometry Geometry;
        internal readonly object[] Values;

        internal Feature(FeatureClass owner, int oid, Nts.Geometry geometry, object[] values)
        {
            this.owner = owner;
            OID = oid;
            Geometry = geometry;
            Values = values;
        }

        public IFields Fields { get { return owner.Fields; } }

        public IGeometry Shape
        {
            get { return new Shape(Geometry); }
            set { Geometry = ESRI.ArcGIS.Geometry.Shape.ToNts(value); }
        }

        public object get_Value(int index)
        {
            if (index == 0)
                return OID;
            if (index == 1)
                return Shape;
            return Values[index - FeatureClass.FirstAttribute];
        }

        public void set_Value(int index, object value)
        {
            // Shape cannot be set through set_Value here, while ArcObjects accepts a geometry for
            // the shape field this way. The Shape property sets it instead.
            if (index < FeatureClass.FirstAttribute)
                throw new ArgumentException("FID and Shape cannot be set through set_Value");
            Values[index - FeatureClass.FirstAttribute] = value;
        }

        public void Store()
        {
            owner.Save();
        }
    }

    internal class Cursor : ICursor, IFeatureCursor
    {
        private readonly List<Feature> rows;
        private int next;

        internal Cursor(IFields fields, List<Feature> rows)
        {
            Fields = fields;
            this.rows = rows;
        }

        public IFields Fields { get; private set; }

        public int FindField(string name)
        {
            return Fields.FindField(name);
        }

        public IFeature NextFeature()
        {
            return next < rows.Count ? rows[next++] : null;
        }

        public IRow NextRow()
        {
            return NextFeature();
        }

        public void UpdateFeature(IFeature feature)
        {
            feature.Store();
        }
    }

    internal class SelectionSet : ISelectionSet
    {
        private class EnumIDs : IEnumIDs
        {
            private readonly List<int> ids;
            private int next;

            internal EnumIDs(List<int> ids)
            {
                this.ids = ids;
            }

            public void Reset()
            {
                next = 0;
            }

            public int Next()
            {
                return next < ids.Count ? ids[next++] : -1;
            }
        }

        private readonly FeatureClass featureClass;
        private readonly List<int> ids;

        internal SelectionSet(FeatureClass featureClass, IEnumerable<int> ids)
        {
            this.featureClass = featureClass;
            this.ids = ids.ToList();
        }

        public int Count { get { return ids.Count; } }
        public IEnumIDs IDs { get { return new EnumIDs(ids); } }

        public void Search(IQueryFilter filter, bool recycling, out ICursor cursor)
        {
            // The filter is ignored and every selected row comes back, where ArcObjects returns
            // only the selected rows that pass it.
            cursor = new Cursor(featureClass.Fields, ids.Select(id => featureClass.Rows[id]).ToList());
        }
    }
}

namespace ESRI.ArcGIS.DataSourcesFile
{
    using ESRI.ArcGIS.Geodatabase;

    public class ShapefileWorkspaceFactoryClass : IWorkspaceFactory
    {
        public IWorkspace OpenFromFile(string fileName, int hWnd)
        {
            return new Workspace(fileName);
        }
    }
}
