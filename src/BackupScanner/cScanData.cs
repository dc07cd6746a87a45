/*
 * Holds file-scan results as XML-serializable data. Each found file is a cFileItem with a name and
 * a size. cScanData groups lists of these items under string keys, with one dictionary per file
 * category plus one for all files. Two items count as the same file when their names match,
 * whatever their sizes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace BackupScanner
{
    /// <summary>
    /// Serialized under the short XML names FI, FN and FZ, so changing those attributes breaks
    /// reading data already written with them.
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "FI")]
    public class cFileItem
    {
        [XmlElement("FN")]
        public string FileName { get; set; }

        [XmlElement("FZ")]
        public long FileSize { get; set; }

        public override bool Equals(object obj)
        {
            if (!(obj is cFileItem))
                return false;

            return ((cFileItem)obj).FileName.Equals(FileName);
        }

        public override int GetHashCode()
        {
           return FileName.GetHashCode();
        }

        /// <summary>
        /// Orders by the hash of FileName rather than alphabetically, so two different names with
        /// equal hashes compare as 0.
        /// </summary>
        public int CompareTo(cFileItem other)
        {
            if (FileName.GetHashCode() < other.FileName.GetHashCode())
                return -1;
            else if (FileName.GetHashCode() > other.FileName.GetHashCode())
                return 1;
            else
                return 0;
        }
    }

    public class cScanData
    {
        // Picture Data
        public SerializableDictionary<string, List<cFileItem>> DtPics;

        // Music Data
        public SerializableDictionary<string, List<cFileItem>> DtMusic;

        // Financial Data
        public SerializableDictionary<string, List<cFileItem>> DtFinance;

        // MS Office Data
        public SerializableDictionary<string, List<cFileItem>> DtDocs;

        // Video Data
        public SerializableDictionary<string, List<cFileItem>> DtVideos;

        // eBook Data
        public SerializableDictionary<string, List<cFileItem>> DtEbooks;

        // Browser Data
        public SerializableDictionary<string, List<cFileItem>> DtBrowserData;

        // Other Data
        public SerializableDictionary<string, List<cFileItem>> DtOther;

        // All File Data
        public SerializableDictionary<string, List<cFileItem>> DtAllFiles;

        /// <summary>
        /// Only DtAllFiles is created here; the category dictionaries start null.
        /// </summary>
        public cScanData()
        {
            DtAllFiles = new SerializableDictionary<string, List<cFileItem>>();
        }

        public void SplitDataOnTypes()
        {
        }
    }
}
