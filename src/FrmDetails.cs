/*
 * Shows a window with two panels that compare the metadata of a source file and a destination
 * file: name, folder, size in KB, and the created, modified and last-accessed dates. The
 * constructor stores the two paths, builds the controls, then calls GetInfo, which reads each path
 * through FileInfo and fills in that panel's text boxes and value labels. When only one path is
 * empty, its panel keeps its blank captions. Resizing the form keeps the left-docked source panel
 * at half the form's width.
 */
#region Using Directives
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using FileSync.Core;
#endregion
namespace FileSync.Win32
{
	public class FrmDetails : System.Windows.Forms.Form
	{
		#region Constructors and Destructor
                /// <summary>
                /// These hold the paths passed to the constructor; an empty string marks a side
                /// with no file, and GetInfo branches on that.
                /// </summary>
                private string srcFile;
                private string destFile;

                public FrmDetails(string sourceFile, string destinationFile)
                {
                        //
                        // Required for Windows Form Designer support
                        //
                        InitializeComponent();
                        // The paths are set after InitializeComponent and before GetInfo, because
                        // GetInfo writes into the controls built there and reads these fields.
                        srcFile = sourceFile;
                        destFile = destinationFile;
                        GetInfo();
                }

                /// <summary>
                /// Designer components are released only when disposing is true, and then the base
                /// form frees its own resources.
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
                #endregion
                #region Windows Form Designer generated code

                private Panel panelSource;
		private Panel panelDest;
		private Label labelSourceAttributes;
		private Label labelSourceAccessed;
		private Label labelSourceModified;
		private Label labelSourceCreated;
		private Label labelSourceSizeValue;
		private Label labelSourceSize;
		private Label labelSourceLocation;
		private TextBox textBoxSourceFile;
		private Label labelSourceFile;
		private Label labelDestAttributes;
		private Label labelDestAccessed;
		private Label labelDestModified;
		private Label labelDestCreated;
		private Label labelDestSizeValue;
		private Label labelDestSize;
		private Label labelDestLocation;
		private TextBox textBoxDestFile;
		private Label labelDestFile;
		private TextBox textBoxSourceLocationPath;
		private TextBox textBoxDestLocationPath;
		private Label labelSourceCreatedValue;
		private Label labelSourceModifiedValue;
		private Label labelSourceAccessedValue;
		private Label labelDestAccessedValue;
		private Label labelDestModifiedValue;
		private Label labelDestCreatedValue;
		// Required designer variable.
		private System.ComponentModel.Container components = null;

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmDetails));
			this.panelSource = new System.Windows.Forms.Panel();
			this.labelSourceAccessedValue = new System.Windows.Forms.Label();
			this.labelSourceModifiedValue = new System.Windows.Forms.Label();
			this.labelSourceCreatedValue = new System.Windows.Forms.Label();
			this.textBoxSourceLocationPath = new System.Windows.Forms.TextBox();
			this.labelSourceAttributes = new System.Windows.Forms.Label();
			this.labelSourceAccessed = new System.Windows.Forms.Label();
			this.labelSourceModified = new System.Windows.Forms.Label();
			this.labelSourceCreated = new System.Windows.Forms.Label();
			this.labelSourceSizeValue = new System.Windows.Forms.Label();
			this.labelSourceSize = new System.Windows.Forms.Label();
			this.labelSourceLocation = new System.Windows.Forms.Label();
			this.textBoxSourceFile = new System.Windows.Forms.TextBox();
			this.labelSourceFile = new System.Windows.Forms.Label();
			this.panelDest = new System.Windows.Forms.Panel();
			this.labelDestAccessedValue = new System.Windows.Forms.Label();
			this.labelDestModifiedValue = new System.Windows.Forms.Label();
			this.labelDestCreatedValue = new System.Windows.Forms.Label();
			this.textBoxDestLocationPath = new System.Windows.Forms.TextBox();
			this.labelDestAttributes = new System.Windows.Forms.Label();
			this.labelDestAccessed = new System.Windows.Forms.Label();
			this.labelDestModified = new System.Windows.Forms.Label();
			this.labelDestCreated = new System.Windows.Forms.Label();
			this.labelDestSizeValue = new System.Windows.Forms.Label();
			this.labelDestSize = new System.Windows.Forms.Label();
			this.labelDestLocation = new System.Windows.Forms.Label();
			this.textBoxDestFile = new System.Windows.Forms.TextBox();
			this.labelDestFile = new System.Windows.Forms.Label();
			this.panelSource.SuspendLayout();
			this.panelDest.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelSource
			// 
			this.panelSource.Controls.Add(this.labelSourceAccessedValue);
			this.panelSource.Controls.Add(this.labelSourceModifiedValue);
			this.panelSource.Controls.Add(this.labelSourceCreatedValue);
			this.panelSource.Controls.Add(this.textBoxSourceLocationPath);
			this.panelSource.Controls.Add(this.labelSourceAttributes);
			this.panelSource.Controls.Add(this.labelSourceAccessed);
			this.panelSource.Controls.Add(this.labelSourceModified);
			this.panelSource.Controls.Add(this.labelSourceCreated);
			this.panelSource.Controls.Add(this.labelSourceSizeValue);
			this.panelSource.Controls.Add(this.labelSourceSize);
			this.panelSource.Controls.Add(this.labelSourceLocation);
			this.panelSource.Controls.Add(this.textBoxSourceFile);
			this.panelSource.Controls.Add(this.labelSourceFile);
			this.panelSource.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelSource.Location = new System.Drawing.Point(0, 0);
			this.panelSource.Name = "panelSource";
			this.panelSource.Size = new System.Drawing.Size(208, 289);
			this.panelSource.TabIndex = 0;
			// 
			// labelSourceAccessedValue
			// 
			this.labelSourceAccessedValue.Location = new System.Drawing.Point(76, 160);
			this.labelSourceAccessedValue.Name = "labelSourceAccessedValue";
			this.labelSourceAccessedValue.Size = new System.Drawing.Size(116, 16);
			this.labelSourceAccessedValue.TabIndex = 27;
			// 
			// labelSourceModifiedValue
			// 
			this.labelSourceModifiedValue.Location = new System.Drawing.Point(76, 144);
			this.labelSourceModifiedValue.Name = "labelSourceModifiedValue";
			this.labelSourceModifiedValue.Size = new System.Drawing.Size(116, 16);
			this.labelSourceModifiedValue.TabIndex = 26;
			// 
			// labelSourceCreatedValue
			// 
			this.labelSourceCreatedValue.Location = new System.Drawing.Point(76, 124);
			this.labelSourceCreatedValue.Name = "labelSourceCreatedValue";
			this.labelSourceCreatedValue.Size = new System.Drawing.Size(116, 16);
			this.labelSourceCreatedValue.TabIndex = 25;
			// 
			// textBoxSourceLocationPath
			// 
			this.textBoxSourceLocationPath.BackColor = System.Drawing.SystemColors.ControlLight;
			this.textBoxSourceLocationPath.Location = new System.Drawing.Point(20, 68);
			this.textBoxSourceLocationPath.Name = "textBoxSourceLocationPath";
			this.textBoxSourceLocationPath.ReadOnly = true;
			this.textBoxSourceLocationPath.Size = new System.Drawing.Size(128, 20);
			this.textBoxSourceLocationPath.TabIndex = 24;
			this.textBoxSourceLocationPath.Text = "";
			// 
			// labelSourceAttributes
			// 
			this.labelSourceAttributes.Location = new System.Drawing.Point(8, 196);
			this.labelSourceAttributes.Name = "labelSourceAttributes";
			this.labelSourceAttributes.Size = new System.Drawing.Size(60, 16);
			this.labelSourceAttributes.TabIndex = 23;
			this.labelSourceAttributes.Text = "Attributes:";
			// 
			// labelSourceAccessed
			// 
			this.labelSourceAccessed.Location = new System.Drawing.Point(8, 160);
			this.labelSourceAccessed.Name = "labelSourceAccessed";
			this.labelSourceAccessed.Size = new System.Drawing.Size(60, 16);
			this.labelSourceAccessed.TabIndex = 22;
			this.labelSourceAccessed.Text = "Accessed:";
			// 
			// labelSourceModified
			// 
			this.labelSourceModified.Location = new System.Drawing.Point(8, 144);
			this.labelSourceModified.Name = "labelSourceModified";
			this.labelSourceModified.Size = new System.Drawing.Size(60, 16);
			this.labelSourceModified.TabIndex = 21;
			this.labelSourceModified.Text = "Modified:";
			// 
			// labelSourceCreated
			// 
			this.labelSourceCreated.Location = new System.Drawing.Point(8, 124);
			this.labelSourceCreated.Name = "labelSourceCreated";
			this.labelSourceCreated.Size = new System.Drawing.Size(60, 16);
			this.labelSourceCreated.TabIndex = 20;
			this.labelSourceCreated.Text = "Created:";
			// 
			// labelSourceSizeValue
			// 
			this.labelSourceSizeValue.Location = new System.Drawing.Point(60, 96);
			this.labelSourceSizeValue.Name = "labelSourceSizeValue";
			this.labelSourceSizeValue.Size = new System.Drawing.Size(76, 16);
			this.labelSourceSizeValue.TabIndex = 19;
			// 
			// labelSourceSize
			// 
			this.labelSourceSize.Location = new System.Drawing.Point(8, 96);
			this.labelSourceSize.Name = "labelSourceSize";
			this.labelSourceSize.Size = new System.Drawing.Size(36, 16);
			this.labelSourceSize.TabIndex = 18;
			this.labelSourceSize.Text = "Size:";
			// 
			// labelSourceLocation
			// 
			this.labelSourceLocation.Location = new System.Drawing.Point(8, 52);
			this.labelSourceLocation.Name = "labelSourceLocation";
			this.labelSourceLocation.Size = new System.Drawing.Size(60, 16);
			this.labelSourceLocation.TabIndex = 16;
			this.labelSourceLocation.Text = "Location:";
			// 
			// textBoxSourceFile
			// 
			this.textBoxSourceFile.BackColor = System.Drawing.SystemColors.ControlLight;
			this.textBoxSourceFile.Location = new System.Drawing.Point(20, 24);
			this.textBoxSourceFile.Name = "textBoxSourceFile";
			this.textBoxSourceFile.ReadOnly = true;
			this.textBoxSourceFile.Size = new System.Drawing.Size(128, 20);
			this.textBoxSourceFile.TabIndex = 15;
			this.textBoxSourceFile.Text = "";
			// 
			// labelSourceFile
			// 
			this.labelSourceFile.Location = new System.Drawing.Point(8, 4);
			this.labelSourceFile.Name = "labelSourceFile";
			this.labelSourceFile.Size = new System.Drawing.Size(68, 16);
			this.labelSourceFile.TabIndex = 14;
			this.labelSourceFile.Text = "Source File:";
			// 
			// panelDest
			// 
			this.panelDest.Controls.Add(this.labelDestAccessedValue);
			this.panelDest.Controls.Add(this.labelDestModifiedValue);
			this.panelDest.Controls.Add(this.labelDestCreatedValue);
			this.panelDest.Controls.Add(this.textBoxDestLocationPath);
			this.panelDest.Controls.Add(this.labelDestAttributes);
			this.panelDest.Controls.Add(this.labelDestAccessed);
			this.panelDest.Controls.Add(this.labelDestModified);
			this.panelDest.Controls.Add(this.labelDestCreated);
			this.panelDest.Controls.Add(this.labelDestSizeValue);
			this.panelDest.Controls.Add(this.labelDestSize);
			this.panelDest.Controls.Add(this.labelDestLocation);
			this.panelDest.Controls.Add(this.textBoxDestFile);
			this.panelDest.Controls.Add(this.labelDestFile);
			this.panelDest.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelDest.Location = new System.Drawing.Point(0, 0);
			this.panelDest.Name = "panelDest";
			this.panelDest.Size = new System.Drawing.Size(424, 289);
			this.panelDest.TabIndex = 21;
			// 
			// labelDestAccessedValue
			// 
			this.labelDestAccessedValue.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelDestAccessedValue.Location = new System.Drawing.Point(294, 160);
			this.labelDestAccessedValue.Name = "labelDestAccessedValue";
			this.labelDestAccessedValue.Size = new System.Drawing.Size(118, 16);
			this.labelDestAccessedValue.TabIndex = 33;
			// 
			// labelDestModifiedValue
			// 
			this.labelDestModifiedValue.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelDestModifiedValue.Location = new System.Drawing.Point(294, 144);
			this.labelDestModifiedValue.Name = "labelDestModifiedValue";
			this.labelDestModifiedValue.Size = new System.Drawing.Size(118, 16);
			this.labelDestModifiedValue.TabIndex = 32;
			// 
			// labelDestCreatedValue
			// 
			this.labelDestCreatedValue.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelDestCreatedValue.Location = new System.Drawing.Point(294, 124);
			this.labelDestCreatedValue.Name = "labelDestCreatedValue";
			this.labelDestCreatedValue.Size = new System.Drawing.Size(118, 16);
			this.labelDestCreatedValue.TabIndex = 31;
			// 
			// textBoxDestLocationPath
			// 
			this.textBoxDestLocationPath.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.textBoxDestLocationPath.BackColor = System.Drawing.SystemColors.ControlLight;
			this.textBoxDestLocationPath.Location = new System.Drawing.Point(226, 68);
			this.textBoxDestLocationPath.Name = "textBoxDestLocationPath";
			this.textBoxDestLocationPath.ReadOnly = true;
			this.textBoxDestLocationPath.Size = new System.Drawing.Size(128, 20);
			this.textBoxDestLocationPath.TabIndex = 30;
			this.textBoxDestLocationPath.Text = "";
			// 
			// labelDestAttributes
			// 
			this.labelDestAttributes.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelDestAttributes.Location = new System.Drawing.Point(226, 196);
			this.labelDestAttributes.Name = "labelDestAttributes";
			this.labelDestAttributes.Size = new System.Drawing.Size(60, 16);
			this.labelDestAttributes.TabIndex = 29;
			this.labelDestAttributes.Text = "Attributes:";
			// 
			// labelDestAccessed
			// 
			this.labelDestAccessed.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelDestAccessed.Location = new System.Drawing.Point(226, 160);
			this.labelDestAccessed.Name = "labelDestAccessed";
			this.labelDestAccessed.Size = new System.Drawing.Size(60, 16);
			this.labelDestAccessed.TabIndex = 28;
			this.labelDestAccessed.Text = "Accessed:";
			// 
			// labelDestModified
			// 
			this.labelDestModified.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelDestModified.Location = new System.Drawing.Point(226, 144);
			this.labelDestModified.Name = "labelDestModified";
			this.labelDestModified.Size = new System.Drawing.Size(60, 16);
			this.labelDestModified.TabIndex = 27;
			this.labelDestModified.Text = "Modified:";
			// 
			// labelDestCreated
			// 
			this.labelDestCreated.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelDestCreated.Location = new System.Drawing.Point(226, 124);
			this.labelDestCreated.Name = "labelDestCreated";
			this.labelDestCreated.Size = new System.Drawing.Size(60, 16);
			this.labelDestCreated.TabIndex = 26;
			this.labelDestCreated.Text = "Created:";
			// 
			// labelDestSizeValue
			// 
			this.labelDestSizeValue.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelDestSizeValue.Location = new System.Drawing.Point(278, 96);
			this.labelDestSizeValue.Name = "labelDestSizeValue";
			this.labelDestSizeValue.Size = new System.Drawing.Size(76, 16);
			this.labelDestSizeValue.TabIndex = 25;
			// 
			// labelDestSize
			// 
			this.labelDestSize.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelDestSize.Location = new System.Drawing.Point(226, 96);
			this.labelDestSize.Name = "labelDestSize";
			this.labelDestSize.Size = new System.Drawing.Size(36, 16);
			this.labelDestSize.TabIndex = 24;
			this.labelDestSize.Text = "Size:";
			// 
			// labelDestLocation
			// 
			this.labelDestLocation.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelDestLocation.Location = new System.Drawing.Point(222, 52);
			this.labelDestLocation.Name = "labelDestLocation";
			this.labelDestLocation.Size = new System.Drawing.Size(56, 16);
			this.labelDestLocation.TabIndex = 22;
			this.labelDestLocation.Text = "Location:";
			// 
			// textBoxDestFile
			// 
			this.textBoxDestFile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.textBoxDestFile.BackColor = System.Drawing.SystemColors.ControlLight;
			this.textBoxDestFile.Location = new System.Drawing.Point(226, 24);
			this.textBoxDestFile.Name = "textBoxDestFile";
			this.textBoxDestFile.ReadOnly = true;
			this.textBoxDestFile.Size = new System.Drawing.Size(128, 20);
			this.textBoxDestFile.TabIndex = 21;
			this.textBoxDestFile.Text = "";
			// 
			// labelDestFile
			// 
			this.labelDestFile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelDestFile.Location = new System.Drawing.Point(218, 4);
			this.labelDestFile.Name = "labelDestFile";
			this.labelDestFile.Size = new System.Drawing.Size(88, 16);
			this.labelDestFile.TabIndex = 20;
			this.labelDestFile.Text = "Destination File:";
			// 
			// FrmDetails
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(424, 289);
			this.Controls.Add(this.panelSource);
			this.Controls.Add(this.panelDest);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "FrmDetails";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FileSync - Details";
			this.Resize += new System.EventHandler(this.FrmDetails_Resize);
			this.panelSource.ResumeLayout(false);
			this.panelDest.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		#region Event Handlers

		/// <summary>
		/// Each resize goes through ResizeForm so the split between the panels is recomputed.
		/// </summary>
		private void FrmDetails_Resize(object sender, System.EventArgs e)
		{
			ResizeForm();
		}
		#endregion
		#region Functions and Subroutines

		/// <summary>
		/// Width is the form's outer width, borders included, so a 432-pixel form gives the source
		/// panel 216 pixels; the right-docked destination panel is not resized here.
		/// </summary>
		private void ResizeForm()
		{
			panelSource.Width = Width/2;
 		
		}

		/// <summary>
		/// The branch is chosen by which paths are non-empty: both, only the source, or only the
		/// destination.
		/// </summary>
		private void GetInfo()
		{
			if(srcFile != "" && destFile != "")
			{
				FileInfo srcFileInfo = new FileInfo(srcFile);
				FileInfo destFileInfo = new FileInfo(destFile);
				textBoxSourceFile.Text = srcFileInfo.Name;
				textBoxDestFile.Text = destFileInfo.Name;

				// Integer division by 1000 truncates, so a 2,999-byte file shows "2 KB" and
				// anything under 1000 bytes shows "0 KB".
				labelSourceSizeValue.Text = string.Concat((srcFileInfo.Length/1000), " KB");
				labelDestSizeValue.Text = string.Concat((destFileInfo.Length/1000), " KB");

				textBoxSourceLocationPath.Text = srcFileInfo.Directory.ToString();
				textBoxDestLocationPath.Text = destFileInfo.Directory.ToString();

				// ToShortDateString drops the time of day and follows the current culture's
				// format, so two files changed on the same day show identical dates.
				labelSourceCreatedValue.Text = srcFileInfo.CreationTime.ToShortDateString();
				labelDestCreatedValue.Text = destFileInfo.CreationTime.ToShortDateString();

				labelSourceModifiedValue.Text = srcFileInfo.LastWriteTime.ToShortDateString();
				labelDestModifiedValue.Text = destFileInfo.LastWriteTime.ToShortDateString();

				labelSourceAccessedValue.Text = srcFileInfo.LastAccessTime.ToShortDateString();
				labelDestAccessedValue.Text = destFileInfo.LastAccessTime.ToShortDateString();
			} 
			else if (destFile == "")
			{
				// This is the source-only case; the destination panel keeps its empty fields.
				FileInfo srcFileInfo = new FileInfo(srcFile);

				textBoxSourceFile.Text = srcFileInfo.Name;

				labelSourceSizeValue.Text = string.Concat((srcFileInfo.Length/1000), " KB");
				textBoxSourceLocationPath.Text = srcFileInfo.Directory.ToString();
				labelSourceCreatedValue.Text = srcFileInfo.CreationTime.ToShortDateString();
				labelSourceModifiedValue.Text = srcFileInfo.LastWriteTime.ToShortDateString();
				labelSourceAccessedValue.Text = srcFileInfo.LastAccessTime.ToShortDateString();
			} 
			else if (srcFile == "")
			{
				// This is the destination-only case, which mirrors the source-only branch for the
				// right panel.
				FileInfo destFileInfo = new FileInfo(destFile);

				textBoxDestFile.Text = destFileInfo.Name;

				labelDestSizeValue.Text = string.Concat((destFileInfo.Length/1000), " KB");
				textBoxDestLocationPath.Text = destFileInfo.Directory.ToString();
				labelDestCreatedValue.Text = destFileInfo.CreationTime.ToShortDateString();
				labelDestModifiedValue.Text = destFileInfo.LastWriteTime.ToShortDateString();
				labelDestAccessedValue.Text = destFileInfo.LastAccessTime.ToShortDateString();
			}
		}
		#endregion
	}
}
