/*
 * Presses frmTest1's buttons with a device on COM5, a pty link made in the working directory. It
 * checks the registers the form writes, the input registers it lists and the azimuth and elevation
 * it shows. The line field is initialised before the form, so the device is running when the
 * constructor shows the window.
 */
using System;
using System.IO.Ports;
using System.Reflection;
using System.Windows.Forms;
using ModBusTest;
using Xunit;

namespace ModbusTest.Tests
{
    /// <summary>
    /// frmTest1 against the positioner stand-in on COM5 in the working directory.
    /// </summary>
    public class FrmTest1Tests : IDisposable
    {
        /// <summary>
        /// Registers 9–14 hold 109–114 for the input listing, and registers 65–68 feed the azimuth
        /// and elevation readout.
        /// </summary>
        readonly Line line = new Line("COM5").WithDevice("35 1", "9 109", "10 110", "11 111", "12 112", "13 113", "14 114", "65 10", "66 3", "67 10", "68 3");
        readonly frmTest1 form = new frmTest1();

        public FrmTest1Tests()
        {
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            line.Dispose();
        }

        [Fact]
        public void WriteRegistersPutsOneTwoThreeAtFifty()
        {
            form.Press("btnTest");

            using (var port = new SerialPort("COM5"))
            {
                port.Open();
                // Reads back through a separate port and ModBusHelper rather than through the
                // form.
                Assert.Equal(new ushort[] { 1, 2, 3 }, new ModBusHelper(port).ReadRegisters(50, 3));
            }
        }

        [Fact]
        public void ReadRegistersListsNineToFourteen()
        {
            form.Press("btnReadRegisters");

            Assert.Equal("Input 9=109\nInput 10=110\nInput 11=111\nInput 12=112\nInput 13=113\nInput 14=114\n", form.Find<TextBox>("txtConsole").Text.Replace("\r", ""));
        }

        [Fact]
        public void GetAzimuthShowsAzimuthAndElevation()
        {
            form.Press("btnGetAzimuth");

            string console = form.Find<TextBox>("txtConsole").Text;
            Assert.Contains("Azimuth:778", console);
            Assert.Contains("Elevation:58", console);
            var serial = (SerialPort)typeof(frmTest1).GetField("_serial", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            // _serial is private and read by reflection; after GetAzimuth it is left closed.
            Assert.False(serial.IsOpen);
        }
    }
}
