using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using IRSDKLib;
using VALVOBEX.QuickReport.Controls;

namespace VALVOBEX.QuickReport
{
	/// <summary>
	/// Control for browsing through an image sequence. 
	/// This class is not a Windows Forms user control, and has to be
	/// loaded with a ToolStrip from the winforms.
	/// </summary>
	internal class SequenceControl
	{
		private System.Windows.Forms.ToolStrip m_toolStrip = null;

		private System.Windows.Forms.ToolStripButton m_buttonAutoAdjust = null;
		private System.Windows.Forms.ToolStripButton m_buttonBeginning = null;		
		private System.Windows.Forms.ToolStripButton m_buttonEnd = null;
		private System.Windows.Forms.ToolStripButton m_buttonPlayRev = null;
		private System.Windows.Forms.ToolStripButton m_buttonPlayFwd = null;
		private System.Windows.Forms.ToolStripButton m_buttonPause = null;
		private System.Windows.Forms.ToolStripButton m_buttonStop = null;
		private System.Windows.Forms.ToolStripButton m_buttonRepeat = null;
		private System.Windows.Forms.ToolStripDropDownButton m_dropDownNavigate = null;

		private System.Windows.Forms.TrackBar m_seqNavigator = new System.Windows.Forms.TrackBar();
		private IRSDKLib.IImage	m_imageInterface = null;
		private ToolStripThumbnailSizeSelector m_seqPositionDropDown = new ToolStripThumbnailSizeSelector();
		private int m_currentPosition;
		private int m_imageCount;

		private System.ComponentModel.BackgroundWorker m_BackgroundWorker = new BackgroundWorker();
		private bool m_playingFwd = false;

		/// <summary>
		/// The ToolStrip must already contain items whose Tag strings match the cases below. Each
		/// tagged item must be of the type its case casts to, or the constructor throws
		/// InvalidCastException. Items without a Tag are ignored, and a button that is not found
		/// leaves its field null.
		/// </summary>
		public SequenceControl(ToolStrip toolStrip)
		{
			m_toolStrip = toolStrip;
			// AutoSize is turned off so that ShowControls and HideControls can show and hide the
			// strip by setting Height alone.
			m_toolStrip.AutoSize = false;
			m_BackgroundWorker.WorkerReportsProgress = true;
			m_BackgroundWorker.WorkerSupportsCancellation = true;

			m_BackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(m_BackgroundWorker_ProgressChanged);
			m_BackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_BackgroundWorker_RunWorkerCompleted);
			m_BackgroundWorker.DoWork += new DoWorkEventHandler(m_BackgroundWorker_DoWork);

			// Finds the ToolStripButtons of interest in the given ToolStrip and hooks event listeners to them
			foreach (System.Windows.Forms.ToolStripItem toolItem in m_toolStrip.Items)
			{
				if (toolItem.Tag != null)
				{
					switch (toolItem.Tag.ToString())
					{
						case "autoadjust":
					        m_buttonAutoAdjust = (System.Windows.Forms.ToolStripButton)toolItem;
							m_buttonAutoAdjust.Click += new EventHandler(m_AutoAdjust_Click);
							break;

						case "beg":
							m_buttonBeginning = (System.Windows.Forms.ToolStripButton)toolItem;
							m_buttonBeginning.Click += new EventHandler(m_Beginning_Click);							
							break;

						case "end":
							m_buttonEnd = (System.Windows.Forms.ToolStripButton)toolItem;
							m_buttonEnd.Click += new EventHandler(m_End_Click);
							break;

						case "playrev":
							m_buttonPlayRev = (System.Windows.Forms.ToolStripButton)toolItem;
							m_buttonPlayRev.Click += new EventHandler(m_playRev_Click);
							break;

						case "playfwd":
							m_buttonPlayFwd = (System.Windows.Forms.ToolStripButton)toolItem;
							m_buttonPlayFwd.Click += new EventHandler(m_playFwd_Click);
							break;

						case "pause":
							m_buttonPause = (System.Windows.Forms.ToolStripButton)toolItem;
							m_buttonPause.Click += new EventHandler(m_Pause_Click);
							break;

						case "stop":
							m_buttonStop = (System.Windows.Forms.ToolStripButton)toolItem;
							m_buttonStop.Click += new EventHandler(m_Stop_Click);
							break;

						case "repeat":
							m_buttonRepeat = (System.Windows.Forms.ToolStripButton)toolItem;
							m_buttonRepeat.Click += new EventHandler(m_Repeat_Click);
							break;

						case "nav":
							m_dropDownNavigate = (System.Windows.Forms.ToolStripDropDownButton)toolItem;
							m_dropDownNavigate.DropDown = m_seqPositionDropDown;
							m_dropDownNavigate.DropDownOpening += new EventHandler(m_dropDownNavigate_DropDownOpening);
							m_dropDownNavigate.DropDownClosed += new EventHandler(m_dropDownNavigate_DropDownClosed);
							m_seqPositionDropDown.SetTrackbar(m_seqNavigator);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Processes click event for the autoadjust button.
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event data</param>
		private void m_AutoAdjust_Click(object sender, EventArgs e)
		{
			// Unchecking returns the image to line-equation scaling. Checking runs AutoAdjust and
			// then sets the scale type to manual.
			if (m_buttonAutoAdjust.Checked)
			{
				m_buttonAutoAdjust.Checked = false;
				m_imageInterface.PrefScaleType = (short)IR_PREFSCALE_TYPE.IR_PREFSCALE_LINEEQ;	 		
			}
			else
			{
				// The cast queries the same COM object for IDib and throws InvalidCastException if
				// it does not implement it.
				IDib dib = (IDib)m_imageInterface;
				dib.AutoAdjust();
				m_buttonAutoAdjust.Checked = true;
				m_imageInterface.PrefScaleType = (short)IR_PREFSCALE_TYPE.IR_PREFSCALE_MANUAL;				
			}
		}

		/// <summary>
		/// Processes DropDownClosed event for position dropdown.
		/// Deregisters listener for position dropdown ValueChangedEvent
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event data</param>
		private void m_dropDownNavigate_DropDownClosed(object sender, EventArgs e)
		{
			// The trackbar's ValueChanged handler is attached only while the dropdown is open.
			// Value changes made by playback and by the navigation buttons therefore do not call
			// MoveTo again; only moving the open trackbar moves the image.
			m_seqNavigator.ValueChanged -= new EventHandler(m_seqNavigator_ValueChanged);
		}

		/// <summary>
		/// Processes DropDownOpening event for position dropdown.
		/// Registers listener for position dropdown ValueChangedEvent
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event data</param>
		private void m_dropDownNavigate_DropDownOpening(object sender, EventArgs e)
		{
			// Each opening adds one handler and each closing removes one, so opening and closing
			// must alternate.
			m_seqNavigator.ValueChanged += new EventHandler(m_seqNavigator_ValueChanged);
		}

		/// <summary>
		/// Processes ValueChanged event for the position trackbar.
		/// Moves to given position in the image sequence.
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event data</param>
		private void m_seqNavigator_ValueChanged(object sender, EventArgs e)
		{			
			m_imageInterface.MoveTo(m_seqNavigator.Value);
			// Trackbar values are zero-based sequence positions and the label is one-based;
			// position 0 of 10 images shows "Image 1 of 10".
			int currentImage = m_seqNavigator.Value + 1;
			m_dropDownNavigate.Text = "Image " + currentImage.ToString() + " of " + m_imageCount.ToString();
		}

		/// <summary>
		/// Processes click event for the repeat button
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event data</param>
		private void m_Repeat_Click(object sender, EventArgs e)
		{
			m_buttonRepeat.Checked = !m_buttonRepeat.Checked;			
		}

		/// <summary>
		/// Processes click event for the stop button. It stops playback and moves 
		/// to the first image in the sequence
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event data</param>
		private void m_Stop_Click(object sender, EventArgs e)
		{
			// Any failure here is swallowed, including a null m_imageInterface before the first
			// SetImageInterface, so the playback buttons below are still re-enabled.
			try
			{
				// The first image is shown once the worker and its reported progress are done.
				StopPlayer();
				m_imageInterface.MoveFirst();
				m_seqNavigator.Value = m_imageInterface.GetCurImgSeqPos();
                int currentImage = m_seqNavigator.Value + 1;
				m_dropDownNavigate.Text = "Image " + currentImage.ToString() + " of " + m_imageCount.ToString();
			}
			catch {}

			// Enable playback buttons
			m_buttonPlayRev.Enabled = true;
			m_buttonPlayFwd.Enabled = true;						
		}

		/// <summary>
		/// Stops the player and waits for it. CancelAsync only requests cancellation: the worker
		/// stops at its next CancellationPending check, and RunWorkerCompleted then clears the
		/// checked play buttons.
		/// </summary>
		private void StopPlayer()
		{
			m_BackgroundWorker.CancelAsync();
			while (m_BackgroundWorker.IsBusy)
				Application.DoEvents();
		}

		/// <summary>
		/// Processes click event for the pause button. It stops playback of the image sequence.
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event data</param>
		private void m_Pause_Click(object sender, EventArgs e)
		{
			// The playback buttons are enabled once the worker has stopped, so a click on them
			// can start it again.
			StopPlayer();
			
			// Enable playback buttons
			m_buttonPlayRev.Enabled = true;
			m_buttonPlayFwd.Enabled = true;
		}
		
		/// <summary>
		/// Processes click event for the Play Forward button. It starts playing the sequence in the 
		/// forward direction.
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event data</param>
		private void m_playFwd_Click(object sender, EventArgs e)
		{
			// A checked button means forward playback is running. Returning here keeps
			// RunWorkerAsync from being called while the worker is busy, which would throw
			// InvalidOperationException.
			if (m_buttonPlayFwd.Checked)
			{
				return;
			}
			
			m_buttonPlayFwd.Checked = true;
			m_buttonPlayRev.Enabled = false;
			m_playingFwd = true;
			m_buttonRepeat.Enabled = false;
			// Repeat and auto-adjust stay disabled until RunWorkerCompleted re-enables them.
			m_buttonAutoAdjust.Enabled = false;

			// m_currentPosition is used by the background worker to know where to start playback
			m_currentPosition = m_imageInterface.GetCurImgSeqPos();
			
			// The background worker thread will play a sequence for the forward direction			
			m_BackgroundWorker.RunWorkerAsync(1);
		}
		
		/// <summary>
		/// Processes click event for the Play Reverse button. It starts playing the sequence in the 
		/// reverse direction.
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event data</param>
		private void m_playRev_Click(object sender, EventArgs e)
		{
			// A checked button means reverse playback is running; the early return keeps the busy
			// worker from being started again.
			if (m_buttonPlayRev.Checked)
			{
				return;
			}

			m_buttonPlayFwd.Enabled = false;
			m_playingFwd = false;
			m_buttonRepeat.Enabled = false;
			m_buttonAutoAdjust.Enabled = false;
			m_buttonPlayRev.Checked = true;

			// m_currentPosition is used by the background worker to know where to start playback
			m_currentPosition = m_imageInterface.GetCurImgSeqPos();

			// If we are in the beginning of a sequence, move to the end before reverse play back. 
			if (m_currentPosition == 0)
			{
				// Position 0 has nothing to play backwards, so reverse playback starts from the
				// last image instead.
				m_imageInterface.MoveLast();
				m_currentPosition = m_imageInterface.GetCurImgSeqPos();
			}
			
			// The background worker thread will play a sequence for the reverse direction
			m_BackgroundWorker.RunWorkerAsync(-1);
		}

		/// <summary>
		/// Processes click event for the End button. It moves to the end of the image sequence.
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event data</param>
		private void m_End_Click(object sender, EventArgs e)
		{						
			StopPlayer();
			m_imageInterface.MoveLast();
			m_seqNavigator.Value = m_imageInterface.GetCurImgSeqPos();			
			int currentImage = m_seqNavigator.Value + 1;
			m_dropDownNavigate.Text = "Image " + currentImage.ToString() + " of " + m_imageCount.ToString();
		}

		/// <summary>
		/// Processes click event for the Beginning button. It moves to the beginning of the image sequence.
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event data</param>
		private void m_Beginning_Click(object sender, EventArgs e)
		{			
			StopPlayer();
			m_imageInterface.MoveFirst();
			m_seqNavigator.Value = m_imageInterface.GetCurImgSeqPos();
			int currentImage = m_seqNavigator.Value + 1;
			m_dropDownNavigate.Text = "Image " + currentImage.ToString() + " of " + m_imageCount.ToString();
		}

		/// <summary>
		/// Sets the image sequence interface. The image sequence will be played back.
		/// </summary>
		/// <param name="imageInterface">Interface to the image sequence</param>
		public void SetImageInterface(IRSDKLib.IImage imageInterface)
		{
			// Stop ongoing playback
			m_buttonStop.PerformClick();
			
			// Set the new sequence to play back.
			m_imageInterface = imageInterface;			
			m_imageCount = m_imageInterface.ImageCount;
			m_seqNavigator.Minimum = 0;
			// With 10 images the trackbar range becomes 0 to 9.
			m_seqNavigator.Maximum = m_imageCount - 1;			
			m_seqNavigator.Value = m_imageInterface.GetCurImgSeqPos();
			int currentImage = m_seqNavigator.Value + 1;
			m_dropDownNavigate.Text = "Image " + currentImage.ToString() + " of " + m_imageCount.ToString();
		}

		/// <summary>
		/// Shows the ToolStrip controlling the sequence playback.
		/// </summary>
		public void ShowControls()
		{
			// The designer starts the strip hidden; from here on its height shows or hides it.
			m_toolStrip.Visible = true;
			m_toolStrip.Height = 24;
		}

		/// <summary>
		/// Hides the ToolStrip controlling the sequence playback.
		/// </summary>
		public void HideControls()
		{
			try
			{
				// Errors from the stop click are ignored, so the strip is still hidden.
				m_buttonStop.PerformClick();
			}
			catch { }

			m_toolStrip.Height = 0;
		}

		/// <summary>
		/// The background thread that plays a sequence of images. Runs in another thread over the UI.
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event data</param>
		private void m_BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker bw = sender as BackgroundWorker;
			// The argument is 1 for forward and -1 for reverse; any value other than -1 plays
			// forward.
			int direction = (int)e.Argument;

			e.Result = null;

			// Playing the image sequence in the reverse direction
			if (direction == -1)
			{
				// Reverse playback calls MovePrev once per step from m_currentPosition down to 0,
				// i.e. m_currentPosition + 1 calls; from position 4 that is 5 calls.
				for (int i = m_currentPosition; i >= 0; i--)
				{                    
                    // Cancellation is checked before each move, so every image moved to is reported.
                    if (bw.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

					m_imageInterface.MovePrev();

                    // The image position, not a percentage, is passed as the progress value;
                    // ProgressChanged assigns it directly to the trackbar.
                    bw.ReportProgress(m_imageInterface.GetCurImgSeqPos());
				}
				return;
			}

			// Playing the image sequence in the forward direction
			for (int i = m_currentPosition; i < m_imageCount; i++)
			{
				// Forward playback makes m_imageCount - m_currentPosition moves; with 10 images
				// from position 3 that is 7 calls.
                if (bw.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }             

				m_imageInterface.MoveNext();

                bw.ReportProgress(m_imageInterface.GetCurImgSeqPos());
			}
		}

		/// <summary>
		/// Handles the background worker thread if it has been completed. If repeat is on, 
		/// the sequence will be played back from the start.
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event data</param>
		private void m_BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// A Pause or Stop pressed after the last move, before this ran, cancels the repeat too.
			if (e.Cancelled == false && !m_BackgroundWorker.CancellationPending)
			{
				// Play back the sequence in the forward direction
				if (m_playingFwd == true)
				{
					// The button is unchecked before PerformClick so m_playFwd_Click does not
					// return at its Checked guard and can start the worker again.
					m_buttonPlayFwd.Checked = false;
					if (m_buttonRepeat.Checked)
					{
						// Moving to the first image makes the restarted forward playback read
						// position 0 as its start.
						m_imageInterface.MoveFirst();
						m_buttonPlayFwd.PerformClick();
					}
					else
					{
						m_buttonRepeat.Enabled = true;
						m_buttonAutoAdjust.Enabled = true;
					}		
				}

				// Play back the sequence in the reverse direction
				if (m_playingFwd == false)
				{
					m_buttonPlayRev.Checked = false;
					if (m_buttonRepeat.Checked)
					{
						// Moving to the last image gives the restarted reverse playback a start
						// position at the end of the sequence.
						m_imageInterface.MoveLast();
						m_buttonPlayRev.PerformClick();
					}
					else
					{
						m_buttonRepeat.Enabled = true;
						m_buttonAutoAdjust.Enabled = true;
					}	
				}
			}
			else
			{
				// The background worker was canceled. Reset the playback buttons
				m_buttonPlayRev.Checked = false;
				m_buttonPlayFwd.Checked = false;
				m_buttonRepeat.Enabled = true;
				m_buttonAutoAdjust.Enabled = true;
			}

			// A repeat that started the worker again keeps the buttons its start disabled.
			if (!m_BackgroundWorker.IsBusy)
			{
				m_buttonPlayRev.Enabled = true;
				m_buttonPlayFwd.Enabled = true;
			}
		}

		/// <summary>
		/// Reprensets the progress in the background worker thread. It updates the UI with the new image
		/// position.
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event data</param>
		private void m_BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{			
			// ProgressChanged runs on the UI thread, so the trackbar and label are updated here
			// rather than in DoWork.
			m_seqNavigator.Value = e.ProgressPercentage;
			int currentImage = m_seqNavigator.Value + 1;
			m_dropDownNavigate.Text = "Image " + currentImage.ToString() + " of " + m_imageCount.ToString();
		}

	}
}
