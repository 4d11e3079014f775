using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using EnOceanTools.Communication;

namespace EnOceanTools.Tests
{
    // A socat pty pair in a temp dir: StandIn (GatewayStandIn, slave address 1) on link A, Communicator
    // (ModbusRTUCommunicator, not yet connected) on link B through Settings. Use:
    // using var f = new StandInFixture(); await f.Communicator.ConnectAsync(); f.StandIn.Registers[..]. Dispose ends all.
    public sealed class StandInFixture : IDisposable
    {
        /// <summary>
        /// The pty links live in this folder, and Dispose removes it together with them.
        /// </summary>
        readonly string dir = Directory.CreateTempSubdirectory("standin").FullName;
        readonly Process socat;

        public StandInFixture()
        {
            string linkA = Path.Combine(dir, "A"), linkB = Path.Combine(dir, "B");
            // socat joins two pseudo-terminals in raw mode without echo, so bytes written at one
            // link reach the other unchanged. Standard error is redirected so its -d -d
            // diagnostics stay off the test output.
            socat = Process.Start(new ProcessStartInfo("socat", $"-d -d pty,raw,echo=0,link={linkA} pty,raw,echo=0,link={linkB}")
            {
                RedirectStandardError = true
            });
            // This waits up to 100 × 50 ms = 5 s for both links to appear. If they have not
            // appeared by then, construction goes on regardless.
            for (int i = 0; i < 100 && !(File.Exists(linkA) && File.Exists(linkB)); i++)
            {
                Thread.Sleep(50);
            }
            StandIn = new GatewayStandIn.GatewayStandIn(linkA, 1);
            Settings = new TestSettings { PortName = linkB };
            Communicator = new ModbusRTUCommunicator(Settings);
        }

        public TestSettings Settings { get; }
        public GatewayStandIn.GatewayStandIn StandIn { get; }
        public ModbusRTUCommunicator Communicator { get; }

        public void Dispose()
        {
            // Both ends are closed before socat is killed. The folder is deleted only after socat
            // has exited and no longer holds the links.
            Communicator.Disconnect();
            StandIn.Dispose();
            socat.Kill();
            socat.WaitForExit();
            Directory.Delete(dir, true);
        }
    }

    /// <summary>The communicator's settings, read by name.</summary>
    public sealed class TestSettings : ApplicationSettingsBase
    {
        [UserScopedSetting, DefaultSettingValue("")]
        public string PortName { get { return (string)this["PortName"]; } set { this["PortName"] = value; } }

        [UserScopedSetting, DefaultSettingValue("115200")]
        public int BaudRate { get { return (int)this["BaudRate"]; } set { this["BaudRate"] = value; } }

        [UserScopedSetting, DefaultSettingValue("8")]
        public int DataBits { get { return (int)this["DataBits"]; } set { this["DataBits"] = value; } }

        [UserScopedSetting, DefaultSettingValue("None")]
        public Parity Parity { get { return (Parity)this["Parity"]; } set { this["Parity"] = value; } }

        [UserScopedSetting, DefaultSettingValue("One")]
        public StopBits StopBits { get { return (StopBits)this["StopBits"]; } set { this["StopBits"] = value; } }

        [UserScopedSetting, DefaultSettingValue("1")]
        public byte SlaveAddress { get { return (byte)this["SlaveAddress"]; } set { this["SlaveAddress"] = value; } }
    }
}
