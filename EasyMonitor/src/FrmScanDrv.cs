/*
 * Finds sensors on RS485, USB and Ethernet and by UDP broadcast, shows each as a list row, and
 * turns the rows into ModuleInfo entries of Program.Param.Controls. A scan click checks the
 * inputs, copies them into fields and starts ScanThread on OnScanDrv. That thread polls each bus
 * through Communication, hands every answer to OnInsertDrv on the UI thread with BeginInvoke, and
 * ends by queuing OnReset. Broadcast runs beside it: a UI timer calls Udp_Broadcast, and the
 * static DevicesDetected event feeds rows the same way. Each row carries what btn_OK_Click reads
 * later: address or IP as text, the type name in SubItems[3], the MAC in SubItems[5] and the comm
 * mode in Tag. AS5485_DownData stands apart from the scan and builds one register write frame from
 * a ModuleInfo.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Module;
using Lauguage;
using Tools;

namespace EasyMonitor
{
    /// <summary>
    /// Dialog that scans for sensors and lists them in listView1. On OK it adds them to
    /// Program.Param.Controls or replaces that set.
    /// </summary>
    public class FrmScanDrv : Form 
    {
        /// <summary>
        /// The handler posts rows with BeginInvoke, which needs the window handle. A reply raised
        /// before the form has a handle therefore throws inside the handler, and its empty catch
        /// drops it.
        /// </summary>
        public FrmScanDrv()
        {
            InitializeComponent();
            // Communication raises DevicesDetected for broadcast replies, and FormClosing removes
            // this handler.
            Communication.DevicesDetected += new Communication.dge_DevicesDetected(Communication_DevicesDetected);
        }


        #region 成员变量
        /// <summary>
        /// Thread of the current scan. Each start creates a new one, and btn_Scan stays disabled
        /// until OnReset, so that button cannot start a second one while the first runs.
        /// </summary>
        private Thread ScanThread;
        /// <summary>
        /// The bus choices here and on the next two lines are copied from the check boxes when a
        /// scan starts. OnScanDrv reads only these copies, on the scan thread.
        /// </summary>
        private bool m_Scan485;
        private bool m_ScanTCP;
        private bool m_ScanUSB;
        /// <summary>
        /// Set from chk_udpBroadCast. It only decides whether the click starts the broadcast timer,
        /// and OnScanDrv does not read it.
        /// </summary>
        private bool m_Udp_Broadcast;
        /// <summary>
        /// Set true by FormClosing and back to false by btn_Scan_Click. OnScanDrv's catch reads it
        /// to decide whether to queue OnReset.
        /// </summary>
        private bool m_ScanExit;
        /// <summary>
        /// Start and end IPv4 addresses, each split into four octet strings. The click makes the
        /// first three octets of both equal, so OnScanDrv takes the prefix from addbytee and the
        /// range from element 3 of both.
        /// </summary>
        private String[] addbytes;
        private String[] addbytee;
        /// <summary>
        /// Inclusive RS485 station range. The up-down controls keep both within 0 to 255, and the
        /// click requires EndAdd to be greater than StartAdd.
        /// </summary>
        private UInt32 StartAdd;
        private UInt32 EndAdd;
        /// <summary>
        /// First register of each RS485 request. Every reply offset in OnScanDrv is shifted back by
        /// two bytes per register, so a value of 1 would read the state from byte 14 instead of 16.
        /// </summary>
        private UInt16 RegAdd;
        private IList<ModuleInfo> ScanDevBuff = new List<ModuleInfo>();
        private UInt32 StartAdd_TCP;
        private UInt32 EndAdd_TCP;
        /// <summary>
        /// Register written big-endian into bytes 8-9 of every Ethernet request. Each scan click
        /// sets it to 0.
        /// </summary>
        private UInt16 RegAdd_TCP;
        private Int32 CC = 0;
        /// <summary>
        /// Ticks since the last broadcast click. tmr_UdpBroadCast_Tick stops the timer once this
        /// passes 5.
        /// </summary>
        private Int32 BroadCastCount = 0;
        private delegate void Reset();
        private System.Windows.Forms.Timer tmr_UdpBroadCast;
        private delegate void ScanDrv();
        /// <summary>
        /// Parameters in OnInsertDrv's order: address text, temperature, humidity, type name, state
        /// text, Tag value and serial text. BeginInvoke passes the arguments as plain objects, so
        /// every call site must keep this order.
        /// </summary>
        private delegate void InsertDrv(string addr,float Temp,float Humi,string Type, string state,int t,string serial);
        /// <summary>
        /// Parameters are title, count and pos, in the order OnshowInfo reads them.
        /// </summary>
        private delegate void showInfo(string title, string Count, string Pos);

        #endregion
                
        #region 自定义方法

        /// <summary>
        /// Called through BeginInvoke from ScanThread. The RS485 loop passes the address as count
        /// and the total as pos, so address 3 of 1 to 10 reads "10/3" after the title. The USB loop
        /// passes the driver total, then the index, so the first of two drivers reads "0/2". The
        /// Ethernet loop puts the probed address before the slash and the total after it.
        /// </summary>
        private void OnshowInfo(string title,string count,string pos)
        {
            // Shows the title, then pos, "/" and count.
            this.lab_ScanState.Text = title + pos + "/" + count;
        }

        //--------------------------------------------------------------------------------
        //insert one device
        //--------------------------------------------------------------------------------
        private void OnInsertDrv(string addr,float Temp,float Humi,string Type,string state,int t,string serial)
        {
            // Rows are keyed by address text. The first row with a given text wins and later ones
            // are dropped, even from another bus, so RS485 address 5 hides a USB device reporting
            // 5. This runs only on the UI thread, through BeginInvoke.
            for (Int32 i = 0; i < this.listView1.Items.Count; i++)
            {
                if (addr == this.listView1.Items[i].Text) return;
            }
            ListViewItem lits = new ListViewItem();
            lits.Text = addr;
            // Readings are formatted with float.ToString, so the current culture chooses the
            // decimal separator. btn_OK_Click never reads these two columns back.
            lits.SubItems.Add(Temp.ToString());
            lits.SubItems.Add(Humi.ToString()); 
            // Type must be exactly the ToString() of a DeviceModel.DeviceType member, because
            // btn_OK_Click parses it back with Enum.Parse.
            lits.SubItems.Add(Type);            
            // SubItems[4] is only for display. btn_OK_Click never reads the state text.
            lits.SubItems.Add(state);
            // Bus scans pass an empty serial, and broadcast rows pass the MAC text.
            lits.SubItems.Add(serial);
            // Tag holds the comm mode as an int: 0 for RS485 and Ethernet, 1 for USB and 2 for
            // broadcast. btn_OK_Click casts it back with (Int32).
            lits.Tag = t;
            // Every row uses the first image of imageList1.
            lits.ImageIndex = 0;
            this.listView1.Items.Add(lits);            
             // The count replaces the progress text until ScanThread posts its next progress
             // message. OnReset writes the final count.
             this.lab_ScanState.Text = Lan.GetEn("共找到 ") + this.listView1.Items.Count.ToString() + Lan.GetEn(" 个设备");
        }

        //--------------------------------------------------------------------------------
        //build the alarm parameter download frame
        //--------------------------------------------------------------------------------
        public byte[] AS5485_DownData(ModuleInfo Dev)
        {
            // Builds one write frame holding all four alarm thresholds, their enable flags, the
            // output delay and both corrections of Dev. Byte 0 takes the low 8 bits of
            // Dev.Address.
            UInt16 Tmp = 0;
            // 45 bytes of header and data are followed by a 2-byte CRC over those 45, 47 in all.
            byte[] buff = new byte[47];
            // Filled by CRC.calculateCRC. Its first two bytes go into slots 45 and 46 in the order
            // the call returns them.
            byte[] crc;
            float fValue = 0F;
            try
            {
                // Only the low byte of Address survives the cast, so address 300 would go out as
                // 44.
                buff[0] = (byte)Dev.Address;
                // Function 0x10 is the Modbus write-multiple-registers request, and the header
                // fields below follow its layout.
                buff[1] = 0x10;
                buff[2] = 0;
                // Bytes 2-3 hold the start register 0x000C (12), bytes 4-5 the register count
                // 0x0013 (19) and byte 6 the data length 0x26 (38). 19 registers of 2 bytes fill
                // bytes 7 to 44 exactly, so these three fields must change together with the
                // layout.
                buff[3] = 0x0C;
                buff[4] = 0;
                buff[5] = 0x13;
                buff[6] = 0x26;
                //温度上限
                fValue = Dev.TempTopAlarmValue;
                // Temperatures go out in tenths with an offset of 2000, so 25.5 becomes 2255 and
                // -10.0 becomes 1900. Both branches give the same value, 2000 + 10 × value. The
                // range that fits is -200.0 to 6353.5; outside it Convert.ToUInt16 throws
                // OverflowException.
                if (fValue >= 0F)
                {
                    fValue = fValue * 10.0F + 2000.0F;
                }
                else
                {
                    fValue = 2000.0F - Math.Abs(fValue * 10.0F);
                }
                // Convert.ToUInt16 rounds a float to the nearest integer rather than truncating,
                // and halves go to the even neighbour.
                Tmp = Convert.ToUInt16(fValue);
                // Each value goes out high byte first, so 2255 (0x08CF) gives 0x08, then 0xCF.
                buff[7] = (byte)(Tmp >> 8);
                buff[8] = (byte)(Tmp & 0XFF);
                // Each alarm uses two registers: the value, then an enable register. The enable
                // register's high byte is always 0 and its low byte is 1 or 0.
                buff[9] = 0;
                buff[10] = Dev.TempTopEn ? (byte)1 : (byte)0;
                //温度下限
                fValue = Dev.TempButAlarmValue;
                if (fValue >= 0F)
                {
                    fValue = fValue * 10.0F + 2000.0F;
                }
                else
                {
                    fValue = 2000.0F - Math.Abs(fValue * 10.0F);
                }
                Tmp = Convert.ToUInt16(fValue);
                buff[11] = (byte)(Tmp >> 8);
                buff[12] = (byte)(Tmp & 0XFF);
                buff[13] = 0;
                buff[14] = Dev.TempButEn ? (byte)1 : (byte)0;
                //湿度上限
                Tmp = Convert.ToUInt16(Dev.HumiTopAlarmValue * 10.0F);
                buff[15] = (byte)(Tmp >> 8);
                buff[16] = (byte)(Tmp & 0XFF);
                buff[17] = 0;
                buff[18] = Dev.HumiTopEn ? (byte)1 : (byte)0;
                //湿度下限
                Tmp = Convert.ToUInt16(Dev.HumiButAlarmValue * 10.0F);
                buff[19] = (byte)(Tmp >> 8);
                buff[20] = (byte)(Tmp & 0XFF);
                buff[21] = 0;
                buff[22] = Dev.HumiButEn ? (byte)1 : (byte)0;
                // Bytes 23 to 38, four 4-byte slots, are always sent as zero.
                for (int j = 23; j <= 38; j++)
                {
                    buff[j] = 0;
                }
                //输出延时
                Tmp = Dev.DelayOutput;
                buff[39] = (byte)(Tmp >> 8);
                buff[40] = (byte)(Tmp & 0XFF);
                //温度校正
                fValue = 128.0F + Dev.TempAdjust * 10.0F;
                Tmp = Convert.ToUInt16(fValue);
                buff[41] = (byte)(Tmp >> 8);
                buff[42] = (byte)(Tmp & 0XFF);
                //湿度校正
                fValue = 128.0F + Dev.HumiAdjust * 10.0F;
                Tmp = Convert.ToUInt16(fValue);
                buff[43] = (byte)(Tmp >> 8);
                buff[44] = (byte)(Tmp & 0XFF);
                // The CRC covers bytes 0 to 44, so it must be computed after every data byte is
                // set.
                crc = CRC.calculateCRC(ref buff, 45);
                buff[45] = crc[0];
                buff[46] = crc[1];
                return buff;
            }
            catch (Exception ex)
            {
                // Any overflow above lands here. The caller still receives 47 bytes, all zero
                // including the CRC slots, so a zero-filled frame marks a build that failed.
                ErrorInfo Err = new ErrorInfo();
                Err.SubName = "AS5485_DownData";
                Err.ErrDateTime = DateTime.Now;
                Err.Point = ex.Message;
                Err.Contex = ex.Source + "\n\r";
                Err.Contex += ex.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(Err);
                return new byte[47];
            }
        }

        #region  412扫描设备
        //--------------------------------------------------------------------------------
        //scan device
        //--------------------------------------------------------------------------------
        private void OnScanDrv()
        {
            // Runs on ScanThread, so every list or label update goes through BeginInvoke. RS485,
            // USB and Ethernet run in that order, and OnReset is queued once at the end.
            string state;     
            // Holds the address count for the RS485 loop, then the IP count for the Ethernet loop.
            // Both loops show it as the progress total.
            int ff;           
            // Rebuilt for every address. Only the station byte and the CRC change from one request
            // to the next.
            byte[] TX8 = new byte[8];
            byte[] RX19 = new byte[19];           
            try
            {
                // Assembles each 16-bit register from its two reply bytes before conversion.
                UInt16 Tmp;
                float Temp,Humi;
                if (m_Scan485)
                {
                    // Addresses in the range, both ends included: 1 to 10 gives 10.
                    ff = ((int)this.EndAdd - (int)this.StartAdd) + 1;
                    for (UInt32 i = this.StartAdd; i <= this.EndAdd;i++)
                    {
                        // Request layout: station address, function 0x03, register big-endian, a
                        // register count of 9, then the CRC over the first 6 bytes.
                        TX8[0] = (byte)i;
                        TX8[1] = 0x03;
                        // The >> operator binds tighter than &, so this is the high byte of
                        // RegAdd.
                        TX8[2] = (byte)(this.RegAdd >> 8 & 0XFF);
                        TX8[3] = (byte)(this.RegAdd & 0XFF);
                        TX8[4] = 0;
                        // A count of 9 registers asks for the 18 data bytes that the 23-byte
                        // length test below expects. Changing one means changing the other.
                        TX8[5] = 9;
                        // The CRC covers bytes 0 to 5: the request length minus the two CRC slots.
                        byte[] b = CRC.calculateCRC(ref TX8, TX8.Length - 2);
                        TX8[6] = b[0];
                        TX8[7] = b[1];
                        // Only a reply of exactly 23 bytes is decoded: address, function and byte
                        // count (3), 9 registers of 2 bytes (18) and a 2-byte CRC. Silent
                        // addresses and short replies are skipped without a message.
                        if (Communication.WritePort(TX8,ref RX19,TX8.Length,23,Program.Param.CommSetting.AckTime) == 23)
                        {
                            // A reply of the right length but with a bad CRC is dropped silently
                            // and is not counted in CC.
                            if (CRC.checkCRC(ref RX19, 23))
                            {
                                //读温湿度                                
                                Tmp = RX19[3];
                                // Humidity is the big-endian word in bytes 3-4, in tenths: 0x02
                                // 0x2B is 555, so 55.5.
                                Tmp <<= 8;
                                Tmp += RX19[4];
                                Humi = Convert.ToSingle(Tmp) / 10.0F;
                                //读温度正负判断
                                if ((RX19[5] & 0xF0) == 0xF0)
                                {
                                    // A high nibble of 0xF in byte 5 marks a negative temperature,
                                    // held as the two's complement of the 16-bit word of bytes 5-6.
                                    Tmp = RX19[5];
                                    Tmp <<= 8;
                                    Tmp += RX19[6];
                                    // Example: 0xFF9C is 65436, and 0x10000 minus that is 100, so
                                    // the reading is -10.0. Every word from 0xF000 upward counts
                                    // as negative, down to -409.6.
                                    Temp = Convert.ToSingle((UInt16)(0x10000 - Tmp)) / 10.0F;
                                    Temp *= -1.0F;
                                }
                                else
                                {
                                    Tmp = RX19[5];
                                    Tmp <<= 8;
                                    Tmp += RX19[6];
                                    // Otherwise the word is read as positive tenths: 0x00FF is
                                    // 255, so 25.5.
                                    Temp = Convert.ToSingle(Tmp) / 10.0F;
                                }
                                // RegAdd is set to 0 before every scan, so these offsets resolve
                                // to bytes 16, 14, 12, 10, 19 and 20. A nonzero byte 16 reports a
                                // sensor error; otherwise any nonzero byte among 14, 12 and 10
                                // reports an alarm.
                                if (RX19[16 - RegAdd*2] == 0)
                                {                                  
                                    if (RX19[16 - RegAdd * 2] > 0 || RX19[14 - RegAdd * 2 ] > 0 || RX19[12 - RegAdd * 2] > 0 || RX19[10 - RegAdd * 2] > 0)
                                    {
                                        state = Lan.GetEn("报警");
                                    }
                                    else
                                    {
                                        state = Lan.GetEn("正常");
                                    }
                                }
                                else {
                                    state = Lan.GetEn("传感器错误");
                                }
                                // A zero in byte 20 lists the device as TNHS without reading the
                                // type word.
                                if (RX19[20 - RegAdd * 2] == 0)//读设备类型
                                    this.BeginInvoke(new InsertDrv(OnInsertDrv), i.ToString(), Temp, Humi, DeviceModel.DeviceType.TNHS.ToString(), state,0,string.Empty);
                                else
                                {                                  
                                    // Bytes 19-20 form the big-endian type word. It is read only
                                    // when byte 20 is nonzero, so a word whose low byte is zero
                                    // never reaches the switch.
                                    Tmp = RX19[19 - RegAdd * 2];
                                    Tmp <<= 8;
                                    Tmp |= RX19[20 - RegAdd * 2];
                                    // The type word is bytes 19-20 with the top two bits cleared.
                                    // Codes not matched below are listed as TNHS.
                                    Tmp &= 0X3FFF;
                                    // Example: 0x4D9D masked becomes 0x0D9D, which is 3485, so the
                                    // device is listed as TNHS.
                                    switch (Tmp)
                                    {
                                        case 3485:
                                            this.BeginInvoke(new InsertDrv(OnInsertDrv), i.ToString(), Temp, Humi, DeviceModel.DeviceType.TNHS.ToString(), state, 0, string.Empty);
                                            break;
                                        case 1585:
                                            this.BeginInvoke(new InsertDrv(OnInsertDrv), i.ToString(), Temp, Humi, DeviceModel.DeviceType.THERMOMETER.ToString(), state, 0, string.Empty);
                                            break;
                                        case 6485:
                                            this.BeginInvoke(new InsertDrv(OnInsertDrv), i.ToString(), Temp, Humi, DeviceModel.DeviceType.THERMOMETER.ToString(), state, 0, string.Empty);
                                            break;
                                        case 1485:
                                            this.BeginInvoke(new InsertDrv(OnInsertDrv), i.ToString(), Temp, Humi, DeviceModel.DeviceType.TNHS.ToString(), state, 0, string.Empty);
                                            break;
                                        default:
                                            this.BeginInvoke(new InsertDrv(OnInsertDrv), i.ToString(), Temp, Humi, DeviceModel.DeviceType.TNHS.ToString(), state, 0, string.Empty);
                                            break;
                                    }                                    
                                }
                                // CC counts answering devices across all scans, and each click
                                // resets it to 0.
                                this.CC++;
                                // The 100 ms pause follows only a valid reply.
                                Thread.Sleep(100);
                            }
                        }
                        // Progress is posted after every address, answered or not.
                        this.BeginInvoke(new showInfo(OnshowInfo),new object[]{Lan.GetEn("正在扫描RS485设备... "),i.ToString(), ff.ToString()});
                    }
                }
                if (m_ScanUSB)
                {
                    // Any USB failure is swallowed here so the Ethernet scan still runs.
                    try
                    {
                        // Addr, tem and tempValue receive the open driver's address and two raw
                        // readings in tenths, as the insert below uses them.
                        int Addr = 0;
                        int tempValue = 0;
                        int tem = 0;
                        // n is the number of drivers. Zero skips the loop and posts no USB
                        // progress.
                        int n = Communication.EnumDrivers();
                        for (int m = 0; m < n; m++)
                        {
                            Communication.OpenDrivers(m);
                            this.BeginInvoke(new showInfo(OnshowInfo), new object[] { Lan.GetEn("正在扫描USB设备...  "), n.ToString(), m.ToString() });
                            // Each enumerated USB driver is opened by index and read once. A
                            // GetValue result of 0 means a reading was returned.
                            if (Communication.GetValue(out Addr ,out  tem, out tempValue) == 0)
                            {
                                CC++;
                                // tempValue/10 fills the temperature column and tem/10 the
                                // humidity column. Tag 1 marks the row as USB for naming and comm
                                // mode in btn_OK_Click.
                                this.BeginInvoke(new InsertDrv(OnInsertDrv), Addr.ToString(), Convert.ToSingle(tempValue) / 10.0F, Convert.ToSingle(tem) / 10.0F, DeviceModel.DeviceType.THERMOMETER.ToString(), Lan.GetEn("正常"), 1,string.Empty);
                            }
                        }
                    }
                    catch { }
                }
                if (m_ScanTCP)
                {
                    // The Ethernet reply must be exactly 13 bytes: 9 bytes ahead of the data, then
                    // 2 registers of 2 bytes, humidity in bytes 9-10 and temperature in 11-12. No
                    // CRC is checked on this path.
                    RX19 = new byte[13];
                    // Example: last octets 10 and 20 give 11 addresses. The click put the octet
                    // text into plain decimal form before this parse.
                    ff = (Convert.ToInt16(this.addbytee[3]) - Convert.ToInt16(addbytes[3])) + 1;
                    // tmpw starts at the first address's last octet and grows by one per probe, so
                    // the probes run from the start octet to the end octet inclusive.
                    UInt32 tmpw = Convert.ToUInt16(addbytes[3]);
                    // The prefix comes from the end address, and the click made it equal to the
                    // start address's first three octets.
                    string strw = this.addbytee[0].ToString() + "." + this.addbytee[1].ToString() + "." + this.addbytee[2].ToString() + ".";
                    string straddress;
                    for (UInt32 i = 0; i < ff; i++)
                    {
                        straddress = strw + tmpw.ToString();
                        this.BeginInvoke(new showInfo(OnshowInfo), new object[] { Lan.GetEn("正在扫描以太网设备...  "), ff.ToString(), straddress });                        
                        // The request follows the Modbus TCP layout. A 7-byte header holds a fixed
                        // transaction value in bytes 0-1, protocol 0 in bytes 2-3, length 6 in
                        // bytes 4-5 and unit 1 in byte 6. Function 3 and the register fields
                        // follow. The length counts the unit byte, the function byte and the four
                        // register bytes after it.
                        byte[] TCP = new byte[12];
                        TCP[0] = 3;
                        TCP[1] = 57;
                        TCP[2] = 0;
                        TCP[3] = 0;
                        TCP[4] = 0;
                        TCP[5] = 6;
                        TCP[6] = 1;
                        TCP[7] = 3;
                        // Bytes 8-9 carry RegAdd_TCP big-endian and bytes 10-11 ask for 2
                        // registers, matching the 4 data bytes of the reply.
                        TCP[8] = (byte)(this.RegAdd_TCP >> 8 & 0XFF);
                        TCP[9] = (byte)(this.RegAdd_TCP & 0XFF);
                        TCP[10] = 0;
                        TCP[11] = 2;                        
                        // Addresses are probed one after another, each waiting on WriteUdp before
                        // the next, so a wide range with few devices takes long.
                        // WriteUdp replaces RX19 with its 1024-byte receive buffer, so the reply
                        // length is compared with 13, not with RX19.Length after the call.
                        if (Communication.WriteUdp(straddress, Convert.ToInt32(num_ScanPort.Value),TCP, ref RX19, TCP.Length, RX19.Length, 1000) == 13)
                        {
                            // Bytes 9-10 come after the 7-byte reply header, the function code and
                            // the byte count.
                            Tmp = RX19[9];
                            Tmp <<= 8;
                            Tmp += RX19[10];
                            Humi = Convert.ToSingle(Tmp) / 10.0F;
                            //读温度正负判断
                            if ((RX19[11] & 0xF0) == 0xF0)
                            {
                                Tmp = RX19[11];
                                Tmp <<= 8;
                                Tmp += RX19[12];
                                // Same sign rule as the RS485 path, applied to bytes 11-12.
                                Temp = Convert.ToSingle((UInt16)(0x10000 - Tmp)) / 10.0F;
                                Temp *= -1.0F;
                            }
                            else
                            {
                                Tmp = RX19[11];
                                Tmp <<= 8;
                                Tmp += RX19[12];
                                Temp = Convert.ToSingle(Tmp) / 10.0F;
                            }
                            // Every Ethernet reply is listed as TH with Tag 0, so btn_OK_Click
                            // matches these rows to existing devices by IP address.
                            this.BeginInvoke(new InsertDrv(OnInsertDrv), straddress, Temp, Humi, DeviceModel.DeviceType.TH.ToString(), Lan.GetEn("正常"), 0, string.Empty);
                            CC++;   
                        }
                        tmpw++;
                    }
                }
                //最后
                this.BeginInvoke(new Reset(OnReset));
            }
            catch
            {
                // m_ScanExit is set when the form closes. A BeginInvoke on a closed form would
                // throw again from this catch, so OnReset is skipped then.
                if (!m_ScanExit) this.BeginInvoke(new Reset(OnReset));
            }
        }

        #endregion

        /// <summary>
        /// new IPAddress(long) takes the lowest byte as the first octet. IptoLong produces that
        /// same layout, so LongtoStr(IptoLong(ip)) gives back the IPv4 text.
        /// </summary>
        private string LongtoStr(long Ip)
        {
            IPAddress IpAds = new IPAddress(Ip);
            return IpAds.ToString();
        }
        private string IptoStr(IPAddress Ip)
        {
            return Ip.ToString();
        }
        private IPAddress StrtoIp(string Ip)
        {
            IPAddress IpAds;

            if (IPAddress.TryParse(Ip, out IpAds))
            {
                return IpAds;
            }
            else
            {
                return new IPAddress(0);
            }
        }
        /// <summary>
        /// Puts the first octet in the low byte, so octets 1, 2, 3 and 4 give 0x04030201. Text
        /// without four numeric dot-separated parts, such as an IPv6 address, makes the indexing or
        /// Convert.ToByte throw.
        /// </summary>
        public UInt32 IptoLong(IPAddress Ip)
        {
            byte b1, b2, b3, b4;
            UInt32 temp = 0;
            string[] ips = Ip.ToString().Split(new char[] { '.' });
            b1 = Convert.ToByte(ips[3]);
            b2 = Convert.ToByte(ips[2]);
            b3 = Convert.ToByte(ips[1]);
            b4 = Convert.ToByte(ips[0]);
            temp = (UInt32)b1;
            temp <<= 24;
            temp |= (UInt32)b2 << 16;
            temp |= (UInt32)b3 << 8;
            temp |= (UInt32)b4;            
            return temp;
        }
       
        #endregion

        #region 窗口事件
        private void num_AddStart_ValueChanged(object sender, EventArgs e)
        {
            // Start tops out at 254 and end at 255, so start + 1 always fits. Every change to the
            // start overwrites the end, so the end has to be set after the start.
            this.num_AddEnd.Value = this.num_AddStart.Value + 1;
        }

        private void btn_SelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.listView1.Items.Count; i++)
            {
                this.listView1.Items[i].Checked = true;
            }
        }

        private void btn_NoSel_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.listView1.Items.Count; i++)
            {
                this.listView1.Items[i].Checked = false;
            }
        }

        /// <summary>
        /// Flips each row's check mark on its own, so checked rows become unchecked and unchecked
        /// rows become checked.
        /// </summary>
        private void but_NotSel_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.listView1.Items.Count; i++)
            {
                this.listView1.Items[i].Checked = !this.listView1.Items[i].Checked;
            }
        }


        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Both start at 0, so the first row lands at (10, 10).
            int xPos = 0;
            int yPos = 0;
            try
            {
                // An empty list closes with DialogResult.Ignore and leaves Program.Param.Controls
                // alone. Any exception is logged and skips DialogResult, so the form stays open.
                if (this.listView1.Items.Count > 0)
                {
                    if (this.rdo_InsertDev.Checked)
                    {
                        for (int i = 0; i < this.listView1.Items.Count; i++)
                        {
                            // Each row shifts placement by 10 in x and y, skipped duplicates
                            // included, so the third row lands at (30, 30).
                            xPos += 10;
                            yPos += 10;
                            // SubItems[3] holds the type name written by OnInsertDrv.
                            DeviceModel.DeviceType type = (DeviceModel.DeviceType)Enum.Parse(typeof(DeviceModel.DeviceType), this.listView1.Items[i].SubItems[3].Text);
                            if (type == DeviceModel.DeviceType.TH || type == DeviceModel.DeviceType.TH_1 )
                            {
                                bool Ischeck = false;
                                Int32 t = 0;
                                if (this.listView1.Items[i].Tag != null)
                                {
                                    try
                                    {
                                        // The (Int32) unboxing throws if Tag holds anything but a
                                        // boxed int. The empty catch then leaves t at 0, so the
                                        // row is handled like an Ethernet row.
                                        t = Convert.ToInt32((Int32)this.listView1.Items[i].Tag);
                                    }
                                    catch { }
                                }
                                string IPStr,strPassword;
                                // Tag values other than 0 and 2 add nothing for TH rows.
                                switch (t)
                                {
                                    // Tag 0 TH rows are matched against existing devices by IP
                                    // address.
                                    case 0:
                                        IPStr = this.listView1.Items[i].Text;
                                        // Linear search over all existing devices, stopping at the
                                        // first one with the same IPAddress text.
                                        for (int j = 0; j < Program.Param.Controls.Count; j++)
                                        {
                                            if (Program.Param.Controls.Values[j].IPAddress == IPStr)
                                            {
                                                Ischeck = true;
                                                break;
                                            }
                                        }
                                        if (!Ischeck)
                                        {
                                            ModuleInfo tmpInfo = new ModuleInfo();
                                            // Tag is 0 in this case, so the new device gets comm
                                            // mode 0.
                                            tmpInfo.DevCommMode = (Int32)this.listView1.Items[i].Tag;
                                            tmpInfo.IPAddress = IPStr;
                                            tmpInfo.DevName = Lan.GetEn("未命名") + IPStr.ToString();
                                            // The port is read from num_ScanPort when OK is
                                            // pressed, not when the scan ran, so changing it after
                                            // the scan changes what is saved.
                                            tmpInfo.Port = Convert.ToInt32(this.num_ScanPort.Value);
                                            tmpInfo.DevType = type;
                                            tmpInfo.Xpos = xPos;
                                            tmpInfo.Ypos = yPos;
                                            tmpInfo.ClassName = string.Empty;
                                            Program.Param.Controls.Add(tmpInfo.Key, tmpInfo);
                                        }
                                        break;
                                    // Broadcast rows (Tag 2) are matched by PassWord against
                                    // SubItems[5], which holds the MAC text set in
                                    // Communication_DevicesDetected.
                                    case 2:
                                        strPassword = this.listView1.Items[i].SubItems[5].Text;
                                        for (int j = 0; j < Program.Param.Controls.Count; j++)
                                        {
                                            if (Program.Param.Controls.Values[j].PassWord == strPassword)
                                            {
                                                Ischeck = true;
                                                break;
                                            }
                                        }
                                        if (!Ischeck)
                                        {
                                            ModuleInfo tmpInfo = new ModuleInfo();                                           
                                            tmpInfo.DevCommMode = (Int32)this.listView1.Items[i].Tag;
                                            tmpInfo.IPAddress =this.listView1.Items[i].Text;
                                            // The MAC text becomes the device's PassWord, the
                                            // field the duplicate check above compares on a later
                                            // scan.
                                            tmpInfo.PassWord = this.listView1.Items[i].SubItems[5].Text;
                                            tmpInfo.DevName = Lan.GetEn("未命名") + this.listView1.Items[i].Text;
                                            tmpInfo.Port = Convert.ToInt32(this.num_ScanPort.Value);
                                            tmpInfo.DevType = type;
                                            tmpInfo.Xpos = xPos;
                                            tmpInfo.Ypos = yPos;
                                            tmpInfo.ClassName = string.Empty;
                                            Program.Param.Controls.Add(tmpInfo.Key, tmpInfo);
                                        }
                                        break;
                                }                              
                            }
                            else  if (type == DeviceModel.DeviceType.TNHS)
                            {
                                bool Ischeck = false;
                                string strAddress = this.listView1.Items[i].Text;
                                for (int j = 0; j < Program.Param.Controls.Count; j++)
                                {
                                    // TNHS devices match on address alone, whatever the comm mode.
                                    if (Program.Param.Controls.Values[j].Address.ToString() == strAddress && Program.Param.Controls.Values[j].DevType == DeviceModel.DeviceType.TNHS)
                                    {
                                        Ischeck = true;
                                        break;
                                    }
                                }
                                if (!Ischeck)
                                {
                                    ModuleInfo tmpInfo = new ModuleInfo();
                                    // The text is a decimal address from the RS485 loop or from
                                    // the USB Addr. Text outside 0 to 65535 throws
                                    // OverflowException into the outer catch.
                                    tmpInfo.Address = Convert.ToUInt16(strAddress);
                                    tmpInfo.DevCommMode = 0;
                                    if (this.listView1.Items[i].Tag != null)
                                    {
                                        try
                                        {
                                            tmpInfo.DevCommMode = Convert.ToInt32((Int32)this.listView1.Items[i].Tag);
                                        }
                                        catch { }
                                    }
                                    tmpInfo.Port = Convert.ToInt32(this.num_ScanPort.Value);
                                    tmpInfo.DevType = type;
                                    tmpInfo.Xpos = xPos;
                                    tmpInfo.Ypos = yPos;
                                    tmpInfo.ClassName = string.Empty;
                                    // Tag 0 names the device RS485_ plus the address, and any
                                    // other Tag gives USB_ plus the address, so address 7 over USB
                                    // becomes USB_7.
                                    if (tmpInfo.DevCommMode == 0)
                                    {
                                        tmpInfo.DevName = "RS485_" + strAddress.ToString();
                                    }
                                    else
                                    {
                                        tmpInfo.DevName = "USB_" + strAddress.ToString();
                                    }
                                    Program.Param.Controls.Add(tmpInfo.Key, tmpInfo);
                                }
                            }
                            else if (type == DeviceModel.DeviceType.THERMOMETER)
                            {
                                bool Ischeck = false;
                                string strAddress = this.listView1.Items[i].Text;
                                for (int j = 0; j < Program.Param.Controls.Count; j++)
                                {
                                    // THERMOMETER devices match on address and comm mode, so an
                                    // RS485 and a USB thermometer with the same address are both
                                    // kept.
                                    if (Program.Param.Controls.Values[j].Address.ToString() == strAddress && Program.Param.Controls.Values[j].DevType == DeviceModel.DeviceType.THERMOMETER && Program.Param.Controls.Values[j].DevCommMode == (Int32)this.listView1.Items[i].Tag)
                                    {
                                        Ischeck = true;
                                        break;
                                    }
                                }
                                if (!Ischeck)
                                {
                                    ModuleInfo tmpInfo = new ModuleInfo();
                                    tmpInfo.Address = Convert.ToUInt16(strAddress);
                                    tmpInfo.DevCommMode = 0;
                                    if (this.listView1.Items[i].Tag != null)
                                    {
                                        try
                                        {
                                            tmpInfo.DevCommMode = Convert.ToInt32((Int32)this.listView1.Items[i].Tag);
                                        }
                                        catch { }
                                    }
                                    tmpInfo.Port = Convert.ToInt32(this.num_ScanPort.Value);
                                    tmpInfo.DevType = type;
                                    tmpInfo.Xpos = xPos;
                                    tmpInfo.Ypos = yPos;
                                    tmpInfo.ClassName = string.Empty;
                                    if (tmpInfo.DevCommMode == 0)
                                    {
                                        tmpInfo.DevName = "RS485_" + strAddress.ToString();
                                    }
                                    else
                                    {
                                        tmpInfo.DevName = "USB_" + strAddress.ToString();
                                    }
                                    Program.Param.Controls.Add(tmpInfo.Key, tmpInfo);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Answering No skips the rebuild, but the code still reaches
                        // DialogResult.OK below with Controls unchanged.
                        if (MessageBox.Show(Lan.GetEn("全部更新将会删除全部现有的设备！确定执行吗？"), Lan.GetEn("警告"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            // Replace mode clears the whole set after confirmation and before
                            // rebuilding. An exception in the loop leaves only the rows added so
                            // far.
                            Program.Param.Controls.Clear();
                            // The count is taken once, after Clear. The list does not change
                            // during the loop.
                            int tt = this.listView1.Items.Count;
                            for (int i = 0; i < tt; i++)
                            {
                                DeviceModel.DeviceType type = (DeviceModel.DeviceType)Enum.Parse(typeof(DeviceModel.DeviceType), this.listView1.Items[i].SubItems[3].Text);
                                xPos += 10;
                                yPos += 10;
                                ModuleInfo tmpInfo = new ModuleInfo();
                                if (type == DeviceModel.DeviceType.THERMOMETER)
                                {
                                    UInt16 applyAddress = Convert.ToUInt16(this.listView1.Items[i].Text);                                    
                                    tmpInfo.DevCommMode = 0;
                                    if (this.listView1.Items[i].Tag != null)
                                    {
                                        try
                                        {
                                            tmpInfo.DevCommMode = Convert.ToInt32((Int32)this.listView1.Items[i].Tag);
                                        }
                                        catch { }
                                    }
                                    tmpInfo.DevName = Lan.GetEn("未命名") + applyAddress.ToString();
                                    tmpInfo.DevType = type;                                   
                                    tmpInfo.Address = applyAddress;
                                    tmpInfo.ClassName = string.Empty;
                                    // The final name depends only on the comm mode: address 5
                                    // gives THERMOMETER5 over RS485 and THERMOMETER_USB5 over USB.
                                    if (tmpInfo.DevCommMode == 0)
                                    {
                                        tmpInfo.DevName = DeviceModel.DeviceType.THERMOMETER.ToString() + applyAddress.ToString(); 
                                    }
                                    else
                                    {
                                        tmpInfo.DevName = DeviceModel.DeviceType.THERMOMETER.ToString() + "_USB" + applyAddress.ToString(); 
                                    }  
                                }
                                // In replace mode, THERMOMETER and TNHS entries get no Port. TH
                                // entries below and every entry in insert mode do get one.
                                if( type == DeviceModel.DeviceType.TNHS)
                                {
                                    UInt16 applyAddress = Convert.ToUInt16(this.listView1.Items[i].Text);
                                    tmpInfo.DevCommMode = 0;
                                    if (this.listView1.Items[i].Tag != null)
                                    {
                                        try
                                        {
                                            tmpInfo.DevCommMode = Convert.ToInt32((Int32)this.listView1.Items[i].Tag);
                                        }
                                        catch { }
                                    }
                                    tmpInfo.DevName = Lan.GetEn("未命名") + applyAddress.ToString();
                                    tmpInfo.DevType = type;                                   
                                    tmpInfo.Address = applyAddress;
                                    tmpInfo.ClassName = string.Empty;
                                    // Same naming rule as above: TNHS5 over RS485 and TNHS_USB5
                                    // over USB.
                                    if (tmpInfo.DevCommMode == 0)
                                    {
                                        tmpInfo.DevName = DeviceModel.DeviceType.TNHS.ToString() + applyAddress.ToString();
                                    }
                                    else
                                    {
                                        tmpInfo.DevName = DeviceModel.DeviceType.TNHS.ToString() + "_USB" + applyAddress.ToString();
                                    }
                                }
                                else if (type == DeviceModel.DeviceType.TH || type == DeviceModel.DeviceType.TH_1)
                                {
                                    // TH rows keep the address text as IPAddress and set no
                                    // numeric Address.
                                    string applyAddress = this.listView1.Items[i].Text;
                                    tmpInfo.DevCommMode = 0;
                                    if (this.listView1.Items[i].Tag != null)
                                    {
                                        try
                                        {
                                            tmpInfo.DevCommMode = Convert.ToInt32((Int32)this.listView1.Items[i].Tag);
                                        }
                                        catch { }
                                    }
                                    tmpInfo.DevName = Lan.GetEn("未命名") + applyAddress.ToString();
                                    tmpInfo.IPAddress = this.listView1.Items[i].Text;
                                    // TH rows from the Ethernet scan have an empty SubItems[5], so
                                    // their PassWord is empty. Broadcast rows store the MAC here.
                                    tmpInfo.PassWord = this.listView1.Items[i].SubItems[5].Text;
                                    tmpInfo.DevType = type;                                    
                                    tmpInfo.Port = Convert.ToInt32(this.num_ScanPort.Value);
                                }
                                // Every row is added with no duplicate test. OnInsertDrv already
                                // kept the address text unique within the list.
                                tmpInfo.Xpos = xPos;
                                tmpInfo.Ypos = yPos;
                                Program.Param.Controls.Add(tmpInfo.Key,tmpInfo);
                            }

                        }
                    }
                    // Setting DialogResult on a modal dialog closes it and hands the result to the
                    // ShowDialog caller.
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    this.DialogResult = DialogResult.Ignore;
                }
            }
            catch(Exception ex)
            {
                ErrorInfo Err = new ErrorInfo();
                Err.SubName = "btn_OK_Click";
                Err.ErrDateTime = DateTime.Now;
                Err.Point = ex.Message;
                Err.Contex = ex.Source + "\n\r";
                Err.Contex += ex.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(Err);
            }
        }

        private void btn_Scan_Click(object sender, EventArgs e)
        {
            try
            {
                // Settings are copied into fields on the UI thread before ScanThread starts, and
                // OnScanDrv reads these fields rather than the controls.
                this.CC = 0;
                // Cleared so that a failure inside OnScanDrv still queues OnReset.
                this.m_ScanExit = false;
                this.StartAdd = (UInt32)this.num_AddStart.Value;
                this.EndAdd = (UInt32)this.num_AddEnd.Value;
                this.RegAdd = 0;
                // When Ethernet is checked, these splits are replaced below by splits of the
                // normalized text.
                addbytes = txt_IPs.Text.Split(new char[] { '.' });
                addbytee = txt_IPe.Text.Split(new char[] { '.' });
                // IPAddress.Parse runs before any checkbox test. Text that is not an address
                // therefore throws even for an RS485-only scan, and the outer catch ends the click
                // with no message.
                StartAdd_TCP = this.IptoLong(IPAddress.Parse(txt_IPs.Text));
                EndAdd_TCP = this.IptoLong(IPAddress.Parse(txt_IPe.Text));
                this.RegAdd_TCP = 0;
                this.m_Scan485 = chk_Scan485.Checked;
                this.m_ScanTCP = chk_ScanTCP.Checked;
                this.m_ScanUSB = chk_ScanUSB.Checked;
                this.m_Udp_Broadcast = chk_udpBroadCast.Checked;
                // With nothing checked, no thread starts, but the fields keep the values just
                // copied.
                if (!m_Scan485 && !m_ScanTCP && !m_ScanUSB && !m_Udp_Broadcast)
                {
                    MessageBox.Show(Lan.GetEn("请选择要扫描的设备类型！"), Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Start equal to end is rejected, so the RS485 range always covers at least two
                // addresses.
                if (!(this.EndAdd > this.StartAdd))
                {
                    // This check runs whatever boxes are ticked, so an Ethernet-only or
                    // broadcast-only scan is refused too while end is not above start.
                    MessageBox.Show(Lan.GetEn("结束地址不参小于或等于开始地址！"), Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Broadcast runs on the UI thread through the timer, apart from ScanThread. A
                // broadcast-only click still starts ScanThread, which finds no bus flag set and
                // queues OnReset at once.
                if (m_Udp_Broadcast)
                {
                    // Only one timer is ever created. A click while it runs just resets
                    // BroadCastCount, which extends the broadcast.
                    if (tmr_UdpBroadCast == null)
                    {
                        tmr_UdpBroadCast = new System.Windows.Forms.Timer();
                        tmr_UdpBroadCast.Interval = 1000;
                        tmr_UdpBroadCast.Tick += new EventHandler(tmr_UdpBroadCast_Tick);
                        // The timer starts now but first fires after 1000 ms, so the first
                        // broadcast goes out about a second after the click.
                        tmr_UdpBroadCast.Start();
                    }
                    BroadCastCount = 0;
                }
                if (m_ScanTCP)
                {
                    try
                    {
                        IPAddress ipFind;
                        if (!IPAddress.TryParse(this.txt_IPs.Text, out ipFind))
                        {
                            MessageBox.Show(Lan.GetEn("请输入合法的IP地址！"), Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txt_IPs.SelectAll();
                            this.txt_IPs.Focus();
                            return;
                        }
                        else
                        {
                            // Writing back the parsed form puts the text into dotted four-part
                            // form, so the Split calls below always give four octets.
                            this.txt_IPs.Text = ipFind.ToString();
                        }
                        if (!IPAddress.TryParse(this.txt_IPe.Text, out ipFind))
                        {
                            MessageBox.Show(Lan.GetEn("请输入合法的IP地址！"), Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txt_IPe.SelectAll();
                            this.txt_IPe.Focus();
                            return;
                        }
                        else
                        {
                            this.txt_IPe.Text = ipFind.ToString();
                        }
                        addbytes = this.txt_IPs.Text.Split(new char[] { '.' });
                        addbytee = this.txt_IPe.Text.Split(new char[] { '.' });
                        // The octets are compared as text. After normalization, equal numbers give
                        // equal text.
                        if (addbytee[0] != addbytes[0] || addbytee[1] != addbytes[1] || addbytee[2] != addbytes[2])
                        {
                            MessageBox.Show(Lan.GetEn("请设置同一网段的扫描地址！"), Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txt_IPe.SelectAll();
                            this.txt_IPe.Focus();
                            return;
                        }
                        // Equal last octets pass, so a single Ethernet address can be scanned.
                        if (Convert.ToInt16(addbytes[3]) > Convert.ToInt16(addbytee[3]))
                        {
                            MessageBox.Show(Lan.GetEn("结束地址不参小于或等于开始地址！"), Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txt_IPe.SelectAll();
                            this.txt_IPe.Focus();
                            return;
                        }
                    }
                    catch { }
                }
                // Both buttons stay disabled until OnReset runs on the UI thread at the end of
                // OnScanDrv.
                this.btn_OK.Enabled = false;
                this.btn_Scan.Enabled = false;
                // Clearing the list also resets the duplicate check in OnInsertDrv.
                this.listView1.Items.Clear();
                this.lab_Pic.Visible = true;
                // A new thread is created for each scan. It is a foreground thread by default, so
                // the process does not exit while it still runs.
                ScanThread = new Thread(new ThreadStart(OnScanDrv));
                ScanThread.Start();
            }
            catch { }
        }

        /// <summary>
        /// Repeats btn_Scan_Click without the broadcast part. It leaves m_ScanUSB and m_ScanExit as
        /// the last btn_Scan_Click set them, so the USB choice and its part in the empty-selection
        /// check come from that earlier click.
        /// </summary>
        private void btn_ScanAgain_Click(object sender, EventArgs e)
        {
            try
            {
                this.CC = 0;
                this.StartAdd = (UInt32)this.num_AddStart.Value;
                this.EndAdd = (UInt32)this.num_AddEnd.Value;                
                this.RegAdd = 0;
                addbytes = txt_IPs.Text.Split(new char[] { '.' });
                addbytee = txt_IPe.Text.Split(new char[] { '.' });
                StartAdd_TCP = this.IptoLong(IPAddress.Parse(txt_IPs.Text));
                EndAdd_TCP = this.IptoLong(IPAddress.Parse(txt_IPe.Text));
                this.RegAdd_TCP = 0;
                this.m_Scan485 = chk_Scan485.Checked;
                this.m_ScanTCP = chk_ScanTCP.Checked;
                if (!m_Scan485 && !m_ScanTCP&&!m_ScanUSB )
                {
                    MessageBox.Show(Lan.GetEn("请选择要扫描的设备类型！"), Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!(this.EndAdd > this.StartAdd))
                {
                    MessageBox.Show(Lan.GetEn("结束地址不参小于或等于开始地址！"), Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (m_ScanTCP)
                {
                    try
                    {
                        IPAddress ipFind;
                        if (!IPAddress.TryParse(this.txt_IPs.Text, out ipFind))
                        {
                            MessageBox.Show(Lan.GetEn("请输入合法的IP地址！"), Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txt_IPs.SelectAll();
                            this.txt_IPs.Focus();
                            return;
                        }
                        else
                        {
                            this.txt_IPs.Text = ipFind.ToString();
                        }
                        if (!IPAddress.TryParse(this.txt_IPe.Text, out ipFind))
                        {
                            MessageBox.Show(Lan.GetEn("请输入合法的IP地址！"), Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txt_IPe.SelectAll();
                            this.txt_IPe.Focus();
                            return;
                        }
                        else
                        {
                            this.txt_IPe.Text = ipFind.ToString();
                        }
                        addbytes = this.txt_IPs.Text.Split(new char[] { '.' });
                        addbytee = this.txt_IPe.Text.Split(new char[] { '.' });
                        if (addbytee[0] != addbytes[0] || addbytee[1] != addbytes[1] || addbytee[2] != addbytes[2])
                        {
                            MessageBox.Show(Lan.GetEn("请设置同一网段的扫描地址！"), Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txt_IPe.SelectAll();
                            this.txt_IPe.Focus();
                            return;
                        }
                        if (Convert.ToInt16(addbytes[3]) > Convert.ToInt16(addbytee[3]))
                        {
                            MessageBox.Show(Lan.GetEn("结束地址不参小于或等于开始地址！"), Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.txt_IPe.SelectAll();
                            this.txt_IPe.Focus();
                            return;
                        }
                    }
                    catch { }
                }
                this.btn_OK.Enabled = false;
                this.btn_Scan.Enabled = false;
                this.listView1.Items.Clear();
                this.lab_Pic.Visible = true;
                ScanThread = new Thread(new ThreadStart(OnScanDrv));
                ScanThread.Start();
            }
            catch { }
        }
        /// <summary>
        /// Runs on the UI thread through BeginInvoke from OnScanDrv, both when the scan finishes
        /// and when it throws.
        /// </summary>
        private void OnReset()
        {
            // In the trial version OK stays disabled, so found devices cannot be applied.
            if (Program.Ver == "Trial Version")
            {
                this.btn_OK.Enabled = false;
            }
            else
            {
                this.btn_OK.Enabled = true;
            }
            this.btn_Scan.Enabled = true;
            // Replaces the last progress text. Broadcast rows that arrive later update it again
            // through OnInsertDrv.
            this.lab_ScanState.Text = Lan.GetEn("共找到 ") + this.listView1.Items.Count.ToString() + Lan.GetEn(" 个设备");
            this.lab_Pic.Visible = false;
        }

        private void FrmScanDrv_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Nulling the field does not stop the thread, and its loops run on. Once the handle is
            // gone, BeginInvoke throws into the catch of OnScanDrv, where m_ScanExit blocks
            // another OnReset.
            if (ScanThread != null) ScanThread = null;
            this.m_ScanExit = true;
            if (tmr_UdpBroadCast != null)
            {
                // Stopping the timer before dropping the reference keeps it from raising another
                // Tick that would send one more broadcast.
                tmr_UdpBroadCast.Stop();
                tmr_UdpBroadCast = null;
            }
            // Called whether or not a broadcast was started.
            Communication.StopBroadCast();
            // The event is static on Communication, so without this the closed form would stay
            // subscribed and its handler would keep calling BeginInvoke on it. Removing a new
            // delegate instance works because delegates compare by target and method.
            Communication.DevicesDetected -= new Communication.dge_DevicesDetected(Communication_DevicesDetected);
        }

        private void tmr_UdpBroadCast_Tick(object sender, EventArgs e)
        {
            // The count is checked before the send, so broadcasts go out on 7 ticks, about 7
            // seconds at 1000 ms, before the timer stops.
            if (BroadCastCount++ > 5)
            {
                if (tmr_UdpBroadCast != null)
                {
                    tmr_UdpBroadCast.Stop();
                    tmr_UdpBroadCast = null;
                }
            }
            // The send also happens on the tick that stops the timer. Because the field is then
            // null, the next broadcast click creates a new timer.
            Communication.Udp_Broadcast();
        }

        private void Communication_DevicesDetected(Broadcast_info dev)
        {
            try
            {
                // A null mac throws here, and the empty catch drops the reply. The row is keyed by
                // dev.ip in OnInsertDrv, so if the Ethernet scan already listed that IP, the Tag 0
                // row stays and this broadcast row is dropped.
                string MacStrTmp = dev.mac.ToUpper();
                // Removing the colons leaves the hex digits run together in upper case, the form
                // btn_OK_Click compares against PassWord.
                MacStrTmp = MacStrTmp.Replace(":", "");
                // Replies may arrive off the UI thread, hence BeginInvoke. No readings come with a
                // broadcast, so 0 and 0 are shown. Tag 2 and the MAC, upper case without colons,
                // mark the row for btn_OK_Click.
                this.BeginInvoke(new InsertDrv(OnInsertDrv), dev.ip, 0, 0, DeviceModel.DeviceType.TH.ToString(), Lan.GetEn("未知"), 2,MacStrTmp);                
            }
            catch (Exception)
            {
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer container that holds imageList1. base.Dispose disposes the
        /// controls placed on the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmScanDrv));
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader6 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.chk_ScanUSB = new System.Windows.Forms.CheckBox();
            this.num_ScanPort = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.chk_ScanTCP = new System.Windows.Forms.CheckBox();
            this.chk_Scan485 = new System.Windows.Forms.CheckBox();
            this.txt_IPe = new System.Windows.Forms.TextBox();
            this.num_AddEnd = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txt_IPs = new System.Windows.Forms.TextBox();
            this.btn_Scan = new System.Windows.Forms.Button();
            this.num_AddStart = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.rdo_InsertDev = new System.Windows.Forms.RadioButton();
            this.rdo_UpdateDev = new System.Windows.Forms.RadioButton();
            this.btn_OK = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lab_ScanState = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chk_udpBroadCast = new System.Windows.Forms.CheckBox();
            this.lab_Pic = new System.Windows.Forms.ToolStripStatusLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.num_ScanPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AddEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AddStart)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader5,
            this.columnHeader4,
            this.columnHeader6});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Name = "listView1";
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "36.png");
            this.imageList1.Images.SetKeyName(1, "43.png");
            this.imageList1.Images.SetKeyName(2, "50.png");
            // 
            // chk_ScanUSB
            // 
            resources.ApplyResources(this.chk_ScanUSB, "chk_ScanUSB");
            this.chk_ScanUSB.BackColor = System.Drawing.Color.Transparent;
            this.chk_ScanUSB.ForeColor = System.Drawing.Color.Black;
            this.chk_ScanUSB.Name = "chk_ScanUSB";
            this.chk_ScanUSB.UseVisualStyleBackColor = false;
            // 
            // num_ScanPort
            // 
            resources.ApplyResources(this.num_ScanPort, "num_ScanPort");
            this.num_ScanPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_ScanPort.Name = "num_ScanPort";
            this.num_ScanPort.Value = new decimal(new int[] {
            502,
            0,
            0,
            0});
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // chk_ScanTCP
            // 
            resources.ApplyResources(this.chk_ScanTCP, "chk_ScanTCP");
            this.chk_ScanTCP.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.chk_ScanTCP.ForeColor = System.Drawing.Color.Black;
            this.chk_ScanTCP.Name = "chk_ScanTCP";
            this.chk_ScanTCP.UseVisualStyleBackColor = false;
            // 
            // chk_Scan485
            // 
            resources.ApplyResources(this.chk_Scan485, "chk_Scan485");
            this.chk_Scan485.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.chk_Scan485.Checked = true;
            this.chk_Scan485.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Scan485.ForeColor = System.Drawing.Color.Black;
            this.chk_Scan485.Name = "chk_Scan485";
            this.chk_Scan485.UseVisualStyleBackColor = false;
            // 
            // txt_IPe
            // 
            resources.ApplyResources(this.txt_IPe, "txt_IPe");
            this.txt_IPe.Name = "txt_IPe";
            // 
            // num_AddEnd
            // 
            resources.ApplyResources(this.num_AddEnd, "num_AddEnd");
            this.num_AddEnd.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.num_AddEnd.Name = "num_AddEnd";
            this.num_AddEnd.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // txt_IPs
            // 
            resources.ApplyResources(this.txt_IPs, "txt_IPs");
            this.txt_IPs.Name = "txt_IPs";
            // 
            // btn_Scan
            // 
            resources.ApplyResources(this.btn_Scan, "btn_Scan");
            this.btn_Scan.Name = "btn_Scan";
            this.btn_Scan.UseVisualStyleBackColor = true;
            this.btn_Scan.Click += new System.EventHandler(this.btn_Scan_Click);
            // 
            // num_AddStart
            // 
            resources.ApplyResources(this.num_AddStart, "num_AddStart");
            this.num_AddStart.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.num_AddStart.Name = "num_AddStart";
            this.num_AddStart.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_AddStart.ValueChanged += new System.EventHandler(this.num_AddStart_ValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // rdo_InsertDev
            // 
            resources.ApplyResources(this.rdo_InsertDev, "rdo_InsertDev");
            this.rdo_InsertDev.Checked = true;
            this.rdo_InsertDev.Name = "rdo_InsertDev";
            this.rdo_InsertDev.TabStop = true;
            this.rdo_InsertDev.UseVisualStyleBackColor = true;
            // 
            // rdo_UpdateDev
            // 
            resources.ApplyResources(this.rdo_UpdateDev, "rdo_UpdateDev");
            this.rdo_UpdateDev.Name = "rdo_UpdateDev";
            this.rdo_UpdateDev.UseVisualStyleBackColor = true;
            // 
            // btn_OK
            // 
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lab_Pic,
            this.lab_ScanState});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // lab_ScanState
            // 
            resources.ApplyResources(this.lab_ScanState, "lab_ScanState");
            this.lab_ScanState.Name = "lab_ScanState";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.num_AddStart);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.num_AddEnd);
            this.groupBox1.Controls.Add(this.chk_Scan485);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.txt_IPe);
            this.groupBox2.Controls.Add(this.txt_IPs);
            this.groupBox2.Controls.Add(this.num_ScanPort);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.chk_ScanTCP);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // chk_udpBroadCast
            // 
            resources.ApplyResources(this.chk_udpBroadCast, "chk_udpBroadCast");
            this.chk_udpBroadCast.BackColor = System.Drawing.Color.Transparent;
            this.chk_udpBroadCast.ForeColor = System.Drawing.Color.Black;
            this.chk_udpBroadCast.Name = "chk_udpBroadCast";
            this.chk_udpBroadCast.UseVisualStyleBackColor = false;
            // 
            // lab_Pic
            // 
            resources.ApplyResources(this.lab_Pic, "lab_Pic");
            this.lab_Pic.Image = global::EasyMonitor.Properties.Resources.scan;
            this.lab_Pic.Name = "lab_Pic";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackgroundImage = global::EasyMonitor.Properties.Resources.top;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // FrmScanDrv
            // 
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.btn_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chk_udpBroadCast);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chk_ScanUSB);
            this.Controls.Add(this.rdo_InsertDev);
            this.Controls.Add(this.rdo_UpdateDev);
            this.Controls.Add(this.btn_Scan);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.listView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmScanDrv";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmScanDrv_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.num_ScanPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AddEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AddStart)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Container handed to components that need one, such as imageList1. Dispose frees it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Six columns in row order: address text, then temperature, humidity, type, state and
        /// serial, matching OnInsertDrv's SubItems 1 to 5. Check boxes are shown on every row.
        /// </summary>
        private ListView listView1;
        private Label label1;
        /// <summary>
        /// Range 0 to 255, default 10. Every change to num_AddStart overwrites it with the start
        /// value plus 1.
        /// </summary>
        private NumericUpDown num_AddEnd;
        /// <summary>
        /// Range 0 to 254, default 1.
        /// </summary>
        private NumericUpDown num_AddStart;
        private Label label2;
        private Button btn_Scan;
        /// <summary>
        /// Checked by default, which selects add-missing mode. btn_OK_Click treats any other state
        /// as replace mode.
        /// </summary>
        private RadioButton rdo_InsertDev;
        /// <summary>
        /// btn_OK_Click never reads this button. It matters only because choosing it unchecks
        /// rdo_InsertDev.
        /// </summary>
        private RadioButton rdo_UpdateDev;
        private Button btn_OK;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ImageList imageList1;
        private TextBox txt_IPe;
        private TextBox txt_IPs;
        private CheckBox chk_ScanTCP;
        /// <summary>
        /// Checked by default, so a fresh dialog scans RS485 only.
        /// </summary>
        private CheckBox chk_Scan485;
        private Label label13;
        private Label label12;
        /// <summary>
        /// Range 0 to 65535, default 502, the registered Modbus TCP port. Every Ethernet probe uses
        /// it, and it is stored as Port on new devices.
        /// </summary>
        private NumericUpDown num_ScanPort;
        private Label label14;
        private ColumnHeader columnHeader5;
        private StatusStrip statusStrip1;
        /// <summary>
        /// Status text written by OnshowInfo, OnInsertDrv and OnReset.
        /// </summary>
        private ToolStripStatusLabel lab_ScanState;
        /// <summary>
        /// Image shown while a scan runs, from the click until OnReset.
        /// </summary>
        private ToolStripStatusLabel lab_Pic;
        private PictureBox pictureBox1;
        private CheckBox chk_ScanUSB;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        /// <summary>
        /// Read by btn_Scan_Click to start the broadcast timer. btn_ScanAgain_Click does not read
        /// it.
        /// </summary>
        private CheckBox chk_udpBroadCast;
        private ColumnHeader columnHeader6;
    }
}
