// Stand-in for ArcMap's main window: the add-in's toolbar (polled like ArcMap polls it), a host
// toolbar with Add Data..., the table of contents as a layer tree, and a status bar showing the
// current tool. It draws no map.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Geodatabase;

namespace ArcMapStandIn
{
    public class MainForm : Form
    {
        private readonly Timer timer = new Timer { Interval = 500 };
        private bool filling;

        public MainForm(Application host, AddInLoader loader)
        {
            Host = host;
            Loader = loader;
            Text = "ArcMap (stand-in)";
            Size = new Size(1200, 800);

            LayerTree = new TreeView { Dock = DockStyle.Fill, CheckBoxes = true };
            LayerTree.AfterCheck += (s, e) => { if (!filling) ((ILayer)e.Node.Tag).Visible = e.Node.Checked; };
            // Double-clicking a feature layer here opens a Select Features dialog. In ArcMap, a
            // double-click on a layer opens Layer Properties, and features are selected on the map
            // or by attributes.
            LayerTree.NodeMouseDoubleClick += (s, e) => { if (e.Node.Tag is IFeatureLayer) SelectFeatures((IFeatureLayer)e.Node.Tag); };
            Controls.Add(LayerTree);

            AddInToolbar = new ToolStrip { Text = loader.ToolbarCaption, LayoutStyle = ToolStripLayoutStyle.Flow };
            foreach (AddInCommand command in loader.Commands)
            {
                if (command.Button != null)
                {
                    ToolStripButton button = new ToolStripButton(command.Caption) { Tag = command, ToolTipText = command.Caption };
                    button.Click += (s, e) => Run(command, command.Click);
                    AddInToolbar.Items.Add(button);
                }
                else
                {
                    ToolStripComboBox box = new ToolStripComboBox { Tag = command, ToolTipText = command.Caption, DropDownStyle = ComboBoxStyle.DropDownList };
                    box.SelectedIndexChanged += (s, e) => ComboSelected(box);
                    AddInToolbar.Items.Add(box);
                }
            }
            Controls.Add(AddInToolbar);

            HostToolbar = new ToolStrip { Text = "Tools" };
            HostToolbar.Items.Add("Add Data...", null, (s, e) => AddDataClick());
            Controls.Add(HostToolbar);

            ToolLabel = new ToolStripStatusLabel();
            StatusStrip status = new StatusStrip();
            status.Items.Add(ToolLabel);
            Controls.Add(status);

            Host.Document.FocusMap.Changed += MapChanged;
            Host.CurrentToolChanged += ToolChanged;
            FormClosed += (s, e) => loader.StartupObject.HostShutdown();
            timer.Tick += (s, e) => { timer.Stop(); Poll(); timer.Start(); };
            timer.Start();
        }

        public Application Host { get; private set; }
        public AddInLoader Loader { get; private set; }
        public ToolStrip AddInToolbar { get; private set; }
        public ToolStrip HostToolbar { get; private set; }
        public TreeView LayerTree { get; private set; }
        public ToolStripStatusLabel ToolLabel { get; private set; }

        /// <summary>The toolbar item of the command with this caption or class name.</summary>
        public ToolStripItem FindItem(string captionOrClass)
        {
            AddInCommand command = Loader.Find(captionOrClass);
            return AddInToolbar.Items.Cast<ToolStripItem>().First(i => i.Tag == command);
        }

        /// <summary>Clicks the toolbar button of the command with this caption or class name.</summary>
        public void ClickCommand(string captionOrClass)
        {
            FindItem(captionOrClass).PerformClick();
        }

        /// <summary>Calls HostUpdate of every toolbar item and refreshes the combo boxes' lists, as the timer does.</summary>
        public void Poll()
        {
            foreach (ToolStripItem item in AddInToolbar.Items)
            {
                AddInCommand command = (AddInCommand)item.Tag;
                ToolStripComboBox box = item as ToolStripComboBox;
                if (Run(command, command.Update) && box != null)
                {
                    string[] captions = command.ComboBox.Items.Select(i => i.Caption).ToArray();
                    if (!captions.SequenceEqual(box.Items.Cast<string>()))
                    {
                        filling = true;
                        box.Items.Clear();
                        box.Items.AddRange(captions);
                        filling = false;
                    }
                }
            }
        }

        /// <summary>Adds a shapefile as a feature layer, or any other file as a raster layer, to the focus map.</summary>
        public ILayer AddData(string path)
        {
            string file = path.Replace('\\', '/');
            ILayer layer;
            // Only the .shp extension decides the layer kind, and every other file is opened as a
            // raster. ArcMap's Add Data instead chooses the layer kind from the data source
            // itself.
            if (string.Equals(Path.GetExtension(file), ".shp", StringComparison.OrdinalIgnoreCase))
            {
                IFeatureWorkspace workspace = (IFeatureWorkspace)new ShapefileWorkspaceFactoryClass().OpenFromFile(Path.GetDirectoryName(file), 0);
                string name = Path.GetFileNameWithoutExtension(file);
                layer = new FeatureLayerClass { FeatureClass = workspace.OpenFeatureClass(name), Name = name };
            }
            else
            {
                IRasterLayer raster = new RasterLayerClass();
                raster.CreateFromFilePath(path);
                layer = raster;
            }
            Host.Document.FocusMap.AddLayer(layer);
            return layer;
        }

        /// <summary>Shows the Select Features dialog for the layer; OK makes the checked rows its selection.</summary>
        public DialogResult SelectFeatures(IFeatureLayer layer)
        {
            using (SelectFeaturesForm form = new SelectFeaturesForm(layer))
            {
                return form.ShowDialog(this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
                Host.Document.FocusMap.Changed -= MapChanged;
                Host.CurrentToolChanged -= ToolChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>Runs an add-in call; an exception escaping it is reported in a message box, as ArcMap does.</summary>
        private bool Run(AddInCommand command, Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.ToString(), command.Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void ComboSelected(ToolStripComboBox box)
        {
            AddInCommand command = (AddInCommand)box.Tag;
            if (!filling && box.SelectedIndex >= 0)
                Run(command, () => command.SelChange(command.ComboBox.Items[box.SelectedIndex].Cookie));
        }

        private void AddDataClick()
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Title = "Add Data" })
            {
                dialog.Filter = "Shapefiles (*.shp)|*.shp|Rasters (*.txt;*.asc;*.img;*.tif)|*.txt;*.asc;*.img;*.tif|All files (*.*)|*.*";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    AddData(dialog.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, "Add Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void MapChanged(object sender, EventArgs e)
        {
            filling = true;
            LayerTree.BeginUpdate();
            LayerTree.Nodes.Clear();
            IMap map = Host.Document.FocusMap;
            for (int i = 0; i < map.LayerCount; i++)
                AddNode(LayerTree.Nodes, map.get_Layer(i));
            LayerTree.ExpandAll();
            LayerTree.EndUpdate();
            filling = false;
        }

        private static void AddNode(TreeNodeCollection nodes, ILayer layer)
        {
            TreeNode node = nodes.Add(layer.Name);
            node.Tag = layer;
            node.Checked = layer.Visible;
            ICompositeLayer group = layer as ICompositeLayer;
            if (group != null)
                for (int i = 0; i < group.Count; i++)
                    AddNode(node.Nodes, group.get_Layer(i));
        }

        private void ToolChanged(object sender, EventArgs e)
        {
            ToolLabel.Text = Host.CurrentTool == null ? "" : Host.CurrentTool.Name;
        }
    }
}
