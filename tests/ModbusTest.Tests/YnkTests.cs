/*
 * Exercises YNK's status and device-info reads and its move writes against a device process acting
 * as slave 1 on a pty line. WithYnk creates the line and starts the device only when registers are
 * given. It then opens the program end and hands each test a YNK and the raw port, so the test can
 * change the device or read back what YNK wrote.
 */
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Xml.Serialization;
using ModBusTest;
using Xunit;

namespace ModbusTest.Tests
{
    /// <summary>
    /// YNK on the program's end of a line, the positioner stand-in (slave 1) on the other.
    /// </summary>
    public class YnkTests
    {
        static void WithYnk(string[] registers, System.Action<YNK, SerialPort> act)
        {
            using (var line = new Line("ynk-line"))
            using (var port = new SerialPort(line.ProgramEnd))
            {
                // Null leaves the line silent, with nothing answering.
                if (registers != null)
                    line.WithDevice(registers);
                port.Open();
                act(new YNK(port), port);
            }
        }

        [Fact]
        public void GetStatusDecodesTheThreeBlocksAndWritesStatusTxt()
        {
            // Register 35 is both the slave address and the month of SystemTime.
            WithYnk(new[] { "35 1", "4 57920", "5 1", "34 2026", "36 13", "37 12", "38 30", "39 5", "40 7", "216 3", "310 34464", "311 1" }, (ynk, port) =>
            {
                // Azimuth comes from registers 4–5, low word first: 1·65536 + 57920 = 123456,
                // shown as 123.456. Registers 310–311 give 34464 + 65536 = 100000.
                Status status = ynk.GetStatus();

                Assert.False(status.Error, status.ErrorMessage);
                Assert.Equal(123.456m, status.Azimuth);
                Assert.Equal("2026-1-13:12:30:5:7", status.SystemTime);
                Assert.Equal(3, status.Command);
                Assert.Equal(100000, status.AzCWSoftwareLimit);
                // GetStatus also writes the Status as XML to Status.txt beside the program,
                // deserialised here.
                using (var reader = new StreamReader(Path.Combine(Application.StartupPath, "Status.txt")))
                {
                    var saved = (Status)new XmlSerializer(typeof(Status)).Deserialize(reader);
                    Assert.Equal(123.456m, saved.Azimuth);
                    Assert.Equal("2026-1-13:12:30:5:7", saved.SystemTime);
                    Assert.Equal(100000, saved.AzCWSoftwareLimit);
                }
            });
        }

        [Fact]
        public void GetStatus1AndGetStatus2ReadTheirBlocksAlone()
        {
            WithYnk(new[] { "35 1", "200 5", "201 1", "216 65535", "300 9", "324 34464", "325 1" }, (ynk, port) =>
            {
                Status targets = ynk.GetStatus1();
                Status limits = ynk.GetStatus2();

                // Registers 200–201 give 65536 + 5 = 65541. Register 216 = 65535 reads as Command
                // -1, while GetStatus2 leaves Command at 0.
                Assert.Equal(65541, targets.AzEncoderTargetPosition);
                Assert.Equal(-1, targets.Command);
                Assert.Equal(9, limits.CalAzReferenceResolverCount);
                Assert.Equal(100000, limits.ElDownHardwareLimit);
                Assert.Equal(0, limits.Command);

                // Once the controller answers to another slave address, both reads fail and say so.
                new ModBusHelper(port).WriteToAddres0(35, 2);
                // Writing 2 to register 35 moves the device to slave 2, so YNK's requests go
                // unanswered.
                Assert.True(ynk.GetStatus1().Error);
                Assert.True(ynk.GetStatus2().Error);
            });
        }

        [Fact]
        public void GetStatusBasicOnASilentLineKeepsTheDefaults()
        {
            WithYnk(null, (ynk, port) =>
            {
                // On a silent line no error is reported and the fields keep their defaults.
                Status status = ynk.GetStatusBasic();

                Assert.False(status.Error);
                Assert.Equal(0m, status.Azimuth);
                Assert.Null(status.SystemTime);
            });
        }

        [Fact]
        public void GetDeviceInfoReadsFirmwareAndMotorStrings()
        {
            var registers = new System.Collections.Generic.List<string> { "35 1", "100 7", "101 1" };
            // Azimuth registers 104–120 carry 0x41 above each character and still decode to the
            // plain string, so only the low byte counts.
            for (int i = 0; i < 17; i++)
            {
                registers.Add(104 + i + " " + (0x4100 + "AZ-MOTOR-V1.2.3-X"[i]));
                registers.Add(121 + i + " " + (int)"EL-MOTOR-V4.5.6-Y"[i]);
            }
            WithYnk(registers.ToArray(), (ynk, port) =>
            {
                DeviceInfo info = ynk.GetDeviceInfo();

                // Registers 100–101 give 1·65536 + 7 = 65543, returned as text.
                Assert.Equal("65543", info.Firmware);
                Assert.Equal("AZ-MOTOR-V1.2.3-X", info.AzMotorFirmware);
                Assert.Equal("EL-MOTOR-V4.5.6-Y", info.ElMotorFirmware);
            });
        }

        [Fact]
        public void MoveXAndMoveYWriteTheirSpeedsInWriteInt32Order()
        {
            WithYnk(new[] { "35 1" }, (ynk, port) =>
            {
                ynk.MoveX(70000);
                ynk.MoveY(-2);

                // Low word first: 70000 gives 4464, 1 and -2 = 0xFFFFFFFE gives 65534, 65535.
                Assert.Equal(new ushort[] { 4464, 1, 65534, 65535 }, new ModBusHelper(port).ReadRegisters(219, 4));
            });
        }
    }
}
