/*
 * End-to-end tests of frmMain that drive the Game menu and click tiles, then check the board, the
 * counters and the results dialog. Modal dialogs are answered through WhenOpen, whose polling
 * timer must be armed before the click that opens the dialog, because ShowDialog blocks the test
 * until the dialog closes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DCTiles.Tests
{
	public class MainTests
	{
		/// <summary>
		/// Runs act on the first open T once it shows; for dialogs shown modally. A dialog that
		/// act leaves open is closed, so a broken job fails instead of hanging.
		/// </summary>
		static void WhenOpen<T>(Action<T> act) where T : Form
		{
			// A Windows Forms timer ticks on the UI thread, so it keeps firing inside the modal
			// dialog's message loop.
			Timer t = new Timer();
			t.Interval = 50;
			t.Tick += (s, e) =>
			{
				T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
				if (f != null)
				{
					t.Stop();
					act(f);
					f.Close();
				}
			};
			t.Start();
		}

		static ToolStripMenuItem MenuItem(frmMain main, int index)
		{
			// Index 0 is Start and index 1 is Sounds, under the first top-level menu item.
			return (ToolStripMenuItem)((ToolStripMenuItem)main.MainMenuStrip.Items[0]).DropDownItems[index];
		}

		static Button[] StartGame(frmMain main, string cell, string width)
		{
			WhenOpen<frmStart>(f =>
			{
				f.txtCellSize.Text = cell;
				f.txtMatrixWidth.Text = width;
				((Button)f.Controls["btnOk"]).PerformClick();
			});
			MenuItem(main, 0).PerformClick();
			// Read after the Start dialog has closed and NewGame has built the new tiles.
			return main.Controls["pnlBoard"].Controls.OfType<Button>().ToArray();
		}

		[Fact]
		public void StartBuildsBoardOfChosenSize()
		{
			frmMain main = new frmMain();
			main.Show();
			Button[] tiles = StartGame(main, "30", "4");
			Assert.Equal(16, tiles.Length);
			Assert.All(tiles, b => Assert.Equal(new System.Drawing.Size(30, 30), b.Size));
			Assert.Equal(8, tiles.Select(b => b.Tag).Distinct().Count());
			// 4 cells × 30 px gives a 120 px high board.
			Assert.Equal(120, main.Controls["pnlBoard"].ClientSize.Height);

			tiles = StartGame(main, "30", "5");
			// Width 5 gives 12 pairs, so the cell at column 4, row 4, (120,120), stays empty.
			Assert.Equal(24, tiles.Length);
			Assert.Equal(24, tiles.Select(b => b.Location).Distinct().Count());
			Assert.DoesNotContain(tiles, b => b.Location == new System.Drawing.Point(120, 120));
			main.Close();
		}

		[Fact]
		public void PlayToResultsThenRestart()
		{
			frmMain main = new frmMain();
			main.Show();
			Button[] tiles = StartGame(main, "30", "4");
			var pairs = tiles.GroupBy(b => b.Tag).Select(g => g.ToArray()).ToArray();

			// Order: a mismatch makes failCount 1, re-clicking the shown tile is ignored, and the
			// next click turns both mismatched tiles down and starts pair 2.
			pairs[0][0].PerformClick();
			pairs[1][0].PerformClick();
			Assert.Equal(1, main.failCount);
			Assert.Equal(pairs[1][0].Tag.ToString(), pairs[1][0].Text);
			pairs[1][0].PerformClick();
			Assert.Equal(1, main.failCount);
			pairs[2][0].PerformClick();
			Assert.Equal("", pairs[0][0].Text);
			Assert.Equal("", pairs[1][0].Text);
			pairs[2][1].PerformClick();
			Assert.Equal(pairs[2][0].Tag.ToString(), pairs[2][1].Text);

			string cells = null, failed = null;
			bool allUp = false;
			// Armed before the final match, which opens frmResults modally from inside the click.
			WhenOpen<frmResults>(r =>
			{
				allUp = tiles.All(b => b.Text != "");
				cells = r.Controls["cntCells"].Text;
				failed = r.Controls["cntFailedMatches"].Text;
				((Button)r.Controls["btnRestart"]).PerformClick();
			});
			// Matches the 7 remaining pairs; the last click shows the results, and Restart runs
			// NewGame before the click returns.
			foreach (Button[] p in pairs.Where((p, i) => i != 2))
			{
				p[0].PerformClick();
				p[1].PerformClick();
			}
			Assert.True(allUp);
			// 16 cells give 320 and one failure gives −10.
			Assert.Equal("320", cells);
			Assert.Equal("-10", failed);
			Assert.Equal(0, main.secElapsed);
			Assert.Equal(0, main.failCount);
			Assert.All(main.Controls["pnlBoard"].Controls.OfType<Button>(), b => Assert.Equal("", b.Text));
			main.Close();
		}

		[Fact]
		public void ClockCountsSecondsAndSoundsToggles()
		{
			frmMain main = new frmMain();
			main.Show();
			StartGame(main, "30", "4");
			// Pumps messages for 1.5 s so the 1000 ms clock ticks exactly once.
			DateTime until = DateTime.Now.AddSeconds(1.5);
			while (DateTime.Now < until)
			{
				Application.DoEvents();
			}
			Assert.Equal(1, main.secElapsed);

			Assert.True(main.enableSounds);
			MenuItem(main, 1).PerformClick();
			Assert.False(main.enableSounds);
			MenuItem(main, 1).PerformClick();
			Assert.True(main.enableSounds);
			main.Close();
		}
	}
}
