/*
 * Shows the image's global temperature range and each measurement and isotherm of an IRSDK object
 * as rows of a details list view with Label, Min, Max and Avg columns. The constructor turns on
 * double buffering for the list view through Win32 messages and then replaces the designer's texts
 * with resource strings. InitializePanel clears the view, reads measurements and isotherms from
 * the same SDK object through separate interface casts, sorts them by label into m_measurements
 * and builds one row per entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Valvobex.ThermaDrawing;
using Valvobex.Reports;
using System.Drawing;
using IRViewerLib;
using MTXQUICKREPORTLib;
using IRSDKLib;

namespace VALVOBEX.QuickReport.Controls
{
	/// <summary>
	/// Summary description for MeasurementPanel.
	/// </summary>
	public class MeasurementPanel : System.Windows.Forms.UserControl
	{
		private enum LVM
		{
			LVM_FIRST				= 0x1000,
			LVM_SETEXTENDEDLISTVIEWSTYLE	= LVM_FIRST + 54,
			LVM_GETEXTENDEDLISTVIEWSTYLE	= LVM_FIRST + 55,

		}
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		private static extern int SendMessage(
			IntPtr handle, // handle to destination window
			int messg, // message
			int wparam, // first message parameter
			int lparam // second message parameter
			);

		/// <summary>
		/// Measurements of the current image, kept sorted by label by InitializePanel; ClearPanel
		/// empties it so a new image doesn't add to the old rows.
		/// </summary>
		private List<Measurement> m_measurements = new List<Measurement>();

		private  enum LVS_EX
		{
			LVS_EX_DOUBLEBUFFER				= 0x00010000,
			LVS_EX_BORDERSELECT				= 0x00008000,
		}
		#region Controls
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.LabelWithDivider labelWithDivider1;
		private System.Windows.Forms.ListView m_measListView;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

		#endregion

		public MeasurementPanel()
		{
			InitializeComponent();
			// switch on double buffering for different view types: 
			LVS_EX styles = (LVS_EX)SendMessage(m_measListView.Handle, (int)LVM.LVM_GETEXTENDEDLISTVIEWSTYLE, 0, 0);
			styles |= LVS_EX.LVS_EX_DOUBLEBUFFER;
			styles |= LVS_EX.LVS_EX_BORDERSELECT;
			SendMessage(m_measListView.Handle, (int)LVM.LVM_SETEXTENDEDLISTVIEWSTYLE, 0, (int)styles); 
			// Must run after InitializeComponent, because it writes into the label and columns the
			// designer code creates.
			LoadResourceStrings();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_measListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.labelWithDivider1 = new System.Windows.Forms.LabelWithDivider();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_measListView
			// 
			this.m_measListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader3,
				this.columnHeader4});
			this.m_measListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_measListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.m_measListView.Location = new System.Drawing.Point(4, 22);
			this.m_measListView.Margin = new System.Windows.Forms.Padding(4);
			this.m_measListView.Name = "m_measListView";
			this.m_measListView.Size = new System.Drawing.Size(399, 257);
			this.m_measListView.TabIndex = 3;
			this.m_measListView.UseCompatibleStateImageBehavior = false;
			this.m_measListView.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Label";
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Min";
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Max";
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Avg";
			this.columnHeader4.Width = 81;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel1.Controls.Add(this.labelWithDivider1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_measListView, 0, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(407, 283);
			this.tableLayoutPanel1.TabIndex = 4;
			// 
			// labelWithDivider1
			// 
			this.labelWithDivider1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelWithDivider1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelWithDivider1.Gap = 20;
			this.labelWithDivider1.Location = new System.Drawing.Point(4, 0);
			this.labelWithDivider1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelWithDivider1.Name = "labelWithDivider1";
			this.labelWithDivider1.Size = new System.Drawing.Size(399, 18);
			this.labelWithDivider1.TabIndex = 2;
			this.labelWithDivider1.Text = "Measurement";
			// 
			// MeasurementPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "MeasurementPanel";
			this.Size = new System.Drawing.Size(407, 283);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	
		public void  LoadResourceStrings()
		{
			this.labelWithDivider1.Text = StringResources.GetResourceString("LABEL_MEASUREMENT");
			// Column indexes 0 to 3 follow the AddRange order in InitializeComponent: label, min,
			// max, average.
			this.m_measListView.Columns[0].Text = StringResources.GetResourceString("LABEL_LABEL");
			m_measListView.Columns[1].Text = StringResources.GetResourceString("LABEL_MIN");
			m_measListView.Columns[2].Text = StringResources.GetResourceString("LABEL_MAX");
			m_measListView.Columns[3].Text = StringResources.GetResourceString("LABEL_AVERAGE");
		}


		public void ClearPanel()
		{
			m_measListView.Items.Clear();
			m_measurements.Clear();
		}
		
		public void  InitializePanel(IRSDKLib.IRSDK irsdk)
		{
			ClearPanel();

			m_measListView.BeginUpdate();
			// One SDK object is cast to three interfaces; the image interface gives the global
			// range and the unit string used on every row.
			IRSDKLib.IImage image = (IRSDKLib.IImage) irsdk;

			// Insert the global values as separate items in the list view
			IRSDKLib.IMeasurement pMeasurements = (IRSDKLib.IMeasurement) irsdk;
			IRSDKLib.IIsotherm pIsotherms = (IRSDKLib.IIsotherm) irsdk;

			// Insert the the global parameters
			ListViewItem lvi = new ListViewItem();
			string unit = image.TempUnitStr;
			lvi.Text = StringResources.GetResourceString("STRING_IMAGE");
			lvi.SubItems.Add(String.Format("{0:0.0}", image.Min.value) + " " + unit);
			lvi.SubItems.Add(String.Format("{0:0.0}", image.Max.value) + " " + unit);
			this.m_measListView.Items.Add(lvi);
			
			// The list containing the measurements extracted from the IRSDK
			List<Measurement> retrievedMeasurements = new List<Measurement>();

			// Get the measurements
			int pos = 0;
			// IDs are walked until pos comes back as 0, so 0 marks the end of the list and is
			// never treated as an ID.
			pMeasurements.GetFirstID(ref pos);
			while (pos != 0)
			{
				Measurement meas = new Measurement(pMeasurements, pos);
				retrievedMeasurements.Add(meas);
				pMeasurements.GetNextID(ref pos);
			}

			// Gt the isotherms
			int Id = 0;
			int count = pIsotherms.Count;
			for (int n = 0; n < count; n++)
			{
				pIsotherms.GetIdFromIndex(n, ref Id);
				Measurement meas = new Measurement(pIsotherms, Id);
				retrievedMeasurements.Add(meas);
			}


			// The m_measurements list holds the measurements in order according to their 
			// Labels
			foreach(Measurement meas in retrievedMeasurements)
			{
				// Insertion sort. The inner loop only runs on a non-empty list, so the first entry
				// is added here. Each later entry goes before the first entry whose key compares
				// greater, otherwise at the end, so equal keys keep arrival order. Example: with
				// [A, C] and new B, n = 0 passes neither test, n = 1 inserts B before C.
				if (m_measurements.Count == 0)
				{
					m_measurements.Add(meas);
				}
				else
				{
					for (int n = 0; n < m_measurements.Count; n++)
					{
						Measurement m = m_measurements[n];

						string r1 = "";
						string r2 = "";

						// Isotherms are keyed by the label GetIsothermInfo returns; the two
						// temperatures are read only because the call requires them.
						if (meas.Type == MeasurmentType.Isotherm)
						{
							double t1 = 0.0;
							double t2 = 0.0;
							meas.GetIsothermInfo(ref t1, ref t2, ref r1);
							
						}
						else
							r1 = meas.Label;

						if (m.Type == MeasurmentType.Isotherm)
						{
							double t3 = 0.0;
							double t4 = 0.0;
							m.GetIsothermInfo(ref t3, ref t4, ref r2);
							
						}
						else
							r2 = m.Label;


						if (String.Compare(r1, r2) < 0)
						{
							m_measurements.Insert(n, meas);
							break;
						}
						if (n == m_measurements.Count - 1)
						{
							m_measurements.Add(meas);
							break;
						}
					}
				}
			}

			// build ListView from m_measurement list
			foreach(Measurement meas in m_measurements)
			{
				lvi = new ListViewItem();
				// Spot rows fill only Min; area types fill Min, Max and Avg; isotherms put their
				// two temperatures under Min and Max; Delta and Reference show GetResult's text
				// when it is non-empty, otherwise its temperature. With {0:0.0} a value of 23.46
				// appears as 23.5 followed by the unit.
				switch(meas.Type)
				{
					case MeasurmentType.Spot:
						lvi.Text = meas.Label;
						lvi.SubItems.Add(String.Format( "{0:0.0}",meas.MinTemp) + " " + unit);
						break;
					case MeasurmentType.Ellipse:
					case MeasurmentType.Line:
					case MeasurmentType.LabelValue:
					case MeasurmentType.Rectangle:
					case MeasurmentType.Polygon:
						lvi.Text = meas.Label;
						lvi.SubItems.Add(String.Format( "{0:0.0}",meas.MinTemp) + " " + unit);
						lvi.SubItems.Add(String.Format( "{0:0.0}",meas.MaxTemp) + " " + unit);
						lvi.SubItems.Add(String.Format("{0:0.0}",meas.AverageTemp) + " " + unit);
						break;
					case MeasurmentType.Isotherm:
						string lbl = "";
						double min = 0.0;
						double max = 0.0;
						meas.GetIsothermInfo(ref min, ref max, ref lbl);
						lvi.Text = lbl;
						lvi.SubItems.Add(String.Format("{0:0.0}", min) + " " + unit);
						lvi.SubItems.Add(String.Format("{0:0.0}", max) + " " + unit);
						break;
					case MeasurmentType.Delta:
					case MeasurmentType.Reference:
						string r = "";
						double t = 0.0;
						meas.GetResult(ref t, ref r);
						lvi.Text = meas.Label;
						if(r.Length > 0)
							lvi.SubItems.Add(r);
						else
							lvi.SubItems.Add(String.Format("{0:0.0}", t) + " " + unit);
						break;
				}

				// Don't add a empty ListViewItem
				if (lvi.Text != "")
					this.m_measListView.Items.Add(lvi);

			}
			m_measListView.EndUpdate();
		}
	}
}
