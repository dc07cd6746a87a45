/*
 * Builds tables of the files in AllFilesInfo whose chosen timestamp falls in a given calendar
 * year. The dateType string picks last access, creation or last write time, and the year is either
 * the current one or the one before it. Each method makes an eleven-column DataTable and walks
 * every FileInfo once. It reads the size, attributes and three times from the FileInfo itself or,
 * when that reports the file missing, from GetFindFileSize. A row is added only when the tested
 * year matches, with size on disk rounded up to whole clusters from CalculateClusterSize. Any
 * exception is logged, and the rows added so far are returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using DiskAnalyzerPro;

namespace DAPLibrary
{
	public partial class DiskDriveDetails
	{
		/// <summary>
		/// Returns the files whose selected timestamp has the same year as DateTime.Now. dateType
		/// must equal one of the three case strings exactly. Any other value, including null,
		/// matches no case and yields the table with its columns but no rows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private DataTable BuildCurrentYearFileTable(string dateType)
		{
			DataTable dataTable = new DataTable();

			// Rows are filled by index, so index 0 is FileName and index 10 is FileRawSizeOnDisk.
			// Adding or moving a column here means changing every dr1[n] assignment below.
			dataTable.Columns.Add("FileName", typeof(string));
			dataTable.Columns.Add("FilePath", typeof(string));
			dataTable.Columns.Add("FileType", typeof(string));
			dataTable.Columns.Add("FileSize", typeof(string));
			dataTable.Columns.Add("FileSizeOnDisk", typeof(string));
			dataTable.Columns.Add("LastModifiedDate", typeof(DateTime));
			dataTable.Columns.Add("FileAttributes", typeof(string));
			dataTable.Columns.Add("CreatedDate", typeof(DateTime));
			dataTable.Columns.Add("LastAccessDate", typeof(DateTime));
			dataTable.Columns.Add("FileRawSize", typeof(long));
			dataTable.Columns.Add("FileRawSizeOnDisk", typeof(long));

			// This call sits before the try, so a failure in CalculateClusterSize reaches the
			// caller instead of being logged. In BuildLastYearFileTable the same call is inside
			// the try.
			long clusterSz = CalculateClusterSize();

			try
			{
				switch (dateType)
				{
					case "Last Access Time":
						foreach (System.IO.FileInfo ff in AllFilesInfo)
						{
							// The full path is read from the non-public FullPath field of
							// FileSystemInfo by reflection. The field lookup is repeated for each
							// file, and the FieldInfo is dropped after use.
							FieldInfo fi = typeof(System.IO.FileSystemInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
							string fileFullPath = fi.GetValue(ff).ToString();
							fi = null;
							string attributes;
							DateTime ftCreationTime;
							DateTime ftLastAccessTime;
							DateTime ftLastWriteTime;
							long fSize = 0;
							// When FileInfo reports the file present, it supplies the size,
							// attributes and times directly. Otherwise GetFindFileSize returns the
							// size and fills a WIN32_FIND_DATA record, whose attributes and
							// FILETIME halves give the same values.
							if (ff.Exists == true)
							{
								fSize = ff.Length;
								attributes = ff.Attributes.ToString();
								ftCreationTime = ff.CreationTime;
								ftLastAccessTime = ff.LastAccessTime;
								ftLastWriteTime = ff.LastWriteTime;
							}
							else
							{
								// The out variable data exists only in this branch; every value
								// the row needs is copied out of it into the locals declared
								// above.
								fSize = GetFindFileSize(fileFullPath, out WIN32_FIND_DATA data);
								attributes = data.dwFileAttributes.ToString();
								// A FILETIME is two 32-bit halves. The high half is shifted up 32
								// bits, and the low half is cast to uint so a set top bit is not
								// sign-extended over the high half. For example, high 1 and low
								// 0x80000000 give 0x180000000. These times are turned into local
								// time, as the FileInfo branch yields them.
								ftCreationTime = DateTime.FromFileTime((((long)data.ftCreationTime.dwHighDateTime) << 32) | (uint)data.ftCreationTime.dwLowDateTime);
								ftLastAccessTime = DateTime.FromFileTime((((long)data.ftLastAccessTime.dwHighDateTime) << 32) | (uint)data.ftLastAccessTime.dwLowDateTime);
								ftLastWriteTime = DateTime.FromFileTime((((long)data.ftLastWriteTime.dwHighDateTime) << 32) | (uint)data.ftLastWriteTime.dwLowDateTime);
							}

							// Only the year part is compared, so any date from 1 January through
							// 31 December of this year matches.
							if (ftLastAccessTime.Year == DateTime.Now.Year)
							{
								// NewRow gives a row shaped by the columns above, but the row
								// joins the table only at Rows.Add. A throw before that point
								// leaves no half-filled row in the table.
								DataRow dr1 = dataTable.NewRow();
								dr1[0] = ff.Name;
								// Cuts the path at the last occurrence of the file name, leaving
								// the folder with its trailing separator. For example,
								// "C:\docs\a.txt" with name "a.txt" becomes "C:\docs\". If the
								// name is not found, LastIndexOf gives -1, Remove throws, and the
								// whole scan ends in the catch below.
								fileFullPath = fileFullPath.Remove(fileFullPath.LastIndexOf(ff.Name));
								dr1[1] = fileFullPath;
								// The extension is upper-cased and its dot removed, so ".txt"
								// gives "TXT File" and a file with no extension gives " File".
								dr1[2] = ff.Extension.ToUpper().TrimStart('.') + " File";
								dr1[3] = ToFileSize(fSize);
								// Rounds the byte count up to whole clusters. With clusterSz 4096,
								// a 5000-byte file gives (5000 + 4095) / 4096 = 2 clusters, or
								// 8192 bytes, and a 0-byte file gives 0. A clusterSz of 0 makes
								// this division throw on the first matching row.
								dr1[4] = ToFileSize(clusterSz * (((fSize + clusterSz) - 1) / clusterSz));
								dr1[5] = ftLastWriteTime;
								dr1[6] = attributes;
								dr1[7] = ftCreationTime;
								dr1[8] = ftLastAccessTime;
								// Columns 9 and 10 hold the same two sizes as raw byte counts,
								// while columns 3 and 4 hold them as ToFileSize text.
								dr1[9] = fSize;
								dr1[10] = clusterSz * (((fSize + clusterSz) - 1) / clusterSz);
								dataTable.Rows.Add(dr1);
							}
						}
						break;

					case "Creation Time":
						foreach (System.IO.FileInfo ff in AllFilesInfo)
						{
							FieldInfo fi = typeof(System.IO.FileSystemInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
							string fileFullPath = fi.GetValue(ff).ToString();
							fi = null;
							string attributes;
							DateTime ftCreationTime;
							DateTime ftLastAccessTime;
							DateTime ftLastWriteTime;
							long fSize = 0;
							if (ff.Exists == true)
							{
								fSize = ff.Length;
								attributes = ff.Attributes.ToString();
								ftCreationTime = ff.CreationTime;
								ftLastAccessTime = ff.LastAccessTime;
								ftLastWriteTime = ff.LastWriteTime;
							}
							else
							{
								fSize = GetFindFileSize(fileFullPath, out WIN32_FIND_DATA data);
								attributes = data.dwFileAttributes.ToString();
								ftCreationTime = DateTime.FromFileTime((((long)data.ftCreationTime.dwHighDateTime) << 32) | (uint)data.ftCreationTime.dwLowDateTime);
								ftLastAccessTime = DateTime.FromFileTime((((long)data.ftLastAccessTime.dwHighDateTime) << 32) | (uint)data.ftLastAccessTime.dwLowDateTime);
								ftLastWriteTime = DateTime.FromFileTime((((long)data.ftLastWriteTime.dwHighDateTime) << 32) | (uint)data.ftLastWriteTime.dwLowDateTime);
							}

							// Same per-file work as the "Last Access Time" case. Only the date tested
							// here differs.
							if (ftCreationTime.Year == DateTime.Now.Year)
							{
								DataRow dr1 = dataTable.NewRow();
								dr1[0] = ff.Name;
								fileFullPath = fileFullPath.Remove(fileFullPath.LastIndexOf(ff.Name));
								dr1[1] = fileFullPath;
								dr1[2] = ff.Extension.ToUpper().TrimStart('.') + " File";
								dr1[3] = ToFileSize(fSize);
								dr1[4] = ToFileSize(clusterSz * (((fSize + clusterSz) - 1) / clusterSz));
								dr1[5] = ftLastWriteTime;
								dr1[6] = attributes;
								dr1[7] = ftCreationTime;
								dr1[8] = ftLastAccessTime;
								dr1[9] = fSize;
								dr1[10] = clusterSz * (((fSize + clusterSz) - 1) / clusterSz);
								dataTable.Rows.Add(dr1);
							}
						}
						break;

					case "Last Write Time":
						foreach (System.IO.FileInfo ff in AllFilesInfo)
						{
							FieldInfo fi = typeof(System.IO.FileSystemInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
							string fileFullPath = fi.GetValue(ff).ToString();
							fi = null;
							string attributes;
							DateTime ftCreationTime;
							DateTime ftLastAccessTime;
							DateTime ftLastWriteTime;
							long fSize = 0;
							if (ff.Exists == true)
							{
								fSize = ff.Length;
								attributes = ff.Attributes.ToString();
								ftCreationTime = ff.CreationTime;
								ftLastAccessTime = ff.LastAccessTime;
								ftLastWriteTime = ff.LastWriteTime;
							}
							else
							{
								fSize = GetFindFileSize(fileFullPath, out WIN32_FIND_DATA data);
								attributes = data.dwFileAttributes.ToString();
								ftCreationTime = DateTime.FromFileTime((((long)data.ftCreationTime.dwHighDateTime) << 32) | (uint)data.ftCreationTime.dwLowDateTime);
								ftLastAccessTime = DateTime.FromFileTime((((long)data.ftLastAccessTime.dwHighDateTime) << 32) | (uint)data.ftLastAccessTime.dwLowDateTime);
								ftLastWriteTime = DateTime.FromFileTime((((long)data.ftLastWriteTime.dwHighDateTime) << 32) | (uint)data.ftLastWriteTime.dwLowDateTime);
							}

							// Here the tested value is the last write time, which is also the
							// value column 5, LastModifiedDate, receives.
							if (ftLastWriteTime.Year == DateTime.Now.Year)
							{
								DataRow dr1 = dataTable.NewRow();
								dr1[0] = ff.Name;
								fileFullPath = fileFullPath.Remove(fileFullPath.LastIndexOf(ff.Name));
								dr1[1] = fileFullPath;
								dr1[2] = ff.Extension.ToUpper().TrimStart('.') + " File";
								dr1[3] = ToFileSize(fSize);
								dr1[4] = ToFileSize(clusterSz * (((fSize + clusterSz) - 1) / clusterSz));
								dr1[5] = ftLastWriteTime;
								dr1[6] = attributes;
								dr1[7] = ftCreationTime;
								dr1[8] = ftLastAccessTime;
								dr1[9] = fSize;
								dr1[10] = clusterSz * (((fSize + clusterSz) - 1) / clusterSz);
								dataTable.Rows.Add(dr1);
							}
						}
						break;
				}
			}
			catch (Exception ex)
			{
				// Errors are logged under the tag "GetDetailsOfCreationDate" whatever dateType
				// was, and they are not rethrown. Rows added before the failure stay in the table.
				cGlobalSettings.oLogger.WriteLogException("GetDetailsOfCreationDate", ex, false);
			}
			// The table is returned in every case: full, partial after a logged error, or empty.
			return dataTable;
		}

		/// <summary>
		/// Returns the files whose selected timestamp falls in the year before the current one. It
		/// repeats the per-file work of BuildCurrentYearFileTable and differs only in the year
		/// tested and in calling CalculateClusterSize inside the try.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private DataTable BuildLastYearFileTable(string dateType)
		{
			DataTable dataTable = new DataTable();

			//File Data Table Structure
			dataTable.Columns.Add("FileName", typeof(string));
			dataTable.Columns.Add("FilePath", typeof(string));
			dataTable.Columns.Add("FileType", typeof(string));
			dataTable.Columns.Add("FileSize", typeof(string));
			dataTable.Columns.Add("FileSizeOnDisk", typeof(string));
			dataTable.Columns.Add("LastModifiedDate", typeof(DateTime));
			dataTable.Columns.Add("FileAttributes", typeof(string));
			dataTable.Columns.Add("CreatedDate", typeof(DateTime));
			dataTable.Columns.Add("LastAccessDate", typeof(DateTime));
			dataTable.Columns.Add("FileRawSize", typeof(long));
			dataTable.Columns.Add("FileRawSizeOnDisk", typeof(long));

			try
			{
				// The three times are declared once for the whole switch. Each file's pass assigns
				// all three in either branch before they are read, so no value carries over from
				// the previous file.
				DateTime ftCreationTime;
				DateTime ftLastAccessTime;
				DateTime ftLastWriteTime;
				long clusterSz = CalculateClusterSize();

				// As in BuildCurrentYearFileTable, a dateType that matches no case leaves the
				// table with columns but no rows.
				switch (dateType)
				{
					case "Last Access Time":
						foreach (System.IO.FileInfo ff in AllFilesInfo)
						{
							FieldInfo fi = typeof(System.IO.FileSystemInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
							string fileFullPath = fi.GetValue(ff).ToString();
							fi = null;
							string attributes;
							long fSize = 0;
							if (ff.Exists == true)
							{
								fSize = ff.Length;
								attributes = ff.Attributes.ToString();
								ftCreationTime = ff.CreationTime;
								ftLastAccessTime = ff.LastAccessTime;
								ftLastWriteTime = ff.LastWriteTime;
							}
							else
							{
								fSize = GetFindFileSize(fileFullPath, out WIN32_FIND_DATA data);
								attributes = data.dwFileAttributes.ToString();
								ftCreationTime = DateTime.FromFileTime((((long)data.ftCreationTime.dwHighDateTime) << 32) | (uint)data.ftCreationTime.dwLowDateTime);
								ftLastAccessTime = DateTime.FromFileTime((((long)data.ftLastAccessTime.dwHighDateTime) << 32) | (uint)data.ftLastAccessTime.dwLowDateTime);
								ftLastWriteTime = DateTime.FromFileTime((((long)data.ftLastWriteTime.dwHighDateTime) << 32) | (uint)data.ftLastWriteTime.dwLowDateTime);
							}

							// For a current year N this tests for N - 1. On a leap day,
							// AddYears(-1) gives 28 February, which keeps the same year N - 1.
							if (ftLastAccessTime.Year == DateTime.Now.AddYears(-1).Year)
							{
								DataRow dr1 = dataTable.NewRow();
								dr1[0] = ff.Name;
								fileFullPath = fileFullPath.Remove(fileFullPath.LastIndexOf(ff.Name));
								dr1[1] = fileFullPath;
								dr1[2] = ff.Extension.ToUpper().TrimStart('.') + " File";
								dr1[3] = ToFileSize(fSize);
								dr1[4] = ToFileSize(clusterSz * (((fSize + clusterSz) - 1) / clusterSz));
								dr1[5] = ftLastWriteTime;
								dr1[6] = attributes;
								dr1[7] = ftCreationTime;
								dr1[8] = ftLastAccessTime;
								dr1[9] = fSize;
								dr1[10] = clusterSz * (((fSize + clusterSz) - 1) / clusterSz);
								dataTable.Rows.Add(dr1);
							}
						}
						break;

					case "Creation Time":
						foreach (System.IO.FileInfo ff in AllFilesInfo)
						{
							FieldInfo fi = typeof(System.IO.FileSystemInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
							string fileFullPath = fi.GetValue(ff).ToString();
							fi = null;
							string attributes;
							long fSize = 0;
							if (ff.Exists == true)
							{
								fSize = ff.Length;
								attributes = ff.Attributes.ToString();
								ftCreationTime = ff.CreationTime;
								ftLastAccessTime = ff.LastAccessTime;
								ftLastWriteTime = ff.LastWriteTime;
							}
							else
							{
								fSize = GetFindFileSize(fileFullPath, out WIN32_FIND_DATA data);
								attributes = data.dwFileAttributes.ToString();
								ftCreationTime = DateTime.FromFileTime((((long)data.ftCreationTime.dwHighDateTime) << 32) | (uint)data.ftCreationTime.dwLowDateTime);
								ftLastAccessTime = DateTime.FromFileTime((((long)data.ftLastAccessTime.dwHighDateTime) << 32) | (uint)data.ftLastAccessTime.dwLowDateTime);
								ftLastWriteTime = DateTime.FromFileTime((((long)data.ftLastWriteTime.dwHighDateTime) << 32) | (uint)data.ftLastWriteTime.dwLowDateTime);
							}

							// Same year test as above, applied to the creation time.
							if (ftCreationTime.Year == DateTime.Now.AddYears(-1).Year)
							{
								DataRow dr1 = dataTable.NewRow();
								dr1[0] = ff.Name;
								fileFullPath = fileFullPath.Remove(fileFullPath.LastIndexOf(ff.Name));
								dr1[1] = fileFullPath;
								dr1[2] = ff.Extension.ToUpper().TrimStart('.') + " File";
								dr1[3] = ToFileSize(fSize);
								dr1[4] = ToFileSize(clusterSz * (((fSize + clusterSz) - 1) / clusterSz));
								dr1[5] = ftLastWriteTime;
								dr1[6] = attributes;
								dr1[7] = ftCreationTime;
								dr1[8] = ftLastAccessTime;
								dr1[9] = fSize;
								dr1[10] = clusterSz * (((fSize + clusterSz) - 1) / clusterSz);
								dataTable.Rows.Add(dr1);
							}
						}
						break;

					case "Last Write Time":
						foreach (System.IO.FileInfo ff in AllFilesInfo)
						{
							FieldInfo fi = typeof(System.IO.FileSystemInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
							string fileFullPath = fi.GetValue(ff).ToString();
							fi = null;
							string attributes;
							long fSize = 0;
							if (ff.Exists == true)
							{
								fSize = ff.Length;
								attributes = ff.Attributes.ToString();
								ftCreationTime = ff.CreationTime;
								ftLastAccessTime = ff.LastAccessTime;
								ftLastWriteTime = ff.LastWriteTime;
							}
							else
							{
								fSize = GetFindFileSize(fileFullPath, out WIN32_FIND_DATA data);
								attributes = data.dwFileAttributes.ToString();
								ftCreationTime = DateTime.FromFileTime((((long)data.ftCreationTime.dwHighDateTime) << 32) | (uint)data.ftCreationTime.dwLowDateTime);
								ftLastAccessTime = DateTime.FromFileTime((((long)data.ftLastAccessTime.dwHighDateTime) << 32) | (uint)data.ftLastAccessTime.dwLowDateTime);
								ftLastWriteTime = DateTime.FromFileTime((((long)data.ftLastWriteTime.dwHighDateTime) << 32) | (uint)data.ftLastWriteTime.dwLowDateTime);
							}

							// Same year test applied to the last write time, which also fills the
							// LastModifiedDate column.
							if (ftLastWriteTime.Year == DateTime.Now.AddYears(-1).Year)
							{
								DataRow dr1 = dataTable.NewRow();
								dr1[0] = ff.Name;
								fileFullPath = fileFullPath.Remove(fileFullPath.LastIndexOf(ff.Name));
								dr1[1] = fileFullPath;
								dr1[2] = ff.Extension.ToUpper().TrimStart('.') + " File";
								dr1[3] = ToFileSize(fSize);
								dr1[4] = ToFileSize(clusterSz * (((fSize + clusterSz) - 1) / clusterSz));
								dr1[5] = ftLastWriteTime;
								dr1[6] = attributes;
								dr1[7] = ftCreationTime;
								dr1[8] = ftLastAccessTime;
								dr1[9] = fSize;
								dr1[10] = clusterSz * (((fSize + clusterSz) - 1) / clusterSz);
								dataTable.Rows.Add(dr1);
							}
						}
						break;
				}
			}
			catch (Exception ex)
			{
				// As in the other method, the error is logged and not rethrown, and a zero cluster
				// size or an unmatched file name also ends here.
				cGlobalSettings.oLogger.WriteLogException("GetDetailsOfCreationDate", ex, false);
			}
			// Rows added before any logged error are kept in the returned table.
			return dataTable;
		}
	}
}
