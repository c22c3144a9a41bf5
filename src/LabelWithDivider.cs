using System.Drawing;

namespace System.Windows.Forms
{
	/// <summary>
	/// A label with a line drawn from Gap pixels after its text to its right edge.
	/// </summary>
	public class LabelWithDivider : Label
	{
		private int m_gap;

		public int Gap
		{
			set
			{
				m_gap = value;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int start = TextRenderer.MeasureText(e.Graphics, Text, Font).Width + m_gap;
			int y = ClientSize.Height / 2;
			if (start < ClientSize.Width)
			{
				e.Graphics.DrawLine(SystemPens.ControlDark, start, y, ClientSize.Width, y);
			}
		}
	}
}
