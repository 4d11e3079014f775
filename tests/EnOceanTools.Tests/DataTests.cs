/*
 * These tests cover three things: saving and loading a gateway configuration file through
 * FileManager, how loading fails on bad input, and lookups in the default EEP database.
 */
using System.IO;
using System.Linq;
using EnOceanTools.Data;
using EnOceanTools.Resources;
using Firvena.Gateway;
using Xunit;

namespace EnOceanTools.Tests
{
    public class DataTests
    {
        /// <summary>
        /// This flattens all Rx then Tx channels into one comparable string. Id is printed as eight
        /// hex digits and the EEP parts in decimal, so A5-02-05 appears as "165-2-5".
        /// </summary>
        static string Text(object configuration)
        {
            var c = (GatewayConfiguration)configuration;
            return string.Join(";", c.RxChannels.Concat(c.TxChannels).Select(x => $"{x.Number} {x.Label} {x.Id:X8} {x.Rorg}-{x.Func}-{x.Type} {x.ResponseOption}"));
        }

        [Fact]
        public void ConfigurationFileRoundTrip()
        {
            // A gateway made without a communicator serves here only as a holder of configuration
            // data.
            var gateway = new GatewayFactory().CreateInterpretedEnOceanModbus(null);
            var rx = gateway.RxChannels[0];
            rx.Label = "Room";
            rx.SenderId = 0x01A2B3C4;
            rx.Rorg = 0xA5; rx.Func = 0x02; rx.Type = 0x05;
            gateway.TxChannels[1].Label = "Lamp";
            gateway.TxChannels[1].DestinationId = 0xFFFFFFFF;
            var saved = new GatewayConfigurationFile(gateway.Configuration);
            var manager = new FileManager<GatewayConfigurationFile>();
            var path = Path.GetTempFileName();

            manager.Save(path, saved);
            var loaded = manager.Load(path);

            Assert.Equal(path, loaded.FileName);
            Assert.Contains("exportDate=", File.ReadAllText(path));
            Assert.Equal((saved.AppName, saved.AppVersion, saved.ExportDate), (loaded.Data.AppName, loaded.Data.AppVersion, loaded.Data.ExportDate));
            // The first Rx channel is listed as number 1, and its Id shows the SenderId that was
            // set.
            Assert.Contains("1 Room 01A2B3C4 165-2-5", Text(loaded.Data.ConfigurationData));
            Assert.Equal(Text(saved.ConfigurationData), Text(loaded.Data.ConfigurationData));
            File.Delete(path);
        }

        [Fact]
        public void UnreadableFileThrows()
        {
            var manager = new FileManager<GatewayConfigurationFile>();
            var path = Path.GetTempFileName();
            File.WriteAllText(path, "not a configuration");

            // Text that is not a configuration gives InvalidDataException, while a missing file
            // gives some IOException subtype.
            Assert.Throws<InvalidDataException>(() => manager.Load(path));
            Assert.ThrowsAny<IOException>(() => manager.Load(path + ".missing"));
            File.Delete(path);
        }

        [Fact]
        public void EepNarrowsByRorgAndFunc()
        {
            var eeps = EepDatabase.Default;
            var funcs = eeps.GetFuncs(0xA5).Select(i => i.Number).ToList();

            Assert.Contains((byte)0x02, funcs);
            Assert.Contains((byte)0x04, funcs);
            Assert.DoesNotContain((byte)0x00, funcs);
            // Under A5-02 the default database lists exactly types 01 and 05, in that order.
            Assert.Equal(new byte[] { 0x01, 0x05 }, eeps.GetTypes(0xA5, 0x02).Select(i => i.Number));
            Assert.Equal("Temperature Sensor Range 0 °C to +40 °C", eeps.GetTitle(0xA5, 0x02, 0x05));
            // ToEep writes each byte as two upper-case hex digits joined by hyphens.
            Assert.Equal("A5-02-05", EepDatabase.ToEep(0xA5, 0x02, 0x05));
        }
    }
}
