using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace DorriRo.Core.UtilityMethod
{
    /// <summary>
    /// Reads and writes INI values through the Win32 private profile functions. The paths are built
    /// from the current directory at the moment the static fields initialise, so changing that
    /// directory later does not move these files.
    /// </summary>
    public class IniFile
    {
        /// <summary>
        /// Each static instance creates its file, if missing, when the class is first used. A
        /// missing PlugIn\SIPPlugin folder makes File.Create throw during type initialisation.
        /// </summary>
        public static IniFile LoadConfig = new IniFile(System.Environment.CurrentDirectory + "\\LoadConfig.ini");

        public static IniFile WebUpdateConfig = new IniFile(System.Environment.CurrentDirectory + "\\WebUpdate.ini");

        public static IniFile SIPPluginConfig = new IniFile(System.Environment.CurrentDirectory + "\\PlugIn\\SIPPlugin\\XSIPConfig.ini");

        /// <summary>
        /// INI文件名
        /// </summary>
        private string iniPath = string.Empty;
        /// <summary>
        /// 判断文件是否存在
        /// </summary>
        private bool iniExists = true;

        /// <summary>
        /// 写入INI文件
        /// </summary>
        /// <param name="section">项目名称(如 [TypeName] )</param>
        /// <param name="key">键</param>
        /// <param name="val">值</param>
        /// <param name="filePath">文件路径</param>
        /// <returns></returns>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// 读出INI文件
        /// </summary>
        /// <param name="section">项目名称(如 [TypeName] )</param>
        /// <param name="key">键</param>
        /// <param name="def">值</param>
        /// <param name="retVal">stringBuilder对象</param>
        /// <param name="size">字节大小</param>
        /// <param name="filePath">文件路径</param>
        /// <returns></returns>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// INIHelper构造函数
        /// </summary>
        /// <param name="INIPath">文件路径</param>
        public IniFile(string INIPath)
        {
            iniPath = INIPath;

            // Creating the empty file here marks it as new, which makes the read with a default
            // value write that default to a missing key.
            if (!File.Exists(iniPath))
            {
                //判断文件是否存在
                iniExists = false;
                var fs = File.Create(iniPath);
                fs.Close();
            }
        }

        /// <summary>
        /// 写INI文件
        /// </summary>
        /// <param name="Section">项目名称(如 [TypeName] )</param>
        /// <param name="Key">键</param>
        /// <param name="Value">值</param>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, this.iniPath);
        }

        /// <summary>
        /// 读取INI文件指定的Key的键值
        /// </summary>
        /// <param name="Section">项目名称(如 [TypeName] )</param>
        /// <param name="Key">键</param>
        public string IniReadValue(string Section, string Key)
        {
            var temp = new StringBuilder(500);
            // Values longer than the 500 character buffer come back truncated. A missing key or
            // section gives an empty string.
            GetPrivateProfileString(Section, Key, "", temp, 500, this.iniPath);
            return temp.ToString();
        }

        /// <summary>
        /// 读取INI文件指定的Key的键值,如果为空返回默认值
        /// </summary>
        /// <param name="Section">项目名称(如 [TypeName] )</param>
        /// <param name="Key">键</param>
        public string IniReadValue(string Section, string Key, string defaultValue)
        {
            var temp = new StringBuilder(500);
            GetPrivateProfileString(Section, Key, defaultValue, temp, 500, this.iniPath);
            //写入默认值
            if (!iniExists && temp.ToString() == defaultValue)
            {
                // Defaults are written only to a file this instance created, so a new file ends up
                // listing every key read with a default; a value already written there is kept. In
                // an existing file a missing key returns the default without being added.
                IniWriteValue(Section, Key, defaultValue);
            }
            return temp.ToString();


        }

    }
}
