// Stand-in for the gateway vendor's library, which cannot be had here: only the types and
// members that EnOceanTools calls, in the namespaces its usings name. The register map and the
// gateway logic are in InterpretedEnOceanModbusGateway.cs.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Serialization;
using Firvena.Gateway.EnOcean;
using Firvena.Gateway.EnOcean.Modbus;
using Firvena.Gateway.EnOcean.Modbus.EnOcModbus;

namespace Firvena.Gateway.IO
{
    /// <summary>The Modbus link a gateway reads and writes through; the slave address is the master's.</summary>
    public interface IModbusMaster
    {
        ushort[] ReadHoldingRegisters(ushort startAddress, ushort numberOfPoints);
        void WriteMultipleRegisters(ushort startAddress, ushort[] data);
    }
}

namespace Firvena.Gateway
{
    public enum DataRefreshedType
    {
        /// <summary>Data read from the device or edited differ from what was held.</summary>
        NewDataRecieved,
        /// <summary>A configuration was loaded into the gateway object.</summary>
        Loaded
    }

    public class DataRefreshedEventArgs : EventArgs
    {
        public DataRefreshedEventArgs(DataRefreshedType eventType) { EventType = eventType; }
        public DataRefreshedType EventType { get; }
    }

    public interface IGateway
    {
        event EventHandler<DataRefreshedEventArgs> DataRefreshed;
        /// <summary>Reads the live data (values, signal, settings, telegrams) from the device.</summary>
        void Refresh();
    }

    public interface IInterpretedEnOceanModbusGateway : IGateway
    {
        IReadOnlyList<RxChannel> RxChannels { get; }
        IReadOnlyList<TxChannel> TxChannels { get; }
        GatewaySettings Settings { get; }
        ITelegramLog<TelegramLogItem> TelegramLog { get; set; }
        /// <summary>A copy of the channels' configuration; setting it loads one.</summary>
        GatewayConfiguration Configuration { get; set; }
        /// <summary>Reads the channels' configuration (IDs, EEPs, labels) from the device.</summary>
        void ReadConfiguration();
        /// <summary>Writes a configuration into the device's registers, channel by channel.</summary>
        void Upload(GatewayConfiguration configuration, IProgress<int> progress, CancellationToken cancellationToken);
        void WriteSettings(ushort repeater, bool learnMode, bool crcSwitch, ushort command);
        /// <summary>Reports edits made on the channels to the listeners of DataRefreshed.</summary>
        void CommitChanges();
    }

    public class GatewayFactory
    {
        /// <summary>A gateway on the given link; with no link it only holds a configuration.</summary>
        public IInterpretedEnOceanModbusGateway CreateInterpretedEnOceanModbus(IO.IModbusMaster master)
        {
            return new InterpretedEnOceanModbusGateway(master);
        }
    }

    /// <summary>What files carry and upload writes: each channel's configuration.</summary>
    [Serializable]
    public class GatewayConfiguration
    {
        public List<ChannelConfiguration> RxChannels { get; set; } = new List<ChannelConfiguration>();
        public List<ChannelConfiguration> TxChannels { get; set; } = new List<ChannelConfiguration>();
    }

    /// <summary>Id is the sender ID of an Rx channel and the destination ID of a Tx channel.</summary>
    [Serializable]
    public class ChannelConfiguration
    {
        [XmlAttribute] public int Number { get; set; }
        [XmlAttribute] public string Label { get; set; }
        [XmlAttribute] public uint Id { get; set; }
        [XmlAttribute] public byte Rorg { get; set; }
        [XmlAttribute] public byte Func { get; set; }
        [XmlAttribute] public byte Type { get; set; }
        [XmlAttribute] public ResponseOption ResponseOption { get; set; }
    }
}

namespace Firvena.Gateway.EnOcean
{
    public class GatewaySettings
    {
        public ushort SwVersion { get; internal set; }
        public ushort HwVersion { get; internal set; }
        public ushort Transceiver { get; internal set; }
        public bool Rs485 { get; internal set; }
        public bool Rs232 { get; internal set; }
        public bool Usb { get; internal set; }
        public ushort Repeater { get; internal set; }
        public bool LearnMode { get; internal set; }
        public bool CrcSwitch { get; internal set; }
        public ushort Command { get; internal set; }
        public ushort CommandResult { get; internal set; }
        /// <summary>The device the gateway reports in learn mode; null when none.</summary>
        public NewDevice NewDevice { get; internal set; }
    }

    public class NewDevice
    {
        public uint Id { get; internal set; }
        public byte Rorg { get; internal set; }
        public byte Func { get; internal set; }
        public byte Type { get; internal set; }
    }
}

namespace Firvena.Gateway.EnOcean.Modbus
{
    public interface ITelegramLog<T>
    {
        void Add(T item);
    }

    public class TelegramLogItem
    {
        public DateTime Received { get; internal set; }
        public uint SenderId { get; internal set; }
        public byte Rorg { get; internal set; }
        public uint Data { get; internal set; }
        public int Signal { get; internal set; }
    }
}

namespace Firvena.Gateway.EnOcean.Modbus.EnOcModbus
{
    public enum ResponseOption
    {
        None = 0,
        Acknowledge = 1,
        Status = 2
    }

    /// <summary>A value as the gateway holds it in its register.</summary>
    public class Value
    {
        public Value(ushort raw) { Raw = raw; }
        public ushort Raw { get; }
        public override string ToString() { return Raw.ToString(); }
    }

    /// <summary>Configuration and live data shared by Rx and Tx channels.</summary>
    public abstract class Channel
    {
        public int Number { get; internal set; }
        public string Label { get; set; } = "";
        public byte Rorg { get; set; }
        public byte Func { get; set; }
        public byte Type { get; set; }
        public Value[] Values { get; internal set; }
        public abstract bool IsEmpty { get; }
        /// <summary>Empties the channel's configuration; CommitChanges reports it.</summary>
        public virtual void Clear()
        {
            Label = "";
            Rorg = Func = Type = 0;
        }
    }

    public class RxChannel : Channel
    {
        public uint SenderId { get; set; }
        public ushort Manufacturer { get; internal set; }
        public int Signal { get; internal set; }
        public ushort Counter { get; internal set; }
        public ushort Elapsed { get; internal set; }
        public ushort Status { get; internal set; }
        public override bool IsEmpty { get { return SenderId == 0; } }
        public override void Clear() { base.Clear(); SenderId = 0; }
    }

    public class TxChannel : Channel
    {
        public uint Id { get; internal set; }
        public uint DestinationId { get; set; }
        public ResponseOption ResponseOption { get; set; }
        public bool LearnButton { get; internal set; }
        public override bool IsEmpty { get { return DestinationId == 0; } }
        public override void Clear() { base.Clear(); DestinationId = 0; ResponseOption = ResponseOption.None; }
    }
}
