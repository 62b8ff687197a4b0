/*
 * Runs CommonClass's serial exchanges against a test line. OnLine points one of CommonClass's
 * static ports at the program end of a new line, opens it, runs the test body and closes the port
 * even when an assertion fails. The tests use Answer(n, reply) so that the reply is sent once n
 * request bytes have arrived, and its Result holds those request bytes, which lets each test check
 * both what was written and what came back. Shared statics such as OfflineFlag, LsSearch and
 * SendCount are changed inside try blocks and reset in finally.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using Xunit;

namespace ModbusTest.Tests
{
    /// <summary>
    /// CommonClass's exchanges, each on its own port at the program's end of a line; the test
    /// answers at the other end.
    /// </summary>
    public class CommonClassSerialTests
    {
        /// <summary>
        /// PortName must be set before Open, and closing in finally leaves the static port free for
        /// the next test.
        /// </summary>
        static void OnLine(SerialPort port, Action<Line> act)
        {
            using (var line = new Line("common-line"))
            {
                port.PortName = line.ProgramEnd;
                port.Open();
                try
                {
                    act(line);
                }
                finally
                {
                    port.Close();
                }
            }
        }

        static byte[] Bytes(string hex)
        {
            return CheckClass.HexString2Bytes(hex);
        }

        [Fact]
        public void WriteAndReadMbusComFramesTheCommandAndFindsTheReply()
        {
            OnLine(CommonClass.SerialPortMbus, line =>
            {
                // The reply frame is 68, type 20, seven address bytes, control A6, length 0A, ten
                // data bytes, sum 2D and end 16.
                const string reply = "682078563412332211A60A010000785634123322112D16";
                // The FE 00 before the reply must be skipped to find the 68.
                var request = line.Answer(19, Bytes("FE00" + reply));

                Assert.Equal(reply, CommonClass.WriteAndReadMbusCom("6820AAAAAAAAAAAAAA2603010000"));
                // Nineteen bytes are written: three FE, the fourteen command bytes, the sum 58 and
                // the end 16.
                Assert.Equal(Bytes("FEFEFE6820AAAAAAAAAAAAAA26030100005816"), request.Result);

                // Four bytes with no 68 in one poll and the frame in a later one: the same try
                // still takes it.
                line.Answer(19, 0xFE, 0xFE, 0xFE, 0xFE).ContinueWith(noise =>
                {
                    // The pause puts the frame into a later poll than the FE noise.
                    Thread.Sleep(100);
                    // A count of 0 sends the reply without waiting for more request bytes.
                    line.Answer(0, Bytes(reply)).Wait();
                });
                Assert.Equal(reply, CommonClass.WriteAndReadMbusCom("6820AAAAAAAAAAAAAA2603010000"));

                // A reply whose sum is wrong is never taken: three tries, then nothing.
                line.Answer(19, Bytes(reply.Replace("2D16", "2E16")));
                Assert.Equal("", CommonClass.WriteAndReadMbusCom("6820AAAAAAAAAAAAAA2603010000"));

                // While offline the exchange returns 240 '0' characters, and the flag is reset in
                // finally so other tests see it off.
                CommonClass.OfflineFlag = true;
                try
                {
                    Assert.Equal(new string('0', 240), CommonClass.WriteAndReadMbusCom("6820AAAAAAAAAAAAAA2603010000"));
                }
                finally
                {
                    CommonClass.OfflineFlag = false;
                }
            });
        }

        [Fact]
        public void WriteAndReadPlcComFollowsTheLsSearchOrder()
        {
            OnLine(CommonClass.SerialPortPlcControl, line =>
            {
                // Both statics are reset so that the search order and send count start from a
                // known state.
                CommonClass.LsSearch.Clear();
                CommonClass.LsSearch.AddRange(new[] { "AA01", "BB02" });
                CommonClass.SendCount = 0;
                try
                {
                    // Another command first sends LsSearch[0], then itself, and gives its reply.
                    var request = line.Answer(4, 0xE5);
                    // BB02 is not LsSearch[0], so AA01 is written before it and the four written
                    // bytes are AA01BB02.
                    Assert.Equal(new byte[] { 0xE5 }, CommonClass.WriteAndReadPlcCom("BB02"));
                    Assert.Equal(Bytes("AA01BB02"), request.Result);

                    request = line.Answer(2, 0xE5);
                    // Right after BB02, AA01 is written alone.
                    Assert.Equal(new byte[] { 0xE5 }, CommonClass.WriteAndReadPlcCom("AA01"));
                    Assert.Equal(Bytes("AA01"), request.Result);

                    // LsSearch[0] once more, right after itself, writes nothing.
                    Assert.Empty(CommonClass.WriteAndReadPlcCom("AA01"));

                    // With one stored command every command is sent as it is.
                    CommonClass.LsSearch.RemoveAt(1);
                    request = line.Answer(2, 0xE5);
                    // With one stored entry, CC03 is written as it is.
                    Assert.Equal(new byte[] { 0xE5 }, CommonClass.WriteAndReadPlcCom("CC03"));
                    Assert.Equal(Bytes("CC03"), request.Result);
                }
                finally
                {
                    CommonClass.LsSearch.Clear();
                    CommonClass.SendCount = 0;
                }
            });
        }

        [Fact]
        public void ReadPlcComTakesLongShortAndE5Replies()
        {
            // With the port closed, the exchange returns an empty array.
            Assert.Empty(CommonClass.WriteAndReadPlcControlCom("0102"));
            OnLine(CommonClass.SerialPortPlcControl, line =>
            {
                // The three accepted shapes are a long frame (68 L L 68 … sum 16), a short frame
                // (10 … 16) and a single E5.
                foreach (string reply in new[] { "6803036801020306" + "16", "104001410016", "E5" })
                {
                    line.Answer(2, Bytes(reply));
                    Assert.Equal(Bytes(reply), CommonClass.WriteAndReadPlcControlCom("0102"));
                }

                // Bytes of no known shape come back unchecked once the second is up.
                line.Answer(2, Bytes("6805056801"));
                Assert.Equal(Bytes("6805056801"), CommonClass.WriteAndReadPlcControlCom("0102"));

                CommonClass.OfflineFlag = true;
                try
                {
                    // While offline the exchange returns 167 zero bytes.
                    Assert.Equal(new byte[167], CommonClass.WriteAndReadPlcControlCom("0102"));
                }
                finally
                {
                    CommonClass.OfflineFlag = false;
                }
            });
        }

        [Fact]
        public void WriteAndReadFrequencyControlComCollectsWhatArrives()
        {
            // A closed port gives an empty array here, and once the port is open whatever bytes
            // arrive are returned as they are.
            Assert.Empty(CommonClass.WriteAndReadFrequencyControlCom("0102"));
            OnLine(CommonClass.SerialPortFrequencyControl, line =>
            {
                var request = line.Answer(2, 0x01, 0x06, 0x00);
                Assert.Equal(new byte[] { 0x01, 0x06, 0x00 }, CommonClass.WriteAndReadFrequencyControlCom("0102"));
                Assert.Equal(Bytes("0102"), request.Result);
            });
        }

        [Fact]
        public void SaidRepliesAreFourteenBytesFrom30To0D()
        {
            // Both exchanges share one reply rule, so the same checks run on each of them.
            var exchanges = new Dictionary<SerialPort, Func<string, byte[]>>
            {
                { CommonClass.SerialPortSaid, CommonClass.WriteAndReadSaidCom },
                { CommonClass.SerialPortSmallSaid, CommonClass.WriteAndReadSmallSaidCom },
            };
            foreach (var exchange in exchanges)
            {
                // A closed port gives null here, unlike the empty arrays above.
                Assert.Null(exchange.Value("0102"));
                OnLine(exchange.Key, line =>
                {
                    // Twelve bytes plus 0D, with the leading 30 before them, make fourteen bytes.
                    const string body = "313233343536373839303132" + "0D";
                    line.Answer(2, Bytes("30" + body));
                    Assert.Equal(Bytes("30" + body), exchange.Value("0102"));

                    line.Answer(2, Bytes("31" + body));
                    // A reply that starts with 31 instead of 30 gives null.
                    Assert.Null(exchange.Value("0102"));
                });
            }
        }

        [Fact]
        public void TempSetRepliesAreNineteenBytesFrom3E12F800()
        {
            // A closed port gives null.
            Assert.Null(CommonClass.WriteAndReadTempSetCom("0102"));
            OnLine(CommonClass.SerialPortTempSet, line =>
            {
                // The 4 header bytes plus fifteen 0x11 bytes make nineteen.
                string reply = "3E12F800" + new string('1', 30);
                line.Answer(2, Bytes(reply));
                Assert.Equal(Bytes(reply), CommonClass.WriteAndReadTempSetCom("0102"));

                // Without its first byte the reply starts with 12 and has eighteen bytes, so it
                // gives null.
                line.Answer(2, Bytes(reply.Substring(2)));
                Assert.Null(CommonClass.WriteAndReadTempSetCom("0102"));
            });
        }
    }
}
