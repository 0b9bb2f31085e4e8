// Stand-in for ArcMap.exe's start-up: loads the add-in in the folder given as the first argument
// and shows the main window.
using System;

namespace ArcMapStandIn
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: mono ArcMap.exe ADDIN_FOLDER");
                return 1;
            }
            System.Windows.Forms.Application.EnableVisualStyles();
            // An exception escaping an add-in form's own handler is reported, as ArcMap does, and the session goes on.
            System.Windows.Forms.Application.ThreadException += (s, e) => System.Windows.Forms.MessageBox.Show(
                e.Exception.ToString(), "ArcMap", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            System.Windows.Forms.Application.Run(CreateHost(args[0]));
            return 0;
        }

        /// <summary>Loads the add-in into a new application and builds the main window, without showing it.</summary>
        public static MainForm CreateHost(string addInFolder)
        {
            Application application = new Application();
            AddInLoader loader = AddInLoader.Load(addInFolder, application);
            return new MainForm(application, loader);
        }
    }
}
