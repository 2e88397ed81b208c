/*
 * Win32 interop definitions for custom-drawn windows and controls: message codes, hit-test
 * results, system commands, flag sets and structs whose field order follows the native layout. C#
 * structs use sequential layout by default, so field order here is the memory order and must not
 * be changed. Border, tab, control-state and page-size enums are UI choices with no native
 * counterpart.
 */
using System;
using System.Drawing;

namespace GARDENIA.UI.Utility
{
    /// <summary>
    /// AnimateWindow bits meant to be ORed: a direction with AW_SLIDE or AW_CENTER, plus AW_HIDE or
    /// AW_ACTIVATE, or AW_BLEND for a fade.
    /// </summary>
    internal enum AnimateWindowFlag
    {
        AW_HOR_POSITIVE = 0x00000001,
        AW_HOR_NEGATIVE = 0x00000002,
        AW_VER_POSITIVE = 0x00000004,
        AW_VER_NEGATIVE = 0x00000008,
        AW_CENTER = 0x00000010,
        AW_HIDE = 0x00010000,
        AW_ACTIVATE = 0x00020000,
        AW_SLIDE = 0x00040000,
        AW_BLEND = 0x00080000,
    }

    /// <summary>
    /// PRESSED (0x8) and INVISIBLE (0x8000) are separate bits, so test the button state with a
    /// mask, not equality.
    /// </summary>
    internal enum ComboBoxButtonState
    {
        STATE_SYSTEM_NONE = 0,
        STATE_SYSTEM_INVISIBLE = 0x00008000,
        STATE_SYSTEM_PRESSED = 0x00000008,
    }

    /// <summary>
    /// cbSize holds this struct's byte size, which the caller sets before the native call; the
    /// three handles are the combo box, its edit box and its list.
    /// </summary>
    internal struct ComboBoxInfo
    {
        public int cbSize;
        public RECT rcItem;
        public RECT rcButton;
        public ComboBoxButtonState stateButton;
        public IntPtr hwndCombo;
        public IntPtr hwndEdit;
        public IntPtr hwndList;
    }

    public enum EnumBorderStyle
    {
        None,
        Default,
        QQStyle,
    }

    public enum EnumControlState
    {
        None,
        Default,
        HeightLight,
        Focused,
    }

    internal enum EnumControlStyelMode
    {
        Custom,
        Overall,
    }

    internal enum EnumMessageBox
    {
        Info,
        Error,
        Question,
        Warning,
    }

    /// <summary>
    /// Each value is its page size, so a cast gives 10 to 250 directly.
    /// </summary>
    internal enum EnumPageSize
    {
        Size_10 = 10,
        Size_20 = 20,
        Size_50 = 50,
        Size_80 = 80,
        Size_150 = 150,
        Size_250 = 250,
    }

    /// <summary>
    /// Direction values are distinct bits from 1 to 16, and None is 0.
    /// </summary>
    internal enum EnumShowWindowMode
    {
        None = 0,
        LeftToRight = 1,
        RightToLeft = 2,
        TopToBottom = 4,
        BottomToTop = 8,
        Center = 16,
    }

    public enum EnumTabStyle
    {
        Default,
        AnglesWing,
    }

    public enum GraphDirection
    {
        Upward = 1,
        Downward = 2,
        Leftward = 3,
        Rightward = 4,
    }

    internal struct HDITEM
    {
        internal int mask;
        internal int cxy;
        internal IntPtr pszText;
        internal IntPtr hbm;
        internal int cchTextMax;
        internal int fmt;
        internal IntPtr lParam;
        internal int iImage;
        internal int iOrder;
        internal uint type;
        internal IntPtr pvFilter;
    }

    /// <summary>
    /// Codes are FIRST (0x1200) plus an offset; GETITEMCOUNT is offset 0 and so equals FIRST.
    /// </summary>
    internal enum HeaderControlMessages
    {
        FIRST = 0x1200,
        GETITEMRECT = 0x1207,
        HITTEST = 0x1206,
        SETIMAGELIST = 0x1208,
        GETITEMW = 0x120B,
        ORDERTOINDEX = 0x120F,
        SETITEM = 0x120C,
        SETORDERARRAY = 0x1212,
        GETITEMCOUNT = 0x1200,
        GETITEMA = 0x1203,
    }

    /// <summary>
    /// Mask bits for HDITEM.mask; WIDTH and HEIGHT share 0x0001.
    /// </summary>
    internal enum HeaderItemFlags
    {
        WIDTH = 0x0001,
        HEIGHT = 0x0001,
        TEXT = 0x0002,
        FORMAT = 0x0004,
        LPARAM = 0x0008,
        BITMAP = 0x0010,
        IMAGE = 0x0020,
        DI_SETITEM = 0x0040,
        ORDER = 0x0080,
    }

    /// <summary>
    /// The VK_ names and the bare names share values pairwise, so either name tests the same bit.
    /// </summary>
    internal enum KeyStatesMasks
    {
        VK_LBUTTON = 0x0001,
        VK_RBUTTON = 0x0002,
        VK_SHIFT = 0x0004,
        VK_CONTROL = 0x0008,
        VK_MBUTTON = 0x0010,
        VK_XBUTTON1 = 0x0020,
        VK_XBUTTON2 = 0x0040,
        LBUTTON = 0x0001,
        RBUTTON = 0x0002,
        SHIFT = 0x0004,
        CONTROL = 0x0008,
        MBUTTON = 0x0010,
        XBUTTON1 = 0x0020,
        XBUTTON2 = 0x0040,
    }

    internal struct LVHITTESTINFO
    {
        public POINTAPI pt;
        public int flags;
        public int iItem;
        public int iSubItem;
    }

    /// <summary>
    /// Codes are FIRST (0x1000) plus an offset; LVSCW_AUTOSIZE (-1) and LVSCW_AUTOSIZE_USEHEADER
    /// (-2) are not messages but width arguments for SETCOLUMNWIDTH.
    /// </summary>
    internal enum ListViewMessages
    {
        FIRST = 0x1000,
        SCROLL = 0x1014,
        GETITEM = 0x104B,
        SETITEM = 0x104C,
        GETITEMTEXTW = 0x1073,
        SETCOLUMNWIDTH = 0x101E,
        LVSCW_AUTOSIZE = -1,
        LVSCW_AUTOSIZE_USEHEADER = -2,
        SETITEMSTATE = 0x102B,
        INSERTITEMA = 0x104D,
        DELETEITEM = 0x1008,
        GETITEMCOUNT = 0x1004,
        GETCOUNTPERPAGE = 0x1028,
        GETSUBITEMRECT = 0x1038,
        SUBITEMHITTEST = 0x1039,
        GETCOLUMN = 0x1019,
        SETCOLUMN = 0x101A,
        GETCOLUMNORDERARRAY = 0x103B,
        SETCOLUMNORDERARRAY = 0x103A,
        SETEXTENDEDLISTVIEWSTYLE = 0x1036,
        GETEXTENDEDLISTVIEWSTYLE = 0x1037,
        EDITLABELW = 0x1076,
        GETITEMRECT = 0x100E,
        HITTEST = 0x1012,
        GETEDITCONTROL = 0x1018,
        CANCELEDITLABEL = 0x10B3,
        GETHEADER = 0x101F,
        REDRAWITEMS = 0x1015,
        GETSELECTIONMARK = 0x1042,
        SETSELECTIONMARK = 0x1043,
        ENSUREVISIBLE = 0x1013,
    }

    /// <summary>
    /// System.Drawing Point and Size each hold two ints, so the five fields match the native five
    /// points in order.
    /// </summary>
    internal struct MINMAXINFO
    {
        public Point reserved;
        public Size maxSize;
        public Point maxPosition;
        public Size minTrackSize;
        public Size maxTrackSize;
    }

    internal struct NCCALCSIZE_PARAMS
    {
        public RECT rectProposed;
        public RECT rectBeforeMove;
        public RECT rectClientBeforeMove;
        public WINDOWPOS lpPos;
    }

    /// <summary>
    /// WM_NCHITTEST results; the negative codes mark error and transparent areas, and HTCAPTION (2)
    /// makes a point act as the title bar for dragging.
    /// </summary>
    internal enum NCHITTEST
    {
        HTERROR = -2,
        HTTRANSPARENT = -1,
        HTNOWHERE = 0,
        HTCLIENT = 1,
        HTCAPTION = 2,
        HTSYSMENU = 3,
        HTGROWBOX = 4,
        HTMENU = 5,
        HTHSCROLL = 6,
        HTVSCROLL = 7,
        HTMINBUTTON = 8,
        HTMAXBUTTON = 9,
        HTLEFT = 10,
        HTRIGHT = 11,
        HTTOP = 12,
        HTTOPLEFT = 13,
        HTTOPRIGHT = 14,
        HTBOTTOM = 15,
        HTBOTTOMLEFT = 16,
        HTBOTTOMRIGHT = 17,
        HTBORDER = 18,
        HTOBJECT = 19,
        HTCLOSE = 20,
        HTHELP = 21,
    }

    /// <summary>
    /// Reserved1 to Reserved8 give eight ints, the 32 bytes of the native reserved array, so the
    /// struct size matches.
    /// </summary>
    internal struct PAINTSTRUCT
    {
        public IntPtr hdc;
        public int fErase;
        public RECT rcPaint;
        public int fRestore;
        public int fIncUpdate;
        public int Reserved1;
        public int Reserved2;
        public int Reserved3;
        public int Reserved4;
        public int Reserved5;
        public int Reserved6;
        public int Reserved7;
        public int Reserved8;
    }

    /// <summary>
    /// WM_SYSCOMMAND codes. The system uses the low four bits internally, so SC_MAXIMIZE2 and
    /// SC_RESTORE2 differ from SC_MAXIMIZE and SC_RESTORE only there; mask with 0xFFF0 before
    /// comparing.
    /// </summary>
    internal enum SystemCommands
    {
        SC_SIZE = 0xF000,
        SC_MOVE = 0xF010,
        SC_MINIMIZE = 0xF020,
        SC_MAXIMIZE = 0xF030,
        SC_MAXIMIZE2 = 0xF032,
        SC_NEXTWINDOW = 0xF040,
        SC_PREVWINDOW = 0xF050,
        SC_CLOSE = 0xF060,
        SC_VSCROLL = 0xF070,
        SC_HSCROLL = 0xF080,
        SC_MOUSEMENU = 0xF090,
        SC_KEYMENU = 0xF100,
        SC_ARRANGE = 0xF110,
        SC_RESTORE = 0xF120,
        SC_RESTORE2 = 0xF122,
        SC_TASKLIST = 0xF130,
        SC_SCREENSAVE = 0xF140,
        SC_HOTKEY = 0xF150,
        SC_DEFAULT = 0xF160,
        SC_MONITORPOWER = 0xF170,
        SC_CONTEXTHELP = 0xF180,
        SC_SEPARATOR = 0xF00F,
    }

    /// <summary>
    /// Stores edge coordinates, not a size; width is Right minus Left.
    /// </summary>
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    public struct POINTAPI
    {
        public int x;
        public int y;
    }

    /// <summary>
    /// cx and cy are width and height, unlike RECT's edge coordinates.
    /// </summary>
    public struct WINDOWPOS
    {
        public IntPtr hwnd;
        public IntPtr hwndInsertAfter;
        public int x;
        public int y;
        public int cx;
        public int cy;
        public uint flags;
    }
}
