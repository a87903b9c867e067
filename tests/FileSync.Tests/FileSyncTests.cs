/*
 * Tests the engine, the job file and the three forms against two real folder trees, created under
 * a fresh temporary root for each test and deleted in Dispose. Form tests reach private controls
 * and click handlers by name through reflection, so renaming those members breaks the tests
 * without a compile error. Each sync test first compares to fill the list. It then runs one sync
 * handler and checks both the file contents on disk and the row count the list shows afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FileSync.Core;
using FileSync.Win32;
using Xunit;

namespace FileSync.Tests
{
	public class FileSyncTests : IDisposable
	{
		/// <summary>
		/// The two times are a year apart, far more than the one-second granularity of
		/// CompareFiles, so every comparison between them has a clear direction.
		/// </summary>
		private static readonly DateTime Older = new DateTime(2020, 1, 1, 10, 0, 0);
		private static readonly DateTime Newer = new DateTime(2021, 1, 1, 10, 0, 0);
		/// <summary>
		/// xUnit builds one instance per test, so the GUID gives each test its own root and keeps
		/// runs from sharing folders.
		/// </summary>
		private readonly string root = Path.Combine(Path.GetTempPath(), "FileSyncTests-" + Guid.NewGuid().ToString("N"));
		private readonly string src;
		private readonly string dest;

		public FileSyncTests()
		{
			src = Directory.CreateDirectory(Path.Combine(root, "src")).FullName;
			dest = Directory.CreateDirectory(Path.Combine(root, "dest")).FullName;
		}

		public void Dispose()
		{
			// The recursive delete also removes any job file written directly under root.
			Directory.Delete(root, true);
		}

		private static string Write(string directory, string relativePath, string text, DateTime written)
		{
			string path = Path.Combine(directory, relativePath);
			// Creating the parent first lets relativePath include subfolders such as sub/deep.
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text);
			// The write time is set after the text is written, because writing would stamp the
			// current time over it.
			File.SetLastWriteTime(path, written);
			return path;
		}

		private static T Field<T>(object form, string name)
		{
			// GetField returns null for a wrong name, so a renamed field surfaces here as a
			// NullReferenceException.
			return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		private static void Click(object form, string handler)
		{
			// The handler runs directly with a null sender and empty args, without a message loop.
			form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
		}

		// The compare fills the list on the UI thread, so every row is there once its handler returns.
		private static ListView ListedRows(FrmMain frmMain, int count)
		{
			ListView list = Field<ListView>(frmMain, "listViewFiles");
			Assert.Equal(count, list.Items.Count);
			return list;
		}

		private static ListViewItem Row(ListView list, int column, string path)
		{
			// Single fails the test unless exactly one row has this path in the given column.
			// Column 0 holds source paths and column 3 holds destination paths, as the calls below
			// use.
			return list.Items.Cast<ListViewItem>().Single(item => item.SubItems[column].Text == path);
		}

		// Source: sub/deep/a.txt (source only), both.txt (newer here), other.txt (older here).
		// Destination: only.txt (destination only), both.txt (older), other.txt (newer).
		private void MakeTrees()
		{
			Write(src, Path.Combine("sub", "deep", "a.txt"), "a", Older);
			Write(src, "both.txt", "source both", Newer);
			Write(dest, "both.txt", "destination both", Older);
			Write(src, "other.txt", "source other", Older);
			Write(dest, "other.txt", "destination other", Newer);
			Write(dest, "only.txt", "only", Older);
		}

		private FrmMain Compare(int rows)
		{
			FrmMain frmMain = new FrmMain();
			Field<TextBox>(frmMain, "textBoxSrcDir").Text = src;
			Field<TextBox>(frmMain, "textBoxDestDir").Text = dest;
			Click(frmMain, "menuItemCompare_Click");
			ListedRows(frmMain, rows);
			return frmMain;
		}

		[Fact]
		public void MainWindowHasItsMenusAndCompareList()
		{
			using (FrmMain frmMain = new FrmMain())
			{
				Assert.Equal(new[] { "&File", "&Sync", "&Tools", "&Help" }, frmMain.Menu.MenuItems.Cast<MenuItem>().Select(item => item.Text));
				Assert.Equal(5, Field<ListView>(frmMain, "listViewFiles").Columns.Count);
			}
		}

		[Fact]
		public void AboutShowsNameAndVersionAndOkClosesIt()
		{
			using (FrmAbout frmAbout = new FrmAbout())
			{
				string text = string.Join(" ", frmAbout.Controls.Cast<Control>().Select(control => control.Text));
				Assert.Contains("FileSync", text);
				Assert.Contains("Version " + typeof(FrmAbout).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion, text);
				frmAbout.Shown += delegate { Field<Button>(frmAbout, "bOK").PerformClick(); };
				Assert.Equal(DialogResult.OK, frmAbout.ShowDialog());
			}
		}

		[Fact]
		public void CompareListsBothTreesWithTheDirectionOfEachFile()
		{
			MakeTrees();
			// This folder exists only in the destination, so it yields a destination-side
			// directory row.
			Directory.CreateDirectory(Path.Combine(dest, "empty"));
			// Source: 2 directories and 3 files; destination: its 1 directory and its 1 file missing from the source.
			using (FrmMain frmMain = Compare(7))
			{
				ListView list = Field<ListView>(frmMain, "listViewFiles");
				Assert.Equal("->", Row(list, 0, Path.Combine(src, "sub", "deep", "a.txt")).SubItems[2].Text);
				Assert.Equal("->", Row(list, 0, Path.Combine(src, "both.txt")).SubItems[2].Text);
				Assert.Equal("<-", Row(list, 0, Path.Combine(src, "other.txt")).SubItems[2].Text);
				Assert.Equal("<-", Row(list, 3, Path.Combine(dest, "only.txt")).SubItems[2].Text);
				Assert.Equal(System.Drawing.Color.LightSteelBlue, Row(list, 0, Path.Combine(src, "sub", "deep")).BackColor);
				Assert.Equal(System.Drawing.Color.LightSteelBlue, Row(list, 3, Path.Combine(dest, "empty")).BackColor);
				// A directory row has no file details, so Details opens nothing for it.
				frmMain.Show();
				Row(list, 0, Path.Combine(src, "sub", "deep")).Selected = true;
				Click(frmMain, "menuItemFileDetails_Click");
				// The check is that no details window was opened at all.
				Assert.Empty(Application.OpenForms.OfType<FrmDetails>());
			}
		}

		[Fact]
		public void CompareFilesPointsFromTheNewerCopy()
		{
			// The content is empty; only the write times matter to CompareFiles.
			string first = Write(src, "first.txt", "", Newer);
			string second = Write(dest, "second.txt", "", Older);
			Engine engine = new Engine();
			Assert.Equal("->", engine.CompareFiles(first, second));
			Assert.Equal("<-", engine.CompareFiles(second, first));
			// A copy may keep its write time only to the microsecond, so times within one second match.
			File.SetLastWriteTime(second, Newer.AddTicks(9999));
			// Worked number: 9999 ticks is under a millisecond, far below TicksPerSecond
			// (10,000,000), so both times divide to the same whole second.
			Assert.Equal("=", engine.CompareFiles(first, second));
		}

		[Fact]
		public void CompareOfAMissingFolderGivesNoRows()
		{
			Write(dest, "only.txt", "only", Older);
			Engine engine = new Engine();
			// Compare skips the missing folder through its Directory.Exists check, so the other
			// table still fills.
			engine.Compare(Path.Combine(root, "missing"), dest);
			Assert.Equal(0, engine.SourceFiles.Rows.Count);
			Assert.Equal(1, engine.DestinationFiles.Rows.Count);
		}

		[Fact]
		public void DetailsShowBothCopiesOrTheOneSide()
		{
			// Worked numbers: 2500 bytes shows as 2 KB and the one-byte file below as 0 KB,
			// consistent with whole kilobytes rounded down (2500 / 1024 = 2, 1 / 1024 = 0).
			string sourceFile = Write(src, "both.txt", new string('x', 2500), Newer);
			string destinationFile = Write(dest, "both.txt", "x", Older);
			using (FrmDetails frmDetails = new FrmDetails(sourceFile, destinationFile))
			{
				Assert.Equal("both.txt", Field<TextBox>(frmDetails, "textBoxDestFile").Text);
				Assert.Equal("2 KB", Field<Label>(frmDetails, "labelSourceSizeValue").Text);
				Assert.Equal(dest, Field<TextBox>(frmDetails, "textBoxDestLocationPath").Text);
				Assert.Equal(Older.ToShortDateString(), Field<Label>(frmDetails, "labelDestModifiedValue").Text);
			}
			// An empty source path leaves the source side blank, while the destination side still
			// fills.
			using (FrmDetails frmDetails = new FrmDetails("", destinationFile))
			{
				Assert.Equal("", Field<TextBox>(frmDetails, "textBoxSourceFile").Text);
				Assert.Equal("0 KB", Field<Label>(frmDetails, "labelDestSizeValue").Text);
			}
		}

		[Theory]
		[InlineData("menuItemSyncSrcToDest_Click", true, false, 8)]
		[InlineData("menuItemSyncDestToSrc_Click", false, true, 6)]
		[InlineData("menuItemSyncAll_Click", true, true, 8)]
		public void SyncCopiesWhatIsMissingOrOlderAndListsTheNewState(string handler, bool toDestination, bool toSource, int rowsAfter)
		{
			MakeTrees();
			// Six rows before the sync: the source's five entries plus the destination-only
			// only.txt.
			using (FrmMain frmMain = Compare(6))
			{
				Click(frmMain, handler);
				ListView list = ListedRows(frmMain, rowsAfter);

				// a.txt reaches the destination only when syncing toward it, and its sub/deep
				// folders are created on the way.
				string copied = Path.Combine(dest, "sub", "deep", "a.txt");
				Assert.Equal(toDestination, File.Exists(copied));
				Assert.Equal(toDestination ? "source both" : "destination both", File.ReadAllText(Path.Combine(dest, "both.txt")));
				Assert.Equal(toSource, File.Exists(Path.Combine(src, "only.txt")));
				Assert.Equal(toSource ? "destination other" : "source other", File.ReadAllText(Path.Combine(src, "other.txt")));
				// The destination's other.txt is newer and only.txt exists only there, so no
				// direction overwrites either one, and nothing is deleted.
				Assert.Equal("destination other", File.ReadAllText(Path.Combine(dest, "other.txt")));
				Assert.Equal("only", File.ReadAllText(Path.Combine(dest, "only.txt")));
				if (toDestination)
					Assert.Equal("=", Row(list, 3, copied).SubItems[2].Text);
			}
		}

		[Fact]
		public void SavedJobLoadsBackAndReplacesAnEarlierFile()
		{
			string fileName = Path.Combine(root, "job.fsj");
			Config config = new Config();
			// The longer first document means the shorter second save must fully replace the file;
			// any leftover bytes would make the load fail.
			config.SaveJob(fileName, "A much longer earlier job name", src + "-earlier", dest + "-earlier", "1/1/2020");
			config.SaveJob(fileName, "Photos", src, dest, DateTime.Now.ToShortDateString());
			// LoadJob returns only the name and the two folders, not the saved date.
			Assert.Equal(new[] { "Photos", src, dest }, config.LoadJob(fileName));
		}
	}
}
