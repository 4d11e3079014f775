/*
 * Adapts a System.IO.Ports SerialPort to NModbus's IStreamResource, so a Modbus transport can read
 * and write the port. Each call is passed straight through to the wrapped port.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO.Ports;
using NModbus.IO;

namespace EnOceanTools.Communication
{
	public class SerialPortAdapter : IStreamResource, IDisposable
	{
		private SerialPort serial;

		public int InfiniteTimeout
		{
			get;
		}

		public int ReadTimeout
		{
			get;
			set;
		}

		public int WriteTimeout
		{
			get;
			set;
		}

		public SerialPortAdapter(SerialPort serialPort)
		{
			serial = serialPort;
			// The timeouts are copied from the port once, here, and are then kept in the adapter's
			// own properties.
			InfiniteTimeout = SerialPort.InfiniteTimeout;
			ReadTimeout = serialPort.ReadTimeout;
			WriteTimeout = serialPort.WriteTimeout;
		}

		public void DiscardInBuffer()
		{
			serial.DiscardInBuffer();
		}

		public int Read(byte[] buffer, int offset, int count)
		{
			// SerialPort.Read may return fewer bytes than count; it blocks until at least one byte
			// arrives or the port's read timeout expires.
			return serial.Read(buffer, offset, count);
		}

		public void Write(byte[] buffer, int offset, int count)
		{
			serial.Write(buffer, offset, count);
		}

		public void Dispose()
		{
			// Closing the port also releases it for other users.
			serial.Close();
		}
	}
}
