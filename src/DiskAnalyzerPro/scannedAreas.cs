/*
 * Holds one scan result as a path and a DataTable for a grid view. The subclasses add no
 * behaviour, so each result kind has its own type. Only the date and time kinds carry an extra
 * string.
 */
using System.Data;
using System.Runtime.CompilerServices;

namespace DiskAnalyzerPro
{
    public class scannedAreas
    {
        public string path;

        public DataTable gridviewTable;
    }

    public class OverviewTabInfo : scannedAreas
    {
    }

    public class OverviewTabInfoLower : scannedAreas
    {
    }

    public class FileTypesInfo : scannedAreas
    {
    }

    public class FileAttributesInfo : scannedAreas
    {
    }

    public class FileSizeInfo : scannedAreas
    {
    }

    public class FileDateInfo : scannedAreas
    {
        public string property;
    }

    public class FileTimeInfo : scannedAreas
    {
        public string property;
    }

    public class FileOwnershipInfo : scannedAreas
    {
    }

    public class CustomTypesSummaryInfo : scannedAreas
    {
    }

    public class FoldersSubFoldersInfo : scannedAreas
    {
    }
}
