/*
 * Launches the bundled XSLocalPlayer program on a file after closing any copy already running, and
 * reports whether the launch went ahead.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace DorriRo.Core.UtilityMethod
{
    public class LocalPlayer
    {
        public static bool Run(string strPath)
        {
            bool result = false;
            try
            {
                // CloseExe sends the close request but does not wait for the old process to exit.
                CloseExe();
                string strExePath = System.Environment.CurrentDirectory + "\\XSLocalPlayer\\XSLocalPlayer.exe";
                // The result stays true only if the executable exists under the current directory
                // and Process.Start does not throw.
                result = File.Exists(strExePath);
                if (result)
                {
                    ProcessStartInfo process = new ProcessStartInfo("XSLocalPlayer.exe");
                    //程序所在目录
                    process.WorkingDirectory = strExePath.Substring(0, strExePath.LastIndexOf('\\'));
                    // Quotes inside the path are dropped and the whole path is wrapped in quotes,
                    // so a path with spaces reaches the player as one argument.
                    process.Arguments = strPath == null ? null : "\"" + strPath.Replace("\"", "") + "\"";

                    Process.Start(process);
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        private static void CloseExe()
        {
            //关闭本地视频播放器
            string hfPlayerExeName = "XSLocalPlayer";
            Process[] myproc = Process.GetProcesses();
            foreach (Process item in myproc)
            {
                if (hfPlayerExeName == item.ProcessName)
                {
                    // When CloseMainWindow returns false, as for a process without a main window,
                    // the process is killed; only the first matching process is handled.
                    if (!item.CloseMainWindow())
                    {
                        item.Kill();
                    }
                    break;
                }
            }
        }
    }
}
