using System;
using System.ComponentModel;
using System.Configuration;
using System.IO.Ports;
using System.Threading.Tasks;
using Firvena.Gateway.IO;
using NModbus;

namespace EnOceanTools.Communication
{
    /// <summary>
    /// Modbus RTU over a SerialPort; synchronizor serializes access so requests do not overlap on
    /// the line.
    /// </summary>
    public sealed class ModbusRTUCommunicator : Communicator, IModbusMaster
    {
        static readonly string[] lineSettings = { "PortName", "BaudRate", "DataBits", "Parity", "StopBits" };
        SerialPort port;
        IModbusSerialMaster modbusMaster;
        readonly object synchronizor;
        byte slaveAddress;

        public ModbusRTUCommunicator(ApplicationSettingsBase settings)
            : base(settings)
        {
            synchronizor = new object();
        }

        /// <summary>
        /// Opens the port named by the settings PortName, BaudRate, Parity, DataBits and StopBits.
        /// </summary>
        protected override void InitConnection()
        {
            lock (synchronizor)
            {
                // A second Connect, while one is open or opening, keeps that port.
                if (modbusMaster != null)
                {
                    return;
                }
                slaveAddress = (byte)SettingsProvider["SlaveAddress"];
                port = new SerialPort((string)SettingsProvider["PortName"], (int)SettingsProvider["BaudRate"],
                    (Parity)SettingsProvider["Parity"], (int)SettingsProvider["DataBits"], (StopBits)SettingsProvider["StopBits"])
                {
                    ReadTimeout = 500,
                    WriteTimeout = 500
                };
                port.Open();
                modbusMaster = new ModbusFactory().CreateRtuMaster(new SerialPortAdapter(port));
            }
        }

        protected override void FinalizeConnection()
        {
            lock (synchronizor)
            {
                modbusMaster?.Dispose();
                port?.Close();
                modbusMaster = null;
            }
        }

        /// <summary>
        /// While connected or connecting, a new slave address is taken and a changed line setting
        /// reopens the port.
        /// </summary>
        protected override void OnSettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!IsConnected && Status.ConnectionState != ConnectionStates.Connecting)
            {
                return;
            }
            if (e.PropertyName == "SlaveAddress")
            {
                lock (synchronizor)
                {
                    slaveAddress = (byte)SettingsProvider["SlaveAddress"];
                }
            }
            else if (Array.IndexOf(lineSettings, e.PropertyName) >= 0)
            {
                // Reconnects with the new values; a failure leaves Status at Error with its message.
                Disconnect();
                ConnectAsync().ContinueWith(t => t.Exception, TaskContinuationOptions.OnlyOnFaulted);
            }
        }

        public ushort[] ReadHoldingRegisters(ushort startAddress, ushort numberOfPoints)
        {
            return Request(master => master.ReadHoldingRegisters(slaveAddress, startAddress, numberOfPoints));
        }

        public void WriteMultipleRegisters(ushort startAddress, ushort[] data)
        {
            Request(master =>
            {
                master.WriteMultipleRegisters(slaveAddress, startAddress, data);
                return data;
            });
        }

        /// <summary>
        /// Sends one request and counts it: Tx when sent, then Rx for a good reply or Err.
        /// </summary>
        T Request<T>(Func<IModbusSerialMaster, T> request)
        {
            lock (synchronizor)
            {
                if (modbusMaster == null)
                {
                    throw new InvalidOperationException("接続されていません。");
                }
                Count(1, 0, 0);
                try
                {
                    T result = request(modbusMaster);
                    Count(0, 1, 0);
                    return result;
                }
                catch
                {
                    Count(0, 0, 1);
                    throw;
                }
            }
        }
    }
}
