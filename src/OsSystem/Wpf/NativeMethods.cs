using System;
using System.Runtime.InteropServices;

namespace CommonUtils.OsSystem.Wpf
{
    /// <summary>
    /// The layout must match the native SHSTOCKICONINFO. The Unicode charset makes szPath a fixed
    /// array of 260 UTF-16 characters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct SHSTOCKICONINFO
    {
        /// <summary>
        /// SHGetStockIconInfo requires this to hold the struct size before the call. The size is
        /// 544 bytes on 64-bit (4, 4 padding, 8, 4, 4, 520) and 536 bytes on 32-bit.
        /// </summary>
        public uint cbSize;
        /// <summary>
        /// Filled only when SHGSI_ICON is requested. The caller then owns the handle and must
        /// release it with DestroyIcon.
        /// </summary>
        public IntPtr hIcon;
        public int iSysIconIndex;
        public int iIcon;
        /// <summary>
        /// 260 characters, 520 bytes inline. Changing the count breaks the size the native call
        /// expects.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szPath;
    }

    /// <summary>
    /// Contains information about the stock system icons that are maintained by Shell32.dll.
    /// </summary>
    public enum SHSTOCKICONID : uint
    {
        /// <summary>
        /// document (blank page), no associated program
        /// </summary>
        SIID_DOCNOASSOC = 0,

        /// <summary>
        /// document with an associated program
        /// </summary>
        SIID_DOCASSOC = 1,

        /// <summary>
        /// generic application with no custom icon
        /// </summary>
        SIID_APPLICATION = 2,

        /// <summary>
        /// folder (closed)
        /// </summary>
        SIID_FOLDER = 3,

        /// <summary>
        /// folder (open)
        /// </summary>
        SIID_FOLDEROPEN = 4,

        /// <summary>
        /// 5.25" floppy disk drive
        /// </summary>
        SIID_DRIVE525 = 5,

        /// <summary>
        /// 3.5" floppy disk drive
        /// </summary>
        SIID_DRIVE35 = 6,

        /// <summary>
        /// removable drive
        /// </summary>
        SIID_DRIVEREMOVE = 7,

        /// <summary>
        /// fixed drive (hard disk)
        /// </summary>
        SIID_DRIVEFIXED = 8,

        /// <summary>
        /// network drive (connected)
        /// </summary>
        SIID_DRIVENET = 9,

        /// <summary>
        /// network drive (disconnected)
        /// </summary>
        SIID_DRIVENETDISABLED = 10,

        /// <summary>
        /// CD drive
        /// </summary>
        SIID_DRIVECD = 11,

        /// <summary>
        /// RAM disk drive
        /// </summary>
        SIID_DRIVERAM = 12,

        /// <summary>
        /// entire network
        /// </summary>
        SIID_WORLD = 13,

        /// <summary>
        /// a computer on the network
        /// </summary>
        SIID_SERVER = 15,

        /// <summary>
        /// a local printer or print destination
        /// </summary>
        SIID_PRINTER = 16,

        /// <summary>
        /// the network (and neighborhood)
        /// </summary>
        SIID_MYNETWORK = 17,

        /// <summary>
        /// basic (connect to) search feature
        /// </summary>
        SIID_FIND = 22,

        /// <summary>
        /// basic help feature
        /// </summary>
        SIID_HELP = 23,

        /// <summary>
        /// overlay for shared items in the UI
        /// </summary>
        SIID_SHARE = 28,

        /// <summary>
        /// overlay for shortcuts to items in the UI
        /// </summary>
        SIID_LINK = 29,

        /// <summary>
        /// overlay for items that are expected to be slow to access
        /// </summary>
        SIID_SLOWFILE = 30,

        /// <summary>
        /// the recycle bin (empty)
        /// </summary>
        SIID_RECYCLER = 31,

        /// <summary>
        /// the recycle bin (not empty)
        /// </summary>
        SIID_RECYCLERFULL = 32,

        /// <summary>
        /// audio CD media
        /// </summary>
        SIID_MEDIACDAUDIO = 40,

        /// <summary>
        /// Security lock
        /// </summary>
        SIID_LOCK = 47,

        /// <summary>
        /// A single grid window (in the grid control)
        /// </summary>
        SIID_AUTOLIST = 49,

        /// <summary>
        /// The printers group
        /// </summary>
        SIID_PRINTERNET = 50,

        /// <summary>
        /// The printers folder with the sharing hand
        /// </summary>
        SIID_SERVERSHARE = 51,

        /// <summary>
        /// The printers group
        /// </summary>
        SIID_PRINTERFAX = 52,

        /// <summary>
        /// The network fax printer
        /// </summary>
        SIID_PRINTERFAXNET = 53,

        /// <summary>
        /// The file printer
        /// </summary>
        SIID_PRINTERFILE = 54,

        /// <summary>
        /// The generic stack of documents icon
        /// </summary>
        SIID_STACK = 55,

        /// <summary>
        /// Super video CD (SVCD) media
        /// </summary>
        SIID_MEDIASVCD = 56,

        /// <summary>
        /// A folder with one or more items inside
        /// </summary>
        SIID_STUFFEDFOLDER = 57,

        /// <summary>
        /// Unknown drive type
        /// </summary>
        SIID_DRIVEUNKNOWN = 58,

        /// <summary>
        /// DVD drive
        /// </summary>
        SIID_DRIVEDVD = 59,

        /// <summary>
        /// DVD media
        /// </summary>
        SIID_MEDIADVD = 60,

        /// <summary>
        /// DVD-RAM media
        /// </summary>
        SIID_MEDIADVDRAM = 61,

        /// <summary>
        /// DVD-RW media
        /// </summary>
        SIID_MEDIADVDRW = 62,

        /// <summary>
        /// DVD-R media
        /// </summary>
        SIID_MEDIADVDR = 63,

        /// <summary>
        /// DVD-ROM media
        /// </summary>
        SIID_MEDIADVDROM = 64,

        /// <summary>
        /// CD+ (enhanced audio CD) media
        /// </summary>
        SIID_MEDIACDAUDIOPLUS = 65,

        /// <summary>
        /// CD-RW media
        /// </summary>
        SIID_MEDIACDRW = 66,

        /// <summary>
        /// CD-R media
        /// </summary>
        SIID_MEDIACDR = 67,

        /// <summary>
        /// A writable CD in the process of being burned
        /// </summary>
        SIID_MEDIACDBURN = 68,

        /// <summary>
        /// Blank writable CD media
        /// </summary>
        SIID_MEDIABLANKCD = 69,

        /// <summary>
        /// CD-ROM media
        /// </summary>
        SIID_MEDIACDROM = 70,

        /// <summary>
        /// An audio file
        /// </summary>
        SIID_AUDIOFILES = 71,

        /// <summary>
        /// An image file
        /// </summary>
        SIID_IMAGEFILES = 72,

        /// <summary>
        /// A video file
        /// </summary>
        SIID_VIDEOFILES = 73,

        /// <summary>
        /// A mixed file
        /// </summary>
        SIID_MIXEDFILES = 74,

        /// <summary>
        /// Folder back
        /// </summary>
        SIID_FOLDERBACK = 75,

        /// <summary>
        /// Folder front
        /// </summary>
        SIID_FOLDERFRONT = 76,

        /// <summary>
        /// Security shield. Use for UAC prompts only.
        /// </summary>
        SIID_SHIELD = 77,

        /// <summary>
        /// Warning
        /// </summary>
        SIID_WARNING = 78,

        /// <summary>
        /// Informational
        /// </summary>
        SIID_INFO = 79,

        /// <summary>
        /// Error
        /// </summary>
        SIID_ERROR = 80,

        /// <summary>
        /// Key
        /// </summary>
        SIID_KEY = 81,

        /// <summary>
        /// Software
        /// </summary>
        SIID_SOFTWARE = 82,

        /// <summary>
        /// Rename
        /// </summary>
        SIID_RENAME = 83,

        /// <summary>
        /// Delete
        /// </summary>
        SIID_DELETE = 84,

        /// <summary>
        /// Audio DVD media
        /// </summary>
        SIID_MEDIAAUDIODVD = 85,

        /// <summary>
        /// Movie DVD media
        /// </summary>
        SIID_MEDIAMOVIEDVD = 86,

        /// <summary>
        /// Enhanced CD media
        /// </summary>
        SIID_MEDIAENHANCEDCD = 87,

        /// <summary>
        /// Enhanced DVD media
        /// </summary>
        SIID_MEDIAENHANCEDDVD = 88,

        /// <summary>
        /// HD-DVD media
        /// </summary>
        SIID_MEDIAHDDVD = 89,

        /// <summary>
        /// BluRay Disc media
        /// </summary>
        SIID_MEDIABLURAY = 90,

        /// <summary>
        /// Video CD media
        /// </summary>
        SIID_MEDIAVCD = 91,

        /// <summary>
        /// DVD+R media
        /// </summary>
        SIID_MEDIADVDPLUSR = 92,

        /// <summary>
        /// DVD+RW media
        /// </summary>
        SIID_MEDIADVDPLUSRW = 93,

        /// <summary>
        /// A desktop computer
        /// </summary>
        SIID_DESKTOPPC = 94,

        /// <summary>
        /// A mobile computer (laptop)
        /// </summary>
        SIID_MOBILEPC = 95,

        /// <summary>
        /// The users of this PC
        /// </summary>
        SIID_USERS = 96,

        /// <summary>
        /// Smart Media media
        /// </summary>
        SIID_MEDIASMARTMEDIA = 97,

        /// <summary>
        /// CompactFlash media
        /// </summary>
        SIID_MEDIACOMPACTFLASH = 98,

        /// <summary>
        /// A cell phone
        /// </summary>
        SIID_DEVICECELLPHONE = 99,

        /// <summary>
        /// A camera
        /// </summary>
        SIID_DEVICECAMERA = 100,

        /// <summary>
        /// A video camera
        /// </summary>
        SIID_DEVICEVIDEOCAMERA = 101,

        /// <summary>
        /// An audio player
        /// </summary>
        SIID_DEVICEAUDIOPLAYER = 102,

        /// <summary>
        /// Connect to network
        /// </summary>
        SIID_NETWORKCONNECT = 103,

        /// <summary>
        /// The Internet
        /// </summary>
        SIID_INTERNET = 104,

        /// <summary>
        /// Compressed file
        /// </summary>
        SIID_ZIPFILE = 105,

        /// <summary>
        /// Programs and settings
        /// </summary>
        SIID_SETTINGS = 106,

        /// <summary>
        /// HD-DVD drive
        /// </summary>
        SIID_DRIVEHDDVD = 132,

        /// <summary>
        /// BluRay drive
        /// </summary>
        SIID_DRIVEBD = 133,

        /// <summary>
        /// HD-DVD-ROM media
        /// </summary>
        SIID_MEDIAHDDVDROM = 134,

        /// <summary>
        /// HD-DVD-R media
        /// </summary>
        SIID_MEDIAHDDVDR = 135,

        /// <summary>
        /// HD-DVD-RW media
        /// </summary>
        SIID_MEDIAHDDVDRAM = 136,

        /// <summary>
        /// BluRay ROM media
        /// </summary>
        SIID_MEDIABDROM = 137,

        /// <summary>
        /// BluRay-R media
        /// </summary>
        SIID_MEDIABDR = 138,

        /// <summary>
        /// BluRay-RE media
        /// </summary>
        SIID_MEDIABDRE = 139,

        /// <summary>
        /// Clustered disk
        /// </summary>
        SIID_CLUSTEREDDRIVE = 140,

        /// <summary>
        /// Max icons
        /// </summary>
        SIID_MAX_ICONS = 175
    }

    /// <summary>
    /// Kind and size bits combine, for example SHGSI_ICON | SHGSI_SMALLICON = 0x101.
    /// SHGSI_ICONLOCATION and SHGSI_LARGEICON are both 0, so HasFlag on either is always true.
    /// </summary>
    [Flags]
    public enum SHGSI : uint
    {
        /// <summary>
        /// Used alone, only szPath and iIcon are filled and no icon handle is created.
        /// </summary>
        SHGSI_ICONLOCATION = 0,
        /// <summary>
        /// Fills hIcon with a new handle, which must later go to DestroyIcon.
        /// </summary>
        SHGSI_ICON = 0x000000100,
        /// <summary>
        /// Fills iSysIconIndex, the icon's index in the system image list.
        /// </summary>
        SHGSI_SYSICONINDEX = 0x00004000,
        SHGSI_LINKOVERLAY = 0x000008000,
        SHGSI_SELECTED = 0x000010000,
        /// <summary>
        /// Large is the default because this value is 0; combining SHGSI_SMALLICON selects small.
        /// </summary>
        SHGSI_LARGEICON = 0x000000000,
        SHGSI_SMALLICON = 0x000000001,
        /// <summary>
        /// Sizes the icon to the shell icon size instead of the system metric size; combine with
        /// SHGSI_SMALLICON or leave large.
        /// </summary>
        SHGSI_SHELLICONSIZE = 0x000000004,
    }

    /// <summary>
    /// Raw Win32 imports. Callers check the results and release any handles they receive.
    /// </summary>
    public static class Win32Wpf
    {
        /// <summary>
        /// SetLastError lets callers read Marshal.GetLastWin32Error after a false return. Every
        /// hIcon obtained with SHGSI_ICON must pass through here.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// A nonzero return means success.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr DestroyMenu(IntPtr hWnd);

        /// <summary>
        /// uEnable combines a by-command or by-position flag with an enabled, grayed or disabled
        /// state.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);

        /// <summary>
        /// With bRevert false, returns a copy of the window menu that can be modified. With true,
        /// the menu is reset to its default and no usable handle is returned.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        /// <summary>
        /// Returns an HRESULT: 0 on success, negative on failure. psii.cbSize must be set first,
        /// and psii is passed by ref so the native side fills it in place.
        /// </summary>
        [DllImport("Shell32.dll")]
        public static extern int SHGetStockIconInfo(SHSTOCKICONID siid, SHGSI uFlags, ref SHSTOCKICONINFO psii);
    }
}
