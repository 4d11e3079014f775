// Stand-in for the gateway vendor's library: the interpreted EnOcean-to-Modbus gateway, reading
// and writing a plain register map through IModbusMaster. Values are shown as the gateway holds
// them; nothing is decoded by EEP.
//
// Register map (holding registers; IDs are two registers, high word first; a label is 16 ASCII
// characters, two a register, high byte first, padded with NUL):
//   Rx channel n (0..15) at 0x0000 + n * 0x20
//     +0 sender ID (2)  +2 RORG  +3 FUNC  +4 TYPE  +5 label (8)       configuration, 13 registers
//     +13 manufacturer  +14 V1..V6 (6)  +20 signal level (0..5)  +21 counter
//     +22 elapsed seconds  +23 status
//   Tx channel n (0..7) at 0x0400 + n * 0x20
//     +0 own ID (2)
//     +2 destination ID (2)  +4 RORG  +5 FUNC  +6 TYPE  +7 response option
//     +8 label (8)                                                   configuration, 14 registers
//     +16 V1..V7 (7)  +23 learn button (0 or 1)
//   Settings at 0x0800
//     +0 SW version  +1 HW version  +2 transceiver  +3 RS485  +4 RS232  +5 USB
//     +6 repeater  +7 learn mode  +8 CRC switch  +9 command                writable
//     +10 command result  +11 new device ID (2)  +13 RORG  +14 FUNC  +15 TYPE (ID 0: none)
//   Telegram log at 0x0C00
//     +0 telegrams received so far (wraps at 65536)
//     +1 ring of 8 entries, 6 registers each, telegram k at +1 + (k % 8) * 6:
//        sender ID (2), RORG, data (2), signal level
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Firvena.Gateway.EnOcean;
using Firvena.Gateway.EnOcean.Modbus;
using Firvena.Gateway.EnOcean.Modbus.EnOcModbus;
using Firvena.Gateway.IO;

namespace Firvena.Gateway
{
    internal sealed class InterpretedEnOceanModbusGateway : IInterpretedEnOceanModbusGateway
    {
        internal const int RxChannelCount = 16, TxChannelCount = 8, LogEntries = 8;
        internal const ushort RxBase = 0x0000, TxBase = 0x0400, SettingsBase = 0x0800, LogBase = 0x0C00, ChannelSize = 0x20;
        const int MaxRead = 120;

        readonly IModbusMaster master;
        readonly object sync = new object();
        readonly RxChannel[] rxChannels = new RxChannel[RxChannelCount];
        readonly TxChannel[] txChannels = new TxChannel[TxChannelCount];
        ushort[] lastLive;
        int lastTelegramCount = -1;

        public InterpretedEnOceanModbusGateway(IModbusMaster master)
        {
            this.master = master;
            for (int i = 0; i < RxChannelCount; i++)
            {
                rxChannels[i] = new RxChannel { Number = i + 1, Values = Enumerable.Range(0, 6).Select(_ => new Value(0)).ToArray() };
            }
            for (int i = 0; i < TxChannelCount; i++)
            {
                txChannels[i] = new TxChannel { Number = i + 1, Values = Enumerable.Range(0, 7).Select(_ => new Value(0)).ToArray() };
            }
        }

        public event EventHandler<DataRefreshedEventArgs> DataRefreshed;
        public IReadOnlyList<RxChannel> RxChannels { get { return rxChannels; } }
        public IReadOnlyList<TxChannel> TxChannels { get { return txChannels; } }
        public GatewaySettings Settings { get; } = new GatewaySettings();
        public ITelegramLog<TelegramLogItem> TelegramLog { get; set; }

        public GatewayConfiguration Configuration
        {
            get
            {
                var configuration = new GatewayConfiguration();
                foreach (var c in rxChannels)
                {
                    configuration.RxChannels.Add(new ChannelConfiguration { Number = c.Number, Label = c.Label, Id = c.SenderId, Rorg = c.Rorg, Func = c.Func, Type = c.Type });
                }
                foreach (var c in txChannels)
                {
                    configuration.TxChannels.Add(new ChannelConfiguration { Number = c.Number, Label = c.Label, Id = c.DestinationId, Rorg = c.Rorg, Func = c.Func, Type = c.Type, ResponseOption = c.ResponseOption });
                }
                return configuration;
            }
            set
            {
                lock (sync)
                {
                    foreach (var c in rxChannels)
                    {
                        c.Clear();
                    }
                    foreach (var c in txChannels)
                    {
                        c.Clear();
                    }
                    foreach (var cc in value.RxChannels.Where(cc => cc.Number >= 1 && cc.Number <= RxChannelCount))
                    {
                        Apply(rxChannels[cc.Number - 1], cc, cc.Id, 0, cc.ResponseOption);
                    }
                    foreach (var cc in value.TxChannels.Where(cc => cc.Number >= 1 && cc.Number <= TxChannelCount))
                    {
                        Apply(txChannels[cc.Number - 1], cc, 0, cc.Id, cc.ResponseOption);
                    }
                }
                OnDataRefreshed(DataRefreshedType.Loaded);
            }
        }

        public void CommitChanges()
        {
            OnDataRefreshed(DataRefreshedType.NewDataRecieved);
        }

        public void ReadConfiguration()
        {
            bool changed = false;
            lock (sync)
            {
                ushort[] rx = Read(RxBase, RxChannelCount * ChannelSize), tx = Read(TxBase, TxChannelCount * ChannelSize);
                for (int i = 0; i < RxChannelCount; i++)
                {
                    int o = i * ChannelSize;
                    var cc = new ChannelConfiguration { Label = ToLabel(rx, o + 5), Rorg = (byte)rx[o + 2], Func = (byte)rx[o + 3], Type = (byte)rx[o + 4] };
                    changed |= Apply(rxChannels[i], cc, ToId(rx, o), 0, ResponseOption.None);
                }
                for (int i = 0; i < TxChannelCount; i++)
                {
                    int o = i * ChannelSize;
                    txChannels[i].Id = ToId(tx, o);
                    var cc = new ChannelConfiguration { Label = ToLabel(tx, o + 8), Rorg = (byte)tx[o + 4], Func = (byte)tx[o + 5], Type = (byte)tx[o + 6] };
                    changed |= Apply(txChannels[i], cc, 0, ToId(tx, o + 2), (ResponseOption)tx[o + 7]);
                }
            }
            if (changed)
            {
                OnDataRefreshed(DataRefreshedType.NewDataRecieved);
            }
        }

        public void Refresh()
        {
            bool changed;
            lock (sync)
            {
                ushort[] live = Read(RxBase, RxChannelCount * ChannelSize).Concat(Read(TxBase, TxChannelCount * ChannelSize)).Concat(Read(SettingsBase, 16)).ToArray();
                changed = lastLive == null || !live.SequenceEqual(lastLive);
                lastLive = live;
                for (int i = 0; i < RxChannelCount; i++)
                {
                    var c = rxChannels[i];
                    int o = i * ChannelSize;
                    c.Manufacturer = live[o + 13];
                    c.Values = Enumerable.Range(o + 14, 6).Select(k => new Value(live[k])).ToArray();
                    c.Signal = live[o + 20];
                    c.Counter = live[o + 21];
                    c.Elapsed = live[o + 22];
                    c.Status = live[o + 23];
                }
                for (int i = 0; i < TxChannelCount; i++)
                {
                    var c = txChannels[i];
                    int o = RxChannelCount * ChannelSize + i * ChannelSize;
                    c.Id = ToId(live, o);
                    c.Values = Enumerable.Range(o + 16, 7).Select(k => new Value(live[k])).ToArray();
                    c.LearnButton = live[o + 23] != 0;
                }
                int s = (RxChannelCount + TxChannelCount) * ChannelSize;
                var g = Settings;
                g.SwVersion = live[s]; g.HwVersion = live[s + 1]; g.Transceiver = live[s + 2];
                g.Rs485 = live[s + 3] != 0; g.Rs232 = live[s + 4] != 0; g.Usb = live[s + 5] != 0;
                g.Repeater = live[s + 6]; g.LearnMode = live[s + 7] != 0; g.CrcSwitch = live[s + 8] != 0;
                g.Command = live[s + 9]; g.CommandResult = live[s + 10];
                uint newId = ToId(live, s + 11);
                g.NewDevice = newId == 0 ? null : new NewDevice { Id = newId, Rorg = (byte)live[s + 13], Func = (byte)live[s + 14], Type = (byte)live[s + 15] };
                ReadTelegrams();
            }
            if (changed)
            {
                OnDataRefreshed(DataRefreshedType.NewDataRecieved);
            }
        }

        public void Upload(GatewayConfiguration configuration, IProgress<int> progress, CancellationToken cancellationToken)
        {
            var rx = configuration.RxChannels.Where(c => c.Number >= 1 && c.Number <= RxChannelCount).ToList();
            var tx = configuration.TxChannels.Where(c => c.Number >= 1 && c.Number <= TxChannelCount).ToList();
            int total = rx.Count + tx.Count, done = 0;
            foreach (var c in rx)
            {
                cancellationToken.ThrowIfCancellationRequested();
                var data = FromId(c.Id).Concat(new ushort[] { c.Rorg, c.Func, c.Type }).Concat(FromLabel(c.Label)).ToArray();
                Write((ushort)(RxBase + (c.Number - 1) * ChannelSize), data);
                progress?.Report(++done * 100 / total);
            }
            foreach (var c in tx)
            {
                cancellationToken.ThrowIfCancellationRequested();
                var data = FromId(c.Id).Concat(new ushort[] { c.Rorg, c.Func, c.Type, (ushort)c.ResponseOption }).Concat(FromLabel(c.Label)).ToArray();
                Write((ushort)(TxBase + (c.Number - 1) * ChannelSize + 2), data);
                progress?.Report(++done * 100 / total);
            }
            ReadConfiguration();
        }

        public void WriteSettings(ushort repeater, bool learnMode, bool crcSwitch, ushort command)
        {
            Write(SettingsBase + 6, new ushort[] { repeater, (ushort)(learnMode ? 1 : 0), (ushort)(crcSwitch ? 1 : 0), command });
        }

        void ReadTelegrams()
        {
            ushort[] log = Read(LogBase, 1 + LogEntries * 6);
            int count = log[0];
            int fresh = lastTelegramCount < 0 ? Math.Min(count, LogEntries) : Math.Min((int)(ushort)(count - lastTelegramCount), LogEntries);
            lastTelegramCount = count;
            for (int k = count - fresh; k < count; k++)
            {
                int o = 1 + (((k % LogEntries) + LogEntries) % LogEntries) * 6;
                TelegramLog?.Add(new TelegramLogItem { Received = DateTime.Now, SenderId = ToId(log, o), Rorg = (byte)log[o + 2], Data = ToId(log, o + 3), Signal = log[o + 5] });
            }
        }

        static bool Apply(Channel channel, ChannelConfiguration cc, uint senderId, uint destinationId, ResponseOption responseOption)
        {
            bool changed = channel.Label != (cc.Label ?? "") || channel.Rorg != cc.Rorg || channel.Func != cc.Func || channel.Type != cc.Type;
            channel.Label = cc.Label ?? "";
            channel.Rorg = cc.Rorg;
            channel.Func = cc.Func;
            channel.Type = cc.Type;
            if (channel is RxChannel rx)
            {
                changed |= rx.SenderId != senderId;
                rx.SenderId = senderId;
            }
            else if (channel is TxChannel tx)
            {
                changed |= tx.DestinationId != destinationId || tx.ResponseOption != responseOption;
                tx.DestinationId = destinationId;
                tx.ResponseOption = responseOption;
            }
            return changed;
        }

        ushort[] Read(ushort start, int count)
        {
            var result = new List<ushort>(count);
            for (int done = 0; done < count; done += MaxRead)
            {
                result.AddRange(Master.ReadHoldingRegisters((ushort)(start + done), (ushort)Math.Min(MaxRead, count - done)));
            }
            return result.ToArray();
        }

        void Write(ushort start, ushort[] data)
        {
            Master.WriteMultipleRegisters(start, data);
        }

        IModbusMaster Master
        {
            get { return master ?? throw new InvalidOperationException("The gateway has no connection."); }
        }

        void OnDataRefreshed(DataRefreshedType type)
        {
            DataRefreshed?.Invoke(this, new DataRefreshedEventArgs(type));
        }

        static uint ToId(ushort[] regs, int offset) { return (uint)regs[offset] << 16 | regs[offset + 1]; }
        static ushort[] FromId(uint id) { return new[] { (ushort)(id >> 16), (ushort)id }; }

        static string ToLabel(ushort[] regs, int offset)
        {
            var bytes = regs.Skip(offset).Take(8).SelectMany(r => new[] { (byte)(r >> 8), (byte)r }).TakeWhile(b => b != 0).ToArray();
            return Encoding.ASCII.GetString(bytes);
        }

        static ushort[] FromLabel(string label)
        {
            var bytes = new byte[16];
            Encoding.ASCII.GetBytes(label ?? "", 0, Math.Min((label ?? "").Length, 16), bytes, 0);
            return Enumerable.Range(0, 8).Select(i => (ushort)(bytes[2 * i] << 8 | bytes[2 * i + 1])).ToArray();
        }
    }
}
