/*
 * Appends a line of local time, message and exception to DorriRo.log, resolving the path from the
 * current directory on every call; one static lock keeps concurrent callers in the process from
 * interleaving.
 */
using System;
using System.IO;

namespace DorriRo.Log
{
    /// <summary>
    /// 日志，写入当前目录下的 DorriRo.log
    /// </summary>
    public class Logger
    {
        private static readonly object locker = new object();

        /// <summary>
        /// 追加一行：时间、消息、异常
        /// </summary>
        public static void Add(string message, Exception ex)
        {
            lock (locker)
            {
                File.AppendAllText(Path.Combine(Environment.CurrentDirectory, "DorriRo.log"),
                    string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}{3}", DateTime.Now, message, ex, Environment.NewLine));
            }
        }
    }
}
