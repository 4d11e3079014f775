using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using EnOceanTools.Communication;
using Xunit;

namespace EnOceanTools.Tests
{
    public class CommunicatorTests
    {
        [Fact]
        public async Task ConnectsReadsAndDisconnects()
        {
            using var f = new StandInFixture();
            var c = f.Communicator;
            var states = new List<ConnectionStates>();
            var changed = new List<string>();
            bool disconnected = false;
            // The handler reads c.Status when each event fires, so the list records every
            // transition in the order it was raised.
            c.StatusChanged += (s, e) => states.Add(c.Status.ConnectionState);
            c.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            c.OnDisconnected += (s, e) => disconnected = true;
            // This gives the register a known value that the read below must return.
            f.StandIn.Registers[0x10] = 4711;

            await c.ConnectAsync();
            Assert.True(c.IsConnected);
            Assert.Equal(new ushort[] { 4711 }, c.ReadHoldingRegisters(0x10, 1));
            // One request was sent, one reply was received, and no error was counted.
            Assert.Equal((1, 1, 0), (c.Counters.Tx, c.Counters.Rx, c.Counters.Err));
            c.Disconnect();

            Assert.False(c.IsConnected);
            Assert.True(disconnected);
            Assert.Equal(new[] { ConnectionStates.Connecting, ConnectionStates.Connected, ConnectionStates.Disconnecting, ConnectionStates.Disconnected }, states);
            Assert.Contains("IsConnected", changed);
            Assert.Contains("Counters", changed);
        }

        [Fact]
        public async Task MissingPortGivesError()
        {
            // There is no fixture here, and the path under the temp folder does not exist, so
            // opening the port fails.
            var c = new ModbusRTUCommunicator(new TestSettings { PortName = Path.Combine(Path.GetTempPath(), "no-such-port") });

            await Assert.ThrowsAnyAsync<Exception>(c.ConnectAsync);

            Assert.Equal(ConnectionStates.Error, c.Status.ConnectionState);
            Assert.False(string.IsNullOrEmpty(c.Status.ErrorMessage));
            Assert.False(c.IsConnected);
        }

        [Fact]
        public async Task UnansweredRequestCountsErrorThenNewSlaveAddressIsTaken()
        {
            using var f = new StandInFixture();
            f.Settings.SlaveAddress = 2;
            await f.Communicator.ConnectAsync();

            Assert.Throws<TimeoutException>(() => f.Communicator.WriteMultipleRegisters(0x20, new ushort[] { 7 }));
            Assert.Equal(1, f.Communicator.Counters.Err);

            // This switches back without reconnecting, so the next request must use the changed
            // setting. Counters then read two sent, one answered and one error.
            f.Settings.SlaveAddress = 1;
            f.Communicator.WriteMultipleRegisters(0x20, new ushort[] { 7 });
            Assert.Equal(7, f.StandIn.Registers[0x20]);
            Assert.Equal((2, 1, 1), (f.Communicator.Counters.Tx, f.Communicator.Counters.Rx, f.Communicator.Counters.Err));
        }
    }
}
