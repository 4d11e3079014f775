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
    }
}
