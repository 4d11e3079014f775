// Stand-in for the gateway device: a Modbus RTU slave on a serial port that keeps an array of
// holding registers and answers reads (0x03) and writes (0x10) from it. Frames for other
// slave addresses get no answer. The register map is written at the top of
// stubs/Firvena.Gateway/InterpretedEnOceanModbusGateway.cs.
// By hand: socat -d -d pty,raw,echo=0 pty,raw,echo=0, then
//   dotnet run --project stubs/GatewayStandIn -- /dev/pts/N [slave address] [baud rate]
using System;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using NModbus.Utility;

namespace GatewayStandIn
{
    public sealed class GatewayStandIn : IDisposable
    {
        readonly SerialPort port;
        readonly byte slaveAddress;
        readonly Thread thread;
        volatile bool stopped;

        public GatewayStandIn(string portName, byte slaveAddress, int baudRate = 115200)
        {
            this.slaveAddress = slaveAddress;
            port = new SerialPort(portName, baudRate, Parity.None, 8, StopBits.One) { ReadTimeout = 200 };
            port.Open();
            thread = new Thread(Serve) { IsBackground = true, Name = "GatewayStandIn" };
            thread.Start();
        }

        /// <summary>The gateway's holding registers, 0x0000 to 0x0FFF.</summary>
        public ushort[] Registers { get; } = new ushort[0x1000];

        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: GatewayStandIn <port> [slave address, 1] [baud rate, 115200]");
                return;
            }
            using (new GatewayStandIn(args[0], args.Length > 1 ? byte.Parse(args[1]) : (byte)1, args.Length > 2 ? int.Parse(args[2]) : 115200))
            {
                Console.WriteLine("Serving on " + args[0] + "; Enter ends.");
                Console.ReadLine();
            }
        }

        void Serve()
        {
            while (!stopped)
            {
                try
                {
                    byte[] head = ReadBytes(2);
                    // Any function but 0x03 and 0x10 is discarded with no answer, where a Modbus
                    // slave would answer exception code 1.
                    byte[] rest = head[1] switch
                    {
                        0x03 => ReadBytes(6),
                        0x10 => ReadBytes(5) is var h ? h.Concat(ReadBytes(h[4] + 2)).ToArray() : null,
                        _ => null
                    };
                    if (rest == null)
                    {
                        port.DiscardInBuffer();
                        continue;
                    }
                    byte[] frame = head.Concat(rest).ToArray();
                    // A broadcast write to address 0 is dropped here, where a Modbus slave carries
                    // it out without replying.
                    if (!ModbusUtility.CalculateCrc(frame[..^2]).SequenceEqual(frame[^2..]) || frame[0] != slaveAddress)
                    {
                        continue;
                    }
                    Reply(Answer(frame));
                }
                catch (TimeoutException)
                {
                }
                catch (Exception) when (stopped)
                {
                }
            }
        }

        byte[] Answer(byte[] frame)
        {
            int address = frame[2] << 8 | frame[3], count = frame[4] << 8 | frame[5];
            byte function = frame[1];
            // A Modbus slave also answers exception code 3 to over-long reads or writes and to a
            // write whose byte count disagrees with its register count; here only the range is
            // checked.
            if (count < 1 || address + count > Registers.Length)
            {
                return new byte[] { slaveAddress, (byte)(function | 0x80), 2 };
            }
            lock (Registers)
            {
                switch (function)
                {
                    case 0x03:
                        return new byte[] { slaveAddress, function, (byte)(count * 2) }
                            .Concat(Registers.Skip(address).Take(count).SelectMany(r => new[] { (byte)(r >> 8), (byte)r })).ToArray();
                    default:
                        for (int i = 0; i < count; i++)
                        {
                            Registers[address + i] = (ushort)(frame[7 + 2 * i] << 8 | frame[8 + 2 * i]);
                        }
                        return frame[..6];
                }
            }
        }

        void Reply(byte[] pdu)
        {
            byte[] reply = pdu.Concat(ModbusUtility.CalculateCrc(pdu)).ToArray();
            port.Write(reply, 0, reply.Length);
        }

        byte[] ReadBytes(int count)
        {
            var buffer = new byte[count];
            for (int done = 0; done < count;)
            {
                done += port.Read(buffer, done, count - done);
            }
            return buffer;
        }

        public void Dispose()
        {
            stopped = true;
            port.Close();
            thread.Join(1000);
        }
    }
}
