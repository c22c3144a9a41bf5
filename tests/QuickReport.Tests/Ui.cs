using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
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
            if (Directory.Exists(Home))
            {
                Directory.Delete(Home, true);
            }
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Home, "registry"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Home, "data"));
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
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            s_invoker = invoker;
        }

        public static string AppData
        {
            get { return Path.Combine(Home, "config", "VALVOBEX Systems", "QuickReport"); }
        }

        /// <summary>Runs action on the UI thread and passes on what it throws.</summary>
        public static void Run(Action action)
        {
            Exception error = null;
            s_invoker.Invoke((MethodInvoker)delegate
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
        /// Answers the next modal dialogs, in order, by clicking the button with each text;
        /// the caption and label texts of each dialog answered are kept in Answered.
        /// </summary>
        public static void Answer(params string[] buttons)
        {
            Queue<string> queue = new Queue<string>(buttons);
            List<Form> seen = new List<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (!form.Modal || !form.Visible || seen.Contains(form))
                    {
                        continue;
                    }
                    seen.Add(form);
                    Answered.Add(form.Text + "\n" + Texts(form));
                    Button button = Find(form, queue.Dequeue());
                    button.PerformClick();
                    if (queue.Count == 0)
                    {
                        timer.Dispose();
                    }
                    return;
                }
            };
            timer.Start();
        }

        public static readonly List<string> Answered = new List<string>();

        private static string Texts(Control control)
        {
            string text = control is Label || control is TextBox ? control.Text + "\n" : string.Empty;
            foreach (Control child in control.Controls)
            {
                text += Texts(child);
            }
            return text;
        }

        private static Button Find(Control control, string text)
        {
            foreach (Control child in control.Controls)
            {
                Button button = child as Button;
                if (button != null && button.Text.Replace("&", "") == text)
                {
                    return button;
                }
                button = Find(child, text);
                if (button != null)
                {
                    return button;
                }
            }
            return null;
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Home, "images-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
