/*
 * Builds DataTables of the files in AllFilesInfo, keeping only those whose chosen date falls in a
 * recent window or in the current calendar month. Both methods share one eleven-column layout and
 * the same per-file steps. Each reads a path through reflection, then takes size, attributes and
 * times from FileInfo, or from GetFindFileSize's find data when the file does not report as
 * existing. A row is added only if the selected date passes the filter. The caller picks the date
 * by passing the localized name of the column that holds it, and any exception is logged, with the
 * rows added so far returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Shell32;
using DiskAnalyzerPro;
using System.Runtime.CompilerServices;

namespace DAPLibrary
{
	public partial class DiskDriveDetails
	{
		/// <summary>
		/// Returns the files whose selected date is on or after a cutoff day that lies between
		/// roughly two weeks and one month back. CalculateClusterSize and ToFileSize are the only
		/// helpers used for the size columns.
		/// </summary>
		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private DataTable BuildRecentFilesTable(string dateColumn)
		{
			// Column names come from StringLookup, and the date columns' lookups are compared
			// against dateColumn further down, so the two must stay in step. Columns 3 and 4 are
			// display strings, 9 and 10 are the matching raw byte counts, and 5, 7 and 8 hold last
			// write, creation and last access times.
			DataTable table = new DataTable();
			table.Columns.Add(StringTable.StringLookup.GetString(40062), typeof(string));
			table.Columns.Add(StringTable.StringLookup.GetString(39886), typeof(string));
			table.Columns.Add(StringTable.StringLookup.GetString(39898), typeof(string));
			table.Columns.Add(StringTable.StringLookup.GetString(11798), typeof(string));
			table.Columns.Add(StringTable.StringLookup.GetString(52812), typeof(string));
			table.Columns.Add(StringTable.StringLookup.GetString(40166), typeof(DateTime));
			table.Columns.Add(StringTable.StringLookup.GetString(38842), typeof(string));
			table.Columns.Add(StringTable.StringLookup.GetString(40224), typeof(DateTime));
			table.Columns.Add(StringTable.StringLookup.GetString(40278), typeof(DateTime));
			table.Columns.Add(StringTable.StringLookup.GetString(40306), typeof(long));
			table.Columns.Add(StringTable.StringLookup.GetString(40332), typeof(long));
			// Declared outside the loops but assigned in both the FileInfo and the find-data
			// branch before any row reads it.
			string attributes;
			try
			{
				// This call is inside the try here, so a failure is logged and an empty table with
				// columns is returned.
				long clusterSize = this.CalculateClusterSize();
				int day = DateTime.Now.Day;
				DateTime dt;
				// Both branches give the same cutoff for day 15 and earlier. On day 10,
				// AddDays(-10) lands on the last day of the previous month, and on day 15,
				// AddDays(-15) lands there too. From day 16 on, the cutoff is day minus 15 of this
				// month, so on day 20 it is the 5th.
				if (day - 15 >= 0)
				{
					dt = DateTime.Now.AddDays(-15.0);
				}
				else
				{
					dt = DateTime.Now.AddDays(-day);
				}
				// A null dateColumn, or one matching none of the three column names, runs no loop
				// and yields the columns with no rows.
				if (dateColumn != null)
				{
					// Matches the name of column 7, which receives creationTime, so this branch
					// filters on creation date.
					if (dateColumn == StringTable.StringLookup.GetString(40224))
					{
						foreach (FileInfo file in this.AllFilesInfo)
						{
							// Reads a non-public instance field of FileSystemInfo, named by the
							// lookup, and uses it as a path that ends with the file name. If
							// GetField finds no such field it returns null and the call throws,
							// which ends the whole scan through the catch.
							string path = typeof(FileSystemInfo).GetField(StringTable.StringLookup.GetString(87196), BindingFlags.Instance | BindingFlags.NonPublic).GetValue(file).ToString();
							long size = 0L;
							DateTime creationTime;
							DateTime lastAccessTime;
							DateTime lastWriteTime;
							// When FileInfo reports the file as existing, all values come from its
							// cached properties. Otherwise they are read again through the find
							// call on the same path.
							if (file.Exists)
							{
								size = file.Length;
								attributes = file.Attributes.ToString();
								creationTime = file.CreationTime;
								lastAccessTime = file.LastAccessTime;
								lastWriteTime = file.LastWriteTime;
							}
							else
							{
								WIN32_FIND_DATA findData;
								// GetFindFileSize returns the size and fills findData, from which
								// attributes and the three times are taken.
								size = this.GetFindFileSize(path, out findData);
								attributes = findData.dwFileAttributes.ToString();
								// FILETIME splits a 64-bit count of 100-ns ticks into two 32-bit
								// halves. The low half is cast to uint before the OR so a value
								// with its top bit set is not sign-extended and does not wipe out
								// the high half. These times are turned into local time, as the
								// FileInfo branch above gives them.
								creationTime = DateTime.FromFileTime((long)findData.ftCreationTime.dwHighDateTime << 32 | (uint)findData.ftCreationTime.dwLowDateTime);
								lastAccessTime = DateTime.FromFileTime((long)findData.ftLastAccessTime.dwHighDateTime << 32 | (uint)findData.ftLastAccessTime.dwLowDateTime);
								lastWriteTime = DateTime.FromFileTime((long)findData.ftLastWriteTime.dwHighDateTime << 32 | (uint)findData.ftLastWriteTime.dwLowDateTime);
							}
							// Only the date parts are compared, so a file created at any hour of
							// the cutoff day is kept.
							if (creationTime.Date >= dt.Date)
							{
								DataRow dataRow = table.NewRow();
								dataRow[0] = file.Name;
								// LastIndexOf cuts only the trailing occurrence of the name, so a
								// folder with the same name earlier in the path survives. For
								// example, C:\a\b.txt becomes C:\a\. If the name is not found,
								// Remove(-1) throws and the scan stops with the rows gathered so
								// far.
								path = path.Remove(path.LastIndexOf(file.Name));
								dataRow[1] = path;
								// The extension is upper-cased and stripped of its dot before the
								// looked-up suffix is appended. For example, "report.txt" gives
								// "TXT" plus the suffix, and a file without an extension gives
								// just the suffix.
								dataRow[2] = file.Extension.ToUpper().TrimStart('.') + StringTable.StringLookup.GetString(149738);
								dataRow[3] = this.ToFileSize(size);
								// Rounds the size up to a whole number of clusters. With 5000
								// bytes and 4096-byte clusters, (5000+4095)/4096 = 2, so 8192 is
								// shown. A 0-byte file gives 0, and a cluster size of 0 throws,
								// which is caught below.
								dataRow[4] = this.ToFileSize(clusterSize * ((size + clusterSize - 1L) / clusterSize));
								dataRow[5] = lastWriteTime;
								dataRow[6] = attributes;
								dataRow[7] = creationTime;
								dataRow[8] = lastAccessTime;
								// Columns 9 and 10 hold the same byte counts as columns 3 and 4,
								// as long values instead of formatted text.
								dataRow[9] = size;
								dataRow[10] = clusterSize * ((size + clusterSize - 1L) / clusterSize);
								table.Rows.Add(dataRow);
							}
						}
					}
					else if (dateColumn == StringTable.StringLookup.GetString(40278))
					{
						foreach (FileInfo file in this.AllFilesInfo)
						{
							string path = typeof(FileSystemInfo).GetField(StringTable.StringLookup.GetString(87196), BindingFlags.Instance | BindingFlags.NonPublic).GetValue(file).ToString();
							long size = 0L;
							DateTime creationTime;
							DateTime lastAccessTime;
							DateTime lastWriteTime;
							if (file.Exists)
							{
								size = file.Length;
								attributes = file.Attributes.ToString();
								creationTime = file.CreationTime;
								lastAccessTime = file.LastAccessTime;
								lastWriteTime = file.LastWriteTime;
							}
							else
							{
								WIN32_FIND_DATA findData;
								size = this.GetFindFileSize(path, out findData);
								attributes = findData.dwFileAttributes.ToString();
								creationTime = DateTime.FromFileTime((long)findData.ftCreationTime.dwHighDateTime << 32 | (uint)findData.ftCreationTime.dwLowDateTime);
								lastAccessTime = DateTime.FromFileTime((long)findData.ftLastAccessTime.dwHighDateTime << 32 | (uint)findData.ftLastAccessTime.dwLowDateTime);
								lastWriteTime = DateTime.FromFileTime((long)findData.ftLastWriteTime.dwHighDateTime << 32 | (uint)findData.ftLastWriteTime.dwLowDateTime);
							}
							// Same day-level comparison as the creation branch, applied to the
							// last access time.
							if (lastAccessTime.Date >= dt.Date)
							{
								DataRow dataRow2 = table.NewRow();
								dataRow2[0] = file.Name;
								path = path.Remove(path.LastIndexOf(file.Name));
								dataRow2[1] = path;
								dataRow2[2] = file.Extension.ToUpper().TrimStart('.') + StringTable.StringLookup.GetString(149738);
								dataRow2[3] = this.ToFileSize(size);
								dataRow2[4] = this.ToFileSize(clusterSize * ((size + clusterSize - 1L) / clusterSize));
								dataRow2[5] = lastWriteTime;
								dataRow2[6] = attributes;
								dataRow2[7] = creationTime;
								dataRow2[8] = lastAccessTime;
								dataRow2[9] = size;
								dataRow2[10] = clusterSize * ((size + clusterSize - 1L) / clusterSize);
								table.Rows.Add(dataRow2);
							}
						}
					}
					else if (dateColumn == StringTable.StringLookup.GetString(40166))
					{
						foreach (FileInfo file in this.AllFilesInfo)
						{
							string path = typeof(FileSystemInfo).GetField(StringTable.StringLookup.GetString(87196), BindingFlags.Instance | BindingFlags.NonPublic).GetValue(file).ToString();
							long size = 0L;
							DateTime creationTime;
							DateTime lastAccessTime;
							DateTime lastWriteTime;
							if (file.Exists)
							{
								size = file.Length;
								attributes = file.Attributes.ToString();
								creationTime = file.CreationTime;
								lastAccessTime = file.LastAccessTime;
								lastWriteTime = file.LastWriteTime;
							}
							else
							{
								WIN32_FIND_DATA findData;
								size = this.GetFindFileSize(path, out findData);
								attributes = findData.dwFileAttributes.ToString();
								creationTime = DateTime.FromFileTime((long)findData.ftCreationTime.dwHighDateTime << 32 | (uint)findData.ftCreationTime.dwLowDateTime);
								lastAccessTime = DateTime.FromFileTime((long)findData.ftLastAccessTime.dwHighDateTime << 32 | (uint)findData.ftLastAccessTime.dwLowDateTime);
								lastWriteTime = DateTime.FromFileTime((long)findData.ftLastWriteTime.dwHighDateTime << 32 | (uint)findData.ftLastWriteTime.dwLowDateTime);
							}
							// Same day-level comparison, applied to the last write time.
							if (lastWriteTime.Date >= dt.Date)
							{
								DataRow dataRow3 = table.NewRow();
								dataRow3[0] = file.Name;
								path = path.Remove(path.LastIndexOf(file.Name));
								dataRow3[1] = path;
								dataRow3[2] = file.Extension.ToUpper().TrimStart('.') + StringTable.StringLookup.GetString(149738);
								dataRow3[3] = this.ToFileSize(size);
								dataRow3[4] = this.ToFileSize(clusterSize * ((size + clusterSize - 1L) / clusterSize));
								dataRow3[5] = lastWriteTime;
								dataRow3[6] = attributes;
								dataRow3[7] = creationTime;
								dataRow3[8] = lastAccessTime;
								dataRow3[9] = size;
								dataRow3[10] = clusterSize * ((size + clusterSize - 1L) / clusterSize);
								table.Rows.Add(dataRow3);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Logged and swallowed, so callers always get a table back, possibly holding only
				// the rows added before the failure.
				DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(156646), ex, false);
			}
			return table;
		}

		/// <summary>
		/// Same layout and per-file steps as BuildRecentFilesTable, but it keeps files whose
		/// selected date lies in the current month of the current year.
		/// </summary>
		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private DataTable BuildCurrentMonthFilesTable(string dateColumn)
		{
			DataTable table = new DataTable();
			table.Columns.Add(StringTable.StringLookup.GetString(40062), typeof(string));
			table.Columns.Add(StringTable.StringLookup.GetString(39886), typeof(string));
			table.Columns.Add(StringTable.StringLookup.GetString(39898), typeof(string));
			table.Columns.Add(StringTable.StringLookup.GetString(11798), typeof(string));
			table.Columns.Add(StringTable.StringLookup.GetString(52812), typeof(string));
			table.Columns.Add(StringTable.StringLookup.GetString(40166), typeof(DateTime));
			table.Columns.Add(StringTable.StringLookup.GetString(38842), typeof(string));
			table.Columns.Add(StringTable.StringLookup.GetString(40224), typeof(DateTime));
			table.Columns.Add(StringTable.StringLookup.GetString(40278), typeof(DateTime));
			table.Columns.Add(StringTable.StringLookup.GetString(40306), typeof(long));
			table.Columns.Add(StringTable.StringLookup.GetString(40332), typeof(long));
			// Computed before the try, so an exception from CalculateClusterSize reaches the
			// caller instead of being logged as in the method above.
			long clusterSize = this.CalculateClusterSize();
			string attributes;
			try
			{
				if (dateColumn != null)
				{
					if (dateColumn == StringTable.StringLookup.GetString(40224))
					{
						foreach (FileInfo file in this.AllFilesInfo)
						{
							string path = typeof(FileSystemInfo).GetField(StringTable.StringLookup.GetString(87196), BindingFlags.Instance | BindingFlags.NonPublic).GetValue(file).ToString();
							long size = 0L;
							DateTime creationTime;
							DateTime lastAccessTime;
							DateTime lastWriteTime;
							if (file.Exists)
							{
								size = file.Length;
								attributes = file.Attributes.ToString();
								creationTime = file.CreationTime;
								lastAccessTime = file.LastAccessTime;
								lastWriteTime = file.LastWriteTime;
							}
							else
							{
								WIN32_FIND_DATA findData;
								size = this.GetFindFileSize(path, out findData);
								attributes = findData.dwFileAttributes.ToString();
								creationTime = DateTime.FromFileTime((long)findData.ftCreationTime.dwHighDateTime << 32 | (uint)findData.ftCreationTime.dwLowDateTime);
								lastAccessTime = DateTime.FromFileTime((long)findData.ftLastAccessTime.dwHighDateTime << 32 | (uint)findData.ftLastAccessTime.dwLowDateTime);
								lastWriteTime = DateTime.FromFileTime((long)findData.ftLastWriteTime.dwHighDateTime << 32 | (uint)findData.ftLastWriteTime.dwLowDateTime);
							}
							// Year is compared as well as month, so a file from the same month of
							// an earlier year is excluded. On a day in March, a file created in
							// March of the previous year fails, while one created on March 1 of
							// this year passes.
							if (creationTime.Month == DateTime.Now.Month && creationTime.Year == DateTime.Now.Year)
							{
								DataRow dataRow = table.NewRow();
								dataRow[0] = file.Name;
								path = path.Remove(path.LastIndexOf(file.Name));
								dataRow[1] = path;
								dataRow[2] = file.Extension.ToUpper().TrimStart('.') + StringTable.StringLookup.GetString(149738);
								dataRow[3] = this.ToFileSize(size);
								dataRow[4] = this.ToFileSize(clusterSize * ((size + clusterSize - 1L) / clusterSize));
								dataRow[5] = lastWriteTime;
								dataRow[6] = attributes;
								dataRow[7] = creationTime;
								dataRow[8] = lastAccessTime;
								dataRow[9] = size;
								dataRow[10] = clusterSize * ((size + clusterSize - 1L) / clusterSize);
								table.Rows.Add(dataRow);
							}
						}
					}
					else if (dateColumn == StringTable.StringLookup.GetString(40278))
					{
						foreach (FileInfo file in this.AllFilesInfo)
						{
							string path = typeof(FileSystemInfo).GetField(StringTable.StringLookup.GetString(87196), BindingFlags.Instance | BindingFlags.NonPublic).GetValue(file).ToString();
							long size = 0L;
							DateTime creationTime;
							DateTime lastAccessTime;
							DateTime lastWriteTime;
							if (file.Exists)
							{
								size = file.Length;
								attributes = file.Attributes.ToString();
								creationTime = file.CreationTime;
								lastAccessTime = file.LastAccessTime;
								lastWriteTime = file.LastWriteTime;
							}
							else
							{
								WIN32_FIND_DATA findData;
								size = this.GetFindFileSize(path, out findData);
								attributes = findData.dwFileAttributes.ToString();
								creationTime = DateTime.FromFileTime((long)findData.ftCreationTime.dwHighDateTime << 32 | (uint)findData.ftCreationTime.dwLowDateTime);
								lastAccessTime = DateTime.FromFileTime((long)findData.ftLastAccessTime.dwHighDateTime << 32 | (uint)findData.ftLastAccessTime.dwLowDateTime);
								lastWriteTime = DateTime.FromFileTime((long)findData.ftLastWriteTime.dwHighDateTime << 32 | (uint)findData.ftLastWriteTime.dwLowDateTime);
							}
							// Same month-and-year test, applied to the last access time.
							if (lastAccessTime.Month == DateTime.Now.Month && lastAccessTime.Year == DateTime.Now.Year)
							{
								DataRow dataRow2 = table.NewRow();
								dataRow2[0] = file.Name;
								path = path.Remove(path.LastIndexOf(file.Name));
								dataRow2[1] = path;
								dataRow2[2] = file.Extension.ToUpper().TrimStart('.') + StringTable.StringLookup.GetString(149738);
								dataRow2[3] = this.ToFileSize(size);
								dataRow2[4] = this.ToFileSize(clusterSize * ((size + clusterSize - 1L) / clusterSize));
								dataRow2[5] = lastWriteTime;
								dataRow2[6] = attributes;
								dataRow2[7] = creationTime;
								dataRow2[8] = lastAccessTime;
								dataRow2[9] = size;
								dataRow2[10] = clusterSize * ((size + clusterSize - 1L) / clusterSize);
								table.Rows.Add(dataRow2);
							}
						}
					}
					else if (dateColumn == StringTable.StringLookup.GetString(40166))
					{
						foreach (FileInfo file in this.AllFilesInfo)
						{
							string path = typeof(FileSystemInfo).GetField(StringTable.StringLookup.GetString(87196), BindingFlags.Instance | BindingFlags.NonPublic).GetValue(file).ToString();
							long size = 0L;
							DateTime creationTime;
							DateTime lastAccessTime;
							DateTime lastWriteTime;
							if (file.Exists)
							{
								size = file.Length;
								attributes = file.Attributes.ToString();
								creationTime = file.CreationTime;
								lastAccessTime = file.LastAccessTime;
								lastWriteTime = file.LastWriteTime;
							}
							else
							{
								WIN32_FIND_DATA findData;
								size = this.GetFindFileSize(path, out findData);
								attributes = findData.dwFileAttributes.ToString();
								creationTime = DateTime.FromFileTime((long)findData.ftCreationTime.dwHighDateTime << 32 | (uint)findData.ftCreationTime.dwLowDateTime);
								lastAccessTime = DateTime.FromFileTime((long)findData.ftLastAccessTime.dwHighDateTime << 32 | (uint)findData.ftLastAccessTime.dwLowDateTime);
								lastWriteTime = DateTime.FromFileTime((long)findData.ftLastWriteTime.dwHighDateTime << 32 | (uint)findData.ftLastWriteTime.dwLowDateTime);
							}
							// Same month-and-year test, applied to the last write time.
							if (lastWriteTime.Month == DateTime.Now.Month && lastWriteTime.Year == DateTime.Now.Year)
							{
								DataRow dataRow3 = table.NewRow();
								dataRow3[0] = file.Name;
								path = path.Remove(path.LastIndexOf(file.Name));
								dataRow3[1] = path;
								dataRow3[2] = file.Extension.ToUpper().TrimStart('.') + StringTable.StringLookup.GetString(149738);
								dataRow3[3] = this.ToFileSize(size);
								dataRow3[4] = this.ToFileSize(clusterSize * ((size + clusterSize - 1L) / clusterSize));
								dataRow3[5] = lastWriteTime;
								dataRow3[6] = attributes;
								dataRow3[7] = creationTime;
								dataRow3[8] = lastAccessTime;
								dataRow3[9] = size;
								dataRow3[10] = clusterSize * ((size + clusterSize - 1L) / clusterSize);
								table.Rows.Add(dataRow3);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// As above, the exception is only logged, and any rows already added remain in the
				// returned table.
				DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(156790), ex, false);
			}
			return table;
		}
	}
}
