using System;
using System.Collections.Generic;

namespace MFTScan
{
    /// <summary>
    /// Enumerates a volume's MFT (USN data) into files and folders keyed by file reference number.
    /// </summary>
    public class PInvokeWin32
    {
        /// <summary>Volume to read, e.g. "C:".</summary>
        public string Drive;

        /// <summary>Folders of the volume, filled by EnumerateVolume.</summary>
        public Dictionary<ulong, FileNameAndParentFrn> Directories = new Dictionary<ulong, FileNameAndParentFrn>();

        /// <summary>
        /// Reading the MFT needs the Windows volume API (CreateFile and DeviceIoControl with
        /// FSCTL_ENUM_USN_DATA on an NTFS volume), which this build does not provide.
        /// </summary>
        public void EnumerateVolume(out Dictionary<ulong, FileNameAndParentFrn> files, string[] fileExtensions)
        {
            throw new PlatformNotSupportedException("Reading a volume's MFT is not supported.");
        }
    }
}
