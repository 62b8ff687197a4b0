/*
 * A serial-port test form for meters. It builds Modbus request frames from hex text boxes and
 * sends them over one shared SerialPort. It decodes the reply into labelled fields and register
 * lists, and it also sends and receives frames framed with 0x68 and 0x16. Port settings persist in
 * ComConfig.xml: CheckComXmlPath creates and applies the file at construction, FormCom_Load copies
 * it into the combo boxes and opens the port, and OpenCom writes the current choices back before
 * opening. Every send path calls a write-then-poll helper, which returns uppercase hex only after
 * the reply passes a CheckClass check; otherwise it returns an empty string, which the buttons
 * show as NG.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Xml;
using System.IO;
using System.Threading;
using System.Linq;

namespace ModbusTest
{
    public partial class FormCom : Form
    {
        /// <summary>
        /// The single port used by every send and read helper; it is static, so each method shares
        /// one open or closed state.
        /// </summary>
        public static SerialPort SerialPortMbus = new SerialPort();
        /// <summary>
        /// The configuration file lives next to the executable; each read and write of settings
        /// goes through this path.
        /// </summary>
        static string ComXmlPath = Application.StartupPath + @"\ComConfig.xml";

        /// <summary>
        /// Cached string forms of the saved settings. CheckComXmlPath and FormCom_Load refresh them
        /// from the file, and OpenCom overwrites them with the combo box values it saves.
        /// </summary>
        static string StrMbusPortName, StrMbusBaudRate, StrMbusParity, StrMbusDataBits, StrMbusStopBits, StrMbusDtr, StrMbusRts;
        /// <summary>
        /// The order matters: the controls must exist before anything touches them, the saved
        /// settings are applied to the port before the form shows, and the port list is then
        /// rebuilt from the ports the system reports now.
        /// </summary>
        public FormCom()
        {
            InitializeComponent();

            // If the file is missing, this writes the defaults and pushes the saved settings onto
            // SerialPortMbus before the form is loaded.
            CheckComXmlPath();

            // Only currently present port names are offered; a saved name that is no longer
            // present will not match any item when FormCom_Load sets the box text.
            cB_PortName.Items.Clear();

            string[] portNames = SerialPort.GetPortNames();
            foreach (string s in portNames)
            {
                cB_PortName.Items.Add(s);
            }
        }

        /// <summary>
        /// 串口配置文件是否存在检查
        /// </summary>
        public static void CheckComXmlPath()
        {
            // Each failure in here, such as a malformed file or a missing node or attribute, lands
            // in the catch block, which deletes the file so the next start writes fresh defaults.
            try
            {
                // The first run writes a file with one element per setting, each carrying a key
                // attribute used by the XPath lookups below and a value attribute holding the
                // text: COM1, 9600, None, 8, 1, false, false.
                if (!File.Exists(ComXmlPath))
                {
                    XmlDocument xDoc = new XmlDocument();

                    XmlNode node = xDoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
                    xDoc.AppendChild(node);

                    XmlElement root = xDoc.CreateElement("Mbus");
                    XmlElement port = xDoc.CreateElement("PortName");
                    port.SetAttribute("key", "portName");
                    port.SetAttribute("value", "COM1");
                    root.AppendChild(port);

                    XmlElement baud = xDoc.CreateElement("BaudRate");
                    baud.SetAttribute("key", "baudRate");
                    baud.SetAttribute("value", "9600");
                    root.AppendChild(baud);

                    XmlElement parity = xDoc.CreateElement("Parity");
                    parity.SetAttribute("key", "parity");
                    parity.SetAttribute("value", "None");
                    root.AppendChild(parity);

                    XmlElement databits = xDoc.CreateElement("DataBits");
                    databits.SetAttribute("key", "dataBits");
                    databits.SetAttribute("value", "8");
                    root.AppendChild(databits);

                    XmlElement stopbits = xDoc.CreateElement("StopBits");
                    stopbits.SetAttribute("key", "stopBits");
                    stopbits.SetAttribute("value", "1");
                    root.AppendChild(stopbits);

                    XmlElement dtr = xDoc.CreateElement("Dtr");
                    dtr.SetAttribute("key", "dtr");
                    dtr.SetAttribute("value", "false");
                    root.AppendChild(dtr);

                    XmlElement rts = xDoc.CreateElement("Rts");
                    rts.SetAttribute("key", "rts");
                    rts.SetAttribute("value", "false");
                    root.AppendChild(rts);

                    xDoc.AppendChild(root);
                    xDoc.Save(ComXmlPath);
                }

                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(ComXmlPath);

                // Each lookup selects by element name and key attribute; a missing node makes
                // SelectSingleNode return null and the following member access throws into the
                // catch.
                StrMbusPortName = xdoc.SelectSingleNode("/Mbus/PortName[@key='portName']").Attributes["value"].Value;
                StrMbusBaudRate = xdoc.SelectSingleNode("/Mbus/BaudRate[@key='baudRate']").Attributes["value"].Value;
                StrMbusParity = xdoc.SelectSingleNode("/Mbus/Parity[@key='parity']").Attributes["value"].Value;
                StrMbusDataBits = xdoc.SelectSingleNode("/Mbus/DataBits[@key='dataBits']").Attributes["value"].Value;
                StrMbusStopBits = xdoc.SelectSingleNode("/Mbus/StopBits[@key='stopBits']").Attributes["value"].Value;
                StrMbusDtr = xdoc.SelectSingleNode("/Mbus/Dtr[@key='dtr']").Attributes["value"].Value;
                StrMbusRts = xdoc.SelectSingleNode("/Mbus/Rts[@key='rts']").Attributes["value"].Value;


                SerialPortMbus.PortName = StrMbusPortName;
                // ToInt parses through float, so the text "9600" gives 9600 and unparsable text
                // gives 0.
                SerialPortMbus.BaudRate = ToInt(StrMbusBaudRate);
                // Stop-bit and parity text that matches no case leaves the port's current value
                // unchanged.
                switch (StrMbusStopBits)
                {
                    case "1":
                        SerialPortMbus.StopBits = StopBits.One;
                        break;
                    case "1.5":
                        SerialPortMbus.StopBits = StopBits.OnePointFive;
                        break;
                    case "2":
                        SerialPortMbus.StopBits = StopBits.Two;
                        break;
                }
                SerialPortMbus.DataBits = ToInt(StrMbusDataBits);
                switch (StrMbusParity)
                {
                    case "None":
                        SerialPortMbus.Parity = Parity.None;
                        break;
                    case "Even":
                        SerialPortMbus.Parity = Parity.Even;
                        break;
                    case "Mark":
                        SerialPortMbus.Parity = Parity.Mark;
                        break;
                    case "Odd":
                        SerialPortMbus.Parity = Parity.Odd;
                        break;
                    case "Space":
                        SerialPortMbus.Parity = Parity.Space;
                        break;
                }
                // Only the exact lowercase text "true" enables DTR or RTS; every other value,
                // including "True", disables it.
                switch (StrMbusDtr)
                {
                    case "true":
                        SerialPortMbus.DtrEnable = true;
                        break;
                    default:
                        SerialPortMbus.DtrEnable = false;
                        break;
                }
                switch (StrMbusRts)
                {
                    case "true":
                        SerialPortMbus.RtsEnable = true;
                        break;
                    default:
                        SerialPortMbus.RtsEnable = false;
                        break;
                }
            }
            catch (Exception ce)
            {
                // The message asks for a restart because the file is deleted right after and is
                // only recreated by the next call to this method.
                MessageBox.Show(ce.Message + " 请重新启动程序!");

                if (File.Exists(ComXmlPath))
                {
                    File.Delete(ComXmlPath);//删除文件
                }
            }
        }

        /// <summary>
        /// This runs after the constructor and reads the file again, then mirrors the values into
        /// the combo boxes and check boxes so OpenCom can apply them from the UI. Errors are
        /// swallowed, so a broken file leaves the form shown with the port closed.
        /// </summary>
        private void FormCom_Load(object sender, EventArgs e)
        {
            try
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(ComXmlPath);

                StrMbusPortName = xdoc.SelectSingleNode("/Mbus/PortName[@key='portName']").Attributes["value"].Value;
                StrMbusBaudRate = xdoc.SelectSingleNode("/Mbus/BaudRate[@key='baudRate']").Attributes["value"].Value;
                StrMbusParity = xdoc.SelectSingleNode("/Mbus/Parity[@key='parity']").Attributes["value"].Value;
                StrMbusDataBits = xdoc.SelectSingleNode("/Mbus/DataBits[@key='dataBits']").Attributes["value"].Value;
                StrMbusStopBits = xdoc.SelectSingleNode("/Mbus/StopBits[@key='stopBits']").Attributes["value"].Value;
                StrMbusDtr = xdoc.SelectSingleNode("/Mbus/Dtr[@key='dtr']").Attributes["value"].Value;
                StrMbusRts = xdoc.SelectSingleNode("/Mbus/Rts[@key='rts']").Attributes["value"].Value;

                // These boxes are DropDownList style, so setting Text selects the matching item.
                // Text that matches no item may leave a box empty, and OpenCom then refuses to
                // open.
                cB_PortName.Text = StrMbusPortName;
                cB_BaudRate.Text = StrMbusBaudRate;
                cB_Parity.Text = StrMbusParity;
                cB_DataBits.Text = StrMbusDataBits;
                cB_StopBits.Text = StrMbusStopBits;

                cB_Mbus_DTR.Checked = StrMbusDtr == "true";
                cB_Mbus_RTS.Checked = StrMbusRts == "true";


                // The button caption doubles as the state flag that btn_Ok_Click switches on, so
                // it must be set to one of the two exact strings used there.
                if (OpenCom())
                {
                    btn_Ok.Text = "关闭";
                    btn_Ok.ForeColor = Color.Green;
                }
                else
                {
                    btn_Ok.Text = "打开";
                    btn_Ok.ForeColor = Color.Red;
                }
                // The designer leaves "OK" in this label, so it is cleared until the first
                // exchange reports a result.
                lbl_Message.Text = "";
            }
            catch
            { }
        }

        /// <summary>
        /// The action toggles on the caption text, not on SerialPortMbus.IsOpen, so the caption
        /// must always be kept in step with the port by OpenCom and CloseCom callers.
        /// </summary>
        private void btn_Ok_Click(object sender, EventArgs e)
        {
            try
            {
                switch (btn_Ok.Text)
                {
                    case "关闭":
                        if (CloseCom())
                        {
                            btn_Ok.Text = "打开";
                            btn_Ok.ForeColor = Color.Red;
                        }
                        else
                            MessageBox.Show("关闭串口错误", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        break;
                    case "打开":
                        if (OpenCom())
                        {
                            btn_Ok.Text = "关闭";
                            btn_Ok.ForeColor = Color.Green;
                        }
                        else
                            MessageBox.Show("打开串口错误", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        break;
                }
            }
            catch
            {
            }
        }

        //打开串口
        bool OpenCom()
        {
            // The method closes the port first because SerialPort refuses a new PortName while
            // open. Any exception, for example a port already in use, returns false and leaves the
            // port closed.
            try
            {
                CloseCom();

                // Each setting must be chosen before anything is applied; the first empty box
                // shows its own warning and stops.
                if (cB_PortName.Text == string.Empty)
                {
                    MessageBox.Show("串口名称不能为空！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (cB_BaudRate.Text == string.Empty)
                {
                    MessageBox.Show("波特率不能为空！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (cB_Parity.Text == string.Empty)
                {
                    MessageBox.Show("校验位不能为空！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (cB_DataBits.Text == string.Empty)
                {
                    MessageBox.Show("数据位不能为空！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (cB_StopBits.Text == string.Empty)
                {
                    MessageBox.Show("停止位不能为空！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }


                SerialPortMbus.PortName = cB_PortName.Text;
                // The combo boxes only offer numeric text here, so ToInt gives the listed number,
                // e.g. "19200" gives 19200.
                SerialPortMbus.BaudRate = ToInt(cB_BaudRate.Text);

                // The item texts in the designer ("1", "1.5", "2" and the five parity names) match
                // these cases exactly, so every selectable item maps to an enum value.
                switch (cB_StopBits.Text)
                {
                    case "1":
                        SerialPortMbus.StopBits = StopBits.One;
                        break;

                    case "1.5":
                        SerialPortMbus.StopBits = StopBits.OnePointFive;
                        break;

                    case "2":
                        SerialPortMbus.StopBits = StopBits.Two;
                        break;
                }
                SerialPortMbus.DataBits = ToInt(cB_DataBits.Text);
                switch (cB_Parity.Text)
                {
                    case "None":
                        SerialPortMbus.Parity = Parity.None;
                        break;
                    case "Even":
                        SerialPortMbus.Parity = Parity.Even;
                        break;
                    case "Mark":
                        SerialPortMbus.Parity = Parity.Mark;
                        break;
                    case "Odd":
                        SerialPortMbus.Parity = Parity.Odd;
                        break;
                    case "Space":
                        SerialPortMbus.Parity = Parity.Space;
                        break;
                }

                SerialPortMbus.DtrEnable = cB_Mbus_DTR.Checked;
                SerialPortMbus.RtsEnable = cB_Mbus_RTS.Checked;


                // The settings are written back before the port is opened, so a choice that then
                // fails to open is still the one loaded next time.
                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(ComXmlPath);


                string str;
                // Each chained assignment stores the combo text both in the XML attribute and in
                // the matching static cache.
                xdoc.SelectSingleNode("/Mbus/PortName[@key='portName']").Attributes["value"].Value = str = cB_PortName.Text;
                StrMbusPortName = str;
                xdoc.SelectSingleNode("/Mbus/BaudRate[@key='baudRate']").Attributes["value"].Value = str = cB_BaudRate.Text;
                StrMbusBaudRate = str;
                xdoc.SelectSingleNode("/Mbus/Parity[@key='parity']").Attributes["value"].Value = str = cB_Parity.Text;
                StrMbusParity = str;
                xdoc.SelectSingleNode("/Mbus/DataBits[@key='dataBits']").Attributes["value"].Value = str = cB_DataBits.Text;
                StrMbusDataBits = str;
                xdoc.SelectSingleNode("/Mbus/StopBits[@key='stopBits']").Attributes["value"].Value = str = cB_StopBits.Text;
                StrMbusStopBits = str;
                // DTR and RTS are saved as the lowercase words "true" or "false", the only forms
                // CheckComXmlPath treats as enabled.
                StrMbusDtr = xdoc.SelectSingleNode("/Mbus/Dtr[@key='dtr']").Attributes["value"].Value = cB_Mbus_DTR.Checked ? "true" : "false";
                StrMbusRts = xdoc.SelectSingleNode("/Mbus/Rts[@key='rts']").Attributes["value"].Value = cB_Mbus_RTS.Checked ? "true" : "false";
                xdoc.Save(ComXmlPath);

                // Because CloseCom ran at the top, the port is closed here unless that close
                // failed.
                if (!SerialPortMbus.IsOpen)
                {
                    SerialPortMbus.Open();

                    lbl_State.Text = "打开";
                    lbl_State.ForeColor = System.Drawing.Color.Green;
                    // The settings panel is locked while the port is open, so the shown settings
                    // cannot drift from the applied ones; CloseCom unlocks it.
                    panel_Com.Enabled = false;

                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 关闭串口操作
        /// </summary>
        bool CloseCom()
        {
            // The method returns true when the port was already closed as well, so callers can
            // call it freely before reopening.
            try
            {
                if (SerialPortMbus.IsOpen)
                {
                    SerialPortMbus.Close();
                    lbl_State.Text = "关闭";
                    lbl_State.ForeColor = System.Drawing.Color.Red;
                    panel_Com.Enabled = true;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The value goes through ToFloat first, so text such as "12.0" also converts.
        /// Convert.ToInt32 on a float rounds half to even: 1.5 gives 2 and 2.5 gives 2. Any failure
        /// gives 0.
        /// </summary>
        private static int ToInt(object o)
        {
            try
            {
                return Convert.ToInt32(ToFloat(o));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// This parses a hex string to an int, e.g. "0001" gives 1 and "0026" gives 38. Text that
        /// does not parse gives 0 instead of throwing.
        /// </summary>
        private static int HexToInt(string s)
        {
            try
            {
                return Convert.ToInt32(s, 16);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// The value is parsed from its ToString text under the current culture; a null or
        /// unparsable input returns 0.
        /// </summary>
        private static float ToFloat(object o)
        {
            try
            {
                return Convert.ToSingle(o.ToString());
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// This converts the decimal address spinner to two uppercase hex digits, e.g. 26 gives
        /// "1A" and 2 gives "02". The spinner maximum of 255 keeps it within two digits.
        /// </summary>
        private void btn_10to16_Click(object sender, EventArgs e)
        {
            try
            {
                txt_Address16.Text = Convert.ToString(ToInt(txt_Address10.Value), 16).ToUpper().PadLeft(2, '0');
            }
            catch
            {
            }
        }


        /// <summary>
        /// This builds a Modbus request from the four hex boxes, appends CheckClass.crc_16's
        /// result, and sends it. It then spreads the reply over a register list and the labelled
        /// reading fields. Each field is only filled when the reply is long enough to hold it, so a
        /// short reply leaves the later fields empty.
        /// </summary>
        private void btn_Send_Click(object sender, EventArgs e)
        {
            try
            {
                // Every result field is cleared first, so values left from an earlier exchange
                // never mix with this reply.
                txt_Read.Text = string.Empty;
                txt_InletTemp.Text = string.Empty;
                txt_OutletTemp.Text = string.Empty;
                txt_CumulativeFlow.Text = string.Empty;
                txt_InstantaneousFlow.Text = string.Empty;
                txt_AccumulatedHeat.Text = string.Empty;
                txt_InstantaneousHeat.Text = string.Empty;
                txt_Send.Text = string.Empty;
                txt_Receive.Text = string.Empty;
                lbl_Message.Text = string.Empty;
                txt_AccumulatedCool.Text = string.Empty;
                txt_State.Text = string.Empty;
                tx_Time.Text = string.Empty;
                txt_Type.Text = string.Empty;
                txt_Vision.Text = string.Empty;
                txt_BaudRate.Text = string.Empty;
                txt_Address.Text = string.Empty;
                txt_ModbusAddress.Text = string.Empty;

                // Hand-typed short values are left-padded to full width, e.g. "3" becomes "03" and
                // "1" becomes "0001", so the frame has fixed field positions.
                txt_Address16.Text = txt_Address16.Text.PadLeft(2, '0');
                txt_Comand16.Text = txt_Comand16.Text.PadLeft(2, '0');
                txt_Length16.Text = txt_Length16.Text.PadLeft(4, '0');
                txt_Start16.Text = txt_Start16.Text.PadLeft(4, '0');
                string str;
                // With the defaults this gives "02" + "03" + "0001" + "0026", i.e. address 02,
                // command 03, start 0001 and count 0x26 = 38.
                str = txt_Address16.Text + txt_Comand16.Text + txt_Start16.Text + txt_Length16.Text;
                string CRC16;
                CRC16 = CheckClass.crc_16(str);

                txt_Send.Text = (str + CRC16).ToUpper();

                // This blocks while polling for up to about two seconds, pumping UI messages so
                // the form stays responsive.
                string s = WriteAndReadModbusCom(txt_Send.Text);

                if (s.Length > 0)
                {
                    //接收区填充
                    txt_Receive.Text = s;

                    // This is the start register from the request, not the count; it decides how
                    // many blank registers are inserted below.
                    int length = HexToInt(txt_Start16.Text);

                    //读数区显示

                    string s2 = s;
                    // For a start of N, N-1 groups of "0000" are built; with the default start 1
                    // none are built, and with start 3 two are.
                    string s3 = "";

                    for (int i = 1; i < length; i++)
                    {
                        s3 += "0000";
                    }
                    // The first six hex characters (three bytes: address, command and byte count)
                    // are kept, and the blanks are inserted after them. This keeps each field
                    // below at a fixed index whatever the start register, as if the read had begun
                    // at register 1.
                    s = s2.Substring(0, 6) + s3 + s2.Substring(6);

                    // This splits into two-character byte strings; strhex[0] to strhex[2] are the
                    // three header bytes.
                    string[] strhex = StrToHexString(s);


                    // Register i is shown as the two bytes strhex[2i+1] and strhex[2i+2]; register
                    // 1 is strhex[3] and strhex[4].
                    for (int i = 1; i < strhex.Length / 2; i++)
                    {
                        txt_Read.Text += "寄存器" + i + ":" + strhex[i * 2 + 1] + strhex[i * 2 + 2] + "\r\n";
                    }


                    // Each block below checks that the highest index it reads exists before
                    // reading it, e.g. Length > 8 allows strhex[8].
                    if (strhex.Length > 8)
                    {
                        // Registers 1 and 2 form one 32-bit value read as hex, e.g. "0000012C"
                        // gives 300. Register 3 then holds a unit code.
                        txt_InstantaneousFlow.Text = Convert.ToInt32(strhex[3] + strhex[4] + strhex[5] + strhex[6], 16).ToString("");

                        // Unit codes are compared as uppercase text, which matches because the
                        // reply hex is built with "X2"; an unknown code adds no unit.
                        switch (strhex[7] + strhex[8])
                        {
                            case "0B3B":
                                txt_InstantaneousFlow.Text += "  单位::1L/h";
                                break;
                            case "0B3C":
                                txt_InstantaneousFlow.Text += "  单位::10L/h";
                                break;
                            case "0B3D":
                                txt_InstantaneousFlow.Text += "  单位::100L/h";
                                break;
                        }
                    }
                    if (strhex.Length > 14)
                    {
                        // The power value comes from registers 4 and 5, and its unit code from
                        // register 6.
                        txt_InstantaneousHeat.Text = Convert.ToInt32(strhex[9] + strhex[10] + strhex[11] + strhex[12], 16).ToString("");
                        switch (strhex[13] + strhex[14])
                        {
                            case "0B2C":
                                txt_InstantaneousHeat.Text += "  单位::10W";
                                break;
                            case "0B2D":
                                txt_InstantaneousHeat.Text += "  单位::100W";
                                break;
                            case "0B2E":
                                txt_InstantaneousHeat.Text += "  单位::KW";
                                break;
                        }
                    }
                    if (strhex.Length > 20)
                    {
                        // The cumulative flow value comes from registers 7 and 8, and its unit
                        // code from register 9.
                        txt_CumulativeFlow.Text = Convert.ToInt32(strhex[15] + strhex[16] + strhex[17] + strhex[18], 16).ToString("");

                        switch (strhex[19] + strhex[20])
                        {
                            case "0C14":
                                txt_CumulativeFlow.Text += "  单位::10L";
                                break;
                            case "0C15":
                                txt_CumulativeFlow.Text += "  单位::100L";
                                break;
                            case "0C16":
                                txt_CumulativeFlow.Text += "  单位::m3";
                                break;
                        }
                    }
                    if (strhex.Length > 26)
                    {
                        // The cumulative heat value comes from registers 10 and 11, and its unit
                        // code from register 12.
                        txt_AccumulatedHeat.Text = Convert.ToInt32(strhex[21] + strhex[22] + strhex[23] + strhex[24], 16).ToString("");
                        switch (strhex[25] + strhex[26])
                        {
                            case "0C06":
                                txt_AccumulatedHeat.Text += "  单位::KWh";
                                break;
                            case "0C0E":
                                txt_AccumulatedHeat.Text += "  单位::1MJ";
                                break;
                            case "0C0F":
                                txt_AccumulatedHeat.Text += "  单位::10MJ";
                                break;
                        }
                    }



                    if (strhex.Length > 30)
                    {
                        // Temperatures are in hundredths of a degree: registers 13 and 14 as
                        // 0x00000A28 = 2600 give "26.00".
                        txt_InletTemp.Text = (Convert.ToInt32(strhex[27] + strhex[28] + strhex[29] + strhex[30], 16) * 0.01).ToString("F2") + "  单位::℃";
                    }
                    if (strhex.Length > 34)
                    {
                        // The outlet temperature is registers 15 and 16, scaled the same way.
                        txt_OutletTemp.Text = (Convert.ToInt32(strhex[31] + strhex[32] + strhex[33] + strhex[34], 16) * 0.01).ToString("F2") + "  单位::℃";
                    }
                    if (strhex.Length > 40)
                    {
                        // The cumulative cooling value is registers 17 and 18, and its unit code
                        // is register 19, which uses the same codes as heat.
                        txt_AccumulatedCool.Text = Convert.ToInt32(strhex[35] + strhex[36] + strhex[37] + strhex[38], 16).ToString("");
                        switch (strhex[39] + strhex[40])
                        {
                            case "0C06":
                                txt_AccumulatedCool.Text += "  单位::KWh";
                                break;
                            case "0C0E":
                                txt_AccumulatedCool.Text += "  单位::1MJ";
                                break;
                            case "0C0F":
                                txt_AccumulatedCool.Text += "  单位::10MJ";
                                break;
                        }
                    }
                    if (strhex.Length > 42)
                    {
                        // Register 20 is the status word; only its low byte, strhex[42], is
                        // decoded into fault flags.
                        txt_State.Text = strhex[41] + strhex[42];
                        byte ss = Convert.ToByte(strhex[42], 16);
                        string sss = string.Empty;
                        // Bits 0x20, 0x04 and 0x02 each add one fault text; e.g. 0x26 lists all
                        // three and 0x00 leaves the text after the colon empty.
                        if ((ss & 0x20) != 0)
                        {
                            sss += "电源故障;";
                        }
                        if ((ss & 0x04) != 0)
                        {

                            sss += "流量故障;";
                        }
                        if ((ss & 0x02) != 0)
                        {

                            sss += "温度故障;";
                        }
                        txt_State.Text += ":" + sss;
                    }
                    if (strhex.Length > 46)
                    {
                        // The working time is registers 21 and 22 as one hex number.
                        tx_Time.Text = Convert.ToInt32(strhex[43] + strhex[44] + strhex[45] + strhex[46], 16).ToString("");
                    }
                    if (strhex.Length > 70)
                    {
                        // The meter address is registers 33 and 34, shown as raw hex text without
                        // conversion.
                        txt_Address.Text = strhex[67] + strhex[68] + strhex[69] + strhex[70];
                    }
                    if (strhex.Length > 72)
                    {
                        // The Modbus address is register 35, shown in decimal, e.g. "0002" gives
                        // 2.
                        txt_ModbusAddress.Text = Convert.ToInt32(strhex[71] + strhex[72], 16).ToString("");
                    }
                    if (strhex.Length > 74)
                    {
                        // The type is register 36; "0001" is shown as a heat meter and every other
                        // code as a water meter.
                        txt_Type.Text = strhex[73] + strhex[74] + ((strhex[73] + strhex[74] == "0001") ? ":热表" : ":水表");
                    }
                    if (strhex.Length > 76)
                    {
                        // Register 37 as "0000" is shown as 9600 and every other value as 2400.
                        txt_BaudRate.Text = strhex[75] + strhex[76] + ((strhex[75] + strhex[76] == "0000") ? ":9600" : ":2400");
                    }
                    if (strhex.Length > 78)
                    {
                        txt_Vision.Text = strhex[77] + strhex[78];
                    }

                    // OK here means that a reply passed the check in ReadModbusCom, regardless of
                    // how many fields could be filled.
                    lbl_Message.Text = "OK";
                    lbl_Message.ForeColor = Color.Blue;
                }
                else
                {
                    lbl_Message.Text = "NG";
                    lbl_Message.ForeColor = Color.Red;
                }
            }
            catch
            {
            }
        }



        /// <summary>
        /// This waits mm milliseconds in 10 ms sleeps and pumps the message loop on each pass.
        /// Other clicks and events can therefore run while a send method is still waiting.
        /// </summary>
        private static void DelayMs(int mm)
        {
            DateTime current = DateTime.Now;
            while (current.AddMilliseconds(mm) > DateTime.Now)
            {
                Thread.Sleep(10);
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// 十六进制字符串转换为字节数组
        /// </summary>

        public static byte[] StrToHexByte(string hexString)
        {

            // Spaces are removed, then each pair of hex digits becomes one byte, e.g. "0203" gives
            // {0x02, 0x03}.
            hexString = hexString.Replace(" ", "");
            if ((hexString.Length % 2) != 0)
                hexString += " ";
            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            return returnBytes;
        }

        /// <summary>
        /// 写入和读取串口数据
        /// </summary>
        /// <param name="strWrite"></param>
        /// <returns></returns>
        static string WriteAndReadModbusCom(string strWrite)
        {
            // On a closed port this warns and returns empty, and any write or read exception also
            // returns empty; callers treat empty as no reply.
            try
            {
                if (SerialPortMbus.IsOpen)
                {
                    //写入
                    byte[] bytes = StrToHexByte(strWrite);
                    // Stale input is dropped before writing, so bytes left from an earlier
                    // exchange cannot be read as this reply.
                    SerialPortMbus.DiscardInBuffer();
                    SerialPortMbus.Write(bytes, 0, bytes.Length);

                    string ret = ReadModbusCom();
                    return ret;
                }
                else
                    MessageBox.Show(SerialPortMbus.PortName + "未打开", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// 读取串口数据
        /// </summary>
        /// <returns></returns>
        static string ReadModbusCom()
        {
            // This polls every 300 ms for about two seconds, appending each batch of bytes. It
            // returns the whole buffer as uppercase hex as soon as it passes
            // CheckClass.CheckCrcBytes; on timeout it returns empty.
            try
            {

                if (SerialPortMbus.IsOpen)
                {
                    //读取
                    DateTime startTime = System.DateTime.Now;
                    TimeSpan timeSpan = new TimeSpan(0);
                    string str = "";

                    List<byte> list = new List<byte>();

                    while (timeSpan.TotalSeconds < 2)
                    {
                        DelayMs(300);
                        int n = SerialPortMbus.BytesToRead;
                        if (n > 0)
                        {
                            byte[] buffer = new byte[n];
                            SerialPortMbus.Read(buffer, 0, n);
                            list.AddRange(buffer);

                            // More than four bytes are required before checking, and the check
                            // repeats after each new batch, so a reply arriving in pieces is
                            // accepted once complete.
                            if (list.Count > 4)
                            {
                                bool comok = CheckClass.CheckCrcBytes(list);
                                if (comok)
                                {
                                    return list.Aggregate(str, (string current, byte variable) => current + variable.ToString("X2"));
                                }
                            }
                        }
                        timeSpan = System.DateTime.Now - startTime;
                        System.Windows.Forms.Application.DoEvents();
                    }
                }

            }
            catch
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// This converts the decimal count to four uppercase hex digits, e.g. 38 gives "0026"; the
        /// maximum of 65535 is "FFFF".
        /// </summary>
        private void btn_Length10to16_Click(object sender, EventArgs e)
        {
            try
            {
                txt_Length16.Text = Convert.ToString(ToInt(txt_Length10.Value), 16).ToUpper().PadLeft(4, '0');
            }
            catch
            {
            }
        }

        /// <summary>
        /// This converts the decimal start to four hex digits, e.g. 1 gives "0001" and 300 gives
        /// "012C".
        /// </summary>
        private void btn_Start10to16_Click(object sender, EventArgs e)
        {
            try
            {
                txt_Start16.Text = Convert.ToString(ToInt(txt_Start10.Value), 16).ToUpper().PadLeft(4, '0');
            }
            catch
            {
            }
        }

        /// <summary>
        /// This converts the decimal command to two hex digits, e.g. 3 gives "03" and 16 gives
        /// "10".
        /// </summary>
        private void btn_Comand10to16_Click(object sender, EventArgs e)
        {
            try
            {
                txt_Comand16.Text = Convert.ToString(ToInt(txt_Comand10.Value), 16).ToUpper().PadLeft(2, '0');
            }
            catch
            {
            }
        }



        /// <summary>
        /// 转换字符串为string数组
        /// </summary>
        /// <param name="hexString"></param>
        /// <returns></returns>
        public static string[] StrToHexString(string hexString)
        {
            // This works like StrToHexByte but keeps each pair as text, e.g. "0203AB" gives {"02",
            // "03", "AB"}. Byte indexes then match the reply positions used by the readers.
            hexString = hexString.Replace(" ", "");
            if ((hexString.Length % 2) != 0)
                hexString += " ";
            string[] returnBytes = new string[hexString.Length / 2];
            for (int i = 0; i < (hexString.Length / 2); i++)
            {
                returnBytes[i] = (hexString.Substring(i * 2, 2));
            }
            return returnBytes;
        }




        /// <summary>
        /// This converts the float-tab address to two hex digits, as btn_10to16_Click does.
        /// </summary>
        private void btn_FloatAddress10to16_Click(object sender, EventArgs e)
        {
            try
            {
                txt_FloatAddress16.Text = Convert.ToString(ToInt(txt_FloatAddress10.Value), 16).ToUpper().PadLeft(2, '0');
            }
            catch
            {
            }
        }

        /// <summary>
        /// This converts the new address to two hex digits, e.g. 5 gives "05".
        /// </summary>
        private void btn_FloatNewAddress10to16_Click(object sender, EventArgs e)
        {
            try
            {
                txt_FloatNewAddress16.Text = Convert.ToString(ToInt(txt_FloatNewAddress10.Value), 16).ToUpper().PadLeft(2, '0');
            }
            catch
            {
            }
        }



        /// <summary>
        /// This sends command 04 from start 0000 for count 000A (ten registers) to the float-tab
        /// address, then decodes the reply as five 32-bit floats.
        /// </summary>
        private void btn_Read_Click(object sender, EventArgs e)
        {
            try
            {
                lbl_Message.Text = string.Empty;
                txt_Send.Text = string.Empty;
                txt_Receive.Text = string.Empty;
                txt_Read.Text = string.Empty;
                txt_FloatRead.Text = string.Empty;

                txt_FloatAddress16.Text = txt_FloatAddress16.Text.PadLeft(2, '0');
                string str;
                // With address "02" the frame body is "02040000000A", before the check value from
                // CheckClass.crc_16 is appended.
                str = txt_FloatAddress16.Text + "040000000A";
                string CRC16;
                CRC16 = CheckClass.crc_16(str);

                txt_Send.Text = (str + CRC16).ToUpper();

                string s = WriteAndReadModbusCom(txt_Send.Text);

                if (s.Length > 0)
                {
                    //接收区填充
                    txt_Receive.Text = s;

                    string[] strhex = StrToHexString(s);

                    //读数区显示
                    for (int i = 1; i < strhex.Length / 2; i++)
                    {
                        // This uses the same byte layout as btn_Send_Click: register i is
                        // strhex[2i+1] and strhex[2i+2].
                        txt_Read.Text += "寄存器" + i + ":" + strhex[i * 2 + 1] + strhex[i * 2 + 2] + "\r\n";
                    }


                    #region
                    // Each float takes two registers with the bytes of each register swapped, in
                    // the order strhex[4], [3], [6], [5]. BitConverter.ToSingle reads those four
                    // bytes in the machine's byte order.
                    txt_FloatRead.AppendText("瞬时流速: " + (BitConverter.ToSingle(StrToHexByte(strhex[4] + strhex[3] + strhex[6] + strhex[5]), 0)).ToString("F3") + "\r\n");
                    txt_FloatRead.AppendText("累积流量: " + (BitConverter.ToSingle(StrToHexByte(strhex[8] + strhex[7] + strhex[10] + strhex[9]), 0)).ToString("F4") + "\r\n");
                    txt_FloatRead.AppendText("上个月累积日流量: " + (BitConverter.ToSingle(StrToHexByte(strhex[12] + strhex[11] + strhex[14] + strhex[13]), 0)).ToString("F3") + "\r\n");
                    // The running value is formatted with "F0", so it is rounded to a whole
                    // number.
                    txt_FloatRead.AppendText("累积运行: " + (BitConverter.ToSingle(StrToHexByte(strhex[16] + strhex[15] + strhex[18] + strhex[17]), 0)).ToString("F0") + "\r\n");
                    // The alarm float is rounded to text with "F0" and only the text "2" maps to a
                    // named alarm. Any other value, including 0, shows an empty alarm.
                    string s2 = (BitConverter.ToSingle(StrToHexByte(strhex[20] + strhex[19] + strhex[22] + strhex[21]), 0)).ToString("F0");
                    switch (s2)
                    {
                        case "2":
                            s2 = "空管报警";
                            break;
                        default:
                            s2 = "";
                            break;
                    }
                    txt_FloatRead.AppendText("错误报警: " + s2 + "\r\n");

                    #endregion
                    lbl_Message.Text = "OK";
                    lbl_Message.ForeColor = Color.Blue;
                }
                else
                {
                    lbl_Message.Text = "NG";
                    lbl_Message.ForeColor = Color.Red;
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// This writes the new address with command 06: "06" + register "0023" + value "00" + new
        /// address. For example 02 to 05 gives "020600230005" before the check value.
        /// </summary>
        private void btn_SetAddress_Click(object sender, EventArgs e)
        {
            try
            {
                lbl_Message.Text = string.Empty;
                txt_Send.Text = string.Empty;
                txt_Receive.Text = string.Empty;
                txt_Read.Text = string.Empty;
                txt_FloatAddress16.Text = txt_FloatAddress16.Text.PadLeft(2, '0');
                txt_FloatNewAddress16.Text = txt_FloatNewAddress16.Text.PadLeft(2, '0');
                string str;

                str = txt_FloatAddress16.Text + "06002300" + txt_FloatNewAddress16.Text;
                string CRC16;
                CRC16 = CheckClass.crc_16(str);

                txt_Send.Text = (str + CRC16).ToUpper();

                //设置地址
                string s = WriteAndReadModbusCom(txt_Send.Text); 
                if (s.Length > 0)
                {
                    //接收区填充
                    txt_Receive.Text = s;

                    string[] strhex = StrToHexString(s);

                    //读数区显示
                    for (int i = 1; i < strhex.Length / 2; i++)
                    {
                        // This list starts at strhex[2] for register 1, one byte earlier than the
                        // read handlers use.
                        txt_Read.Text += "寄存器" + i + ":" + strhex[i * 2 + 0] + strhex[i * 2 + 1] + "\r\n";
                    }


                    lbl_Message.Text = "OK";
                    lbl_Message.ForeColor = Color.Blue;


                    // After a confirmed reply the current address box takes the new address, so
                    // the next read or set goes to the meter's new address.
                    txt_FloatAddress16.Text = txt_FloatNewAddress16.Text;
                }
                else
                {
                    lbl_Message.Text = "NG";
                    lbl_Message.ForeColor = Color.Red;
                }
            }
            catch
            {
            }

        }

        #region mbus对表
        /// <summary>
        /// This requests the meter address with a wildcard request. It shows OK or NG by whether a
        /// checked reply came back, and fills the address box from a long enough reply.
        /// </summary>
        private void btn_AddressRead_Click(object sender, EventArgs e)
        {
            lbl_Message.Text = string.Empty;
            txt_MbusSend.Text = string.Empty;
            txt_MbusReceive.Text = string.Empty;
            errorCom.Clear();
            if (!SerialPortMbus.IsOpen)
            {
                MessageBox.Show("串口未打开", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            errorCom.Clear();
            txt_MbusAddress.Text = string.Empty;

            //国家标准：FEFEFE 68 6820AAAAAAAAAAAAAA 2603010000 3D 16
            string str = "6820AAAAAAAAAAAAAA" + "2603010000";
            // The string returned by GetCheckSumCode goes between the "FEFEFE" preamble and the
            // "16" end byte, so it forms the whole body of the frame sent.
            string CRC16 = CheckClass.GetCheckSumCode(str);

            string s = WriteAndReadMbusCom("FEFEFE" + CRC16 + "16");

            lbl_Message.Text = (s.Length == 0) ? "NG" : "OK"; ;
            lbl_Message.ForeColor = (s.Length == 0) ? Color.Red : Color.Green;

            // 42 hex characters are 21 bytes. The device address is bytes 14 to 17 (characters 28
            // to 35) and the manufacturer code is bytes 18 to 20 (characters 36 to 41), each
            // byte-reversed. The displayed text is manufacturer then device, 14 characters, the
            // length btn_MbusSend_Click requires.
            if (s.Length >= 42)
            {
                //接收区填充    
                //6820-10106476-表地址：76102001-10147-28 34 01 01-E3 48 1F-16
                txt_MbusAddress.Text = StringToManufactorAddressString(s.Substring(36, 6)) + StringToDeviceAddressString(s.Substring(28, 8));
            }
        }
        /// <summary>
        /// 字符串转为厂商地址
        /// </summary>
        /// <param name="strAddress"></param>
        /// <returns></returns>
        static string StringToManufactorAddressString(string strAddress)
        {
            try
            {
                // The byte order of three bytes is reversed, e.g. "563412" gives "123456"; any
                // other length gives an empty string.
                if (strAddress.Length == 6)
                {
                    return strAddress.Substring(4, 2) + strAddress.Substring(2, 2) + strAddress.Substring(0, 2);
                }
            }
            catch
            { }
            return string.Empty;
        }
        /// <summary>
        /// 字符串转为设备地址
        /// </summary>
        /// <param name="strAddress"></param>
        /// <returns></returns>
        static string StringToDeviceAddressString(string strAddress)
        {
            try
            {
                // The byte order of four bytes is reversed, e.g. "78563412" gives "12345678"; any
                // other length gives an empty string.
                if (strAddress.Length == 8)
                {
                    return strAddress.Substring(6, 2) + strAddress.Substring(4, 2) + strAddress.Substring(2, 2) + strAddress.Substring(0, 2);
                }
            }
            catch
            { }
            return string.Empty;
        }

        //写入和读取串口数据
        private string WriteAndReadMbusCom(string strToWrite)
        {
            // The outgoing frame is shown even when the port is closed, before the warning.
            try
            {
                txt_MbusSend.Text = strToWrite;
                if (SerialPortMbus.IsOpen)
                {
                    string ret = "";
                    // Up to three attempts are made, each with a fresh discard and write, and 100
                    // ms pass between failed attempts. The first reply accepted by ReadMbusCom
                    // ends the loop; if every attempt fails, the result is empty.
                    for (int i = 0; i < 3; i++)
                    {
                        //写入
                        byte[] bytes = StrToHexByte(strToWrite);
                        SerialPortMbus.DiscardInBuffer();
                        SerialPortMbus.Write(bytes, 0, bytes.Length);

                        ret = ReadMbusCom();
                        if (ret.Length > 0)
                        {
                            txt_MbusReceive.Text = ret;
                            break;
                        }

                        DelayMs(100);
                    }
                    return ret;
                }
                else
                    MessageBox.Show(SerialPortMbus.PortName + "未打开", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch
            {
            }
            return string.Empty;
        }

        //读取串口数据
        static string ReadMbusCom()
        {
            // This polls every 50 ms for about two seconds and accumulates bytes. It returns them
            // as uppercase hex once the buffer starts with 0x68, ends with 0x16 and passes
            // CheckClass.CheckSumBytes; on timeout it returns empty.
            try
            {

                if (SerialPortMbus.IsOpen)
                {
                    //读取
                    DateTime startTime = System.DateTime.Now;
                    TimeSpan timeSpan = new TimeSpan(0);
                    string str = "";

                    List<byte> list = new List<byte>();

                    while (timeSpan.TotalSeconds < 2)
                    {
                        DelayMs(50);

                        int n = SerialPortMbus.BytesToRead;
                        if (n <= 0)
                        {
                            // When nothing has arrived, only the clock and message pump advance
                            // before the next poll.
                            timeSpan = System.DateTime.Now - startTime;
                            System.Windows.Forms.Application.DoEvents();
                            continue;
                        }

                        byte[] buffer = new byte[n];
                        SerialPortMbus.Read(buffer, 0, n);
                        list.AddRange(buffer);

                        // Checking waits for more than three bytes; leading bytes before the first
                        // 0x68, such as a 0xFE preamble echo, are then dropped.
                        if (list.Count > 3)
                        {
                            //丢弃帧头0x68之前的字节
                            if (list[0] != 0x68)
                            {
                                while (list.Count > 0)
                                {
                                    if (list[0] != 0x68)
                                        list.RemoveAt(0);
                                    else
                                        break;

                                    System.Windows.Forms.Application.DoEvents();
                                }
                            }

                            if (list.Count > 0 && list[0] == 0x68)
                            {
                                // A 0x16 last byte is only a candidate end, since it can also
                                // occur inside a frame; the checksum decides, and otherwise
                                // reading goes on.
                                if (list[list.Count - 1] == 0x16)
                                {
                                    bool comok = CheckClass.CheckSumBytes(list);
                                    if (comok)
                                    {
                                        return list.Aggregate(str, (string current, byte variable) => current + variable.ToString("X2"));
                                    }
                                }
                            }
                        }

                        timeSpan = System.DateTime.Now - startTime;
                        System.Windows.Forms.Application.DoEvents();
                    }
                }

            }
            catch
            {
            }
            return string.Empty;
        }
        #endregion

        /// <summary>
        /// This sends a frame to a meter chosen by the 14-character address shown by
        /// btn_AddressRead_Click: title, address, command and content are joined, then framed like
        /// the address read.
        /// </summary>
        private void btn_MbusSend_Click(object sender, EventArgs e)
        {
            try
            {
                bool ok = true;

                lbl_Message.Text = string.Empty;
                txt_MbusSend.Text = string.Empty;
                txt_MbusReceive.Text = string.Empty;
                errorCom.Clear();
                if (!SerialPortMbus.IsOpen)
                {
                    MessageBox.Show("串口未打开", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The address must be exactly 14 hex characters (7 bytes); otherwise the error
                // icon is set on the box and nothing is sent.
                if (txt_MbusAddress.Text.Length != 7 * 2)
                {
                    errorCom.SetError(txt_MbusAddress, "地址错误！");
                    ok = false;
                }

                if (!ok)
                    return;

                // The displayed order is manufacturer (3 bytes) then device (4 bytes), each
                // already byte-reversed. Reversing each part again and putting the device first
                // restores the order they had in the received frame.
                string s1 = txt_MbusAddress.Text.Substring(0, 6);
                string mftAddress = s1.Substring(4, 2) + s1.Substring(2, 2) + s1.Substring(0, 2);//厂商代码，低字节在前
                string s2 = txt_MbusAddress.Text.Substring(6, 8);
                string devAddress = s2.Substring(6, 2) + s2.Substring(4, 2) + s2.Substring(2, 2) + s2.Substring(0, 2);//表地址，低字节在前
                string curDat = devAddress + mftAddress;

                // With the defaults this is "6820" + 14 address characters + "21070F0000" +
                // "00000000".
                string s = txt_MbusTitle.Text + curDat + txt_MbusCommand.Text + txt_MbusContent.Text;
                string CRC16 = CheckClass.GetCheckSumCode(s);

                string ss = WriteAndReadMbusCom("FEFEFE" + CRC16 + "16");

                // The reply is only judged present or absent here; its content is shown in the
                // receive box by WriteAndReadMbusCom and is not decoded.
                lbl_Message.Text = (ss.Length == 0) ? "NG" : "OK"; ;
                lbl_Message.ForeColor = (ss.Length == 0) ? Color.Red : Color.Green;
            }
            catch
            {
            }
        }
    }
}
