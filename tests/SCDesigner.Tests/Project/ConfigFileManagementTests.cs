using System;
using System.Configuration;
using System.IO;
using SharedLibrary.Helper;
using Xunit;

namespace SCDesigner.Tests.Project
{
    public sealed class TestSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the one shared instance, so the test reads and writes through the
        /// same settings object the program uses.
        /// </summary>
        public static TestSettings Default { get; } = (TestSettings)Synchronized(new TestSettings());

        [UserScopedSetting, DefaultSettingValue("")]
        public string Language { get { return (string)this["Language"]; } set { this["Language"] = value; } }
    }

    public class ConfigFileManagementTests
    {
        [Fact]
        public void BrokenSettingsFileIsRestoredFromItsBackup()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string config = ConfigFileManagement.GetConfigFilePath(dir);
            string backup = config + ".backup";
            try
            {
                // A good save, and its backup as the program makes it after a good load.
                TestSettings.Default.Language = "ru";
                TestSettings.Default.Save();
                ConfigFileManagement.SaveBackupSettings(config);
                // This copy is taken before the "de" save, so the backup still holds "ru".
                File.Copy(config, backup, true);

                TestSettings.Default.Language = "de";
                TestSettings.Default.Save();
                // The file is cut off mid-tag so that it can no longer be parsed.
                File.WriteAllText(config, "<configuration><userSettings><SCDesig");

                Assert.ThrowsAny<Exception>(() => ConfigFileManagement.LoadBackupSettings(config));
                TestSettings.Default.Reload();
                Assert.Equal("de", TestSettings.Default.Language);

                // Putting the backup copy back in place should bring back the older "ru" value.
                File.Copy(backup, config, true);
                ConfigFileManagement.LoadBackupSettings(config);
                TestSettings.Default.Reload();
                Assert.Equal("ru", TestSettings.Default.Language);
            }
            finally
            {
                // Runs even when an assertion fails, so no temp folder is left behind.
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }
    }
}
