// Stand-in for the ArcObjects application and document interfaces (esriSystem, Framework,
// ArcMapUI). The host stand-in (stubs/ArcMap) implements the application and document.
namespace ESRI.ArcGIS.esriSystem
{
    public interface UID
    {
        object Value { get; set; }
    }

    public class UIDClass : UID
    {
        public object Value { get; set; }
    }

    public interface IPropertySet
    {
    }

    public class PropertySetClass : IPropertySet
    {
    }
}

namespace ESRI.ArcGIS.Framework
{
    using ESRI.ArcGIS.esriSystem;

    public interface ICommandItem
    {
        string Name { get; }
    }

    public interface ICommandBars
    {
        /// <summary>The command whose ProgID is the UID's value, or null.</summary>
        ICommandItem Find(object identifier, bool noRecurse, bool noCreate);
    }

    public interface IDocument
    {
        ICommandBars CommandBars { get; }
    }

    public interface IApplication
    {
        IDocument Document { get; }
        ICommandItem CurrentTool { get; set; }
    }

    public interface IDockableWindowManager
    {
    }
}

namespace ESRI.ArcGIS.ArcMapUI
{
    using ESRI.ArcGIS.Carto;

    public interface IMxApplication
    {
    }

    public interface IMxDocument
    {
        IMap FocusMap { get; }
        IActiveView ActiveView { get; }
        IActiveView ActivatedView { get; }
        void UpdateContents();
    }

    public interface IDocumentEvents_Event
    {
    }
}
