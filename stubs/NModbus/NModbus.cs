// Stand-in for the NModbus library, which the package registry here does not serve: only the
// members EnOceanTools and the gateway stand-in call. The RTU master sends real frames
// (CRC-16), checks each reply and throws on an exception reply.
using System;
using System.IO;
using System.Linq;
using NModbus.IO;
using NModbus.Utility;

namespace NModbus.IO
{
    /// <summary>The byte stream a master talks through, such as a serial port.</summary>
    public interface IStreamResource : IDisposable
    {
        int InfiniteTimeout { get; }
        int ReadTimeout { get; set; }
        int WriteTimeout { get; set; }
        void DiscardInBuffer();
        int Read(byte[] buffer, int offset, int count);
        void Write(byte[] buffer, int offset, int count);
    }
}

namespace NModbus.Utility
{
    public static class ModbusUtility
    {
        /// <summary>Modbus CRC-16 (polynomial 0xA001, start 0xFFFF), low byte first.</summary>
        public static byte[] CalculateCrc(byte[] data)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return new[] { (byte)crc, (byte)(crc >> 8) };
        }
    }
}

namespace NModbus
{
    public interface IModbusSerialMaster : IDisposable
    {
        ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
        void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data);
    }

    /// <summary>The slave answered with a Modbus exception code.</summary>
    public class SlaveException : Exception
    {
        /// <summary>
        /// NModbus builds its SlaveException from a SlaveExceptionResponse, while this stub takes
        /// the raw function code and exception code.
        /// </summary>
        public SlaveException(byte functionCode, byte slaveExceptionCode)
            : base($"Function 0x{functionCode:X2}: slave exception code {slaveExceptionCode}.")
        {
        }
    }

    public class ModbusFactory
    {
        public IModbusSerialMaster CreateRtuMaster(IStreamResource streamResource)
        {
            return new RtuMaster(streamResource);
        }
    }

    internal sealed class RtuMaster : IModbusSerialMaster
    {
        readonly IStreamResource stream;

        public RtuMaster(IStreamResource stream)
        {
            this.stream = stream;
        }

        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            byte[] reply = Request(slaveAddress, 0x03, new[] { Hi(startAddress), Lo(startAddress), Hi(numberOfPoints), Lo(numberOfPoints) },
                header => 3 + header[2] + 2);
            if (reply[2] != numberOfPoints * 2)
            {
                throw new IOException($"Expected {numberOfPoints * 2} data bytes, got {reply[2]}.");
            }
            return Enumerable.Range(0, numberOfPoints).Select(i => (ushort)(reply[3 + 2 * i] << 8 | reply[4 + 2 * i])).ToArray();
        }

        public void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data)
        {
            var pdu = new[] { Hi(startAddress), Lo(startAddress), Hi((ushort)data.Length), Lo((ushort)data.Length), (byte)(data.Length * 2) }
                .Concat(data.SelectMany(d => new[] { Hi(d), Lo(d) })).ToArray();
            byte[] reply = Request(slaveAddress, 0x10, pdu, header => 8);
            if ((reply[2] << 8 | reply[3]) != startAddress || (reply[4] << 8 | reply[5]) != data.Length)
            {
                throw new IOException("The reply does not echo the written range.");
            }
        }

        /// <summary>Sends one frame and reads its reply; replyLength tells the whole reply's length from its first three bytes.</summary>
        byte[] Request(byte slaveAddress, byte function, byte[] pdu, Func<byte[], int> replyLength)
        {
            // NModbus's transport retries a failed request (three times by default) before giving
            // up, but this stub makes a single attempt, so any CRC, address, function or timeout
            // failure reaches the caller at once.
            var frame = new[] { slaveAddress, function }.Concat(pdu).ToArray();
            frame = frame.Concat(ModbusUtility.CalculateCrc(frame)).ToArray();
            stream.DiscardInBuffer();
            stream.Write(frame, 0, frame.Length);

            byte[] header = ReadExactly(3);
            int length = (header[1] & 0x80) != 0 ? 5 : replyLength(header);
            byte[] reply = header.Concat(ReadExactly(length - 3)).ToArray();
            if (!ModbusUtility.CalculateCrc(reply.Take(length - 2).ToArray()).SequenceEqual(reply.Skip(length - 2)))
            {
                throw new IOException("The reply has a wrong CRC.");
            }
            if (reply[0] != slaveAddress)
            {
                throw new IOException($"The reply comes from slave {reply[0]}, not {slaveAddress}.");
            }
            if (reply[1] == (function | 0x80))
            {
                throw new SlaveException(function, reply[2]);
            }
            if (reply[1] != function)
            {
                throw new IOException($"The reply has function 0x{reply[1]:X2}, not 0x{function:X2}.");
            }
            return reply;
        }

        byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            for (int done = 0; done < count;)
            {
                done += stream.Read(buffer, done, count - done);
            }
            return buffer;
        }

        static byte Hi(ushort value) { return (byte)(value >> 8); }
        static byte Lo(ushort value) { return (byte)value; }

        public void Dispose()
        {
            stream.Dispose();
        }
    }
}
