using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections;
using System.Text;

using DiskAnalyzerPro;
using ShellInterop;
using static ShellInterop.ShellNative;

namespace NativeShellEnumeration
{
    class ShellFolderEntry
    {
        /// <summary>
        /// Set only by the root constructor once it succeeds. The child constructor refuses to run
        /// while this is false.
        /// </summary>
        private static bool shellInitialized;     // check whether ShellObjects was initialized

        private string displayName;
        private int depth;
        /// <summary>
        /// Static and shared by every entry. Each root construction overwrites it, and
        /// GetNativeContext hands back this same desktop folder.
        /// </summary>
        static private IShellFolder desktopFolder;
        private IShellFolder shellFolder;
        private IntPtr itemPointer;
        private bool enumerable;
        private bool isVirtual;
        private string path;

        /**
         * Standard ctor of class. Only initializes the class members with
         * suitable presets for the different properties.
         * Creates the root item (desktop).
         */
        public ShellFolderEntry()
        {
            displayName = "";
            depth = -1;
            itemPointer = IntPtr.Zero;
            path = "";

            // On any failure the error is only logged. The entry keeps its presets (empty name and
            // path, depth -1, zero item pointer), and shellInitialized stays false.
            try
            {
                // initialize shell 
                int retVal = ShellNative.GetDesktopFolder(ref desktopFolder);
                if (retVal != 0)
                    Marshal.ThrowExceptionForHR(retVal);

                // This absolute id list belongs to the instance and is freed with FreeCoTaskMem in
                // the finalizer.
                retVal = ShellNative.GetSpecialFolderLocation(IntPtr.Zero, SpecialFolder2.CSIDL_DESKTOP, ref itemPointer);
                if (retVal != 0)
                    Marshal.ThrowExceptionForHR(retVal);

                ShellFileInfo strRet = new ShellFileInfo();
                ShellNative.GetFileInfo(itemPointer, 0, out strRet, (uint)Marshal.SizeOf(strRet), FileInfoFlags.SHGFI_PIDL | FileInfoFlags.SHGFI_DISPLAYNAME | FileInfoFlags.SHGFI_SYSICONINDEX | FileInfoFlags.SHGFI_SMALLICON);
                SetDisplayName (strRet.DisplayName);
                SetDepth(strRet.IconIndex);

                // the root item is always marked as enumerable
                SetEnumerable(true);
                SetVirtual(true);

                // ReadItemPath reads itemPointer, so it must run after the id list is set.
                Path = ReadItemPath();

                // The root's shellFolder is the desktop folder, so the first level of children
                // binds through it.
                shellFolder = GetNativeContext();       // remember ancestor

                shellInitialized = true;
            }
            catch (System.Exception exception)
            {
                cGlobalSettings.oLogger.WriteLogException("AHSIO_7", exception, false);
            }
        }
        /**
         * Ctor2 of class. Only initializes the class members with
         * suitable presets for the different properties.
         * Nonsingleton init (child of a parent item).
         * @param folder         The shell folder used to query the item attributes
         * @param childPointer   The item id of the item itself (single level)
         * @param parent         The parent item
         */
        public ShellFolderEntry(IShellFolder folder, IntPtr childPointer, ShellFolderEntry parent)
        {
            displayName = "";
            depth = -1;
            itemPointer = IntPtr.Zero;
            path = "";
            try
            {
                // Precondition: a root entry must have been built successfully before any child
                // can be created.
                if (!shellInitialized)
                    throw new System.Exception("AHSIO_9");

                // ILCombine joins the parent's absolute list with the single-level child id. The
                // child id itself stays owned by the caller; EnumerateChildren frees it after
                // construction.
                itemPointer = ShellNative.ILCombine(parent.GetItemPointer(), childPointer);

                AttributeFlags dw_file_attr = AttributeFlags.SFGAO_FOLDER | AttributeFlags.SFGAO_HASSUBFOLDER;
                IntPtr childId = childPointer;
                folder.GetAttributesOf(1, out childId, out dw_file_attr);
                SetEnumerable(System.Convert.ToBoolean(dw_file_attr & AttributeFlags.SFGAO_FOLDER));
                SetVirtual(System.Convert.ToBoolean(dw_file_attr & AttributeFlags.SFGAO_HASSUBFOLDER));

                ShellFileInfo strRet = new ShellFileInfo();
                FileInfoFlags dw = FileInfoFlags.SHGFI_PIDL | FileInfoFlags.SHGFI_DISPLAYNAME | FileInfoFlags.SHGFI_SYSICONINDEX | FileInfoFlags.SHGFI_SMALLICON;
                ShellNative.GetFileInfo(itemPointer, 0, out strRet, (uint)Marshal.SizeOf(strRet), dw);

                SetDisplayName(strRet.DisplayName);
                SetDepth(strRet.IconIndex);
                Path = ReadItemPath();

                // Only folders get a shellFolder. For other items it stays null, and
                // EnumerateChildren rejects them through IsEnumerable before touching it.
                if (IsEnumerable())
                {	// if item is a folder determine ancestor
                    // The child id is relative to the parent, so it is bound through the parent's
                    // own shellFolder and not the desktop.
                    uint hr = parent.shellFolder.BindToObject(childPointer, IntPtr.Zero, ref ShellNative.ShellFolderIid, out shellFolder);	// bindhandler to destination folder
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR((int)hr);
                }
            }
            catch (System.Exception exception)
            {
                cGlobalSettings.oLogger.WriteLogException("AHSIO_10", exception, false);
            }
        }
        /**
         * Standard dtor for the class.
         */
        ~ShellFolderEntry()
        {
            // Only a non-zero pointer is freed, so entries whose construction failed early are
            // skipped here.
            if (!itemPointer.Equals(System.IntPtr.Zero))
                Marshal.FreeCoTaskMem(itemPointer);

            GC.SuppressFinalize(this);
        }

        /**
         * Gets the path of the folder (if item is marked as folder).
         * @return   String which contains the path information.
         */
        public string ReadItemPath()
        {
            // Fixed MAX_PATH (260-character) buffer. Items with no file system path come back as an empty
            // string.
            StringBuilder strBuf = new StringBuilder(260);
            ShellNative.GetPathFromIdList(itemPointer, strBuf);
            return strBuf.ToString();
        }
        /**
         * Enumerates the memebers (directories) marked as items of the current folder.
         * The current folder must be marked as item.
         * @return  Array of items
         */
        public System.Collections.ArrayList EnumerateChildren()
        {
            // This is thrown outside the try, so the caller sees it. Failures during the
            // enumeration itself are only logged, and whatever was collected so far is returned.
            if (!IsEnumerable())
                throw new System.Exception("AHSIO_12");

            System.Collections.ArrayList retAList = new System.Collections.ArrayList();
            try
            {
                IIdListEnumerator pEnum = null;
                uint hr = GetShellFolder().EnumObjects(IntPtr.Zero, EnumFlags.SHCONTF_FOLDERS, out pEnum);		// enumerate all subfolders of ancestor
                if (hr != 0)
                    Marshal.ThrowExceptionForHR((int)hr);

                IntPtr IDList = IntPtr.Zero;
                int fetched = 0;
                pEnum.Next(1, out IDList, out fetched);

                // Enumeration ends when Next returns a zero pointer or fetches anything other than
                // exactly one item.
                while ((!IDList.Equals(IntPtr.Zero)) && (fetched == 1))
                {
                    ShellFolderEntry itemFolder = new ShellFolderEntry(GetShellFolder(), IDList, this);	// create sub object

                    string tstPth = itemFolder.path;
                    // An empty path means the item exists only in the shell namespace, so it is
                    // kept without the directory check.
                    if (tstPth != "")
                    {   // we have a path, check whether it is an directory
                        System.IO.DirectoryInfo dInfo = new System.IO.DirectoryInfo(tstPth);
                        // An existing entry that lacks the directory attribute is skipped. Its id
                        // is freed before fetching the next one so it does not leak.
                        if ((dInfo.Exists) && ((dInfo.Attributes & System.IO.FileAttributes.Directory) != System.IO.FileAttributes.Directory))
                        {
                            Marshal.FreeCoTaskMem(IDList);
                            pEnum.Next(1, out IDList, out fetched);	        // get next
                            continue;
                        }
                    }
                    retAList.Add(itemFolder);
                    // Freed after the child is built, because the child keeps its own combined
                    // copy made by ILCombine.
                    Marshal.FreeCoTaskMem(IDList);
                    IDList = IntPtr.Zero;
                    fetched = 0;
                    pEnum.Next(1, out IDList, out fetched);	        // get next
                }
            }
            catch (System.Exception exception)
            {
                cGlobalSettings.oLogger.WriteLogException("AHSIO_13", exception, false);
            }
            return retAList;
        }

        // common private/public
        public string GetDisplayName()
        {
            return displayName;
        }
        public void SetDisplayName(string name)
        {
            displayName = name;
        }
        public int GetDepth()
        {
            return depth;
        }
        public void SetDepth(int value)
        {
            depth = value;
        }
        public IShellFolder GetNativeContext()
        {
            return desktopFolder;
        }
        public IShellFolder GetShellFolder()
        {
            return shellFolder;
        }
        public IntPtr GetItemPointer()
        {
            return itemPointer;
        }
        public bool IsEnumerable()
        {
            return enumerable;
        }
        public void SetEnumerable(bool value)
        {
            enumerable = value;
        }
        public bool IsVirtual()
        {
            return isVirtual;
        }
        public void SetVirtual(bool value)
        {
            isVirtual = value;
        }
        /**
         * True when the shell reports subfolders (SFGAO_HASSUBFOLDER, kept in isVirtual).
         */
        public bool HasSubFolders()
        {
            return isVirtual;
        }
        /**
         * The tree enumerates folders only (SHCONTF_FOLDERS), so an entry has entries to show
         * when it has subfolders.
         */
        public bool HasEntries()
        {
            return HasSubFolders();
        }
        /**
         * Shadow property for the path.
         */
        public string Path
        {
            get { return path; }
            set { path = value; }
        }
    }
}
