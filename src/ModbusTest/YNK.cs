/*
 * Turns fixed blocks of holding registers from one Modbus device into Status and DeviceInfo
 * objects. It reads through a ModBusHelper built once in the serial-port constructor and decodes
 * with that helper's To* methods, which assemble multi-register fields low word first. GetStatus
 * reads three blocks (at 0, 200 and 300) and also saves the snapshot as XML, while GetStatus1 and
 * GetStatus2 each read one block and GetDeviceInfo reads firmware registers from 100 onward. MoveX
 * and MoveY write 32-bit values. Nothing here opens the port, so it must be open before any call.
 */
using NLog;
using NModbus;
using NModbus.Serial;
using System;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ModBusTest
{
    class YNK
    {
        private SerialPort _serial;
        private ModBusHelper _modbusHelper;

        /// <summary>
        /// Leaves _serial and _modbusHelper null, so any read or write method then throws
        /// NullReferenceException.
        /// </summary>
        public YNK()
        {

        }

        private int GetInt64(ushort reg1, ushort reg2)
        {
            byte[] resolver1 = BitConverter.GetBytes(reg1);
            byte[] resolver2 = BitConverter.GetBytes(reg2);

            // Uses the same byte swap as ModBusHelper.ReadInt32: registers 0x1234 and 0x5678 give
            // bytes 12 34 56 78, read little-endian as the 32-bit value 0x78563412.
            byte[] array = new byte[] { resolver1[1], resolver1[0], resolver2[1], resolver2[0] };


            int value = BitConverter.ToInt32(array, 0);

            return value;
        }

        private byte[] ushortToBytes( ushort val)
        {
            

            // Host byte order, so on a little-endian host element 0 is the register's low byte;
            // GetMotorFirmware keeps only that element.
            return BitConverter.GetBytes(val);

        }

        Logger logger = NLog.LogManager.GetCurrentClassLogger();
        public YNK(SerialPort serialport)
        {
            _serial = serialport;
            _modbusHelper = new ModBusHelper(_serial);
        }
        /// <summary>
        /// Each register passes through ToInt16, so values of 0x8000 or more print negative. Fields
        /// are joined without zero padding as year-month-day:hour:minute:second, so registers 1 to
        /// 6 give "1-2-3:4:5:6".
        /// </summary>
        private string GetTime(ushort reg1,ushort reg2,ushort reg3,ushort reg4,ushort reg5,ushort reg6)
        {
            int year = _modbusHelper.ToInt16(reg1);
            int month = _modbusHelper.ToInt16(reg2);
            int day = _modbusHelper.ToInt16(reg3);
            int hour = _modbusHelper.ToInt16(reg4);
            int minute = _modbusHelper.ToInt16(reg5);
            int secon = _modbusHelper.ToInt16(reg6);

            return year.ToString() + "-" + month.ToString() + "-" + day.ToString() + ":" + hour.ToString() + ":" + minute.ToString() + ":" + secon.ToString();

        }
        /// <summary>
        /// Decodes the same block at 0 as GetStatus does, without the other blocks or the XML file.
        /// A null read is only logged, so fields stay at their defaults and Error stays false,
        /// while any exception sets Error and ErrorMessage.
        /// </summary>
        public Status GetStatusBasic()
        {
            //read register from 0
            Status status = new Status();
            try
            {

                
               #region regs 0-41


                ushort startAddress = 0;
                // 45 registers from 0 cover every index used below, the highest being 40.
                var regs = _modbusHelper.ReadRegisters(startAddress, 45);

                if (regs == null)
                    logger.Log(NLog.LogLevel.Info, "regs start:0, count:45 null");
                else
                {

                    // Two registers are combined low word first and divided as Decimal so the
                    // fraction survives: regs[4]=0xE240 and regs[5]=1 give 123456, so Azimuth is
                    // 123.456.
                    status.Azimuth = (Decimal)_modbusHelper.ToInt32(new ushort[] { regs[4], regs[5] }) / 1000;
                    status.Elevation = (Decimal)_modbusHelper.ToInt32(new ushort[] { regs[6], regs[7] }) / 1000;
                    status.GPSTime = GetTime(regs[8], regs[9], regs[10], regs[11], regs[12], regs[13]);

                    status.AzimuthResolverActualValue = _modbusHelper.ToInt32(new ushort[] { regs[14], regs[15] });
                    status.ElevationResolverActualValue = _modbusHelper.ToInt32(new ushort[] { regs[16], regs[17] });
                    status.AzimuthEncoderValue = _modbusHelper.ToInt32(new ushort[] { regs[18], regs[19] });
                    status.ElevationEncoderValue = _modbusHelper.ToInt32(new ushort[] { regs[20], regs[21] });
                    // regs[22] is the lowest word of the 64-bit value and regs[25] the highest.
                    status.AliveCounter = _modbusHelper.ToInt64(new ushort[] { regs[22], regs[23], regs[24], regs[25] });
                    status.AzimuthActualSpeed = _modbusHelper.ToInt32(new ushort[] { regs[26], regs[27] });
                    status.ElevationActualSpeed = _modbusHelper.ToInt32(new ushort[] { regs[28], regs[29] });
                    status.AlarmStatus = _modbusHelper.ToInt64(new ushort[] { regs[30], regs[31], regs[32], regs[33] });
                    status.SystemTime = GetTime(regs[34], regs[35], regs[36], regs[37], regs[38], regs[39]);

                    // regs[40] is appended as a seventh colon-separated field after the six
                    // produced by GetTime.
                    status.SystemTime = status.SystemTime + ":" + _modbusHelper.ToInt16(regs[40]).ToString();
                }

                #endregion
                

                // This line is also reached when the read returned null, so Error reflects only
                // exceptions.
                status.Error = false;

                return status;

            }
            catch (Exception ex)
            {
                status.Error = true;
                status.ErrorMessage = ex.ToString();
                return status;
            }
        }
        public Status GetStatus()
        {
            //read register from 0
            Status status = new Status();
            try
            {


                #region regs 0-41


                ushort startAddress = 0;
                var regs = _modbusHelper.ReadRegisters(startAddress, 45);

                if (regs == null)
                    logger.Log(NLog.LogLevel.Info, "regs start:0, count:45 null");
                else
                {

                    status.Azimuth = (Decimal)_modbusHelper.ToInt32(new ushort[] { regs[4], regs[5] }) / 1000;
                    status.Elevation = (Decimal)_modbusHelper.ToInt32(new ushort[] { regs[6], regs[7] }) / 1000;
                    status.GPSTime = GetTime(regs[8], regs[9], regs[10], regs[11], regs[12], regs[13]);

                    status.AzimuthResolverActualValue = _modbusHelper.ToInt32(new ushort[] { regs[14], regs[15] });
                    status.ElevationResolverActualValue = _modbusHelper.ToInt32(new ushort[] { regs[16], regs[17] });
                    status.AzimuthEncoderValue = _modbusHelper.ToInt32(new ushort[] { regs[18], regs[19] });
                    status.ElevationEncoderValue = _modbusHelper.ToInt32(new ushort[] { regs[20], regs[21] });
                    status.AliveCounter = _modbusHelper.ToInt64(new ushort[] { regs[22], regs[23], regs[24], regs[25] });
                    status.AzimuthActualSpeed = _modbusHelper.ToInt32(new ushort[] { regs[26], regs[27] });
                    status.ElevationActualSpeed = _modbusHelper.ToInt32(new ushort[] { regs[28], regs[29] });
                    status.AlarmStatus = _modbusHelper.ToInt64(new ushort[] { regs[30], regs[31], regs[32], regs[33] });
                    status.SystemTime = GetTime(regs[34], regs[35], regs[36], regs[37], regs[38], regs[39]);

                    status.SystemTime = status.SystemTime + ":" + _modbusHelper.ToInt16(regs[40]).ToString();
                }

                #endregion


                #region regs 200-220
                //read register from 200
                startAddress = 200;
                // In the block at 200, indexes 0-16 are used, so register 216 holds the Command
                // word.
                regs = _modbusHelper.ReadRegisters(startAddress, 20);


                if(regs == null)
                    logger.Log(NLog.LogLevel.Info, "regs start 200, count:20 null ");
                else
                {
                    status.AzEncoderTargetPosition = _modbusHelper.ToInt32(new ushort[] { regs[0], regs[1] });
                    status.ElEncoderTargetPosition = _modbusHelper.ToInt32(new ushort[] { regs[2], regs[3] });
                    status.AzimuthMoveStep = _modbusHelper.ToInt32(new ushort[] { regs[4], regs[5] });
                    status.ElevationMoveStep = _modbusHelper.ToInt32(new ushort[] { regs[6], regs[7] });
                    status.AzimuthTargetAngle = _modbusHelper.ToInt32(new ushort[] { regs[8], regs[9] });
                    status.ElevationTargetAngle = _modbusHelper.ToInt32(new ushort[] { regs[10], regs[11] });
                    status.AzimuthTargetAbsolute = _modbusHelper.ToInt32(new ushort[] { regs[12], regs[13] });
                    status.ElevationTargetAbsolute = _modbusHelper.ToInt32(new ushort[] { regs[14], regs[15] });
                    status.Command = _modbusHelper.ToInt16(regs[16]);
                }
              

                #endregion

                #region regs 300-330

                //read register from 300
                startAddress = 300;
                // In the block at 300, registers 308 and 309 (indexes 8 and 9) are read but not
                // decoded.
                regs = _modbusHelper.ReadRegisters(startAddress, 30);

                if(regs == null)
                    logger.Log(NLog.LogLevel.Info, "regs start 300, count:30 null ");
                else
                {

                    status.CalAzReferenceResolverCount = _modbusHelper.ToInt32(new ushort[] { regs[0], regs[1] });
                    status.CalElReferenceResolverCount = _modbusHelper.ToInt32(new ushort[] { regs[2], regs[3] });
                    status.CalAzReferenceAngle = _modbusHelper.ToInt32(new ushort[] { regs[4], regs[5] });
                    status.CalElReferenceAngle = _modbusHelper.ToInt32(new ushort[] { regs[6], regs[7] });
                    status.AzCWSoftwareLimit = _modbusHelper.ToInt32(new ushort[] { regs[10], regs[11] });
                    status.AzCCWSoftwareLimit = _modbusHelper.ToInt32(new ushort[] { regs[12], regs[13] });
                    status.ElUpSoftwareLimit = _modbusHelper.ToInt32(new ushort[] { regs[14], regs[15] });
                    status.ElDownSoftwareLimit = _modbusHelper.ToInt32(new ushort[] { regs[16], regs[17] });
                    status.AzCWHardwareLimit = _modbusHelper.ToInt32(new ushort[] { regs[18], regs[19] });
                    status.AzCCWHardwareLimit = _modbusHelper.ToInt32(new ushort[] { regs[20], regs[21] });
                    status.ElUpHardwareLimit = _modbusHelper.ToInt32(new ushort[] { regs[22], regs[23] });
                    status.ElDownHardwareLimit = _modbusHelper.ToInt32(new ushort[] { regs[24], regs[25] });


                }
            #endregion

                // A block whose read returns null is logged and skipped, so one Status can mix
                // decoded and default fields.
                status.Error = false;

                // The file in the startup folder is overwritten on each successful call; if
                // writing it throws, Error is set even though every register was read.
                var ser = new System.Xml.Serialization.XmlSerializer(typeof(Status));
                using (var writer = new System.IO.StreamWriter(System.IO.Path.Combine(Application.StartupPath,  "Status.txt")))
                {
                    ser.Serialize(writer, status);
                }
                return status;

            }
            catch (Exception ex)
            {
                status.Error = true;
                status.ErrorMessage = ex.ToString();
                return status;
            }
        }
        /// <summary>
        /// Reads the same block at 200 as GetStatus, but only 17 registers, exactly indexes 0-16,
        /// and has no try/catch, so exceptions reach the caller.
        /// </summary>
        public Status GetStatus1()
        {
            //read register from 200
            ushort startAddress = 200;
            var regs = _modbusHelper.ReadRegisters(startAddress, 17);

            Status status = new Status();

            // A failed read returns a Status with Error set; a short reply shows a message box and
            // returns a Status with these fields left at their defaults.
            if (regs == null)
            {
                status.Error = true;
                status.ErrorMessage = "regs start 200, count:17 null";
            }
            else if (regs.Length > 16)
            {
                status.AzEncoderTargetPosition=_modbusHelper.ToInt32(new ushort[] { regs[0], regs[1] });
                status.ElEncoderTargetPosition = _modbusHelper.ToInt32(new ushort[] { regs[2], regs[3] });
                status.AzimuthMoveStep = _modbusHelper.ToInt32(new ushort[] { regs[4], regs[5] });
                status.ElevationMoveStep = _modbusHelper.ToInt32(new ushort[] { regs[6], regs[7] });
                status.AzimuthTargetAngle = _modbusHelper.ToInt32(new ushort[] { regs[8], regs[9] });
                status.ElevationTargetAngle = _modbusHelper.ToInt32(new ushort[] { regs[10], regs[11] });
                status.AzimuthTargetAbsolute = _modbusHelper.ToInt32(new ushort[] { regs[12], regs[13] });
                status.ElevationTargetAbsolute = _modbusHelper.ToInt32(new ushort[] { regs[14], regs[15] });
                status.Command = _modbusHelper.ToInt16(regs[16]);

            }
            else
                MessageBox.Show("register length is small." + regs.Length.ToString());

            
            

            return status;

        }
        //300
        public Status GetStatus2()
        {
            //read register from 300
            ushort startAddress = 300;
            // Of the 35 registers from 300, only indexes 0-7 and 10-25 are decoded.
            var regs = _modbusHelper.ReadRegisters(startAddress, 35);

            Status status = new Status();

            // Unlike GetStatus, a null read here is reported through Error. A reply shorter than
            // 26 registers would throw from the indexing below, and nothing here catches that.
            if (regs == null)
            {
                status.Error = true;
                status.ErrorMessage = "regs start 300, count:35 null";
                return status;
            }

            status.CalAzReferenceResolverCount = _modbusHelper.ToInt32(new ushort[] { regs[0], regs[1] });
            status.CalElReferenceResolverCount = _modbusHelper.ToInt32(new ushort[] { regs[2], regs[3] });
            status.CalAzReferenceAngle = _modbusHelper.ToInt32(new ushort[] { regs[4], regs[5] });
            status.CalElReferenceAngle = _modbusHelper.ToInt32(new ushort[] { regs[6], regs[7] });
            status.AzCWSoftwareLimit = _modbusHelper.ToInt32(new ushort[] { regs[10], regs[11] });
            status.AzCCWSoftwareLimit = _modbusHelper.ToInt32(new ushort[] { regs[12], regs[13] });
            status.ElUpSoftwareLimit = _modbusHelper.ToInt32(new ushort[] { regs[14], regs[15] });
            status.ElDownSoftwareLimit = _modbusHelper.ToInt32(new ushort[] { regs[16], regs[17] });
            status.AzCWHardwareLimit = _modbusHelper.ToInt32(new ushort[] { regs[18], regs[19] });
            status.AzCCWHardwareLimit = _modbusHelper.ToInt32(new ushort[] { regs[20], regs[21] });
            status.ElUpHardwareLimit = _modbusHelper.ToInt32(new ushort[] { regs[22], regs[23] });
            status.ElDownHardwareLimit = _modbusHelper.ToInt32(new ushort[] { regs[24], regs[25] });

            return status;

        }

        private string GetFirmware()
        {

            //Firmware
            ushort startAddress = 100;
            // Registers 100 to 103 form one 64-bit value, with 100 as the lowest word, printed in
            // decimal. A null read throws NullReferenceException, which GetDeviceInfo catches.
            var regs = _modbusHelper.ReadRegisters(startAddress, 4);

            //System controller firmware
            return _modbusHelper.ToInt64(new ushort[] { regs[0], regs[1], regs[2], regs[3]}).ToString();
        }

        private string GetMotorFirmware(ushort startAddress)
        {

            //Firmware
            var regs = _modbusHelper.ReadRegisters(startAddress, 17);

            // Builds one character per register from byte 0 of each, the low byte on a
            // little-endian host, so 0x0041 yields 'A' and the high byte is dropped. ASCII
            // decoding turns bytes above 0x7F into '?', and zero bytes stay in the string as '\0'
            // characters.
            byte[] bytes =new byte[regs.Length];

            for (int i=0;i < regs.Length; i++)
            {
                bytes[i] = ushortToBytes(regs[i])[0];
            }

            var output = Encoding.ASCII.GetString(bytes);

            return output;

         
        }

        public void MoveX(int speed)
        {

            // Through WriteInt32, speed lands in registers 219 and 220, low word first; MoveY uses
            // 221 and 222 the same way.
            _modbusHelper.WriteInt32(219, speed);
        }
        public void MoveY(int speed)
        {

            _modbusHelper.WriteInt32(221, speed);
        }
        public DeviceInfo GetDeviceInfo()
        {

            try
            {
                DeviceInfo deviceInfo = new DeviceInfo();
                deviceInfo.Firmware = GetFirmware();
                // 17 registers from 104 end at 120, so the motor blocks at 104 and 121 sit back to
                // back after the four firmware registers at 100.
                deviceInfo.AzMotorFirmware = GetMotorFirmware(104);
                deviceInfo.ElMotorFirmware = GetMotorFirmware(121);

                return deviceInfo;

            }
            catch (Exception ex)
            {
                // A failure in any of the three reads shows the exception text and returns null
                // instead of a partial DeviceInfo.
                MessageBox.Show(ex.ToString());
                return null;
            }
        }
    }
}
