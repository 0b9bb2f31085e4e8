// Stand-in for ArcMap's add-in loading: reads the manifest (Config.esriaddinx) of an add-in folder,
// loads its library, initializes the start-up object with the application and creates the toolbar
// items in toolbar order.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Framework;

namespace ArcMapStandIn
{
    /// <summary>A button or combo box of the add-in, created from its manifest entry.</summary>
    public class AddInCommand
    {
        internal AddInCommand(string id, string className, string caption, object instance)
        {
            Id = id;
            ClassName = className;
            Caption = caption;
            Instance = instance;
        }

        public string Id { get; private set; }
        public string ClassName { get; private set; }
        public string Caption { get; private set; }
        public object Instance { get; private set; }

        /// <summary>The instance as a button, or null for a combo box.</summary>
        public Button Button
        {
            get { return Instance as Button; }
        }

        /// <summary>The instance as a combo box, or null for a button.</summary>
        public ComboBox ComboBox
        {
            get { return Instance as ComboBox; }
        }

        public void Click()
        {
            Button.HostClick();
        }

        public void Update()
        {
            if (Button != null)
                Button.HostUpdate();
            else
                ComboBox.HostUpdate();
        }

        public void SelChange(int cookie)
        {
            ComboBox.HostSelChange(cookie);
        }
    }

    public class AddInLoader
    {
        private static readonly XNamespace Ns = "http://schemas.esri.com/Desktop/AddIns";

        private AddInLoader()
        {
        }

        public Assembly Library { get; private set; }
        public AddInEntryPoint StartupObject { get; private set; }
        public string ToolbarCaption { get; private set; }

        /// <summary>The toolbar's buttons and combo boxes, in toolbar order.</summary>
        public IList<AddInCommand> Commands { get; private set; }

        public static AddInLoader Load(string folder, IApplication application)
        {
            XElement addIn = XDocument.Load(Path.Combine(folder, "Config.esriaddinx")).Root.Element(Ns + "AddIn");
            string nameSpace = (string)addIn.Attribute("namespace");
            XElement arcMap = addIn.Element(Ns + "ArcMap");
            Dictionary<string, XElement> entries = arcMap.Element(Ns + "Commands").Elements().ToDictionary(e => (string)e.Attribute("id"));
            List<XElement> toolbars = arcMap.Element(Ns + "Toolbars").Elements(Ns + "Toolbar").ToList();

            AddInLoader loader = new AddInLoader();
            loader.Library = Assembly.LoadFrom(Path.Combine(folder, (string)addIn.Attribute("library")));
            Type startup = loader.Library.GetTypes().First(t => t.IsDefined(typeof(StartupObjectAttribute), false));
            loader.StartupObject = (AddInEntryPoint)Activator.CreateInstance(startup);
            loader.StartupObject.HostInitialize(application);
            loader.ToolbarCaption = (string)toolbars[0].Attribute("caption");
            loader.Commands = new List<AddInCommand>();
            foreach (XElement item in toolbars.SelectMany(t => t.Element(Ns + "Items").Elements()))
            {
                XElement entry = entries[(string)item.Attribute("refID")];
                string className = (string)entry.Attribute("class");
                object instance = Activator.CreateInstance(loader.Library.GetType(nameSpace + "." + className, true));
                loader.Commands.Add(new AddInCommand((string)entry.Attribute("id"), className, (string)entry.Attribute("caption"), instance));
            }
            return loader;
        }

        /// <summary>The command with this caption or class name.</summary>
        public AddInCommand Find(string captionOrClass)
        {
            AddInCommand command = Commands.FirstOrDefault(c => c.Caption == captionOrClass || c.ClassName == captionOrClass);
            if (command == null)
                throw new ArgumentException("The add-in has no command " + captionOrClass);
            return command;
        }
    }
}
