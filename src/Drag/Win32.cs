/*
 * Imports user32's GetCursorPos, which fills a sequential-layout POINT, two ints like the native
 * struct, with the cursor's screen coordinates.
 */
using System.Runtime.InteropServices;

namespace DorriRo.Core.Drag
{
    /// <summary>
    /// 鼠标位置的 Win32 调用
    /// </summary>
    public class Win32
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int X;
            public int Y;
        }

        /// <summary>
        /// 获取鼠标的屏幕坐标
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetCursorPos(ref POINT pt);
    }
}
