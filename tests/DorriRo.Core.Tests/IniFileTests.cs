/*
 * Exercises IniFile against real files inside a TestFolder. It covers writing, overwriting and
 * reading back keys, and the read overload with a default, which writes that default only into a
 * file that did not exist before.
 */
using System.IO;
using DorriRo.Core.UtilityMethod;
using Xunit;

namespace DorriRo.Core.Tests
{
    [Collection("CurrentDirectory")]
    public class IniFileTests
    {
        [Fact]
        public void WrittenValue_ReadsBack()
        {
            using (TestFolder folder = new TestFolder())
            {
                IniFile ini = new IniFile(folder.Path + "\\Config.ini");
                ini.IniWriteValue("Server", "Port", "8080");
                ini.IniWriteValue("Server", "Port", "9090");
                ini.IniWriteValue("Client", "Name", "大厅 1");

                Assert.Equal("9090", ini.IniReadValue("Server", "Port"));
                Assert.Equal("大厅 1", ini.IniReadValue("Client", "Name"));
                // A missing key without a default reads as an empty string, not null.
                Assert.Equal("", ini.IniReadValue("Server", "Missing"));
            }
        }

        [Fact]
        public void ReadWithDefault_WritesDefaultOnlyIntoCreatedFile()
        {
            using (TestFolder folder = new TestFolder())
            {
                string created = Path.Combine(folder.Path, "New.ini");
                IniFile newIni = new IniFile(created);
                Assert.Equal("5", newIni.IniReadValue("Play", "Speed", "5"));
                Assert.Contains("Speed=5", File.ReadAllText(created));
                newIni.IniWriteValue("Play", "Speed", "2");
                // Once Speed holds a value, the read returns it and ignores the default.
                Assert.Equal("2", newIni.IniReadValue("Play", "Speed", "5"));

                string existing = Path.Combine(folder.Path, "Old.ini");
                File.WriteAllText(existing, "[Play]\nMode=1\n");
                IniFile ini = new IniFile(existing);
                Assert.Equal("5", ini.IniReadValue("Play", "Speed", "5"));
                Assert.Equal("1", ini.IniReadValue("Play", "Mode", "0"));
                // The existing file stays exactly the same, though Speed was missing and a default
                // was supplied.
                Assert.Equal("[Play]\nMode=1\n", File.ReadAllText(existing));
            }
        }
    }
}
