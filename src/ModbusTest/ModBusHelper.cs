/*
 * Wraps an NModbus RTU master over a serial port and converts between C# integers and 16-bit
 * holding registers, always addressing unit 1. The constructor sets 300 ms timeouts and builds the
 * master, which every read and write then shares. Nothing in this class opens the port, so the
 * caller must open it before any request. Write methods split a value into registers in
 * BitConverter's host byte order. The To* methods rebuild values from register arrays already
 * read, while ReadInt32 reads and decodes in one call.
 */
using NLog;
using NModbus;
using NModbus.Serial;
using System;
using System.IO.Ports;
using System.Text;

namespace ModBusTest
{
    class ModBusHelper
    {
        private SerialPort _serial;
        private IModbusMaster _master;

        /// <summary>
        /// Unit identifier sent with every request; nothing in the class changes it, so all traffic
        /// goes to unit 1.
        /// </summary>
        private byte _slaveId = 1;

        private Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public ModBusHelper(SerialPort serialPort)
        {
            _serial = serialPort;
            // Timeouts are in milliseconds; a slave that stays silent longer makes the NModbus
            // call throw, and among the read methods only ReadRegisters catches that.
            _serial.ReadTimeout = 300;
            _serial.WriteTimeout = 300;

            var factory = new ModbusFactory();
            _master = factory.CreateRtuMaster(_serial);
        }

        public void WriteToAddres0(ushort address, ushort value)
        {
           
            var factory = new ModbusFactory();

            _master.WriteMultipleRegisters(_slaveId, address, new ushort[] {value});
        }
        public void WriteToAddres(ushort address, int value)
        {

            var factory = new ModbusFactory();
            // Keeps the low 16 bits on a little-endian host: 70000 (0x11170) is written as 0x1170
            // = 4464, and -1 as 0xFFFF.
            ushort lower16Bits = BitConverter.ToUInt16(BitConverter.GetBytes(value), 0);
            _master.WriteMultipleRegisters(_slaveId, address, new ushort[] { lower16Bits });
        }

        public void WriteInt32(ushort address, int value)
        {
            // Convert the integer to 4 bytes
            uint unsignedValue= BitConverter.ToUInt32(BitConverter.GetBytes(value), 0);
            byte[] bytes = BitConverter.GetBytes(unsignedValue);

            // On a little-endian host bytes 0-1 are the low half, so the register at address gets
            // the low 16 bits and address+1 the high 16 bits: 70000 goes out as 0x1170 then
            // 0x0001.
            ushort highWord=  BitConverter.ToUInt16(new byte[]  { bytes[0],bytes[1] }, 0);
            ushort lowWord =  BitConverter.ToUInt16(new byte[]  { bytes[2],bytes[3] }, 0);

            _master.WriteMultipleRegisters(_slaveId, address, new ushort[] { highWord,lowWord });

        }

        public void WriteInt16(ushort address, int value)
        {


            // Convert the integer to 4 bytes
            byte[] bytes = BitConverter.GetBytes(value);

            ushort byteValue = BitConverter.ToUInt16(new byte[] { bytes[0], bytes[1] }, 0);

            _master.WriteMultipleRegisters(_slaveId, address, new ushort[] { byteValue });

        }
        public ushort ReadFromAddress(ushort address)
        {

            //nModbus returns to us one register

            var regs= _master.ReadHoldingRegisters(_slaveId, address, 1);

            return regs[0];

        }

        public ushort[] ReadRegisters(ushort startAddress,ushort count)
        {

            // These checks and the catch below turn every failure into a logged error plus a null
            // return, so callers must test for null before indexing.
            if (_serial == null)
            {
                logger.Log(NLog.LogLevel.Error, "Modbus ReadRegisters not possible. serial is null.");
                return null; 
            }

            if (_master == null)
            {
                logger.Log(NLog.LogLevel.Error, "Modbus ReadRegisters not possible. modbus master is null.");
                return null;
            }

            try
            {
                logger.Log(NLog.LogLevel.Info, string.Format("will try to read registers.start address:{0} count:{1}", startAddress, count));

                var regs = _master.ReadHoldingRegisters(_slaveId, startAddress, count);

                return regs;
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.ToString());
                return null;
            }

        }

        public int ReadInt32(ushort startAddress)
        {
            var regs = _master.ReadHoldingRegisters(_slaveId, startAddress, 2);

            byte[] first = BitConverter.GetBytes(regs[0]);
            byte[] second= BitConverter.GetBytes(regs[1]);

            // Swaps the two bytes inside each register but keeps register order, then reads
            // little-endian: registers 0x1234 and 0x5678 give bytes 12 34 56 78 and the value
            // 0x78563412, unlike ToInt32, which gives 0x56781234 for the same pair.
            byte[] array = new byte[] { first[1], first[0],second[1], second[0]};



            int value = BitConverter.ToInt32(array, 0);

            return value;





        }
        public long ToInt64( ushort[] registers)
        {

            byte[] first = BitConverter.GetBytes(registers[0]);
            byte[] second = BitConverter.GetBytes(registers[1]);
            byte[] third = BitConverter.GetBytes(registers[2]);
            byte[] fourth = BitConverter.GetBytes(registers[3]);

            // On a little-endian host registers[0] becomes the lowest 16 bits and registers[3] the
            // highest: {1,0,0,0} gives 1 and {0,1,0,0} gives 65536. Fewer than four entries
            // throws, uncaught here.
            byte[] array = new byte[] { first[0],first[1], second[0], second[1], third[0], third[1], fourth[0], fourth[1] };

            
            
            long value = BitConverter.ToInt64(array, 0);

            return value;

        }
        public int ToInt32(ushort[] registers)
        {

            try
            {
                byte[] first = BitConverter.GetBytes(registers[0]);
                byte[] second = BitConverter.GetBytes(registers[1]);

                if (first.Length == 2 && second.Length == 2)
                {

                    // registers[0] becomes the low word: {0xE240, 0x0001} gives 0x0001E240 =
                    // 123456, and a high word of 0x8000 or more makes the result negative.
                    byte[] array = new byte[] { first[0], first[1], second[0], second[1] };



                    int value = BitConverter.ToInt32(array, 0);

                    return value;

                }
                else
                    return -1;


            }
            catch (Exception ex)
            {

                // A null array or one with fewer than two entries ends up here.
                return -1;
            }
            

        }
        public int ToInt16(ushort register)
        {

            byte[] first = BitConverter.GetBytes(register);
            

            byte[] array = new byte[] { first[0], first[1] };

            // Reinterprets the 16 bits as signed: 0x7FFF stays 32767, 0x8000 becomes -32768 and
            // 0xFFFF becomes -1.
            int value = BitConverter.ToInt16(array, 0);

            return value;

        }
    }
}
