/*
 * Tests the frmStart and frmResults dialogs by clicking their named buttons and checking the
 * values their events and labels expose. Parallel test runs are disabled for the assembly, so
 * these window-creating tests run one at a time.
 */
using System;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DCTiles.Tests
{
	public class DialogTests
	{
		static void Click(Form f, string name)
		{
			((Button)f.Controls[name]).PerformClick();
		}

		[Fact]
		public void StartOkClampsBothValuesAndRaisesDoStart()
		{
			frmStart f = new frmStart(50, 8);
			int cell = 0, width = 0;
			f.doStart += (s, e) => { cell = ((frmStart)s).cellSize; width = ((frmStart)s).matrixWidth; };
			f.Show();
			// "500" is above the allowed range and "x" is not a number; the test expects 100 and
			// 4, both in doStart and written back to the boxes.
			f.txtCellSize.Text = "500";
			f.txtMatrixWidth.Text = "x";
			Click(f, "btnOk");
			Assert.Equal(100, cell);
			Assert.Equal(4, width);
			Assert.Equal("100", f.txtCellSize.Text);
			Assert.Equal("4", f.txtMatrixWidth.Text);
			Assert.False(f.Visible);
		}

		[Fact]
		public void StartCancelRaisesNothing()
		{
			frmStart f = new frmStart(50, 8);
			bool raised = false;
			f.doStart += (s, e) => raised = true;
			f.Show();
			Click(f, "btnCancel");
			Assert.False(raised);
			Assert.False(f.Visible);
		}

		[Fact]
		public void ResultsShowScoreCopyAndRestart()
		{
			// Expected numbers: 64 cells at 20 points each make 1280, 90 seconds cost 90, and 3
			// failures at 10 each cost 30, so 1280 − 90 − 30 = 1160.
			frmResults r = new frmResults(90, 64, 3, "", false);
			bool restarted = false;
			r.takeRestart += (s, e) => restarted = true;
			r.Show();
			Assert.Equal("1280", r.Controls["cntCells"].Text);
			Assert.Equal("-90", r.Controls["cntSecsElapsed"].Text);
			Assert.Equal("-30", r.Controls["cntFailedMatches"].Text);
			Assert.Equal("1160", r.Controls["lblScore"].Text);
			Click(r, "btnCopyResults");
			Assert.Equal("Score: 1160 = Cells: +1280 | Elapsed: -90 | Failed: -30", Clipboard.GetText());
			Click(r, "btnRestart");
			Assert.True(restarted);
			Assert.False(r.Visible);
		}
	}
}
