/*
 * Extends the main window with the storage path for maps, read once from MindMap_Stream, and a
 * native file-information record laid out for Windows shell interop.
 */
namespace 心智图1._0
{
    using DevComponents.DotNetBar;
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public partial class MindMap_Main : Office2007Form
    {
        private static string _mindMap_FilePath = MindMap_Stream.GetMindMapPath();

        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            /// <summary>
            /// The fixed sizes of 260 and 80 characters must stay as they are, because marshalling
            /// maps this record by field order and size.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=80)]
            public string szTypeName;
        }
    }
}
