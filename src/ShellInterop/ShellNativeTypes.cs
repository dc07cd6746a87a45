using System;
using System.Runtime.InteropServices;

namespace ShellInterop
{
    /// <summary>
    /// Enums and struct used by the shell P/Invoke and COM signatures in ShellNative.cs; the
    /// values are the shell32 constants.
    /// </summary>
    partial class ShellNative
    {
        /// <summary>SFGAO_* attributes (IShellFolder.GetAttributesOf).</summary>
        [Flags]
        public enum AttributeFlags : uint
        {
            SFGAO_FOLDER = 0x20000000,
            SFGAO_HASSUBFOLDER = 0x80000000
        }

        /// <summary>SHCONTF_* flags (IShellFolder.EnumObjects).</summary>
        [Flags]
        public enum EnumFlags : uint
        {
            SHCONTF_FOLDERS = 0x20
        }

        /// <summary>SHGFI_* flags (SHGetFileInfo).</summary>
        [Flags]
        public enum FileInfoFlags : uint
        {
            SHGFI_SMALLICON = 0x1,
            SHGFI_PIDL = 0x8,
            SHGFI_DISPLAYNAME = 0x200,
            SHGFI_SYSICONINDEX = 0x4000
        }

        /// <summary>SHGDN_* flags (IShellFolder.GetDisplayNameOf / SetNameOf).</summary>
        [Flags]
        public enum NameFlags : uint
        {
            SHGDN_NORMAL = 0x0
        }

        /// <summary>CSIDL numbers (SHGetSpecialFolderLocation).</summary>
        public enum SpecialFolder2
        {
            CSIDL_DESKTOP = 0x0
        }

        /// <summary>
        /// STRRET: a type tag followed by a 260-byte union (pOleStr / uOffset / cStr[MAX_PATH]).
        /// The pointer member sits at the union's aligned start; Tail fills the rest of the union.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DisplayNameResult
        {
            public uint Type;
            public IntPtr OleStr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] Tail;
        }
    }
}
