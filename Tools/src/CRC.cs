using System;

namespace Tools
{
    /// <summary>
    /// Modbus CRC-16 校验（多项式 0xA001，初值 0xFFFF，低字节在前）
    /// </summary>
    public static class CRC
    {
        /// <summary>
        /// 计算 buf 前 len 个字节的 CRC，返回 {低字节, 高字节}
        /// </summary>
        public static byte[] calculateCRC(ref byte[] buf, int len)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                crc ^= buf[i];
                for (int j = 0; j < 8; j++)
                {
                    if ((crc & 0x0001) != 0)
                        crc = (ushort)((crc >> 1) ^ 0xA001);
                    else
                        crc >>= 1;
                }
            }
            return new byte[] { (byte)(crc & 0xFF), (byte)(crc >> 8) };
        }

        /// <summary>
        /// 校验长度为 len 的帧，最后两个字节为 CRC
        /// </summary>
        public static bool checkCRC(ref byte[] buf, int len)
        {
            if (buf == null || len < 3 || len > buf.Length)
                return false;
            byte[] crc = calculateCRC(ref buf, len - 2);
            return crc[0] == buf[len - 2] && crc[1] == buf[len - 1];
        }
    }
}
