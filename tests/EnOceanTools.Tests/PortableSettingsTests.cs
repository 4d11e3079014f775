/*
 * This test checks that PortableSettings bound to a folder keeps a changed setting for a new
 * settings object on the same folder, while settings left unchanged keep their defaults.
 */
using System.IO;
using Xunit;

namespace EnOceanTools.Tests
{
    public class PortableSettingsTests
    {
        [Fact]
        public void KeepsChangedSettingForNextStart()
        {
            string dir = Directory.CreateTempSubdirectory("settings").FullName;
            var settings = new TestSettings();
            // The constructor is called only to attach the settings to the folder; the instance
            // itself is not kept.
            new PortableSettings(settings, dir);
            settings.BaudRate = 9600;
            settings.Save();

            var next = new TestSettings();
            new PortableSettings(next, dir);

            Assert.Equal(9600, next.BaudRate);
            Assert.Equal(8, next.DataBits);
            Directory.Delete(dir, true);
        }
    }
}
