// Stand-in for the camera maker's IR viewer ActiveX control (IRViewerLib, AxIRViewerLib): a plain
// stand-in. AxIRViewer is a Control (an AxHost cannot be shown under Mono) that holds one
// IRSDKLib.IRSDKClass from construction on, draws it, and places measurements with the mouse.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IRSDKLib;

namespace IRViewerLib
{
    public enum ToolbarItems
    {
        ID_DRAW_SELECT,
        ID_DRAW_SPOT,
        ID_DRAW_FLYINGSPOT,
        ID_DRAW_BOXAREA,
        ID_DRAW_LINE,
        ID_DRAW_ISOABOVE,
        ID_DRAW_ISOBELOW,
        ID_DRAW_ISOINTERVAL
    }
}

namespace AxIRViewerLib
{
    using IRViewerLib;

    public class _IIRViewerEvents_MeasurementAddedEvent
    {
    }

    public class _IIRViewerEvents_MeasurementUpdatedEvent
    {
    }

    public delegate void _IIRViewerEvents_MeasurementAddedEventHandler(object sender, _IIRViewerEvents_MeasurementAddedEvent e);
    public delegate void _IIRViewerEvents_MeasurementUpdatedEventHandler(object sender, _IIRViewerEvents_MeasurementUpdatedEvent e);

    public class AxIRViewer : Control, ISupportInitialize
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int VK_DELETE = 46;

        private readonly IRSDKClass m_sdk = new IRSDKClass();
        private ToolbarItems m_tool = ToolbarItems.ID_DRAW_SELECT;
        private IRSDKClass.Meas m_selected, m_drawing, m_flyingSpot;
        private Point m_dragFrom;
        private bool m_moved;

        public AxIRViewer()
        {
            DoubleBuffered = true;
            BackColor = Color.Black;
            // A change of the picture or its temperatures, on any thread, is drawn and told on this one.
            m_sdk.Changed += delegate
            {
                if (IsHandleCreated)
                {
                    BeginInvoke((MethodInvoker)delegate
                    {
                        Invalidate();
                        if (ImageUpdated != null)
                        {
                            ImageUpdated(this, EventArgs.Empty);
                        }
                    });
                }
            };
        }

        public event _IIRViewerEvents_MeasurementAddedEventHandler MeasurementAdded;
        public event _IIRViewerEvents_MeasurementUpdatedEventHandler MeasurementUpdated;
        public event EventHandler ImageUpdated;
        public event EventHandler LSUpdated;

        /// <summary>Persisted ActiveX state of the designer; nothing to restore here.</summary>
        public AxHost.State OcxState { get; set; }

        public object IRSDK
        {
            get { return m_sdk; }
        }

        public void BeginInit()
        {
        }

        /// <summary>
        /// Empty in this stub. In AxHost, EndInit creates the ActiveX control once the control has
        /// a parent.
        /// </summary>
        public void EndInit()
        {
        }

        public void OpenIRImage(string fileName)
        {
            m_sdk.Open(fileName);
            m_selected = m_flyingSpot = null;
        }

        public void SaveIRImage(string fileName)
        {
            m_sdk.Save(fileName, 0);
        }

        /// <summary>Chooses the mouse tool; the isotherm tools add their isotherm at once.</summary>
        public void SetDrawTool(ToolbarItems tool)
        {
            m_tool = tool;
            if (tool != ToolbarItems.ID_DRAW_FLYINGSPOT && m_flyingSpot != null)
            {
                m_sdk.Measurements.Remove(m_flyingSpot);
                m_flyingSpot = null;
                RaiseUpdated();
            }
            IsothermTypes iso = tool == ToolbarItems.ID_DRAW_ISOABOVE ? IsothermTypes.IsothermAbove :
                tool == ToolbarItems.ID_DRAW_ISOBELOW ? IsothermTypes.IsothermBelow :
                tool == ToolbarItems.ID_DRAW_ISOINTERVAL ? IsothermTypes.IsothermInterval : IsothermTypes.IsothermTypeNone;
            if (iso != IsothermTypes.IsothermTypeNone)
            {
                m_sdk.AddIsotherm(iso);
                RaiseAdded();
            }
            Invalidate();
        }

        /// <summary>A small dialog that turns fusion with the visual photo on or off and sets its blend.</summary>
        public void OpenImageFusionDlg()
        {
            using (Form dialog = new Form())
            {
                dialog.Text = "Image fusion";
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.ClientSize = new Size(280, 120);
                CheckBox enable = new CheckBox { Text = "Show visual photo", Checked = true, Location = new Point(10, 10), Width = 260 };
                TrackBar blend = new TrackBar { Minimum = 0, Maximum = 100, TickFrequency = 10, Location = new Point(10, 40), Width = 260 };
                blend.Value = (int)(m_sdk.FusionBlend * 100);
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(110, 88) };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(195, 88) };
                dialog.Controls.AddRange(new Control[] { enable, blend, ok, cancel });
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    m_sdk.SetFusion(enable.Checked, blend.Value / 100f);
                    if (LSUpdated != null)
                    {
                        LSUpdated(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>Where the picture stands: fitted to the control, times the zoom factor, centred.</summary>
        private Rectangle PictureBounds
        {
            get
            {
                float fit = Math.Min((float)ClientSize.Width / m_sdk.Width, (float)ClientSize.Height / m_sdk.Height) * m_sdk.ZoomFactor;
                int w = (int)(m_sdk.Width * fit), h = (int)(m_sdk.Height * fit);
                return new Rectangle((ClientSize.Width - w) / 2, (ClientSize.Height - h) / 2, w, h);
            }
        }

        private Point ToImage(Point p)
        {
            Rectangle r = PictureBounds;
            int x = (int)((p.X - r.X) * (float)m_sdk.Width / Math.Max(r.Width, 1));
            int y = (int)((p.Y - r.Y) * (float)m_sdk.Height / Math.Max(r.Height, 1));
            return new Point(Math.Max(0, Math.Min(m_sdk.Width - 1, x)), Math.Max(0, Math.Min(m_sdk.Height - 1, y)));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_sdk.Loaded)
            {
                m_sdk.Draw(e.Graphics, PictureBounds, 0, m_selected == null ? 0 : m_selected.Id);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!m_sdk.Loaded || e.Button != MouseButtons.Left)
            {
                return;
            }
            Point p = ToImage(e.Location);
            m_dragFrom = p;
            m_moved = false;
            switch (m_tool)
            {
                case ToolbarItems.ID_DRAW_SELECT:
                    m_selected = HitTest(p);
                    break;
                case ToolbarItems.ID_DRAW_SPOT:
                    m_sdk.AddMeasurement(0, p, p, null);
                    RaiseAdded();
                    break;
                case ToolbarItems.ID_DRAW_BOXAREA:
                    m_drawing = m_sdk.AddMeasurement(1, p, p, null);
                    break;
                case ToolbarItems.ID_DRAW_LINE:
                    m_drawing = m_sdk.AddMeasurement(2, p, p, null);
                    break;
            }
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!m_sdk.Loaded)
            {
                return;
            }
            Point p = ToImage(e.Location);
            if (m_tool == ToolbarItems.ID_DRAW_FLYINGSPOT)
            {
                if (m_flyingSpot == null)
                {
                    m_flyingSpot = m_sdk.AddMeasurement(0, p, p, "FSp");
                    RaiseAdded();
                }
                else
                {
                    m_flyingSpot.P1 = m_flyingSpot.P2 = p;
                    RaiseUpdated();
                }
            }
            else if (m_drawing != null && e.Button == MouseButtons.Left)
            {
                m_drawing.P2 = p;
            }
            else if (m_selected != null && e.Button == MouseButtons.Left && p != m_dragFrom)
            {
                Size d = new Size(p.X - m_dragFrom.X, p.Y - m_dragFrom.Y);
                m_selected.P1 += d;
                m_selected.P2 += d;
                m_dragFrom = p;
                m_moved = true;
            }
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (m_drawing != null)
            {
                m_drawing.P2 = ToImage(e.Location);
                m_drawing = null;
                RaiseAdded();
            }
            else if (m_moved)
            {
                m_moved = false;
                RaiseUpdated();
            }
            Invalidate();
        }

        private IRSDKClass.Meas HitTest(Point p)
        {
            float tolerance = 4 * Math.Max(1, (float)m_sdk.Width / Math.Max(PictureBounds.Width, 1));
            foreach (IRSDKClass.Meas m in m_sdk.Measurements)
            {
                Rectangle box = IRSDKClass.Box(m);
                box.Inflate((int)tolerance, (int)tolerance);
                if (m.Kind != 2 ? box.Contains(p) : DistanceToLine(p, m.P1, m.P2) <= tolerance)
                {
                    return m;
                }
            }
            return null;
        }

        private static double DistanceToLine(Point p, Point a, Point b)
        {
            double length2 = Math.Pow(b.X - a.X, 2) + Math.Pow(b.Y - a.Y, 2);
            double t = length2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * (b.X - a.X) + (p.Y - a.Y) * (b.Y - a.Y)) / length2));
            return Math.Sqrt(Math.Pow(p.X - a.X - t * (b.X - a.X), 2) + Math.Pow(p.Y - a.Y - t * (b.Y - a.Y), 2));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelected();
            }
        }

        protected override void WndProc(ref Message m)
        {
            // A Delete key posted by the program (not typed) comes here without a KeyDown event.
            if (m.Msg == WM_KEYDOWN && m.WParam.ToInt64() == VK_DELETE && m.LParam == IntPtr.Zero)
            {
                DeleteSelected();
                return;
            }
            base.WndProc(ref m);
        }

        private void DeleteSelected()
        {
            if (m_selected != null)
            {
                m_sdk.Measurements.Remove(m_selected);
                m_selected = null;
                RaiseUpdated();
                Invalidate();
            }
        }

        private void RaiseAdded()
        {
            if (MeasurementAdded != null)
            {
                MeasurementAdded(this, new _IIRViewerEvents_MeasurementAddedEvent());
            }
        }

        private void RaiseUpdated()
        {
            if (MeasurementUpdated != null)
            {
                MeasurementUpdated(this, new _IIRViewerEvents_MeasurementUpdatedEvent());
            }
        }
    }
}
