namespace MFTScan
{
    /// <summary>
    /// One MFT entry: the file or folder name and the file reference number of its parent folder.
    /// </summary>
    public class FileNameAndParentFrn
    {
        public string Name;
        public ulong ParentFrn;

        public FileNameAndParentFrn(string name, ulong parentFrn)
        {
            Name = name;
            ParentFrn = parentFrn;
        }
    }
}
