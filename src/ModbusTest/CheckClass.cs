/*
 * Computes and checks two kinds of frame check values over raw bytes or hex text: the Modbus
 * CRC-16 and a one-byte additive checksum taken modulo 256. The string methods first turn
 * contiguous hex text into bytes through HexString2Bytes and Parse, then run the same arithmetic
 * as the byte methods. The checking methods catch any exception and report it as a failed check,
 * so bad or too short input yields false rather than an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ModbusTest
{
    public class CheckClass
    {
        /// <summary>
        /// CRC-16-IBM检验
        /// 多项式：x16+x15+x2+1
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static ushort crc_16(byte[] data)
        {
            // The register starts at 0xFFFF. An empty input skips the loop and keeps it.
            ushort CRC = 0xffff;
            int len = data.Length;

            if (len > 0)
            {
                len--;
                // Each byte is XORed into the low end of the register, then eight right shifts
                // fold in 0xA001 whenever the bit shifted out is 1, the reflected form of
                // x16+x15+x2+1; for the bytes 01 03 00 00 00 01 the register ends at 0x0A84.
                for (uint i = 0; i <= len; i++)
                {
                    CRC = (ushort)(CRC ^ (data[i]));
                    for (uint j = 0; j <= 7; j++)
                    {
                        if ((CRC & 1) != 0)
                        {
                            CRC = (ushort)((CRC >> 1) ^ 0xA001);
                        }
                        else
                        {
                            CRC = (ushort)(CRC >> 1);
                        }
                    }
                }
            }

            else
            {
                CRC = 0xffff;
            }

            // Splitting into high and low bytes and rejoining them in the same order leaves the
            // value unchanged, so the register is returned as is; sent low byte first, 0x0A84 goes
            // out as 84 0A.
            byte hi = (byte)((CRC & 0xFF00) >> 8); //高位置  
            byte buff = (byte)(CRC & 0x00FF);

            CRC = (ushort)(hi << 8);
            CRC += buff;

            return CRC;
        }

        /// <summary>
        /// 传一个集合检验crc
        /// </summary>
        /// <param name="lsBytes"></param>
        /// <returns></returns>
        public static bool CheckCrcBytes(List<byte> lsBytes)
        {
            try
            {
                // A null list makes ToArray throw, which the catch turns into false.
                var arrB = lsBytes.ToArray();
                ushort crc = crc_16(arrB);

                // Running the CRC over a frame that ends with its own CRC, low byte first, gives
                // 0. An empty list gives 0xFFFF and fails.
                if (crc == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 传入一个16进制字符串
        /// </summary>
        /// <param name="crcString"></param>
        /// <returns></returns>
        public static string crc_16(string crcString)
        {
            ushort CRC = 0xffff;
            // The hex text is parsed as in the checksum methods, so an odd trailing digit is
            // dropped.
            byte[] arrB = HexString2Bytes(crcString);
            int len = arrB.Length;

            if (len > 0)
            {
                len--;
                for (uint i = 0; i <= len; i++)
                {
                    CRC = (ushort)(CRC ^ (arrB[i]));
                    for (uint j = 0; j <= 7; j++)
                    {
                        if ((CRC & 1) != 0)
                        {
                            CRC = (ushort)((CRC >> 1) ^ 0xA001);
                        }
                        else
                        {
                            CRC = (ushort)(CRC >> 1);
                        }
                    }
                }
            }

            else
            {
                CRC = 0xffff;
            }

            //高低位换下      
            byte hi = (byte)((CRC & 0xFF00) >> 8); //高位置  
            byte buff = (byte)(CRC & 0x00FF);

            // Unlike the byte overload, the bytes are swapped here so the text reads in wire
            // order: register 0x0A84 becomes 0x840A and the result is "840a", lowercase and padded
            // to four digits.
            CRC = (ushort)(buff << 8);
            CRC += hi;

            string crc = Convert.ToString(CRC, 16).PadLeft(4, '0');

            return crc;
        }

        public static string GetCheckSumCode(string crcString)
        {
            byte[] arrB = HexString2Bytes(crcString);
            // Bytes are summed as an int, so nothing overflows before the modulo; "0102FF" sums to
            // 258, which becomes 2 and is appended as "02" to give "0102FF02".
            int sum = arrB.Aggregate(0, (current, variable) => current + variable);

            //求余数
            sum %= 256;

            // Padding keeps one-digit results at two characters, so a sum of 7 gives "07" and the
            // appended text stays byte aligned.
            string hex = Convert.ToString(sum, 16).ToUpper().PadLeft(2, '0'); //除2,0 有2位 千万不能两个47 变4747了

            return crcString + hex;
        }

        /// <summary>
        /// 拿到单独校验码
        /// </summary>
        /// <param name="crcString"></param>
        /// <returns></returns>
        public static string GetSumCode(string crcString)
        {
            // Same sum as GetCheckSumCode, but only the two uppercase hex digits are returned,
            // without the input.
            byte[] arrB = HexString2Bytes(crcString);
            int sum = arrB.Aggregate(0, (current, variable) => current + variable);

            //求余数
            sum %= 256;

            string hex = Convert.ToString(sum, 16).ToUpper().PadLeft(2, '0'); //除2,0 有2位

            return hex;
        }


        public static bool CheckSumCode(string crcString)
        {
            try
            {
                // Fewer than two bytes makes the index used below negative, which throws and is
                // caught as false; a null string fails the same way.
                var arrB = HexString2Bytes(crcString);
                int sum = 0;

                // The last two bytes are left out and the checksum is expected in the second to
                // last byte, so the layout is data, checksum, one more byte; "01020316" sums 01+02
                // to 3, which matches 0x03.
                for (int i = 0; i < arrB.Length - 2; i++)
                {
                    sum += arrB[i];
                }

                //求余数
                sum %= 256;

                //对比
                if (sum == arrB[arrB.Length - 2])
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }

        }

        public static bool CheckSumBytes(List<byte> lsBytes)
        {
            try
            {
                int sum = 0;
                // nCheck is both the count of summed bytes and the index of the checksum byte, the
                // same layout CheckSumCode expects; with fewer than two items the index is
                // negative and the indexer throws, caught as false.
                int nCheck = lsBytes.Count - 2;

                for (int i = 0; i < nCheck; i++)
                {
                    sum += lsBytes[i];
                }

                //求余数
                sum %= 256;

                //对比
                if (sum == lsBytes[nCheck])
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 字符转16进制显示
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string RealHexToStr(string str)
        {
            const string HexString = "0123456789ABCDEF";
            var result = new StringBuilder();
            // Each char code is split into its high and low nibble and written as two uppercase
            // digits plus a space, so "A" (65) gives "41 "; codes of 256 or more index past the
            // digit table and throw.
            for (int i = 0; i < str.Length; i++)
                result.Append(HexString[str[i] / 16]).Append(HexString[str[i] % 16]).Append(' ');
            return result.ToString();
        }


        #region Hex解析

        /// <summary>
        /// 浮点型容易丢掉转换0 
        /// </summary>
        /// <param name="hexstr"></param>
        /// <returns></returns>
        public static byte[] HexString2Bytes(string hexstr)
        {
            // Two characters make one byte and an odd trailing character is dropped, so "ABC"
            // gives the single byte 0xAB; every character is read as a digit, so the text must
            // have no spaces or prefix.
            byte[] b = new byte[hexstr.Length / 2];
            int j = 0;
            for (int i = 0; i < b.Length; i++)
            {
                char c0 = hexstr[j++];
                char c1 = hexstr[j++];
                b[i] = (byte)((Parse(c0) << 4) | Parse(c1));
            }
            return b;
        }

        public static int Parse(char c)
        {
            // Lowercase letters are tested first because they have the highest codes; the mask
            // keeps every result in 0..15, so 'b' gives 11 and 'F' gives 15, while characters that
            // are not hex digits still map into that range instead of failing.
            if (c >= 'a')
                return (c - 'a' + 10) & 0x0f;

            else if (c >= 'A')
                return (c - 'A' + 10) & 0x0f;

            else
                return (c - '0') & 0x0f;
        }
        #endregion
    }
}
