/*
 * Checks ModBusHelper's word decoders on fixed arrays, and its writes and reads against a device
 * process on a pty line, including a line with no device.
 */
using System.IO.Ports;
using ModBusTest;
using Xunit;

namespace ModbusTest.Tests
{
    public class ModBusHelperTests
    {
        [Fact]
        public void DecodersJoinRegistersLowWordFirst()
        {
            // The decoders send nothing, so an unopened port is enough.
            var helper = new ModBusHelper(new SerialPort());

            // Low word first, so {0x2345, 0x0001} joins to 0x00012345, and a one-word array gives
            // -1.
            Assert.Equal(0x00012345, helper.ToInt32(new ushort[] { 0x2345, 0x0001 }));
            Assert.Equal(-1, helper.ToInt32(new ushort[] { 0xFFFF, 0xFFFF }));
            Assert.Equal(-1, helper.ToInt32(new ushort[] { 5 }));
            Assert.Equal(65536L, helper.ToInt64(new ushort[] { 0, 1, 0, 0 }));
            Assert.Equal(-1, helper.ToInt16(65535));
            Assert.Equal(-32768, helper.ToInt16(32768));
        }

        [Fact]
        public void WritesAndReadsRoundTripThroughTheDevice()
        {
            using (var line = new Line("helper-line").WithDevice("35 1"))
            using (var port = new SerialPort(line.ProgramEnd))
            {
                port.Open();
                var helper = new ModBusHelper(port);

                // 70000 = 0x11170 splits into 4464 and 1; register 221 reads back 4464, and -1
                // reads back as 65535.
                helper.WriteInt32(219, 70000);
                helper.WriteToAddres(221, 70000);
                helper.WriteToAddres0(222, 7);
                helper.WriteInt16(223, -1);
                helper.WriteInt32(224, 0x03040102);

                Assert.Equal(new ushort[] { 4464, 1, 4464, 7, 65535 }, helper.ReadRegisters(219, 5));
                Assert.Equal(70000, helper.ToInt32(helper.ReadRegisters(219, 2)));
                Assert.Equal(7, helper.ReadFromAddress(222));
                // ReadInt32 gives 0x04030201 for the written 0x03040102, with the bytes swapped
                // within each word.
                Assert.Equal(0x04030201, helper.ReadInt32(224));
            }
        }

        [Fact]
        public void ReadRegistersGivesNullWhenNothingAnswers()
        {
            using (var line = new Line("helper-line"))
            using (var port = new SerialPort(line.ProgramEnd))
            {
                port.Open();

                // With no device on the line, no reply arrives and the helper returns null.
                Assert.Null(new ModBusHelper(port).ReadRegisters(0, 2));
            }
        }
    }
}
