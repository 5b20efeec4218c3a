/*
 * Downloads stored history records from each configured device of a supported type and queues them
 * for saving, behind a small dialog that counts down ten seconds and then starts by itself. On
 * load the form tests the database with an insert and a delete, creates the worker thread and
 * starts a one-second countdown; the button, or the countdown reaching zero, copies the optional
 * time range from the pickers and starts that thread. Download_Process walks
 * Program.Param.Controls on the worker and picks a reader for each device by type and comm mode:
 * CRC-checked serial register requests, framed UDP requests, a USB driver or a web service. The
 * byte readers decode 10-byte records, drop those outside the copied range when filtering is on,
 * and enqueue HistoryDataInfo rows on FrmMain.SaveDataBuff; each reader then raises DownloadStatus
 * with the device name and record count. Worker-to-UI updates go through BeginInvoke, and when the
 * loop ends the form sets DialogResult.OK.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace EasyMonitor
{
    public partial class FrmAutoDownload : Form
    {

        /// <summary>
        /// Number of extra attempts allowed per segment after the first one fails. A counter tested
        /// as counter++ &lt; RETRY_CNT passes at 0 and 1 and fails at 2, so each segment gets three
        /// tries in all.
        /// </summary>
        const int RETRY_CNT = 2;
        /// <summary>
        /// Bit masks for the flags in the first field of an MH6401 text line; MH6401_DataDeal tests
        /// them one by one and only the first bit found sets the alarm type.
        /// </summary>
        private const byte TEMP_TOP = 0x01;
        private const byte TEMP_BUT = 0x02;
        private const byte HUMI_TOP = 0x04;
        private const byte HUMI_BUT = 0x08;

        /// <summary>
        /// Only ever used for a null check and a call to Stop when the user cancels or closes
        /// during a download.
        /// </summary>
        private Tools.Host objHost = null;
        /// <summary>
        /// Created in the Load handler but not started; the start branch of the button handler
        /// starts it only while its state is Unstarted, since a thread cannot be started twice.
        /// </summary>
        private Thread DownLoadThrad;

        /// <summary>
        /// Copies of the picker values taken on the UI thread when the download starts, so the
        /// worker thread filters records without touching the controls. The bounds are inclusive.
        /// </summary>
        private DateTime dtStartTime;
        private DateTime dtEndTime;

        private bool bStopDownload = false;

        /// <summary>
        /// Set by the worker at the start and end of Download_Process and read by FormClosing to
        /// decide whether closing needs a confirmation.
        /// </summary>
        private bool bDownloading = false;
        /// <summary>
        /// Copy of chk_TimeSave.Checked taken at start; when true every reader keeps only records
        /// whose time falls between dtStartTime and dtEndTime.
        /// </summary>
        private bool CheckTime = false;

        /// <summary>
        /// A Windows Forms timer, so its Tick runs on the UI thread and may change btn_Stop
        /// directly. It drives the start countdown.
        /// </summary>
        private System.Windows.Forms.Timer tmrButSet = new System.Windows.Forms.Timer();
        /// <summary>
        /// Seconds left in the countdown; each tick subtracts one before testing, so the button
        /// shows 9 down to 1 and the tenth tick starts the download.
        /// </summary>
        private int StartCnt = 10;

        /// <summary>
        /// Used with BeginInvoke to run OnDownLoadComplete on the UI thread once the worker loop
        /// ends.
        /// </summary>
        public delegate void DownLoadComplete();
        /// <summary>
        /// Signature shared by OnUpdateProcess and OnUpdateUI so the worker can marshal both
        /// through BeginInvoke with the same three arguments.
        /// </summary>
        private delegate void UpdateUI_Process(string step, uint count, uint total);
        public delegate void mDownloadStatus(string obj, int count);

        /// <summary>
        /// Raised by each reader with the device name and the number of records it queued. Readers
        /// raise it directly on the worker thread, so a handler that touches controls must marshal
        /// to the UI thread itself.
        /// </summary>
        public event mDownloadStatus DownloadStatus;

        /// <summary>
        /// Fields for the controls built by InitializeComponent.
        /// </summary>
        Button btn_Stop;
        private ProgressBar progressBar1;
        private Label label1;
        private DateTimePicker dp_End;
        private DateTimePicker dp_Start;
        private CheckBox chk_TimeSave;
        private Label label4;
        private Panel panel1;
        private Label label3;

        /// <summary>
        /// Defaults the time filter to the last 24 hours; the pickers stay as the designer leaves
        /// them until the check box toggles them.
        /// </summary>
        public FrmAutoDownload()
        {
            InitializeComponent();

            dp_Start.Value = DateTime.Now.AddDays(-1);
            dp_End.Value = DateTime.Now;

        }

        #region 下载

        /// <summary>
        /// Worker thread body. Visits the devices in order, reports overall progress, and calls the
        /// reader that matches each device; types with no case are skipped. Any exception thrown
        /// out of a reader ends the whole loop, and the code after the try still clears
        /// bDownloading and closes the dialog.
        /// </summary>
        private void Download_Process()
        {
            uint _Count = 0;

            // Set before the loop so a close request during the download asks for confirmation.
            bDownloading = true;

            try
            {
                // Controls is read on every pass, so the count shown in the progress text follows
                // the collection size at that moment.
                for (int i = 0; i < Program.Param.Controls.Count; i++)
                {
                    _Count++;
                    Module.ModuleInfo Equip = Program.Param.Controls.Values[i];

                    // BeginInvoke queues the progress update on the UI thread and returns at once,
                    // so the worker is not held up by painting. _Count is the 1-based position of
                    // the device, e.g. 3 for the third of 5.
                    this.BeginInvoke(new UpdateUI_Process(OnUpdateProcess), Equip.DevName, _Count, (uint)Program.Param.Controls.Count);

                    switch (Equip.DevType)
                    {
                        // Comm mode 0 means the serial port for this type; any other value goes to
                        // the USB driver path.
                        case Module.DeviceModel.DeviceType.RS485_HP:

                            if (Equip.DevCommMode == 0)//串口通讯
                                Download_RS485(Equip);
                            else//USB通讯
                                DownLoad_USB(Equip);

                            break;

                        case Module.DeviceModel.DeviceType.LAN:

                            // UDP and TCP modes both use DownLoad_TCP, which sends over WriteUdp;
                            // the SERIAL mode here uses the web service reader, not the serial
                            // port. Other comm modes do nothing for this type.
                            if ((Equip.DevCommMode == (int)Module.DeviceModel.DeviceCommModeType.UDP) || (Equip.DevCommMode == (int)Module.DeviceModel.DeviceCommModeType.TCP))//udp或tcp通讯
                                DownLoad_TCP(Equip);
                            else if (Equip.DevCommMode == (int)Module.DeviceModel.DeviceCommModeType.SERIAL)//有线232通讯
                                DownLoad_Ser(Equip);


                            break;

                        // Both WIFI types fetch offline data through the web service.
                        case Module.DeviceModel.DeviceType.WIFI_HP:
                        case Module.DeviceModel.DeviceType.WIFI_HT:
                            DownLoad_Ser(Equip);
                            break;

                        default:
                            break;
                    }

                    // Pause of 100 ms between devices.
                    Thread.Sleep(100);
                }

            }
            catch (Exception)
            {
            }

            // Cleared before the completion call is queued, so the FormClosing raised by setting
            // DialogResult does not prompt.
            bDownloading = false;
            // Setting DialogResult must run on the UI thread, hence BeginInvoke from the worker.
            this.BeginInvoke(new DownLoadComplete(OnDownLoadComplete));
        }

        /// <summary>
        /// Progress callback taking a value and total; it marshals to the UI thread and shows them
        /// under the fixed translated name for the host.
        /// </summary>
        void objHost_DownloadProgress(uint val, uint total)
        {
            this.BeginInvoke(new UpdateUI_Process(OnUpdateUI), Lauguage.Lan.GetEn("管理主机"), val, total);
        }

        /// <summary>
        /// Setting DialogResult closes the form when it is shown modally and hands OK to the
        /// caller.
        /// </summary>
        private void OnDownLoadComplete()
        {
            this.DialogResult = DialogResult.OK;
        }

        #endregion

        #region　页面组件操作
        
        /// <summary>
        /// Countdown step, once per second on the UI thread. When the count reaches zero the timer
        /// is stopped first, then PerformClick runs the start branch of btn_Stop_Click, because the
        /// button text is not the cancel text at that point.
        /// </summary>
        private void tmrButSet_Tick(object sender, EventArgs e)
        {
            StartCnt--;
            // For StartCnt 10 the first tick shows "[9]" and so on; the tick that brings it to 0
            // starts the download instead.
            if (StartCnt > 0)//页面显示时间
            {
                btn_Stop.Text = string.Format(Lauguage.Lan.GetEn("[{0}]开始下载"), StartCnt);
            }
            else
            {
                tmrButSet.Stop();
                btn_Stop.PerformClick();
            }
        }

        /// <summary>
        /// Tests the configured database by inserting a history row whose text fields are DB_TEST
        /// and then deleting rows whose DevName is DB_TEST. The result is true once Add returns
        /// without throwing; the Delete result does not change it, but an exception from either
        /// call makes it false.
        /// </summary>
        private bool CheckDatabase()
        {
            bool b_Result = false;
            try
            {
                // Uses the same database type and connection string as the rest of the program, so
                // a failure here means later saves would fail as well.
                DataCentre.BLLHistoryData bllHistory = new DataCentre.BLLHistoryData(Program.Param.DataBaseType, Program.Param.ConnectionString);

                Module.HistoryDataInfo model = new Module.HistoryDataInfo();

                model.Address = "DB_TEST";
                model.Channel = 0;
                model.DateTime = DateTime.Now;
                model.DevKey = "DB_TEST";
                model.DevName = "DB_TEST";  //设备名称
                model.DevType = "DB_TEST";  //设备类型
                model.DevLocation = "DB_TEST";  //安装地点
                model.HumiValue = 0.0F;
                model.TempValue = 0.0F;

                model.Latitude = string.Empty;
                model.Longitude = string.Empty;
                model.ParentID = string.Empty;

                model.TempUnit = string.Empty ;
                model.TempAlarmRange = string.Empty;
                model.HumiAlarmRange = string.Empty;
                model.Time = DateTime.Now.ToString();
                model.Speed = string.Empty;
               
                // Add throwing jumps to the catch and leaves the result false.
                bllHistory.Add(model);

                b_Result = true;

                // b_Result is already true here, so this test only keeps the delete call; an
                // exception from Delete still lands in the catch.
                if (bllHistory.Delete("DevName='DB_TEST'"))
                    b_Result = true;

            }
            catch
            {
                b_Result = false;
            }

            return b_Result;
        }

        /// <summary>
        /// Moves the bar to the 1-based device position; the start branch sets Maximum to at least
        /// the device count, so the value stays in range.
        /// </summary>
        private void OnUpdateProcess(string step, uint count, uint total)
        {
            progressBar1.Value = (int)count  ;
        }

        private void OnUpdateUI(string step, uint count, uint total)
        {
            // Shows the per-device step, e.g. "device A 2/5" while segment 2 of 5 is being read.
            label1.Text = string.Format(Lauguage.Lan.GetEn("正在下载设备：{0} {1}/{2}"), step, count, total);
        }


        /// <summary>
        /// Enables the range pickers only while filtering is wanted, and stops the countdown so the
        /// user has time to choose a range; the button text returns to the plain start text and the
        /// user must click it.
        /// </summary>
        private void chk_TimeSave_CheckedChanged(object sender, EventArgs e)
        {
            dp_End.Enabled = chk_TimeSave.Checked;
            dp_Start.Enabled = chk_TimeSave.Checked;

            tmrButSet.Stop();
            btn_Stop.Text = Lauguage.Lan.GetEn("开始下载");
        }


        /// <summary>
        /// The button text is the state: when it equals the translated cancel text a download is
        /// running and the click asks to stop; any other text, including the countdown text, starts
        /// the download.
        /// </summary>
        private void btn_Stop_Click(object sender, EventArgs e)
        {
            if (btn_Stop.Text == Lauguage.Lan.GetEn("取消下载"))
            {
                if (MessageBox.Show(Lauguage.Lan.GetEn("是否要停止下载？"), Lauguage.Lan.GetEn("停止"), MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    == DialogResult.Yes)
                {
                    if (objHost != null)
                    {
                        objHost.Stop();
                    }
                    // Cleared before DialogResult is set so that FormClosing does not ask the same
                    // question again.
                    bDownloading = false;
                    DownLoadThrad.Abort();
                    // Closes the dialog with OK after stopping, the same result as a normal
                    // finish.
                    this.DialogResult = DialogResult.OK;

                }
            }
            else
            {
                // Switching the text to the cancel text makes the next click take the stop branch.
                btn_Stop.Text = Lauguage.Lan.GetEn("取消下载");
                btn_Stop.Image = EasyMonitor.Properties.Resources.stopdownload;
                tmrButSet.Stop();
                // The range and filter flag are copied now, before the thread starts, because the
                // worker reads only these fields and never the controls.
                CheckTime = chk_TimeSave.Checked;
                dtStartTime = dp_Start.Value;
                dtEndTime = dp_End.Value;


                // The bar counts devices; each device step sets Value to its 1-based position,
                // which cannot pass Controls.Count.
                progressBar1.Maximum = Program.Param.Controls.Count + Program.Param.MasterHost.Count;

                // Guards against a second start; Thread.Start on a started thread throws.
                if (DownLoadThrad.ThreadState == ThreadState.Unstarted)
                {
                    DownLoadThrad.Start();
                }


                //重新设置窗体的高度和位置
                this.Height = 252;
                // Centers the shorter window vertically in the primary screen's working area, e.g.
                // a 1040-pixel area and a 252-pixel form give Top 394.
                this.Top = (Screen.PrimaryScreen.WorkingArea.Height - Height)  / 2;
            }
        }
        #endregion



        #region  串口操作

        /// <summary>
        /// Reads stored records from a serial device in three steps: ask for the stored record
        /// count, fetch it in segments of up to 25 records, then send a closing write. The count
        /// reported through DownloadStatus is the number of records queued, 0 when the first reply
        /// is missing or has the wrong length.
        /// </summary>
        private void Download_RS485(Module.ModuleInfo Equip)
        {
            //发送下传数据命令
            byte[] Crc16 = new byte[2];
            // Request frames are 8 bytes: address, function, two register bytes, two count bytes,
            // and the two CRC bytes computed over the first six.
            byte[] WPack = new byte[8];
            byte[] RData = new byte[256];
            int Data_Cnt = 0;
            int load_num = 0;
            ushort max_cnt = 0;
            ushort retry = 0;

            //打开下传
            WPack[0] = (byte)Equip.Address;//地址
            // Function 0x03 reads registers; the reply to a one-register read is 7 bytes: address,
            // function, byte count, two data bytes and two CRC bytes.
            WPack[1] = 0x03;//03功能码
            WPack[2] = 0x00;//寄存器高
            WPack[3] = 0x22;//寄存器低
            WPack[4] = 0x00;//00数量高
            WPack[5] = 0x01;//01数量低
            // The CRC covers only the six payload bytes and is placed after them in the order
            // calculateCRC returns.
            Crc16 = Tools.CRC.calculateCRC(ref WPack, 6);//CRC校验
            WPack[6] = Crc16[0];
            WPack[7] = Crc16[1];


            // The code treats a return equal to the expected reply length as a complete reply;
            // anything else counts as no answer. The timeout comes from the shared comm settings.
            int Ret = Tools.Communication.WritePort(WPack, ref RData, WPack.Length, 7, Program.Param.CommSetting.AckTime);
            if (Ret == 7)
            {
                // A bad CRC on the count reply skips the download and the closing write, and
                // reports 0.
                if (Tools.CRC.checkCRC(ref RData, 7))
                {
                    // The record count is big-endian in data bytes 3 and 4, e.g. 0x01 0x2C gives
                    // 300.
                    load_num = RData[3];
                    load_num <<= 8;
                    load_num += RData[4];

                    // Ceiling division by 25: 300 records give 12 segments, 310 give 12 plus 1 for
                    // the 10 left over. A count of 0 gives no segments but the closing write is
                    // still sent.
                    max_cnt = (ushort)(load_num / 25);
                    if (load_num % 25 != 0)
                        max_cnt++;


                    // Segments are numbered from 1 and each request carries its number in the last
                    // two payload bytes.
                    for (ushort i = 1; i <= max_cnt; i++)
                    {
                        // Each segment starts with a fresh retry budget.
                        retry = 0;
                        this.BeginInvoke(new UpdateUI_Process(OnUpdateUI), Equip.DevName, (uint)i, (uint)max_cnt);

                        WPack[0] = (byte)Equip.Address;//地址
                        WPack[1] = 0x03;//03功能码
                        WPack[2] = 0x10;//寄存器高
                        WPack[3] = 0x00;//寄存器低
                        // The segment number goes big-endian into the field the first request used
                        // for the register count, e.g. segment 260 is sent as 0x01 0x04.
                        WPack[4] = (byte)(i >> 8);//分段号高
                        WPack[5] = (byte)(i & 0xFF);//分段号低
                        Crc16 = Tools.CRC.calculateCRC(ref WPack, 6);//CRC校验
                        WPack[6] = Crc16[0];
                        WPack[7] = Crc16[1];
                        // Loops until a good segment is saved or three attempts have failed; after
                        // the third failure the segment is skipped and the next one is requested.
                        while (true)
                        {
                            // Segment replies are a fixed 256 bytes with a 500 ms timeout:
                            // SaveDownloadData reads a record count at byte 3 and 10-byte records
                            // from byte 4, so 4 + 25 × 10 + 2 CRC bytes fill the frame.
                            Ret = Tools.Communication.WritePort(WPack, ref RData, WPack.Length, 256, 500);
                            if (Ret == 256)
                            {
                                if (Tools.CRC.checkCRC(ref RData, 256))
                                {
                                    // Adds the records queued from this segment; the return can be
                                    // -1 only if the decode itself fails outright.
                                    Data_Cnt += SaveDownloadData(RData, Equip);
                                }
                                else if (retry++ < RETRY_CNT)
                                {
                                    continue;
                                }
                            }
                            else if (retry++ < RETRY_CNT)
                            {
                                continue;
                            }
                            // Reached after a saved segment or after the retry budget is spent.
                            break;
                        }
                    }

                    //关闭下传
                    WPack[0] = (byte)Equip.Address;//地址
                    // Function 0x06 writes a single register; this write is sent once all segments
                    // have been requested and its reply is not checked.
                    WPack[1] = 0x06;//06功能码
                    WPack[2] = 0x00;//寄存器高
                    WPack[3] = 0x23;//寄存器低
                    WPack[4] = 0x00;//00数量高
                    WPack[5] = 0x01;//01数量低
                    Crc16 = Tools.CRC.calculateCRC(ref WPack, 6);//CRC校验
                    WPack[6] = Crc16[0];
                    WPack[7] = Crc16[1];

                    // Uses the same expected length and timeout as the opening request.
                    Ret = Tools.Communication.WritePort(WPack, ref RData, WPack.Length, 7, Program.Param.CommSetting.AckTime);
                }
            }
            else
            {
                Data_Cnt = 0;
            }
            // Reports even when nothing was read, so the listener gets one status per serial
            // device.
            if (DownloadStatus != null)
            {
                DownloadStatus(Equip.DevName, Data_Cnt);
            }
        }


        #endregion

        #region WIFI HP110和 WIFI HT110 下载数据

        /// <summary>
        /// HP110h和HT110通过Http下载数据
        /// </summary>
        /// <param name="Equip"></param>
        private void DownLoad_Ser(Module.ModuleInfo Equip)
        {
            // Stays 0 when the service call throws or returns null.
            int iRecord = 0;

            try
            {
                // Web service proxy; its URL is taken from application settings each time rather
                // than from the proxy default.
                EasyMonitor.DataIntface.Service intf = new EasyMonitor.DataIntface.Service();
                intf.Url = EasyMonitor.Properties.Settings.Default.EasyMonitor_DataIntface_Service;

                EasyMonitor.DataIntface.RealTimeData[] rtd = null;

                // Asks the service for the device's stored offline data, keyed by its IPAddress
                // field and its start register narrowed to a byte.
                rtd = intf.GetOffLineDataV2(Equip.IPAddress, (byte)Equip.StartRegisterAddr);            

                if (rtd != null)
                {
                    // Records are filtered and queued by SaveDownloadData_Ser; the count returned
                    // is what gets reported.
                    iRecord = SaveDownloadData_Ser(rtd, Equip,true);
                }
            }
            catch
            {
            }

            // Reported once per call, also after a failure, with the count queued so far.
            if (this.DownloadStatus != null)
            {
                this.DownloadStatus(Equip.DevName, iRecord);
            }
        }


        /// <summary>
        /// Turns the service records into history rows and queues them, counting the rows queued.
        /// GPRS devices take two of four channels depending on their start register and copy CH5
        /// and CH6 as latitude and longitude; other devices take CH1 and CH2 and leave the position
        /// empty. A record whose conversion throws is skipped without stopping the loop.
        /// </summary>
        private ushort SaveDownloadData_Ser(EasyMonitor.DataIntface.RealTimeData[] rtd, Module.ModuleInfo Dev,bool again)
        {
            ushort count = 0;

            // The type decides both the channel pair and whether position values are kept.
            if (Dev.DevType == Module.DeviceModel.DeviceType.GPRS)
            {
                for (int i = 0; i < rtd.Length; i++)
                {
                    try
                    {
                        // With filtering on, records outside dtStartTime..dtEndTime inclusive are
                        // skipped and not counted.
                        if (CheckTime)//有时间限制
                        {
                            if ((rtd[i].ReadTime >= dtStartTime) && (rtd[i].ReadTime <= dtEndTime))
                            {
                                Module.HistoryDataInfo Data = new Module.HistoryDataInfo();

                                // Start register 0 selects the first channel pair, any other value
                                // the second, e.g. a device on register 2 stores CH3 and CH4.
                                if (Dev.StartRegisterAddr == 0)
                                {
                                    Data.TempValue = rtd[i].CH1;
                                    Data.HumiValue = rtd[i].CH2;
                                }
                                else
                                {
                                    Data.TempValue = rtd[i].CH3;
                                    Data.HumiValue = rtd[i].CH4;
                                }
                                Data.DevName = Dev.DevName;
                                Data.DateTime = rtd[i].ReadTime;
                                // The stored time keeps hour and minute and writes the seconds as
                                // 00, e.g. 14:07:33 becomes "14:07:00".
                                Data.Time = string.Format("{0:d2}:{1:d2}:{2:d2}", rtd[i].ReadTime.Hour, rtd[i].ReadTime.Minute, 0);
                                Data.DevKey = Dev.Key;
                                Data.DewValue = 0;
                                Data.DevLocation = Dev.DevLocation;
                                Data.TempAlarmRange = Dev.TempButAlarmValue.ToString() + " ～ " + Dev.TempTopAlarmValue.ToString();
                                Data.HumiAlarmRange = Dev.HumiButAlarmValue.ToString() + " ～ " + Dev.HumiTopAlarmValue.ToString();
                                Data.DevType = Dev.TypeName;
                                // Position is copied as text straight from channels CH5 and CH6 of
                                // the record.
                                Data.Latitude = rtd[i].CH5.ToString();
                                Data.Longitude = rtd[i].CH6.ToString();
                                Data.Speed = string.Empty;
                                Data.ParentID = Dev.ParentID;
                                Data.Channel = (int)Dev.StartRegisterAddr;
                                Data.TempUnit = "℃";
                                Data.Address = rtd[i].EquiptID.ToString(); // 实际上是序列号字符串

                                // Rows go to the shared save queue that FrmMain owns; this method
                                // writes nothing to the database itself.
                                FrmMain.SaveDataBuff.Enqueue(Data);

                                count++;
                            }
                        }
                        else//无时间限制
                        {
                            Module.HistoryDataInfo Data = new Module.HistoryDataInfo();
                            if (Dev.StartRegisterAddr == 0)
                            {
                                Data.TempValue = rtd[i].CH1;
                                Data.HumiValue = rtd[i].CH2;
                            }
                            else
                            {
                                Data.TempValue = rtd[i].CH3;
                                Data.HumiValue = rtd[i].CH4;
                            }
                            Data.DevName = Dev.DevName;
                            Data.DateTime = rtd[i].ReadTime;
                            Data.Time = string.Format("{0:d2}:{1:d2}:{2:d2}", rtd[i].ReadTime.Hour, rtd[i].ReadTime.Minute, 0);
                            Data.DevKey = Dev.Key;
                            Data.DewValue = 0;
                            Data.DevLocation = Dev.DevLocation;
                            Data.TempAlarmRange = Dev.TempButAlarmValue.ToString() + " ～ " + Dev.TempTopAlarmValue.ToString();
                            Data.HumiAlarmRange = Dev.HumiButAlarmValue.ToString() + " ～ " + Dev.HumiTopAlarmValue.ToString();
                            Data.DevType = Dev.TypeName;
                            Data.Latitude = rtd[i].CH5.ToString();
                            Data.Longitude = rtd[i].CH6.ToString();
                            Data.Speed = string.Empty;
                            Data.ParentID = Dev.ParentID;
                            Data.Channel = (int)Dev.StartRegisterAddr;
                            Data.TempUnit = "℃";
                            Data.Address = rtd[i].EquiptID.ToString(); // 实际上是序列号字符串

                            FrmMain.SaveDataBuff.Enqueue(Data);

                            count++;
                        }


                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                // Branch for every other device type; the temperature unit is fixed to ℃ here as
                // in the GPRS branch.
                for (int i = 0; i < rtd.Length; i++)
                {
                    try
                    {
                        // Same inclusive range test as the GPRS branch.
                        if (CheckTime)//有时间限制
                        {
                            if ((rtd[i].ReadTime >= dtStartTime) && (rtd[i].ReadTime <= dtEndTime))
                            {
                                Module.HistoryDataInfo Data = new Module.HistoryDataInfo();

                                Data.TempValue = rtd[i].CH1;
                                Data.HumiValue = rtd[i].CH2;

                                Data.DevName = Dev.DevName;
                                Data.DateTime = rtd[i].ReadTime;
                                Data.Time = string.Format("{0:d2}:{1:d2}:{2:d2}", rtd[i].ReadTime.Hour, rtd[i].ReadTime.Minute, 0);
                                Data.DevKey = Dev.Key;
                                Data.DewValue = 0;
                                Data.DevLocation = Dev.DevLocation;
                                Data.TempAlarmRange = Dev.TempButAlarmValue.ToString() + " ～ " + Dev.TempTopAlarmValue.ToString();
                                Data.HumiAlarmRange = Dev.HumiButAlarmValue.ToString() + " ～ " + Dev.HumiTopAlarmValue.ToString();
                                Data.DevType = Dev.TypeName;
                                // These types carry no position, so latitude, longitude and speed
                                // are stored empty.
                                Data.Latitude = string.Empty;
                                Data.Longitude = string.Empty;
                                Data.Speed = string.Empty;
                                Data.ParentID = Dev.ParentID;
                                Data.Channel = (int)Dev.StartRegisterAddr;
                                Data.TempUnit = "℃";
                                Data.Address = rtd[i].EquiptID.ToString(); // 实际上是序列号字符串

                                FrmMain.SaveDataBuff.Enqueue(Data);

                                count++;
                            }
                        }
                        else//无时间限制
                        {
                            Module.HistoryDataInfo Data = new Module.HistoryDataInfo();

                            Data.TempValue = rtd[i].CH1;
                            Data.HumiValue = rtd[i].CH2;

                            Data.DevName = Dev.DevName;
                            Data.DateTime = rtd[i].ReadTime;
                            Data.Time = string.Format("{0:d2}:{1:d2}:{2:d2}", rtd[i].ReadTime.Hour, rtd[i].ReadTime.Minute, 0);
                            Data.DevKey = Dev.Key;
                            Data.DewValue = 0;
                            Data.DevLocation = Dev.DevLocation;
                            Data.TempAlarmRange = Dev.TempButAlarmValue.ToString() + " ～ " + Dev.TempTopAlarmValue.ToString();
                            Data.HumiAlarmRange = Dev.HumiButAlarmValue.ToString() + " ～ " + Dev.HumiTopAlarmValue.ToString();
                            Data.DevType = Dev.TypeName;
                            Data.Latitude = string.Empty;
                            Data.Longitude = string.Empty;
                            Data.Speed = string.Empty;
                            Data.ParentID = Dev.ParentID;
                            Data.Channel = (int)Dev.StartRegisterAddr;
                            Data.TempUnit = "℃";
                            Data.Address = rtd[i].EquiptID.ToString(); // 实际上是序列号字符串

                            FrmMain.SaveDataBuff.Enqueue(Data);

                            count++;
                        }


                    }
                    catch
                    {
                    }
                }
            }

            // ushort count; one batch of service records is counted in a 16-bit value.
            return count;
        }

        #endregion WIFI HP110和 WIFI HT110 下载数据 完

        #region　以太网　操作　HP120h USB下载

        /// <summary>
        /// Network variant of the serial download, sent with WriteUdp: a 12-byte request asks for
        /// the stored count, segments of up to 25 records follow, and a closing write ends it. Each
        /// request is a 6-byte header followed by the same six payload bytes as the serial frame,
        /// with unit 0x01 and no CRC. If a segment reply has the wrong length three times, the
        /// device is abandoned, its count so far is reported, and no closing write is sent.
        /// </summary>
        private void DownLoad_TCP(Module.ModuleInfo Equip)
        {
            //发送下传数据命令
            byte[] RBytes = new byte[11];
            // 12-byte request: six header bytes, then unit, function, register high and low, value
            // high and low.
            byte[] WBytes = new byte[12];

            ushort RecLen = 0;//接收
            ushort MaxCnt = 0;//最大下载次数
            int _Countr = 0;//重试次数
            int DataCnt = 0;

            // Header bytes sent on every request of this device.
            WBytes[0] = 0x03;//命令包头
            WBytes[1] = 0x39;
            WBytes[2] = 0x00;
            WBytes[3] = 0x00;
            WBytes[4] = 0x00;
            WBytes[5] = 0x06;

            // Unit 0x01 and function 0x03; unlike the serial path the device address is not placed
            // in the frame.
            WBytes[6] = 0x01;
            WBytes[7] = 0x03;

            // Register 0x0022 with a count of 1, the same read the serial path uses to learn the
            // record count.
            WBytes[8] = 0x00;
            WBytes[9] = 0x22;//读取有多少分段的
            WBytes[10] = 0x00;
            WBytes[11] = 0x01;


            // 11-byte reply expected within one second.
            int Ret = Tools.Communication.WriteUdp(Equip.IPAddress, Equip.Port, WBytes, ref RBytes, WBytes.Length, 11, 1000);
            // The count reply is accepted on length alone; no CRC is checked on it.
            if (Ret == 11)//
            {
                // The record count is big-endian in reply bytes 9 and 10.
                RecLen = RBytes[9];
                RecLen <<= 8;
                RecLen += RBytes[10];

                // Same ceiling division as the serial path, e.g. 51 records give 3 segments.
                MaxCnt = (ushort)(RecLen / 25);
                if (RecLen % 25 != 0)
                    MaxCnt++;
 
                // Segments are requested from 1 to MaxCnt.
                for (ushort i = 1; i <= MaxCnt; i++)
                {
                    this.BeginInvoke(new UpdateUI_Process(OnUpdateUI), Equip.DevName, (UInt32)i, (UInt32)MaxCnt);

                    // Fresh retry budget for each segment.
                    _Countr = 0;

                    // Each pass rebuilds the request and retries the same segment until it is
                    // saved, the budget runs out, or a wrong-length reply ends the device.
                    while (true)//设备的一个分批下载包
                    {
                        WBytes[0] = 0x03;//命令包头
                        WBytes[1] = 0x39;
                        WBytes[2] = 0x00;
                        WBytes[3] = 0x00;
                        WBytes[4] = 0x00;
                        WBytes[5] = 0x06;

                        WBytes[6] = 0x01;
                        WBytes[7] = 0x03;

                        WBytes[8] = 0x10;
                        WBytes[9] = 0x00;//固定只能为0
                        WBytes[10] = (byte)(i >> 8);//第几段
                        WBytes[11] = (byte)(i & 0xFF);

                        // A new 256-byte buffer for each attempt, so bytes left from an earlier
                        // reply cannot be read as part of this one.
                        RBytes = new byte[256];
                        // Segment replies are 256 bytes with a two-second timeout.
                        Ret = Tools.Communication.WriteUdp(Equip.IPAddress, Equip.Port, WBytes, ref RBytes, WBytes.Length, 256, 2000);
                        if (Ret == 256)
                        {
                            // Unlike the count reply, segment replies must pass the CRC check over
                            // all 256 bytes.
                            if (Tools.CRC.checkCRC(ref RBytes, 256))
                            {
                                int tempData = 0;
                                // The first two reply bytes echo the segment number big-endian; a
                                // reply for another segment is treated as a failure and retried.
                                ushort p_Num = (ushort)(RBytes[0] * 256 + RBytes[1]);
                                if (p_Num == i)
                                {

                                    // Zero records from a valid segment also counts as a failure
                                    // and uses a retry; if all retries give zero the segment is
                                    // skipped.
                                    tempData = SaveDownloadData(RBytes, Equip);
                                    if (tempData > 0)
                                    {
                                        DataCnt += tempData;
                                        // Resets the budget after a good segment.
                                        _Countr = 0;
                                    }
                                    else if (_Countr++ < RETRY_CNT)
                                    {
                                        continue;
                                    }

                                }
                                else if (_Countr++ < RETRY_CNT)
                                {
                                    continue;
                                }
                            
                            }
                            else if (_Countr++ < RETRY_CNT)
                            {
                                continue;
                            }
                        }
                        else if (_Countr++ < RETRY_CNT)
                        {
                            continue;
                        }
                        else
                        {
                            // Wrong-length replies after the budget end the whole device, skipping
                            // the closing write.
                            if (DownloadStatus != null)
                            {
                                DownloadStatus(Equip.DevName, DataCnt);
                            }
                            // Returns early so the status is not raised a second time at the end
                            // of the method.
                            return;
                        }
                        // Reached after success, or after CRC, segment-number or zero-record
                        // failures have used up the budget; the next segment follows.
                        break;
                    }
                }

                // Closing request: function 0x06 writing 1 to register 0x0023, as in the serial
                // path.
                WBytes[0] = 0x03;//命令包头
                WBytes[1] = 0x39;
                WBytes[2] = 0x00;
                WBytes[3] = 0x00;
                WBytes[4] = 0x00;
                WBytes[5] = 0x06;

                WBytes[6] = 0x01;
                WBytes[7] = 0x06;

                WBytes[8] = 0x00;
                WBytes[9] = 0x23;
                WBytes[10] = 0x00;
                WBytes[11] = 0x01;

                // A 12-byte reply is waited for up to one second; its content is not checked.
                RBytes = new byte[12];
                Ret = Tools.Communication.WriteUdp(Equip.IPAddress, Equip.Port, WBytes, ref RBytes, WBytes.Length, 12, 1000);
            }
            else
                DataCnt = 0;

            // Reports the total count; 0 when the count request got no 11-byte reply.
            if (DownloadStatus != null)
            {
                DownloadStatus(Equip.DevName, DataCnt);
            }
        }

        /// <summary>
        /// Reads records through the USB driver. Each attached device is opened by index, and only
        /// one whose reported address matches Equip.Address is read, in batches of up to six
        /// records, then has its data cleared. Attached devices with another address and records
        /// waiting are passed over without a status; a device with nothing stored reports 0, and
        /// open errors or no attached devices report a suffixed name with 0.
        /// </summary>
        private void DownLoad_USB(Module.ModuleInfo Equip)
        {
            int Number = 0;
            int DataCount = 0;
            int iCount = 0;

            // The return is taken as the number of attached devices; 0 or less means none.
            Number = Tools.Communication.EnumDrivers();//获取当前登陆设备个数
            if (Number > 0)
            {
                for (int i = 0; i < Number; i++)
                {
                    // 0 means the device opened.
                    if (Tools.Communication.OpenDrivers(i) == 0)
                    {
                        byte[] Dgoods = new byte[64];

                        int DevAddress = 0;
                        int sendCount = 0;
                        int rtn = 0;
                        int readCount = 0;
                        int iCount2 = 0;
                        // Returns the number of stored records and gives the device address
                        // through the out parameter.
                        DataCount = Tools.Communication.GetDataCount(out DevAddress);
                        iCount2 = DataCount;
                        if (DataCount > 0)
                        {
                            if (DevAddress == Equip.Address)
                            {
                                // Ceiling division by 6: 14 records give 3 reads of 6, 6 and 2.
                                sendCount = DataCount / 6;
                                if (DataCount % 6 != 0) sendCount++;

                                // Progress is sent before each read with the 0-based batch index.
                                for (int j = 0; j < sendCount; j++)
                                {
                                    this.BeginInvoke(new UpdateUI_Process(OnUpdateUI), Equip.DevName, (uint)j, (uint)sendCount);

                                    // iCount2 is what remains to read; it drops by 6 per batch, so
                                    // the last read asks only for the rest.
                                    if (iCount2 > 6)
                                    {
                                        readCount = 6;
                                    }
                                    else
                                    {
                                        readCount = Math.Abs(iCount2);
                                    }
                                    // Reads into the 64-byte buffer starting at its first element.
                                    // A negative return triggers one reread, and the batch is
                                    // saved only if that reread returns more than 0; otherwise the
                                    // batch is dropped.
                                    if (Tools.Communication.GetData(readCount, ref Dgoods[0]) < 0)
                                    {
                                        if (Tools.Communication.GetDataAgain(readCount, ref Dgoods[0]) > 0)//重读一次
                                        {
                                            rtn = SaveDownloadData_USB(Dgoods, Equip);
                                            if (rtn > 0)
                                            {
                                                iCount += rtn;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // After a normal read, a batch that yields no records is
                                        // reread once and decoded again.
                                        rtn = SaveDownloadData_USB(Dgoods, Equip);

                                        if (rtn <= 0)
                                        {
                                            if (Tools.Communication.GetDataAgain(readCount, ref Dgoods[0]) > 0)//重读一次
                                            {
                                                rtn = SaveDownloadData_USB(Dgoods, Equip);
                                            }
                                        }

                                        if (rtn > 0)
                                        {
                                            iCount += rtn;
                                        }
                                    }

                                    // Subtracted whether or not the batch was saved, so a failed
                                    // batch is not requested again.
                                    iCount2 = iCount2 - 6;
                                }

                                // Called after all batches of the matching device have been read,
                                // whatever their result.
                                Tools.Communication.ClearData();
                                if (DownloadStatus != null)
                                {
                                    DownloadStatus(Equip.DevName, iCount);
                                }

                            }
                        }
                        else
                        {
                            // The device reported no records, so 0 is sent with the plain device
                            // name.
                            if (DownloadStatus != null)
                            {
                                DownloadStatus(Equip.DevName, 0);
                            }
                        }
                    }
                    else
                    {
                        if (DownloadStatus != null)
                        {
                            DownloadStatus(Equip.DevName + Lauguage.Lan.GetEn(" 设备打开错误"), 0);
                        }
                    }
                }
            }
            else
            {
                if (DownloadStatus != null)
                {
                    DownloadStatus(Equip.DevName + Lauguage.Lan.GetEn(" 设备不在线"), 0);
                }
            }
        }

        /// <summary>
        /// Decodes one USB batch: byte 1 holds the record count and records of 10 bytes start at
        /// byte 2, in the same field order as SaveDownloadData. Rows in range, or all rows when
        /// filtering is off, are queued and counted. A record that fails to convert, such as one
        /// with an invalid date, is skipped.
        /// </summary>
        private int SaveDownloadData_USB(byte[] Data, Module.ModuleInfo Dev)
        {
            //数据
            UInt16 RH = 0;
            //属性
            UInt16 year = 0;
            UInt16 month = 0;
            UInt16 day = 0;
            UInt16 hour = 0;
            UInt16 min = 0;
            UInt16 sec = 0;
            UInt16 TempData = 0;
            UInt16 Count = 0;
            UInt16 offset = 0;

            float overflow;
            float htemp = 0;
            float htemp2 = 0f;

            UInt16 DataCount = 0;

            // With the 64-byte buffer, up to six records fit: 2 + 6 × 10 = 62 bytes.
            Count = Data[1];

            // A count byte above six would index past the 64-byte buffer; the per-record catch
            // then skips those records.
            for (int i = 0; i < Count; i++)
            {
                try
                {
                    // Record i starts at byte 10 × i + 2; e.g. the third record's year is at byte
                    // 22.
                    offset = Convert.ToUInt16(i * 10);
                    // The year byte is added to 2000, e.g. 24 gives 2024.
                    year = Convert.ToUInt16(Data[offset + 2] + 2000);
                    month = (Data[offset + 3]);
                    day = (Data[offset + 4]);
                    hour = (Data[offset + 5]);
                    min = (Data[offset + 6]);
                    sec = (Data[offset + 7]);
                    RH = (Data[offset + 8]);
                    RH <<= 8;
                    RH += (Data[offset + 9]);
                    // A high byte whose top four bits are all set marks a negative temperature
                    // stored as a 16-bit two's complement value: 0xFF 0x9C gives 65436, minus
                    // 65536 is -100.
                    if ((Data[offset + 10] & 0xF0) == 0xF0)
                    {
                        TempData = (ushort)((Data[offset + 10] << 8) + Data[offset + 11]);
                        overflow = TempData;
                        overflow = overflow - 65536;
                    }
                    else
                    {
                        TempData = (ushort)((Data[offset + 10] << 8) + Data[offset + 11]);
                        overflow = TempData;
                    }
                    // Temperature and humidity are stored in tenths: -100 becomes -10.0 and a
                    // humidity of 0x02 0x58 (600) becomes 60.0.
                    htemp2 = (float)(overflow/10);
                    htemp = Convert.ToSingle(RH / 10f);

                    Module.HistoryDataInfo Data2 = new Module.HistoryDataInfo();
                    Data2.DevName = Dev.DevName;
                    // Seconds are dropped; the row time always ends in :00.
                    Data2.DateTime = Convert.ToDateTime(year.ToString() + "-" + month.ToString("00") + "-" + day.ToString("00") + " " + hour.ToString("00") + ":" + min.ToString("00") + ":00");
                    // USB rows use the device's bus address, not an IP address.
                    Data2.Address = Dev.Address.ToString();
                    if (CheckTime)
                    {
                        // Inclusive range; rows outside it are neither queued nor counted.
                        if (Data2.DateTime >= dtStartTime && Data2.DateTime <= dtEndTime)
                        {
                            Data2.Time = hour.ToString("00") + ":" + min.ToString("00") + ":00";
                            Data2.DevKey = Dev.Key;
                            Data2.TempValue = (float)(htemp2);
                            Data2.HumiValue = htemp;
                            Data2.DewValue = 0;
                            Data2.DevLocation = Dev.DevLocation;
                            Data2.TempAlarmRange = Dev.TempButAlarmValue.ToString() + " ～ " + Dev.TempTopAlarmValue.ToString();
                            Data2.HumiAlarmRange = Dev.HumiButAlarmValue.ToString() + " ～ " + Dev.HumiTopAlarmValue.ToString();
                            Data2.DevType = Dev.TypeName;
                            Data2.Latitude = string.Empty;
                            Data2.Longitude = string.Empty;
                            Data2.Speed = string.Empty;
                            Data2.ParentID = Dev.ParentID;

                            // The device's TempUnit flag picks the unit label: false is ℃, true is
                            // ℉; the value itself is not converted.
                            if (!Dev.TempUnit)
                            {
                                Data2.TempUnit = "℃";
                            }
                            else
                            {
                                Data2.TempUnit = "℉";
                            }
                            // Counted before queuing, while the unfiltered branch counts after;
                            // both count each queued row once.
                            DataCount++;
                            FrmMain.SaveDataBuff.Enqueue(Data2);
                        }
                    }
                    else
                    {
                        Data2.Time = hour.ToString("00") + ":" + min.ToString("00") + ":00";
                        Data2.DevKey = Dev.Key;
                        Data2.TempValue = (float)(htemp2);
                        Data2.HumiValue = htemp;
                        Data2.DewValue = 0;
                        Data2.DevLocation = Dev.DevLocation;
                        Data2.TempAlarmRange = Dev.TempButAlarmValue.ToString() + " ～ " + Dev.TempTopAlarmValue.ToString();
                        Data2.HumiAlarmRange = Dev.HumiButAlarmValue.ToString() + " ～ " + Dev.HumiTopAlarmValue.ToString();
                        Data2.DevType = Dev.TypeName;
                        Data2.Latitude = string.Empty;
                        Data2.Longitude = string.Empty;
                        Data2.Speed = string.Empty;
                        Data2.ParentID = Dev.ParentID;
                        if (!Dev.TempUnit)
                        {
                            Data2.TempUnit = "℃";
                        }
                        else
                        {
                            Data2.TempUnit = "℉";
                        }
                        FrmMain.SaveDataBuff.Enqueue(Data2);
                        DataCount++;
                    }
                }
                catch
                {
                }

            }
            // Returns 0 when no record was queued, which makes DownLoad_USB reread the batch once.
            return DataCount;
        }


        /// <summary>
        /// Decodes one 256-byte segment reply from the serial or network path: byte 3 holds the
        /// record count, and 10-byte records start at byte 4. Each kept record becomes a history
        /// row on the shared save queue. The return is the number queued, or -1 if the outer block
        /// throws, e.g. when the buffer is shorter than four bytes.
        /// </summary>
        private int SaveDownloadData(byte[] Data, Module.ModuleInfo Dev)
        {
            //数据
            UInt16 RH = 0;
            //属性
            UInt16 year = 0;
            UInt16 month = 0;
            UInt16 day = 0;
            UInt16 hour = 0;
            UInt16 min = 0;
            UInt16 sec = 0;
            UInt16 TempData = 0;
            UInt16 Count = 0;
            UInt16 offset = 0;

            float overflow;//
            float htemp = 0;
            float htemp2 = 0f;

            int DataCount = 0;

            try
            {
                // Up to 25 records fill a segment: 4 + 25 × 10 = 254 bytes, leaving the last two
                // bytes of the frame for the CRC.
                Count = Data[3];
                for (ushort i = 0; i < Count; i++)
                {
                    try
                    {
                        // Field order in each record is year, month, day, hour, minute, second,
                        // humidity high/low, temperature high/low. The year byte is the year less
                        // 2000 (as the clock is set), so the date text is yyyy-MM-dd in any culture.
                        offset = (ushort)(10 * i);
                        year = (ushort)(2000 + Data[offset + 4]);
                        month = (Data[offset + 5]);
                        day = (Data[offset + 6]);
                        hour = (Data[offset + 7]);
                        min = (Data[offset + 8]);
                        sec = (Data[offset + 9]);
                        RH = (Data[offset + 10]);
                        RH = (ushort)(RH << 8);
                        RH += (Data[offset + 11]);
                        // Same sign test as the USB decoder: top nibble 0xF in the high byte means
                        // a negative value in two's complement.
                        if ((Data[offset + 12] & 0xF0) == 0xF0)
                        {
                            TempData = (ushort)((Data[offset + 12] << 8) + Data[offset + 13]);
                            overflow = TempData;
                            // E.g. 0xFF 0xF6 is 65526, and 65526 - 65536 = -10, which is -1.0
                            // after scaling.
                            overflow = overflow - 65536;
                        }
                        else
                        {
                            TempData = (ushort)((Data[offset + 12] << 8) + Data[offset + 13]);
                            overflow = TempData;
                        }

                        // Values are in tenths; e.g. 0x01 0x2C is 300, so 30.0.
                        htemp2 = (float)(overflow / 10);
                        // Humidity is unsigned tenths, e.g. 455 gives 45.5.
                        htemp = Convert.ToSingle(RH / 10f);
                        
                        Module.HistoryDataInfo Data2 = new Module.HistoryDataInfo();
                        // Seconds are dropped here as well; Convert.ToDateTime throws on an
                        // impossible date and that record is skipped by the inner catch.
                        Data2.DateTime = Convert.ToDateTime(year.ToString() + "-" + month.ToString("00") + "-" + day.ToString("00") + " " + hour.ToString("00") + ":" + min.ToString("00") + ":00");
                        // Network devices are keyed by IP address, serial ones by their bus
                        // address.
                        if (Dev.DevType == Module.DeviceModel.DeviceType.LAN || Dev.DevType == Module.DeviceModel.DeviceType.LAN_WIFI)
                        {
                            Data2.Address = Dev.IPAddress;
                        }
                        else
                        {
                            Data2.Address = Dev.Address.ToString();
                        }
                        // With filtering on, only rows inside the inclusive range are queued and
                        // counted.
                        if (CheckTime)//有时间限制
                        {
                            if (Data2.DateTime >= dtStartTime && Data2.DateTime <= dtEndTime)
                            {
                                Data2.DevName = Dev.DevName;
                                Data2.Time = hour.ToString("00") + ":" + min.ToString("00") + ":00";
                                Data2.DevKey = Dev.Key;
                                Data2.TempValue = htemp2;
                                Data2.HumiValue = htemp;
                                Data2.DewValue = 0;
                                Data2.DevLocation = Dev.DevLocation;
                                Data2.TempAlarmRange = Dev.TempButAlarmValue.ToString() + " ～ " + Dev.TempTopAlarmValue.ToString();
                                Data2.HumiAlarmRange = Dev.HumiButAlarmValue.ToString() + " ～ " + Dev.HumiTopAlarmValue.ToString();
                                Data2.DevType = Dev.TypeName;
                                Data2.Latitude = string.Empty;
                                Data2.Longitude = string.Empty;
                                Data2.Speed = string.Empty;
                                Data2.ParentID = Dev.ParentID;
                                if (!Dev.TempUnit)
                                {
                                    Data2.TempUnit = "℃";
                                }
                                else
                                {
                                    Data2.TempUnit = "℉";
                                }
                                // Queued for the save thread owned by FrmMain; nothing is written
                                // to the database here.
                                FrmMain.SaveDataBuff.Enqueue(Data2);

                                DataCount++;
                            }
                        }
                        else
                        {
                            Data2.DevName = Dev.DevName;
                            Data2.Time = hour.ToString("00") + ":" + min.ToString("00") + ":00";
                            Data2.DevKey = Dev.Key;
                            Data2.TempValue = htemp2;
                            Data2.HumiValue = htemp;
                            Data2.DewValue = 0;
                            Data2.DevLocation = Dev.DevLocation;
                            Data2.TempAlarmRange = Dev.TempButAlarmValue.ToString() + " ～ " + Dev.TempTopAlarmValue.ToString();
                            Data2.HumiAlarmRange = Dev.HumiButAlarmValue.ToString() + " ～ " + Dev.HumiTopAlarmValue.ToString();
                            Data2.DevType = Dev.TypeName;
                            Data2.Latitude = string.Empty;
                            Data2.Longitude = string.Empty;
                            Data2.Speed = string.Empty;
                            Data2.ParentID = Dev.ParentID;
                            if (!Dev.TempUnit)
                            {
                                Data2.TempUnit = "℃";
                            }
                            else
                            {
                                Data2.TempUnit = "℉";
                            }
                            // Unfiltered branch: every decoded record is queued.
                            FrmMain.SaveDataBuff.Enqueue(Data2);

                            DataCount++;
                        }
                    }
                    catch
                    {
                    }

                }
                // Callers use a positive return as success; the network path retries a segment
                // that returns 0.
                return DataCount;
            }
            catch
            {
                // Only an error outside the per-record try lands here.
                return -1;
            }

        }

        #endregion


        #region 发下型号下载

        /// <summary>
        /// Parses a text dump held in a MemoryStream: lines split on CRLF, each holding
        /// space-separated fields of flags or type, date, time, temperature, humidity, transport
        /// number and address. Each line with a type other than 250 is matched to a configured
        /// MH6401 device and queued as a history row, plus an alarm row when the flags are
        /// non-zero; type 250 queues a power alarm instead. Lines with fewer than seven fields, or
        /// that fail to convert, are skipped. DownloadStatus is then raised once with an empty name
        /// and 0.
        /// </summary>
        private void MH6401_DataDeal(object obj)
        {
            float htemp = 0;
            float htemp2 = 0f;

            long iCount = 0;
            long DataCount = 0;
            long iAlarm = 0;

            byte T_Num = 0;
            byte Address = 0; //设备地址
            string[] rd = new string[2];
            char[] s_ch1 = new char[] { '|' };
            char[] s_ch2 = new char[] { ' ' };
            byte DType = 0;

            rd = obj.ToString().Split(s_ch1);

            //处理下载数据
            DateTime dt;
            Module.ModuleInfo Dev = new Module.ModuleInfo();

            // GetBuffer returns the whole underlying array, which may be longer than the data
            // written; trailing zero bytes end up in the last line, and RemoveEmptyEntries drops
            // blank lines.
            string[] s = System.Text.Encoding.Default.GetString(((MemoryStream)obj).GetBuffer()).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            iCount = s.Length;
            for (int i = 0; i < s.Length; i++)
            {
                // Fields are split on single spaces, so two spaces in a row add an empty field and
                // shift the later ones.
                string[] Data = s[i].Split(s_ch2);
                int c = Data.Length;
                try
                {
                    // Field 6 is the address, so at least seven fields are needed; shorter lines
                    // are ignored.
                    if (c >= 7)
                    {
                        DType = Convert.ToByte(Data[0]);
                        Address = Convert.ToByte(Data[6]);
                        // Date and time come in two fields and are joined with a space before
                        // parsing with the current culture.
                        dt = Convert.ToDateTime(Data[1] + " " + Data[2]);
                        htemp2 = Convert.ToSingle(Data[3]);
                        htemp = Convert.ToSingle(Data[4]);
                        T_Num = Convert.ToByte(Data[5]);
                        // A transport number of 0 is taken as 1; T_Num is a byte, so this test is
                        // true only for 0.
                        if (T_Num <= 0)
                            T_Num = 1;

                        // Type 250 takes the else branch and is stored only as a power alarm, with
                        // no history row.
                        if (DType != 250)
                        {
                            Dev = new Module.ModuleInfo();
                            // Looks for the MH6401 device whose transport number text and address
                            // both match. If none matches, Dev stays a new ModuleInfo and the row
                            // is queued with its default values.
                            for (ushort j = 0; j < Program.Param.Controls.Count; j++)
                            {
                                if (Program.Param.Controls.Values[j].TransportNumber == T_Num.ToString() && Program.Param.Controls.Values[j].DevType == Module.DeviceModel.DeviceType.MH6401 && Program.Param.Controls.Values[j].Address == Address)
                                {
                                    Dev = Program.Param.Controls.Values[j];
                                    break;
                                }
                            }
                            //处理历史数据
                            try
                            {
                                Module.AlarmDataInfo AlarmInfo = new Module.AlarmDataInfo();

                                Module.HistoryDataInfo HistoryInfo = new Module.HistoryDataInfo();

                                HistoryInfo.DevName = Dev.DevName;
                                // The text round trip keeps year, month, day, hour and minute and
                                // sets seconds to 00.
                                HistoryInfo.DateTime = Convert.ToDateTime(string.Format("{0}-{1:d2}-{2:d2} {3:d2}:{4:d2}:00", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute));//时:分
                                HistoryInfo.Time = string.Format("{0:d2}:{1:d2}:00", dt.Hour, dt.Minute);
                                HistoryInfo.DevKey = Dev.Key;
                                HistoryInfo.TempValue = htemp2;
                                HistoryInfo.HumiValue = htemp;
                                // The low four bits of the type, which hold the four alarm flags,
                                // are stored in the dew field, e.g. type 5 stores 5.
                                HistoryInfo.DewValue = DType & 0x0F;
                                HistoryInfo.DevLocation = Dev.DevLocation;
                                HistoryInfo.TempAlarmRange = Dev.TempButAlarmValue.ToString() + " ～ " + Dev.TempTopAlarmValue.ToString();
                                HistoryInfo.HumiAlarmRange = Dev.HumiButAlarmValue.ToString() + " ～ " + Dev.HumiTopAlarmValue.ToString();
                                HistoryInfo.DevType = Module.DeviceModel.DeviceType.MH6401.ToString();

                                // Missing or empty position and speed are replaced with "0" on Dev
                                // before copying, so the row never gets null text for them.
                                if ((Dev.Longitude == null) || (Dev.Latitude == null))
                                {
                                    Dev.Longitude = "0";
                                    Dev.Latitude = "0";
                                }

                                if ((Dev.Longitude.Length <= 0) || (Dev.Latitude.Length <= 0))
                                {
                                    Dev.Longitude = "0";
                                    Dev.Latitude = "0";
                                }

                                if (Dev.Speed == null)
                                {
                                    Dev.Speed = "0";
                                }

                                if (Dev.Speed.Length <= 0)
                                {
                                    Dev.Speed = "0";
                                }

                                HistoryInfo.Speed = Dev.Speed;
                                HistoryInfo.Longitude = Dev.Longitude;
                                HistoryInfo.Latitude = Dev.Latitude;
                                HistoryInfo.ParentID = Dev.ParentID;
                                // Unit label only; the value is stored as read.
                                if (Dev.TempUnit == false)
                                {
                                    HistoryInfo.TempUnit = "℃";
                                }
                                else
                                {
                                    HistoryInfo.TempUnit = "℉";
                                }
                                HistoryInfo.Address = Dev.Address.ToString();

                                // Every matched line with a type other than 250 is queued as
                                // history before alarms are looked at.
                                FrmMain.SaveDataBuff.Enqueue(HistoryInfo);
                                DataCount++;

                                // Any non-zero type makes an alarm row. The flag tests run in a
                                // fixed order, temperature high, temperature low, humidity high,
                                // humidity low, and only the first set bit fills the type and
                                // value, e.g. type 5 records a temperature high alarm only.
                                if (DType != 0)
                                {
                                    //处理报警信息
                                    AlarmInfo = new Module.AlarmDataInfo();
                                    AlarmInfo.DevName = Dev.DevName;
                                    AlarmInfo.DateTime = dt;
                                    AlarmInfo.DevType = Module.DeviceModel.DeviceType.MH6401.ToString();
                                    AlarmInfo.DevLocation = Dev.DevLocation;
                                    AlarmInfo.DevKey = Dev.Key;

                                    if ((DType & TEMP_TOP) == 0x01)
                                    {
                                        AlarmInfo.AlarmRange = Dev.TempButAlarmValue.ToString() + " ～ " + Dev.TempTopAlarmValue.ToString();
                                        AlarmInfo.AlarmType = Lauguage.Lan.GetEn("温度上限");
                                        AlarmInfo.DataValue = htemp2;
                                    }
                                    else if ((DType & TEMP_BUT) == 0x02)
                                    {
                                        AlarmInfo.AlarmRange = Dev.TempButAlarmValue.ToString() + " ～ " + Dev.TempTopAlarmValue.ToString();
                                        AlarmInfo.AlarmType = Lauguage.Lan.GetEn("温度下限");
                                        AlarmInfo.DataValue = htemp2;
                                    }
                                    else if ((DType & HUMI_TOP) == 0x04)
                                    {
                                        AlarmInfo.AlarmRange = Dev.HumiButAlarmValue.ToString() + " ～ " + Dev.HumiTopAlarmValue.ToString();
                                        AlarmInfo.AlarmType = Lauguage.Lan.GetEn("湿度上限");
                                        AlarmInfo.DataValue = htemp;
                                    }
                                    else if ((DType & HUMI_BUT) == 0x08)
                                    {
                                        AlarmInfo.AlarmRange = Dev.HumiButAlarmValue.ToString() + " ～ " + Dev.HumiTopAlarmValue.ToString();
                                        AlarmInfo.AlarmType = Lauguage.Lan.GetEn("湿度下限");
                                        AlarmInfo.DataValue = htemp;
                                    }
                                    // Alarm rows carry the transport number in ParentID, not the
                                    // device's parent.
                                    AlarmInfo.ParentID = T_Num.ToString();
                                    AlarmInfo.DevAddress = Dev.Address.ToString();

                                    // Alarms go to FrmMain's separate alarm queue.
                                    FrmMain.SaveAlarmBuff.Enqueue(AlarmInfo);
                                    iAlarm++;
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else
                        {
                            //断电报警
                            Module.AlarmDataInfo PowerAlarm = new Module.AlarmDataInfo();
                            // The power alarm has no device, so name and location are fixed
                            // translated texts and the key, type and address are empty.
                            try
                            {
                                PowerAlarm.AlarmType = Lauguage.Lan.GetEn("断电报警");
                                PowerAlarm.DateTime = dt;
                                PowerAlarm.DevLocation = Lauguage.Lan.GetEn("本地断电报警");
                                PowerAlarm.DevName = Lauguage.Lan.GetEn("供电异常");
                                PowerAlarm.DevKey = string.Empty;
                                PowerAlarm.DataValue = 0f;
                                PowerAlarm.AlarmRange = string.Empty;
                                PowerAlarm.DevType = string.Empty;
                                PowerAlarm.Channel = 0;
                                // The transport number is the only link to the source for this
                                // alarm.
                                PowerAlarm.ParentID = T_Num.ToString();
                                PowerAlarm.DevAddress = string.Empty;

                                FrmMain.SaveAlarmBuff.Enqueue(PowerAlarm);
                                iAlarm++;
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            // Raised once per call with no name and a count of 0, not with the counts gathered
            // above.
            if (DownloadStatus != null)
            {
                DownloadStatus(string.Empty, 0);
            }
        }

        #endregion

        /// <summary>
        /// Cancels at once when no devices or hosts are configured, or when the database test
        /// fails; otherwise it starts the countdown and creates the worker thread unstarted.
        /// </summary>
        private void FrmAutoDownload_Load(object sender, EventArgs e)
        {
            // Either collection being non-empty continues.
            if ((Program.Param.Controls.Count > 0) || (Program.Param.MasterHost.Count > 0))
            {
                // The database is tested before anything downloads, so records are not fetched
                // when they could not be saved.
                if (false == CheckDatabase())
                {
                    MessageBox.Show(Lauguage.Lan.GetEn("数据库有错误，自动下载已取消！"), Lauguage.Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Setting DialogResult during Load closes the form when it is shown modally.
                    this.DialogResult = DialogResult.Cancel;
                }
                else
                {
                    // One tick per second; with StartCnt at 10 the download starts after ten ticks
                    // unless the user clicks or toggles the filter first.
                    tmrButSet.Interval = 1000;
                    tmrButSet.Tick += new EventHandler(tmrButSet_Tick);
                    tmrButSet.Start();

                    // Created only on this path, so the button handler's thread state check
                    // depends on a successful database test.
                    DownLoadThrad = new Thread(Download_Process);
                }

            }
            else
                this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// While a download runs, closing must be confirmed; a yes stops the host, the timer and
        /// the worker, and a no cancels the close. Closes after a normal finish or after the cancel
        /// button find bDownloading false and just stop the timer.
        /// </summary>
        private void FrmAutoDownload_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Read on the UI thread while the worker writes it; it is false again after the worker
            // loop ends.
            if (bDownloading)
            {
                if (MessageBox.Show(Lauguage.Lan.GetEn("是否要停止下载？"), Lauguage.Lan.GetEn("停止"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (objHost != null)
                    {
                        objHost.Stop();
                    }
                    tmrButSet.Stop();
                    DownLoadThrad.Abort();
                }
                else
                {
                    // Keeps the form open and the download running.
                    e.Cancel = true;
                }
            }
            else
            {
                // The countdown is stopped so its tick cannot call PerformClick on a closing form.
                tmrButSet.Stop();
            }

        }
    }
}
