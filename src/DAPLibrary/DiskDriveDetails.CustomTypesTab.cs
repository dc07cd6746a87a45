/*
 * Builds a summary table of file categories for a drive and selects the files that count as old.
 * PopulateCustomTypesSummaryTab calls one getter per category, such as GetOldestFiles. For each
 * list it sums the plain size with CalculateFolderSize and a second size with
 * CalculateClusteredSize, using one cluster size computed at the start, then adds a row holding
 * both display strings and raw numbers. A row for the internet cache is added only when the cache
 * folder lies under the given path, and the finished rows are re-sorted by raw on-disk size,
 * largest first. GetOldestFiles filters the shared AllFilesInfo list by last-write or last-access
 * time against a cutoff parsed from OldFilesFilterValue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using DiskAnalyzerPro;

namespace DAPLibrary
{
	public partial class DiskDriveDetails
	{
		/// <summary>
		/// Returns one row per category with columns Text, NoOfFiles, FileSize, FileSizeOnDisk,
		/// FileSizeRaw, FileSizeOnDiskRaw and Filetype_Id. If any getter or size step throws, the
		/// error is logged and the table built so far is returned as it stands, without the final
		/// sort.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable PopulateCustomTypesSummaryTab(string path)
		{
			// Column order matters: every row below writes its cells by position 0 to 6, so
			// inserting or reordering a column here shifts every value into the wrong column.
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("Text", typeof(string));
			dataTable.Columns.Add("NoOfFiles", typeof(long));
			dataTable.Columns.Add("FileSize", typeof(string));
			dataTable.Columns.Add("FileSizeOnDisk", typeof(string));
			dataTable.Columns.Add("FileSizeRaw", typeof(long));
			dataTable.Columns.Add("FileSizeOnDiskRaw", typeof(long));
			dataTable.Columns.Add("Filetype_Id", typeof(int));
			// Computed once, outside the try block, and reused for every category, so an exception
			// here reaches the caller instead of being logged.
			long clusterSize = this.CalculateClusterSize();
			try
			{
				// The files chosen here depend on the static OldFilesFilterValue, which must be
				// set before this method runs if the six-month default is not wanted.
				List<FileInfo> oldestFiles = this.GetOldestFiles();
				// The first argument is null for every category, so CalculateFolderSize works only
				// from the list passed as the second argument.
				long oldestSize = this.CalculateFolderSize(null, oldestFiles);
				long oldestSizeOnDisk = this.CalculateClusteredSize(clusterSize, oldestFiles);
				DataRow oldestRow = dataTable.NewRow();
				oldestRow[0] = DiskAnalyzerPro.cResourceManager.LoadString("_OLDESTFILES");
				// This is the LINQ Count extension, which for a List gives the same result as its
				// Count property.
				oldestRow[1] = oldestFiles.Count<FileInfo>();
				// The display strings go to columns 2 and 3, and the raw byte counts go to columns
				// 4 and 5; only the raw long columns are used for sorting at the end.
				oldestRow[2] = this.ToFileSize(oldestSize);
				oldestRow[3] = this.ToFileSize(oldestSizeOnDisk);
				oldestRow[4] = oldestSize;
				oldestRow[5] = oldestSizeOnDisk;
				// Stores the category as an int so a row can be matched back to its
				// cEnums.eCustomFileType value without parsing the localized text.
				oldestRow[6] = Convert.ToInt32(cEnums.eCustomFileType.OldestFiles);
				dataTable.Rows.Add(oldestRow);
				// Dropping the local reference lets the list be collected while the next category
				// is gathered, so no more than one category list stays referenced here at a time.
				oldestFiles = null;
				List<FileInfo> biggestFiles = this.GetBiggestFiles();
				long biggestSize = this.CalculateFolderSize(null, biggestFiles);
				long biggestSizeOnDisk = this.CalculateClusteredSize(clusterSize, biggestFiles);
				DataRow biggestRow = dataTable.NewRow();
				biggestRow[0] = DiskAnalyzerPro.cResourceManager.LoadString("_BIGGESTFILES");
				biggestRow[1] = biggestFiles.Count<FileInfo>();
				biggestRow[2] = this.ToFileSize(biggestSize);
				biggestRow[3] = this.ToFileSize(biggestSizeOnDisk);
				biggestRow[4] = biggestSize;
				biggestRow[5] = biggestSizeOnDisk;
				biggestRow[6] = Convert.ToInt32(cEnums.eCustomFileType.BiggestFiles);
				dataTable.Rows.Add(biggestRow);
				biggestFiles = null;
				List<FileInfo> videoFiles = this.GetVideoFiles();
				DataRow videoRow = dataTable.NewRow();
				long videoSize = this.CalculateFolderSize(null, videoFiles);
				long videoSizeOnDisk = this.CalculateClusteredSize(clusterSize, videoFiles);
				videoRow[0] = DiskAnalyzerPro.cResourceManager.LoadString("_VIDEOFILES");
				videoRow[1] = videoFiles.Count<FileInfo>();
				videoRow[2] = this.ToFileSize(videoSize);
				videoRow[3] = this.ToFileSize(videoSizeOnDisk);
				videoRow[4] = videoSize;
				videoRow[5] = videoSizeOnDisk;
				videoRow[6] = Convert.ToInt32(cEnums.eCustomFileType.VideoFiles);
				dataTable.Rows.Add(videoRow);
				videoFiles = null;
				
				List<FileInfo> compressedFiles = this.GetCompressedFiles();
				long compressedSize = this.CalculateFolderSize(null, compressedFiles);
				long compressedSizeOnDisk = this.CalculateClusteredSize(clusterSize, compressedFiles);
				DataRow compressedRow = dataTable.NewRow();
				compressedRow[0] = DiskAnalyzerPro.cResourceManager.LoadString("_COMPRESSEDFILES");
				compressedRow[1] = compressedFiles.Count<FileInfo>();
				compressedRow[2] = this.ToFileSize(compressedSize);
				compressedRow[3] = this.ToFileSize(compressedSizeOnDisk);
				compressedRow[4] = compressedSize;
				compressedRow[5] = compressedSizeOnDisk;
				compressedRow[6] = Convert.ToInt32(cEnums.eCustomFileType.CompressedFiles);
				dataTable.Rows.Add(compressedRow);
				compressedFiles = null;
				List<FileInfo> audioFiles = this.GetAudioFiles();
				long audioSize = this.CalculateFolderSize(null, audioFiles);
				long audioSizeOnDisk = this.CalculateClusteredSize(clusterSize, audioFiles);
				DataRow audioRow = dataTable.NewRow();
				audioRow[0] = DiskAnalyzerPro.cResourceManager.LoadString("_AUDIOFILES");
				audioRow[1] = audioFiles.Count<FileInfo>();
				audioRow[2] = this.ToFileSize(audioSize);
				audioRow[3] = this.ToFileSize(audioSizeOnDisk);
				audioRow[4] = audioSize;
				audioRow[5] = audioSizeOnDisk;
				audioRow[6] = Convert.ToInt32(cEnums.eCustomFileType.AudioFiles);
				dataTable.Rows.Add(audioRow);
				audioFiles = null;
				List<FileInfo> imageFiles = this.GetImageFiles();
				long imageSize = this.CalculateFolderSize(null, imageFiles);
				long imageSizeOnDisk = this.CalculateClusteredSize(clusterSize, imageFiles);
				DataRow imageRow = dataTable.NewRow();
				imageRow[0] = DiskAnalyzerPro.cResourceManager.LoadString("_IMAGEFILES");
				imageRow[1] = imageFiles.Count<FileInfo>();
				imageRow[2] = this.ToFileSize(imageSize);
				imageRow[3] = this.ToFileSize(imageSizeOnDisk);
				imageRow[4] = imageSize;
				imageRow[5] = imageSizeOnDisk;
				imageRow[6] = Convert.ToInt32(cEnums.eCustomFileType.ImageFiles);
				dataTable.Rows.Add(imageRow);
				imageFiles = null;
				List<FileInfo> exeFiles = this.GetExeFiles();
				long exeSize = this.CalculateFolderSize(null, exeFiles);
				long exeSizeOnDisk = this.CalculateClusteredSize(clusterSize, exeFiles);
				DataRow exeRow = dataTable.NewRow();
				exeRow[0] = DiskAnalyzerPro.cResourceManager.LoadString("_EXEFILES");
				exeRow[1] = exeFiles.Count<FileInfo>();
				exeRow[2] = this.ToFileSize(exeSize);
				exeRow[3] = this.ToFileSize(exeSizeOnDisk);
				exeRow[4] = exeSize;
				exeRow[5] = exeSizeOnDisk;
				exeRow[6] = Convert.ToInt32(cEnums.eCustomFileType.ExeFiles);
				dataTable.Rows.Add(exeRow);
				exeFiles = null;
				
				List<FileInfo> docFiles = this.GetDocFiles();
				long docSize = this.CalculateFolderSize(null, docFiles);
				long docSizeOnDisk = this.CalculateClusteredSize(clusterSize, docFiles);
				DataRow docRow = dataTable.NewRow();
				// Writes the same first column by name instead of by index; both forms refer to
				// the Text column.
				docRow["Text"] = DiskAnalyzerPro.cResourceManager.LoadString("_DOCFILES");
				docRow[1] = docFiles.Count<FileInfo>();
				docRow[2] = this.ToFileSize(docSize);
				docRow[3] = this.ToFileSize(docSizeOnDisk);
				docRow[4] = docSize;
				docRow[5] = docSizeOnDisk;
				docRow[6] = Convert.ToInt32(cEnums.eCustomFileType.DocFiles);
				dataTable.Rows.Add(docRow);
				docFiles = null;
				
				List<FileInfo> isos = this.GetIsoFiles();
				long isoTotalFileSize = this.CalculateFolderSize(null, isos);
				long isoTotalFileSizeOnDisk = this.CalculateClusteredSize(clusterSize, isos);
				DataRow isodataRow = dataTable.NewRow();
				isodataRow[0] = DiskAnalyzerPro.cResourceManager.LoadString("_ISOFILES");
				isodataRow[1] = isos.Count<FileInfo>();
				isodataRow[2] = this.ToFileSize(isoTotalFileSize);
				isodataRow[3] = this.ToFileSize(isoTotalFileSizeOnDisk);
				isodataRow[4] = isoTotalFileSize;
				isodataRow[5] = isoTotalFileSizeOnDisk;
				isodataRow[6] = Convert.ToInt32(cEnums.eCustomFileType.IsoFiles);
				dataTable.Rows.Add(isodataRow);
				isos = null;
				
				List<FileInfo> srcCodeFiles = this.GetSrcCodeFiles();
				long srcCodeSize = this.CalculateFolderSize(null, srcCodeFiles);
				long srcCodeSizeOnDisk = this.CalculateClusteredSize(clusterSize, srcCodeFiles);
				DataRow srcCodeRow = dataTable.NewRow();
				srcCodeRow[0] = DiskAnalyzerPro.cResourceManager.LoadString("_SOURCECODEFILES");
				srcCodeRow[1] = srcCodeFiles.Count<FileInfo>();
				srcCodeRow[2] = this.ToFileSize(srcCodeSize);
				srcCodeRow[3] = this.ToFileSize(srcCodeSizeOnDisk);
				srcCodeRow[4] = srcCodeSize;
				srcCodeRow[5] = srcCodeSizeOnDisk;
				srcCodeRow[6] = Convert.ToInt32(cEnums.eCustomFileType.SrcCodeFiles);
				dataTable.Rows.Add(srcCodeRow);
				srcCodeFiles = null;
				
				List<FileInfo> txtFiles = this.GetTxtFiles();
				long txtSize = this.CalculateFolderSize(null, txtFiles);
				long txtSizeOnDisk = this.CalculateClusteredSize(clusterSize, txtFiles);
				DataRow txtRow = dataTable.NewRow();
				txtRow[0] = DiskAnalyzerPro.cResourceManager.LoadString("_TXTFILES");
				txtRow[1] = txtFiles.Count<FileInfo>();
				txtRow[2] = this.ToFileSize(txtSize);
				txtRow[3] = this.ToFileSize(txtSizeOnDisk);
				txtRow[4] = txtSize;
				txtRow[5] = txtSizeOnDisk;
				txtRow[6] = Convert.ToInt32(cEnums.eCustomFileType.TxtFiles);
				dataTable.Rows.Add(txtRow);
				// The previous category's clean-up and the next category's fetch share this line,
				// and the database-file block starts with the call on its right.
				txtFiles = null; List<FileInfo> dBFiles = this.GetDBFiles();
				long dbSize = this.CalculateFolderSize(null, dBFiles);
				long dbSizeOnDisk = this.CalculateClusteredSize(clusterSize, dBFiles);
				DataRow dbRow = dataTable.NewRow();
				dbRow[0] = DiskAnalyzerPro.cResourceManager.LoadString("_DBFILES");
				dbRow[1] = dBFiles.Count<FileInfo>();
				dbRow[2] = this.ToFileSize(dbSize);
				dbRow[3] = this.ToFileSize(dbSizeOnDisk);
				dbRow[4] = dbSize;
				dbRow[5] = dbSizeOnDisk;
				dbRow[6] = Convert.ToInt32(cEnums.eCustomFileType.DBFiles);
				dataTable.Rows.Add(dbRow);
				dBFiles = null;
				List<FileInfo> junkFiles = this.GetJunkFiles();
				long junkSize = this.CalculateFolderSize(null, junkFiles);
				long junkSizeOnDisk = this.CalculateClusteredSize(clusterSize, junkFiles);
				DataRow junkRow = dataTable.NewRow();
				junkRow[0] = DiskAnalyzerPro.cResourceManager.LoadString("_JUNKFILES");
				junkRow[1] = junkFiles.Count<FileInfo>();
				junkRow[2] = this.ToFileSize(junkSize);
				junkRow[3] = this.ToFileSize(junkSizeOnDisk);
				junkRow[4] = junkSize;
				junkRow[5] = junkSizeOnDisk;
				junkRow[6] = Convert.ToInt32(cEnums.eCustomFileType.JunkFiles);
				dataTable.Rows.Add(junkRow);
				junkFiles = null;
				
				List<FileInfo> fontFiles = this.GetFontFiles();
				long fontSize = this.CalculateFolderSize(null, fontFiles);
				long fontSizeOnDisk = this.CalculateClusteredSize(clusterSize, fontFiles);
				DataRow fontRow = dataTable.NewRow();
				fontRow[0] = DiskAnalyzerPro.cResourceManager.LoadString("_FONTFILES");
				fontRow[1] = fontFiles.Count<FileInfo>();
				fontRow[2] = this.ToFileSize(fontSize);
				fontRow[3] = this.ToFileSize(fontSizeOnDisk);
				fontRow[4] = fontSize;
				fontRow[5] = fontSizeOnDisk;
				fontRow[6] = Convert.ToInt32(cEnums.eCustomFileType.FontFiles);
				dataTable.Rows.Add(fontRow);
				fontFiles = null;
				
				List<FileInfo> noExts = this.GetNoExtensionFiles();
				long noExtTotalFileSize = this.CalculateFolderSize(null, noExts);
				long noExtTotalFileSizeOnDisk = this.CalculateClusteredSize(clusterSize, noExts);
				DataRow noExtdataRow = dataTable.NewRow();
				noExtdataRow[0] = DiskAnalyzerPro.cResourceManager.LoadString("_NOEXTENSIONFILES");
				noExtdataRow[1] = noExts.Count<FileInfo>();
				noExtdataRow[2] = this.ToFileSize(noExtTotalFileSize);
				noExtdataRow[3] = this.ToFileSize(noExtTotalFileSizeOnDisk);
				noExtdataRow[4] = noExtTotalFileSize;
				noExtdataRow[5] = noExtTotalFileSizeOnDisk;
				noExtdataRow[6] = Convert.ToInt32(cEnums.eCustomFileType.NoExtensionFiles);
				dataTable.Rows.Add(noExtdataRow);
				noExts = null;
				
				List<FileInfo> cadFiles = this.GetCadFiles();
				long totCAdFilesSize = this.CalculateFolderSize(null, cadFiles);
				long totCAdFilesSizeOnDisk = this.CalculateClusteredSize(clusterSize, cadFiles);
				DataRow cadfilesdataRow = dataTable.NewRow();
				cadfilesdataRow[0] = DiskAnalyzerPro.cResourceManager.LoadString("_CADFILES");
				cadfilesdataRow[1] = cadFiles.Count<FileInfo>();
				cadfilesdataRow[2] = this.ToFileSize(totCAdFilesSize);
				cadfilesdataRow[3] = this.ToFileSize(totCAdFilesSizeOnDisk);
				cadfilesdataRow[4] = totCAdFilesSize;
				cadfilesdataRow[5] = totCAdFilesSizeOnDisk;
				cadfilesdataRow[6] = Convert.ToInt32(cEnums.eCustomFileType.CadFiles);
				dataTable.Rows.Add(cadfilesdataRow);
				cadFiles =null;
				
				List<FileInfo> zeroSizeFiles = this.GetZeroSizeFiles();
				long zeroSize = this.CalculateFolderSize(null, zeroSizeFiles);
				long zeroSizeOnDisk = this.CalculateClusteredSize(clusterSize, zeroSizeFiles);
				DataRow zeroSizeRow = dataTable.NewRow();
				zeroSizeRow[0] = DiskAnalyzerPro.cResourceManager.LoadString("_ZEROSIZEFILES");
				zeroSizeRow[1] = zeroSizeFiles.Count<FileInfo>();
				zeroSizeRow[2] = this.ToFileSize(zeroSize);
				zeroSizeRow[3] = this.ToFileSize(zeroSizeOnDisk);
				zeroSizeRow[4] = zeroSize;
				zeroSizeRow[5] = zeroSizeOnDisk;
				zeroSizeRow[6] = Convert.ToInt32(cEnums.eCustomFileType.ZeroSizeFiles);
				dataTable.Rows.Add(zeroSizeRow);
				zeroSizeFiles = null;
				
				List<FileInfo> temporaryFiles = this.GetTemporaryFiles();
				long tempSize = this.CalculateFolderSize(null, temporaryFiles);
				long tempSizeOnDisk = this.CalculateClusteredSize(clusterSize, temporaryFiles);
				DataRow tempRow = dataTable.NewRow();
				tempRow[0] = DiskAnalyzerPro.cResourceManager.LoadString("_TEMPFILES");
				tempRow[1] = temporaryFiles.Count<FileInfo>();
				tempRow[2] = this.ToFileSize(tempSize);
				tempRow[3] = this.ToFileSize(tempSizeOnDisk);
				tempRow[4] = tempSize;
				tempRow[5] = tempSizeOnDisk;
				tempRow[6] = Convert.ToInt32(cEnums.eCustomFileType.TemporaryFiles);
				dataTable.Rows.Add(tempRow);
				temporaryFiles = null;
				
				// Resolves the current user's internet cache folder; GetInternetTemporaryFiles
				// later scans that directory.
				string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache);
				DirectoryInfo directoryInfo = new DirectoryInfo(folderPath);
				// Clears the internetTempFiles member before the path check below, so nothing from
				// an earlier run remains when the cache row is skipped.
				internetTempFiles = null;
				// This is a case-sensitive substring test, not a true parent-folder check. For
				// example, with path "C:\" and a cache under "C:\Users\...", the row is added, but
				// with path "D:\" it is left out. A null path throws, which the general catch
				// logs, so the table is then returned unsorted.
				if (directoryInfo.FullName.Contains(path))
				{
					List<FileInfo> internetTemporaryFiles = this.GetInternetTemporaryFiles(directoryInfo);
					long internetTempSize = this.CalculateFolderSize(null, internetTemporaryFiles);
					long internetTempSizeOnDisk = this.CalculateClusteredSize(clusterSize, internetTemporaryFiles);
					DataRow internetTempRow = dataTable.NewRow();
					internetTempRow[0] = DiskAnalyzerPro.cResourceManager.LoadString("_IETEMPFILES");
					internetTempRow[1] = internetTemporaryFiles.Count<FileInfo>();
					internetTempRow[2] = this.ToFileSize(internetTempSize);
					internetTempRow[3] = this.ToFileSize(internetTempSizeOnDisk);
					internetTempRow[4] = internetTempSize;
					internetTempRow[5] = internetTempSizeOnDisk;
					// This row never sets Filetype_Id, so that column holds DBNull for the
					// internet cache row alone.
					dataTable.Rows.Add(internetTempRow);
					internetTemporaryFiles = null;
				}
				// DataTable.Select sort expression: the raw on-disk byte count in descending
				// order, so the category taking the most disk space comes first.
				string valBind = "FileSizeOnDiskRaw DESC";
				DataRow[] sortedRows = dataTable.Select(null, valBind);
				// CopyToDataTable throws when given no rows, so this guard keeps the original
				// table if the select returned nothing.
				if (sortedRows.Any<DataRow>())
				{
					// Replaces the table with a new one built from the sorted rows, with the same
					// columns, because Select only returns an ordered array and leaves the table's
					// own row order unchanged.
					dataTable = sortedRows.CopyToDataTable<DataRow>();
				}
				valBind = null;
				sortedRows = null;
			}
			catch (UnauthorizedAccessException ex)
			{
				// Access errors are logged under a separate label. In both catches the partly
				// filled table is still returned, so callers get the rows added before the
				// failure.
				DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("PopulateCustomTypesSummaryTab - No Access", ex, false);
			}
			catch (Exception ex)
			{
				DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("PopulateCustomTypesSummaryTab", ex, false);
			}
			return dataTable;
		}
		
		/// <summary>
		/// Filters every file in AllFilesInfo by whether its last-write time (filter "_MODIFIED")
		/// or last-access time (any other filter) falls on or before now minus the configured
		/// period. The result is always a new list, and it is empty when no files exist or the unit
		/// text matches none of days, months or years.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<FileInfo> GetOldestFiles()
		{
			// Defaults apply when no filter value is set: the _DAYSSHORTCUT text, a period of 6
			// and the _MONTHS unit. Unless that first text equals the _MODIFIED text, the default
			// falls into the last-access branch.
			string filterType = DiskAnalyzerPro.cResourceManager.LoadString("_DAYSSHORTCUT");
			string periodUnit = DiskAnalyzerPro.cResourceManager.LoadString("_MONTHS");
			// Default period of 6 in the default unit of months.
			int period = 6;
			if (DiskDriveDetails.OldFilesFilterValue != null && DiskDriveDetails.OldFilesFilterValue != "")
			{
				// Expects three space-separated tokens, type, number and unit. For example,
				// "Modified 3 Years" gives filterType "Modified", period 3 and unit "Years". Fewer
				// than three tokens throws IndexOutOfRangeException and a non-numeric middle token
				// throws FormatException, and neither is caught here.
				string[] filterParts = DiskDriveDetails.OldFilesFilterValue.Split(new char[]
				{
					' '
				}, StringSplitOptions.RemoveEmptyEntries);
				// The tokens are later compared by exact string equality with resource texts, so
				// they must match the loaded localized strings, including their case.
				filterType = filterParts[0];
				period = Convert.ToInt32(filterParts[1]);
				periodUnit = filterParts[2];
				filterParts = null;
			}
			List<FileInfo> oldFiles = new List<FileInfo>();
			// Loads the shared report list on first use and keeps it on the instance, so later
			// calls reuse the same list instead of reloading it.
			if (this.AllFilesInfo == null)
			{
				this.AllFilesInfo = DiskAnalyzerPro.CustomTypesReport.CustomFormFileInfos;
			}
			// An empty source list skips all filtering and returns the empty list.
			if (this.AllFilesInfo.Count > 0)
			{
				// Only the exact _MODIFIED text selects last-write time; every other filter type
				// is treated as last-access time.
				if (filterType == DiskAnalyzerPro.cResourceManager.LoadString("_MODIFIED"))
				{
					// The unit decides whether the period is subtracted as days, months or years;
					// a unit text matching none of them adds no files.
					if (periodUnit == DiskAnalyzerPro.cResourceManager.LoadString("_DAYS"))
					{
						foreach (FileInfo fileInfo in this.AllFilesInfo)
						{
							// Null entries in the shared list are skipped, not treated as old.
							if (fileInfo != null)
							{
								DateTime fileTime;
								// For a file that still exists, the time comes from FileInfo
								// directly as local time.
								if (fileInfo.Exists)
								{
									fileTime = fileInfo.LastWriteTime;
								}
								else
								{
									// When the file is not found, the time is read from FileInfo's
									// non-public "_data" field by reflection. Its string form is
									// passed to GetFindFileSize, which fills a WIN32_FIND_DATA
									// record.
									FieldInfo dataField = typeof(FileSystemInfo).GetField("_data", BindingFlags.Instance | BindingFlags.NonPublic);
									string data = dataField.GetValue(fileInfo).ToString();
									WIN32_FIND_DATA findData;
									this.GetFindFileSize(data, out findData);
									// Joins the two 32-bit halves of the FILETIME into one 64-bit
									// tick count. The uint cast stops sign extension: a low half
									// of -1 as int would become all ones as long and wipe out the
									// high half, while as uint it gives 0xFFFFFFFF. FromFileTime
									// returns local time, which matches LastWriteTime in the other
									// branch.
									fileTime = DateTime.FromFileTime((long)findData.ftLastWriteTime.dwHighDateTime << 32 | (uint)findData.ftLastWriteTime.dwLowDateTime);
									dataField = null;
								}
								// The cutoff is inclusive and taken from the current local time.
								// With period 30, a file last written exactly 30 days ago, to the
								// tick, counts as old.
								if (fileTime <= DateTime.Now.AddDays(-period))
								{
									oldFiles.Add(fileInfo);
								}
							}
						}
					}
					else if (periodUnit == DiskAnalyzerPro.cResourceManager.LoadString("_MONTHS"))
					{
						// Same scan as the days branch, but the cutoff moves back in calendar
						// months.
						foreach (FileInfo fileInfo in this.AllFilesInfo)
						{
							if (fileInfo != null)
							{
								DateTime fileTime;
								if (fileInfo.Exists)
								{
									fileTime = fileInfo.LastWriteTime;
								}
								else
								{
									FieldInfo dataField = typeof(FileSystemInfo).GetField("_data", BindingFlags.Instance | BindingFlags.NonPublic);
									string data = dataField.GetValue(fileInfo).ToString();
									WIN32_FIND_DATA findData;
									this.GetFindFileSize(data, out findData);
									fileTime = DateTime.FromFileTime((long)findData.ftLastWriteTime.dwHighDateTime << 32 | (uint)findData.ftLastWriteTime.dwLowDateTime);
									dataField = null;
								}
								// AddMonths keeps the time of day and clamps the day to the target
								// month's length, so going back one month from a 31st lands on the
								// 30th when that month is shorter.
								if (fileTime <= DateTime.Now.AddMonths(-period))
								{
									oldFiles.Add(fileInfo);
								}
							}
						}
					}
					else if (periodUnit == DiskAnalyzerPro.cResourceManager.LoadString("_YEARS"))
					{
						// Same scan with the cutoff moved back in whole years.
						foreach (FileInfo fileInfo in this.AllFilesInfo)
						{
							if (fileInfo != null)
							{
								DateTime fileTime;
								if (fileInfo.Exists)
								{
									fileTime = fileInfo.LastWriteTime;
								}
								else
								{
									FieldInfo dataField = typeof(FileSystemInfo).GetField("_data", BindingFlags.Instance | BindingFlags.NonPublic);
									string data = dataField.GetValue(fileInfo).ToString();
									WIN32_FIND_DATA findData;
									this.GetFindFileSize(data, out findData);
									fileTime = DateTime.FromFileTime((long)findData.ftLastWriteTime.dwHighDateTime << 32 | (uint)findData.ftLastWriteTime.dwLowDateTime);
									dataField = null;
								}
								// AddYears also clamps: going back one year from a leap day gives
								// the 28th.
								if (fileTime <= DateTime.Now.AddYears(-period))
								{
									oldFiles.Add(fileInfo);
								}
							}
						}
					}
				}
				else
				{
					// Last-access branch: same structure as the last-write branch, but every time
					// comes from the access time fields.
					if (periodUnit == DiskAnalyzerPro.cResourceManager.LoadString("_DAYS"))
					{
						foreach (FileInfo fileInfo in this.AllFilesInfo)
						{
							if (fileInfo != null)
							{
								DateTime fileTime;
								if (fileInfo.Exists)
								{
									// Last access time can differ from the last write time, so the
									// same filter value can select different files in the two
									// branches.
									fileTime = fileInfo.LastAccessTime;
								}
								else
								{
									FieldInfo dataField = typeof(FileSystemInfo).GetField("_data", BindingFlags.Instance | BindingFlags.NonPublic);
									string data = dataField.GetValue(fileInfo).ToString();
									WIN32_FIND_DATA findData;
									this.GetFindFileSize(data, out findData);
									// Same high and low combination as the write-time case, here
									// applied to ftLastAccessTime.
									fileTime = DateTime.FromFileTime((long)findData.ftLastAccessTime.dwHighDateTime << 32 | (uint)findData.ftLastAccessTime.dwLowDateTime);
									dataField = null;
								}
								// Inclusive comparison against now minus the period in days, taken
								// from the current local time.
								if (fileTime <= DateTime.Now.AddDays(-period))
								{
									oldFiles.Add(fileInfo);
								}
							}
						}
					}
					else if (periodUnit == DiskAnalyzerPro.cResourceManager.LoadString("_MONTHS"))
					{
						foreach (FileInfo fileInfo in this.AllFilesInfo)
						{
							if (fileInfo != null)
							{
								DateTime fileTime;
								if (fileInfo.Exists)
								{
									fileTime = fileInfo.LastAccessTime;
								}
								else
								{
									FieldInfo dataField = typeof(FileSystemInfo).GetField("_data", BindingFlags.Instance | BindingFlags.NonPublic);
									string data = dataField.GetValue(fileInfo).ToString();
									WIN32_FIND_DATA findData;
									this.GetFindFileSize(data, out findData);
									fileTime = DateTime.FromFileTime((long)findData.ftLastAccessTime.dwHighDateTime << 32 | (uint)findData.ftLastAccessTime.dwLowDateTime);
									dataField = null;
								}
								// Month-based cutoff, with the same day clamping as in the
								// last-write branch.
								if (fileTime <= DateTime.Now.AddMonths(-period))
								{
									oldFiles.Add(fileInfo);
								}
							}
						}
					}
					else if (periodUnit == DiskAnalyzerPro.cResourceManager.LoadString("_YEARS"))
					{
						foreach (FileInfo fileInfo in this.AllFilesInfo)
						{
							if (fileInfo != null)
							{
								DateTime fileTime;
								if (fileInfo.Exists)
								{
									fileTime = fileInfo.LastAccessTime;
								}
								else
								{
									FieldInfo dataField = typeof(FileSystemInfo).GetField("_data", BindingFlags.Instance | BindingFlags.NonPublic);
									string data = dataField.GetValue(fileInfo).ToString();
									WIN32_FIND_DATA findData;
									this.GetFindFileSize(data, out findData);
									fileTime = DateTime.FromFileTime((long)findData.ftLastAccessTime.dwHighDateTime << 32 | (uint)findData.ftLastAccessTime.dwLowDateTime);
									dataField = null;
								}
								// Year-based cutoff; files accessed on or before this instant are
								// returned.
								if (fileTime <= DateTime.Now.AddYears(-period))
								{
									oldFiles.Add(fileInfo);
								}
							}
						}
					}
				}
			}
			// The list holds the same FileInfo objects as AllFilesInfo, in their original order.
			return oldFiles;
		}
	}
}
