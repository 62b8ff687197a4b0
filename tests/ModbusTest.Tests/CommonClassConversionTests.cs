/*
 * Checks CommonClass's helpers that need no port. These turn numbers into little-endian hex text,
 * parse text leniently so that bad text gives zero, check addresses by digit count, split hex and
 * swap byte pairs, create and list folders, convert icons in the null cases and wait for set
 * delays.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace ModbusTest.Tests
{
    public class CommonClassConversionTests
    {
        [Fact]
        public void NumbersBecomeLittleEndianHex()
        {
            // 300 is 0x012C, written low byte first and in lowercase as "2c01".
            Assert.Equal("2c01", CommonClass.IntTo2Hex(300));
            // Text that is not a number gives "00".
            Assert.Equal("00", CommonClass.IntTo2Hex("x"));
            // 1f is 0x3F800000 and 1.5 is 0x3FC00000 in IEEE 754, both written low byte first and
            // in uppercase.
            Assert.Equal("0000803F", CommonClass.FloatToString(1f));
            Assert.Equal("0000C03F", CommonClass.FloatStringToString4("1.5"));
            // Text that cannot be parsed gives eight zeros.
            Assert.Equal("00000000", CommonClass.FloatStringToString4("abc"));
        }

        [Fact]
        public void ToIntRoundsThroughFloatAndBadTextGivesZero()
        {
            Assert.Equal(3, CommonClass.ToInt("2.7"));
            // 2.5 gives 2 and 3.5 gives 4, so halves round to the even neighbour.
            Assert.Equal(2, CommonClass.ToInt("2.5"));
            Assert.Equal(4, CommonClass.ToInt("3.5"));
            Assert.Equal(0, CommonClass.ToInt("x"));
            // Null gives 0 rather than an exception.
            Assert.Equal(0, CommonClass.ToInt(null));
            Assert.Equal(1.25f, CommonClass.ToFloat("1.25"));
            Assert.True(CommonClass.IsFloat("1.5"));
            Assert.False(CommonClass.IsFloat("a"));
            Assert.False(CommonClass.IsFloat(null));
        }

        [Fact]
        public void AddressChecksWantEightOrSixDigits()
        {
            // Exactly eight digits pass; seven digits, or a letter among eight characters, fail.
            Assert.True(CommonClass.IsAddressNum("12345678"));
            Assert.False(CommonClass.IsAddressNum("1234567"));
            Assert.False(CommonClass.IsAddressNum("1234567a"));
            Assert.False(CommonClass.IsAddressNum(null));
            Assert.True(CommonClass.IsManufactorAddressNum("123456"));
            Assert.False(CommonClass.IsManufactorAddressNum("12345"));
        }

        [Fact]
        public void HexTextSplitsIntoBytesAndPairs()
        {
            // The space between pairs is skipped, so "68 0A" gives two bytes.
            Assert.Equal(new byte[] { 0x68, 0x0A }, CommonClass.StrToHexByte("68 0A"));
            Assert.Equal(new[] { "68", "0A", "16" }, CommonClass.StrToHexString("680A16"));
        }

        [Fact]
        public void AddressAndTimeReversalsSwapPairs()
        {
            // Byte pairs are reversed, 12 34 56 78 becoming 78 56 34 12, and a wrong length gives
            // "".
            Assert.Equal("78563412", CommonClass.StringToDeviceAddressString("12345678"));
            Assert.Equal("", CommonClass.StringToDeviceAddressString("123"));
            Assert.Equal("77665544332211", CommonClass.StringToTimeString("11223344556677"));
            Assert.Equal("", CommonClass.StringToTimeString("1122"));
            Assert.Equal("563412", CommonClass.StringToManufactorAddressString("123456"));
        }

        [Fact]
        public void FoldersAreCreatedAndListedRootFirst()
        {
            // A new GUID folder under temp keeps runs from seeing each other's files.
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // One call creates both nested levels; a path containing a null character gives false.
            Assert.True(CommonClass.CheckSavePath(Path.Combine(root, "sub", "deeper")));
            Assert.False(CommonClass.CheckSavePath("bad\0path"));
            File.WriteAllText(Path.Combine(root, "sub", "deeper", "c.txt"), "");
            File.WriteAllText(Path.Combine(root, "sub", "b.txt"), "");
            File.WriteAllText(Path.Combine(root, "a.txt"), "");

            // Files in subfolders are listed too, with the root's files before those of deeper
            // levels.
            Assert.Equal(new[] { "a.txt", "b.txt", "c.txt" }, CommonClass.GetFiles(root).Select(file => file.Name));
            Directory.Delete(root, true);
        }

        /// <summary>
        /// Mono's Icon reads no PNG image data, so only the null cases run here.
        /// </summary>
        [Fact]
        public void ConvertToIconTakesNullOnlyWhenAsked()
        {
            // With the flag set, null gives null; without it, null throws.
            Assert.Null(CommonClass.ConvertToIcon(null, true));
            Assert.Throws<ArgumentNullException>(() => CommonClass.ConvertToIcon(null));
        }

        [Fact]
        public void DelaysWaitAtLeastTheirTime()
        {
            var watch = Stopwatch.StartNew();
            CommonClass.DelayMs(150);
            // Only lower bounds are checked because a wait can overrun; the second check adds up
            // to 150 + 1000 ms.
            Assert.True(watch.ElapsedMilliseconds >= 150);
            CommonClass.DelayS(1);
            Assert.True(watch.ElapsedMilliseconds >= 1150);
        }
    }
}
