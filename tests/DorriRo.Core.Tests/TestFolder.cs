/*
 * Used with using. Construction captures the current directory in a field initialiser, creates a
 * GUID-named folder under the temp path, and switches to it. Dispose switches back, then deletes
 * the folder with everything the tests wrote.
 */
using System;
using System.IO;
using Xunit;

namespace DorriRo.Core.Tests
{
    /// <summary>
    /// 改动当前目录或 PATH 的测试同属一个集合，不并行执行
    /// </summary>
    [CollectionDefinition("CurrentDirectory")]
    public class CurrentDirectoryCollection
    {
    }

    /// <summary>
    /// 临时目录，测试期间作为当前目录，结束时恢复并删除
    /// </summary>
    public class TestFolder : IDisposable
    {
        private readonly string oldDirectory = Environment.CurrentDirectory;

        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public TestFolder()
        {
            // 主程序安装目录下有该文件夹，IniFile 的静态字段需要它
            Directory.CreateDirectory(System.IO.Path.Combine(Path, "PlugIn", "SIPPlugin"));
            Environment.CurrentDirectory = Path;
        }

        public void Dispose()
        {
            // Switched back first, since on Windows a process's current directory cannot be
            // deleted.
            Environment.CurrentDirectory = oldDirectory;
            Directory.Delete(Path, true);
        }
    }
}
