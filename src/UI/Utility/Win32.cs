using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace GARDENIA.UI
{
    // user32 does not exist under Mono, so these members do the same through WinForms.
    public static class Win32
    {
        public static bool ReleaseCapture()
        {
            foreach (Form form in Application.OpenForms)
            {
                ReleaseCapture(form);
            }
            return true;
        }

        private static void ReleaseCapture(Control control)
        {
            if (control.Capture)
            {
                control.Capture = false;
            }
            foreach (Control child in control.Controls)
            {
                ReleaseCapture(child);
            }
        }

        // The form holding the keyboard focus; Form.ActiveForm is not set without a window manager.
        public static IntPtr GetForegroundWindow()
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form.ContainsFocus)
                {
                    return form.Handle;
                }
            }
            return Form.ActiveForm != null ? Form.ActiveForm.Handle : IntPtr.Zero;
        }
    }

    public static class Win32API
    {
        public const uint WM_SYSCOMMAND = 0x0112;
        public const uint WM_VSCROLL = 0x0115;
        public const int SC_MOVE = 0xF010;
        public const uint SIF_ALL = 0x17;

        public enum SB { SB_HORZ = 0, SB_VERT = 1, SB_THUMBPOSITION = 4 }
        public enum Bar { SB_HORZ = 0, SB_VERT = 1 }
        public enum ScrollBarType { SB_HORZ = 0, SB_VERT = 1 }
        public enum ScrollBarCommands { SB_THUMBPOSITION = 4 }
        public enum SIF { SIF_ALL = 0x17 }
        public enum ScrollInfoMask { SIF_DISABLENOSCROLL = 0x8, SIF_ALL = 0x17 }
        public enum MessageType { WM_VSCROLL = 0x0115 }

        public struct SCROLLINFO
        {
            public uint cbSize;
            public uint fMask;
            public int nMin;
            public int nMax;
            public uint nPage;
            public int nPos;
            public int nTrackPos;
        }

        public static bool MessageBeep(uint type)
        {
            (type == 0x10 ? SystemSounds.Hand : SystemSounds.Beep).Play();
            return true;
        }

        public static bool IsVerticalScrollBarVisible(Control control)
        {
            return IsScrollBarVisible(control, (int)SB.SB_VERT);
        }

        public static bool IsHorizontalScrollBarVisible(Control control)
        {
            return IsScrollBarVisible(control, (int)SB.SB_HORZ);
        }

        private static bool IsScrollBarVisible(Control control, int bar)
        {
            ScrollableControl sc = control as ScrollableControl;
            if (sc != null)
            {
                return bar == (int)SB.SB_VERT ? sc.VerticalScroll.Visible : sc.HorizontalScroll.Visible;
            }
            SCROLLINFO si = new SCROLLINFO();
            return GetScrollInfo(control.Handle, bar, ref si) && si.nMax - si.nMin + 1 > si.nPage;
        }

        // Positions are items for a ListBox, lines for a text box, pixels for a scrollable control;
        // list and text boxes scroll only vertically.
        public static bool GetScrollInfo(IntPtr hWnd, int bar, ref SCROLLINFO si)
        {
            Control control = Control.FromHandle(hWnd);
            ListBox listBox = control as ListBox;
            TextBoxBase textBox = control as TextBoxBase;
            ScrollableControl sc = control as ScrollableControl;
            if (listBox != null)
            {
                si.nMin = 0;
                si.nMax = listBox.Items.Count - 1;
                si.nPage = (uint)(listBox.ClientSize.Height / Math.Max(1, listBox.ItemHeight));
                si.nPos = listBox.TopIndex;
            }
            else if (textBox != null)
            {
                si.nMin = 0;
                si.nMax = textBox.GetLineFromCharIndex(textBox.TextLength);
                si.nPage = (uint)(textBox.ClientSize.Height / Math.Max(1, textBox.Font.Height));
                si.nPos = textBox.GetLineFromCharIndex(textBox.GetCharIndexFromPosition(new Point(1, 1)));
            }
            else if (sc != null)
            {
                ScrollProperties sp = bar == (int)SB.SB_VERT ? (ScrollProperties)sc.VerticalScroll : sc.HorizontalScroll;
                si.nMin = sp.Minimum;
                si.nMax = sp.Maximum;
                si.nPage = (uint)sp.LargeChange;
                si.nPos = sp.Value;
            }
            else
            {
                return false;
            }
            si.nTrackPos = si.nPos;
            return true;
        }

        // Win32 only moves the thumb of the native bar here; the content moves on WM_VSCROLL. The
        // native bars sit under the drawn ones, so there is nothing to move; returns the position.
        public static int SetScrollInfo(IntPtr hWnd, int bar, ref SCROLLINFO si, bool redraw)
        {
            SCROLLINFO curr = new SCROLLINFO();
            GetScrollInfo(hWnd, bar, ref curr);
            return curr.nPos;
        }

        // Handles the messages the program posts: window drag (WM_SYSCOMMAND SC_MOVE) and
        // WM_VSCROLL SB_THUMBPOSITION with the position in the high word.
        public static bool PostMessage(IntPtr hWnd, uint msg, int wParam, int lParam)
        {
            Control control = Control.FromHandle(hWnd);
            if (msg == WM_SYSCOMMAND && (wParam & 0xFFF0) == SC_MOVE && control is Form)
            {
                BeginMove((Form)control);
                return true;
            }
            if (msg == WM_VSCROLL && (wParam & 0xFFFF) == (int)SB.SB_THUMBPOSITION)
            {
                int pos = (wParam >> 16) & 0xFFFF;
                ListBox listBox = control as ListBox;
                TextBoxBase textBox = control as TextBoxBase;
                if (listBox != null)
                {
                    listBox.TopIndex = pos;
                    return true;
                }
                if (textBox != null)
                {
                    // From the end back up, ScrollToCaret leaves the line at the top.
                    textBox.Select(textBox.TextLength, 0);
                    textBox.ScrollToCaret();
                    int index = textBox.GetFirstCharIndexFromLine(pos);
                    if (index >= 0)
                    {
                        textBox.Select(index, 0);
                        textBox.ScrollToCaret();
                    }
                    return true;
                }
            }
            return false;
        }

        // The form follows the mouse until the button is released.
        private static void BeginMove(Form form)
        {
            Point start = Cursor.Position;
            Point origin = form.Location;
            MouseEventHandler move = (s, e) =>
            {
                form.Location = new Point(origin.X + Cursor.Position.X - start.X, origin.Y + Cursor.Position.Y - start.Y);
            };
            MouseEventHandler up = null;
            up = (s, e) =>
            {
                form.MouseMove -= move;
                form.MouseUp -= up;
                form.Capture = false;
            };
            form.MouseMove += move;
            form.MouseUp += up;
            form.Capture = true;
        }
    }
}
