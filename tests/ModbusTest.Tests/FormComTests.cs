/*
 * Drives the ModBus window through its controls against a device process on a pseudo-terminal
 * line. It checks the settings file, the port state, the hex converters and the decoded replies of
 * the Modbus and M-Bus tabs. Each test builds the window with Start, which removes the settings
 * file first. Most tests open the port by picking the line's path in cB_PortName and pressing
 * btn_Ok, and StartOpen does both for a device loaded with register lines. Message boxes are
 * closed by Ui.Dismissing and their texts compared, and Dispose closes FormCom.SerialPortMbus,
 * which is static and so outlives each form.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace ModbusTest.Tests
{
    /// <summary>
    /// The "ModBus" window as Program starts it, against the heat meter stand-in on /dev/ttyUSB42
    /// (listed by SerialPort.GetPortNames, so the window offers it).
    /// </summary>
    public class FormComTests : IDisposable
    {
        /// <summary>
        /// Absolute path where Line links the program end of the pseudo-terminal pair; the tests
        /// pick this same string in cB_PortName.
        /// </summary>
        const string Port = "/dev/ttyUSB42";
        Line line;
        FormCom form;

        /// <summary>
        /// Starts the window with no settings file, dismissing the warning that the stored COM1
        /// is not a port here, and gives the warnings.
        /// </summary>
        System.Collections.Generic.List<string> Start()
        {
            // Without the file the window writes its defaults, so every test starts from the same
            // settings whatever an earlier test saved.
            File.Delete(CommonClass.ComXmlPath);
            form = new FormCom();
            // Show runs inside Dismissing, so boxes raised while the window loads are closed and
            // their texts returned instead of blocking the test.
            return Ui.Dismissing(form.Show);
        }

        /// <summary>
        /// A heat meter at slave 2 on the line, picked in the window and opened.
        /// </summary>
        void StartOpen(params string[] registers)
        {
            // The line and device are set up before Start, so the path already exists when the
            // window loads its port list.
            line = new Line(Port).WithDevice(registers);
            Start();
            form.Find<ComboBox>("cB_PortName").SelectedItem = Port;
            form.Press("btn_Ok");
        }

        public void Dispose()
        {
            // The port is static, so it is closed here to keep the next test's window from finding
            // it open, and before line.Dispose, while the pty still exists.
            FormCom.SerialPortMbus.Close();
            form?.Dispose();
            line?.Dispose();
        }

        [Fact]
        public void StartWritesDefaultSettingsAndShowsThem()
        {
            // Loading raises exactly one box, the port-name warning, and opens nothing.
            Assert.Equal(new[] { "串口名称不能为空！" }, Start());

            var xml = new XmlDocument();
            xml.Load(CommonClass.ComXmlPath);
            // Reads the value attribute of each /Mbus/<name> element in this order and joins them
            // with spaces.
            Assert.Equal("COM1 9600 None 8 1 false false", string.Join(" ", new[] { "PortName", "BaudRate", "Parity", "DataBits", "StopBits", "Dtr", "Rts" }
                .Select(name => xml.SelectSingleNode("/Mbus/" + name).Attributes["value"].Value)));
            Assert.Equal("9600 None 8 1", string.Join(" ", new[] { "cB_BaudRate", "cB_Parity", "cB_DataBits", "cB_StopBits" }.Select(name => form.Find<ComboBox>(name).Text)));
            Assert.Equal("打开", form.Find<Button>("btn_Ok").Text);
            // Loading the defaults fills the boxes but does not open the port.
            Assert.False(FormCom.SerialPortMbus.IsOpen);
        }

        [Fact]
        public void PortOpenSavesTheSettingsAndCloseUnlocks()
        {
            line = new Line(Port);
            Start();
            form.Find<ComboBox>("cB_PortName").SelectedItem = Port;
            form.Find<ComboBox>("cB_BaudRate").SelectedItem = "19200";
            form.Find<ComboBox>("cB_Parity").SelectedIndex = -1;
            // With parity cleared to index -1, the validation warning comes first, then the open
            // error, and the port stays closed.
            Assert.Equal(new[] { "校验位不能为空！", "打开串口错误" }, Ui.Dismissing(() => form.Press("btn_Ok")));
            Assert.False(FormCom.SerialPortMbus.IsOpen);

            form.Find<ComboBox>("cB_Parity").SelectedItem = "Even";
            form.Press("btn_Ok");

            // Once open, the state label and button swap texts, panel_Com is disabled so settings
            // cannot change, and the chosen values are written to the file and applied to the
            // port.
            Assert.True(FormCom.SerialPortMbus.IsOpen);
            Assert.Equal("打开", form.Find<Label>("lbl_State").Text);
            Assert.Equal("关闭", form.Find<Button>("btn_Ok").Text);
            Assert.False(form.Find<Panel>("panel_Com").Enabled);
            string saved = File.ReadAllText(CommonClass.ComXmlPath);
            Assert.Contains("value=\"" + Port + "\"", saved);
            Assert.Contains("value=\"19200\"", saved);
            Assert.Contains("value=\"Even\"", saved);
            Assert.Equal(19200, FormCom.SerialPortMbus.BaudRate);

            // The same button closes the port and reverses each of those changes.
            form.Press("btn_Ok");

            Assert.False(FormCom.SerialPortMbus.IsOpen);
            Assert.Equal("关闭", form.Find<Label>("lbl_State").Text);
            Assert.True(form.Find<Panel>("panel_Com").Enabled);
        }

        [Fact]
        public void DecimalToHexButtonsPadEachField()
        {
            // No line is needed, since the conversions never touch the port.
            Start();
            // Each case gives the decimal box, its button, the hex box, the input and the expected
            // hex. Address, command and both float-address fields give two digits (10 → 0A, 17 →
            // 11), while start and length give four (300 = 0x12C → 012C, 38 = 0x26 → 0026).
            var cases = new[]
            {
                Tuple.Create("txt_Address10", "btn_10to16", "txt_Address16", 10, "0A"),
                Tuple.Create("txt_Start10", "btn_Start10to16", "txt_Start16", 300, "012C"),
                Tuple.Create("txt_Length10", "btn_Length10to16", "txt_Length16", 38, "0026"),
                Tuple.Create("txt_Comand10", "btn_Comand10to16", "txt_Comand16", 4, "04"),
                Tuple.Create("txt_FloatAddress10", "btn_FloatAddress10to16", "txt_FloatAddress16", 17, "11"),
                Tuple.Create("txt_FloatNewAddress10", "btn_FloatNewAddress10to16", "txt_FloatNewAddress16", 5, "05"),
            };
            var tabs = form.Find<TabControl>("tabControl1");
            foreach (var c in cases)
            {
                var box = form.Find<NumericUpDown>(c.Item1);
                // The cast relies on each decimal box sitting directly on a tab page, and that
                // page is made current before the value is set and the button pressed.
                tabs.SelectedTab = (TabPage)box.Parent;
                box.Value = c.Item4;
                form.Press(c.Item2);
                Assert.Equal(c.Item5, form.Find<TextBox>(c.Item3).Text);
            }
        }

        [Fact]
        public void SendDecodesTheHeatMeterOrShowsNg()
        {
            // Each string is a register number and its value. Register 35 makes the device slave
            // 2. Registers 14 and 16 hold temperatures in hundredths (2600 → 26.00, 2050 → 20.50).
            // Register 20 holds the state word 38 = 0x26, shown with three fault texts, and
            // registers 36–38 hold type 1, baud code 0 and version 258 = 0x0102.
            StartOpen("1 0", "2 1234", "3 2875", "13 0", "14 2600", "15 0", "16 2050", "20 38", "35 2", "36 1", "37 0", "38 258");

            form.Press("btn_Send");

            Assert.Equal("OK", form.Find<Label>("lbl_Message").Text);
            // The request is slave 02, function 03, start 0001 and count 0026 (38 registers),
            // followed by the two CRC bytes.
            Assert.Equal("02030001002695E3", form.Find<TextBox>("txt_Send").Text);
            Assert.Equal("1234  单位::1L/h", form.Find<TextBox>("txt_InstantaneousFlow").Text);
            Assert.Equal("26.00  单位::℃", form.Find<TextBox>("txt_InletTemp").Text);
            Assert.Equal("20.50  单位::℃", form.Find<TextBox>("txt_OutletTemp").Text);
            Assert.Equal("0026:电源故障;流量故障;温度故障;", form.Find<TextBox>("txt_State").Text);
            Assert.Equal("2", form.Find<TextBox>("txt_ModbusAddress").Text);
            Assert.Equal("0001:热表", form.Find<TextBox>("txt_Type").Text);
            Assert.Equal("0000:9600", form.Find<TextBox>("txt_BaudRate").Text);
            Assert.Equal("0102", form.Find<TextBox>("txt_Vision").Text);

            // A later start register is padded in, so the list keeps the meter's numbering.
            form.Find<TextBox>("txt_Start16").Text = "0003";
            form.Find<TextBox>("txt_Length16").Text = "0001";
            form.Press("btn_Send");
            // Register 3 holds 2875 = 0x0B3B, and registers 1 and 2 are filled with 0000 ahead of
            // it.
            Assert.StartsWith("寄存器1:0000\r\n寄存器2:0000\r\n寄存器3:0B3B\r\n", form.Find<RichTextBox>("txt_Read").Text);

            // Nothing answers at slave 3, so the status reads NG and the decoded fields are
            // emptied.
            form.Find<TextBox>("txt_Address16").Text = "03";
            form.Press("btn_Send");
            Assert.Equal("NG", form.Find<Label>("lbl_Message").Text);
            Assert.Equal("", form.Find<TextBox>("txt_InstantaneousFlow").Text);
        }

        /// <summary>
        /// Turns each float into two register lines, low word at 2i and high word at 2i+1: 1.5f is
        /// 0x3FC00000, so register 0 gets 0 and register 1 gets 16320. The final 35 2 makes the
        /// device answer as slave 2.
        /// </summary>
        static string[] Floats(params float[] values)
        {
            return values.SelectMany((value, i) =>
            {
                uint bits = BitConverter.ToUInt32(BitConverter.GetBytes(value), 0);
                return new[] { i * 2 + " " + (bits & 0xFFFF), i * 2 + 1 + " " + (bits >> 16) };
            }).Concat(new[] { "35 2" }).ToArray();
        }

        [Fact]
        public void ReadShowsTheFiveFloats()
        {
            StartOpen(Floats(1.5f, 1234.5f, 2.25f, 100f, 2f));
            form.Find<TabControl>("tabControl1").SelectedIndex = 1;

            form.Press("btn_Read");

            Assert.Equal("OK", form.Find<Label>("lbl_Message").Text);
            // The five values appear in register order, and the fifth, 2, is shown as an alarm
            // text rather than a number.
            Assert.Equal("瞬时流速: 1.500\n累积流量: 1234.5000\n上个月累积日流量: 2.250\n累积运行: 100\n错误报警: 空管报警\n",
                form.Find<RichTextBox>("txt_FloatRead").Text.Replace("\r", ""));
        }

        [Fact]
        public void SetAddressMovesTheMeterAndLaterReadsUseIt()
        {
            StartOpen("35 2");
            form.Find<TabControl>("tabControl1").SelectedIndex = 1;
            form.Find<TextBox>("txt_FloatNewAddress16").Text = "05";

            form.Press("btn_SetAddress");

            Assert.Equal("OK", form.Find<Label>("lbl_Message").Text);
            // After a successful write the read-address box follows the new address, so the next
            // btn_Read goes to slave 5.
            Assert.Equal("05", form.Find<TextBox>("txt_FloatAddress16").Text);
            form.Press("btn_Read");
            Assert.Equal("OK", form.Find<Label>("lbl_Message").Text);
            // The reply header is slave 05, function 04 and byte count 0x14 = 20 bytes, the ten
            // registers of the five floats.
            Assert.StartsWith("050414", form.Find<TextBox>("txt_Receive").Text);
        }

        [Fact]
        public void MbusAddressReadTakesAShortReplyWithoutAnAddress()
        {
            // No device runs here; the test answers the request itself through line.Answer.
            line = new Line(Port);
            Start();
            form.Find<TabControl>("tabControl1").SelectedIndex = 2;
            form.Find<ComboBox>("cB_PortName").SelectedItem = Port;
            form.Press("btn_Ok");
            // A whole frame with its sum, but no data to hold an address.
            line.Answer(19, CheckClass.HexString2Bytes(CheckClass.GetCheckSumCode("6820AAAAAAAAAAAAAAA600") + "16"));

            // Answer is already waiting for the 19-byte request in the background, so the press
            // can complete.
            form.Press("btn_AddressRead");

            Assert.Equal("OK", form.Find<Label>("lbl_Message").Text);
            // The frame is accepted, so the status is OK, but the address box stays empty.
            Assert.Equal("", form.Find<TextBox>("txt_MbusAddress").Text);
        }

        [Fact]
        public void MbusReadsTheAddressAndSendsToIt()
        {
            // The mbus line gives the device the address it reports on the M-Bus tab.
            line = new Line(Port).WithDevice("35 2", "mbus 11223312345678");
            Start();
            form.Find<TabControl>("tabControl1").SelectedIndex = 2;
            // Before the port is opened, the read only warns that the port is not open.
            Assert.Equal(new[] { "串口未打开" }, Ui.Dismissing(() => form.Press("btn_AddressRead")));
            form.Find<ComboBox>("cB_PortName").SelectedItem = Port;
            form.Press("btn_Ok");

            form.Press("btn_AddressRead");

            Assert.Equal("OK", form.Find<Label>("lbl_Message").Text);
            Assert.Equal("11223312345678", form.Find<TextBox>("txt_MbusAddress").Text);

            form.Press("btn_MbusSend");

            Assert.Equal("OK", form.Find<Label>("lbl_Message").Text);
            // The request opens with three FE bytes, then 68 20 and the address 11223312345678
            // with its seven bytes reversed (78 56 34 12 33 22 11), and ends with sum 39 and 16.
            Assert.Equal("FEFEFE682078563412332211" + "21070F000000000000" + "3916", form.Find<TextBox>("txt_MbusSend").Text);
            Assert.StartsWith("682078563412332211A10A0F0000", form.Find<TextBox>("txt_MbusReceive").Text);

            // Thirteen digits, one short of fourteen, so no frame goes out: the private errorCom,
            // read by reflection, flags the box and the send box is cleared.
            form.Find<TextBox>("txt_MbusAddress").Text = "1122331234567";
            form.Press("btn_MbusSend");
            var errors = (ErrorProvider)typeof(FormCom).GetField("errorCom", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.Equal("地址错误！", errors.GetError(form.Find<TextBox>("txt_MbusAddress")));
            Assert.Equal("", form.Find<TextBox>("txt_MbusSend").Text);
        }
    }
}
