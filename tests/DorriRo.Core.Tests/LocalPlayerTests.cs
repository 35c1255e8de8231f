/*
 * Tests LocalPlayer.Run, which starts an external player with a video path and reports success.
 * Without a player it returns false. With a copy of the player placed first on PATH, each path
 * reaches the player as one argument. A second call leaves the first player process exited before
 * the new one writes its line to the shared output file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using DorriRo.Core.UtilityMethod;
using Xunit;

namespace DorriRo.Core.Tests
{
    [Collection("CurrentDirectory")]
    public class LocalPlayerTests
    {
        [Fact]
        public void Run_WithoutPlayer_ReturnsFalse()
        {
            using (new TestFolder())
            {
                // The empty temporary current directory holds no player, and Run reports false
                // rather than throwing.
                Assert.False(LocalPlayer.Run("/video/a.mp4"));
            }
        }

        [Fact]
        public void Run_StartsPlayerWithPath_AndClosesRunningCopy()
        {
            string oldPath = Environment.GetEnvironmentVariable("PATH");
            using (TestFolder folder = new TestFolder())
            {
                // Linux 上 Process.Start 在 PATH 中查找播放器
                string playerFolder = Path.Combine(folder.Path, "XSLocalPlayer");
                Directory.CreateDirectory(playerFolder);
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XSLocalPlayer", "XSLocalPlayer.exe"), Path.Combine(playerFolder, "XSLocalPlayer.exe"));
                Environment.SetEnvironmentVariable("PATH", playerFolder + Path.PathSeparator + oldPath);
                string played = Path.Combine(playerFolder, "played.txt");
                try
                {
                    // The space in this path must not split it, as the single line read back
                    // shows.
                    Assert.True(LocalPlayer.Run("/video/my clip.mp4"));
                    Assert.True(WaitForLines(played, 1));
                    Assert.Equal(new[] { "/video/my clip.mp4" }, File.ReadAllLines(played));

                    Process first = Assert.Single(Process.GetProcessesByName("XSLocalPlayer"));
                    Assert.True(LocalPlayer.Run("/video/b.mp4"));
                    Assert.True(first.WaitForExit(5000));
                    Assert.True(WaitForLines(played, 2));
                    Assert.Equal("/video/b.mp4", File.ReadAllLines(played)[1]);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("PATH", oldPath);
                    // Leftover players are killed so that a failed assertion cannot leave a
                    // process that breaks the Single check on the next run.
                    foreach (Process player in Process.GetProcessesByName("XSLocalPlayer"))
                    {
                        player.Kill();
                        player.WaitForExit(5000);
                    }
                }
            }
        }

        private static bool WaitForLines(string file, int count)
        {
            // Polls 50 times at 100 ms, about five seconds, since the player runs separately and
            // writes its file later.
            for (int i = 0; i < 50; i++)
            {
                if (File.Exists(file) && File.ReadAllLines(file).Length >= count)
                {
                    return true;
                }
                Thread.Sleep(100);
            }
            return false;
        }
    }
}
