using System.IO;
using System.Linq;

namespace DAPLibrary
{
    public static class FileSizeCalculation
    {
        /// <summary>
        /// Total size in bytes of all files under root, sub-folders included.
        /// </summary>
        public static long CalcSizeOfAllFilesInFolder(string root)
        {
            return new DirectoryInfo(root).EnumerateFiles("*", SearchOption.AllDirectories).Sum(f => f.Length);
        }
    }
}
