/*
 * Declares interop for user32's GetCursorPos and for the data block carried by a WM_COPYDATA
 * message.
 */
using System;
using System.Runtime.InteropServices;

namespace Cynenor_Common.Helper
{
    /// <summary>
    /// Windows API：鼠标的屏幕位置
    /// </summary>
    public class Win32
    {
        /// <summary>
        /// Sequential layout with two ints matches the native POINT, which GetCursorPos fills in
        /// screen coordinates.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int X;
            public int Y;
        }

        [DllImport("user32.dll")]
        public static extern bool GetCursorPos(ref POINT point);
    }

    /// <summary>
    /// WM_COPYDATA 带来的数据（其他程序发给主窗口的文字）
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct COPYDATASTRUCT
    {
        public IntPtr dwData;
        public int cbData;
        /// <summary>
        /// lpData is marshalled as an ANSI string, so the sender's bytes are read in the system
        /// code page.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string lpData;
    }
}
