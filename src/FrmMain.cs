/*
 * Runs the main FileSync window. The user picks a source and a destination folder, and Compare
 * asks a FileSync.Core.Engine for two DataTables of entries. ShowFiles turns those tables into
 * five-column list rows: source path, source created date, sync marker, destination path and
 * destination created date. Each sync menu item validates both folders, runs one engine sync
 * method on the UI thread, then reruns Compare to rebuild the list. The job fields hold the
 * current job's name, folders and file name. FileSync.Core.Config writes and reads these through
 * the New, Save and Load Job menu items, and the job name also feeds the window caption.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;

namespace FileSync.Win32
{
	public class FrmMain : System.Windows.Forms.Form
	{
		private MainMenu mainMenu1;
		private MenuItem menuItemFile;
		private MenuItem menuItemExit;
		private MenuItem menuItemTools;
		private MenuItem menuItemHelp;
		private MenuItem menuItemSync;
		private MenuItem menuItemCompare;
		private TextBox textBoxDestDir;
		private TextBox textBoxSrcDir;
		private Label labelDestDir;
		private Label labelSrcDir;
		private FolderBrowserDialog folderBrowserDialogDestDir;
		private FolderBrowserDialog folderBrowserDialogSrcDir;
		private Button bBrowseDestDir;
		private Button bBrowseSrcDir;
		private StatusBar statusBarMain;
		private ColumnHeader columnHeaderSrcPath;
		private ColumnHeader columnHeaderSrcCreatedDate;
		private ListView listViewFiles;
		private ColumnHeader columnHeaderDestPath;
		private ColumnHeader columnHeaderDestCreated;
		private ColumnHeader columnHeaderSync;
		private MenuItem menuItemAbout;
		private MenuItem menuItemFileDetails;
		private ContextMenu contextMenuFiles;
		private MenuItem menuItemSeparator01;
		private MenuItem menuItemSyncAll;
		private MenuItem menuItemSyncSrcToDest;
		private MenuItem menuItemSyncDestToSrc;
		/// <summary>
		/// Set only by Compare from the engine's SourceFiles. ShowFiles reads the "directory"
		/// (bool), "path" and "createdDate" (string) columns of each row.
		/// </summary>
		private DataTable dtSrcFiles;
		/// <summary>
		/// Set only by Compare from the engine's DestinationFiles. It has the same columns as
		/// dtSrcFiles.
		/// </summary>
		private DataTable dtDestFiles;
		/// <summary>
		/// Replaced by a fresh Engine on every Compare, so each sync handler calls whichever
		/// instance the last compare left.
		/// </summary>
		private FileSync.Core.Engine syncEngine;
		private FileSync.Core.Config config;
		/// <summary>
		/// An empty string means no job is active. The sync handlers and the job handlers test it
		/// against "" to decide whether the caption carries a job name.
		/// </summary>
		private string jobName;
		private string jobSrcDir;
		private string jobDestDir;
		/// <summary>
		/// Holds the path chosen in the job dialog, or the path opened by Load Job. Save Job passes
		/// it back to prefill the dialog.
		/// </summary>
		private string jobFileName;
		private MenuItem menuItemNewJob;
		private MenuItem menuItemSaveJob;
		private SaveFileDialog saveFileDialogJob;
		private MenuItem menuItemSeparator02;
		private MenuItem menuItemLoadJob;
		private OpenFileDialog openFileDialogJob;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The job strings start as "" rather than null, so every later comparison with ""
			// behaves the same before any job exists.
			syncEngine = new FileSync.Core.Engine();
			config = new FileSync.Core.Config();
			jobName = "";
			jobSrcDir = "";
			jobDestDir = "";
			jobFileName = "";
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmMain));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemFile = new System.Windows.Forms.MenuItem();
			this.menuItemNewJob = new System.Windows.Forms.MenuItem();
			this.menuItemSaveJob = new System.Windows.Forms.MenuItem();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			this.menuItemSync = new System.Windows.Forms.MenuItem();
			this.menuItemCompare = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator01 = new System.Windows.Forms.MenuItem();
			this.menuItemSyncAll = new System.Windows.Forms.MenuItem();
			this.menuItemSyncSrcToDest = new System.Windows.Forms.MenuItem();
			this.menuItemSyncDestToSrc = new System.Windows.Forms.MenuItem();
			this.menuItemTools = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.textBoxDestDir = new System.Windows.Forms.TextBox();
			this.textBoxSrcDir = new System.Windows.Forms.TextBox();
			this.labelDestDir = new System.Windows.Forms.Label();
			this.labelSrcDir = new System.Windows.Forms.Label();
			this.folderBrowserDialogDestDir = new System.Windows.Forms.FolderBrowserDialog();
			this.folderBrowserDialogSrcDir = new System.Windows.Forms.FolderBrowserDialog();
			this.bBrowseDestDir = new System.Windows.Forms.Button();
			this.bBrowseSrcDir = new System.Windows.Forms.Button();
			this.statusBarMain = new System.Windows.Forms.StatusBar();
			this.listViewFiles = new System.Windows.Forms.ListView();
			this.columnHeaderSrcPath = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSrcCreatedDate = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSync = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDestPath = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDestCreated = new System.Windows.Forms.ColumnHeader();
			this.contextMenuFiles = new System.Windows.Forms.ContextMenu();
			this.menuItemFileDetails = new System.Windows.Forms.MenuItem();
			this.saveFileDialogJob = new System.Windows.Forms.SaveFileDialog();
			this.menuItemSeparator02 = new System.Windows.Forms.MenuItem();
			this.menuItemLoadJob = new System.Windows.Forms.MenuItem();
			this.openFileDialogJob = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItemFile,
																					  this.menuItemSync,
																					  this.menuItemTools,
																					  this.menuItemHelp});
			// 
			// menuItemFile
			// 
			this.menuItemFile.Index = 0;
			this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemNewJob,
																						 this.menuItemLoadJob,
																						 this.menuItemSaveJob,
																						 this.menuItemSeparator02,
																						 this.menuItemExit});
			this.menuItemFile.Text = "&File";
			// 
			// menuItemNewJob
			// 
			this.menuItemNewJob.Index = 0;
			this.menuItemNewJob.Text = "New Job";
			this.menuItemNewJob.Click += new System.EventHandler(this.menuItemNewJob_Click);
			// 
			// menuItemSaveJob
			// 
			this.menuItemSaveJob.Index = 2;
			this.menuItemSaveJob.Text = "Save Job";
			this.menuItemSaveJob.Click += new System.EventHandler(this.menuItemSaveJob_Click);
			// 
			// menuItemExit
			// 
			this.menuItemExit.Index = 4;
			this.menuItemExit.Text = "E&xit";
			this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
			// 
			// menuItemSync
			// 
			this.menuItemSync.Index = 1;
			this.menuItemSync.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemCompare,
																						 this.menuItemSeparator01,
																						 this.menuItemSyncAll,
																						 this.menuItemSyncSrcToDest,
																						 this.menuItemSyncDestToSrc});
			this.menuItemSync.Text = "&Sync";
			// 
			// menuItemCompare
			// 
			this.menuItemCompare.Index = 0;
			this.menuItemCompare.Text = "&Compare";
			this.menuItemCompare.Click += new System.EventHandler(this.menuItemCompare_Click);
			// 
			// menuItemSeparator01
			// 
			this.menuItemSeparator01.Index = 1;
			this.menuItemSeparator01.Text = "-";
			// 
			// menuItemSyncAll
			// 
			this.menuItemSyncAll.Index = 2;
			this.menuItemSyncAll.Text = "Sync All";
			this.menuItemSyncAll.Click += new System.EventHandler(this.menuItemSyncAll_Click);
			// 
			// menuItemSyncSrcToDest
			// 
			this.menuItemSyncSrcToDest.Index = 3;
			this.menuItemSyncSrcToDest.Text = "Source to Destination";
			this.menuItemSyncSrcToDest.Click += new System.EventHandler(this.menuItemSyncSrcToDest_Click);
			// 
			// menuItemSyncDestToSrc
			// 
			this.menuItemSyncDestToSrc.Index = 4;
			this.menuItemSyncDestToSrc.Text = "Destination to Source";
			this.menuItemSyncDestToSrc.Click += new System.EventHandler(this.menuItemSyncDestToSrc_Click);
			// 
			// menuItemTools
			// 
			this.menuItemTools.Index = 2;
			this.menuItemTools.Text = "&Tools";
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Index = 3;
			this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemAbout});
			this.menuItemHelp.Text = "&Help";
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Index = 0;
			this.menuItemAbout.Text = "About...";
			this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
			// 
			// textBoxDestDir
			// 
			this.textBoxDestDir.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.textBoxDestDir.Location = new System.Drawing.Point(352, 20);
			this.textBoxDestDir.Name = "textBoxDestDir";
			this.textBoxDestDir.Size = new System.Drawing.Size(240, 20);
			this.textBoxDestDir.TabIndex = 11;
			this.textBoxDestDir.Text = "";
			// 
			// textBoxSrcDir
			// 
			this.textBoxSrcDir.Location = new System.Drawing.Point(12, 20);
			this.textBoxSrcDir.Name = "textBoxSrcDir";
			this.textBoxSrcDir.Size = new System.Drawing.Size(248, 20);
			this.textBoxSrcDir.TabIndex = 10;
			this.textBoxSrcDir.Text = "";
			// 
			// labelDestDir
			// 
			this.labelDestDir.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelDestDir.Location = new System.Drawing.Point(344, 4);
			this.labelDestDir.Name = "labelDestDir";
			this.labelDestDir.Size = new System.Drawing.Size(116, 16);
			this.labelDestDir.TabIndex = 9;
			this.labelDestDir.Text = "Destination Directory:";
			// 
			// labelSrcDir
			// 
			this.labelSrcDir.Location = new System.Drawing.Point(8, 4);
			this.labelSrcDir.Name = "labelSrcDir";
			this.labelSrcDir.Size = new System.Drawing.Size(100, 16);
			this.labelSrcDir.TabIndex = 8;
			this.labelSrcDir.Text = "Source Directory:";
			// 
			// bBrowseDestDir
			// 
			this.bBrowseDestDir.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.bBrowseDestDir.Location = new System.Drawing.Point(596, 20);
			this.bBrowseDestDir.Name = "bBrowseDestDir";
			this.bBrowseDestDir.Size = new System.Drawing.Size(24, 16);
			this.bBrowseDestDir.TabIndex = 13;
			this.bBrowseDestDir.Text = "...";
			this.bBrowseDestDir.Click += new System.EventHandler(this.bBrowseDestDir_Click);
			// 
			// bBrowseSrcDir
			// 
			this.bBrowseSrcDir.Location = new System.Drawing.Point(264, 20);
			this.bBrowseSrcDir.Name = "bBrowseSrcDir";
			this.bBrowseSrcDir.Size = new System.Drawing.Size(24, 16);
			this.bBrowseSrcDir.TabIndex = 12;
			this.bBrowseSrcDir.Text = "...";
			this.bBrowseSrcDir.Click += new System.EventHandler(this.bBrowseSrcDir_Click);
			// 
			// statusBarMain
			// 
			this.statusBarMain.Location = new System.Drawing.Point(0, 405);
			this.statusBarMain.Name = "statusBarMain";
			this.statusBarMain.Size = new System.Drawing.Size(644, 20);
			this.statusBarMain.TabIndex = 15;
			// 
			// listViewFiles
			// 
			this.listViewFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.columnHeaderSrcPath,
																							this.columnHeaderSrcCreatedDate,
																							this.columnHeaderSync,
																							this.columnHeaderDestPath,
																							this.columnHeaderDestCreated});
			this.listViewFiles.ContextMenu = this.contextMenuFiles;
			this.listViewFiles.FullRowSelect = true;
			this.listViewFiles.GridLines = true;
			this.listViewFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewFiles.Location = new System.Drawing.Point(12, 44);
			this.listViewFiles.Name = "listViewFiles";
			this.listViewFiles.Size = new System.Drawing.Size(620, 356);
			this.listViewFiles.TabIndex = 16;
			this.listViewFiles.View = System.Windows.Forms.View.Details;
			this.listViewFiles.Resize += new System.EventHandler(this.listViewFiles_Resize);
			// 
			// columnHeaderSrcPath
			// 
			this.columnHeaderSrcPath.Text = "Source";
			this.columnHeaderSrcPath.Width = 203;
			// 
			// columnHeaderSrcCreatedDate
			// 
			this.columnHeaderSrcCreatedDate.Text = "Created";
			this.columnHeaderSrcCreatedDate.Width = 82;
			// 
			// columnHeaderSync
			// 
			this.columnHeaderSync.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderSync.Text = "Sync";
			this.columnHeaderSync.Width = 40;
			// 
			// columnHeaderDestPath
			// 
			this.columnHeaderDestPath.Text = "Destination";
			this.columnHeaderDestPath.Width = 208;
			// 
			// columnHeaderDestCreated
			// 
			this.columnHeaderDestCreated.Text = "Created";
			this.columnHeaderDestCreated.Width = 75;
			// 
			// contextMenuFiles
			// 
			this.contextMenuFiles.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.menuItemFileDetails});
			// 
			// menuItemFileDetails
			// 
			this.menuItemFileDetails.Index = 0;
			this.menuItemFileDetails.Text = "Details";
			this.menuItemFileDetails.Click += new System.EventHandler(this.menuItemFileDetails_Click);
			// 
			// saveFileDialogJob
			// 
			this.saveFileDialogJob.DefaultExt = "fsj";
			this.saveFileDialogJob.Filter = "File Sync Jobs (.fsj)|*.fsj|All Files (*.*)|*.*";
			this.saveFileDialogJob.RestoreDirectory = true;
			this.saveFileDialogJob.Title = "Save File Sync Job...";
			// 
			// menuItemSeparator02
			// 
			this.menuItemSeparator02.Index = 3;
			this.menuItemSeparator02.Text = "-";
			// 
			// menuItemLoadJob
			// 
			this.menuItemLoadJob.Index = 1;
			this.menuItemLoadJob.Text = "Load Job";
			this.menuItemLoadJob.Click += new System.EventHandler(this.menuItemLoadJob_Click);
			// 
			// openFileDialogJob
			// 
			this.openFileDialogJob.DefaultExt = "fsj";
			this.openFileDialogJob.Filter = "File Sync Jobs (.fsj)|*.fsj|All Files (*.*)|*.*";
			this.openFileDialogJob.RestoreDirectory = true;
			this.openFileDialogJob.Title = "Select FileSync Job File...";
			// 
			// FrmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(644, 425);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.listViewFiles,
																		  this.statusBarMain,
																		  this.bBrowseDestDir,
																		  this.bBrowseSrcDir,
																		  this.textBoxDestDir,
																		  this.textBoxSrcDir,
																		  this.labelDestDir,
																		  this.labelSrcDir});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.MinimumSize = new System.Drawing.Size(652, 452);
			this.Name = "FrmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FileSync";
			this.Load += new System.EventHandler(this.FrmMain_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop until Application.Exit is called or this form closes.
			Application.Run(new FrmMain());
		}

		private void FrmMain_Load(object sender, System.EventArgs e)
		{
			// Sizes the columns once the form exists, before any resize event has fired.
			ResizeListViewColumns();
		}

		private void listViewFiles_Resize(object sender, System.EventArgs e)
		{
			// The list is anchored on all four sides, so it resizes with the form and the columns
			// are recomputed to match.
			ResizeListViewColumns();
		}

		private void menuItemAbout_Click(object sender, System.EventArgs e)
		{
			FrmAbout frmAbout = new FrmAbout();
			frmAbout.ShowDialog();
		}

		#region Browse Directory Code
		private void bBrowseSrcDir_Click(object sender, System.EventArgs e)
		{
			// The text box changes only when the dialog returns OK. Cancelling keeps whatever path
			// was typed by hand.
			if (this.folderBrowserDialogSrcDir.ShowDialog() == DialogResult.OK)
				this.textBoxSrcDir.Text = folderBrowserDialogSrcDir.SelectedPath;
		}

		private void bBrowseDestDir_Click(object sender, System.EventArgs e)
		{
			if (this.folderBrowserDialogDestDir.ShowDialog() == DialogResult.OK)
				this.textBoxDestDir.Text = folderBrowserDialogDestDir.SelectedPath;
		}		
		#endregion

		#region Compare and File Details Code
		private void menuItemCompare_Click(object sender, System.EventArgs e)
		{
			// This checks only that both boxes are non-empty. Unlike the sync handlers, it does
			// not check that the folders exist.
			if (this.textBoxSrcDir.Text != "" && this.textBoxDestDir.Text != "")
			{
				this.Cursor = Cursors.WaitCursor;
				// ShowFiles only appends rows, so the old rows must be cleared first.
				listViewFiles.Items.Clear();
				// A new engine means results from an earlier compare cannot carry into this one.
				syncEngine = new FileSync.Core.Engine();
				syncEngine.Compare(this.textBoxSrcDir.Text, this.textBoxDestDir.Text);
				dtSrcFiles = syncEngine.SourceFiles;
				dtDestFiles = syncEngine.DestinationFiles;

				// ShowFiles reads dtSrcFiles, dtDestFiles and syncEngine, so they must be assigned
				// before it runs. It fills the list on the UI thread, so the cursor is reset once the
				// list is filled.
				ShowFiles();
				this.Cursor = Cursors.Default;
			}
			else
			{
				MessageBox.Show("Source directory and Destination Directory must not be empty.", "FileSync", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		
		private void menuItemFileDetails_Click(object sender, System.EventArgs e)
		{
			// Directory rows, shaded LightSteelBlue, have no file details, so only file rows open
			// the window.
			if (listViewFiles.SelectedItems.Count > 0 && listViewFiles.SelectedItems[0].BackColor != System.Drawing.Color.LightSteelBlue)
			{
				ListViewItem selectedItem = listViewFiles.SelectedItems[0];
				// SubItems[0] is the source path and SubItems[3] the destination path. For a file
				// present on only one side, the other path is an empty string.
				FrmDetails frmDetails = new FrmDetails(selectedItem.SubItems[0].Text, selectedItem.SubItems[3].Text);
				frmDetails.Show();
			}
		}
		#endregion

		#region Sync Code
		private void menuItemSyncAll_Click(object sender, System.EventArgs e)
		{
			// Syncing requires both paths to be non-empty and both folders to exist. Any failure
			// shows the message below instead.
			if (this.textBoxSrcDir.Text != "" && 
				this.textBoxDestDir.Text != "" && 
				Directory.Exists(this.textBoxSrcDir.Text) && 
				Directory.Exists(this.textBoxDestDir.Text))
			{
				string baseFormCaption = "FileSync";
				// An empty list means no compare has filled it, so the user must confirm before
				// syncing blind.
				if (listViewFiles.Items.Count == 0)
				{
					if (MessageBox.Show("Are you sure you want to sync without comparing first?", "FileSync", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						this.Cursor = Cursors.WaitCursor;
						// The sync call blocks the UI thread. The list is disabled and the wait
						// cursor shown until it returns.
						listViewFiles.Enabled = false;

						if (jobName != "")
							baseFormCaption += " - " + jobName;

						// With jobName "Docs", the caption is "FileSync - Docs - Synchronizing..."
						// during the sync and "FileSync - Docs" afterwards. With no job, it is
						// "FileSync - Synchronizing...", then "FileSync".
						this.Text = baseFormCaption + " - Synchronizing...";
						syncEngine.SyncAll(this.textBoxSrcDir.Text, this.textBoxDestDir.Text);
						this.Text = baseFormCaption;

						listViewFiles.Enabled = true;
						this.Cursor = Cursors.Default;
						// Reruns the compare with empty event arguments, so the list shows the
						// folders' state after the sync.
						this.menuItemCompare_Click(null, System.EventArgs.Empty);
					}
				}
				else
				{
					this.Cursor = Cursors.WaitCursor;
					listViewFiles.Enabled = false;

					if (jobName != "")
						baseFormCaption += " - " + jobName;

					this.Text = baseFormCaption + " - Synchronizing...";
					syncEngine.SyncAll(this.textBoxSrcDir.Text, this.textBoxDestDir.Text);
					this.Text = baseFormCaption;

					listViewFiles.Enabled = true;
					this.Cursor = Cursors.Default;
					this.menuItemCompare_Click(null, System.EventArgs.Empty);
				}
			}
			else
			{
				MessageBox.Show("Make sure you enter a source and destination directory, and make sure they exist.", "FileSync", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Follows the same checks, confirmation and caption steps as Sync All, but calls
		/// SyncSourceToDest.
		/// </summary>
		private void menuItemSyncSrcToDest_Click(object sender, System.EventArgs e)
		{
			if (this.textBoxSrcDir.Text != "" && 
				this.textBoxDestDir.Text != "" && 
				Directory.Exists(this.textBoxSrcDir.Text) && 
				Directory.Exists(this.textBoxDestDir.Text))
			{
				string baseFormCaption = "FileSync";
				if (listViewFiles.Items.Count == 0)
				{
					if (MessageBox.Show("Are you sure you want to sync without comparing first?", "FileSync", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						this.Cursor = Cursors.WaitCursor;
						listViewFiles.Enabled = false;

						if (jobName != "")
							baseFormCaption += " - " + jobName;

						this.Text = baseFormCaption + " - Synchronizing...";
						syncEngine.SyncSourceToDest(this.textBoxSrcDir.Text, this.textBoxDestDir.Text);
						this.Text = baseFormCaption;

						listViewFiles.Enabled = true;
						this.Cursor = Cursors.Default;
						this.menuItemCompare_Click(null, System.EventArgs.Empty);
					}
				}
				else
				{
					this.Cursor = Cursors.WaitCursor;
					listViewFiles.Enabled = false;

					if (jobName != "")
						baseFormCaption += " - " + jobName;

					this.Text = baseFormCaption + " - Synchronizing...";
					syncEngine.SyncSourceToDest(this.textBoxSrcDir.Text, this.textBoxDestDir.Text);
					this.Text = baseFormCaption;

					listViewFiles.Enabled = true;
					this.Cursor = Cursors.Default;
					this.menuItemCompare_Click(null, System.EventArgs.Empty);
				}
			}
			else
			{
				MessageBox.Show("Make sure you enter a source and destination directory, and make sure they exist.", "FileSync", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Follows the same checks, confirmation and caption steps as Sync All, but calls
		/// SyncDestToSource.
		/// </summary>
		private void menuItemSyncDestToSrc_Click(object sender, System.EventArgs e)
		{
			if (this.textBoxSrcDir.Text != "" && 
				this.textBoxDestDir.Text != "" && 
				Directory.Exists(this.textBoxSrcDir.Text) && 
				Directory.Exists(this.textBoxDestDir.Text))
			{
				string baseFormCaption = "FileSync";
				if (listViewFiles.Items.Count == 0)
				{
					if (MessageBox.Show("Are you sure you want to sync without comparing first?", "FileSync", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						this.Cursor = Cursors.WaitCursor;
						listViewFiles.Enabled = false;

						if (jobName != "")
							baseFormCaption += " - " + jobName;

						this.Text = baseFormCaption + " - Synchronizing...";
						syncEngine.SyncDestToSource(this.textBoxSrcDir.Text, this.textBoxDestDir.Text);
						this.Text = baseFormCaption;

						listViewFiles.Enabled = true;
						this.Cursor = Cursors.Default;
						this.menuItemCompare_Click(null, System.EventArgs.Empty);
					}
				}
				else
				{
					this.Cursor = Cursors.WaitCursor;
					listViewFiles.Enabled = false;

					if (jobName != "")
						baseFormCaption += " - " + jobName;

					this.Text = baseFormCaption + " - Synchronizing...";
					syncEngine.SyncDestToSource(this.textBoxSrcDir.Text, this.textBoxDestDir.Text);
					this.Text = baseFormCaption;

					listViewFiles.Enabled = true;
					this.Cursor = Cursors.Default;
					this.menuItemCompare_Click(null, System.EventArgs.Empty);
				}
			}
			else
			{
				MessageBox.Show("Make sure you enter a source and destination directory, and make sure they exist.", "FileSync", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		#endregion

		#region Job Manipulation Code
		private void menuItemSaveJob_Click(object sender, System.EventArgs e)
		{
			// Takes the folders now typed in, not the ones last saved, so the dialog is prefilled
			// with what the user sees.
			jobSrcDir = this.textBoxSrcDir.Text;
			jobDestDir = this.textBoxDestDir.Text;

			FrmJob frmJob = new FrmJob(jobName, jobSrcDir, jobDestDir, jobFileName);
			if (frmJob.ShowDialog() == DialogResult.OK)
			{
				jobName = frmJob.JobName;
				jobSrcDir = frmJob.JobSourceDir;
				jobDestDir = frmJob.JobDestDir;
				jobFileName = frmJob.JobFileName;

				// Both a job name and a file name are required before writing. Otherwise the
				// dialog is reopened, prefilled with this attempt's name and file name and the
				// folders currently typed in.
				if (frmJob.JobFileName != "" && frmJob.JobName != "")
				{
					// The last argument is today's date formatted by the current culture's short
					// date pattern.
					this.config.SaveJob(frmJob.JobFileName, frmJob.JobName, frmJob.JobSourceDir, frmJob.JobDestDir, DateTime.Now.ToShortDateString());
					this.Text = "FileSync - " + frmJob.JobName;
				}
				else
				{
					MessageBox.Show("Make sure to enter a job name and job file name.", "FileSync", MessageBoxButtons.OK, MessageBoxIcon.Information);
					menuItemSaveJob_Click(null, System.EventArgs.Empty);
				}
			}
		}

		private void menuItemNewJob_Click(object sender, System.EventArgs e)
		{
			// Opens an empty job dialog, unlike Save Job, which prefills it from the current
			// fields.
			FrmJob frmJob = new FrmJob();
			if (frmJob.ShowDialog() == DialogResult.OK)
			{
				jobName = frmJob.JobName;
				jobSrcDir = frmJob.JobSourceDir;
				jobDestDir = frmJob.JobDestDir;
				jobFileName = frmJob.JobFileName;
				
				// Both a job name and a file name are needed before the job is written. Otherwise
				// the user is warned and an empty dialog opens again.
				if (frmJob.JobFileName != "" && frmJob.JobName != "")
				{
					this.config.SaveJob(frmJob.JobFileName, frmJob.JobName, frmJob.JobSourceDir, frmJob.JobDestDir, DateTime.Now.ToShortDateString());
					this.Text = "FileSync - " + jobName;
				}
				else
				{
					MessageBox.Show("Make sure to enter a job name and job file name.", "FileSync", MessageBoxButtons.OK, MessageBoxIcon.Information);
					menuItemNewJob_Click(null, System.EventArgs.Empty);
				}

				// This runs even after an incomplete entry. After a reopened dialog returns, the
				// boxes take whatever folders the job fields last received.
				this.textBoxSrcDir.Text = jobSrcDir;
				this.textBoxDestDir.Text = jobDestDir;
			}
		}

		private void menuItemLoadJob_Click(object sender, System.EventArgs e)
		{
			if (this.openFileDialogJob.ShowDialog() == DialogResult.OK)
			{
				// LoadJob returns the job name at index 0, the source folder at index 1 and the
				// destination folder at index 2.
				string[] jobArray = config.LoadJob(openFileDialogJob.FileName);
				jobName = jobArray[0];
				jobSrcDir = jobArray[1];
				jobDestDir = jobArray[2];
				// Recording the opened path means a later Save Job prefills the same file name.
				jobFileName = openFileDialogJob.FileName;
				this.textBoxSrcDir.Text = jobArray[1];
				this.textBoxDestDir.Text = jobArray[2];
				this.Text = "FileSync - " + jobName;
			}
		}
		#endregion

		private void menuItemExit_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// The first loop adds a row for every source entry. The second adds destination
		/// directories, plus destination files that have no source counterpart. A directory present
		/// on both sides therefore gets one row from each loop.
		/// </summary>
		private void ShowFiles()
		{
			#region Source Directory Files
			foreach(DataRow dataRow in this.dtSrcFiles.Rows)
			{
				// The counterpart path comes from replacing the source folder text with the
				// destination folder text. For example, source "C:\A" and destination "D:\B" turn
				// "C:\A\x.txt" into "D:\B\x.txt".
				if ((bool)dataRow["directory"]) // directory
				{
					// make sure the directory exists in the destination directory
					if (Directory.Exists(((string)dataRow["path"]).Replace(textBoxSrcDir.Text, textBoxDestDir.Text)))
					{
						// directory exists in destination directory
						string[] file = { (string)dataRow["path"], (string)dataRow["createdDate"], "",
											((string)dataRow["path"]).Replace(textBoxSrcDir.Text, textBoxDestDir.Text), 
											Directory.GetCreationTime(((string)dataRow["path"]).Replace(textBoxSrcDir.Text, textBoxDestDir.Text)).ToShortDateString()};
						ListViewItem aListItem = new ListViewItem(file);
						// The LightSteelBlue shade marks directory rows. The Details menu item
						// uses this color to tell directories from files.
						aListItem.BackColor = System.Drawing.Color.LightSteelBlue;
						listViewFiles.Items.Add(aListItem);
					}
					else
					{
						// directory does not exist in destination directory
						string[] file = { (string)dataRow["path"], (string)dataRow["createdDate"], "", "", "" };
						ListViewItem aListItem = new ListViewItem(file);
						aListItem.BackColor = System.Drawing.Color.LightSteelBlue;
						listViewFiles.Items.Add(aListItem);
					}
					
				}
				else
				{
					// make sure the file exists in the destination directory
					if (File.Exists(((string)dataRow["path"]).Replace(textBoxSrcDir.Text, textBoxDestDir.Text)))
					{
						// file exists in destination directory
						string[] file = { (string)dataRow["path"], (string)dataRow["createdDate"], 
											syncEngine.CompareFiles((string)dataRow["path"], ((string)dataRow["path"]).Replace(textBoxSrcDir.Text, textBoxDestDir.Text)),
											((string)dataRow["path"]).Replace(textBoxSrcDir.Text, textBoxDestDir.Text), 
											File.GetCreationTime(((string)dataRow["path"]).Replace(textBoxSrcDir.Text, textBoxDestDir.Text)).ToShortDateString()};
						// For a file on both sides, the sync column holds whatever string
						// syncEngine.CompareFiles returns for the pair.
						ListViewItem aListItem = new ListViewItem(file);
						aListItem.BackColor = System.Drawing.Color.WhiteSmoke;
						listViewFiles.Items.Add(aListItem);
					}
					else
					{
						// file does not exist in destination directory
						string[] file = { (string)dataRow["path"], (string)dataRow["createdDate"], "->", "", "" };
						// "->" marks a file found only in the source. Its destination columns are
						// left empty.
						ListViewItem aListItem = new ListViewItem(file);
						aListItem.BackColor = System.Drawing.Color.WhiteSmoke;
						listViewFiles.Items.Add(aListItem);
					}
				}
			}
			#endregion

			#region Destination Directory Files
			// Maps destination paths back to source paths by the reverse replacement.
			foreach(DataRow dataRow in this.dtDestFiles.Rows)
			{
				if ((bool)dataRow["directory"]) // directory
				{
					// make sure the directory exists in the source directory
					if (Directory.Exists(((string)dataRow["path"]).Replace(textBoxDestDir.Text, textBoxSrcDir.Text)))
					{
						// directory exists in source directory
						string[] file = { ((string)dataRow["path"]).Replace(textBoxDestDir.Text, textBoxSrcDir.Text), 
											Directory.GetCreationTime(((string)dataRow["path"]).Replace(textBoxDestDir.Text, textBoxSrcDir.Text)).ToShortDateString(), "",
											(string)dataRow["path"], (string)dataRow["createdDate"]};
						ListViewItem aListItem = new ListViewItem(file);
						aListItem.BackColor = System.Drawing.Color.LightSteelBlue;
						listViewFiles.Items.Add(aListItem);
					}
					else
					{
						// directory does not exist in source directory
						string[] file = { "", "", "", (string)dataRow["path"], (string)dataRow["createdDate"] };
						ListViewItem aListItem = new ListViewItem(file);
						aListItem.BackColor = System.Drawing.Color.LightSteelBlue;
						listViewFiles.Items.Add(aListItem);
					}
					
				}
				else
				{
					// file does not exist in source directory
					if (!File.Exists(((string)dataRow["path"]).Replace(textBoxDestDir.Text, textBoxSrcDir.Text)))
					{
						// "<-" marks a file found only in the destination. Files present on both
						// sides are skipped here because the first loop already listed them.
						string[] file = { "", "", "<-", (string)dataRow["path"], (string)dataRow["createdDate"] };
						ListViewItem aListItem = new ListViewItem(file);
						aListItem.BackColor = System.Drawing.Color.WhiteSmoke;
						listViewFiles.Items.Add(aListItem);
					}
				}
			}
			#endregion

			listViewFiles.Refresh();
		}

		/// <summary>
		/// Resize the listview columns to fit the current dimensions of the listview.
		/// This is a cheat way of doing this since the columns are fixed-sized, but we
		/// don't want the user to see that :)
		/// </summary>
		private void ResizeListViewColumns()
		{
			// For a width of 620: srcDestColWidth is 124, each date column is 62-12=50, and each
			// path column is 248-15=233. That totals 606 with the 40-pixel sync column, leaving 14
			// pixels of the list's width unused.
			int srcDestColWidth = listViewFiles.Width / 5;
			int dateColWidth = (srcDestColWidth/2)-12;
			// This matches the 40-pixel width the designer gives the Sync column.
			int syncColWidth = 40; // defined width for sync column

			listViewFiles.Columns[0].Width = (srcDestColWidth*2)-15; // source column
			listViewFiles.Columns[1].Width = dateColWidth; // source date created column
			listViewFiles.Columns[2].Width = syncColWidth; // sync column
			listViewFiles.Columns[3].Width = (srcDestColWidth*2)-15; // destination column
			listViewFiles.Columns[4].Width = dateColWidth; // destination date created column
		}
	}
}
