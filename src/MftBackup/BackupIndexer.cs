/*
 * Builds a map from folder path to the names of the files in it for one drive. It enumerates
 * entries with MFTScan.PInvokeWin32, then walks each entry's parent references through Directories
 * to form its path. Files are grouped first, then directories are added, and progress times are
 * traced.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using BackupScanner;

namespace MftBackup
{
	internal class BackupIndexer
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BuildBackupIndex(string driveLetter, string[] excludeDirectories, out SerializableDictionary<string, List<cFileItem>> results)
		{
			Trace.WriteLine(StringTable.StringLookup.GetString(171334) + DateTime.Now.ToString(StringTable.StringLookup.GetString(171372)));
			Dictionary<ulong, MFTScan.FileNameAndParentFrn> dictionary;
			dictionary = new Dictionary<ulong, MFTScan.FileNameAndParentFrn>();
			driveLetter = Path.GetPathRoot(driveLetter);
			if (driveLetter.EndsWith(StringTable.StringLookup.GetString(55300)))
			{
				driveLetter = driveLetter.Replace(StringTable.StringLookup.GetString(55300), "");
			}
			MFTScan.PInvokeWin32 pinvokeWin = new MFTScan.PInvokeWin32
			{
				Drive = driveLetter
			};
			string[] array = new string[]
			{
				StringTable.StringLookup.GetString(49572)
			};
			// The scan's results replace dictionary; the loops below also read
			// pinvokeWin.Directories.
			pinvokeWin.EnumerateVolume(out dictionary, array);
			Trace.WriteLine(StringTable.StringLookup.GetString(171422) + DateTime.Now.ToString(StringTable.StringLookup.GetString(171372)));
			results = new SerializableDictionary<string, List<cFileItem>>();
			foreach (KeyValuePair<ulong, MFTScan.FileNameAndParentFrn> keyValuePair in dictionary)
			{
				MFTScan.FileNameAndParentFrn value = keyValuePair.Value;
				string name = value.Name;
				if (name.Length <= 260)
				{
					string text2 = string.Empty;
					MFTScan.FileNameAndParentFrn fileNameAndParentFrn = value;
					// Climbs parents until a reference is missing, prepending each name: parents B
					// then A give A\B. It stops early once the path passes 248 characters.
					while (pinvokeWin.Directories.TryGetValue(fileNameAndParentFrn.ParentFrn, out fileNameAndParentFrn))
					{
						text2 = Path.Combine(fileNameAndParentFrn.Name, text2);
						if (text2.Length > 248)
						{
							break;
						}
					}
					// A path cut short by the length limit drops the file. Otherwise the file name
					// joins the list for its parent path, which is created on first use.
					if (text2.Length <= 248)
					{
						text2 = text2.Replace(StringTable.StringLookup.GetString(171464), "");
						if (!results.ContainsKey(text2))
						{
							results.Add(text2, new List<cFileItem>());
						}
						List<cFileItem> list3 = results[text2];
						cFileItem cFileItem = new cFileItem();
						cFileItem.FileName = value.Name;
						list3.Add(cFileItem);
					}
				}
			}
			foreach (KeyValuePair<ulong, MFTScan.FileNameAndParentFrn> keyValuePair2 in pinvokeWin.Directories)
			{
				MFTScan.FileNameAndParentFrn value2 = keyValuePair2.Value;
				string name2 = value2.Name;
				if (name2.Length <= 260)
				{
					string text3 = string.Empty;
					MFTScan.FileNameAndParentFrn fileNameAndParentFrn2 = value2;
					// name2 builds the full path, including the directory's own name, while text3
					// holds only the parent part and alone decides the length limit.
					while (pinvokeWin.Directories.TryGetValue(fileNameAndParentFrn2.ParentFrn, out fileNameAndParentFrn2))
					{
						name2 = Path.Combine(fileNameAndParentFrn2.Name, name2);
						text3 = Path.Combine(fileNameAndParentFrn2.Name, text3);
						if (text3.Length > 248)
						{
							break;
						}
					}
					if (text3.Length <= 248)
					{
						name2 = name2.Replace(StringTable.StringLookup.GetString(171464), "");
						// Runs after the file loop, so a key that already holds files keeps its
						// list, and an unseen directory gets null.
						if (!results.ContainsKey(name2))
						{
							results.Add(name2, null);
						}
					}
				}
			}
			Trace.WriteLine(StringTable.StringLookup.GetString(171476) + DateTime.Now.ToString(StringTable.StringLookup.GetString(171372)));
		}
	}
}
