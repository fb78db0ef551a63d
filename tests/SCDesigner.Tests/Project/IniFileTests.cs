using System.IO;
using SharedLibrary.Helper;
using Xunit;

namespace SCDesigner.Tests.Project
{
    public class IniFileTests
    {
        [Fact]
        public void ReadsTheKeyOfTheNamedSectionOnly()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "[Other]\r\nVersion=9.9\r\n; comment\r\n[Global]\r\nversion = 2.1.4 \r\nSize=1048576\r\n");
            try
            {
                Assert.Equal("2.1.4", IniFile.ReadValue(path, "Global", "Version"));
                Assert.Equal("1048576", IniFile.ReadValue(path, "global", "Size"));
                Assert.Equal("", IniFile.ReadValue(path, "Global", "LocationDE"));
                Assert.Equal("", IniFile.ReadValue(path + ".missing", "Global", "Version"));
            }
            finally { File.Delete(path); }
        }
    }
}
