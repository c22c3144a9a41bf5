/*
 * Hosts a track bar supplied from outside, removes its ticks and places it so it overhangs the
 * host's edges. Every mouse release on the bar is reported as SelectionCancelled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;


namespace VALVOBEX.QuickReport.Controls
{
	class ThumbnailSizeControl : Control
	{
		public event EventHandler SelectionCancelled;

		TrackBar m_trackBar;

		public ThumbnailSizeControl() : base()
		{
			SetStyle(ControlStyles.ResizeRedraw, true);

			this.Size = new Size(119, 30);
		}

		public void SetTrackBar(TrackBar tb)
		{
			m_trackBar = tb;
			m_trackBar.TickStyle = TickStyle.None;
			// The width is read from the host at this call, so resizing the host later doesn't
			// widen the bar.
			m_trackBar.Size = new Size(Size.Width + 2, 35);
			m_trackBar.Location = new Point(-1, -2);
			this.Controls.Add(m_trackBar);

			m_trackBar.MouseUp += new MouseEventHandler(m_trackBar_MouseUp);
		}

		private void m_trackBar_MouseUp(object sender, MouseEventArgs e)
		{
			OnSelectionCancelled(new EventArgs());
		}

		protected virtual void OnSelectionCancelled(EventArgs e)
		{
			if (SelectionCancelled != null)
			{
				SelectionCancelled(this, e);
			}
		}
	}
}
