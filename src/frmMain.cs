/*
 * Runs a tile-matching memory game in which the Start menu opens a frmStart dialog, and its
 * doStart event carries the chosen cell size and width into NewGame. NewGame deals shuffled,
 * numbered buttons onto the board panel and starts a one-second clock. Every tile click goes
 * through tile_Click, which tracks the face-up unmatched tiles in firstUp and secondUp and counts
 * mismatches. When pairsLeft reaches zero it stops the clock and shows frmResults, whose
 * takeRestart event runs NewGame again.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace DCTiles
{
	/// <summary>
	/// The main window: the Game menu and the board of tiles.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Pixel side of each square tile; NewGame also derives the window size and the tile font
		/// size from it.
		/// </summary>
		internal int cellSize=50;
		internal int matrixWidth=8;
		/// <summary>
		/// Seconds counted by tmrClock since the last NewGame; reported to frmResults.
		/// </summary>
		internal int secElapsed=0;
		/// <summary>
		/// Mismatched pairs in the current game, one per mismatch.
		/// </summary>
		internal int failCount=0;
		internal bool enableSounds=true;
		internal string sndPath=Path.Combine(Application.StartupPath, "Sounds") + Path.DirectorySeparatorChar;
		/// <summary>
		/// Pairs not yet matched; the game ends when it reaches zero.
		/// </summary>
		private int pairsLeft=0;
		/// <summary>
		/// Face-up tile waiting for its partner, or null.
		/// </summary>
		private System.Windows.Forms.Button firstUp;
		/// <summary>
		/// Second tile of a mismatch, kept face up until the next tile click; otherwise null.
		/// </summary>
		private System.Windows.Forms.Button secondUp;
		private System.Windows.Forms.MenuStrip mnuMain;
		private System.Windows.Forms.ToolStripMenuItem mnuGame;
		private System.Windows.Forms.ToolStripMenuItem mnuStart;
		private System.Windows.Forms.ToolStripMenuItem mnuSounds;
		private System.Windows.Forms.Panel pnlBoard;
		private System.Windows.Forms.Timer tmrClock;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
			this.mnuMain = new System.Windows.Forms.MenuStrip();
			this.mnuGame = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuStart = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSounds = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlBoard = new System.Windows.Forms.Panel();
			this.tmrClock = new System.Windows.Forms.Timer(this.components);
			this.mnuMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// mnuMain
			// 
			this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuGame});
			this.mnuMain.Location = new System.Drawing.Point(0, 0);
			this.mnuMain.Name = "mnuMain";
			this.mnuMain.Size = new System.Drawing.Size(400, 24);
			this.mnuMain.TabIndex = 0;
			// 
			// mnuGame
			// 
			this.mnuGame.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuStart,
				this.mnuSounds});
			this.mnuGame.Name = "mnuGame";
			this.mnuGame.Size = new System.Drawing.Size(50, 20);
			this.mnuGame.Text = "&Game";
			// 
			// mnuStart
			// 
			this.mnuStart.Name = "mnuStart";
			this.mnuStart.Size = new System.Drawing.Size(152, 22);
			this.mnuStart.Text = "&Start...";
			this.mnuStart.Click += new System.EventHandler(this.mnuStart_Click);
			// 
			// mnuSounds
			// 
			this.mnuSounds.Checked = true;
			this.mnuSounds.CheckOnClick = true;
			this.mnuSounds.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnuSounds.Name = "mnuSounds";
			this.mnuSounds.Size = new System.Drawing.Size(152, 22);
			this.mnuSounds.Text = "S&ounds";
			this.mnuSounds.Click += new System.EventHandler(this.mnuSounds_Click);
			// 
			// pnlBoard
			// 
			this.pnlBoard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBoard.Location = new System.Drawing.Point(0, 24);
			this.pnlBoard.Name = "pnlBoard";
			this.pnlBoard.Size = new System.Drawing.Size(400, 400);
			this.pnlBoard.TabIndex = 1;
			// 
			// tmrClock
			// 
			this.tmrClock.Interval = 1000;
			this.tmrClock.Tick += new System.EventHandler(this.tmrClock_Tick);
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.SlateGray;
			this.ClientSize = new System.Drawing.Size(400, 424);
			this.Controls.Add(this.pnlBoard);
			this.Controls.Add(this.mnuMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MainMenuStrip = this.mnuMain;
			this.MaximizeBox = false;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DCTiles";
			this.mnuMain.ResumeLayout(false);
			this.mnuMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void mnuStart_Click(object sender, System.EventArgs e)
		{
			// The handler is attached before ShowDialog so that an OK inside the modal loop
			// reaches frmStart_doStart.
			frmStart f = new frmStart(cellSize, matrixWidth);
			f.doStart += new System.EventHandler(this.frmStart_doStart);
			f.ShowDialog(this);
		}

		private void frmStart_doStart(object sender, System.EventArgs e)
		{
			// frmStart has clamped both values before it raises doStart.
			frmStart f = (frmStart)sender;
			cellSize=f.cellSize;
			matrixWidth=f.matrixWidth;
			NewGame();
		}

		private void frmResults_takeRestart(object sender, System.EventArgs e)
		{
			NewGame();
		}

		private void mnuSounds_Click(object sender, System.EventArgs e)
		{
			// CheckOnClick has already toggled Checked when Click is raised.
			enableSounds=mnuSounds.Checked;
		}

		private void tmrClock_Tick(object sender, System.EventArgs e)
		{
			secElapsed++;
		}

		/// <summary>
		/// Deals matrixWidth x matrixWidth cells of shuffled pairs; with an odd width the last
		/// cell stays empty.
		/// </summary>
		private void NewGame()
		{
			// Disposing a control removes it from the panel's Controls, so index 0 is always the
			// next remaining tile.
			while ( pnlBoard.Controls.Count > 0 )
			{
				pnlBoard.Controls[0].Dispose();
			}

			// Integer division: width 5 gives 25/2 = 12 pairs and 24 tiles, so the bottom-right
			// cell gets no button.
			pairsLeft=matrixWidth*matrixWidth/2;
			int[] numbers=new int[pairsLeft*2];
			for ( int i=0; i < numbers.Length; i++ )
			{
				// Fills 1,1,2,2,3,3,… so each number appears exactly twice.
				numbers[i]=i/2+1;
			}

			Random rnd=new Random();
			// Fisher–Yates shuffle: each position from the end swaps with a random index in 0..i.
			for ( int i=numbers.Length-1; i > 0; i-- )
			{
				int j=rnd.Next(i+1);
				int n=numbers[i];
				numbers[i]=numbers[j];
				numbers[j]=n;
			}

			// Sizing the client area to the grid plus the menu height makes the docked panel
			// exactly the grid; for example, width 4 with 30 px cells gives 120 px.
			this.ClientSize=new System.Drawing.Size(matrixWidth*cellSize, matrixWidth*cellSize + mnuMain.Height);
			pnlBoard.Font=new System.Drawing.Font("Verdana", cellSize/3, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			for ( int i=0; i < numbers.Length; i++ )
			{
				Button b=new Button();
				b.BackColor=System.Drawing.Color.Silver;
				b.FlatStyle=System.Windows.Forms.FlatStyle.Popup;
				// Row-major layout: with width 4 and 30 px cells, i=6 goes to column 2, row 1, at
				// (60,30).
				b.Location=new System.Drawing.Point((i % matrixWidth)*cellSize, (i / matrixWidth)*cellSize);
				b.Size=new System.Drawing.Size(cellSize, cellSize);
				b.Tag=numbers[i];
				b.Click += new System.EventHandler(this.tile_Click);
				pnlBoard.Controls.Add(b);
			}

			firstUp=null;
			secondUp=null;
			secElapsed=0;
			failCount=0;
			tmrClock.Start();
		}

		private void TurnUp(Button b, bool up)
		{
			// Empty Text marks a face-down tile; tile_Click relies on this.
			b.Text=up ? b.Tag.ToString() : "";
			b.BackColor=up ? System.Drawing.Color.PapayaWhip : System.Drawing.Color.Silver;
		}

		private void tile_Click(object sender, System.EventArgs e)
		{
			Button b=(Button)sender;
			// Ignores matched tiles, the waiting firstUp and a face-up mismatched tile.
			if ( b.Text != "" )
			{
				return;
			}

			// A mismatched pair stays up until the next tile is clicked.
			if ( secondUp != null )
			{
				TurnUp(firstUp, false);
				TurnUp(secondUp, false);
				firstUp=null;
				secondUp=null;
			}

			TurnUp(b, true);
			if ( firstUp == null )
			{
				firstUp=b;
			}
			else if ( firstUp.Text == b.Text )
			{
				// Matched tiles stay face up for good; clearing firstUp makes the next click begin
				// a new pair.
				firstUp=null;
				pairsLeft--;
				if ( pairsLeft == 0 )
				{
					tmrClock.Stop();
					// The cell count includes the empty cell when the width is odd.
					frmResults r=new frmResults(secElapsed, matrixWidth*matrixWidth, failCount, sndPath, enableSounds);
					r.takeRestart += new System.EventHandler(this.frmResults_takeRestart);
					r.ShowDialog(this);
				}
			}
			else
			{
				// Leaves both tiles up; the secondUp branch above turns them down on the next
				// click.
				failCount++;
				secondUp=b;
			}
		}
	}
}
