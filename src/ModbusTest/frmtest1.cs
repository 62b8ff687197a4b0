/*
 * Test form that talks to the device on COM5 at 115200 baud, 8 data bits, no parity and one stop
 * bit. Get Azimuth uses the form's shared port and ModBusHelper, opening the port if needed and
 * closing it afterwards. Write Registers and Read Registers each open their own SerialPort on
 * COM5, build an RTU master for unit 1, and dispose the port when done. Results go into
 * txtConsole.
 */
using NLog;
using NModbus;
using NModbus.Serial;
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace ModBusTest
{
    public partial class frmTest1 : Form
    {
        private SerialPort _serial;
        private ModBusHelper _modbusHelper;
        string port = "COM5";
        public frmTest1()
        {
            InitializeComponent();
            _serial = new SerialPort(port, 115200, Parity.None, 8, StopBits.One);
            _modbusHelper = new ModBusHelper(_serial);
        }

        private int GetAzimuth()
        {
            ushort startAddress = 65;

            var regs = _modbusHelper.ReadRegisters(startAddress, 2);


            // Low register plus high register times 256: registers 0x34 and 0x12 give 52 + 4608 =
            // 4660. A null from ReadRegisters makes this line throw NullReferenceException.
            int azimuthBCD = regs[0]+(regs[1]*256);

            return azimuthBCD;
            

        }
        private int GetElevation()
        {
            ushort startAddress = 67;

            var regs = _modbusHelper.ReadRegisters(startAddress, 2);


            // The second register is multiplied by 16 here: registers 4 and 3 give 4 + 48 = 52.
            int azimuthBCD = regs[0] + (regs[1] * 16);

            return azimuthBCD;


        }
        private void btnGetAzimuth_Click(object sender, EventArgs e)
        {
            // ReadRegisters needs the port open, and closing it afterwards frees COM5 for the
            // other buttons, which each open their own SerialPort on it.
            if (!_serial.IsOpen)
                _serial.Open();
            string az ="Azimuth:" + GetAzimuth().ToString() + Environment.NewLine;
            string el = "Elevation:" + GetElevation().ToString()+ Environment.NewLine; ;
            // Appends rather than replaces, and the extra NewLine leaves a blank line between the
            // two results.
            txtConsole.Text += az+Environment.NewLine+ el;
            _serial.Close();
        }
        private void btnTest_Click(object sender, EventArgs e)
        {
            using (var serialPort = new SerialPort("COM5"))
            {
                serialPort.BaudRate = 115200;
                serialPort.DataBits = 8;
                serialPort.Parity = Parity.None;
                serialPort.StopBits = StopBits.One;
                serialPort.Open();
                var factory = new ModbusFactory();
                IModbusMaster master = factory.CreateRtuMaster(serialPort);

                byte slaveId = 1;
                ushort startAddress = 50;
                ushort[] registers = new ushort[] { 1, 2, 3 };
                // Writes 1, 2 and 3 to registers 50, 51 and 52 of unit 1 in one request.
                master.WriteMultipleRegisters(slaveId, startAddress, registers);
                
            }
        }

        private void btnReadRegisters_Click(object sender, EventArgs e)
        {
            using (var serialPort = new SerialPort("COM5"))
            {
                serialPort.BaudRate = 115200;
                serialPort.DataBits = 8;
                serialPort.Parity = Parity.None;
                serialPort.StopBits = StopBits.One;
                serialPort.Open();
                var factory = new ModbusFactory();
                IModbusMaster master = factory.CreateRtuMaster(serialPort);

                byte slaveId = 1;
                ushort startAddress = 9;

                // Reads registers 9 through 14; NModbus errors here are not caught.
                var regs = master.ReadHoldingRegisters(slaveId, startAddress, 6);

                string inputs = string.Empty;

                for(int i=0; i < 6; i++)
                {
                    // Labels each value with its register address, such as "Input 9=..."; the text
                    // box is then replaced, not appended to.
                    inputs += string.Format(string.Format("Input {0}={1}", startAddress + i, regs[i])) + Environment.NewLine;
                }
                txtConsole.Text = inputs;
                serialPort.Close();

            }
        }
    }
}
