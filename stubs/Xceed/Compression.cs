// Stand-in for the Xceed.Compression part of the Xceed Zip library (not available here):
// the CompressionLevel enum that cXceedZip.cs uses, and the namespace Xceed.Compression.Formats
// that some files name only in a using directive.
namespace Xceed.Compression
{
    /// <summary>
    /// Deflate compression level of new zip entries. ZipArchive maps it to the nearest
    /// System.IO.Compression level (None: stored, Lowest: fastest, Normal/Highest: optimal).
    /// </summary>
    public enum CompressionLevel
    {
        None = 0,
        Lowest = 1,
        Normal = 6,
        Highest = 9
    }
}

namespace Xceed.Compression.Formats
{
    // Named only by `using Xceed.Compression.Formats;` (DiskDriveDetails.YesterdayWeekFiles.cs, DAPForm.HtmlCsvExport.cs);
    // a namespace needs one type to exist.
    internal static class FormatsNamespace
    {
    }
}
