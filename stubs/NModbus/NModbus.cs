// Stand-in for the NModbus package (not served here): only the members that ModbusTest calls,
// written from its callers. RtuMaster does the real Modbus RTU exchange on a caller-owned port.
using System;
using System.IO;
using System.IO.Ports;

namespace NModbus
{
    public class ModbusFactory
    {
    }

    public interface IModbusMaster
    {
        ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints);

        void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data);
    }

    /// <summary>
    /// Modbus RTU master over a port that the caller opens and owns. Every failure throws: the
    /// port's TimeoutException when the slave is silent, IOException for an exception reply, a
    /// wrong CRC or a reply that does not match the request.
    /// </summary>
    internal class RtuMaster : IModbusMaster
    {
        private readonly SerialPort _port;

        public RtuMaster(SerialPort port)
        {
            _port = port;
        }

        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            byte[] reply = Exchange(new byte[] { slaveAddress, 3, Hi(startAddress), Lo(startAddress), Hi(numberOfPoints), Lo(numberOfPoints) }, true);
            if (reply[2] != numberOfPoints * 2)
                throw new IOException("Byte count " + reply[2] + " does not match " + numberOfPoints + " registers.");
            ushort[] registers = new ushort[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++)
                registers[i] = (ushort)((reply[3 + i * 2] << 8) | reply[4 + i * 2]);
            return registers;
        }

        public void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data)
        {
            byte[] request = new byte[7 + data.Length * 2];
            request[0] = slaveAddress;
            request[1] = 16;
            request[2] = Hi(startAddress);
            request[3] = Lo(startAddress);
            request[4] = Hi((ushort)data.Length);
            request[5] = Lo((ushort)data.Length);
            request[6] = (byte)(data.Length * 2);
            for (int i = 0; i < data.Length; i++)
            {
                request[7 + i * 2] = Hi(data[i]);
                request[8 + i * 2] = Lo(data[i]);
            }
            byte[] reply = Exchange(request, false);
            for (int i = 2; i < 6; i++)
            {
                if (reply[i] != request[i])
                    throw new IOException("The reply does not echo the start and count written.");
            }
        }

        /// <summary>
        /// Sends the request with its CRC and returns the whole reply: one that carries its byte
        /// count at index 2 (function 03), or else a fixed 8-byte reply (function 16).
        /// </summary>
        private byte[] Exchange(byte[] request, bool counted)
        {
            byte[] frame = new byte[request.Length + 2];
            request.CopyTo(frame, 0);
            ushort crc = Crc(frame, request.Length);
            frame[request.Length] = Lo(crc);
            frame[request.Length + 1] = Hi(crc);

            _port.DiscardInBuffer();
            _port.Write(frame, 0, frame.Length);

            byte[] head = ReadBytes(new byte[3], 0, 3);
            if (head[0] != request[0] || (head[1] & 0x7F) != request[1])
                throw new IOException("The reply is from another slave or function.");
            int length = (head[1] & 0x80) != 0 ? 5 : counted ? 5 + head[2] : 8;
            byte[] reply = new byte[length];
            head.CopyTo(reply, 0);
            ReadBytes(reply, 3, length - 3);
            if (Crc(reply, length) != 0)
                throw new IOException("The reply's CRC is wrong.");
            if ((head[1] & 0x80) != 0)
                throw new IOException("Slave exception code " + head[2] + ".");
            return reply;
        }

        private byte[] ReadBytes(byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int n = _port.Read(buffer, offset, count);
                offset += n;
                count -= n;
            }
            return buffer;
        }

        /// <summary>
        /// CRC-16 with polynomial 0xA001 from 0xFFFF; over a frame that ends with its own CRC,
        /// low byte first, it gives 0.
        /// </summary>
        private static ushort Crc(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }

        private static byte Hi(ushort value)
        {
            return (byte)(value >> 8);
        }

        private static byte Lo(ushort value)
        {
            return (byte)value;
        }
    }
}

namespace NModbus.Serial
{
    public static class ModbusFactoryExtensions
    {
        /// <summary>
        /// An RTU master over the port; the caller owns the port and opens it.
        /// </summary>
        public static IModbusMaster CreateRtuMaster(this ModbusFactory factory, SerialPort serialPort)
        {
            return new RtuMaster(serialPort);
        }
    }
}
