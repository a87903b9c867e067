using System;
using System.Data;
using System.IO;

namespace FileSync.Core
{
	/// <summary>
	/// Lists the entries of a source and a destination folder and copies files between them.
	/// </summary>
	public class Engine
	{
		private DataTable sourceFiles;
		private DataTable destinationFiles;

		public Engine()
		{
			sourceFiles = CreateFileTable();
			destinationFiles = CreateFileTable();
		}

		/// <summary>
		/// One row for every file and subdirectory under the source folder, filled by Compare.
		/// </summary>
		public DataTable SourceFiles
		{
			get
			{
				return sourceFiles;
			}
		}

		public DataTable DestinationFiles
		{
			get
			{
				return destinationFiles;
			}
		}

		/// <summary>
		/// Fills SourceFiles and DestinationFiles; a folder that does not exist adds no rows.
		/// </summary>
		public void Compare(string sourceDirectory, string destinationDirectory)
		{
			if (Directory.Exists(sourceDirectory))
				AddEntries(sourceFiles, sourceDirectory);
			if (Directory.Exists(destinationDirectory))
				AddEntries(destinationFiles, destinationDirectory);
		}

		/// <summary>
		/// Returns the direction the newer copy would sync in: "->", "<-", or "=" when both were
		/// last written in the same second. Whole seconds are compared because a copy keeps its
		/// original's write time only as finely as the file system stores it.
		/// </summary>
		public string CompareFiles(string sourceFile, string destinationFile)
		{
			long sourceSeconds = File.GetLastWriteTime(sourceFile).Ticks / TimeSpan.TicksPerSecond;
			long destinationSeconds = File.GetLastWriteTime(destinationFile).Ticks / TimeSpan.TicksPerSecond;
			if (sourceSeconds > destinationSeconds)
				return "->";
			else if (sourceSeconds < destinationSeconds)
				return "<-";
			return "=";
		}

		public void SyncAll(string sourceDirectory, string destinationDirectory)
		{
			CopyNewer(sourceDirectory, destinationDirectory);
			CopyNewer(destinationDirectory, sourceDirectory);
		}

		public void SyncSourceToDest(string sourceDirectory, string destinationDirectory)
		{
			CopyNewer(sourceDirectory, destinationDirectory);
		}

		public void SyncDestToSource(string sourceDirectory, string destinationDirectory)
		{
			CopyNewer(destinationDirectory, sourceDirectory);
		}

		private static DataTable CreateFileTable()
		{
			DataTable table = new DataTable();
			table.Columns.Add("directory", typeof(bool));
			table.Columns.Add("path", typeof(string));
			table.Columns.Add("createdDate", typeof(string));
			return table;
		}

		/// <summary>
		/// Adds each subdirectory followed by its own entries, then the folder's files.
		/// </summary>
		private static void AddEntries(DataTable table, string directory)
		{
			foreach (string subDirectory in Directory.GetDirectories(directory))
			{
				table.Rows.Add(new object[] { true, subDirectory, Directory.GetCreationTime(subDirectory).ToShortDateString() });
				AddEntries(table, subDirectory);
			}
			foreach (string file in Directory.GetFiles(directory))
				table.Rows.Add(new object[] { false, file, File.GetCreationTime(file).ToShortDateString() });
		}

		/// <summary>
		/// Creates the subdirectories that toDirectory lacks and copies each file that it lacks or
		/// holds an older copy of; File.Copy keeps the original's write time. Nothing is deleted.
		/// </summary>
		private void CopyNewer(string fromDirectory, string toDirectory)
		{
			foreach (string subDirectory in Directory.GetDirectories(fromDirectory))
			{
				string targetDirectory = Path.Combine(toDirectory, Path.GetFileName(subDirectory));
				Directory.CreateDirectory(targetDirectory);
				CopyNewer(subDirectory, targetDirectory);
			}
			foreach (string file in Directory.GetFiles(fromDirectory))
			{
				string targetFile = Path.Combine(toDirectory, Path.GetFileName(file));
				if (!File.Exists(targetFile) || CompareFiles(file, targetFile) == "->")
					File.Copy(file, targetFile, true);
			}
		}
	}
}
