/*
 * Holds the program's shared state and helpers as static members: serial ports for several
 * devices, settings read from XML files beside the executable, and conversions between decimal,
 * float and hex text. Each Check*XmlPath method writes a file of defaults when none exists, then
 * loads it and copies its values into static fields; the two serial loaders also apply those
 * values to their SerialPort objects. Each WriteAndRead* method discards a port's input buffer,
 * writes a command given as hex text and hands off to a Read* method, which polls BytesToRead
 * until a recognisable reply arrives or time runs out. Waits go through DelayMs, which pumps the
 * Windows message loop, so UI events can run in the middle of any exchange.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;

namespace ModbusTest
{
    /// <summary>
    /// Every member is static, so all forms share one set of ports, settings and lists. The
    /// SerialPort objects are created once, when the class is first used, and the methods here only
    /// configure them and never replace them. SendCount and LsSearch together steer
    /// WriteAndReadPlcCom. OfflineFlag makes ReadMbusCom and ReadPlcCom return fixed data without
    /// reading a port.
    /// </summary>
    public class CommonClass
    {
        #region 对象

        /// <summary>
        /// mbus串口
        /// </summary>
        public static SerialPort SerialPortMbus = new SerialPort();

        /// <summary>
        /// Plc控制串口
        /// </summary>
        public static SerialPort SerialPortPlcControl = new SerialPort();

        /// <summary>
        /// 气味串口
        /// </summary>
        public static SerialPort SerialPortSaid = new SerialPort();

        /// <summary>
        /// 小气味串口
        /// </summary>
        public static SerialPort SerialPortSmallSaid = new SerialPort();

        /// <summary>
        /// 温度设置串口
        /// </summary>
        public static SerialPort SerialPortTempSet = new SerialPort();

        /// <summary>
        /// 变频控制串口
        /// </summary>
        public static SerialPort SerialPortFrequencyControl = new SerialPort();

        /// <summary>
        /// 标准源串口
        /// </summary>
        public static SerialPort SerialPortStandardTemperature = new SerialPort();

        /// <summary>
        /// 表型变化标志
        /// </summary>
        public static bool FormChange = false;

        #endregion

        #region 字段

        /// <summary>
        /// 串口发送计数
        /// </summary>
        public static int SendCount = 0;

        /// <summary>
        /// 用户名称
        /// </summary>
        public static string UserName = string.Empty;

        /// <summary>
        /// 公司名称
        /// </summary>
        public static string CompanyName;

        /// <summary>
        /// 公司Logo
        /// </summary>
        public static Icon CompanyLogo;

        /// <summary>
        /// 厂家地址号
        /// </summary>
        public static int IntEquipmentId;

        /// <summary>
        /// 规格
        /// </summary>
        public static string MeterType;

        /// <summary>
        /// 规格索引
        /// </summary>
        public static int TypeIndex;

        /// <summary>
        /// 用户索引
        /// </summary>
        public static int UserIndex;

        /// <summary>
        /// 保存路径
        /// </summary>
        public static string SavePath;

        /// <summary>
        /// 保存文件夹路径
        /// </summary>
        public static string SaveDirectoryPath;

        /// <summary>
        /// 是否跳过前置操作
        /// </summary>
        public static string JumpInitialize;

        /// <summary>
        /// 保存执行命令集群
        /// </summary>
        public static readonly List<string> LsInitialization = new List<string>();

        /// <summary>
        /// 保存搜表命令集群
        /// </summary>
        public static readonly List<string> LsSearch = new List<string>();

        /// <summary>
        /// System 配置文件保存位置
        /// </summary>
        public static string SystemXmlPath = Application.StartupPath + "\\SystemConfig.xml";

        /// <summary>
        /// Com 配置文件保存位置
        /// </summary>
        public static string ComXmlPath = Application.StartupPath + "\\ComConfig.xml";

        /// <summary>
        /// StandardTemperature 配置文件保存位置
        /// </summary>
        public static string StandardTemperatureComXmlPath = Application.StartupPath + "\\StandardTemperatureComConfig.xml";

        /// <summary>
        /// Flow配置文件保存位置
        /// </summary>
        public static string FlowXmlPath = Application.StartupPath + "\\FlowConfig.xml";

        /// <summary>
        /// Warm配置文件保存位置
        /// </summary>
        public static string WarmXmlPath = Application.StartupPath + "\\WarmConfig.xml";

        /// <summary>
        /// Mbus串口配置文件
        /// </summary>
        public static string StrMbusPortName, StrMbusBaudRate, StrMbusParity, StrMbusDataBits, StrMbusStopBits, StrMbusDtr, StrMbusRts;

        /// <summary>
        /// 温度串口配置
        /// </summary>
        public static string StrStandardTemperaturePortName, StrStandardTemperatureBaudRate, StrStandardTemperatureParity,
            StrStandardTemperatureDataBits, StrStandardTemperatureStopBits, StrStandardTemperatureDtr, StrStandardTemperatureRts;

        /// <summary>
        /// 离线标志
        /// </summary>
        public static bool OfflineFlag = false;

        /// <summary>
        /// 串口标志
        /// </summary>
        public static bool FlagCom = false;

        /// <summary>
        /// 流量计系数值
        /// </summary>
        public static readonly List<string> LsCoefficientFlowValue = new List<string>();

        /// <summary>
        /// 流量计设备值
        /// </summary>
        public static readonly List<string> LsDeviceFlowValue = new List<string>();

        /// <summary>
        /// 流量计测试值
        /// </summary>
        public static readonly List<string> LsTestFlowValue = new List<string>();
        #endregion

        #region 函数

        /// <summary>
        /// 杀掉当前进程
        /// </summary>
        public static void KillMain()
        {
            // Finds every process whose name matches this one, including the current process, and
            // kills each in turn, so other running copies of the program end too. Any exception
            // stops the loop and is swallowed. Killing the current process also ends the loop, so
            // copies listed after it may keep running.
            try
            {
                Process current = Process.GetCurrentProcess();// 得到本进程
                Process[] excelProcess = Process.GetProcessesByName(current.ProcessName);// 得到所有同名进程
                foreach (Process p in excelProcess)
                {
                    p.Kill();
                }
            }
            catch { }
        }

        /// <summary>
        /// 图片转Icon
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        public static Icon ConvertToIcon(Image image, bool nullTonull = false)
        {
            // A null image returns null only when nullTonull is true; otherwise it throws
            // ArgumentNullException.
            if (image == null)
            {
                if (nullTonull)
                {
                    return null;
                }
                throw new ArgumentNullException("image");
            }
            using (MemoryStream msImage = new MemoryStream())
            using (MemoryStream msIcon = new MemoryStream())
            {
                // The image is encoded as PNG, and that PNG is embedded whole as the single image
                // of an ICO stream, so no per-pixel conversion is needed. The Icon constructor
                // reads the 22-byte header written below, followed by the PNG bytes.
                image.Save(msImage, System.Drawing.Imaging.ImageFormat.Png);
                using (BinaryWriter bw = new BinaryWriter(msIcon))
                {
                    // The writes below form the 6-byte ICONDIR header (reserved, type, count) and
                    // one 16-byte directory entry for the single image, all little-endian as
                    // BinaryWriter writes them.
                    bw.Write((short)0);//0-1保留
                    bw.Write((short)1);//2-3文件类型。1=图标,2=光标
                    bw.Write((short)1);//4-5图像数量（图标可以包含多个图像）
                    // Width and height are cast to byte, so only their low 8 bits are stored. A
                    // 256-pixel side is written as 0, which the ICO format reads as 256, while a
                    // 300-pixel side becomes 44.
                    bw.Write((byte)image.Width);//6图标宽度
                    bw.Write((byte)image.Height);//7图标高度
                    bw.Write((byte)0);//8颜色数（若像素位深>=8，填0。这是显然的，因为更高位深的像素格式不能用高度压缩过的调色板表示）
                    bw.Write((byte)0);//9保留。必须为0
                    bw.Write((short)0);//10-11调色板
                    bw.Write((short)32);//12-13位深
                    bw.Write((int)msImage.Length);//14-17位图数据大小
                    // The data offset is 6 + 16 = 22, the header plus one directory entry, so the
                    // PNG written next starts at byte 22 and runs for the msImage.Length bytes
                    // recorded just above.
                    bw.Write(6 + 16);//18-21位图数据起始字节
                    bw.Write(msImage.ToArray());
                    bw.Flush();
                    // The stream is rewound because the Icon constructor reads from the current
                    // position. The Icon is built inside the using blocks, while msIcon is still
                    // open.
                    bw.Seek(0, SeekOrigin.Begin);
                    return new Icon(msIcon);
                }
            }
        }

        /// <summary>
        /// Loads the general settings into static fields: equipment id, type index, user index,
        /// save folder and the skip-initialisation text. A file of defaults is written first if
        /// SystemXmlPath does not exist. Unlike the other loaders, any failure here deletes the
        /// file and ends the program through KillMain.
        /// </summary>
        public static void CheckSystemXmlPath()
        {
            try
            {
                XmlDocument xDoc = new XmlDocument();
                // Each setting is an element with key and value attributes. The XPath reads below
                // match on both the element name and the key, so renaming either one in the file
                // makes the lookup return null.
                if (!File.Exists(SystemXmlPath))
                {
                    XmlNode xmlNode = xDoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
                    xDoc.AppendChild(xmlNode);
                    XmlElement xmlElement = xDoc.CreateElement("configuration");
                    XmlElement Equipment = xDoc.CreateElement("EquipmentId");
                    Equipment.SetAttribute("key", "equipmentId");
                    Equipment.SetAttribute("value", "0");
                    xmlElement.AppendChild(Equipment);
                    XmlElement type = xDoc.CreateElement("Type");
                    type.SetAttribute("key", "type");
                    type.SetAttribute("value", "0");
                    xmlElement.AppendChild(type);
                    XmlElement user = xDoc.CreateElement("User");
                    user.SetAttribute("key", "user");
                    user.SetAttribute("value", "0");
                    xmlElement.AppendChild(user);
                    XmlElement savePath = xDoc.CreateElement("SavePath");
                    savePath.SetAttribute("key", "savePath");
                    savePath.SetAttribute("value", @"D:\批量生产(新软件)");
                    xmlElement.AppendChild(savePath);
                    XmlElement jumpInitialize = xDoc.CreateElement("JumpInitialize");
                    jumpInitialize.SetAttribute("key", "jumpInitialize");
                    jumpInitialize.SetAttribute("value", "false");
                    xmlElement.AppendChild(jumpInitialize);
                    xDoc.AppendChild(xmlElement);
                    xDoc.Save(SystemXmlPath);
                }
                // The file is loaded afresh even right after it was written, so defaults and an
                // existing file follow the same read path.
                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(SystemXmlPath);
                // ToInt turns non-numeric text into 0 without failing, so a corrupt number
                // silently becomes 0. A missing element makes SelectSingleNode return null, and
                // the member access that follows throws into the catch below.
                IntEquipmentId = CommonClass.ToInt(xdoc.SelectSingleNode("/configuration/EquipmentId[@key='equipmentId']").Attributes["value"].Value);
                TypeIndex = CommonClass.ToInt(xdoc.SelectSingleNode("/configuration/Type[@key='type']").Attributes["value"].Value);
                UserIndex = CommonClass.ToInt(xdoc.SelectSingleNode("/configuration/User[@key='user']").Attributes["value"].Value);
                // The folder text goes into SaveDirectoryPath, not SavePath. It is stored as text
                // and not created here; CheckSavePath can create it.
                SaveDirectoryPath = xdoc.SelectSingleNode("/configuration/SavePath[@key='savePath']").Attributes["value"].Value;
                JumpInitialize = xdoc.SelectSingleNode("/configuration/JumpInitialize[@key='jumpInitialize']").Attributes["value"].Value;
            }
            catch (Exception ex)
            {
                // The file is deleted before KillMain, so the restart the message asks for finds
                // no file and writes defaults. KillMain also ends other running copies that have
                // the same process name.
                MessageBox.Show(ex.Message + " 请重新启动程序!");
                if (File.Exists(SystemXmlPath))
                {
                    File.Delete(SystemXmlPath);
                }
                CommonClass.KillMain();
            }
        }

        /// <summary>
        /// 检查Com配置文件是否存在
        /// </summary>
        public static void CheckComXmlPath()
        {
            // Follows the same create-if-missing-then-load pattern for the Mbus port. The defaults
            // are COM4, 2400 baud, even parity, 8 data bits, 1 stop bit, and DTR and RTS off. The
            // seven strings are read into the StrMbus* fields and then applied to SerialPortMbus.
            try
            {
                XmlDocument xDoc = new XmlDocument();
                if (!File.Exists(ComXmlPath))
                {
                    XmlNode xmlNode = xDoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
                    xDoc.AppendChild(xmlNode);
                    XmlElement xmlElement = xDoc.CreateElement("Mbus");
                    XmlElement PortName = xDoc.CreateElement("PortName");
                    PortName.SetAttribute("key", "portName");
                    PortName.SetAttribute("value", "COM4");
                    xmlElement.AppendChild(PortName);
                    XmlElement BaudRate = xDoc.CreateElement("BaudRate");
                    BaudRate.SetAttribute("key", "baudRate");
                    BaudRate.SetAttribute("value", "2400");
                    xmlElement.AppendChild(BaudRate);
                    XmlElement Parity = xDoc.CreateElement("Parity");
                    Parity.SetAttribute("key", "parity");
                    Parity.SetAttribute("value", "Even");
                    xmlElement.AppendChild(Parity);
                    XmlElement DataBits = xDoc.CreateElement("DataBits");
                    DataBits.SetAttribute("key", "dataBits");
                    DataBits.SetAttribute("value", "8");
                    xmlElement.AppendChild(DataBits);
                    XmlElement StopBits = xDoc.CreateElement("StopBits");
                    StopBits.SetAttribute("key", "stopBits");
                    StopBits.SetAttribute("value", "1");
                    xmlElement.AppendChild(StopBits);
                    XmlElement Dtr = xDoc.CreateElement("Dtr");
                    Dtr.SetAttribute("key", "dtr");
                    Dtr.SetAttribute("value", "false");
                    xmlElement.AppendChild(Dtr);
                    XmlElement Rts = xDoc.CreateElement("Rts");
                    Rts.SetAttribute("key", "rts");
                    Rts.SetAttribute("value", "false");
                    xmlElement.AppendChild(Rts);
                    xDoc.AppendChild(xmlElement);
                    xDoc.Save(ComXmlPath);
                }
                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(ComXmlPath);
                // Each lookup assumes its element exists. A missing one throws
                // NullReferenceException into the catch, leaving the StrMbus* fields read so far
                // updated and the rest unchanged.
                StrMbusPortName = xdoc.SelectSingleNode("/Mbus/PortName[@key='portName']").Attributes["value"].Value;
                StrMbusBaudRate = xdoc.SelectSingleNode("/Mbus/BaudRate[@key='baudRate']").Attributes["value"].Value;
                StrMbusParity = xdoc.SelectSingleNode("/Mbus/Parity[@key='parity']").Attributes["value"].Value;
                StrMbusDataBits = xdoc.SelectSingleNode("/Mbus/DataBits[@key='dataBits']").Attributes["value"].Value;
                StrMbusStopBits = xdoc.SelectSingleNode("/Mbus/StopBits[@key='stopBits']").Attributes["value"].Value;
                StrMbusDtr = xdoc.SelectSingleNode("/Mbus/Dtr[@key='dtr']").Attributes["value"].Value;
                StrMbusRts = xdoc.SelectSingleNode("/Mbus/Rts[@key='rts']").Attributes["value"].Value;

                #region Mbus串口设置

                // SerialPort setters validate their values: a BaudRate that ToInt turned into 0,
                // or DataBits outside 5 to 8, throws into the catch, which deletes the file.
                // Setting PortName while the port is open throws InvalidOperationException.
                SerialPortMbus.PortName = StrMbusPortName;
                SerialPortMbus.BaudRate = ToInt(StrMbusBaudRate);
                // Only the exact texts "1", "1.5" and "2" are recognised; any other value leaves
                // StopBits unchanged, with no error. The parity switch below behaves the same way
                // for its five names.
                switch (StrMbusStopBits)
                {
                    case "1":
                        SerialPortMbus.StopBits = System.IO.Ports.StopBits.One;
                        break;
                    case "1.5":
                        SerialPortMbus.StopBits = System.IO.Ports.StopBits.OnePointFive;
                        break;
                    case "2":
                        SerialPortMbus.StopBits = System.IO.Ports.StopBits.Two;
                        break;
                }
                SerialPortMbus.DataBits = ToInt(StrMbusDataBits);
                switch (StrMbusParity)
                {
                    case "None":
                        SerialPortMbus.Parity = System.IO.Ports.Parity.None;
                        break;
                    case "Even":
                        SerialPortMbus.Parity = System.IO.Ports.Parity.Even;
                        break;
                    case "Mark":
                        SerialPortMbus.Parity = System.IO.Ports.Parity.Mark;
                        break;
                    case "Odd":
                        SerialPortMbus.Parity = System.IO.Ports.Parity.Odd;
                        break;
                    case "Space":
                        SerialPortMbus.Parity = System.IO.Ports.Parity.Space;
                        break;
                }

                // The comparison is case-sensitive, so only "true" enables DTR and "True" or "1"
                // turn it off. RTS below follows the same rule.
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

                #endregion
            }
            catch (Exception ex)
            {
                // The broken file is deleted so the next call writes defaults. Unlike
                // CheckSystemXmlPath, the program keeps running with whatever port settings were
                // applied before the failure.
                MessageBox.Show(ex.Message + " 请重新启动程序!");
                if (File.Exists(ComXmlPath))
                {
                    File.Delete(ComXmlPath);
                }
            }
        }

        /// <summary>
        /// 检查StandardTemperatureCom配置文件是否存在
        /// </summary>
        public static void CheckStandardTemperatureComXmlPath()
        {
            // Mirrors CheckComXmlPath for the StandardTemperature port, with its own file, root
            // element and StrStandardTemperature* fields. Its defaults match the Mbus defaults,
            // including COM4, so both ports name the same device until one of the files is edited.
            try
            {
                XmlDocument xDoc = new XmlDocument();
                if (!File.Exists(StandardTemperatureComXmlPath))
                {
                    XmlNode xmlNode = xDoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
                    xDoc.AppendChild(xmlNode);
                    XmlElement xmlElement = xDoc.CreateElement("StandardTemperature");
                    XmlElement PortName = xDoc.CreateElement("PortName");
                    PortName.SetAttribute("key", "portName");
                    PortName.SetAttribute("value", "COM4");
                    xmlElement.AppendChild(PortName);
                    XmlElement BaudRate = xDoc.CreateElement("BaudRate");
                    BaudRate.SetAttribute("key", "baudRate");
                    BaudRate.SetAttribute("value", "2400");
                    xmlElement.AppendChild(BaudRate);
                    XmlElement Parity = xDoc.CreateElement("Parity");
                    Parity.SetAttribute("key", "parity");
                    Parity.SetAttribute("value", "Even");
                    xmlElement.AppendChild(Parity);
                    XmlElement DataBits = xDoc.CreateElement("DataBits");
                    DataBits.SetAttribute("key", "dataBits");
                    DataBits.SetAttribute("value", "8");
                    xmlElement.AppendChild(DataBits);
                    XmlElement StopBits = xDoc.CreateElement("StopBits");
                    StopBits.SetAttribute("key", "stopBits");
                    StopBits.SetAttribute("value", "1");
                    xmlElement.AppendChild(StopBits);
                    XmlElement Dtr = xDoc.CreateElement("Dtr");
                    Dtr.SetAttribute("key", "dtr");
                    Dtr.SetAttribute("value", "false");
                    xmlElement.AppendChild(Dtr);
                    XmlElement Rts = xDoc.CreateElement("Rts");
                    Rts.SetAttribute("key", "rts");
                    Rts.SetAttribute("value", "false");
                    xmlElement.AppendChild(Rts);
                    xDoc.AppendChild(xmlElement);
                    xDoc.Save(StandardTemperatureComXmlPath);
                }

                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(StandardTemperatureComXmlPath);
                StrStandardTemperaturePortName = xdoc.SelectSingleNode("/StandardTemperature/PortName[@key='portName']").Attributes["value"].Value;
                StrStandardTemperatureBaudRate = xdoc.SelectSingleNode("/StandardTemperature/BaudRate[@key='baudRate']").Attributes["value"].Value;
                StrStandardTemperatureParity = xdoc.SelectSingleNode("/StandardTemperature/Parity[@key='parity']").Attributes["value"].Value;
                StrStandardTemperatureDataBits = xdoc.SelectSingleNode("/StandardTemperature/DataBits[@key='dataBits']").Attributes["value"].Value;
                StrStandardTemperatureStopBits = xdoc.SelectSingleNode("/StandardTemperature/StopBits[@key='stopBits']").Attributes["value"].Value;
                StrStandardTemperatureDtr = xdoc.SelectSingleNode("/StandardTemperature/Dtr[@key='dtr']").Attributes["value"].Value;
                StrStandardTemperatureRts = xdoc.SelectSingleNode("/StandardTemperature/Rts[@key='rts']").Attributes["value"].Value;

                #region   StandardTemperature串口设置

                // Applied by the same rules as the Mbus port: unrecognised stop bits or parity
                // keep the current value, and invalid numbers throw into the catch.
                SerialPortStandardTemperature.PortName = StrStandardTemperaturePortName;
                SerialPortStandardTemperature.BaudRate = ToInt(StrStandardTemperatureBaudRate);
                switch (StrStandardTemperatureStopBits)
                {
                    case "1":
                        SerialPortStandardTemperature.StopBits = System.IO.Ports.StopBits.One;
                        break;
                    case "1.5":
                        SerialPortStandardTemperature.StopBits = System.IO.Ports.StopBits.OnePointFive;
                        break;
                    case "2":
                        SerialPortStandardTemperature.StopBits = System.IO.Ports.StopBits.Two;
                        break;
                }
                SerialPortStandardTemperature.DataBits = ToInt(StrStandardTemperatureDataBits);
                switch (StrStandardTemperatureParity)
                {
                    case "None":
                        SerialPortStandardTemperature.Parity = System.IO.Ports.Parity.None;
                        break;
                    case "Even":
                        SerialPortStandardTemperature.Parity = System.IO.Ports.Parity.Even;
                        break;
                    case "Mark":
                        SerialPortStandardTemperature.Parity = System.IO.Ports.Parity.Mark;
                        break;
                    case "Odd":
                        SerialPortStandardTemperature.Parity = System.IO.Ports.Parity.Odd;
                        break;
                    case "Space":
                        SerialPortStandardTemperature.Parity = System.IO.Ports.Parity.Space;
                        break;
                }

                switch (StrStandardTemperatureDtr)
                {
                    case "true":
                        SerialPortStandardTemperature.DtrEnable = true;
                        break;
                    default:
                        SerialPortStandardTemperature.DtrEnable = false;
                        break;
                }

                switch (StrStandardTemperatureRts)
                {
                    case "true":
                        SerialPortStandardTemperature.RtsEnable = true;
                        break;
                    default:
                        SerialPortStandardTemperature.RtsEnable = false;
                        break;
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Deleting the file means the next call recreates it with defaults.
                MessageBox.Show(ex.Message + " 请重新启动程序!");
                if (File.Exists(StandardTemperatureComXmlPath))
                {
                    File.Delete(StandardTemperatureComXmlPath);
                }
            }
        }

        /// <summary>
        /// 初始化流量设置
        /// </summary>
        public static void CheckFlowXmlPath()
        {
            // A missing file is first written with three groups under the Flow root: Coefficient
            // with seven entries, Device with five and Test with eight, each entry holding its
            // label in a value attribute. Loading then appends each group's values, in document
            // order, to LsCoefficientFlowValue, LsDeviceFlowValue and LsTestFlowValue.
            try
            {
                XmlDocument xDoc = new XmlDocument();
                if (!File.Exists(FlowXmlPath))
                {
                    XmlNode xmlNode = xDoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
                    xDoc.AppendChild(xmlNode);
                    XmlElement xmlElement = xDoc.CreateElement("Flow");
                    XmlElement Flow1 = xDoc.CreateElement("Coefficient");
                    XmlElement xmlElementFlow1 = xDoc.CreateElement("Flow1");
                    xmlElementFlow1.SetAttribute("key", "Flow1");
                    xmlElementFlow1.SetAttribute("value", "小流量1");
                    Flow1.AppendChild(xmlElementFlow1);

                    XmlElement xmlElementFlow2 = xDoc.CreateElement("Flow2");
                    xmlElementFlow2.SetAttribute("key", "Flow2");
                    xmlElementFlow2.SetAttribute("value", "小流量2");
                    Flow1.AppendChild(xmlElementFlow2);

                    XmlElement xmlElementFlow3 = xDoc.CreateElement("Flow3");
                    xmlElementFlow3.SetAttribute("key", "Flow3");
                    xmlElementFlow3.SetAttribute("value", "小流量3");
                    Flow1.AppendChild(xmlElementFlow3);

                    XmlElement xmlElementFlow4 = xDoc.CreateElement("Flow4");
                    xmlElementFlow4.SetAttribute("key", "Flow4");
                    xmlElementFlow4.SetAttribute("value", "中流量");
                    Flow1.AppendChild(xmlElementFlow4);

                    XmlElement xmlElementFlow5 = xDoc.CreateElement("Flow5");
                    xmlElementFlow5.SetAttribute("key", "Flow5");
                    xmlElementFlow5.SetAttribute("value", "大流量1");
                    Flow1.AppendChild(xmlElementFlow5);

                    XmlElement xmlElementFlow6 = xDoc.CreateElement("Flow6");
                    xmlElementFlow6.SetAttribute("key", "Flow6");
                    xmlElementFlow6.SetAttribute("value", "大流量2");
                    Flow1.AppendChild(xmlElementFlow6);

                    XmlElement xmlElementFlow7 = xDoc.CreateElement("Flow7");
                    xmlElementFlow7.SetAttribute("key", "Flow7");
                    xmlElementFlow7.SetAttribute("value", "超大流量1");
                    Flow1.AppendChild(xmlElementFlow7);
                    xmlElement.AppendChild(Flow1);
                 
                    // The Device group holds only five of the labels, so the lists differ in
                    // length and the same index can name different labels. For example, index 1 is
                    // "小流量2" in Coefficient but "小流量3" in Device.
                    XmlElement Device = xDoc.CreateElement("Device");
                    XmlElement xmlElementDeviceFlow1 = xDoc.CreateElement("Flow1");
                    xmlElementDeviceFlow1.SetAttribute("key", "Flow1");
                    xmlElementDeviceFlow1.SetAttribute("value", "小流量1");
                    Device.AppendChild(xmlElementDeviceFlow1);

                    XmlElement xmlElementDeviceFlow2 = xDoc.CreateElement("Flow2");
                    xmlElementDeviceFlow2.SetAttribute("key", "Flow2");
                    xmlElementDeviceFlow2.SetAttribute("value", "小流量3");
                    Device.AppendChild(xmlElementDeviceFlow2);

                    XmlElement xmlElementDeviceFlow3 = xDoc.CreateElement("Flow3");
                    xmlElementDeviceFlow3.SetAttribute("key", "Flow3");
                    xmlElementDeviceFlow3.SetAttribute("value", "中流量");
                    Device.AppendChild(xmlElementDeviceFlow3);

                    XmlElement xmlElementDeviceFlow4 = xDoc.CreateElement("Flow4");
                    xmlElementDeviceFlow4.SetAttribute("key", "Flow4");
                    xmlElementDeviceFlow4.SetAttribute("value", "大流量1");
                    Device.AppendChild(xmlElementDeviceFlow4);

                    XmlElement xmlElementDeviceFlow5 = xDoc.CreateElement("Flow5");
                    xmlElementDeviceFlow5.SetAttribute("key", "Flow5");
                    xmlElementDeviceFlow5.SetAttribute("value", "超大流量1");
                    Device.AppendChild(xmlElementDeviceFlow5);
                    xmlElement.AppendChild(Device);

                    XmlElement Test = xDoc.CreateElement("Test");
                    XmlElement xmlElementTestFlow1 = xDoc.CreateElement("Flow1");
                    xmlElementTestFlow1.SetAttribute("key", "Flow1");
                    xmlElementTestFlow1.SetAttribute("value", "小流量1");
                    Test.AppendChild(xmlElementTestFlow1);

                    XmlElement xmlElementTestFlow2 = xDoc.CreateElement("Flow2");
                    xmlElementTestFlow2.SetAttribute("key", "Flow2");
                    xmlElementTestFlow2.SetAttribute("value", "小流量2");
                    Test.AppendChild(xmlElementTestFlow2);

                    XmlElement xmlElementTestFlow3 = xDoc.CreateElement("Flow3");
                    xmlElementTestFlow3.SetAttribute("key", "Flow3");
                    xmlElementTestFlow3.SetAttribute("value", "小流量3");
                    Test.AppendChild(xmlElementTestFlow3);

                    XmlElement xmlElementTestFlow4 = xDoc.CreateElement("Flow4");
                    xmlElementTestFlow4.SetAttribute("key", "Flow4");
                    xmlElementTestFlow4.SetAttribute("value", "中流量");
                    Test.AppendChild(xmlElementTestFlow4);

                    XmlElement xmlElementTestFlow5 = xDoc.CreateElement("Flow5");
                    xmlElementTestFlow5.SetAttribute("key", "Flow5");
                    xmlElementTestFlow5.SetAttribute("value", "大流量1");
                    Test.AppendChild(xmlElementTestFlow5);

                    XmlElement xmlElementTestFlow6 = xDoc.CreateElement("Flow6");
                    xmlElementTestFlow6.SetAttribute("key", "Flow6");
                    xmlElementTestFlow6.SetAttribute("value", "大流量2");
                    Test.AppendChild(xmlElementTestFlow6);

                    XmlElement xmlElementTestFlow7 = xDoc.CreateElement("Flow7");
                    xmlElementTestFlow7.SetAttribute("key", "Flow7");
                    xmlElementTestFlow7.SetAttribute("value", "超大流量1");
                    Test.AppendChild(xmlElementTestFlow7);

                    XmlElement xmlElementTestFlow8 = xDoc.CreateElement("Flow8");
                    xmlElementTestFlow8.SetAttribute("key", "Flow8");
                    xmlElementTestFlow8.SetAttribute("value", "超大流量2");
                    Test.AppendChild(xmlElementTestFlow8);
                    xmlElement.AppendChild(Test);

                    xDoc.AppendChild(xmlElement);
                    xDoc.Save(FlowXmlPath);
                }
                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(FlowXmlPath);

                //  获取流量计实际值
                XmlNode xnodeCoefficient = xdoc.SelectSingleNode("/Flow/Coefficient");
                // The query visits each child node, takes its attribute collection, skips nodes
                // without one (comments and text nodes, whose Attributes is null) and yields the
                // value attribute. An element without a value attribute makes the indexer return
                // null, and the .Value access throws into the catch. AddRange appends and the list
                // is never cleared here, so a second call adds a second copy of each value.
                if (xnodeCoefficient != null)
                    LsCoefficientFlowValue.AddRange((from object variable in xnodeCoefficient
                                                     select ((XmlNode)variable).Attributes
                                                        into xmlAttributeCollection
                                                      where xmlAttributeCollection != null
                                                       select xmlAttributeCollection["value"].Value));

                // Device and Test are read the same way. A group missing from the file is skipped,
                // and its list gets nothing.
                XmlNode xnodeDevice = xdoc.SelectSingleNode("/Flow/Device");
                if (xnodeDevice != null)
                    LsDeviceFlowValue.AddRange((from object variable in xnodeDevice
                                                select ((XmlNode)variable).Attributes
                                                       into xmlAttributeCollection
                                                where xmlAttributeCollection != null
                                                select xmlAttributeCollection["value"].Value));

                XmlNode xnodeTest = xdoc.SelectSingleNode("/Flow/Test");
                if (xnodeTest != null)
                    LsTestFlowValue.AddRange((from object variable in xnodeTest
                                              select ((XmlNode)variable).Attributes
                                                         into xmlAttributeCollection
                                              where xmlAttributeCollection != null
                                              select xmlAttributeCollection["value"].Value));
            }
            catch (Exception ex)
            {
                // The file is removed so the next call writes the default groups again.
                MessageBox.Show(ex.Message + " 请重新启动程序!");
                if (File.Exists(FlowXmlPath))
                {
                    File.Delete(FlowXmlPath);
                }
            }
        }

        /// <summary>
        /// 初始化热量流量设置
        /// </summary>
        public static void CheckWarmXmlPath()
        {
            // Uses the same layout and reading as CheckFlowXmlPath, but from WarmXmlPath; its
            // defaults have four Coefficient, four Device and eight Test entries. It fills the
            // same three static lists, so when both loaders run, the warm values follow the flow
            // values. After both run on default files, LsCoefficientFlowValue holds 7 + 4 = 11
            // labels.
            try
            {
                XmlDocument xDoc = new XmlDocument();
                if (!File.Exists(WarmXmlPath))
                {
                    XmlNode xmlNode = xDoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
                    xDoc.AppendChild(xmlNode);
                    XmlElement xmlElement = xDoc.CreateElement("Flow");
                    XmlElement Flow = xDoc.CreateElement("Coefficient");
                    XmlElement xmlElementFlow1 = xDoc.CreateElement("Flow1");
                    xmlElementFlow1.SetAttribute("key", "Flow1");
                    xmlElementFlow1.SetAttribute("value", "小流量1");
                    Flow.AppendChild(xmlElementFlow1);

                    XmlElement xmlElementFlow2 = xDoc.CreateElement("Flow2");
                    xmlElementFlow2.SetAttribute("key", "Flow2");
                    xmlElementFlow2.SetAttribute("value", "中流量");
                    Flow.AppendChild(xmlElementFlow2);

                    XmlElement xmlElementFlow3 = xDoc.CreateElement("Flow3");
                    xmlElementFlow3.SetAttribute("key", "Flow3");
                    xmlElementFlow3.SetAttribute("value", "大流量1");
                    Flow.AppendChild(xmlElementFlow3);

                    XmlElement xmlElementFlow4 = xDoc.CreateElement("Flow4");
                    xmlElementFlow4.SetAttribute("key", "Flow4");
                    xmlElementFlow4.SetAttribute("value", "小流量3");
                    Flow.AppendChild(xmlElementFlow4);

                    xmlElement.AppendChild(Flow);

                    XmlElement Device = xDoc.CreateElement("Device");
                    XmlElement xmlElementDeviceFlow1 = xDoc.CreateElement("Flow1");
                    xmlElementDeviceFlow1.SetAttribute("key", "Flow1");
                    xmlElementDeviceFlow1.SetAttribute("value", "小流量1");
                    Device.AppendChild(xmlElementDeviceFlow1);

                    XmlElement xmlElementDeviceFlow2 = xDoc.CreateElement("Flow2");
                    xmlElementDeviceFlow2.SetAttribute("key", "Flow2");
                    xmlElementDeviceFlow2.SetAttribute("value", "中流量");
                    Device.AppendChild(xmlElementDeviceFlow2);

                    XmlElement xmlElementDeviceFlow3 = xDoc.CreateElement("Flow3");
                    xmlElementDeviceFlow3.SetAttribute("key", "Flow3");
                    xmlElementDeviceFlow3.SetAttribute("value", "大流量1");
                    Device.AppendChild(xmlElementDeviceFlow3);

                    XmlElement xmlElementDeviceFlow4 = xDoc.CreateElement("Flow4");
                    xmlElementDeviceFlow4.SetAttribute("key", "Flow4");
                    xmlElementDeviceFlow4.SetAttribute("value", "小流量3");
                    Device.AppendChild(xmlElementDeviceFlow4);
                    xmlElement.AppendChild(Device);

                    XmlElement Test = xDoc.CreateElement("Test");
                    XmlElement xmlElementTestFlow1 = xDoc.CreateElement("Flow1");
                    xmlElementTestFlow1.SetAttribute("key", "Flow1");
                    xmlElementTestFlow1.SetAttribute("value", "小流量1");
                    Test.AppendChild(xmlElementTestFlow1);

                    XmlElement xmlElementTestFlow2 = xDoc.CreateElement("Flow2");
                    xmlElementTestFlow2.SetAttribute("key", "Flow2");
                    xmlElementTestFlow2.SetAttribute("value", "小流量2");
                    Test.AppendChild(xmlElementTestFlow2);

                    XmlElement xmlElementTestFlow3 = xDoc.CreateElement("Flow3");
                    xmlElementTestFlow3.SetAttribute("key", "Flow3");
                    xmlElementTestFlow3.SetAttribute("value", "小流量3");
                    Test.AppendChild(xmlElementTestFlow3);

                    XmlElement xmlElementTestFlow4 = xDoc.CreateElement("Flow4");
                    xmlElementTestFlow4.SetAttribute("key", "Flow4");
                    xmlElementTestFlow4.SetAttribute("value", "中流量");
                    Test.AppendChild(xmlElementTestFlow4);

                    XmlElement xmlElementTestFlow5 = xDoc.CreateElement("Flow5");
                    xmlElementTestFlow5.SetAttribute("key", "Flow5");
                    xmlElementTestFlow5.SetAttribute("value", "大流量1");
                    Test.AppendChild(xmlElementTestFlow5);

                    XmlElement xmlElementTestFlow6 = xDoc.CreateElement("Flow6");
                    xmlElementTestFlow6.SetAttribute("key", "Flow6");
                    xmlElementTestFlow6.SetAttribute("value", "大流量2");
                    Test.AppendChild(xmlElementTestFlow6);

                    XmlElement xmlElementTestFlow7 = xDoc.CreateElement("Flow7");
                    xmlElementTestFlow7.SetAttribute("key", "Flow7");
                    xmlElementTestFlow7.SetAttribute("value", "超大流量1");
                    Test.AppendChild(xmlElementTestFlow7);

                    XmlElement xmlElementTestFlow8 = xDoc.CreateElement("Flow8");
                    xmlElementTestFlow8.SetAttribute("key", "Flow8");
                    xmlElementTestFlow8.SetAttribute("value", "超大流量2");
                    Test.AppendChild(xmlElementTestFlow8);
                    xmlElement.AppendChild(Test);

                    xDoc.AppendChild(xmlElement);
                    xDoc.Save(WarmXmlPath);
                }
                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(WarmXmlPath);

                //  获取流量计实际值
                XmlNode xnodeCoefficient = xdoc.SelectSingleNode("/Flow/Coefficient");
                // These values are appended after anything already in the list, including values
                // from CheckFlowXmlPath.
                if (xnodeCoefficient != null)
                    LsCoefficientFlowValue.AddRange((from object variable in xnodeCoefficient
                                                     select ((XmlNode)variable).Attributes
                                                        into xmlAttributeCollection
                                                     where xmlAttributeCollection != null
                                                     select xmlAttributeCollection["value"].Value));

                XmlNode xnodeDevice = xdoc.SelectSingleNode("/Flow/Device");
                if (xnodeDevice != null)
                    LsDeviceFlowValue.AddRange((from object variable in xnodeDevice
                                                select ((XmlNode)variable).Attributes
                                                       into xmlAttributeCollection
                                                where xmlAttributeCollection != null
                                                select xmlAttributeCollection["value"].Value));

                XmlNode xnodeTest = xdoc.SelectSingleNode("/Flow/Test");
                if (xnodeTest != null)
                    LsTestFlowValue.AddRange((from object variable in xnodeTest
                                              select ((XmlNode)variable).Attributes
                                                         into xmlAttributeCollection
                                              where xmlAttributeCollection != null
                                              select xmlAttributeCollection["value"].Value));

            }
            catch (Exception ex)
            {
                // As in the flow loader, a failed read deletes the file so the defaults are
                // rebuilt next time.
                MessageBox.Show(ex.Message + " 请重新启动程序!");
                if (File.Exists(WarmXmlPath))
                {
                    File.Delete(WarmXmlPath);
                }
            }
        }

        /// <summary>
        /// 检查保存路径是否存在
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public static bool CheckSavePath(string strPath)
        {
            // Returns true when the folder already exists or was created, along with any missing
            // parent folders. Any exception, for example from a null, empty or invalid path,
            // returns false.
            try
            {
                if (!Directory.Exists(strPath))
                {
                    Directory.CreateDirectory(strPath);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 关闭非托管对象的引用
        /// </summary>
        /// <param name="o"></param>
        public static void Nar(object o)
        {
            try
            {
                // ReleaseComObject throws for an object that is not a COM wrapper, and that
                // exception is ignored. Setting o to null in finally changes only this method's
                // parameter, so the caller's variable still holds its reference.
                Marshal.ReleaseComObject(o);
            }
            catch { }
            finally { o = null; }
        }

        /// <summary>
        /// 延时指定时间
        /// </summary>
        /// <param name="mm">时间(毫秒)</param>
        public static void DelayMs(int mm)
        {
            // Polls the clock every 10 ms and pumps the message loop with DoEvents, so the window
            // stays responsive. Clicks, timers and other handlers can therefore run inside the
            // wait, including ones that start another serial exchange on the shared ports. A value
            // of 0 or less returns at once; otherwise the wait can overrun by one step plus the
            // time those handlers take.
            DateTime current = DateTime.Now;
            while (current.AddMilliseconds(mm) > DateTime.Now)
            {
                System.Threading.Thread.Sleep(10);
                Application.DoEvents();//不卡住界面
            }
            return;
        }

        /// <summary>
        /// 延时指定时间
        /// </summary>
        /// <param name="s">时间(秒)</param>
        public static void DelayS(int s)
        {
            // Works like DelayMs with whole seconds and 100 ms steps, so it can overrun by about
            // 100 ms plus handler time.
            DateTime current = DateTime.Now;
            while (current.AddSeconds(s) > DateTime.Now)
            {
                System.Threading.Thread.Sleep(100);
                Application.DoEvents();//不卡住界面
            }
            return;
        }

        /// <summary>
        /// 将Float型(32位)数据转化为byte型字符串
        /// </summary>
        /// <param name="floatValue">(32位Float)数据</param>
        /// <returns>byte型（4byte数据）数组</returns>
        public static byte[] FloatToBytes(float floatValue)
        {
            try
            {
                // BitConverter returns the bytes in the machine's order, which is little-endian on
                // x86 and x64, so 1.0f gives 00 00 80 3F.
                return BitConverter.GetBytes(floatValue);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 将Int型(16位)数据转化为byte型字符串
        /// </summary>
        /// <param name="obj">(16位Int)数据</param>
        /// <returns>int转Hex</returns>
        public static string IntTo2Hex(object obj)
        {
            int bytestr;
            try
            {
                // The number is split into a low byte and then a high byte, each written as
                // lowercase hex of at least two digits. For 300: 300 % 256 = 44 gives "2c", and
                // 300 / 256 = 1 gives "01", so the result is "2c01". Values above 65535 make the
                // high part longer, e.g. 70000 gives "70" + "111". Non-integer text or null falls
                // into the catch.
                bytestr = int.Parse(obj.ToString());
                //获得原始数据的低位
                return Convert.ToString(bytestr % 256, 16).PadLeft(2, '0') +
                //获得原始数据的高位
                 Convert.ToString(bytestr / 256, 16).PadLeft(2, '0');
            }
            catch
            {
                // This fallback has two characters, not the four a value from 0 to 65535 produces.
                return "00";
            }
        }

        /// <summary>
        /// 将Float型(32位)数据转化为16进制字符串
        /// </summary>
        /// <param name="floatValue">(32位Float)数据</param>
        /// <returns>(16进制(如：00111001))数据</returns>
        public static string FloatToString(float floatValue)
        {
            // Returns eight uppercase hex digits in FloatToBytes order, e.g. 1.0f gives
            // "0000803F". Any exception returns an empty string.
            try
            {
                //将float转换为16进制小端模式字符串
                return ByteArrayToHexString(FloatToBytes(floatValue));
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 将Float型数据转化为16进制字符串
        /// </summary>
        /// <param name="strfloatValue">(32位Float)数据</param>
        /// <returns>(16进制(如：00111001))数据</returns>
        public static string FloatStringToString4(string strfloatValue)
        {
            // StringToFloat already maps null or unparseable text to 0, so "abc" gives "00000000",
            // the encoding of 0.0f and the same text as the catch fallback.
            try
            {
                //将float转换为16进制小端模式字符串
                return ByteArrayToHexString(FloatToBytes(CommonClass.StringToFloat(strfloatValue)));
            }
            catch
            {
                return "00000000";
            }
        }

        /// <summary>
        /// 将数值转化为float型数据
        /// </summary>
        /// <param name="strfloatValue">数字字符</param>
        /// <returns></returns>
        private static float StringToFloat(string strfloatValue)
        {
            try
            {
                // The decimal separator comes from the current culture. Null, or text that fails
                // to parse, returns 0.
                if (strfloatValue != null)
                {
                    return float.Parse(strfloatValue);
                }
            }
            catch
            {
            }
            return 0;
        }

        /// <summary>
        /// 将byte[]型数据转化
        /// </summary>
        /// <param name="data">byte[]型数据</param>
        /// <returns>转化后的str字符串</returns>
        private static string ByteArrayToHexString(byte[] data)
        {
            // Each byte becomes two hex digits, padded so that 0x0A gives "0a" and not "a", and
            // the whole string is uppercased at the end: {0x0A, 0xFF} gives "0AFF". A null array
            // throws to the caller.
            StringBuilder sb = new StringBuilder(data.Length * 3);
            foreach (byte b in data)
                sb.Append(Convert.ToString(b, 16).PadLeft(2, '0'));
            return sb.ToString().ToUpper();
        }

        /// <summary>
        /// 转整型码值
        /// </summary>
        /// <param name="o">objec对象</param>
        /// <returns>转整型码值</returns>
        public static int ToInt(object o)
        {
            try
            {
                // The text must first parse as a float, and Convert.ToInt32 then rounds halves to
                // the even neighbour: "2.5" gives 2 and "3.5" gives 4. A float holds about seven
                // significant digits, so "16777217" becomes 16777216. Unparseable text, null and
                // values outside the int range all give 0, as do ports or settings built from
                // them.
                return Convert.ToInt32(ToFloat(o));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 转浮点码值
        /// </summary>
        /// <param name="o">objec对象</param>
        /// <returns>转浮点码值</returns>
        public static float ToFloat(object o)
        {
            try
            {
                // Null makes ToString throw, which returns 0. Text is parsed with the current
                // culture, so from the result alone "0" cannot be told apart from unreadable text.
                return Convert.ToSingle(o.ToString());
            }
            catch
            {
                return 0.0f;
            }
        }

        /// <summary>
        /// 校验浮点
        /// </summary>
        /// <param name="o">objec对象</param>
        /// <returns>校验浮点结果</returns>
        public static bool IsFloat(object o)
        {
            try
            {
                // Only reports whether float.Parse accepts the text under the current culture; the
                // parsed value is discarded. Null returns false.
                float.Parse(o.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 判断表地址是否为10进制8位数字
        /// </summary>
        /// <param name="o">object</param>
        /// <returns></returns>
        public static bool IsAddressNum(object o)
        {
            try
            {
                string strAddress = o.ToString();
                // The length is counted before parsing, and int.Parse also accepts a sign and
                // surrounding whitespace, so "-1234567" and " 1234567" pass along with "00001234".
                // Any 8-digit number fits in an int, so real 8-digit text always passes.
                if (strAddress.Length == 8)
                {
                    int.Parse(strAddress);
                    return true;
                }
            }
            catch
            { }
            return false;
        }

        /// <summary>
        /// 判断厂家地址是否为10进制6位数字
        /// </summary>
        /// <param name="o">object</param>
        /// <returns></returns>
        public static bool IsManufactorAddressNum(object o)
        {
            try
            {
                string strManufactorAddress = o.ToString();
                // Same test with six characters: "123456" passes, while "12345" fails on length
                // before any parsing.
                if (strManufactorAddress.Length == 6)
                {
                    int.Parse(strManufactorAddress);
                    return true;
                }
            }
            catch
            { }
            return false;
        }

        /// <summary>
        /// 对PLC进行读写操作
        /// </summary>
        /// <param name="strToWrite">命令</param>
        /// <returns>返回接收数据</returns>
        public static List<byte> WriteAndReadPlcCom(string strToWrite)
        {
            try
            {
                // Returns the reply from ReadPlcCom, but what gets sent depends on LsSearch.Count
                // and on SendCount, which persists between calls. With one entry in LsSearch, the
                // command is sent as given. With two entries, LsSearch[0] is sent ahead of other
                // commands, as traced below. Any other count, a closed port or any exception
                // returns an empty list.
                if (SerialPortPlcControl.IsOpen)
                {
                    SerialPortPlcControl.DiscardInBuffer();//丢弃接收缓冲区数据
                    byte[] toWrite = null;
                    bool flag = false;
                    switch (LsSearch.Count)
                    {
                        case 1:
                            toWrite = CommonClass.StrToHexByte(strToWrite);
                            SerialPortPlcControl.Write(toWrite, 0, toWrite.Length);//将字节数组写入到IO端口
                            // Resetting SendCount here means that a later switch to two entries
                            // starts from case 0.
                            SendCount = 0;
                            flag = true;
                            break;
                        case 2:
                            switch (SendCount)
                            {
                                case 0:
                                    // Trace with SendCount 0 and a command X that differs from
                                    // LsSearch[0]: LsSearch[0] is written and SendCount becomes 1.
                                    // The nested call first discards the input buffer, so any
                                    // reply to LsSearch[0] is dropped. It then takes case 1,
                                    // writes X, sets SendCount back to 0 and returns X's reply.
                                    if (strToWrite != LsSearch[0])
                                    {
                                        toWrite = CommonClass.StrToHexByte(LsSearch[0]);
                                        SerialPortPlcControl.Write(toWrite, 0, toWrite.Length);//将字节数组写入到IO端口
                                        SendCount = 1;
                                        // The nested call's reply is this call's reply.
                                        return WriteAndReadPlcCom(strToWrite);
                                    }
                                    else
                                    {
                                        // When the command is LsSearch[0] itself, it is sent once,
                                        // SendCount moves to 1 and its reply is read.
                                        toWrite = CommonClass.StrToHexByte(strToWrite);
                                        SerialPortPlcControl.Write(toWrite, 0, toWrite.Length);//将字节数组写入到IO端口
                                        SendCount = 1;
                                        flag = true;
                                    }
                                    break;
                                case 1:
                                    // With SendCount 1, a command other than LsSearch[0] is sent
                                    // directly and the count returns to 0.
                                    if (strToWrite != LsSearch[0])
                                    {
                                        toWrite = CommonClass.StrToHexByte(strToWrite);
                                        SerialPortPlcControl.Write(toWrite, 0, toWrite.Length);//将字节数组写入到IO端口
                                        SendCount = 0;
                                        flag = true;
                                    }
                                    else
                                    {
                                        // Sending LsSearch[0] again while SendCount is 1 writes
                                        // nothing and leaves flag false, so the call returns an
                                        // empty list.
                                        SendCount = 1;
                                    }
                                    break;
                            }
                            break;
                    }
                    if (flag)
                    {
                        return ReadPlcCom();
                    }
                }
            }
            catch { }
            return new List<byte>();
        }

        /// <summary>
        /// 对Plc进行读写操作
        /// </summary>
        /// <param name="strToWrite">命令</param>
        /// <returns>返回接收数据</returns>
        public static List<byte> WriteAndReadPlcControlCom(string strToWrite)
        {

            try
            {
                if (SerialPortPlcControl.IsOpen)
                {
                    // Uses the same PLC port as WriteAndReadPlcCom, but ignores LsSearch and
                    // leaves SendCount unchanged, sending the command as given every time. Text
                    // that is not hex makes StrToHexByte throw, and the catch turns that into an
                    // empty list.
                    SerialPortPlcControl.DiscardInBuffer();//丢弃接收缓冲区数据
                    byte[] toWrite = CommonClass.StrToHexByte(strToWrite);
                    SerialPortPlcControl.Write(toWrite, 0, toWrite.Length);//将字节数组写入到IO端口
                    return ReadPlcCom();
                }
            }
            catch { }
            return new List<byte>();
        }

        /// <summary>
        /// 对变频进行读写操作
        /// </summary>
        /// <param name="strToWrite">命令</param>
        /// <returns>返回接收数据</returns>
        public static List<byte> WriteAndReadFrequencyControlCom(string strToWrite)
        {
            try
            {
                if (SerialPortFrequencyControl.IsOpen)
                {
                    // Follows the same write-then-read pattern on the frequency-control port.
                    // ReadFrequencyCom always collects for about a second instead of stopping on a
                    // recognised frame.
                    SerialPortFrequencyControl.DiscardInBuffer();//丢弃接收缓冲区数据
                    byte[] toWrite = CommonClass.StrToHexByte(strToWrite);
                    SerialPortFrequencyControl.Write(toWrite, 0, toWrite.Length);//将字节数组写入到IO端口
                    return ReadFrequencyCom();
                }
            }
            catch { }
            return new List<byte>();
        }

        /// <summary>
        /// 对气味进行读写操作
        /// </summary>
        /// <param name="strWrite">需要发送的指令</param>
        /// <returns></returns>
        public static byte[] WriteAndReadSaidCom(string strWrite)
        {
            try
            {
                if (SerialPortSaid.IsOpen)
                {
                    // Returns the reply that ReadSaidCom accepts. Null means the port was closed,
                    // the command was not valid hex, or no matching reply arrived in time.
                    SerialPortSaid.DiscardInBuffer();//丢弃接收缓冲区数据
                    byte[] toWrite = CommonClass.StrToHexByte(strWrite);
                    SerialPortSaid.Write(toWrite, 0, toWrite.Length);//将字节数组写入到IO端口
                    return ReadSaidCom();
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// 对小气味进行读写操作
        /// </summary>
        /// <param name="strWrite">需要发送的指令</param>
        /// <returns></returns>
        public static byte[] WriteAndReadSmallSaidCom(string strWrite)
        {
            try
            {
                if (SerialPortSmallSaid.IsOpen)
                {
                    // Identical to WriteAndReadSaidCom except that it uses the small port and
                    // ReadSmallSaidCom, so callers must also handle null here.
                    SerialPortSmallSaid.DiscardInBuffer();//丢弃接收缓冲区数据
                    byte[] toWrite = CommonClass.StrToHexByte(strWrite);
                    SerialPortSmallSaid.Write(toWrite, 0, toWrite.Length);//将字节数组写入到IO端口
                    return ReadSmallSaidCom();
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// 温度设置进行读写操作
        /// </summary>
        /// <param name="strWrite">需要发送的指令</param>
        /// <returns></returns>
        public static byte[] WriteAndReadTempSetCom(string strWrite)
        {
            try
            {
                if (SerialPortTempSet.IsOpen)
                {
                    // Null is returned when the port is closed, when the write fails, or when
                    // ReadTempSetCom sees no matching 19-byte reply within its time limit.
                    SerialPortTempSet.DiscardInBuffer();//丢弃接收缓冲区数据
                    byte[] toWrite = CommonClass.StrToHexByte(strWrite);
                    SerialPortTempSet.Write(toWrite, 0, toWrite.Length);//将字节数组写入到IO端口
                    return ReadTempSetCom();
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// 接收TempSet返回集合
        /// </summary>
        /// <returns>返回匹配正确的byte()</returns>
        public static byte[] ReadTempSetCom()
        {
            try
            {
                DateTime current = System.DateTime.Now;
                TimeSpan timeSpan = TimeSpan.Zero;
                // Polls about every 100 ms for roughly one second. Bytes are read only when the
                // buffered count is an exact multiple of 19, so a reply that has partly arrived
                // stays buffered until the rest comes. A count such as 20 is never read, and the
                // loop times out.
                while (timeSpan.TotalSeconds < 1)
                {
                    int n = SerialPortTempSet.BytesToRead; //获取在输入缓冲区的字节数
                    if (n > 0)//存在需要读取的数据
                    {
                        if (n % 19 == 0)
                        {
                            byte[] buff = new byte[n];//读取
                            SerialPortTempSet.Read(buff, 0, n);//读取输入缓冲区的值
                            // Only the first four bytes are checked. If they do not match, the
                            // bytes have already been taken from the buffer and are lost, and
                            // polling continues for new data. With 38 bytes waiting, both blocks
                            // are returned together.
                            if (buff[0] == 0x3E && buff[1] == 0x12 && buff[2] == 0xF8 && buff[3] == 0x00)
                            {
                                return buff;//返回
                            }
                        }
                    }
                    //计算时间差值
                    timeSpan = System.DateTime.Now.Subtract(current);
                    DelayMs(100);
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// 接收Mbus返回集合
        /// </summary>
        /// <returns>返回字符</returns>
        private static string ReadMbusCom()
        {
            try
            {
                if (SerialPortMbus.IsOpen)
                {
                    DateTime current = System.DateTime.Now;
                    TimeSpan timeSpan = TimeSpan.Zero;
                    string resultStr = "";
                    List<byte> receivedData = new List<byte>();////创建接收字节数组            
                    // Offline mode returns a fixed hex string without any serial traffic, so
                    // callers parse it like a real reply.
                    if (OfflineFlag)//离线模式
                    {
                        return "000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000";
                    }
                    // Collects bytes for up to two seconds, checking every 50 ms. The accumulated
                    // list is re-examined after each read, so a frame split across several reads
                    // is still recognised once it is complete.
                    while (timeSpan.TotalSeconds < 2)
                    {
                        DelayMs(50);
                        int n = SerialPortMbus.BytesToRead; //获取在输入缓冲区的字节数
                        if (n > 0)//存在需要读取的数据
                        {
                            byte[] buff = new byte[n];//读取   
                            SerialPortMbus.Read(buff, 0, n);//读取输入缓冲区的值
                            receivedData.AddRange(buff);
                            if (receivedData.Count > 3)//上位程序收到的字节数大于3个,单片机至少会返回11个数
                            {
                                // Leading bytes are dropped until a 0x68 is at the front, so FE FE
                                // 68 ... becomes 68 .... If none is found the list empties and
                                // collection goes on; this cleanup only starts once more than
                                // three bytes have been gathered.
                                if (receivedData[0] != 0x68)//检查是否包含引导字符0x68,如果引导码都不是0x68则和是错误的集合
                                {
                                    while (receivedData.Count > 0)
                                    {
                                        if (receivedData[0] != 0x68)
                                        {
                                            receivedData.RemoveAt(0);
                                        }
                                        else
                                        {
                                            break;
                                        }
                                        Application.DoEvents();
                                    }
                                }
                                if (receivedData.Count > 0 && receivedData[0] == 0x68)//头字符在第一位
                                {
                                    // A frame is accepted only when it starts with 0x68, ends with
                                    // 0x16 and CheckClass.CheckSumBytes accepts the whole list.
                                    // Otherwise the bytes are kept and more are awaited. Extra
                                    // bytes after a complete frame stop it from matching unless
                                    // the last of them also happens to be 0x16.
                                    if (receivedData[receivedData.Count - 1] == 0x16)//结尾字符在最后一位
                                    {
                                        if (CheckClass.CheckSumBytes(receivedData))//判断是否是期望值
                                        {
                                            // The bytes are joined as two-digit uppercase hex, so
                                            // 68 04 gives "6804". A timeout returns an empty
                                            // string instead, which WriteAndReadMbusCom counts as
                                            // a failed try.
                                            return receivedData.Aggregate(resultStr, (text, variable) => text + variable.ToString("X2"));
                                        }
                                    }
                                }
                            }
                        }
                        //计算时间差值
                        timeSpan = System.DateTime.Now.Subtract(current);
                        Application.DoEvents();
                    }
                }
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// 接收Plc返回集合
        /// </summary>
        /// <returns>返回字符</returns>
        public static List<byte> ReadPlcCom()
        {
            try
            {
                DateTime current = System.DateTime.Now;
                TimeSpan timeSpan = TimeSpan.Zero;
                List<byte> receivedData = new List<byte>();////创建接收字节数组         
                // Offline mode returns 167 zero bytes without touching the port.
                if (OfflineFlag)//离线模式
                {
                    for (int i = 0; i < 167; i++)
                    {
                        receivedData.Add(0x00);
                    }
                    return receivedData;
                }
                // After a first 100 ms pause, bytes are gathered for about one second, checking
                // every 50 ms. The loop stops early on one of the three complete reply shapes
                // tested below.
                DelayMs(100);
                while (timeSpan.TotalSeconds < 1)
                {
                    int n = SerialPortPlcControl.BytesToRead; //获取在输入缓冲区的字节数
                    byte[] temp = new byte[n];//读取   
                    if (n > 0)//存在需要读取的数据
                    {
                        SerialPortPlcControl.Read(temp, 0, n);//读取输入缓冲区的值
                        for (int i = 0; i < n; i++)
                        {
                            receivedData.Add(temp[i]);
                        }
                        int count = receivedData.Count;
                        if (count >= 4)
                        {
                            // Long frame: 0x68, L, L, 0x68, then L bytes and two more, for a total
                            // of L + 6. With L = 5 the loop stops at exactly 11 bytes. If more
                            // than L + 6 bytes arrive in one read, the exact count is skipped and
                            // the full second runs.
                            if (receivedData[0] == 0x68 && receivedData[3] == 0x68 && receivedData[1] == receivedData[2] && receivedData[1] == count - 6)
                            {
                                break;
                            }
                            // Short frame: exactly six bytes, starting with 0x10 and ending with
                            // 0x16.
                            if (count == 6 && receivedData[0] == 0x10 && receivedData[5] == 0x16)
                            {
                                break;
                            }
                        }
                        else if (count == 1)
                        {
                            // Single-byte reply 0xE5. If more bytes arrived in the same read, the
                            // count is no longer 1 and this shape is not recognised.
                            if (receivedData[0] == 0xE5)
                            {
                                break;
                            }
                        }
                    }
                    DelayMs(50);
                    //计算时间差值
                    timeSpan = System.DateTime.Now.Subtract(current);
                }
                // Whatever was gathered is returned even when no shape matched, so a timeout can
                // yield a partial reply or an empty list, and callers have to check the content.
                return receivedData;
            }
            catch { }
            return new List<byte>();
        }

        /// <summary>
        /// 接收变频返回集合
        /// </summary>
        /// <returns>返回字符</returns>
        public static List<byte> ReadFrequencyCom()
        {
            try
            {
                DateTime current = System.DateTime.Now;
                TimeSpan timeSpan = TimeSpan.Zero;
                List<byte> receivedData = new List<byte>();////创建接收字节数组         
                // Unlike ReadPlcCom, there is no early exit: every byte that arrives within about
                // 1.1 s (the 100 ms pause plus the one-second loop) is returned, and an empty list
                // means nothing came back.
                DelayMs(100);
                while (timeSpan.TotalSeconds < 1)
                {
                    int n = SerialPortFrequencyControl.BytesToRead; //获取在输入缓冲区的字节数
                    byte[] temp = new byte[n];//读取   
                    if (n > 0)//存在需要读取的数据
                    {
                        SerialPortFrequencyControl.Read(temp, 0, n);//读取输入缓冲区的值
                        for (int i = 0; i < n; i++)
                        {
                            receivedData.Add(temp[i]);
                        }
                    }
                    DelayMs(50);
                    //计算时间差值
                    timeSpan = System.DateTime.Now.Subtract(current);
                }
                return receivedData;
            }
            catch { }
            return new List<byte>();
        }

        /// <summary>
        /// 接收Said返回集合
        /// </summary>
        /// <returns>返回匹配正确的byte()</returns>
        public static byte[] ReadSaidCom()
        {
            try
            {
                DateTime current = System.DateTime.Now;
                TimeSpan timeSpan = TimeSpan.Zero;
                while (timeSpan.TotalSeconds < 1)
                {
                    int n = SerialPortSaid.BytesToRead; //获取在输入缓冲区的字节数
                    if (n > 0)//存在需要读取的数据
                    {
                        // Uses the same polling as ReadTempSetCom, but in 14-byte units, with a
                        // first byte of 0x30 and byte 13 equal to 0x0D. When several blocks are
                        // buffered, only the first block's bytes are checked.
                        if (n % 14 == 0)
                        {
                            byte[] buff = new byte[n];//读取
                            SerialPortSaid.Read(buff, 0, n);//读取输入缓冲区的值
                            if (buff[0] == 0x30 && buff[13] == 0x0D)
                            {
                                return buff;//返回
                            }
                        }
                    }
                    //计算时间差值
                    timeSpan = System.DateTime.Now.Subtract(current);
                    // The elapsed time is measured before this 300 ms wait, so the port is checked
                    // at about 0, 0.3, 0.6, 0.9 and 1.2 s, and the call can last about 1.5 s.
                    DelayMs(300);
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// 接收SmallSaid返回集合
        /// </summary>
        /// <returns>返回匹配正确的byte()</returns>
        public static byte[] ReadSmallSaidCom()
        {
            try
            {
                DateTime current = System.DateTime.Now;
                TimeSpan timeSpan = TimeSpan.Zero;
                while (timeSpan.TotalSeconds < 1)
                {
                    int n = SerialPortSmallSaid.BytesToRead; //获取在输入缓冲区的字节数
                    if (n > 0)//存在需要读取的数据
                    {
                        // Same rules and timing as ReadSaidCom, applied to the small port.
                        if (n % 14 == 0)
                        {
                            byte[] buff = new byte[n];//读取
                            SerialPortSmallSaid.Read(buff, 0, n);//读取输入缓冲区的值
                            if (buff[0] == 0x30 && buff[13] == 0x0D)
                            {
                                return buff;//返回
                            }
                        }
                    }
                    //计算时间差值
                    timeSpan = System.DateTime.Now.Subtract(current);
                    DelayMs(300);
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// 对Mbus进行读写操作
        /// </summary>
        /// <param name="strWrite">需要发送的指令</param>
        /// <returns>返回接收数据</returns>
        public static string WriteAndReadMbusCom(string strWrite)
        {
            try
            {
                if (SerialPortMbus.IsOpen)
                {
                    string strData = "";
                    // Makes up to three attempts, each sending the same frame after clearing the
                    // input buffer. The loop stops at the first non-empty reply, and failed
                    // attempts wait 100 ms before the next one. A device that never answers
                    // therefore costs about three times ReadMbusCom's two seconds, plus the waits.
                    for (int i = 0; i < 3; i++)
                    {
                        // Each frame is three 0xFE bytes, then the text CheckClass.GetCheckSumCode
                        // returns for the command, then 0x16. It is built the same way on every
                        // attempt.
                        string strSend = "FEFEFE" + CheckClass.GetCheckSumCode(strWrite) + "16";
                        byte[] toWrite = CommonClass.StrToHexByte(strSend);//16进制字符串转换为16进制字节数组
                        SerialPortMbus.DiscardInBuffer();//丢弃接收缓冲区数据
                        SerialPortMbus.Write(toWrite, 0, toWrite.Length);//将字节数组写入到IO端口
                        strData = ReadMbusCom();//读取串口数据
                        if (strData.Length > 0)
                        {
                            break;
                        }
                        DelayMs(100);
                    }
                    return strData;
                }
                // A closed port shows a warning naming the port and returns an empty string, the
                // same result as a device that does not answer.
                MessageBox.Show(SerialPortMbus.PortName + "未打开", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        ///将16进制 string型数据转化为byte[]字节数组
        /// </summary>
        /// <param name="hexString">string命令</param>
        /// <returns>返回byte[]数组</returns>
        public static byte[] StrToHexByte(string hexString)
        {
            // Spaces are removed, so "68 0A" and "680A" both give {0x68, 0x0A}. Odd-length text
            // gets a trailing space so the length divides by two, which makes the last pair the
            // final digit plus a space. Non-hex text makes Convert.ToByte throw, and null throws
            // too; nothing is caught here, so callers' catch blocks see these exceptions.
            hexString = hexString.Replace(" ", "");
            if ((hexString.Length % 2) != 0)
                hexString += " ";
            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            return returnBytes;
        }

        /// <summary>
        ///将16进制 string型数据转化为字符串数组
        /// </summary>
        /// <param name="hexString">string命令</param>
        /// <returns>返回字符串数组</returns>
        public static string[] StrToHexString(string hexString)
        {
            // Splits the same way as StrToHexByte but converts nothing: "680A1" becomes "68", "0A"
            // and "1 ". The pieces are not checked to be hex.
            hexString = hexString.Replace(" ", "");
            if ((hexString.Length % 2) != 0)
                hexString += " ";
            string[] newString = new string[hexString.Length / 2];
            for (int i = 0; i < hexString.Length / 2; i++)
                newString[i] = hexString.Substring((i * 2), 2);
            return newString;
        }

        /// <summary>
        /// 将10进制表地址转换成16进制(小端)
        /// </summary>
        /// <param name="strAddress">10进制表地址</param>
        /// <returns>返回小端模式的16进制(如:12345678)</returns>
        public static string StringToDeviceAddressString(string strAddress)
        {
            try
            {
                // Reverses the order of the two-character pairs, so "12345678" becomes "78563412".
                // The digits are not converted to another base; when passed to StrToHexByte, each
                // pair becomes one byte whose two hex digits equal the two decimal digits. Any
                // other length, or null, returns an empty string.
                if (strAddress.Length == 8)
                {
                    return strAddress.Substring(6, 2) + strAddress.Substring(4, 2)
                    + strAddress.Substring(2, 2) + strAddress.Substring(0, 2);
                }
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// 10进制到Mbus时间
        /// </summary>
        /// <param name="strAddress">10进制时间</param>
        /// <returns>返回小端模式的16进制时间(如:12345678)</returns>
        public static string StringToTimeString(string strAddress)
        {
            try
            {
                // Applies the same pair reversal to 14 characters: "01234567890123" becomes
                // "23018967452301". Other lengths and null give an empty string.
                if (strAddress.Length == 14)
                {
                    return strAddress.Substring(12, 2) + strAddress.Substring(10, 2)
                    + strAddress.Substring(8, 2) + strAddress.Substring(6, 2)
                    + strAddress.Substring(4, 2) + strAddress.Substring(2, 2) + strAddress.Substring(0, 2);
                }
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// 将10进制厂家表地址转换成16进制(小端)
        /// </summary>
        /// <param name="strAddress">10进制表地址</param>
        /// <returns>返回小端模式的16进制(如:123456)</returns>
        public static string StringToManufactorAddressString(string strAddress)
        {
            try
            {
                // Reverses three pairs, so "123456" becomes "563412"; other lengths and null give
                // an empty string.
                if (strAddress.Length == 6)
                {
                    return strAddress.Substring(4, 2) + strAddress.Substring(2, 2) + strAddress.Substring(0, 2);
                }
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// 获取文件目录集合
        /// </summary>
        /// <param name="strPath">文件路径</param>
        /// <param name="lstDirect">List集合</param>
        public static void GetDirectorys(string strPath, ref List<string> lstDirect)
        {
            // Adds every folder below strPath depth first, in the order GetDirectories returns
            // them. Each folder's full name is added before its own subfolders, so if A holds B
            // and D and B holds C, C comes right after B. A subfolder that cannot be listed is
            // still added and only its children are skipped. A failure to list strPath itself is
            // not caught.
            DirectoryInfo dir = new DirectoryInfo(strPath);
            DirectoryInfo[] dirs = dir.GetDirectories();
            //再递归的获取每一个文件夹的子文件夹  
            foreach (DirectoryInfo d in dirs)
            {
                try
                {
                    lstDirect.Add(d.FullName);
                    GetDirectorys(d.FullName, ref lstDirect);
                }
                catch { }
            }
        }

        /// <summary>
        /// 获取文件夹下的所有文件和文件夹内的所有文件
        /// </summary>
        /// <param name="strPath">文件路径</param>
        /// <returns>返回文件集合</returns>
        public static IList<FileInfo> GetFiles(string strPath)
        {
            // The root comes first, then every folder found by GetDirectorys, and each folder's
            // files are appended in that order. A folder whose files cannot be read is skipped. A
            // missing root makes GetDirectorys throw out of this method.
            List<FileInfo> fileList = new List<FileInfo>();
            List<string> lstDirect = new List<string>();
            lstDirect.Add(strPath);
            GetDirectorys(strPath, ref lstDirect);
            foreach (string d in lstDirect)
            {
                try
                {
                    DirectoryInfo dir = new DirectoryInfo(d);
                    fileList.AddRange(dir.GetFiles());
                }
                catch { }
            }
            return fileList;
        }

        #endregion
    }
}
