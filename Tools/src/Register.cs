/*
 * Converts an instrument's settings between a Module.ModuleInfo and raw byte frames. The DEV2PC
 * methods read big-endian 16-bit words from a reply whose register data starts at index 3, scale
 * tenths into floats, and clamp each field into the ranges set by the constants below. The PC2DEV
 * methods go the other way: they write the same fields as big-endian words into a caller-supplied
 * buffer laid out as a write-multiple-registers request (function 0x10, starting at register 12),
 * then append two bytes from CRC.calculateCRC. The 1585 layout extends the 1485 one with save
 * frequencies and save mode, the USB form adds one lead byte and pads to 64 bytes, and the AW433
 * form splits the write into two frames. No buffer is allocated here, so callers must size every
 * array.
 */
using System;

namespace Tools
{
    public static class Register
    {
        /// <summary>
        /// Clamp limits used by both DEV2PC methods after the divide by 10, so they are in whole
        /// units: temperature alarms are held to -100..200 and humidity alarms to 0..100.
        /// </summary>
        const float TEMP_MAXVALUE = 200;
        const float TEMP_MINVALUE = -100;
        const float HUMI_MAXVALUE = 100;
        const float HUMI_MINVALUE = (float)0.0;

        /// <summary>
        /// Output delay limits in raw register units, with no scaling. Because the minimum is a
        /// ushort zero, the lower check can only map zero to zero.
        /// </summary>
        const ushort  DELAY_MAXVALUE = 180;
        const ushort DELAY_MINVALUE = (ushort)0;

        /// <summary>
        /// Calibration offset limits, applied after the divide by 10; a raw word of 501 decodes to
        /// 50.1 and is cut to 50.
        /// </summary>
        const float TEMPADJUST_MAXVALUE = 50;
        const float TEMPADJUST_MINVALUE = -50;

        const float HUMIADJUST_MAXVALUE = 50;
        const float HUMIADJUST_MINVALUE = -50;
        /// <summary>
        /// Decodes a 1485 reply into Dev and ignores param[0..2]. Alarm/enable word pairs sit at
        /// 3..18, bytes 19..34 are skipped, the delay is at 35..36 and the offsets at 37..40, so
        /// param needs at least 41 bytes. SaveMode and the two save frequencies are not in this
        /// reply, so only the values already in Dev are checked. Any exception returns false, and
        /// fields written before the throw keep their new values.
        /// </summary>
        public static   bool DEV2PC_1485(ref Module.ModuleInfo Dev, byte[] param)
        {
            Int32 Value = 0;
            try
            {

                Single value;
               
                // A word counts as negative only when the top four bits of its high byte are all
                // set, and then 65536 is subtracted. For example 0xFF,0x38 gives 65336 - 65536 =
                // -200, stored as -20.0, while 0x01,0x2C gives 300, stored as 30.0.
                if ((param[3] & 0xf0) == 0xf0)
                {
                    Value = (param[3] << 8) + param[4];
                    Value -= 65536;
                    value = (Single)Value / 10;

                }
                else
                {
                    Value = (param[3] << 8) + param[4];
                    value = (Single)Value / 10;
                }
                Dev.TempTopAlarmValue = value;
                // The enable flag is the whole word at 5..6, and any nonzero value enables it.
                Value = (param[5] << 8) + param[6];
                if (Value > 0)
                    Dev.TempTopEn = true;
                else
                    Dev.TempTopEn = false;

                if ((param[7] & 0xf0) == 0xf0)
                {
                    Value = (param[7] << 8) + param[8];
                    Value -= 65536;
                    value = (Single)Value / 10;

                }
                else
                {
                    Value = (param[7] << 8) + param[8];
                    value = (Single)Value / 10;
                }
                Dev.TempButAlarmValue = value;
                Value = (param[9] << 8) + param[10];
                if (Value > 0)
                    Dev.TempButEn = true;
                else
                    Dev.TempButEn = false;

                // Humidity words are read unsigned with no sign test, so this step can produce up
                // to 6553.5; the clamp further down cuts that back to 100.
                Value = (param[11] << 8) + param[12];
                value = (Single)Value;
                value = (Single)Value / 10;
                Dev.HumiTopAlarmValue = value;
                Value = (param[13] << 8) + param[14];
                if (Value > 0)
                    Dev.HumiTopEn = true;
                else
                    Dev.HumiTopEn = false;

                Value = (param[15] << 8) + param[16];
                value = (Single)Value;
                value = (Single)Value / 10;
                Dev.HumiButAlarmValue = value;
                Value = (param[17] << 8) + param[18];
                if (Value > 0)
                    Dev.HumiButEn = true;
                else
                    Dev.HumiButEn = false;

                // The delay is stored raw, with no divide by 10.
                Value = (param[35] << 8) + param[36];
                Dev.DelayOutput = (ushort)Value;




                // Offsets use the same high-nibble sign test: 0xFF,0xCE gives 65486 - 65536 = -50,
                // stored as -5.0.
                if ((param[37] & 0xf0) == 0xf0)
                {
                    Value = ((param[37] << 8) + param[38]) - 65536;
                    value = (Single)Value / 10;
                    Dev.TempAdjust = value;

                }
                else
                {
                    Value = (param[37] << 8) + param[38];
                    value = (Single)Value / 10;
                    Dev.TempAdjust = value;
                }

                if ((param[39] & 0xf0) == 0xf0)
                {
                    Value = ((param[39] << 8) + param[40]) - 65536;
                    value = (Single)Value / 10;
                    Dev.HumiAdjust = value;

                }
                else
                {
                    Value = (param[39] << 8) + param[40];
                    value = (Single)Value / 10;
                    Dev.HumiAdjust = value;

                }




                // Clamping runs only after every field is decoded. An out-of-range device value is
                // replaced by the nearest limit instead of being rejected, so a top temperature of
                // 250.0 becomes 200.
                if (Dev.TempTopAlarmValue > TEMP_MAXVALUE)
                    Dev.TempTopAlarmValue = TEMP_MAXVALUE;
                if (Dev.TempTopAlarmValue < TEMP_MINVALUE)
                    Dev.TempTopAlarmValue = TEMP_MINVALUE;


                if (Dev.TempButAlarmValue > TEMP_MAXVALUE)
                    Dev.TempButAlarmValue = TEMP_MAXVALUE;
                if (Dev.TempButAlarmValue < TEMP_MINVALUE)
                    Dev.TempButAlarmValue = TEMP_MINVALUE;

                if (Dev.HumiTopAlarmValue > HUMI_MAXVALUE)
                    Dev.HumiTopAlarmValue = HUMI_MAXVALUE;
                if (Dev.HumiTopAlarmValue < HUMI_MINVALUE)
                    Dev.HumiTopAlarmValue = HUMI_MINVALUE;

                if (Dev.HumiButAlarmValue < HUMI_MINVALUE)
                    Dev.HumiButAlarmValue = HUMI_MINVALUE;
                if (Dev.HumiButAlarmValue > HUMI_MAXVALUE)
                    Dev.HumiButAlarmValue = HUMI_MAXVALUE;



                if (Dev.TempAdjust > TEMPADJUST_MAXVALUE)
                    Dev.TempAdjust = TEMPADJUST_MAXVALUE;
                if (Dev.TempAdjust < TEMPADJUST_MINVALUE)
                    Dev.TempAdjust = TEMPADJUST_MINVALUE;

                if (Dev.HumiAdjust > HUMIADJUST_MAXVALUE)
                    Dev.HumiAdjust = HUMIADJUST_MAXVALUE;
                if (Dev.HumiAdjust < HUMIADJUST_MINVALUE)
                    Dev.HumiAdjust = HUMIADJUST_MINVALUE;

                if (Dev.DelayOutput > DELAY_MAXVALUE)
                    Dev.DelayOutput = DELAY_MAXVALUE;
                if (Dev.DelayOutput <= DELAY_MINVALUE)
                    Dev.DelayOutput = DELAY_MINVALUE;

                // These three fields come from whatever Dev already holds. A SaveMode outside 1..3
                // becomes 1, an AlarmSaveFrq of 0 or 1000 and up becomes 1, and a NormalSaveFrq in
                // the same case becomes 5.
                if (Dev.SaveMode > (ushort)3 || Dev.SaveMode<=((ushort)0))
                    Dev.SaveMode = ((ushort)1);

                if (Dev.AlarmSaveFrq <= 0 || Dev.AlarmSaveFrq >= (ushort)1000)
                    Dev.AlarmSaveFrq = ((ushort)1);

                if (Dev.NormalSaveFrq <= 0 || Dev.NormalSaveFrq >= (ushort)1000)
                    Dev.NormalSaveFrq = ((ushort)5);



                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Encodes Dev as a 47-byte 1485 write frame: address, function 0x10, start register 12, 19
        /// registers and 38 data bytes, followed by two checksum bytes. Buff must hold at least 47
        /// elements. Convert.ToInt16 rounds the scaled floats to the nearest integer and throws
        /// OverflowException outside the Int16 range, and nothing here catches it.
        /// </summary>
        public static void PC2DEV_1485(Module.ModuleInfo DevInfo, ref byte[] Buff)
        {
            Int16 Value = 0;


            Buff[0] = (byte)DevInfo.Address;
            Buff[1] = 0x10;
            Buff[2] = 0;
            Buff[3] = 12;
            Buff[4] = 0;
            Buff[5] = 19;
            // The byte count is twice the register count: 19 x 2 = 38, which covers indices 7..44.
            Buff[6] = (byte)(38);

            // Values are sent as tenths with the high byte first, so -20.0 becomes -200 and is
            // written as 0xFF then 0x38.
            Value = Convert.ToInt16(DevInfo.TempTopAlarmValue * 10);
            Buff[7] = (byte)(Value >> 8);
            Buff[8] = (byte)(Value & 0xff);

            Buff[9] = 0;
            // Each enable flag fills a whole register, with high byte 0 and a low byte of 1 or 0
            // from Convert.ToByte.
            Buff[10] = Convert.ToByte(DevInfo.TempTopEn);


            Value = Convert.ToInt16(DevInfo.TempButAlarmValue * 10);
            Buff[11] = (byte)(Value >> 8);
            Buff[12] = (byte)(Value & 0xff);

            Buff[13] = 0;
            Buff[14] = Convert.ToByte(DevInfo.TempButEn);


            Value = Convert.ToInt16(DevInfo.HumiTopAlarmValue * 10);
            Buff[15] = (byte)(Value >> 8);
            Buff[16] = (byte)(Value & 0xff);

            Buff[17] = 0;
            Buff[18] = Convert.ToByte(DevInfo.HumiTopEn);

            Value = Convert.ToInt16(DevInfo.HumiButAlarmValue * 10);
            Buff[19] = (byte)(Value >> 8);
            Buff[20] = (byte)(Value & 0xff);

            Buff[21] = 0;
            Buff[22] = Convert.ToByte(DevInfo.HumiButEn);
            // Eight zero registers (indices 23..38) fill the gap so that the delay lands at index
            // 39. That is 32 bytes past the data start, matching param[35] in DEV2PC_1485, whose
            // data starts at 3.
            Buff[23] = 0;
            Buff[24] = 0;
            Buff[25] = 0;
            Buff[26] = 0;
            Buff[27] = 0;
            Buff[28] = 0;
            Buff[29] = 0;
            Buff[30] = 0;
            Buff[31] = 0;
            Buff[32] = 0;
            Buff[33] = 0;
            Buff[34] = 0;
            Buff[35] = 0;
            Buff[36] = 0;
            Buff[37] = 0;
            Buff[38] = 0;


            // The delay is sent unscaled; after DEV2PC clamping it is at most 180, well inside
            // Int16.
            Value = Convert.ToInt16(DevInfo.DelayOutput);
            Buff[39] = (byte)(Value >> 8);
            Buff[40] = (byte)(Value & 0xff);

            Value = Convert.ToInt16(DevInfo.TempAdjust * 10);
            Buff[41] = (byte)(Value >> 8);
            Buff[42] = (byte)(Value & 0xff);

            Value = Convert.ToInt16(DevInfo.HumiAdjust * 10);
            Buff[43] = (byte)(Value >> 8);
            Buff[44] = (byte)(Value & 0xff);

            // The checksum is requested over the 45 bytes in front of it, and its two result bytes
            // are stored in that order at 45 and 46.
            byte[] Crc = CRC.calculateCRC(ref Buff, 45);

            Buff[45] = Crc[0];
            Buff[46] = Crc[1];




        }



        /// <summary>
        /// Performs the same decode as DEV2PC_1485 with two differences. A reply whose first byte
        /// is not Dev.Address returns false before any field changes. AlarmSaveFrq, NormalSaveFrq
        /// and SaveMode are also read from 41..46, so the final range checks apply to values sent
        /// by the device, and param needs at least 47 bytes.
        /// </summary>
        public static bool DEV2PC_1585(ref Module.ModuleInfo Dev, byte[] param)
        {
            Int32 Value = 0;
            try
            {

                if (param[0] != Dev.Address)
                {
                    return false;
                }


                Single value;
               
                if ((param[3] & 0xf0) == 0xf0)
                {
                    Value = (param[3] << 8) + param[4];
                    Value -= 65536;
                    value = (Single)Value / 10;

                }
                else
                {
                    Value = (param[3] << 8) + param[4];
                    value = (Single)Value / 10;
                }
                Dev.TempTopAlarmValue = value;
                Value = (param[5] << 8) + param[6];
                if (Value > 0)
                    Dev.TempTopEn = true;
                else
                    Dev.TempTopEn = false;

                if ((param[7] & 0xf0) == 0xf0)
                {
                    Value = (param[7] << 8) + param[8];
                    Value -= 65536;
                    value = (Single)Value / 10;

                }
                else
                {
                    Value = (param[7] << 8) + param[8];
                    value = (Single)Value / 10;
                }
                Dev.TempButAlarmValue = value;
                Value = (param[9] << 8) + param[10];
                if (Value > 0)
                    Dev.TempButEn = true;
                else
                    Dev.TempButEn = false;

                Value = (param[11] << 8) + param[12];
                value = (Single)Value;
                value = (Single)Value / 10;
                Dev.HumiTopAlarmValue = value;
                Value = (param[13] << 8) + param[14];
                if (Value > 0)
                    Dev.HumiTopEn = true;
                else
                    Dev.HumiTopEn = false;

                Value = (param[15] << 8) + param[16];
                value = (Single)Value;
                value = (Single)Value / 10;
                Dev.HumiButAlarmValue = value;
                Value = (param[17] << 8) + param[18];
                if (Value > 0)
                    Dev.HumiButEn = true;
                else
                    Dev.HumiButEn = false;

                Value = (param[35] << 8) + param[36];
                Dev.DelayOutput = (ushort)Value;



                if ((param[37] & 0xf0) == 0xf0)
                {
                    Value = ((param[37] << 8) + param[38]) - 65536;
                    value = (Single)Value / 10;
                    Dev.TempAdjust = value;

                }
                else
                {
                    Value = (param[37] << 8) + param[38];
                    value = (Single)Value / 10;
                    Dev.TempAdjust = value;
                }

                if ((param[39] & 0xf0) == 0xf0)
                {
                    Value = ((param[39] << 8) + param[40]) - 65536;
                    value = (Single)Value / 10;
                    Dev.HumiAdjust = value;

                }
                else
                {
                    Value = (param[39] << 8) + param[40];
                    value = (Single)Value / 10;
                    Dev.HumiAdjust = value;

                }

                // These three words are read unsigned and unscaled. For example a SaveMode word of
                // 0x0000 is replaced by 1 further down.
                Value = (param[41] << 8) + param[42];
                Dev.AlarmSaveFrq = (ushort)Value;

                Value = (param[43] << 8) + param[44];
                Dev.NormalSaveFrq = (ushort)Value;


                Value = (param[45] << 8) + param[46];
                Dev.SaveMode = (ushort)Value;


                if (Dev.TempTopAlarmValue > TEMP_MAXVALUE)
                    Dev.TempTopAlarmValue = TEMP_MAXVALUE;
                if (Dev.TempTopAlarmValue < TEMP_MINVALUE)
                    Dev.TempTopAlarmValue = TEMP_MINVALUE;


                if (Dev.TempButAlarmValue > TEMP_MAXVALUE)
                    Dev.TempButAlarmValue = TEMP_MAXVALUE;
                if (Dev.TempButAlarmValue < TEMP_MINVALUE)
                    Dev.TempButAlarmValue = TEMP_MINVALUE;

                if (Dev.HumiTopAlarmValue > HUMI_MAXVALUE)
                    Dev.HumiTopAlarmValue = HUMI_MAXVALUE;
                if (Dev.HumiTopAlarmValue < HUMI_MINVALUE)
                    Dev.HumiTopAlarmValue = HUMI_MINVALUE;

                if (Dev.HumiButAlarmValue < HUMI_MINVALUE)
                    Dev.HumiButAlarmValue = HUMI_MINVALUE;
                if (Dev.HumiButAlarmValue > HUMI_MAXVALUE)
                    Dev.HumiButAlarmValue = HUMI_MAXVALUE;



                if (Dev.TempAdjust > TEMPADJUST_MAXVALUE)
                    Dev.TempAdjust = TEMPADJUST_MAXVALUE;
                if (Dev.TempAdjust < TEMPADJUST_MINVALUE)
                    Dev.TempAdjust = TEMPADJUST_MINVALUE;

                if (Dev.HumiAdjust > HUMIADJUST_MAXVALUE)
                    Dev.HumiAdjust = HUMIADJUST_MAXVALUE;
                if (Dev.HumiAdjust < HUMIADJUST_MINVALUE)
                    Dev.HumiAdjust = HUMIADJUST_MINVALUE;

                if (Dev.DelayOutput > DELAY_MAXVALUE)
                    Dev.DelayOutput = DELAY_MAXVALUE;
                if (Dev.DelayOutput <= DELAY_MINVALUE)
                    Dev.DelayOutput = DELAY_MINVALUE;

                // A device SaveMode of 4 becomes 1, and an AlarmSaveFrq of 1200 becomes 1.
                if (Dev.SaveMode > (ushort)3 || Dev.SaveMode <= ((ushort)0))
                    Dev.SaveMode = ((ushort)1);

                if (Dev.AlarmSaveFrq <= 0 || Dev.AlarmSaveFrq >= (ushort)1000)
                    Dev.AlarmSaveFrq = ((ushort)1);

                if (Dev.NormalSaveFrq <= 0 || Dev.NormalSaveFrq >= (ushort)1000)
                    Dev.NormalSaveFrq = ((ushort)5);



                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// USB form of the 1585 frame. A 0x5E lead byte comes first, then the frame shifted one
        /// place: address at 1, function at 2, register 12, 22 registers and 44 data bytes at
        /// 8..51. Bytes 52..61 are 0xFF and the checksum sits at 62..63, so Buff needs 64 elements.
        /// The checksum covers all 62 bytes before it, lead byte included.
        /// </summary>
        public static void PC2DEV_1585USB(Module.ModuleInfo DevInfo, ref byte[] Buff)
        {
            Int16 Value = 0;
            Buff[0] = 0x5e;
            Buff[1] = (byte)DevInfo.Address;
            Buff[2] = 0x10;
            Buff[3] = 0;
            Buff[4] = 12;
            Buff[5] = 0;
            Buff[6] = (byte)(22);
            Buff[7] = (byte)(44);

            Value = Convert.ToInt16(DevInfo.TempTopAlarmValue * 10);
            Buff[8] = (byte)(Value >> 8);
            Buff[9] = (byte)(Value & 0xff);

            Buff[10] = 0;
            Buff[11] = Convert.ToByte(DevInfo.TempTopEn);


            Value = Convert.ToInt16(DevInfo.TempButAlarmValue * 10);
            Buff[12] = (byte)(Value >> 8);
            Buff[13] = (byte)(Value & 0xff);

            Buff[14] = 0;
            Buff[15] = Convert.ToByte(DevInfo.TempButEn);


            Value = Convert.ToInt16(DevInfo.HumiTopAlarmValue * 10);
            Buff[16] = (byte)(Value >> 8);
            Buff[17] = (byte)(Value & 0xff);

            Buff[18] = 0;
            Buff[19] = Convert.ToByte(DevInfo.HumiTopEn);

            Value = Convert.ToInt16(DevInfo.HumiButAlarmValue * 10);
            Buff[20] = (byte)(Value >> 8);
            Buff[21] = (byte)(Value & 0xff);

            Buff[22] = 0;
            Buff[23] = Convert.ToByte(DevInfo.HumiButEn);
            Buff[24] = 0;
            Buff[25] = 0;
            Buff[26] = 0;
            Buff[27] = 0;
            Buff[28] = 0;
            Buff[29] = 0;
            Buff[30] = 0;
            Buff[31] = 0;
            Buff[32] = 0;
            Buff[33] = 0;
            Buff[34] = 0;
            Buff[35] = 0;
            Buff[36] = 0;
            Buff[37] = 0;
            Buff[38] = 0;
            Buff[39] = 0;

            // The delay occupies register 28 here, the same position it has in PC2DEV_1585, only
            // one byte later because of the lead byte.
            Value = Convert.ToInt16(DevInfo.DelayOutput);
            Buff[40] = (byte)(Value >> 8);
            Buff[41] = (byte)(Value & 0xff);

            Value = Convert.ToInt16(DevInfo.TempAdjust * 10);
            Buff[42] = (byte)(Value >> 8);
            Buff[43] = (byte)(Value & 0xff);

            Value = Convert.ToInt16(DevInfo.HumiAdjust * 10);
            Buff[44] = (byte)(Value >> 8);
            Buff[45] = (byte)(Value & 0xff);

            // The save frequencies are sent raw; Convert.ToInt16 throws above 32767, while values
            // clamped by DEV2PC are below 1000.
            Value = Convert.ToInt16(DevInfo.AlarmSaveFrq);
            Buff[46] = (byte)(Value >> 8);
            Buff[47] = (byte)(Value & 0xff);

            Value = Convert.ToInt16(DevInfo.NormalSaveFrq);
            Buff[48] = (byte)(Value >> 8);
            Buff[49] = (byte)(Value & 0xff);

            // SaveMode is sent as a register with high byte 0; Convert.ToByte throws
            // OverflowException above 255.
            Buff[50] = 0;
            Buff[51] = Convert.ToByte(DevInfo.SaveMode);

            // Padding that fills the rest of the 64-byte frame before the checksum.
            Buff[52] = 0xff;
            Buff[53] = 0xff;
            Buff[54] = 0xff;
            Buff[55] = 0xff;
            Buff[56] = 0xff;
            Buff[57] = 0xff;
            Buff[58] = 0xff;
            Buff[59] = 0xff;
            Buff[60] = 0xff;
            Buff[61] = 0xff;

            byte[] Crc = CRC.calculateCRC(ref Buff, 62);

            Buff[62] = Crc[0];
            Buff[63] = Crc[1];




        }
        /// <summary>
        /// Splits the settings into two frames for the same address. Buff (25 bytes) writes 8
        /// registers from 12, which hold the four alarm value/enable pairs. Buff2 (19 bytes) writes
        /// 5 registers from 0x1D (29): both offsets, both save frequencies and the save mode.
        /// Register 29 is where TempAdjust sits in the 1585 layout, so the zero block and the delay
        /// register 28 are never written. Each frame gets its own checksum.
        /// </summary>
        public static   void PC2DEV_AW433(Module.ModuleInfo DevInfo, ref byte[] Buff, ref byte[] Buff2)
        {
            Int16 Value = 0;


            Buff[0] = (byte)DevInfo.Address;
            Buff[1] = 0x10;
            Buff[2] = 0;
            Buff[3] = 12;
            Buff[4] = 0;
            // 8 registers x 2 = 16 data bytes at indices 7..22.
            Buff[5] = 8;
            Buff[6] = (byte)(16);

            Value =Convert.ToInt16(DevInfo.TempTopAlarmValue * 10);
            Buff[7] = (byte)(Value >> 8);
            Buff[8] = (byte)(Value & 0xff);

            Buff[9] = 0;
            Buff[10] = Convert.ToByte(DevInfo.TempTopEn);

          
            Value = Convert.ToInt16(DevInfo.TempButAlarmValue * 10);
            Buff[11] = (byte)(Value >> 8);
            Buff[12] = (byte)(Value & 0xff);

           Buff[13] = 0;
           Buff[14] = Convert.ToByte(DevInfo.TempButEn);


            Value = Convert.ToInt16(DevInfo.HumiTopAlarmValue * 10);
            Buff[15] = (byte)(Value >> 8);
            Buff[16] = (byte)(Value & 0xff);

            Buff[17] = 0;
            Buff[18] = Convert.ToByte(DevInfo.HumiTopEn);

            Value = Convert.ToInt16(DevInfo.HumiButAlarmValue * 10);
            Buff[19] = (byte)(Value >> 8);
            Buff[20] = (byte)(Value & 0xff);

            Buff[21] = 0;
            Buff[22] = Convert.ToByte(DevInfo.HumiButEn);

            // 23 bytes come before this checksum: a 7-byte header plus 16 data bytes.
            byte[] Crc = CRC.calculateCRC(ref Buff, 23);

            Buff[23] = Crc[0];
            Buff[24] = Crc[1];



            // The second frame reuses the same header shape with a different start register and
            // count.
            Buff2[0] = (byte)DevInfo.Address;
            Buff2[1] = 0x10;
            Buff2[2] = 0;
            Buff2[3] = 0x1d;
            Buff2[4] = 0;
            Buff2[5] = 5;
            Buff2[6] = (byte)(10);

            Value = Convert.ToInt16(DevInfo.TempAdjust * 10);
            Buff2[7] = (byte)(Value >> 8);
            Buff2[8] = (byte)(Value & 0xff);

            Value = Convert.ToInt16(DevInfo.HumiAdjust * 10);
            Buff2[9] = (byte)(Value >> 8);
            Buff2[10] = (byte)(Value & 0xff);

            Value = Convert.ToInt16(DevInfo.AlarmSaveFrq);
            Buff2[11] = (byte)(Value >> 8);
            Buff2[12] = (byte)(Value & 0xff);

            Value = Convert.ToInt16(DevInfo.NormalSaveFrq);
            Buff2[13] = (byte)(Value >> 8);
            Buff2[14] = (byte)(Value & 0xff);

            Buff2[15] = 0;
            Buff2[16] = Convert.ToByte(DevInfo.SaveMode);

            // The Crc variable is reused; the count is the 7-byte header plus 10 data bytes = 17.
            Crc = CRC.calculateCRC(ref Buff2, 17);

            Buff2[17] = Crc[0];
            Buff2[18] = Crc[1];


        }

        /// <summary>
        /// Builds the 1585 frame without the USB lead byte: 22 registers (44 bytes at 7..50) from
        /// register 12, then the checksum at 51..52, 53 bytes in all. Its offsets are DEV2PC_1585's
        /// read offsets plus 4, because write data starts at 7 and read data at 3, so AlarmSaveFrq
        /// is at 45 here and at 41 there.
        /// </summary>
        public static void PC2DEV_1585(Module.ModuleInfo DevInfo, ref byte[] Buff)
        {
            Int16 Value = 0;


            Buff[0] = (byte)DevInfo.Address;
            Buff[1] = 0x10;
            Buff[2] = 0;
            Buff[3] = 12;
            Buff[4] = 0;
            Buff[5] = 22;
            // 22 x 2 = 44 data bytes: the 19 registers of the 1485 layout plus three more for the
            // save frequencies and save mode.
            Buff[6] = (byte)(44);

            Value = Convert.ToInt16(DevInfo.TempTopAlarmValue * 10);
            Buff[7] = (byte)(Value >> 8);
            Buff[8] = (byte)(Value & 0xff);

            Buff[9] = 0;
            Buff[10] = Convert.ToByte(DevInfo.TempTopEn);


            Value = Convert.ToInt16(DevInfo.TempButAlarmValue * 10);
            Buff[11] = (byte)(Value >> 8);
            Buff[12] = (byte)(Value & 0xff);

            Buff[13] = 0;
            Buff[14] = Convert.ToByte(DevInfo.TempButEn);


            Value = Convert.ToInt16(DevInfo.HumiTopAlarmValue * 10);
            Buff[15] = (byte)(Value >> 8);
            Buff[16] = (byte)(Value & 0xff);

            Buff[17] = 0;
            Buff[18] = Convert.ToByte(DevInfo.HumiTopEn);

            Value = Convert.ToInt16(DevInfo.HumiButAlarmValue * 10);
            Buff[19] = (byte)(Value >> 8);
            Buff[20] = (byte)(Value & 0xff);

            Buff[21] = 0;
            Buff[22] = Convert.ToByte(DevInfo.HumiButEn);
            // The zero registers 20..27 keep the delay at register 28, as in the 1485 frame.
            Buff[23] = 0;
            Buff[24] = 0;
            Buff[25] = 0;
            Buff[26] = 0;
            Buff[27] = 0;
            Buff[28] = 0;
            Buff[29] = 0;
            Buff[30] = 0;
            Buff[31] = 0;
            Buff[32] = 0;
            Buff[33] = 0;
            Buff[34] = 0;
            Buff[35] = 0;
            Buff[36] = 0;
            Buff[37] = 0;
            Buff[38] = 0;


            Value = Convert.ToInt16(DevInfo.DelayOutput);
            Buff[39] = (byte)(Value >> 8);
            Buff[40] = (byte)(Value & 0xff);

            Value = Convert.ToInt16(DevInfo.TempAdjust * 10);
            Buff[41] = (byte)(Value >> 8);
            Buff[42] = (byte)(Value & 0xff);

            Value = Convert.ToInt16(DevInfo.HumiAdjust * 10);
            Buff[43] = (byte)(Value >> 8);
            Buff[44] = (byte)(Value & 0xff);

            // Register 31; like the delay, it is sent unscaled.
            Value = Convert.ToInt16(DevInfo.AlarmSaveFrq);
            Buff[45] = (byte)(Value >> 8);
            Buff[46] = (byte)(Value & 0xff);

            Value = Convert.ToInt16(DevInfo.NormalSaveFrq);
            Buff[47] = (byte)(Value >> 8);
            Buff[48] = (byte)(Value & 0xff);

            // SaveMode is register 33, the last one counted in the 22.
            Buff[49] = 0;
            Buff[50] = Convert.ToByte(DevInfo.SaveMode);

            // 51 bytes come before the checksum: a 7-byte header plus 44 data bytes.
            byte[] Crc = CRC.calculateCRC(ref Buff, 51);

            Buff[51] = Crc[0];
            Buff[52] = Crc[1];


        }


    }
}
