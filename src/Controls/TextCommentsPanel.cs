/*
 * Shows text comments as label/value rows in an inline-editable list view, loaded from and saved
 * back to an IRSDKLib.ITextComment. InitializePanel wraps each interface entry in a TextComment
 * and adds one row per entry, and SaveTextComments writes the rows back. Toolbar buttons and list
 * edits add, edit or remove rows; each change sets Modified, enables Apply and raises
 * TextCommentChanged. Apply raises ApplyTextComments and disables itself, while Modified is reset
 * only by InitializePanel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Valvobex.ThermaDrawing;
using VALVOBEX.QuickReport.Properties;

namespace VALVOBEX.QuickReport.Controls
{
	public class TextCommentsPanel : System.Windows.Forms.UserControl
	{
		#region Standard .Net generated code

		// Required designer variable.
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only on the disposing path are the designer components and the held TextComment
			// objects released; the finalizer path goes straight to the base.
			if ( disposing )
			{
				if( components != null )
					components.Dispose();
				// Disposes the comment objects still held.
				ClearPanel();
			}
			base.Dispose( disposing );
		}

		InlineListView inlineListView;
		System.Windows.Forms.ColumnHeader columnHeader1;
		System.Windows.Forms.ColumnHeader columnHeader2;
		System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;

        System.Windows.Forms.ToolStrip toolStripTxtCmt;
        System.Windows.Forms.ToolStripButton toolStripButtonAddTxtCmt;
        System.Windows.Forms.ToolStripButton toolStripButtonDeleteTxtCmt;
        System.Windows.Forms.ToolStripButton toolStripButtonEditTxtCmt;
        System.Windows.Forms.ToolStripButton toolStripButtonAddTextcommentsFromTemplate;
        System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        System.Windows.Forms.Button m_buttonApply;

		private void InitializeComponent()
		{
			System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextCommentsPanel));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.toolStripTxtCmt = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonAddTxtCmt = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonDeleteTxtCmt = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonEditTxtCmt = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonAddTextcommentsFromTemplate = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.m_buttonApply = new System.Windows.Forms.Button();
			this.inlineListView = new InlineListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.toolStripTxtCmt.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripSeparator3
			// 
			toolStripSeparator3.Name = "toolStripSeparator3";
			toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Controls.Add(this.inlineListView, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 77.69785F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 22.30216F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(229, 139);
			this.tableLayoutPanel1.TabIndex = 4;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 107);
			this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.Size = new System.Drawing.Size(223, 29);
			this.tableLayoutPanel2.TabIndex = 4;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.ColumnCount = 2;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.Controls.Add(this.toolStripTxtCmt, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.m_buttonApply, 1, 0);
			this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 1;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.Size = new System.Drawing.Size(217, 29);
			this.tableLayoutPanel3.TabIndex = 0;
			// 
			// toolStripTxtCmt
			// 
			this.toolStripTxtCmt.BackColor = System.Drawing.Color.Transparent;
			this.toolStripTxtCmt.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStripTxtCmt.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripTxtCmt.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripButtonAddTxtCmt,
				this.toolStripButtonDeleteTxtCmt,
				this.toolStripButtonEditTxtCmt,
				toolStripSeparator3,
				this.toolStripButtonAddTextcommentsFromTemplate,
				this.toolStripSeparator1});
			this.toolStripTxtCmt.Location = new System.Drawing.Point(0, 0);
			this.toolStripTxtCmt.Name = "toolStripTxtCmt";
			this.toolStripTxtCmt.Size = new System.Drawing.Size(107, 25);
			this.toolStripTxtCmt.TabIndex = 31;
			this.toolStripTxtCmt.Text = "toolStrip2";
			// 
			// toolStripButtonAddTxtCmt
			// 
			this.toolStripButtonAddTxtCmt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonAddTxtCmt.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAddTxtCmt.Image")));
			this.toolStripButtonAddTxtCmt.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonAddTxtCmt.Name = "toolStripButtonAddTxtCmt";
			this.toolStripButtonAddTxtCmt.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonAddTxtCmt.Text = "Add Text Comment";
			this.toolStripButtonAddTxtCmt.Click += new System.EventHandler(this.toolStripButtonAddTxtCmt_Click);
			// 
			// toolStripButtonDeleteTxtCmt
			// 
			this.toolStripButtonDeleteTxtCmt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonDeleteTxtCmt.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDeleteTxtCmt.Image")));
			this.toolStripButtonDeleteTxtCmt.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonDeleteTxtCmt.Name = "toolStripButtonDeleteTxtCmt";
			this.toolStripButtonDeleteTxtCmt.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonDeleteTxtCmt.Text = "Delete Text Comment";
			this.toolStripButtonDeleteTxtCmt.Click += new System.EventHandler(this.toolStripButtonDeleteTxtCmt_Click);
			// 
			// toolStripButtonEditTxtCmt
			// 
			this.toolStripButtonEditTxtCmt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonEditTxtCmt.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonEditTxtCmt.Image")));
			this.toolStripButtonEditTxtCmt.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonEditTxtCmt.Name = "toolStripButtonEditTxtCmt";
			this.toolStripButtonEditTxtCmt.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonEditTxtCmt.Text = "Edit Text Comment";
			this.toolStripButtonEditTxtCmt.Click += new System.EventHandler(this.toolStripButtonEditTxtCmt_Click);
			// 
			// toolStripButtonAddTextcommentsFromTemplate
			// 
			this.toolStripButtonAddTextcommentsFromTemplate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonAddTextcommentsFromTemplate.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAddTextcommentsFromTemplate.Image")));
			this.toolStripButtonAddTextcommentsFromTemplate.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonAddTextcommentsFromTemplate.Name = "toolStripButtonAddTextcommentsFromTemplate";
			this.toolStripButtonAddTextcommentsFromTemplate.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonAddTextcommentsFromTemplate.Text = "Text Comment Editor";
			this.toolStripButtonAddTextcommentsFromTemplate.Click += new System.EventHandler(this.toolStripButtonAddTextcommentsFromTemplate_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// m_buttonApply
			// 
			this.m_buttonApply.Dock = System.Windows.Forms.DockStyle.Right;
			this.m_buttonApply.Location = new System.Drawing.Point(138, 3);
			this.m_buttonApply.Name = "m_buttonApply";
			this.m_buttonApply.Size = new System.Drawing.Size(76, 23);
			this.m_buttonApply.TabIndex = 32;
			this.m_buttonApply.Text = "Apply";
			this.m_buttonApply.UseVisualStyleBackColor = true;
			this.m_buttonApply.Click += new System.EventHandler(this.m_buttonApply_Click);
			// 
			// inlineListView
			// 
			this.inlineListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2});
			this.inlineListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.inlineListView.FullRowSelect = true;
			this.inlineListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.inlineListView.LabelEdit = true;
			this.inlineListView.Location = new System.Drawing.Point(3, 3);
			this.inlineListView.Name = "inlineListView";
			this.inlineListView.Size = new System.Drawing.Size(223, 101);
			this.inlineListView.TabIndex = 3;
			this.inlineListView.UseCompatibleStateImageBehavior = false;
			this.inlineListView.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Label";
			this.columnHeader1.Width = 82;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Value";
			this.columnHeader2.Width = 149;
			// 
			// TextCommentsPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "TextCommentsPanel";
			this.Size = new System.Drawing.Size(229, 139);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.toolStripTxtCmt.ResumeLayout(false);
			this.toolStripTxtCmt.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		#region Resource Strings
		/// <summary>
		/// These field initializers run before the constructor body and give the prefixes for
		/// default rows, such as prefix plus a number; LoadResourceStrings does not refresh them.
		/// </summary>
		string strLabel = StringResources.GetResourceString("LABEL_LABEL");
		string strValue = StringResources.GetResourceString("LABEL_VALUE");
		#endregion Resource Strings


		/// <summary>
		/// Raised after every change made through this panel, with the panel as sender.
		/// </summary>
		public event TextCommentChangedEventHandler TextCommentChanged;
		/// <summary>
		/// Filled by InitializePanel and disposed by ClearPanel; edits change the list view rows,
		/// not these objects, and saving reads only the rows.
		/// </summary>
		List<Valvobex.ThermaDrawing.TextComment> m_textComments = new List<TextComment>();

		public TextCommentsPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			LoadResourceStrings();

			// The before-edit and cancel handlers wired here are empty; only the after-edit
			// handlers record changes.
			this.inlineListView.BeforeValueEdit += new InlineListView.BeforeValueEditEventHandler(this.inlineListView_BeforeValueEdit);
			this.inlineListView.BeforeLabelEdit += new LabelEditEventHandler(this.inlineListView_BeforeLabelEdit);
			this.inlineListView.CancelValueEdit += new InlineListView.CancelValueEditEventHandler(this.inlineListView_CancelValueEdit);
			this.inlineListView.AfterLabelEdit += new LabelEditEventHandler(this.inlineListView_AfterLabelEdit);
			this.inlineListView.AfterValueEdit += new InlineListView.AfterValueEditEventHandler(this.inlineListView_AfterValueEdit);
			this.inlineListView.GotFocus += new System.EventHandler(this.inlineListView_GotFocus);
			this.inlineListView.Leave += new System.EventHandler(this.inlineListView_Leave);
			this.inlineListView.Click += new EventHandler(this.inlineListView_Click);
            // Apply stays disabled until the first change enables it.
            m_buttonApply.Enabled = false;
		}

		void inlineListView_Click(object sender, EventArgs e)
		{
			EnableButtons();
		}
	
		/// <summary>
		/// Losing focus disables delete and edit; a click or regaining focus re-enables them
		/// through EnableButtons.
		/// </summary>
		private void inlineListView_Leave(object sender, System.EventArgs e)
		{
			toolStripButtonDeleteTxtCmt.Enabled = false;
			toolStripButtonEditTxtCmt.Enabled = false;
		}

		private void inlineListView_GotFocus(object sender, System.EventArgs e)
		{
			EnableButtons();
		}

		public void EnableButtons()
		{
			// Delete and edit act on SelectedItems[0], so they are enabled only with exactly one
			// row selected.
			if( inlineListView.SelectedItems.Count == 1)
			{
				toolStripButtonDeleteTxtCmt.Enabled = true;
				toolStripButtonEditTxtCmt.Enabled = true;
			}
			else
			{
				toolStripButtonDeleteTxtCmt.Enabled = false;
				toolStripButtonEditTxtCmt.Enabled = false;
			}
		}

		private void inlineListView_AfterValueEdit(object sender, ValueEditEventArgs e)
		{
			m_modified = true;
            m_buttonApply.Enabled = true;
			if( TextCommentChanged != null )
			{
				TextCommentChanged(this);
			}
		}
	
		private void inlineListView_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			// A true result cancels the label edit, but Modified is still set and the change event
			// still fires. An edit that ends without a new label changes nothing.
			if (e.Label == null)
				return;
			// AfterLabelEdit returns true for an empty or duplicate label, which cancels the edit.
			e.CancelEdit = AfterLabelEdit(e);
			m_modified = true;
            m_buttonApply.Enabled = true;
			if( TextCommentChanged != null )
			{
				TextCommentChanged(this);
			}
		}

		private void inlineListView_CancelValueEdit(object sender)
		{
		}
	
		private void inlineListView_BeforeLabelEdit(object sender, LabelEditEventArgs e)
		{
		}

		private void inlineListView_BeforeValueEdit(object sender)
		{
		}

		public void LoadResourceStrings()
		{
			//Column headers
			inlineListView.Columns[0].Text = StringResources.GetResourceString("LABEL_LABEL");
			inlineListView.Columns[1].Text = StringResources.GetResourceString("LABEL_VALUE");
	
			// Button Apply
			m_buttonApply.Text = StringResources.GetResourceString("BUTTON_APPLY");
		}

		private bool m_modified = false;
		public bool Modified
		{
			get{return m_modified;}
		}


		/// <summary>
		/// ClearPanel disposes the previous TextComment objects before new ones are made for
		/// indexes 0 to Count-1.
		/// </summary>
		public void InitializePanel(IRSDKLib.ITextComment textcmtInterface)
		{
			ClearPanel();
			int count = textcmtInterface.Count;
			m_textComments.Clear();
			for(int i=0;i<count;i++)
			{
				TextComment textComment = new TextComment(textcmtInterface, i);
				m_textComments.Add(textComment);
			}
			ListViewItem item;
			
			foreach( TextComment textComment in m_textComments )
			{				
				item = new ListViewItem();
				item.Text = textComment.Label;
				item.SubItems.Add(textComment.Value);
				inlineListView.Items.Add(item);
			}
			// Loading is not counted as a change, and no change event is raised.
			m_modified = false;
		}

		public void SaveTextComments(IRSDKLib.ITextComment textcmtInterface)
		{
			// Commits any inline edit still open so its text is saved. All entries are then
			// deleted and every row is added again in list order, reading SubItems[1], so each row
			// needs a value sub-item.
			inlineListView.EndEditing(true);	// Accept changes
			textcmtInterface.DeleteAll(1);
			foreach(ListViewItem item in inlineListView.Items)
			{
				textcmtInterface.Add(item.Text, item.SubItems[1].Text, 1);
			}
		}

		/// <summary>
		/// Removes the rows and disposes the comment objects; unlike InitializePanel, it does not
		/// reset Modified.
		/// </summary>
		public void ClearPanel()
		{
			inlineListView.Items.Clear();
			foreach( TextComment textComment in m_textComments )
			{
				textComment.Dispose();
			}
            m_textComments.Clear();
		}

		private void inlineListView_ValueChanged(object sender)
		{
			m_modified = true;
            m_buttonApply.Enabled = true;
			if( TextCommentChanged != null )
			{
				TextCommentChanged(this);
			}
		}


		/// <summary>
		/// Names the row with the lowest free number from CurrentLabel. Any exception is swallowed,
		/// and then no row is added and no event is raised.
		/// </summary>
		public void NewItemAdd()
		{
			try
			{
				ListViewItem item = new ListViewItem();
				int label;
				label = CurrentLabel();
				item.Text = strLabel + label.ToString();
				item.SubItems.Add(strValue + label.ToString());
				inlineListView.Items.Add(item);
				m_modified = true;
                m_buttonApply.Enabled = true;
				if( TextCommentChanged != null )
				{
					TextCommentChanged(this);
				}
			}
			catch {}
		}

		public void NewItemAdd(string strLabel,string strValue)
		{
			try
			{
				ListViewItem item = new ListViewItem();
				item.Text = strLabel;
				item.SubItems.Add(strValue);
				inlineListView.Items.Add(item);
				m_modified = true;
                m_buttonApply.Enabled = true;
				if( TextCommentChanged != null )
				{
					TextCommentChanged(this);
				}
			}
			catch{}
		}


		/// <summary>
		/// Finds the smallest n whose prefix+n is not a row label. With rows P0, P1 and P3, Count
		/// is 3 and the scan stops at n=2. With rows P0 and P1 the loop ends at 2, which equals
		/// Count and is free. n runs from 0 to Count, so a free number is always found.
		/// </summary>
		int	CurrentLabel()
		{
			int label = 0;
			try
			{
			ArrayList labels = new ArrayList();
			labels.Clear();
			foreach(ListViewItem item in inlineListView.Items)
			{
				labels.Add(item.Text);
			}

			for(label=0;label<labels.Count;label++)
			{
				if(!labels.Contains(strLabel+label.ToString()))
					break;
			}
			}
			catch{}
			return label;
		}
		
		/// <summary>
		/// The row's Tag, when set, is read as an int group index, otherwise -1. The edited row is
		/// taken to be SelectedItems[0]. An exception leaves the result false, so the edit is kept.
		/// </summary>
		bool AfterLabelEdit(LabelEditEventArgs e)
		{
			try
			{
				if(e.Label.Length==0)
					return true;

				ListViewItem item = inlineListView.SelectedItems[0];

				int groupIdx;
				if(item.Tag!=null)
					groupIdx = (int)item.Tag;
				else
					groupIdx = -1;

				if(LabelAlreadyExist(e.Label,groupIdx))
					return true;
			
			
				item.Text = e.Label ;

			}
			catch{}
			return false;
		}

		/// <summary>
		/// When both the row's Tag and group are set, only a row in the same group with the same
		/// text matches. Otherwise text alone decides. The edited row itself is also compared, so
		/// keeping its current text counts as a duplicate.
		/// </summary>
		bool LabelAlreadyExist(string label,int group)
		{
			bool ret = false;
			try
			{
				foreach(ListViewItem item in inlineListView.Items)
				{
					if(item.Tag!=null&&group>=0)
					{
						if(group == (int)item.Tag && label == item.Text)
						{
							ret = true;
							break;
						}
					}
					else
					{
						if(label == item.Text)
						{
							ret = true;
							break;
						}
					}
				}
			}
			catch{}
			return ret;
		}

		/// <summary>
		/// The dialog gets a default label and value built with the same number, such as prefix 2
		/// for both, together with all current labels and -1 for the index. Only OK adds the row.
		/// </summary>
		private void toolStripButtonAddTxtCmt_Click(object sender, EventArgs e)
		{
			try
			{
				int label;
				ArrayList arrayLabels = new ArrayList();
				string strNewLabel;
				string strNewValue;
				label = CurrentLabel();
				arrayLabels.Clear();
				foreach(ListViewItem item in inlineListView.Items)
				{
					arrayLabels.Add(item.Text);
				}

				strNewLabel = strLabel+label.ToString();
				strNewValue = strValue+label.ToString();

				FormTxtCmt fm = new FormTxtCmt(strNewLabel,strNewValue,arrayLabels,-1);
				fm.Text = StringResources.GetResourceString("TAB_TEXT_COMMENTS");
				if(fm.ShowDialog() == DialogResult.OK)
				{
					// NewItemAdd sets Modified and raises TextCommentChanged.
					NewItemAdd(fm.GetLabel(),fm.GetValue());
				}
			}
			catch {}
		}

		/// <summary>
		/// After removal, the row at the same index is selected, or the new last row. With 3 rows,
		/// deleting index 2 selects Min(2, 1) = 1.
		/// </summary>
		private void toolStripButtonDeleteTxtCmt_Click(object sender, EventArgs e)
		{
			try
			{
				if( inlineListView.SelectedItems.Count == 1 )
				{
					int index = inlineListView.SelectedItems[0].Index;
					inlineListView.Items[index].Remove();
					if( inlineListView.Items.Count > 0 )
					{
						int	idx = Math.Min( index, inlineListView.Items.Count - 1 );
						inlineListView.Items[idx].Selected = true;
						inlineListView.Focus();
					}
					m_modified = true;
                    m_buttonApply.Enabled = true;
					if( TextCommentChanged != null )
					{
						TextCommentChanged(this);
					}
				}
			}
			catch {}
		}

		/// <summary>
		/// The dialog gets the row's label and value, all labels (the row's own included) and its
		/// index. Only OK writes the results back into that row.
		/// </summary>
		private void toolStripButtonEditTxtCmt_Click(object sender, EventArgs e)
		{
			ListViewItem item;
			try
			{
				if( inlineListView.SelectedItems.Count == 1 )
				{
					ArrayList arrayLabels = new ArrayList();
				
					arrayLabels.Clear();
					foreach(ListViewItem it in inlineListView.Items)
					{
						arrayLabels.Add(it.Text);
					}

					int index = inlineListView.SelectedItems[0].Index;
					item = inlineListView.SelectedItems[0];
					FormTxtCmt fm = new FormTxtCmt(item.Text,item.SubItems[1].Text,arrayLabels,index);
					fm.Text = StringResources.GetResourceString("TAB_TEXT_COMMENTS");
					if( fm.ShowDialog() == DialogResult.OK )
					{
						inlineListView.Items[index].Text = fm.GetLabel();
						if( inlineListView.Items[index].SubItems.Count > 0 )
						{
							inlineListView.Items[index].SubItems[1].Text = fm.GetValue();
						}
						else if( fm.GetValue().Length > 0 ) 
						{
							inlineListView.Items[index].SubItems.Add(fm.GetValue());
						}
						m_modified = true;
                        m_buttonApply.Enabled = true;
						if( TextCommentChanged != null )
						{
							TextCommentChanged(this);
						}
					}
				}
			}
			catch {}
		}

        private void toolStripButtonAddTextcommentsFromTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts ThermaTfe.exe from the application folder, with the current culture as
                // its argument. It does not wait for it or reload the panel, and failures are
                // swallowed.
                System.Diagnostics.Process.Start(Application.StartupPath + "\\ThermaTfe.exe", StringResources.GetCulture());
            }
            catch { }
        }

        public delegate void ApplyTextCommentsEventHandler(object sender);

        public delegate void TextCommentChangedEventHandler(object sender);

        /// <summary>
        /// Occurs when the Apply button is pressed.
        /// </summary>
        public event ApplyTextCommentsEventHandler ApplyTextComments;
	
        /// <summary>
        /// Apply raises the event and then disables itself, but Modified stays true.
        /// </summary>
        private void m_buttonApply_Click(object sender, System.EventArgs e)
        {
            if (ApplyTextComments != null)
            {
                ApplyTextComments(this);
            }
            m_buttonApply.Enabled = false;
        }
	}
}
