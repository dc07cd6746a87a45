namespace DAPLibrary
{
    /// <summary>
    /// Column names of the file-list tables shown in the file viewer; the same names
    /// DiskDriveDetails.GetDuplicateFiles gives its columns.
    /// </summary>
    public static class cFilePropertiesConstants
    {
        public const string FILE_PROP_KEY_FILENAME = "FNND";
        public const string FILE_PROP_KEY_FILEPATH = "FNI";
        public const string FILE_PROP_KEY_EXTENSION = "Ext";
        public const string FILE_PROP_KEY_SIZE = "Size";
        public const string FILE_PROP_KEY_SIZE_ON_DISK = "Size on Disk";
        public const string FILE_PROP_KEY_MODIFIED = "Last Modified";
        public const string FILE_PROP_KEY_ATTRIBUTE = "Attributes";
        public const string FILE_PROP_KEY_CREATED = "Creation Time";
        public const string FILE_PROP_KEY_ACCESSED = "Last Accessed";
        public const string FILE_PROP_KEY_SIZE_IN_BYTES = "Size In Bytes";
        public const string FILE_PROP_KEY_ACTUAL_SIZE_ON_DISK = "Size On Disk In Bytes";
    }
}
