/*
 * Edits one free-text image description. It is loaded from an IR image's text comment or from a
 * photo's description, and written back as the IR user comment. Every text change, including one
 * made while loading, raises ImageDescriptionChanged. Loading then resets the flag, so Modified
 * reports only later edits.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace VALVOBEX.QuickReport.Controls
{
	public class ImageDescriptionPanel : UserControl
	{
		public delegate void ImageDescriptionChangedEventHandler(object sender);
		public event ImageDescriptionChangedEventHandler ImageDescriptionChanged;

		/// <summary>
		/// Set by each TextChanged and cleared only by the two Initialize methods; ClearDescription
		/// does not reset it.
		/// </summary>
		bool m_modified;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.LabelWithDivider labelWithDivider1;
		private System.Windows.Forms.TextBox textBoxImagedescription;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

		public ImageDescriptionPanel() : base()
		{
			InitializeComponent();
			LoadResourceStrings();
		}

		public bool Modified { get { return m_modified; } }

		public void LoadResourceStrings()
		{
			this.labelWithDivider1.Text = StringResources.GetResourceString("LABEL_IMAGE_DESCRIPTION");
		}

		public string ImageDescription
		{
			get
			{
				// An empty box yields a single space, so SaveImageDescription never writes an
				// empty comment.
				if( this.textBoxImagedescription.Text == "" || this.textBoxImagedescription.Text == string.Empty )
				{
					return " ";
				}

				return this.textBoxImagedescription.Text;
			}
		}

		public void ClearDescription()
		{
			this.textBoxImagedescription.Text = string.Empty;
		}

		public void InitializePanelFromIR(IRSDKLib.ITextComment textCommentInterface)
		{
			string comment = textCommentInterface.UserComment;

			// If it's null, then use the ImageDescription
			if (comment == null)
			{
				comment = textCommentInterface.ImageDescription;
			}

			// When both the user comment and the image description are null, the box is emptied.
			if (comment != null)
			{
				this.textBoxImagedescription.Text = comment;
			}
			else
			{
				this.textBoxImagedescription.Text = string.Empty;
			}

			// Must come after the Text assignment, whose TextChanged handler has just set the flag
			// to true.
			m_modified = false;
		}

		public void InitializePanelFromPhoto(string imageDescription)
		{
			this.textBoxImagedescription.Text = imageDescription;
			m_modified = false;
		}

		public void SaveImageDescription(IRSDKLib.ITextComment textCommentInterface)
		{
			textCommentInterface.UserComment = ImageDescription;
		}

		private void textBoxImagedescription_TextChanged(object sender, EventArgs e)
		{
			m_modified = true;

			if (ImageDescriptionChanged != null)
			{
				ImageDescriptionChanged(this);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.textBoxImagedescription = new System.Windows.Forms.TextBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.labelWithDivider1 = new System.Windows.Forms.LabelWithDivider();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBoxImagedescription
			// 
			this.textBoxImagedescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxImagedescription.Location = new System.Drawing.Point(3, 19);
			this.textBoxImagedescription.MaxLength = 255;
			this.textBoxImagedescription.Multiline = true;
			this.textBoxImagedescription.Name = "textBoxImagedescription";
			this.textBoxImagedescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxImagedescription.Size = new System.Drawing.Size(223, 112);
			this.textBoxImagedescription.TabIndex = 3;
			this.textBoxImagedescription.TextChanged += new System.EventHandler(this.textBoxImagedescription_TextChanged);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Controls.Add(this.labelWithDivider1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.textBoxImagedescription, 0, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(229, 134);
			this.tableLayoutPanel1.TabIndex = 4;
			// 
			// labelWithDivider1
			// 
			this.labelWithDivider1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelWithDivider1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelWithDivider1.Gap = 20;
			this.labelWithDivider1.Location = new System.Drawing.Point(3, 0);
			this.labelWithDivider1.Name = "labelWithDivider1";
			this.labelWithDivider1.Size = new System.Drawing.Size(223, 16);
			this.labelWithDivider1.TabIndex = 2;
			this.labelWithDivider1.Text = "Image description";
			// 
			// ImageDescriptionPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "ImageDescriptionPanel";
			this.Size = new System.Drawing.Size(229, 134);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
