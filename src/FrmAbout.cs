/*
 * Builds a fixed-size About dialog whose two labels show the program name and
 * Application.ProductVersion. Its OK button is the accept button and carries DialogResult.OK, so
 * clicking it or pressing Enter ends ShowDialog with that result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FileSync.Win32
{
	/// <summary>
	/// Modal dialog showing the program's name and version; OK closes it through its DialogResult.
	/// </summary>
	public class FrmAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.Button bOK;
		private System.ComponentModel.Container components = null;

		public FrmAbout()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelName = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.bOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(21, 12);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(200, 20);
			this.labelName.TabIndex = 0;
			this.labelName.Text = "FileSync";
			// 
			// labelVersion
			// 
			this.labelVersion.Location = new System.Drawing.Point(21, 36);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(200, 20);
			this.labelVersion.TabIndex = 1;
			this.labelVersion.Text = "Version " + Application.ProductVersion;
			// 
			// bOK
			// 
			this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bOK.Location = new System.Drawing.Point(100, 68);
			this.bOK.Name = "bOK";
			this.bOK.TabIndex = 2;
			this.bOK.Text = "OK";
			// 
			// FrmAbout
			// 
			this.AcceptButton = this.bOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(274, 103);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.labelName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmAbout";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About FileSync";
			this.ResumeLayout(false);
		}
	}
}
