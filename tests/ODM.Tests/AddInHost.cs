using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MainForm = ArcMapStandIn.MainForm;
using ESRI.ArcGIS.Carto;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ODM.Tests
{
    /// <summary>
    /// The ArcMap stand-in with the add-in loaded from the test output folder, as the start command
    /// runs it, on drive C: (WINPATH_C) holding a fresh copy of the example data for each test.
    /// All of it runs on one UI thread; Click answers the dialogs that a toolbar item opens, in order.
    /// </summary>
    public static class AddInHost
    {
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private static MainForm window;

        static AddInHost()
        {
            Thread ui = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); });
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
        }

        public static string Drive { get { return Environment.GetEnvironmentVariable("WINPATH_C"); } }
        public static string Area { get { return Drive + "/magfire/Demo"; } }
        public static string Input { get { return Area + "/input"; } }
        /// <summary>The input folder as the add-in names it.</summary>
        public const string InputC = "C:\\magfire\\Demo\\input";
        public static MainForm Window { get { return window; } }
        public static MapClass Map { get { return window.Host.Document.FocusMap; } }

        /// <summary>
        /// Runs a test body on the UI thread with the host started and the drive reset; a culture
        /// that the body sets lasts until it ends.
        /// </summary>
        public static void Run(Action body)
        {
            Exception failure = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                    try
                    {
                        Reset();
                        body();
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                    }
                    Thread.CurrentThread.CurrentCulture = culture;
                    done.Set();
                });
                done.Wait();
            }
            if (failure != null)
                throw new Exception(failure.Message, failure);
        }

        private static void Reset()
        {
            Assert.False(string.IsNullOrEmpty(Drive), "WINPATH_C must name the tests' drive C: folder");
            string addIn = Path.GetDirectoryName(typeof(AddInHost).Assembly.Location);
            if (window == null)
            {
                window = ArcMapStandIn.Program.CreateHost(addIn);
                window.Show();
            }
            string magfire = Drive + "/magfire";
            if (Directory.Exists(magfire))
                Directory.Delete(magfire, true);
            Copy(Path.Combine(Repository(), "example", "magfire"), magfire);
            Directory.CreateDirectory(magfire + "/main");
            Directory.CreateDirectory(magfire + "/temp");
            File.Delete(Path.Combine(addIn, "ODM_Code.dll.config"));
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != window).ToList())
                f.Close();
            Map.ClearLayers();
        }

        public static string Repository()
        {
            string dir = Path.GetDirectoryName(typeof(AddInHost).Assembly.Location);
            while (!Directory.Exists(Path.Combine(dir, "example")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        /// <summary>Chooses the analysis area and alternative as the toolbar would store them.</summary>
        public static void Choose(string alternative)
        {
            ConfigSettings.WriteSetting("analysisArea", "Demo");
            ConfigSettings.WriteSetting("initialised", "true");
            ConfigSettings.WriteSetting("PeriodCount", "2");
            ConfigSettings.WriteSetting("currentAlternative", alternative);
        }

        /// <summary>
        /// Clicks the toolbar item and answers each modal dialog it opens with the next answer.
        /// Returns the message boxes shown, as "caption: text".
        /// </summary>
        public static List<string> Click(string caption, params Action<Form>[] answers)
        {
            return Answer(() => window.ClickCommand(caption), answers);
        }

        public static List<string> Answer(Action action, params Action<Form>[] answers)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            List<string> messages = new List<string>(), unexpected = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !seen.Contains(f));
                if (dialog == null)
                    return;
                seen.Add(dialog);
                string text = MessageText(dialog);
                if (text != null)
                    messages.Add(dialog.Text + ": " + text);
                if (queue.Count == 0)
                {
                    unexpected.Add(dialog.Text + ": " + text);
                    dialog.DialogResult = DialogResult.Cancel;
                    return;
                }
                // Posted, not run here: Mono fires no tick while one is running, and an answer
                // may open a nested dialog that needs the next tick.
                Action<Form> answer = queue.Dequeue();
                dialog.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        answer(dialog);
                    }
                    catch (Exception ex)
                    {
                        unexpected.Add(ex.ToString());
                        dialog.Close();
                    }
                }));
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            Assert.Empty(unexpected);
            Assert.Empty(queue);
            return messages;
        }

        /// <summary>The text of a message box, or null for any other form.</summary>
        private static string MessageText(Form form)
        {
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return text == null ? null : (string)text.GetValue(form);
        }

        public static readonly Action<Form> Ok = f => f.DialogResult = DialogResult.OK;
        public static readonly Action<Form> Yes = f => f.DialogResult = DialogResult.Yes;
        public static readonly Action<Form> No = f => f.DialogResult = DialogResult.No;

        public static T Find<T>(Form form, string name) where T : Control
        {
            Control[] found = form.Controls.Find(name, true);
            Assert.True(found.Length == 1, form.Text + ": " + MessageText(form) + " has no control " + name);
            return (T)found[0];
        }

        public static void Pick(Form form, string name, object item)
        {
            Control control = Find<Control>(form, name);
            if (control is ListBox)
                ((ListBox)control).SelectedItem = item;
            else
                ((ComboBox)control).SelectedItem = item;
        }

        public static void Type(Form form, string name, string text)
        {
            Find<Control>(form, name).Text = text;
        }

        public static void Press(Form form, string name)
        {
            Find<Button>(form, name).PerformClick();
        }

        /// <summary>A private field of a form, for controls that it builds without a name.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static string Lines(string path)
        {
            return File.ReadAllText(path).Replace("\r\n", "\n");
        }
    }
}
