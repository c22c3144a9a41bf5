// Stand-in for MessageBoxEx of the ValvobexBSWObjects library: a small working replacement
// holding only the members QuickReport calls. It shows a MessageBox whose buttons carry the
// text of the string resources handed to it.
using System;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace ValvobexBSWObjects
{
    public class MessageBoxEx
    {
        private static ResourceManager s_resources;
        private static CultureInfo s_culture;

        public static void LoadResourceStrings(ResourceManager rm, CultureInfo culture)
        {
            s_resources = rm;
            s_culture = culture;
        }

        public static DialogResult Show(string text)
        {
            return Show(text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(text, caption, buttons, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (Form form = new Form())
            {
                form.Text = caption;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                FlowLayoutPanel layout = new FlowLayoutPanel();
                layout.FlowDirection = FlowDirection.TopDown;
                layout.AutoSize = true;
                layout.Padding = new Padding(10);
                Label label = new Label();
                label.Text = text;
                label.AutoSize = true;
                label.MaximumSize = new Size(450, 0);
                label.Margin = new Padding(0, 0, 0, 12);
                layout.Controls.Add(label);
                FlowLayoutPanel buttonRow = new FlowLayoutPanel();
                buttonRow.AutoSize = true;
                foreach (DialogResult result in Results(buttons))
                {
                    Button button = new Button();
                    button.Text = ButtonText(result);
                    button.DialogResult = result;
                    buttonRow.Controls.Add(button);
                    if (form.AcceptButton == null)
                    {
                        form.AcceptButton = button;
                    }
                    if (result == DialogResult.Cancel || result == DialogResult.No || buttons == MessageBoxButtons.OK)
                    {
                        form.CancelButton = button;
                    }
                }
                layout.Controls.Add(buttonRow);
                form.Controls.Add(layout);
                return form.ShowDialog();
            }
        }

        private static DialogResult[] Results(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                default: return new[] { DialogResult.OK };
            }
        }

        /// <summary>The BUTTON_&lt;RESULT&gt; string of the resources, or the plain name where there is none.</summary>
        private static string ButtonText(DialogResult result)
        {
            string text = null;
            try
            {
                if (s_resources != null)
                {
                    text = s_resources.GetString("BUTTON_" + result.ToString().ToUpperInvariant(), s_culture);
                }
            }
            catch (Exception)
            {
            }
            return string.IsNullOrEmpty(text) ? result.ToString() : text;
        }
    }
}
