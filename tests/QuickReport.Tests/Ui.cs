using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LogicNP.FileViewControl;
using LogicNP.FolderViewControl;
using Microsoft.Win32;
using VALVOBEX.QuickReport;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuickReport.Tests
{
    /// <summary>
    /// Runs test code on one UI thread with a message loop, in a private registry, settings and
    /// application-data folder, with QuickReport registered in the test output folder.
    /// </summary>
    public static class Ui
    {
        public static readonly string Home = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test-home");
        private static readonly Control s_invoker;

        static Ui()
        {
            // Mono's Directory.Delete can't remove the camera stand-in's "Z:\" that a test left there.
            Sh(AppDomain.CurrentDomain.BaseDirectory, "rm -rf test-home");
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Home, "registry"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Home, "data"));
            Environment.SetEnvironmentVariable("QUICKREPORT_STANDIN_LOG", StandInLog);
            // The stand-ins of the outside programs the program starts (stubs/programs).
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "QuickReport.sln")))
            {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            Environment.SetEnvironmentVariable("PATH", Path.Combine(root, "stubs", "programs") + ":" + Environment.GetEnvironmentVariable("PATH"));
            string output = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
            RegistryKey app = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\VALVOBEX Systems\ThermaCAM QuickReport");
            app.SetValue("InstallDir", output);
            app.SetValue("DefaultPaletteDir", output + "Palettes");
            ManualResetEvent ready = new ManualResetEvent(false);
            Control invoker = null;
            Thread thread = new Thread(() =>
            {
                invoker = new Control();
                invoker.CreateControl();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 100;
                timer.Tick += AnswerDialogs;
                timer.Start();
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            s_invoker = invoker;
        }

        /// <summary>What the stand-ins of outside programs were started with.</summary>
        public static string StandInLog
        {
            get { return Path.Combine(Home, "standins.log"); }
        }

        public static string AppData
        {
            get { return Path.Combine(Home, "config", "VALVOBEX Systems", "QuickReport"); }
        }

        /// <summary>Runs action on the UI thread and passes on what it throws.</summary>
        public static void Run(Action action)
        {
            Exception error = null;
            IAsyncResult done = s_invoker.BeginInvoke((MethodInvoker)delegate
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            if (!done.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(60)))
            {
                throw new TimeoutException("The UI thread is still busy after a minute: " + string.Join(" / ", Answered.ToArray()));
            }
            if (error != null)
            {
                throw new TargetInvocationException(error.Message, error);
            }
        }

        /// <summary>Lets the UI thread handle its messages for a while.</summary>
        public static void Pump(int milliseconds = 300)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Answers the next modal dialogs, in order: a text clicks the button with that text, an
        /// Action&lt;Form&gt; does what it says. The caption and label texts of each dialog are kept
        /// in Answered; a dialog that comes when no answer is left is closed and noted as such.
        /// </summary>
        public static void Answer(params object[] steps)
        {
            foreach (object step in steps)
            {
                s_steps.Enqueue(step);
            }
        }

        public static readonly List<string> Answered = new List<string>();
        private static readonly Queue<object> s_steps = new Queue<object>();
        private static readonly List<Form> s_seen = new List<Form>();

        private static void AnswerDialogs(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms)
            {
                if (!form.Modal || !form.Visible || s_seen.Contains(form))
                {
                    continue;
                }
                s_seen.Add(form);
                if (s_steps.Count == 0)
                {
                    Answered.Add("unexpected: " + form.Text + "\n" + Texts(form));
                    form.Close();
                    return;
                }
                Answered.Add(form.Text + "\n" + Texts(form));
                object step = s_steps.Dequeue();
                Action<Form> action = step as Action<Form> ?? (dialog => Click(dialog, (string)step));
                // Run after this tick: Mono does not tick a timer again while its handler runs,
                // and the answer may open a dialog of its own.
                form.BeginInvoke((MethodInvoker)delegate
                {
                    try
                    {
                        action(form);
                    }
                    catch (Exception error)
                    {
                        Answered.Add("failed: " + error);
                        form.Close();
                    }
                });
                return;
            }
        }

        /// <summary>Clicks the button with the given text inside control.</summary>
        public static void Click(Control control, string text)
        {
            Find<Button>(control, b => b.Text.Replace("&", "") == text).PerformClick();
        }

        public static T Find<T>(Control control, Predicate<T> match) where T : Control
        {
            foreach (Control child in control.Controls)
            {
                T found = child as T;
                if (found == null || !match(found))
                {
                    found = Find(child, match);
                }
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static string Texts(Control control)
        {
            string text = control is Label || control is TextBox ? control.Text + "\n" : string.Empty;
            foreach (Control child in control.Controls)
            {
                text += Texts(child);
            }
            return text;
        }

        /// <summary>Shows the main window on the given folder, runs the test on the UI thread, then closes the window.</summary>
        public static void WithForm(string folder, Action<FormMain, FileView> test)
        {
            Run(() =>
            {
                // Answers a test left unused would otherwise go to the dialogs of the next.
                s_steps.Clear();
                FormMain form = new FormMain();
                form.Show();
                Pump();
                Field<FolderView>(form, "m_folderView").SelectNode(folder, null, true);
                FileView files = Field<FileView>(form, "m_fileView");
                try
                {
                    test(form, files);
                }
                finally
                {
                    form.Close();
                }
            });
        }

        /// <summary>The texts of the rows of the measurement panel, columns ended by '|', rows by a new line.</summary>
        public static string Measurements(FormMain form)
        {
            ListView list = Field<ListView>(Field<VALVOBEX.QuickReport.Controls.MeasurementPanel>(form, "m_measurementPanel"), "m_measListView");
            string text = string.Empty;
            foreach (ListViewItem item in list.Items)
            {
                foreach (ListViewItem.ListViewSubItem sub in item.SubItems)
                {
                    text += sub.Text + "|";
                }
                text += "\n";
            }
            return text;
        }

        /// <summary>Clicks the main window's item of that field name.</summary>
        public static void Menu(FormMain form, string item)
        {
            Field<ToolStripItem>(form, item).PerformClick();
            Pump();
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>Runs a shell command line in folder.</summary>
        public static void Sh(string folder, string command)
        {
            ProcessStartInfo start = new ProcessStartInfo("sh", "-c \"" + command + "\"") { WorkingDirectory = folder, UseShellExecute = false };
            Process.Start(start).WaitForExit();
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Home, "images-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
