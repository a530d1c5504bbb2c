/*
 * Collects cell size and matrix width for a new game. The constructor stores the current values
 * and Load copies them into the text boxes. Ok parses both boxes, clamps cell size to 25-100 and
 * width to 4-16, and writes any clamped value back to its box. It then raises doStart so the
 * subscriber can read the public cellSize and matrixWidth fields before the form closes. Key
 * filters limit typing to digits, and mouse handlers show a hint for each box in lblHint.
 */
using System;
using System.Windows.Forms;
using System.Media;

namespace DCTiles
{
	/// <summary>
	/// Summary description for frmStart.
	/// </summary>
	public class frmStart : System.Windows.Forms.Form
	{
		/// <summary>
		/// Public so the doStart subscriber can read the chosen values once Ok has clamped them.
		/// </summary>
		public int cellSize;
		public int matrixWidth;
		public event EventHandler doStart;
		private System.Windows.Forms.Label lblCellSize;
		private System.Windows.Forms.Label lblMatrixWidth;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		internal System.Windows.Forms.TextBox txtCellSize;
		internal System.Windows.Forms.TextBox txtMatrixWidth;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolTip DCTToolTip;
		private System.Windows.Forms.Label lblHint;

		public frmStart(int cell, int width)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			cellSize=cell;
			matrixWidth=width;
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
			this.lblCellSize = new System.Windows.Forms.Label();
			this.lblMatrixWidth = new System.Windows.Forms.Label();
			this.txtCellSize = new System.Windows.Forms.TextBox();
			this.txtMatrixWidth = new System.Windows.Forms.TextBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.DCTToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.lblHint = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblCellSize
			// 
			this.lblCellSize.AutoSize = true;
			this.lblCellSize.ForeColor = System.Drawing.Color.PapayaWhip;
			this.lblCellSize.Location = new System.Drawing.Point(63, 38);
			this.lblCellSize.Name = "lblCellSize";
			this.lblCellSize.Size = new System.Drawing.Size(92, 13);
			this.lblCellSize.TabIndex = 0;
			this.lblCellSize.Text = "Cell Size (25-100):";
			// 
			// lblMatrixWidth
			// 
			this.lblMatrixWidth.AutoSize = true;
			this.lblMatrixWidth.ForeColor = System.Drawing.Color.PapayaWhip;
			this.lblMatrixWidth.Location = new System.Drawing.Point(56, 73);
			this.lblMatrixWidth.Name = "lblMatrixWidth";
			this.lblMatrixWidth.Size = new System.Drawing.Size(99, 13);
			this.lblMatrixWidth.TabIndex = 1;
			this.lblMatrixWidth.Text = "Matrix Width (4-16):";
			// 
			// txtCellSize
			// 
			this.txtCellSize.BackColor = System.Drawing.Color.Silver;
			this.txtCellSize.ForeColor = System.Drawing.Color.Black;
			this.txtCellSize.Location = new System.Drawing.Point(160, 35);
			this.txtCellSize.Name = "txtCellSize";
			this.txtCellSize.Size = new System.Drawing.Size(42, 20);
			this.txtCellSize.TabIndex = 2;
			this.txtCellSize.Text = "50";
			this.DCTToolTip.SetToolTip(this.txtCellSize, "This determines the size of the individual cells in the display board in pixels.");
			this.txtCellSize.MouseLeave += new System.EventHandler(this.txtCellSize_MouseLeave);
			this.txtCellSize.MouseMove += new System.Windows.Forms.MouseEventHandler(this.txtCellSize_MouseMove);
			this.txtCellSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCellSize_KeyDown);
			// 
			// txtMatrixWidth
			// 
			this.txtMatrixWidth.BackColor = System.Drawing.Color.Silver;
			this.txtMatrixWidth.ForeColor = System.Drawing.Color.Black;
			this.txtMatrixWidth.Location = new System.Drawing.Point(160, 70);
			this.txtMatrixWidth.Name = "txtMatrixWidth";
			this.txtMatrixWidth.Size = new System.Drawing.Size(42, 20);
			this.txtMatrixWidth.TabIndex = 3;
			this.txtMatrixWidth.Text = "8";
			this.DCTToolTip.SetToolTip(this.txtMatrixWidth, "Matrix size determines the number of tile rows and columns; the larger the matrix" +
				", the harder the game.\r\n\r\nExample: Matrix Width of 8 is: 8 x 8 = 64 cells.");
			this.txtMatrixWidth.MouseLeave += new System.EventHandler(this.txtMatrixWidth_MouseLeave);
			this.txtMatrixWidth.MouseMove += new System.Windows.Forms.MouseEventHandler(this.txtMatrixWidth_MouseMove);
			this.txtMatrixWidth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMatrixWidth_KeyDown);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.Silver;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCancel.Location = new System.Drawing.Point(205, 234);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.BackColor = System.Drawing.Color.Silver;
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnOk.Location = new System.Drawing.Point(124, 234);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 5;
			this.btnOk.Text = "&Ok";
			this.btnOk.UseVisualStyleBackColor = false;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// lblHint
			// 
			this.lblHint.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHint.ForeColor = System.Drawing.Color.PapayaWhip;
			this.lblHint.Location = new System.Drawing.Point(12, 117);
			this.lblHint.Name = "lblHint";
			this.lblHint.Size = new System.Drawing.Size(268, 86);
			this.lblHint.TabIndex = 6;
			// 
			// frmStart
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.SlateGray;
			this.ClientSize = new System.Drawing.Size(292, 269);
			this.Controls.Add(this.lblHint);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.txtMatrixWidth);
			this.Controls.Add(this.txtCellSize);
			this.Controls.Add(this.lblMatrixWidth);
			this.Controls.Add(this.lblCellSize);
			this.ForeColor = System.Drawing.Color.Black;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmStart";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Start Game...";
			this.Load += new System.EventHandler(this.frmStart_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		
		/// <summary>
		/// Runs after the designer has set the boxes to 50 and 8, so the values passed to the
		/// constructor replace those defaults.
		/// </summary>
		private void frmStart_Load(object sender, System.EventArgs e)
		{
			txtMatrixWidth.Text=matrixWidth.ToString();
			txtCellSize.Text=cellSize.ToString();
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// A failed parse, such as an empty box, leaves the field at 0, which the clamps below
			// raise to the minimum.
			int.TryParse(txtCellSize.Text,out cellSize);
			int.TryParse(txtMatrixWidth.Text,out matrixWidth);
			if ( cellSize < 25 )
			{
				cellSize=25;
				txtCellSize.Text=cellSize.ToString();
			}

			// For example, 250 typed as cell size becomes 100 here and the box is updated to show
			// it.
			if ( cellSize > 100 )
			{
				cellSize=100;
				txtCellSize.Text=cellSize.ToString();
			}

			if ( matrixWidth < 4 )
			{
				matrixWidth=4;
				txtMatrixWidth.Text=matrixWidth.ToString();
			}

			if ( matrixWidth > 16 )
			{
				matrixWidth=16;
				txtMatrixWidth.Text=matrixWidth.ToString();
			}

			// The subscriber must read cellSize and matrixWidth during this call; with no
			// subscriber the form stays open showing the clamped values.
			if ( doStart != null )
			{
				doStart(this, EventArgs.Empty);
				this.Close();
			}
		}

		private void txtMatrixWidth_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Passes only top-row digit keys (D0-D9), keypad digits (NumPad0-NumPad9) and a few
			// editing keys. Pasted text is not filtered, so btnOk_Click still parses and clamps.
			if ( ((e.KeyCode < Keys.D0) || (e.KeyCode > Keys.D9)) && ((e.KeyCode < Keys.NumPad0) || (e.KeyCode > Keys.NumPad9)) && (e.KeyCode != Keys.Back) && (e.KeyCode != Keys.Return) && (e.KeyCode != Keys.Delete) && (e.KeyCode != Keys.Left) && (e.KeyCode != Keys.Right))
			{
				e.SuppressKeyPress=true;
			}
		}

		private void txtCellSize_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Same key filter as the matrix width box.
			if ( ((e.KeyCode < Keys.D0) || (e.KeyCode > Keys.D9)) && ((e.KeyCode < Keys.NumPad0) || (e.KeyCode > Keys.NumPad9)) &&  (e.KeyCode != Keys.Back) && (e.KeyCode != Keys.Return) && (e.KeyCode != Keys.Delete) && (e.KeyCode != Keys.Left) && (e.KeyCode != Keys.Right))
			{
				e.SuppressKeyPress=true;
			}
		}

		/// <summary>
		/// Fires on every mouse move over the box, rewriting the same hint each time.
		/// </summary>
		private void txtCellSize_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			lblHint.Text="This determines the size of the individual cells in the display board in pixels.";
			lblHint.BackColor=System.Drawing.Color.LightSlateGray;
			lblHint.BorderStyle=System.Windows.Forms.BorderStyle.Fixed3D;
		}

		private void txtCellSize_MouseLeave(object sender, System.EventArgs e)
		{
			// Restoring SlateGray and no border makes the empty label blend into the form
			// background again.
			lblHint.Text="";
			lblHint.BorderStyle=System.Windows.Forms.BorderStyle.None;
			lblHint.BackColor=System.Drawing.Color.SlateGray;
		}

		private void txtMatrixWidth_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			lblHint.Text="Matrix size determines the number of tile rows and columns; the larger the matrix, the harder the game." + Environment.NewLine + Environment.NewLine + "Example: Matrix Width of 8 is: 8 x 8 = 64 cells.";
			lblHint.BackColor=System.Drawing.Color.LightSlateGray;
			lblHint.BorderStyle=System.Windows.Forms.BorderStyle.Fixed3D;
		}

		private void txtMatrixWidth_MouseLeave(object sender, System.EventArgs e)
		{
			lblHint.Text="";
			lblHint.BorderStyle=System.Windows.Forms.BorderStyle.None;
			lblHint.BackColor=System.Drawing.Color.SlateGray;
		}
	}
}
