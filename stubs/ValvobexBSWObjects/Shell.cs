// Stand-ins for ShellExecute, Browser, Win32 and WindowMessages of the ValvobexBSWObjects
// library: small working replacements holding only the members QuickReport calls.
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ValvobexBSWObjects
{
    public enum WindowMessages : uint
    {
        WM_KEYDOWN = 0x0100
    }

    /// <summary>Starts Path with Parameters through the shell: a document with the desktop's opener, a program by its name.</summary>
    public class ShellExecute
    {
        public string Path { get; set; }

        public string Parameters { get; set; }

        public void Execute()
        {
            ProcessStartInfo info = System.IO.File.Exists(Path)
                ? new ProcessStartInfo("xdg-open", "\"" + Path + "\"")
                : new ProcessStartInfo(Path, Parameters ?? string.Empty);
            info.UseShellExecute = true;
            Process.Start(info);
        }
    }

    public class Browser
    {
        /// <summary>The command of HKCR\http\shell\open\command up to its closing quote, e.g. "C:\b.exe.</summary>
        public static string getDefaultBrowser()
        {
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"http\shell\open\command"))
            {
                string command = (string)key.GetValue(string.Empty);
                int end = command.IndexOf('"', 1);
                return end > 0 ? command.Substring(0, end) : command;
            }
        }
    }

    public class Win32
    {
        /// <summary>Delivers the message to the window of hWnd in this process, after the current message.</summary>
        public static bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            Control control = Control.FromHandle(hWnd);
            if (control == null)
            {
                return false;
            }
            Message message = Message.Create(hWnd, (int)msg, wParam, lParam);
            control.BeginInvoke((MethodInvoker)delegate { Deliver(control, message); });
            return true;
        }

        /// <summary>Hands the message to the control's own WndProc.</summary>
        public static void Deliver(Control control, Message message)
        {
            MethodInfo wndProc = control.GetType().GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic,
                null, new[] { typeof(Message).MakeByRefType() }, null);
            wndProc.Invoke(control, new object[] { message });
        }
    }
}
