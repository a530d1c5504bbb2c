/*
 * Shows the end-of-game score dialog. The constructor stores seconds, cell count, failed matches
 * and sound settings, and the Load handler turns them into a score, fills the breakdown labels and
 * may play a finish sound. Restart hands control to the subscriber of takeRestart before closing.
 * Copy puts a one-line summary on the clipboard, using the score computed in Load.
 */
using System;
using System.Windows.Forms;
using System.Media;
using System.IO;

namespace DCTiles
{
	/// <summary>
	/// Summary description for frmResults.
	/// </summary>
	public class frmResults : System.Windows.Forms.Form
	{
		private int secElapsed=0;
		private int numCells=0;
		private int failCount=0;
		private int score=0;
		public event EventHandler takeRestart;
		private bool enableSounds;
		private string sndPath;
		private System.Windows.Forms.Button btnRestart;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label lblScore;
		private System.Windows.Forms.Label lblBreakdown;
		private System.Windows.Forms.Label lblCells;
		private System.Windows.Forms.Label lblYourScore;
		private System.Windows.Forms.Label lblMinusTime;
		private System.Windows.Forms.Label lblMinusFails;
		private System.Windows.Forms.Label cntCells;
		private System.Windows.Forms.Label cntSecsElapsed;
		private System.Windows.Forms.Label cntFailedMatches;
		private System.Windows.Forms.Button btnCopyResults;
		private System.Windows.Forms.ToolTip MPToolTip;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Only stores the values; nothing is computed until the form loads.
		/// </summary>
		public frmResults(int secs,int numcells, int matchfails, string snds, bool sEnabled)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			secElapsed=secs;
			numCells=numcells;
			failCount=matchfails;
			sndPath=snds;
			enableSounds=sEnabled;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnRestart = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.lblScore = new System.Windows.Forms.Label();
			this.lblBreakdown = new System.Windows.Forms.Label();
			this.lblCells = new System.Windows.Forms.Label();
			this.lblYourScore = new System.Windows.Forms.Label();
			this.lblMinusTime = new System.Windows.Forms.Label();
			this.lblMinusFails = new System.Windows.Forms.Label();
			this.cntCells = new System.Windows.Forms.Label();
			this.cntSecsElapsed = new System.Windows.Forms.Label();
			this.cntFailedMatches = new System.Windows.Forms.Label();
			this.btnCopyResults = new System.Windows.Forms.Button();
			this.MPToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// btnRestart
			// 
			this.btnRestart.BackColor = System.Drawing.Color.Silver;
			this.btnRestart.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnRestart.ForeColor = System.Drawing.Color.Black;
			this.btnRestart.Location = new System.Drawing.Point(124, 229);
			this.btnRestart.Name = "btnRestart";
			this.btnRestart.Size = new System.Drawing.Size(75, 23);
			this.btnRestart.TabIndex = 14;
			this.btnRestart.Text = "&Restart";
			this.MPToolTip.SetToolTip(this.btnRestart, "Click to restart the game.");
			this.btnRestart.UseVisualStyleBackColor = false;
			this.btnRestart.Click += new System.EventHandler(this.btnRestart_Click);
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.Color.Silver;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnClose.ForeColor = System.Drawing.Color.Black;
			this.btnClose.Location = new System.Drawing.Point(205, 229);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 13;
			this.btnClose.Text = "&Close";
			this.MPToolTip.SetToolTip(this.btnClose, "Click to close results.");
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// lblScore
			// 
			this.lblScore.AutoSize = true;
			this.lblScore.Font = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblScore.ForeColor = System.Drawing.Color.PapayaWhip;
			this.lblScore.Location = new System.Drawing.Point(161, 159);
			this.lblScore.Name = "lblScore";
			this.lblScore.Size = new System.Drawing.Size(72, 32);
			this.lblScore.TabIndex = 12;
			this.lblScore.Text = "269";
			// 
			// lblBreakdown
			// 
			this.lblBreakdown.AutoSize = true;
			this.lblBreakdown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblBreakdown.ForeColor = System.Drawing.Color.PapayaWhip;
			this.lblBreakdown.Location = new System.Drawing.Point(109, 25);
			this.lblBreakdown.Name = "lblBreakdown";
			this.lblBreakdown.Size = new System.Drawing.Size(111, 13);
			this.lblBreakdown.TabIndex = 15;
			this.lblBreakdown.Text = "Score Breakdown:";
			// 
			// lblCells
			// 
			this.lblCells.AutoSize = true;
			this.lblCells.ForeColor = System.Drawing.Color.PapayaWhip;
			this.lblCells.Location = new System.Drawing.Point(100, 52);
			this.lblCells.Name = "lblCells";
			this.lblCells.Size = new System.Drawing.Size(86, 13);
			this.lblCells.TabIndex = 16;
			this.lblCells.Text = "Num Cells (x 20):";
			// 
			// lblYourScore
			// 
			this.lblYourScore.AutoSize = true;
			this.lblYourScore.ForeColor = System.Drawing.Color.PapayaWhip;
			this.lblYourScore.Location = new System.Drawing.Point(78, 159);
			this.lblYourScore.Name = "lblYourScore";
			this.lblYourScore.Size = new System.Drawing.Size(63, 13);
			this.lblYourScore.TabIndex = 17;
			this.lblYourScore.Text = "Your Score:";
			// 
			// lblMinusTime
			// 
			this.lblMinusTime.AutoSize = true;
			this.lblMinusTime.ForeColor = System.Drawing.Color.PapayaWhip;
			this.lblMinusTime.Location = new System.Drawing.Point(62, 78);
			this.lblMinusTime.Name = "lblMinusTime";
			this.lblMinusTime.Size = new System.Drawing.Size(124, 13);
			this.lblMinusTime.TabIndex = 18;
			this.lblMinusTime.Text = "Minus Seconds Elapsed:";
			// 
			// lblMinusFails
			// 
			this.lblMinusFails.AutoSize = true;
			this.lblMinusFails.ForeColor = System.Drawing.Color.PapayaWhip;
			this.lblMinusFails.Location = new System.Drawing.Point(44, 103);
			this.lblMinusFails.Name = "lblMinusFails";
			this.lblMinusFails.Size = new System.Drawing.Size(142, 13);
			this.lblMinusFails.TabIndex = 19;
			this.lblMinusFails.Text = "Minus Failed Matches (x 10):";
			// 
			// cntCells
			// 
			this.cntCells.AutoSize = true;
			this.cntCells.ForeColor = System.Drawing.Color.PapayaWhip;
			this.cntCells.Location = new System.Drawing.Point(207, 52);
			this.cntCells.Name = "cntCells";
			this.cntCells.Size = new System.Drawing.Size(13, 13);
			this.cntCells.TabIndex = 20;
			this.cntCells.Text = "0";
			// 
			// cntSecsElapsed
			// 
			this.cntSecsElapsed.AutoSize = true;
			this.cntSecsElapsed.ForeColor = System.Drawing.Color.PapayaWhip;
			this.cntSecsElapsed.Location = new System.Drawing.Point(207, 78);
			this.cntSecsElapsed.Name = "cntSecsElapsed";
			this.cntSecsElapsed.Size = new System.Drawing.Size(13, 13);
			this.cntSecsElapsed.TabIndex = 21;
			this.cntSecsElapsed.Text = "0";
			// 
			// cntFailedMatches
			// 
			this.cntFailedMatches.AutoSize = true;
			this.cntFailedMatches.ForeColor = System.Drawing.Color.PapayaWhip;
			this.cntFailedMatches.Location = new System.Drawing.Point(207, 103);
			this.cntFailedMatches.Name = "cntFailedMatches";
			this.cntFailedMatches.Size = new System.Drawing.Size(13, 13);
			this.cntFailedMatches.TabIndex = 22;
			this.cntFailedMatches.Text = "0";
			// 
			// btnCopyResults
			// 
			this.btnCopyResults.BackColor = System.Drawing.Color.Silver;
			this.btnCopyResults.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCopyResults.ForeColor = System.Drawing.Color.Black;
			this.btnCopyResults.Location = new System.Drawing.Point(12, 229);
			this.btnCopyResults.Name = "btnCopyResults";
			this.btnCopyResults.Size = new System.Drawing.Size(78, 23);
			this.btnCopyResults.TabIndex = 23;
			this.btnCopyResults.Text = "Cop&y";
			this.MPToolTip.SetToolTip(this.btnCopyResults, "Click to copy the results to the clipboard.");
			this.btnCopyResults.UseVisualStyleBackColor = false;
			this.btnCopyResults.Click += new System.EventHandler(this.btnCopyResults_Click);
			// 
			// frmResults
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.SlateGray;
			this.ClientSize = new System.Drawing.Size(292, 264);
			this.Controls.Add(this.btnCopyResults);
			this.Controls.Add(this.cntFailedMatches);
			this.Controls.Add(this.cntSecsElapsed);
			this.Controls.Add(this.cntCells);
			this.Controls.Add(this.lblMinusFails);
			this.Controls.Add(this.lblMinusTime);
			this.Controls.Add(this.lblYourScore);
			this.Controls.Add(this.lblCells);
			this.Controls.Add(this.lblBreakdown);
			this.Controls.Add(this.btnRestart);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblScore);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmResults";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Results";
			this.Load += new System.EventHandler(this.frmResults_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void frmResults_Load(object sender, System.EventArgs e)
		{
			// Each cell is worth 20, each second costs 1 and each failed match costs 10. For 64
			// cells, 90 seconds and 3 fails this gives 1280 - (90 + 30) = 1160, and the result can
			// go below zero.
			score=(numCells*20)-(secElapsed + (failCount*10));
			
			cntCells.Text=(numCells*20).ToString();
			cntFailedMatches.Text="-" + (failCount*10).ToString();
			cntSecsElapsed.Text="-" + (secElapsed).ToString();

			this.lblScore.Text = score.ToString();


			if ( enableSounds )
			{
				// sndPath is joined to the file name by plain concatenation, so it must already
				// end with a directory separator.
				if ( File.Exists(sndPath + "Finished.wav")==true )
				{
					//Default Finish Sound.
					SoundPlayer p = new SoundPlayer(sndPath + "Finished.wav");
					p.Play();
				}
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnRestart_Click(object sender, System.EventArgs e)
		{
			// With no subscriber the click does nothing and the dialog stays open.
			if ( takeRestart != null )
			{
				takeRestart(this,EventArgs.Empty);
				this.Close();
			}
		}

		private void btnCopyResults_Click(object sender, System.EventArgs e)
		{
			Clipboard.SetText("Score: " + score.ToString() + " = " + "Cells: +" + (numCells*20) + " | " + "Elapsed: -" + (secElapsed).ToString() + " | " + "Failed: -" + (failCount*10));
		}
	}
}
