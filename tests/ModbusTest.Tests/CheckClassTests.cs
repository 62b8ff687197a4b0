/*
 * Checks CheckClass's checksum and hex helpers against fixed frames. It covers the Modbus CRC-16
 * on bytes and on hex text, CRC and byte-sum checks that pass only intact frames, and hex parsing
 * and display.
 */
using System.Collections.Generic;
using Xunit;

namespace ModbusTest.Tests
{
    public class CheckClassTests
    {
        // A Modbus request (slave 1, read 10 holding registers from 0) and its CRC, low byte first.
        static readonly byte[] Frame = { 0x01, 0x03, 0x00, 0x00, 0x00, 0x0A, 0xC5, 0xCD };

        [Fact]
        public void Crc16OnBytesAndOnHexTextMatchesAKnownFrame()
        {
            // Given as a number, the CRC is 0xCDC5. As text it is "c5cd", low byte first and in
            // lowercase, which matches the frame's last two bytes C5 CD.
            Assert.Equal(0xCDC5, CheckClass.crc_16(new byte[] { 0x01, 0x03, 0x00, 0x00, 0x00, 0x0A }));
            Assert.Equal("c5cd", CheckClass.crc_16("01030000000A"));
            Assert.Equal("c5cd", CheckClass.crc_16("01030000000a"));
            // With no bytes the CRC stays at its start value 0xFFFF.
            Assert.Equal(0xFFFF, CheckClass.crc_16(new byte[0]));
        }

        [Fact]
        public void CheckCrcBytesPassesOnlyAnIntactFrame()
        {
            Assert.True(CheckClass.CheckCrcBytes(new List<byte>(Frame)));
            var changed = new List<byte>(Frame);
            // Changing one data byte from 0x0A to 0x0B must make the CRC check fail.
            changed[5] = 0x0B;
            Assert.False(CheckClass.CheckCrcBytes(changed));
            // A null list gives false rather than an exception.
            Assert.False(CheckClass.CheckCrcBytes(null));
        }

        [Fact]
        public void SumCodesAppendAndCheckTheByteSum()
        {
            // 01 + 02 + FF = 0x102, so only the low byte 02 is appended.
            Assert.Equal("0102FF02", CheckClass.GetCheckSumCode("0102FF"));
            Assert.Equal("05", CheckClass.GetSumCode("0203"));

            // The sum sits before the last byte (the 16 that ends an M-Bus frame).
            Assert.True(CheckClass.CheckSumCode("680102" + "6B" + "16"));
            // 68 + 01 + 02 = 6B, so 6C before the end byte fails.
            Assert.False(CheckClass.CheckSumCode("680102" + "6C" + "16"));
            // A lone end byte leaves no sum to check, so it fails.
            Assert.False(CheckClass.CheckSumCode("16"));
            Assert.True(CheckClass.CheckSumBytes(new List<byte> { 0x68, 0x01, 0x02, 0x6B, 0x16 }));
            Assert.False(CheckClass.CheckSumBytes(new List<byte> { 0x68, 0x01, 0x02, 0x6C, 0x16 }));
            Assert.False(CheckClass.CheckSumBytes(new List<byte> { 0x16 }));
        }

        [Fact]
        public void HexParsingTakesBothCasesAndShowsCharsAsHex()
        {
            Assert.Equal(new byte[] { 0xAB, 0xCD, 0x09 }, CheckClass.HexString2Bytes("abCD09"));
            // 'A' is 0x41 and '\n' is 0x0A, and each byte is followed by a space.
            Assert.Equal("41 0A ", CheckClass.RealHexToStr("A\n"));
        }
    }
}
