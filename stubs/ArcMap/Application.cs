// Stand-in for ArcMap's application and document objects (IApplication, IMxApplication,
// IMxDocument): one document with one map, whose command bars know only ArcMap's select tool.
using System;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;

namespace ArcMapStandIn
{
    public class Application : IApplication, IMxApplication
    {
        private ICommandItem currentTool;

        public Application()
        {
            Document = new Document();
        }

        /// <summary>Raised whenever CurrentTool is set.</summary>
        public event EventHandler CurrentToolChanged;

        public Document Document { get; private set; }

        IDocument IApplication.Document
        {
            get { return Document; }
        }

        public ICommandItem CurrentTool
        {
            get { return currentTool; }
            set
            {
                currentTool = value;
                if (CurrentToolChanged != null)
                    CurrentToolChanged(this, EventArgs.Empty);
            }
        }
    }

    public class Document : IMxDocument, IDocument, ICommandBars
    {
        public const string SelectToolProgID = "esriArcMapUI.SelectTool";

        private class CommandItem : ICommandItem
        {
            public string Name { get; set; }
        }

        private readonly CommandItem selectTool = new CommandItem { Name = "Select Features" };

        public Document()
        {
            FocusMap = new MapClass();
        }

        public MapClass FocusMap { get; private set; }

        IMap IMxDocument.FocusMap
        {
            get { return FocusMap; }
        }

        /// <summary>
        /// Always the focus map, as in ArcMap's data view; in layout view ArcMap returns the page
        /// layout here instead.
        /// </summary>
        public IActiveView ActiveView
        {
            get { return FocusMap; }
        }

        public IActiveView ActivatedView
        {
            get { return FocusMap; }
        }

        public ICommandBars CommandBars
        {
            get { return this; }
        }

        public void UpdateContents()
        {
            FocusMap.Refresh();
        }

        /// <summary>The select tool for a UID whose value is its ProgID; null for anything else.</summary>
        public ICommandItem Find(object identifier, bool noRecurse, bool noCreate)
        {
            UID uid = identifier as UID;
            if (uid != null && SelectToolProgID.Equals(uid.Value as string))
                return selectTool;
            return null;
        }
    }
}
