using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ArcMapUI;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ESRI.ArcGIS.Carto;
using System;
using System.Windows.Forms;
namespace ODM_AddIn
{
    /// <summary>
    /// ArcMap Application class
    /// </summary>
    static class ThisAddIn
    {
        internal static string Name
        {
            get { return "ODM_AddIn"; }
        }
       
        internal static string AddInID
        {
            get { return "{ec104243-f7cb-4186-b202-8c0b1a13cd53}"; }
        }

        internal static string Company
        {
            get { return "BELREVIA"; }
        }

        internal static string Version
        {
            get { return "3.8.4"; }
        }

        internal static string Description
        {
            get { return "ArcMap AddIn for the OptFuels Heuristic Solver and OptFuels Scenarios programs"; }
        }

        internal static string Author
        {
            get { return "Sam Rivera and Alex Moreno"; }
        }

        internal static string Date
        {
            get { return "5/22/2014"; }
        }
        /// <summary>
        /// Converts a string to a UID object.
        /// </summary>
        /// <param name="id">The string ID to convert.</param>
        /// <returns>A UID object.</returns>
        /// 
        internal static UID ToUID(this string id)
        {
            UID uid = new UIDClass();
            uid.Value = id;
            return uid;
        }

        internal class IDs
        {
            /// <summary>
            /// Each ID is the add-in prefix joined to the class name, one entry per toolbar class.
            /// </summary>
            internal static string SetDecisionVariablesButton { get { return "BELREVIA_ODM_AddIn_SetDecisionVariablesButton"; } }
            internal static string LaunchScenarioButton { get { return "BELREVIA_ODM_AddIn_LaunchScenarioButton"; } }
            internal static string AddOptFuelsDataButton { get { return "BELREVIA_ODM_AddIn_AddOptFuelsDataButton"; } }
            internal static string ComparisonButton { get { return "BELREVIA_ODM_AddIn_ComparisonButton"; } }
            internal static string WriteGoogleEarthButton { get { return "BELREVIA_ODM_AddIn_WriteGoogleEarthButton"; } }
            internal static string SedByArrivalButton { get { return "BELREVIA_ODM_AddIn_SedByArrivalButton"; } }
            internal static string HelpButton { get { return "BELREVIA_ODM_AddIn_HelpButton"; } }
            internal static string SelectAnalysisAreaButton { get { return "BELREVIA_ODM_AddIn_SelectAnalysisAreaButton"; } }
            internal static string ScenarioReportButton { get { return "BELREVIA_ODM_AddIn_ScenarioReportButton"; } }
            internal static string SaveButton { get { return "BELREVIA_ODM_AddIn_SaveButton"; } }
            internal static string dbgAnalysisOutlineButton { get { return "BELREVIA_ODM_AddIn_dbgAnalysisOutlineButton"; } }
            internal static string CreateBaselayersButton { get { return "BELREVIA_ODM_AddIn_CreateBaselayersButton"; } }
            internal static string AlternativeSetupButton { get { return "BELREVIA_ODM_AddIn_AlternativeSetupButton"; } }
            internal static string FlammapButton { get { return "BELREVIA_ODM_AddIn_FlammapButton"; } }
            internal static string ConstraintsButton { get { return "BELREVIA_ODM_AddIn_ConstraintsButton"; } }

            internal static string AsciiDump { get { return "BELREVIA_ODM_AddIn_AsciiDump"; } }

  
        }
    }

    /// <summary>
    /// Returns active MxDocument, Application, and/or DockableWindowManager.
    /// </summary>
    internal static class ArcMap
    {

        private static IApplication s_app = null;
        
       
        
        public static ESRI.ArcGIS.Framework.IApplication Application
        {
            get
            {
                // The hook is looked up once and cached; later reads reuse it even if GetHook
                // would now return something else.
                if (s_app == null)
                    s_app = Internal.AddInStartupObject.GetHook<IMxApplication>() as IApplication;
                return s_app;
            }
        }
        
        
        public static ESRI.ArcGIS.ArcMapUI.IMxDocument Document
        {
            // Returns null rather than throwing when no application hook is available.
            get { return (Application != null) ? Application.Document as IMxDocument : null; }
        }
        public static ESRI.ArcGIS.ArcMapUI.IMxApplication ThisApplication
        {
            get { return Application as IMxApplication; }
        }
        public static ESRI.ArcGIS.Framework.IDockableWindowManager DockableWindowManager
        {
            get { return Application as IDockableWindowManager; }
        }


        static IDocumentEvents_Event s_docEvent;
        public static IDocumentEvents_Event Events
        {
            get
            {
                // Re-read on every get, so callers always get the events of the document currently
                // open, not the one at first use.
                s_docEvent = ArcMap.Document as IDocumentEvents_Event;

                return s_docEvent;
            }
        }

    }
}

namespace ODM_AddIn.Internal
{
    [StartupObject()]
    [DebuggerNonUserCode()]
    public sealed class AddInStartupObject : AddInEntryPoint
    {
        // This module manages the behavior of all add-ins in this project. It replaces the 
        // NewDocument event that was in Core.cs in previous versions of the ADF 
        // since there is no global ESRI.ArcGIS.ArcMapUI.IMxDocument, as in previous versions.
        // This module also exposes the ESRI.ArcGIS.Framework.IApplication global variable.

        private static AddInStartupObject _sAddInHostManager;
        private List<object> m_addinHooks;

      
        /// <summary>Required constructor for the AddInEntryPoint class.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public AddInStartupObject()
        {
            //NOTE: Lines below may be invoked several times during ArcMap's startup process.
        }
        /// <summary>Executes when the add-in is first created.</summary>

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode()]
        protected override bool Initialize(object hook)
        {


            // The first Initialize call finds no manager and becomes the singleton; later calls
            // only add their hook to it.
            bool isAddInHostManager = _sAddInHostManager == null;

            //NOTE: Lines like the one below can be invoked several times during ArcMap's startup process. Here we detect which of them is the first time call and set our singleton reference, subsequent calls just register hook in the list.
            if (isAddInHostManager)
            {
                _sAddInHostManager = this;
                m_addinHooks = new List<object>();
                m_addinHooks.Add(hook);
            }
            else if (!_sAddInHostManager.m_addinHooks.Contains(hook))
            {
                _sAddInHostManager.m_addinHooks.Add(hook);
            }

            // Only the first instance reports true; every later instance returns false.
            return isAddInHostManager;
        }



        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode()]
        protected override void Shutdown()
        {
            // After shutdown GetHook returns null, but the cached s_app in ArcMap is not cleared.
            _sAddInHostManager = null;
            m_addinHooks = null;
        }

        //Exposes a static method that allows others to get to specific hooks.
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode()]
        internal static T GetHook<T>() where T : class
        {
            if (_sAddInHostManager != null)
            {
                // Returns the first registered hook of the requested type; hooks are kept in
                // registration order.
                foreach (object o in _sAddInHostManager.m_addinHooks)
                    if (o is T)
                        return o as T;
            }
            // Null when the add-in is not initialized or no hook matches the type.
            return null;

        }

        public static AddInStartupObject GetThis()
        {
            // Null until the first Initialize and again after Shutdown.
            return _sAddInHostManager;
        }

    }
}
