using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;

namespace VALVOBEX.QuickReport
{
	/// <summary>
	/// ListView that edits only the second column in place by laying one hidden TextBox over the
	/// cell. Editing starts on F2 or a mouse-up over column 1, and ends on Enter, Escape, focus
	/// loss, scrolling, resizing or a header change.
	/// </summary>
	public class InlineListView : ListView
	{
		#region Public Event Handlers
		// permits the subscription to a value edit event
		public event AfterValueEditEventHandler AfterValueEdit;
		public delegate void AfterValueEditEventHandler(object sender, ValueEditEventArgs e);

		// permits the subscription to a value edit event
		public event BeforeValueEditEventHandler BeforeValueEdit;
		public delegate void BeforeValueEditEventHandler(object sender);
		
		public event CancelValueEditEventHandler CancelValueEdit;
		public delegate void CancelValueEditEventHandler(object sender);
		#endregion

		/// <summary>
		/// The same TextBox serves every edit. Its Visible flag is the only marker of an open edit,
		/// and EndEditing relies on it.
		/// </summary>
		private TextBox editingControl = new TextBox();

		public InlineListView()
		{
			InitializeComponent();

			// provide defaults for these properties
			this.FullRowSelect = true;
			this.View = System.Windows.Forms.View.Details;
			// Reordering stays off because GetSubItemAt and GetSubItemBounds sum widths in Columns
			// order, which matches the screen only while columns keep their places.
			this.AllowColumnReorder = false;

			// add the control that will be used to edit the subitem value
			this.editingControl.Visible = false;
			this.Controls.Add(this.editingControl);
			this.editingControl.Leave += new EventHandler(editControlLeave);
			this.editingControl.KeyDown += new KeyEventHandler(editingControl_KeyDown);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown (e);
			if (e.KeyCode == Keys.F2 && this.SelectedItems.Count > 0)
			{
				// initiate an edit of the selected item (always override the second column)
				ListViewItem item = this.SelectedItems[0];
				this.StartEditing(item, 1);
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		private void InitializeComponent()
		{
			this.components = new Container();
		}
		#endregion

		// identifies a specific subitem based on its coordinates on the screen
		public int GetSubItemAt(int x, int y, out ListViewItem item)
		{
			// Returns -1 when no item is under the point or x lies past the last column. Example:
			// with widths 100 and 150 and the row starting at 0, x = 120 gives column 1.
			item = this.GetItemAt(x, y);
			if (item != null)
			{
				Rectangle rc = item.GetBounds(ItemBoundsPortion.Entire);
				int sx = rc.Left;
				for (int j=0; j<this.Columns.Count; j++)
				{
					ColumnHeader ch = this.Columns[j];
					if (x < sx + ch.Width)
						return ch.Index;
					sx += ch.Width;
				}
			}
			return -1;
		}

		// evaluates the subitem bounds
		public Rectangle GetSubItemBounds(ListViewItem Item, int SubItem)
		{
			Rectangle subItemRect = Rectangle.Empty;
			Rectangle lviBounds = Item.GetBounds(ItemBoundsPortion.Entire);
			int sx = lviBounds.Left;

			// The border width is added so the editor lines up with the cell inside a 3D or single
			// border.
			switch (this.BorderStyle)
			{
				case BorderStyle.Fixed3D:
					sx += SystemInformation.Border3DSize.Width;
					break;
				case BorderStyle.FixedSingle:
					sx += SystemInformation.BorderSize.Width;
					break;
			}
			int ncol;
			for (ncol = 0; ncol<this.Columns.Count; ncol++)
			{
				ColumnHeader ch = this.Columns[ncol];
				if (ch.Index == SubItem)
					break;
				sx += ch.Width;
			}
			subItemRect = new Rectangle(sx, lviBounds.Top, this.Columns[ncol].Width, 
				lviBounds.Height);
			return subItemRect;
		}

		#region Event Handlers
		protected override void WndProc(ref Message msg)
		{
			const int WM_HSCROLL    = 0x0114;
			const int WM_VSCROLL    = 0x0115;
			const int WM_SIZE       = 0x0005;
			const int WM_NOTIFY     = 0x004E;
			
			// Header notification codes count down from HDN_FIRST (-300). Both the ANSI and
			// Unicode item-changing codes are checked, so a column resize cancels the edit either
			// way.
			const int HDN_FIRST     = (0 - 300);
			const int HDN_ITEMCHANGINGA  = (HDN_FIRST - 0);
			const int HDN_ITEMCHANGINGW  = (HDN_FIRST - 20);
			const int HDN_BEGINDRAG      = (HDN_FIRST - 10);

			switch (msg.Msg)
			{
				// Scrolling or resizing moves the cell away from the editor, so the edit is
				// dropped (false), not committed.
				case WM_SIZE:
				case WM_VSCROLL:
				case WM_HSCROLL:
					// stop editing if the control size changes d/t scrolling or resizing
					this.EndEditing(false);
					break;
				case WM_NOTIFY:
					NMHDR nm = (NMHDR)Marshal.PtrToStructure(msg.LParam, typeof(NMHDR));
					if (nm.code == HDN_BEGINDRAG || nm.code == HDN_ITEMCHANGINGA || nm.code == HDN_ITEMCHANGINGW)
						// stop editing if a header drag has begun
						this.EndEditing(false);
					break;
			}
			// Runs after the edit has ended, so the list still scrolls, resizes and redraws
			// normally.
			base.WndProc (ref msg);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);
			// Every mouse-up tries an edit. EditSubitemAt ignores anything outside column 1.
			this.EditSubitemAt(new Point(e.X, e.Y));
		}
		#endregion
		
		#region Edit functions
		// identify the subitem clicked
		private void EditSubitemAt(Point p)
		{
			ListViewItem item;
			int SubItem = this.GetSubItemAt(p.X, p.Y, out item);
			if (SubItem == 1)
			{
				// only allow the second column (SubItem == 1) to be edited
				this.StartEditing(item, SubItem);
			}
		}

		public void StartEditing(ListViewItem Item, int SubItem)
		{
			// Clips the cell to the list's width. Then the two offsets move r into the parent's
			// coordinates and back into those of the editor's parent.
			Rectangle r = this.GetSubItemBounds(Item, SubItem);
			if (r.X < 0)
			{
				r.Width += r.X;
				r.X = 0;
			}
				
			if (r.X + r.Width > this.Width)
				r.Width = this.Width - r.Left;
			r.Offset(this.Left, this.Top);

			Point leftCorner = new Point(0,0);
			Point leftInLV = this.Parent.PointToScreen(leftCorner);
			Point leftInOwner = editingControl.Parent.PointToScreen(leftCorner);
			r.Offset(leftInLV.X - leftInOwner.X, leftInLV.Y - leftInOwner.Y);

			// An item with fewer subitems throws on the index, and the editor then opens empty.
			try
			{
				editingControl.Text = Item.SubItems[SubItem].Text;
			}
			catch
			{
				editingControl.Text = string.Empty;
			}
			editingControl.Bounds = r;
			// The whole text is selected so that typing replaces the old value.
			editingControl.Select(0, editingControl.Text.Length);
			editingControl.Visible = true;
			editingControl.BringToFront();
			editingControl.Focus();

			editItem = Item;
			editSubItem = SubItem;
			if (BeforeValueEdit != null)
			{
				BeforeValueEdit(this);
			}
		}

		private void editingControl_KeyDown(object sender, KeyEventArgs e)
		{
			// handle up and down arrows for changing edit focus (SHIFT not currenly supported)
			if ((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down))
			{
				// Copied first because EndEditing clears editItem and editSubItem.
				ListViewItem item = editItem;
				int sub = editSubItem;
				switch(e.KeyCode){
					case Keys.Up:
						// On the first or last row the key is left unhandled and the edit stays
						// open.
						if (item.Index > 0)
						{
							// scroll up one
							EndEditing(true);
							this.Items[item.Index].Selected = false;
							this.Items[item.Index-1].Selected = true;
							StartEditing(this.Items[item.Index-1], sub);
							e.Handled = true;
						}
						break;
					case Keys.Down:
						if (item.Index < (this.Items.Count - 1))
						{
							// scroll down one
							EndEditing(true);
							this.Items[item.Index].Selected = false;
							this.Items[item.Index+1].Selected = true;
							StartEditing(this.Items[item.Index+1], sub);
							e.Handled = true;
						}
						break;
				}
			}
			else if (e.KeyCode == Keys.Escape)
			{
				this.EndEditing(false);
			}
			else if (e.KeyCode == Keys.Return)
				this.EndEditing(true);
		}

		private void editControlLeave(object sender, EventArgs e)
		{
			this.EndEditing(true);
		}

		//identify the subitem clicked or the one where the focus lies
		public void EndEditing(bool AcceptChanges)
		{
			// Makes repeat calls harmless, so Leave, Enter and scroll messages end one edit only
			// once.
			if (!editingControl.Visible)
				return;

			string displayText;
			// A row with fewer cells gets empty ones up to the edited cell, which the editor
			// opened empty.
			while (editItem.SubItems.Count <= editSubItem)
				editItem.SubItems.Add(string.Empty);
			if (AcceptChanges)
			{
				// the user has changed the value, so notify users of the change by raising an event
				displayText = this.editingControl.Text;
				if (this.AfterValueEdit != null)
					AfterValueEdit(this, new ValueEditEventArgs(this.editItem.Index, displayText));
			}
			else
			{
				// On cancel the old text is written back, so the cell stays as it was.
				displayText = editItem.SubItems[editSubItem].Text;
				if (this.CancelValueEdit != null)
					CancelValueEdit(this);
			}
			editItem.SubItems[editSubItem].Text = displayText;
			editingControl.Visible = false;
			editItem = null;
			editSubItem = -1;
		}
		#endregion
		#region Private Member Variables
		private ListViewItem editItem;
		private int editSubItem;
		private Container components;

		private struct NMHDR
		{
			public IntPtr hwndFrom;
			public IntPtr idFrom;
			public int code;
		}
		#endregion
	}

	/// <summary>
	/// Item is the row index, not the subitem index.
	/// </summary>
	public class ValueEditEventArgs : EventArgs
	{
		private int		m_item;
		private string	m_value;

		public ValueEditEventArgs(int item, string itemValue)
		{
			m_item	= item;
			m_value	= itemValue;
		}

		#region Public Interface
		// access to the item in ListView being edited
		public int Item
		{
			get { return m_item; }
		}

		// provides access to update the new value in the ListView
		public string Value
		{
			get { return m_value; }
		}
		#endregion
	}
}
