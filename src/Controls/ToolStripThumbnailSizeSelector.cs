namespace VALVOBEX.QuickReport.Controls
{
	using System;
	using System.Windows.Forms;

	internal class ToolStripThumbnailSizeSelector : ToolStripDropDown
	{
		private ThumbnailSizeControl m_control = new ThumbnailSizeControl();


		public ToolStripThumbnailSizeSelector()
		{
			// A drop-down holds only ToolStrip items, so the control is wrapped in a host item.
			this.Items.Add(new ToolStripControlHost(m_control));
			m_control.SelectionCancelled+=new EventHandler(control_SelectionCancelled);
		}


		public void SetTrackbar(TrackBar tb)
		{
			m_control.SetTrackBar(tb);
		}


		public ThumbnailSizeControl Selector
		{
			get
			{
				return m_control;
			}
		}
		

		private void control_SelectionCancelled(object sender, EventArgs e)
		{
			// CloseCalled tells Closing and Closed handlers that code closed the drop-down, not a
			// click outside it or a key.
			this.Close(ToolStripDropDownCloseReason.CloseCalled);
		}


		protected override void OnOpening(System.ComponentModel.CancelEventArgs e)
		{
			base.OnOpening(e);
			/// This tool strip is added as a drop down to the 
			/// BrowserThumbnails ToolStrip. Set the background color to make it 
			/// look like it belongs to the ToolStrip. 
			ToolStripProfessionalRenderer tspr = this.Renderer as ToolStripProfessionalRenderer;
			// With any other renderer the control keeps its own background color.
			if (tspr != null)
			{
				m_control.BackColor = tspr.ColorTable.ToolStripDropDownBackground;
			}
		}


		protected override void OnOpened(EventArgs e)
		{
			base.OnOpened(e);
			/// Set focus so the control can immediatly use the arrow 
			/// keys and receive mouse over events.
			m_control.Focus();
		}
	}
}
