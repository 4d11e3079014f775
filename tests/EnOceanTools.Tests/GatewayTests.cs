using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using EnOceanTools.Data;
using Firvena.Gateway;
using Firvena.Gateway.EnOcean.Modbus;
using Xunit;

namespace EnOceanTools.Tests
{
    public class GatewayTests
    {
        [Fact]
        public async Task RefreshReadsTheDeviceAndMarksTheDocumentChanged()
        {
            using var f = new StandInFixture();
            var r = f.StandIn.Registers;
            // Rx channels take 0x20 registers each, so channel 2 starts at 0x20. The 32-bit sender
            // ID is stored high word first: 0x0180 and 0x1234 give 0x01801234.
            r[0x20] = 0x0180; r[0x21] = 0x1234;                     // Rx channel 2: sender ID
            r[0x22] = 0xA5; r[0x23] = 0x02; r[0x24] = 0x05;         // EEP A5-02-05
            // A label packs two ASCII characters per register with the first character in the high
            // byte.
            r[0x25] = 'K' << 8 | 'i';                                // label "Ki"
            r[0x20 + 14] = 321;                                      // V1
            // Register 0x0C00 holds the telegram count, followed by that telegram's sender ID.
            r[0x0C00] = 1; r[0x0C01] = 0x0180; r[0x0C02] = 0x1234;  // one telegram from it
            var gateway = new GatewayFactory().CreateInterpretedEnOceanModbus(f.Communicator);
            var document = new GatewayDocument(gateway);
            var log = new List<TelegramLogItem>();
            gateway.TelegramLog = new Log(log);
            await f.Communicator.ConnectAsync();

            gateway.ReadConfiguration();
            gateway.Refresh();

            var channel = gateway.RxChannels[1];
            Assert.Equal((0x01801234u, (byte)0xA5, (byte)0x02, (byte)0x05, "Ki"), (channel.SenderId, channel.Rorg, channel.Func, channel.Type, channel.Label));
            Assert.Equal("321", channel.Values[0].ToString());
            Assert.Equal(0x01801234u, Assert.Single(log).SenderId);
            // The document tracks changes made to the gateway it wraps, so values read from the
            // device count as edits.
            Assert.True(document.HasChanges);
        }

        [Fact]
        public async Task UploadWritesTheConfigurationIntoTheDevice()
        {
            using var f = new StandInFixture();
            // The template comes from a fresh document's content, and only three fields differ
            // from its defaults.
            var template = new GatewayDocument().Content;
            template.RxChannels[0].SenderId = 0x0500ABCD;
            template.RxChannels[0].Label = "Window";
            template.TxChannels[2].DestinationId = 0xFFFFFFFF;
            var live = new GatewayFactory().CreateInterpretedEnOceanModbus(f.Communicator);
            var progress = new List<int>();
            await f.Communicator.ConnectAsync();

            live.Upload(template.Configuration, new SyncProgress(progress), CancellationToken.None);

            // Rx channel 1's sender ID lands in registers 0 and 1, high word first.
            Assert.Equal(new ushort[] { 0x0500, 0xABCD }, f.StandIn.Registers[0..2]);
            // Tx channels start at 0x0400 with 0x20 registers each; the destination ID sits at
            // offset 2 of channel 3's block, and this is its high word.
            Assert.Equal(0xFFFF, f.StandIn.Registers[0x0400 + 2 * 0x20 + 2]);
            Assert.Equal(100, progress[^1]);
            Assert.Equal("Window", live.RxChannels[0].Label);
            Assert.Equal(0xFFFFFFFFu, live.TxChannels[2].DestinationId);
        }

        sealed class Log : ITelegramLog<TelegramLogItem>
        {
            readonly List<TelegramLogItem> items;
            public Log(List<TelegramLogItem> items) { this.items = items; }
            public void Add(TelegramLogItem item) { items.Add(item); }
        }

        /// <summary>
        /// Progress&lt;T&gt; would post each report through a synchronization context or the thread
        /// pool, so values might arrive after the assertions. This class records them on the
        /// calling thread instead.
        /// </summary>
        sealed class SyncProgress : IProgress<int>
        {
            readonly List<int> values;
            public SyncProgress(List<int> values) { this.values = values; }
            public void Report(int value) { values.Add(value); }
        }
    }
}
