/*
 * Modal dialog that collects a sync job's name, source directory, destination directory and job
 * file path. Constructors prefill the text boxes, browse buttons fill them from file-system
 * dialogs, and OK or Cancel closes the form with the matching DialogResult. Callers read the
 * read-only properties after ShowDialog returns to get whatever the boxes hold.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FileSync.Win32
{
	public class FrmJob : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelJobName;
		private System.Windows.Forms.Label labelJobSrcDir;
		private System.Windows.Forms.Label labelJobDestDir;
		private System.Windows.Forms.TextBox textBoxJobName;
		private System.Windows.Forms.TextBox textBoxJobFile;
		private System.Windows.Forms.Label labelJobFile;
		/// <summary>
		/// One folder dialog is shared by both the source and destination browse buttons.
		/// </summary>
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogDir;
		private System.Windows.Forms.Button buttonBrowseSrcDir;
		private System.Windows.Forms.Button buttonBrowseDestDir;
		private System.Windows.Forms.Button buttonBrowseJobFile;
		private System.Windows.Forms.TextBox textBoxSourceDir;
		private System.Windows.Forms.TextBox textBoxDestDir;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Button bCancel;
		private System.Windows.Forms.SaveFileDialog saveFileDialogJob;
		private System.ComponentModel.Container components = null;

		public FrmJob()
		{
			InitializeComponent();
		}

		public FrmJob(string jobName)
		{
			InitializeComponent();
			this.textBoxJobName.Text = jobName;
		}

		/// <summary>
		/// InitializeComponent must run first because it creates the text boxes; assigning their
		/// Text before that would throw NullReferenceException.
		/// </summary>
		public FrmJob(string jobName, string sourceDirectory, string destinationDirectory, string jobFileName)
		{
			InitializeComponent();

			this.textBoxJobName.Text      = jobName;
			this.textBoxSourceDir.Text    = sourceDirectory;
			this.textBoxDestDir.Text      = destinationDirectory;
			this.textBoxJobFile.Text      = jobFileName;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmJob));
			this.labelJobName = new System.Windows.Forms.Label();
			this.labelJobSrcDir = new System.Windows.Forms.Label();
			this.labelJobDestDir = new System.Windows.Forms.Label();
			this.textBoxJobName = new System.Windows.Forms.TextBox();
			this.textBoxSourceDir = new System.Windows.Forms.TextBox();
			this.textBoxDestDir = new System.Windows.Forms.TextBox();
			this.bOK = new System.Windows.Forms.Button();
			this.bCancel = new System.Windows.Forms.Button();
			this.textBoxJobFile = new System.Windows.Forms.TextBox();
			this.labelJobFile = new System.Windows.Forms.Label();
			this.folderBrowserDialogDir = new System.Windows.Forms.FolderBrowserDialog();
			this.buttonBrowseSrcDir = new System.Windows.Forms.Button();
			this.buttonBrowseDestDir = new System.Windows.Forms.Button();
			this.buttonBrowseJobFile = new System.Windows.Forms.Button();
			this.saveFileDialogJob = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// labelJobName
			// 
			this.labelJobName.Location = new System.Drawing.Point(21, 8);
			this.labelJobName.Name = "labelJobName";
			this.labelJobName.Size = new System.Drawing.Size(44, 20);
			this.labelJobName.TabIndex = 0;
			this.labelJobName.Text = "Name:";
			// 
			// labelJobSrcDir
			// 
			this.labelJobSrcDir.Location = new System.Drawing.Point(21, 32);
			this.labelJobSrcDir.Name = "labelJobSrcDir";
			this.labelJobSrcDir.Size = new System.Drawing.Size(96, 20);
			this.labelJobSrcDir.TabIndex = 1;
			this.labelJobSrcDir.Text = "Source Directory:";
			// 
			// labelJobDestDir
			// 
			this.labelJobDestDir.Location = new System.Drawing.Point(21, 72);
			this.labelJobDestDir.Name = "labelJobDestDir";
			this.labelJobDestDir.Size = new System.Drawing.Size(116, 20);
			this.labelJobDestDir.TabIndex = 2;
			this.labelJobDestDir.Text = "Destination Directory:";
			// 
			// textBoxJobName
			// 
			this.textBoxJobName.Location = new System.Drawing.Point(73, 8);
			this.textBoxJobName.Name = "textBoxJobName";
			this.textBoxJobName.Size = new System.Drawing.Size(148, 20);
			this.textBoxJobName.TabIndex = 3;
			this.textBoxJobName.Text = "";
			// 
			// textBoxSourceDir
			// 
			this.textBoxSourceDir.Location = new System.Drawing.Point(29, 48);
			this.textBoxSourceDir.Name = "textBoxSourceDir";
			this.textBoxSourceDir.Size = new System.Drawing.Size(192, 20);
			this.textBoxSourceDir.TabIndex = 4;
			this.textBoxSourceDir.Text = "";
			// 
			// textBoxDestDir
			// 
			this.textBoxDestDir.Location = new System.Drawing.Point(29, 88);
			this.textBoxDestDir.Name = "textBoxDestDir";
			this.textBoxDestDir.Size = new System.Drawing.Size(192, 20);
			this.textBoxDestDir.TabIndex = 5;
			this.textBoxDestDir.Text = "";
			// 
			// bOK
			// 
			this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bOK.Location = new System.Drawing.Point(58, 168);
			this.bOK.Name = "bOK";
			this.bOK.TabIndex = 6;
			this.bOK.Text = "OK";
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Location = new System.Drawing.Point(142, 168);
			this.bCancel.Name = "bCancel";
			this.bCancel.TabIndex = 7;
			this.bCancel.Text = "Cancel";
			// 
			// textBoxJobFile
			// 
			this.textBoxJobFile.Location = new System.Drawing.Point(29, 132);
			this.textBoxJobFile.Name = "textBoxJobFile";
			this.textBoxJobFile.Size = new System.Drawing.Size(192, 20);
			this.textBoxJobFile.TabIndex = 9;
			this.textBoxJobFile.Text = "";
			// 
			// labelJobFile
			// 
			this.labelJobFile.Location = new System.Drawing.Point(21, 116);
			this.labelJobFile.Name = "labelJobFile";
			this.labelJobFile.Size = new System.Drawing.Size(56, 20);
			this.labelJobFile.TabIndex = 8;
			this.labelJobFile.Text = "Job File:";
			// 
			// folderBrowserDialogDir
			// 
			this.folderBrowserDialogDir.Description = "Select Path";
			// 
			// buttonBrowseSrcDir
			// 
			this.buttonBrowseSrcDir.Location = new System.Drawing.Point(225, 48);
			this.buttonBrowseSrcDir.Name = "buttonBrowseSrcDir";
			this.buttonBrowseSrcDir.Size = new System.Drawing.Size(28, 16);
			this.buttonBrowseSrcDir.TabIndex = 10;
			this.buttonBrowseSrcDir.Text = "...";
			this.buttonBrowseSrcDir.Click += new System.EventHandler(this.buttonBrowseSrcDir_Click);
			// 
			// buttonBrowseDestDir
			// 
			this.buttonBrowseDestDir.Location = new System.Drawing.Point(225, 88);
			this.buttonBrowseDestDir.Name = "buttonBrowseDestDir";
			this.buttonBrowseDestDir.Size = new System.Drawing.Size(28, 16);
			this.buttonBrowseDestDir.TabIndex = 11;
			this.buttonBrowseDestDir.Text = "...";
			this.buttonBrowseDestDir.Click += new System.EventHandler(this.buttonBrowseDestDir_Click);
			// 
			// buttonBrowseJobFile
			// 
			this.buttonBrowseJobFile.Location = new System.Drawing.Point(225, 132);
			this.buttonBrowseJobFile.Name = "buttonBrowseJobFile";
			this.buttonBrowseJobFile.Size = new System.Drawing.Size(28, 16);
			this.buttonBrowseJobFile.TabIndex = 12;
			this.buttonBrowseJobFile.Text = "...";
			this.buttonBrowseJobFile.Click += new System.EventHandler(this.buttonBrowseJobFile_Click);
			// 
			// saveFileDialogJob
			// 
			this.saveFileDialogJob.DefaultExt = "fsj";
			this.saveFileDialogJob.Filter = "File Sync Jobs (.fsj)|*.fsj|All Files (*.*)|*.*";
			this.saveFileDialogJob.RestoreDirectory = true;
			this.saveFileDialogJob.Title = "Select File Sync Job File...";
			// 
			// FrmJob
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(274, 203);
			this.Controls.Add(this.buttonBrowseJobFile);
			this.Controls.Add(this.buttonBrowseDestDir);
			this.Controls.Add(this.buttonBrowseSrcDir);
			this.Controls.Add(this.textBoxJobFile);
			this.Controls.Add(this.labelJobFile);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.textBoxDestDir);
			this.Controls.Add(this.textBoxSourceDir);
			this.Controls.Add(this.textBoxJobName);
			this.Controls.Add(this.labelJobDestDir);
			this.Controls.Add(this.labelJobSrcDir);
			this.Controls.Add(this.labelJobName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "FrmJob";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FileSync - Job";
			this.ResumeLayout(false);
		}

		private void buttonBrowseSrcDir_Click(object sender, System.EventArgs e)
		{
			// The box changes only when the user confirms, so cancelling keeps the previous path.
			if (this.folderBrowserDialogDir.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				this.textBoxSourceDir.Text = this.folderBrowserDialogDir.SelectedPath;
		}

		private void buttonBrowseDestDir_Click(object sender, System.EventArgs e)
		{
			if (this.folderBrowserDialogDir.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				this.textBoxDestDir.Text = this.folderBrowserDialogDir.SelectedPath;
		}

		private void buttonBrowseJobFile_Click(object sender, System.EventArgs e)
		{
			// Only the chosen path is stored and no file is created here; with DefaultExt set, a
			// typed name without an extension gets ".fsj" appended.
			if (this.saveFileDialogJob.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				this.textBoxJobFile.Text = this.saveFileDialogJob.FileName;
		}


		/// <summary>
		/// Returns the text exactly as typed, without trimming or validation, so it may be empty.
		/// </summary>
		public string JobName
		{
			get
			{
				return this.textBoxJobName.Text;
			}
		}

		public string JobSourceDir
		{
			get
			{
				return this.textBoxSourceDir.Text;
			}
		}

		public string JobDestDir
		{
			get
			{
				return this.textBoxDestDir.Text;
			}
		}

		public string JobFileName
		{
			get
			{
				return this.textBoxJobFile.Text;
			}
		}
	}
}
