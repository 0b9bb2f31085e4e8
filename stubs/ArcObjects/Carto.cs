// Stand-in for ArcObjects mapping (ESRI.ArcGIS.Carto, Catalog): the map with its layer list and
// active view, group, raster and feature layers, layer files and the clip geoprocessor. The view
// draws nothing: Refresh, ContentsChanged and every change of the layer list tell the host to
// redraw its layer tree. Layer files (.lyr, .lpk) are binary formats of the real host; opening
// one gives a raster layer named after the file with a plain renderer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// Only the geography phase is defined, out of ArcObjects' several draw phases such as
    /// background, selection and graphics.
    /// </summary>
    public enum esriViewDrawPhase
    {
        esriViewGeography
    }

    public interface ILayer
    {
        string Name { get; set; }
        bool Visible { get; set; }
    }

    public interface ILegendGroup
    {
        bool Visible { get; set; }
    }

    public interface ILegendInfo
    {
        ILegendGroup get_LegendGroup(int index);
    }

    public interface ICompositeLayer
    {
        int Count { get; }
        ILayer get_Layer(int index);
    }

    public interface IGroupLayer : ILayer
    {
        void Add(ILayer layer);
        void Delete(ILayer layer);
    }

    public interface IRasterRenderer
    {
        IRaster Raster { get; set; }
        void Update();
    }

    public interface IRasterLayer : ILayer
    {
        IRaster Raster { get; }
        IRasterRenderer Renderer { get; set; }
        void CreateFromRaster(IRaster raster);
        void CreateFromFilePath(string path);
    }

    public interface IFeatureLayer : ILayer
    {
        IFeatureClass FeatureClass { get; set; }
    }

    public interface IFeatureSelection
    {
        ISelectionSet SelectionSet { get; }
        void Add(IFeature feature);
        void Clear();
    }

    public interface ILayerFile
    {
        ILayer Layer { get; }
        void Open(string path);
    }

    public interface IMap
    {
        int LayerCount { get; }
        ISpatialReference SpatialReference { get; set; }
        ILayer get_Layer(int index);
        void AddLayer(ILayer layer);
        void DeleteLayer(ILayer layer);
        void ClearLayers();
    }

    public interface IActiveView
    {
        IMap FocusMap { get; }
        IEnvelope Extent { get; set; }
        IEnvelope FullExtent { get; }
        tagRECT ExportFrame { get; }
        IScreenDisplay ScreenDisplay { get; }
        void Refresh();
        void ContentsChanged();
        void PartialRefresh(esriViewDrawPhase phase, object data, IEnvelope envelope);
        void Output(int hDC, short dpi, ref tagRECT pixelBounds, IEnvelope visibleBounds, object trackCancel);
    }

    public interface IBasicGeoprocessor
    {
        IFeatureClass Clip(ITable inputTable, bool useSelectedInput, ITable clipTable, bool useSelectedClip, double tolerance, IFeatureClassName outputName);
    }

    internal class PlainRasterRenderer : IRasterRenderer
    {
        public IRaster Raster { get; set; }

        public void Update()
        {
        }
    }

    public abstract class LayerBase : ILayer, ILegendInfo
    {
        private class LegendGroup : ILegendGroup
        {
            public bool Visible { get; set; }
        }

        private readonly LegendGroup legendGroup = new LegendGroup { Visible = true };

        public string Name { get; set; }
        public bool Visible { get; set; }

        /// <summary>The extent of the layer's data, or null when it has none.</summary>
        internal abstract IEnvelope Extent { get; }

        /// <summary>The coordinate system of the layer's data, or null when it is not known.</summary>
        internal abstract ISpatialReference SpatialReference { get; }

        /// <summary>
        /// Any index gives the same single group; ArcObjects gives one group per legend index of
        /// the layer's renderer.
        /// </summary>
        public ILegendGroup get_LegendGroup(int index)
        {
            return legendGroup;
        }

        internal static IEnvelope Union(IEnumerable<IEnvelope> extents)
        {
            List<IEnvelope> list = extents.Where(e => e != null).ToList();
            if (list.Count == 0)
                return null;
            return PointClass.NewEnvelope(list.Min(e => e.XMin), list.Min(e => e.YMin), list.Max(e => e.XMax), list.Max(e => e.YMax));
        }
    }

    public class GroupLayerClass : LayerBase, IGroupLayer, ICompositeLayer
    {
        internal readonly List<ILayer> Layers = new List<ILayer>();

        public int Count { get { return Layers.Count; } }

        public void Add(ILayer layer)
        {
            Layers.Add(layer);
        }

        public void Delete(ILayer layer)
        {
            Layers.Remove(layer);
        }

        public ILayer get_Layer(int index)
        {
            return Layers[index];
        }

        internal override IEnvelope Extent
        {
            get { return Union(Layers.OfType<LayerBase>().Select(l => l.Extent)); }
        }

        internal override ISpatialReference SpatialReference
        {
            get { return Layers.OfType<LayerBase>().Select(l => l.SpatialReference).FirstOrDefault(r => r != null); }
        }
    }

    public class RasterLayerClass : LayerBase, IRasterLayer, IDataset
    {
        private RasterClass raster;

        public RasterLayerClass()
        {
            Visible = true;
            Renderer = new PlainRasterRenderer();
        }

        public IRaster Raster { get { return raster; } }
        public IRasterRenderer Renderer { get; set; }

        public void CreateFromRaster(IRaster raster)
        {
            this.raster = (RasterClass)raster;
            Name = this.raster.FilePath == null ? "" : Path.GetFileName(this.raster.FilePath.Replace('\\', '/'));
        }

        public void CreateFromFilePath(string path)
        {
            CreateFromRaster(RasterClass.Read(path));
        }

        /// <summary>The raster's file name, or the layer's name for a raster held only in memory.</summary>
        string IDataset.Name
        {
            get { return raster != null && raster.FilePath != null ? Path.GetFileName(raster.FilePath.Replace('\\', '/')) : Name; }
        }

        /// <summary>
        /// The raster's folder, written as its path was (a Windows path keeps its backslashes), or
        /// the temporary folder for a raster held only in memory.
        /// </summary>
        public IWorkspace Workspace
        {
            get { return new Workspace(raster != null && raster.FilePath != null ? raster.FilePath.Substring(0, raster.FilePath.LastIndexOfAny(new[] { '\\', '/' })) : Path.GetTempPath()); }
        }

        internal override IEnvelope Extent
        {
            get { return raster == null ? null : raster.Extent; }
        }

        internal override ISpatialReference SpatialReference
        {
            get { return raster == null ? null : raster.SpatialReference; }
        }
    }

    public class FeatureLayerClass : LayerBase, IFeatureLayer, IFeatureSelection, IDataset
    {
        private readonly List<int> selected = new List<int>();
        private IFeatureClass featureClass;

        public FeatureLayerClass()
        {
            Visible = true;
        }

        public IFeatureClass FeatureClass
        {
            get { return featureClass; }
            set { featureClass = value; selected.Clear(); }
        }

        public ISelectionSet SelectionSet
        {
            get { return new SelectionSet((FeatureClass)featureClass, selected); }
        }

        public void Add(IFeature feature)
        {
            selected.Add(((Feature)feature).OID);
        }

        public void Clear()
        {
            selected.Clear();
        }

        string IDataset.Name { get { return ((IDataset)featureClass).Name; } }
        public IWorkspace Workspace { get { return ((IDataset)featureClass).Workspace; } }

        internal override IEnvelope Extent
        {
            get { return ((IGeoDataset)featureClass).Extent; }
        }

        internal override ISpatialReference SpatialReference
        {
            get { return ((IGeoDataset)featureClass).SpatialReference; }
        }
    }

    public class LayerFileClass : ILayerFile
    {
        public ILayer Layer { get; private set; }

        public void Open(string path)
        {
            if (!File.Exists(path))
                throw new FileNotFoundException("Layer file not found", path);
            // The layer's raster stays null, so its Extent and SpatialReference are null and it
            // adds nothing to the map's full extent. ArcObjects restores the stored layer with its
            // data.
            Layer = new RasterLayerClass { Name = Path.GetFileNameWithoutExtension(path.Replace('\\', '/')) };
        }
    }

    /// <summary>The focus map, which is also its own active view (the data view).</summary>
    public class MapClass : IMap, IActiveView
    {
        private readonly List<ILayer> layers = new List<ILayer>();
        private IEnvelope extent;

        /// <summary>Raised whenever the host should redraw what it shows of the map.</summary>
        public event EventHandler Changed;

        public int LayerCount { get { return layers.Count; } }
        public ISpatialReference SpatialReference { get; set; }
        public IMap FocusMap { get { return this; } }
        public IScreenDisplay ScreenDisplay { get { return new ScreenDisplay(this); } }

        public tagRECT ExportFrame
        {
            // A fixed 800 by 600 frame, whatever window shows the map, where ArcObjects gives the
            // pixel bounds of the view's window. TransformRect and FromMapPoint scale to this
            // size.
            get { return new tagRECT { left = 0, top = 0, right = 800, bottom = 600 }; }
        }

        public IEnvelope Extent
        {
            get { return extent ?? FullExtent; }
            set { extent = value; }
        }

        public IEnvelope FullExtent
        {
            get { return LayerBase.Union(layers.OfType<LayerBase>().Select(l => l.Extent)) ?? PointClass.NewEnvelope(0, 0, 1, 1); }
        }

        public ILayer get_Layer(int index)
        {
            return layers[index];
        }

        public void AddLayer(ILayer layer)
        {
            layers.Insert(0, layer);
            Refresh();
        }

        /// <summary>Removes the layer from the map or from the group layer that holds it.</summary>
        public void DeleteLayer(ILayer layer)
        {
            if (!layers.Remove(layer))
                foreach (GroupLayerClass group in Groups(layers))
                    group.Layers.Remove(layer);
            Refresh();
        }

        private static IEnumerable<GroupLayerClass> Groups(IEnumerable<ILayer> list)
        {
            foreach (GroupLayerClass group in list.OfType<GroupLayerClass>())
            {
                yield return group;
                foreach (GroupLayerClass inner in Groups(group.Layers))
                    yield return inner;
            }
        }

        public void ClearLayers()
        {
            layers.Clear();
            Refresh();
        }

        public void Refresh()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        public void ContentsChanged()
        {
            Refresh();
        }

        /// <summary>
        /// Phase, data and envelope are ignored and the whole map is signalled as changed, where
        /// ArcObjects redraws only that phase within the envelope.
        /// </summary>
        public void PartialRefresh(esriViewDrawPhase phase, object data, IEnvelope envelope)
        {
            Refresh();
        }

        /// <summary>
        /// Draws nothing into the device context, where ArcObjects renders the visible bounds at
        /// the given resolution, so an export made through it holds no map.
        /// </summary>
        public void Output(int hDC, short dpi, ref tagRECT pixelBounds, IEnvelope visibleBounds, object trackCancel)
        {
        }
    }

    /// <summary>Clips the input features by the union of the clip features and writes the result shapefile.</summary>
    public class BasicGeoprocessorClass : IBasicGeoprocessor
    {
        /// <summary>
        /// useSelectedInput, useSelectedClip and tolerance are ignored, so every input and clip
        /// feature takes part; ArcObjects limits a side to its selection when its flag is set. The
        /// output keeps the input's shape type and fields.
        /// </summary>
        public IFeatureClass Clip(ITable inputTable, bool useSelectedInput, ITable clipTable, bool useSelectedClip, double tolerance, IFeatureClassName outputName)
        {
            FeatureClass input = (FeatureClass)inputTable;
            Nts.Geometry clip = NetTopologySuite.Operation.Union.UnaryUnionOp.Union(((FeatureClass)clipTable).Rows.Select(r => r.Geometry).ToList());
            IDatasetName name = (IDatasetName)outputName;
            string path = name.WorkspaceName.PathName + "\\" + name.Name + ".shp";
            List<KeyValuePair<Nts.Geometry, object[]>> rows = new List<KeyValuePair<Nts.Geometry, object[]>>();
            foreach (Feature row in input.Rows.Where(r => r.Geometry.Intersects(clip)))
            {
                // Where a unit only touches the clip shape it leaves lines or points: not part of the result.
                Nts.Geometry part = row.Geometry.Intersection(clip);
                if (part.OgcGeometryType == Nts.OgcGeometryType.GeometryCollection)
                    part = part.Factory.BuildGeometry(Enumerable.Range(0, part.NumGeometries).Select(part.GetGeometryN).Where(g => g.Dimension == row.Geometry.Dimension));
                if (!part.IsEmpty && part.Dimension == row.Geometry.Dimension)
                    rows.Add(new KeyValuePair<Nts.Geometry, object[]>(part, row.Values));
            }
            return input.CreateCopy(path, rows);
        }
    }
}

namespace ESRI.ArcGIS.Catalog
{
    using ESRI.ArcGIS.Carto;

    public interface IGxFile
    {
        string Path { get; set; }
    }

    public interface IGxLayer
    {
        /// <summary>The layer of the file at Path, or null when there is no such file.</summary>
        ILayer Layer { get; }
    }

    public class GxLayerClass : IGxLayer, IGxFile
    {
        public string Path { get; set; }

        public ILayer Layer
        {
            get
            {
                if (Path == null || !System.IO.File.Exists(Path))
                    return null;
                ILayerFile file = new LayerFileClass();
                file.Open(Path);
                return file.Layer;
            }
        }
    }
}
