using System.IO.Ports;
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
        readonly SerialPort port;
        readonly IModbusSerialMaster modbusMaster;
        readonly object synchronizor;
        byte slaveAddress;
    
		protected override void InitConnection() { }
		protected override void FinalizeConnection() { }
		protected override void OnSettingsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) { }
		public ushort[] ReadHoldingRegisters(ushort startAddress, ushort numberOfPoints) { return null; }
		public void WriteMultipleRegisters(ushort startAddress, ushort[] data) { }
}
}
