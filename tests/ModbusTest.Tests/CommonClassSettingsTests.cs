/*
 * Checks how CommonClass loads its XML settings files. Each test deletes a file and lets the
 * matching Check method write defaults and read them back. It then edits values with SetValue and
 * reloads, expecting the change to show in CommonClass's statics and serial ports.
 */
using System.IO;
using System.IO.Ports;
using System.Xml;
using Xunit;

namespace ModbusTest.Tests
{
    /// <summary>
    /// The settings files beside the program; the KillMain path of CheckSystemXmlPath is never
    /// taken (it would kill every mono process).
    /// </summary>
    public class CommonClassSettingsTests
    {
        /// <summary>
        /// Sets the value attribute of the node that the XPath selects; if the node is missing, the
        /// null access fails the test.
        /// </summary>
        static void SetValue(string file, string node, string value)
        {
            var xml = new XmlDocument();
            xml.Load(file);
            xml.SelectSingleNode(node).Attributes["value"].Value = value;
            xml.Save(file);
        }

        [Fact]
        public void CheckSystemXmlPathWritesDefaultsThenReadsTheFileAsItStands()
        {
            // Deleting the file makes the call write the defaults first.
            File.Delete(CommonClass.SystemXmlPath);

            CommonClass.CheckSystemXmlPath();

            Assert.Equal(0, CommonClass.IntEquipmentId);
            Assert.Equal(0, CommonClass.TypeIndex);
            Assert.Equal(@"D:\批量生产(新软件)", CommonClass.SaveDirectoryPath);
            Assert.Equal("false", CommonClass.JumpInitialize);

            SetValue(CommonClass.SystemXmlPath, "/configuration/EquipmentId", "12");
            // The test expects type 3.6 to give TypeIndex 4.
            SetValue(CommonClass.SystemXmlPath, "/configuration/Type", "3.6");
            CommonClass.CheckSystemXmlPath();

            Assert.Equal(12, CommonClass.IntEquipmentId);
            Assert.Equal(4, CommonClass.TypeIndex);
        }

        [Fact]
        public void CheckComXmlPathAppliesTheFileToTheMbusPort()
        {
            File.Delete(CommonClass.ComXmlPath);

            CommonClass.CheckComXmlPath();

            var port = CommonClass.SerialPortMbus;
            // The defaults are COM4 at 2400 baud, even parity, 8 data bits, one stop bit, and DTR
            // and RTS off.
            Assert.Equal("COM4 2400 Even 8 One False False", string.Join(" ", port.PortName, port.BaudRate, port.Parity, port.DataBits, port.StopBits, port.DtrEnable, port.RtsEnable));

            SetValue(CommonClass.ComXmlPath, "/Mbus/PortName", "COM7");
            SetValue(CommonClass.ComXmlPath, "/Mbus/BaudRate", "19200");
            SetValue(CommonClass.ComXmlPath, "/Mbus/Parity", "Odd");
            SetValue(CommonClass.ComXmlPath, "/Mbus/DataBits", "7");
            SetValue(CommonClass.ComXmlPath, "/Mbus/StopBits", "2");
            SetValue(CommonClass.ComXmlPath, "/Mbus/Dtr", "true");
            SetValue(CommonClass.ComXmlPath, "/Mbus/Rts", "True");
            // After reload the test expects DtrEnable true from "true" but RtsEnable still false
            // from "True".
            CommonClass.CheckComXmlPath();

            Assert.Equal("COM7 19200 Odd 7 Two True False", string.Join(" ", port.PortName, port.BaudRate, port.Parity, port.DataBits, port.StopBits, port.DtrEnable, port.RtsEnable));

            // Text that no case names leaves the port as it was.
            SetValue(CommonClass.ComXmlPath, "/Mbus/Parity", "odd");
            // Lowercase "odd" and "3" match no case, so Odd and Two stay from the previous load.
            SetValue(CommonClass.ComXmlPath, "/Mbus/StopBits", "3");
            CommonClass.CheckComXmlPath();

            Assert.Equal(Parity.Odd, port.Parity);
            Assert.Equal(StopBits.Two, port.StopBits);
        }

        [Fact]
        public void ABrokenComFileIsDeletedAfterItsWarning()
        {
            // A root element with no child settings counts as broken.
            File.WriteAllText(CommonClass.ComXmlPath, "<Mbus />");

            // Dismissing returns the texts of the warnings shown during the call, and exactly one
            // is expected.
            var warnings = Ui.Dismissing(CommonClass.CheckComXmlPath);

            Assert.EndsWith(" 请重新启动程序!", Assert.Single(warnings));
            // The file no longer exists once the warning has been shown.
            Assert.False(File.Exists(CommonClass.ComXmlPath));
        }

        [Fact]
        public void CheckStandardTemperatureComXmlPathSetsItsOwnPort()
        {
            File.Delete(CommonClass.StandardTemperatureComXmlPath);
            // Setting 9600 first proves that the asserted 2400 comes from the freshly written
            // file.
            CommonClass.SerialPortStandardTemperature.BaudRate = 9600;

            CommonClass.CheckStandardTemperatureComXmlPath();

            var port = CommonClass.SerialPortStandardTemperature;
            Assert.Equal("COM4 2400 Even 8 One", string.Join(" ", port.PortName, port.BaudRate, port.Parity, port.DataBits, port.StopBits));
        }

        [Fact]
        public void FlowAndWarmFilesFillTheThreeLists()
        {
            File.Delete(CommonClass.FlowXmlPath);
            File.Delete(CommonClass.WarmXmlPath);
            // The Check methods append to these lists, so they are cleared to get exact counts.
            CommonClass.LsCoefficientFlowValue.Clear();
            CommonClass.LsDeviceFlowValue.Clear();
            CommonClass.LsTestFlowValue.Clear();

            CommonClass.CheckFlowXmlPath();

            // The flow file gives 7 coefficient entries, 5 device entries and 8 test entries.
            Assert.Equal(new[] { "小流量1", "小流量2", "小流量3", "中流量", "大流量1", "大流量2", "超大流量1" }, CommonClass.LsCoefficientFlowValue);
            Assert.Equal(new[] { "小流量1", "小流量3", "中流量", "大流量1", "超大流量1" }, CommonClass.LsDeviceFlowValue);
            Assert.Equal(8, CommonClass.LsTestFlowValue.Count);

            CommonClass.CheckWarmXmlPath();

            // The warm file's entries are added after the flow file's.
            Assert.Equal(new[] { "小流量1", "中流量", "大流量1", "小流量3" }, CommonClass.LsCoefficientFlowValue.GetRange(7, 4));
            // The warm file adds 4 coefficient entries, 4 device entries (5 to 9) and 8 test
            // entries (8 to 16).
            Assert.Equal(9, CommonClass.LsDeviceFlowValue.Count);
            Assert.Equal(16, CommonClass.LsTestFlowValue.Count);
        }
    }
}
