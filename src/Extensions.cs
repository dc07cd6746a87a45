/*
 * Formats elapsed time since a local DateTime or from a Stopwatch using a shared string-table
 * format, and reads a file's size through the Win32 GetFileAttributesExW call.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public static class TimeSpanExtensionMethods
{
	#region "TimeSpan"
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetTimeSpanEx(this DateTime dtStart)
	{
		TimeSpan TSP = default(TimeSpan);
		// DateTime.Now is local time, so dtStart must also be local for the difference to be
		// meaningful.
		TSP = DateTime.Now.Subtract(dtStart);
		// Hours, Minutes, Seconds and Milliseconds are components rather than totals, so whole
		// days of the span are not passed to the format.
		return string.Format(StringTable.StringLookup.GetString(76), TSP.Hours, TSP.Minutes, TSP.Seconds, TSP.Milliseconds);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetTimeSpanEx(this Stopwatch stopWatch)
	{
		TimeSpan TSP = stopWatch.Elapsed;
		return string.Format(StringTable.StringLookup.GetString(76), TSP.Hours, TSP.Minutes, TSP.Seconds, TSP.Milliseconds);
	}
	#endregion
}

public static class NativeMethodsExtensions
{
	#region "File, Directory"
	public enum GET_FILEEX_INFO_LEVELS : uint { GetFileExInfoStandard, GetFileExMaxInfoLevel }

	/// <summary>
	/// Sequential layout mirrors the native structure that GetFileAttributesExW fills for the
	/// standard info level.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct WIN32_FILE_ATTRIBUTE_DATA
	{
		public FileAttributes dwFileAttributes;
		internal System.Runtime.InteropServices.ComTypes.FILETIME CreationTime;
		internal System.Runtime.InteropServices.ComTypes.FILETIME LastAccessTime;
		internal System.Runtime.InteropServices.ComTypes.FILETIME LastWriteTime;
		public uint nFileSizeHigh;
		public uint nFileSizeLow;
	}

	[DllImport("kernel32.dll", EntryPoint = "GetFileAttributesExW", CharSet = CharSet.Unicode, SetLastError = true)]
	public static extern bool GetFileAttributesExW(string lpFileName, [In, MarshalAs(UnmanagedType.U4)] GET_FILEEX_INFO_LEVELS fInfoLevelId, out WIN32_FILE_ATTRIBUTE_DATA lpFileInformation);

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static long GetFileSize(string path)
	{
		WIN32_FILE_ATTRIBUTE_DATA lFileAttr;
		_ = GetFileAttributesExW(path, GET_FILEEX_INFO_LEVELS.GetFileExInfoStandard, out lFileAttr);
		// The native size arrives as two 32-bit halves, so the high half is shifted left 32 bits
		// and OR-ed with the low half; high 1 and low 5 give 4294967301.
		return ((long)lFileAttr.nFileSizeHigh << 32) | ((long)lFileAttr.nFileSizeLow & 0xffffffffL);
	}
	#endregion
}
