// Stand-in for a field device (a heat meter or the positioner controller) on one end of a socat
// pseudo-terminal pair: `mono ModbusDevice.exe <line end> <register file>`. It answers Modbus RTU
// requests (03, 04, 06, 16) to the slave address held in register 35, and CJ/T 188 M-Bus frames
// to its own or the broadcast address, from one register table. Register file lines: `address
// value` in decimal (unlisted registers are 0), `mbus` and its 14-hex-digit address as FormCom
// shows it (maker code, then meter number), and `#` comments.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ModbusDevice
{
    static class Program
    {
        const int SlaveRegister = 35;

        static readonly ushort[] Registers = new ushort[65536];
        static byte[] MbusAddress = new byte[7];
        static Stream Line, Reply;

        static void Main(string[] args)
        {
            foreach (string text in File.ReadAllLines(args[1]))
            {
                string[] parts = text.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 2 || parts[0].StartsWith("#"))
                    continue;
                if (parts[0] == "mbus")
                    MbusAddress = Hex(parts[1].Substring(6, 8)).Reverse().Concat(Hex(parts[1].Substring(0, 6)).Reverse()).ToArray();
                else
                    Registers[int.Parse(parts[0])] = ushort.Parse(parts[1]);
            }

            // Reading and writing on two streams: Mono's FileStream writes its read buffer back
            // out on a stream that it both reads and writes.
            Line = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            Reply = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
            Console.WriteLine("listening on " + args[0]);
            var chunks = new BlockingCollection<byte[]>();
            new System.Threading.Thread(() =>
            {
                var buffer = new byte[256];
                int n;
                while ((n = Line.Read(buffer, 0, buffer.Length)) > 0)
                    chunks.Add(buffer.Take(n).ToArray());
                chunks.CompleteAdding();
            }) { IsBackground = true }.Start();

            var received = new List<byte>();
            while (!chunks.IsCompleted)
            {
                // 100 ms of silence ends whatever was received: an unfinished frame is dropped.
                if (!chunks.TryTake(out byte[] chunk, 100))
                {
                    received.Clear();
                    continue;
                }
                received.AddRange(chunk);
                while (received.Count > 0)
                {
                    byte[] bytes = received.ToArray();
                    int mbus = MbusFrame(bytes), modbus = ModbusFrame(bytes);
                    int used = Math.Max(mbus, modbus);
                    if (used == 0)
                        break;
                    received.RemoveRange(0, used < 0 ? 1 : used);
                }
            }
        }

        /// <summary>
        /// Answers a Modbus RTU request at the start of the bytes. Returns its length once it is
        /// whole, 0 while it may still grow, -1 when the bytes cannot start one.
        /// </summary>
        static int ModbusFrame(byte[] b)
        {
            if (b.Length < 2)
                return 0;
            int length = b[1] == 3 || b[1] == 4 || b[1] == 6 ? 8 : b[1] == 16 ? (b.Length < 7 ? int.MaxValue : 9 + b[6]) : -1;
            if (length < 0)
                return -1;
            if (b.Length < length)
                return 0;
            if (Crc(b, length) != 0)
                return -1;
            if (b[0] != Registers[SlaveRegister])
                return length;

            int start = b[2] << 8 | b[3], value = b[4] << 8 | b[5];
            var reply = new List<byte> { b[0], b[1] };
            switch (b[1])
            {
                case 3:
                case 4:
                    reply.Add((byte)(value * 2));
                    for (int i = 0; i < value; i++)
                        reply.AddRange(new[] { (byte)(Registers[(start + i) & 0xFFFF] >> 8), (byte)Registers[(start + i) & 0xFFFF] });
                    break;
                case 6:
                    Registers[start] = (ushort)value;
                    reply.AddRange(b.Skip(2).Take(4));
                    break;
                case 16:
                    for (int i = 0; i < value; i++)
                        Registers[(start + i) & 0xFFFF] = (ushort)(b[7 + i * 2] << 8 | b[8 + i * 2]);
                    reply.AddRange(b.Skip(2).Take(4));
                    break;
            }
            ushort crc = Crc(reply.ToArray(), reply.Count);
            reply.AddRange(new[] { (byte)crc, (byte)(crc >> 8) });
            Send(reply);
            return length;
        }

        /// <summary>
        /// Answers a CJ/T 188 frame (FE bytes, 68, type, 7 address bytes, control, length, data,
        /// sum, 16) at the start of the bytes; returns as ModbusFrame does.
        /// </summary>
        static int MbusFrame(byte[] b)
        {
            int at = 0;
            while (at < b.Length && b[at] == 0xFE)
                at++;
            if (at == b.Length)
                return 0;
            if (b[at] != 0x68)
                return -1;
            if (b.Length < at + 11)
                return 0;
            int end = at + 13 + b[at + 10];
            if (b.Length < end)
                return 0;
            if (b[end - 1] != 0x16 || Sum(b, at, end - 2) != b[end - 2])
                return -1;
            byte[] address = b.Skip(at + 2).Take(7).ToArray();
            if (!address.SequenceEqual(MbusAddress) && !address.All(x => x == 0xAA))
                return end;

            var reply = new List<byte> { 0x68, b[at + 1] };
            reply.AddRange(MbusAddress);
            reply.AddRange(new[] { (byte)(b[at + 9] | 0x80), (byte)0x0A });
            reply.AddRange(b.Skip(at + 11).Take(3));
            reply.AddRange(MbusAddress);
            reply.AddRange(new[] { Sum(reply.ToArray(), 0, reply.Count), (byte)0x16 });
            Send(reply);
            return end;
        }

        static void Send(List<byte> reply)
        {
            Reply.Write(reply.ToArray(), 0, reply.Count);
            Reply.Flush();
        }

        static byte Sum(byte[] bytes, int from, int to)
        {
            int sum = 0;
            for (int i = from; i < to; i++)
                sum += bytes[i];
            return (byte)sum;
        }

        static ushort Crc(byte[] data, int length)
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

        static byte[] Hex(string text)
        {
            return Enumerable.Range(0, text.Length / 2).Select(i => Convert.ToByte(text.Substring(i * 2, 2), 16)).ToArray();
        }
    }
}
