using System.Collections.Generic;
using System.Windows.Forms;

namespace DorriRo.Model.Sys
{
    /// <summary>
    /// 系统常量
    /// </summary>
    public class SysConsts
    {
        /// <summary>
        /// 所有屏幕，与 Screen.AllScreens 为同一批对象
        /// </summary>
        public static List<Screen> AllScreens = new List<Screen>(Screen.AllScreens);

        /// <summary>
        /// 是否多屏模式，由主程序设置
        /// </summary>
        public static bool IsMultiScreenModel = false;

        /// <summary>
        /// 截图保存目录
        /// </summary>
        public static string DefaultImagePath = System.Environment.CurrentDirectory;
    }
}
