using System;
using System.Text;
using System.Runtime.InteropServices;

namespace ShellInterop
{
    partial class ShellNative
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hWnd, uint Msg, uint wParam, IntPtr lParam);

        [DllImport("shell32.dll", EntryPoint = "SHGetDesktopFolder", CharSet = CharSet.Unicode)]
        public static extern int GetDesktopFolder([In, Out] ref IShellFolder ppshf);

        /// <summary>
        /// Overload that passes a path string; the pointer overload below is used when pIDL holds
        /// an item ID list pointer.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "SHGetFileInfo", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetFileInfo(
            string pIDL,
            uint dwFileAttributes,
            out ShellFileInfo psfi,
            uint cbSizeFileInfo,
            FileInfoFlags flags);

        /// <summary>
        /// When passing a pointer here, the flags must include the PIDL flag or the shell reads the
        /// pointer as a string.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "SHGetFileInfo", CharSet = CharSet.Unicode)]
        public static extern IntPtr GetFileInfo(
            IntPtr pIDL,
            uint dwFileAttributes,
            out ShellFileInfo psfi,
            uint cbSizeFileInfo,
            FileInfoFlags uFlags);

        [DllImport("shell32.dll", EntryPoint = "SHGetSpecialFolderLocation", CharSet = CharSet.Unicode)]
        public static extern int GetSpecialFolderLocation(IntPtr hWnd, SpecialFolder2 type, ref IntPtr ppidl);

        [DllImport("shell32.dll")]
        public static extern IntPtr ILCombine(IntPtr pidl1, IntPtr pidl2);

        /// <summary>
        /// pszPath must have capacity for at least 260 characters, because the shell writes into it
        /// without a length argument.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "SHGetPathFromIDList")]
        public static extern int GetPathFromIdList(IntPtr pidl, StringBuilder pszPath);

        /// <summary>
        /// The layout must match SHFILEINFOW: the fixed 260 and 80 character buffers define the
        /// struct size, which is passed as cbSizeFileInfo.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct ShellFileInfo
        {
            /// <summary>
            /// When an icon is requested, the caller owns this handle and must destroy it.
            /// </summary>
            public IntPtr IconHandle;
            public int IconIndex;
            public uint Attributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string DisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string TypeName;
        };

        /// <summary>
        /// IID of IShellFolder, passed as riid when binding to a child folder.
        /// </summary>
        public static Guid ShellFolderIid = new Guid("{000214E6-0000-0000-C000-000000000046}");

        /// <summary>
        /// Method order must match the IEnumIDList vtable exactly; COM calls by slot position, not
        /// by name.
        /// </summary>
        [ComImport]
        [Guid("000214F2-0000-0000-C000-000000000046")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IIdListEnumerator
        {
            /// <summary>
            /// Returns an HRESULT rather than throwing; callers must check for S_OK themselves.
            /// </summary>
            [PreserveSig]
            uint Next(uint celt, out IntPtr rgelt, out int pceltFetched);
            [PreserveSig]
            uint Skip(uint celt);
            [PreserveSig]
            uint Reset();
            [PreserveSig]
            uint Clone(out IIdListEnumerator ppenum);
        }

        /// <summary>
        /// Method order must match the IShellFolder vtable; reordering or removing a member shifts
        /// every later call to the wrong slot.
        /// </summary>
        [ComImport]
        [Guid("000214E6-0000-0000-C000-000000000046")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IShellFolder
        {
            // Translates a file's display name into an item identifier list. 
            // Return value: error code, if any
            [PreserveSig]
            uint ParseDisplayName(
                IntPtr hwnd,
                IntPtr pbc,
                [In, MarshalAs(UnmanagedType.LPWStr)] string pszDisplayName,
                out uint pchEaten,
                out IntPtr ppidl,
                ref uint pdwAttributes);

            // Allows a client to determine the contents of a folder by creating an item identifier enumeration object and
            // returning its IEnumIDList interface.
            // Return value: error code, if any
            [PreserveSig]
            uint EnumObjects(
                IntPtr hwnd,
                EnumFlags dwFlags,
                out IIdListEnumerator ppenumIDList);

            [PreserveSig]
            uint BindToObject(IntPtr hwnd, IntPtr pidl, [In] ref Guid riid, out IShellFolder ppvOut);

            // Allows a client to get an IStream, IStorage, or other interface object to a file object specified by an item
            // identifier list. 
            // Return value: error code, if any
            [PreserveSig]
            uint BindToStorage(IntPtr hwnd, IntPtr pidl, [In] ref Guid riid, [MarshalAs(UnmanagedType.Interface)] out object ppvOut);

            /// <summary>
            /// The result is an HRESULT whose low 16 bits carry the comparison sign.
            /// </summary>
            [PreserveSig]
            int CompareIDs(int lParam, IntPtr pidl1, IntPtr pidl2);

            [PreserveSig]
            uint CreateViewObject(IntPtr hwndOwner, [In] ref Guid riid, [MarshalAs(UnmanagedType.Interface)] out object ppv);

            [PreserveSig]
            uint GetAttributesOf(int cidl, out IntPtr apidl, out AttributeFlags rgfInOut);

            [PreserveSig]
            uint GetUIObjectOf(
                IntPtr hwndOwner,
                int cidl,
                [In, MarshalAs(UnmanagedType.LPArray)] IntPtr[] rgpidl,
                [In] ref Guid riid,
                IntPtr rgfReserved,
                [MarshalAs(UnmanagedType.Interface)] out object ppv);

            // Returns the display name of the specified Shell item of the ITEMIDLIST structure.
            // Return value: error code, if any
            [PreserveSig]
            uint GetDisplayNameOf(IntPtr pidl, NameFlags uFlags, out DisplayNameResult displayName);

            [PreserveSig]
            uint SetNameOf(IntPtr hwnd,
                IntPtr pidl, [In, MarshalAs(UnmanagedType.LPWStr)] string displayName,
                NameFlags uFlags, out IntPtr ppidlOut);
        }
    }
}
