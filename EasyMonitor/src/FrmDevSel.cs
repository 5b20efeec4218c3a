/*
 * Lists data records, either device entries handed in by the caller or record files the user
 * picks, and imports the checked files on thread-pool threads. Each checked file row is queued as
 * the text "path|rowIndex"; the worker reads the file line by line, puts history lines into the
 * shared FrmMain.SaveDataBuff queue and writes alarm lines at once through BLLAlarmData. Workers
 * report progress back to their own row through BeginInvoke and OnShowProcessInfo, because list
 * view rows may only be touched on the UI thread. Closing the form sets bExit, which each worker
 * checks once per line. StartSaveEvent fires when a worker has gone through every line of its
 * file.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using Module;
using System.Threading;
using Lauguage;

namespace EasyMonitor
{
    public partial class FrmDevSel : Form  
    {
        /// <summary>
        /// Raised from DataProcessing1 on its thread-pool thread, so handlers run off the UI
        /// thread. It fires once for each file whose lines were all processed, and does not fire
        /// when a worker aborts or stops because the form is closing.
        /// </summary>
        public event delStartSaveEvent StartSaveEvent;
        public FrmDevSel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Appends one row per driver without clearing the rows already there, so calling it twice
        /// lists each driver twice. The row text is the address, the one subitem is the status, and
        /// the checkbox mirrors Selected.
        /// </summary>
        public DialogResult ShowDialog(IList<DriverInfo> Drv)
        {
            for (int i = 0; i < Drv.Count; i++)
            {
                ListViewItem d1 = new ListViewItem();
                d1.Text = Drv[i].Address.ToString();
                d1.SubItems.Add(Drv[i].Status);
                d1.Checked = Drv[i].Selected;
                listView1.Items.Add(d1);
            }
            // Calls the parameterless Form.ShowDialog rather than this overload, so there is no
            // recursion; the form is shown modally after the rows are filled.
            return this.ShowDialog();
        }

        /// <summary>
        /// Builds a new list from the rows as they are now, so the user's checkbox changes are
        /// picked up. Every row's text must parse as a byte (0 to 255). That holds for rows made by
        /// ShowDialog(Drv), but a file row has a path as its text, and Convert.ToByte throws on it.
        /// </summary>
        public IList<DriverInfo> Device
        {
            get
            {
                IList<DriverInfo> Drv = new List<DriverInfo>();
                for (int i = 0; i < listView1.Items.Count; i++)
                {
                    DriverInfo d1 = new DriverInfo();
                    d1.Address = Convert.ToByte(listView1.Items[i].Text);
                    d1.Selected = listView1.Items[i].Checked;
                    // For driver rows SubItems[1] is the status; on a file row the same slot holds
                    // the file size.
                    d1.Status = listView1.Items[i].SubItems[1].Text;
                    Drv.Add(d1);
                }
                return Drv;
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, and ShowDialog then returns OK.
            this.DialogResult = DialogResult.OK;
        }

        private void btn_selAll_Click(object sender, EventArgs e)
        {
            // Checks every row.
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                listView1.Items[i].Checked = true;
            }
        }

        private void btn_selF_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                // Inverts each row's checkbox, so checked rows become unchecked and the reverse.
                listView1.Items[i].Checked = !listView1.Items[i].Checked;
            }
        }
        private void btn_selB_Click(object sender, EventArgs e)
        {
            // Unchecks every row.
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                listView1.Items[i].Checked = false;
            }
        }

        /// <summary>
        /// Lets the user pick one or more record files and adds one row per file. The columns are
        /// the path, the size in bytes, the line count, a placeholder "0", and a status text.
        /// OnShowProcessInfo later overwrites the last two.
        /// </summary>
        private void tool_AddFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {
                fileDialog.Multiselect = true;
                fileDialog.Filter = Lan.GetEn("记录文件|*.lg");
                // The picker opens in the Temp folder next to the executable.
                fileDialog.InitialDirectory = Application.StartupPath + "\\Temp";
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    string[] files = fileDialog.FileNames;
                    for (int i = 0; i < files.Length; i++)
                    {
                        ListViewItem l1 = new ListViewItem();
                        l1.Text = files[i];
                        // The path is kept in Tag as well as in Text, and tool_Run_Click reads it
                        // from Tag to build the worker argument.
                        l1.Tag = files[i];
                        l1.SubItems.Add(getFileSize(files[i]).ToString());
                        // This reads the whole file to count its lines. If the file cannot be
                        // read, the exception is not caught here and leaves the click handler; the
                        // rows added before it stay in the list.
                        l1.SubItems.Add(getRecordCount(files[i]).ToString());
                        // Subitems 3 and 4 exist so that OnShowProcessInfo can write the counts
                        // and the status into them; rows without them cannot take progress
                        // updates.
                        l1.SubItems.Add("0");
                        l1.SubItems.Add(Lan.GetEn("未处理"));
                        // Index 0 is the only image in imageList1 (keyed "file.png").
                        l1.ImageIndex = 0;
                        listView1.Items.Add(l1);
                    }
                }
            }
        }
        /// <summary>
        /// Returns the size in bytes. FileInfo.Length throws if the file does not exist.
        /// </summary>
        public long getFileSize(string file)
        {
            FileInfo finfo = new FileInfo(file);
            return finfo.Length;
        }

        /// <summary>
        /// Counts lines by reading the whole file into memory. A trailing line break adds no extra
        /// empty line, so "a\r\nb\r\n" counts 2.
        /// </summary>
        public int getRecordCount(string file)
        {
            string[] s1 = File.ReadAllLines(file, System.Text.Encoding.UTF8);

            return s1.Length;
        }

        /// <summary>
        /// Estimates the record count as whole 28-byte units through integer division, which drops
        /// the remainder: 2800 bytes give 100, and so do 2810 bytes.
        /// </summary>
        public long getAlarmRecordCount(string file)
        {
            long count = getFileSize(file);
            long AlarmCount = 0;
            AlarmCount = count / 28;
            return AlarmCount;
        }

        private void tool_Remove_Click(object sender, EventArgs e)
        {
            // Does nothing when no row is checked. Answering No in the confirmation keeps every
            // row.
            if (listView1.CheckedItems.Count > 0)
            {
                if (MessageBox.Show(Lan.GetEn("确定要移去所选的记录文件吗？"), Lan.GetEn("警告"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    return;
                // Each Remove also drops the item from CheckedItems, which shifts the indices
                // after it, so the loop goes from the end. With 3 checked rows it removes [2],
                // then [1], then [0]; a loop going forward would skip items or run past the end.
                for (int i = listView1.CheckedItems.Count; i > 0; i--)
                {
                    listView1.CheckedItems[i - 1].Remove();
                }
            }
        }

        private void tool_Run_Click(object sender, EventArgs e)
        {
            // Queues one worker per checked row, and the workers run at the same time. Pressing
            // Run again queues the same files again.
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                if (listView1.Items[i].Checked)
                {
                    // The row index goes along with the path, because the worker reports progress
                    // to that row position. Rows therefore have to stay in place while workers
                    // run. Tag is only set on rows added by tool_AddFile.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(DataProcessing1), listView1.Items[i].Tag.ToString() + "|" + i.ToString());
                }
            }

        }

        /// <summary>
        /// Decodes a binary record file in which CR LF ends each record. Lines of exactly 26 bytes
        /// are decoded into a device address, a timestamp, temperature, humidity, a channel and an
        /// alarm type. Power-failure records are stored as they are. Other alarms are matched to a
        /// configured module and stored through one shared BLLAlarmData.
        /// </summary>
        private void AlarmDataProcessing(object obj)
        {
            float TempValue = 0;
            float HumiValue = 0;
            UInt16 TemptempValue = 0;
            UInt16 HumitempValue = 0;
            long lineCount = 0;
            long lineCount1 = 0;

            string[] file = new string[2];
            char[] sp = { '|' };
            // Only the first 100 bytes of each line are kept in this buffer (see the else branch
            // below).
            byte[] lineData = new byte[1000];
            int dataLen = 0;
            // file[0] is the path and file[1] the list row index. A Windows path cannot contain
            // '|', so the split gives exactly these two parts.
            file = obj.ToString().Split(sp);
            DateTime DateTime;
            ModuleInfo dinfo = new ModuleInfo();
            DataCentre.BLLAlarmData all = new DataCentre.BLLAlarmData(Program.Param.DataBaseType, Program.Param.ConnectionString);
            lineCount = getRecordCount(file[0]);
            // The whole file is loaded and scanned byte by byte.
            byte[] recordData = File.ReadAllBytes(file[0]);
            byte alarmAddress = 0;
            byte lastCh = 0;
            byte alarmType = 0;

            for (int i = 0; i < recordData.Length; i++)
            {
                // A CR followed by LF closes the line that has been collected so far in lineData.
                if (recordData[i] == '\r' && recordData[i + 1] == '\n')
                {
                    // Layout from offset 0: address, year minus 2000, month, day, hour, minute,
                    // second, temperature high and low byte, humidity high and low byte, channel,
                    // alarm type. These are 13 bytes, read from a line of 26.
                    if (dataLen == 26)
                    {
                        try
                        {
                            alarmAddress = lineData[0];
                            // Builds text such as "<year>/<month>/<day> h:m:s" and parses it with
                            // the current culture. An impossible value, for example month 13,
                            // throws here and sends the line to the second attempt in the catch
                            // block.
                            DateTime = Convert.ToDateTime(lineData[1] + 2000 + "/" + lineData[2] + "/" + lineData[3] + " " + lineData[4] + ":" + lineData[5] + ":" + lineData[6]);
                            // A high nibble of F in the top byte marks a negative temperature
                            // stored in two's complement.
                            if ((lineData[7] & 0xF0) == 0xF0)
                            {
                                TemptempValue = lineData[7];
                                TemptempValue <<= 8;
                                TemptempValue |= lineData[8];
                                // Example: bytes 0xFF, 0x9C give 0xFF9C; ~0xFF9C + 1 = 0x0064 =
                                // 100, then 100 / 10 = 10.0, and negated it is -10.0.
                                TemptempValue = (UInt16)(~TemptempValue + 1);
                                TempValue = (float)Convert.ToSingle(TemptempValue) / 10;
                                TempValue *= -1;
                            }
                            else
                            {
                                TemptempValue = lineData[7];
                                TemptempValue <<= 8;
                                TemptempValue |= lineData[8];
                                // Positive case: bytes 0x01, 0x04 give 0x0104 = 260, which is
                                // 26.0.
                                TempValue = (float)Convert.ToSingle(TemptempValue) / 10;
                            }

                            HumitempValue = lineData[9];
                            HumitempValue <<= 8;
                            HumitempValue += lineData[10];
                            // The top bit is cleared before scaling: 0x82, 0x3A give 0x823A &
                            // 0x7FFF = 0x023A = 570, which is 57.0.
                            HumitempValue = Convert.ToUInt16(HumitempValue & 0x7FFF);
                            HumiValue = (float)Convert.ToSingle(HumitempValue) / 10;
                            lastCh = lineData[11];
                            alarmType = lineData[12];
                            dataLen = 0;
                            // Skips the '\n' so the next pass starts at the first byte of the next
                            // record.
                            i++;
                            Console.WriteLine(Lan.GetEn("设备地址：{0}  温度：{1}  湿度：{2}  时间：{3}  父设备:{4}"), alarmAddress, TempValue, HumiValue, DateTime.ToString(), lastCh);
                        }
                        catch
                        {

                            // The second attempt reads the same fields in the same order, shifted
                            // by 12 bytes: address at 12, time at 13 to 18, values at 19 to 22,
                            // channel at 23, type at 24.
                            try
                            {
                                alarmAddress = lineData[12];
                                DateTime = Convert.ToDateTime(lineData[13] + 2000 + "/" + lineData[14] + "/" + lineData[15] + " " + lineData[16] + ":" + lineData[17] + ":" + lineData[18]);
                                if ((lineData[19] & 0xF0) == 0xF0)
                                {
                                    TemptempValue = lineData[19];
                                    TemptempValue <<= 8;
                                    TemptempValue |= lineData[20];
                                    TemptempValue = (UInt16)(~TemptempValue + 1);
                                    TempValue = (float)Convert.ToSingle(TemptempValue) / 10;
                                    TempValue *= -1;
                                }
                                else
                                {
                                    TemptempValue = lineData[19];
                                    TemptempValue <<= 8;
                                    TemptempValue |= lineData[20];
                                    TempValue = (float)Convert.ToSingle(TemptempValue) / 10;
                                }

                                HumitempValue = lineData[21];
                                HumitempValue <<= 8;
                                HumitempValue += lineData[22];
                                HumitempValue = Convert.ToUInt16(HumitempValue & 0x7FFF);
                                HumiValue = (float)Convert.ToSingle(HumitempValue) / 10;
                                lastCh = lineData[23];
                                alarmType = lineData[24];
                                dataLen = 0;
                                i++;
                                Console.WriteLine(Lan.GetEn("设备地址：{0}  温度：{1}  湿度：{2}  时间：{3}  父设备:{4}"), alarmAddress, TempValue, HumiValue, DateTime.ToString(), lastCh);
                            }
                            catch
                            {
                                // When both layouts fail, the line is dropped, the LF is skipped
                                // and nothing is saved or reported.
                                i++;
                                dataLen = 0;
                                continue;
                            }

                        }
                        // A power-failure record is saved with fixed texts and empty device
                        // fields, through its own BLLAlarmData instance, and it is not matched to
                        // any module.
                        if (alarmType == 0xFA)     //断电报警等
                        {
                            DataCentre.BLLAlarmData ABll = new DataCentre.BLLAlarmData(Program.Param.DataBaseType, Program.Param.ConnectionString);
                            AlarmDataInfo SaveRecord = new AlarmDataInfo();
                            DateTime pDateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                                DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                            try
                            {
                                SaveRecord.AlarmType = Lan.GetEn("断电报警");
                                SaveRecord.DateTime = DateTime;
                                SaveRecord.DevLocation = Lan.GetEn("本地断电报警");
                                SaveRecord.DevName = Lan.GetEn("供电异常");
                                SaveRecord.DevKey = string.Empty;
                                SaveRecord.DataValue = 0;
                                SaveRecord.AlarmRange = string.Empty;
                                SaveRecord.DevType = string.Empty;
                                SaveRecord.Channel = 0;
                                SaveRecord.ParentID = string.Empty;
                                SaveRecord.DevAddress = string.Empty;
                                ABll.Add(SaveRecord);
                                // Power-failure saves are counted, but no progress update is
                                // posted for them.
                                lineCount1++;
                            }
                            catch (Exception)
                            {
                            }

                        }
                        else
                        {
                            // Linear search; the first module that matches wins.
                            for (int j = 0; j < Program.Param.Controls.Count; j++)
                            {
                                // A module matches when its transport number equals the channel as
                                // text, it is a 无线节点 device, and its address equals the
                                // record's address.
                                if (Program.Param.Controls.Values[j].TransportNumber == lastCh.ToString()
                                    && Program.Param.Controls.Values[j].DevType == DeviceModel.DeviceType.无线节点
                                    && Program.Param.Controls.Values[j].Address == alarmAddress)
                                {
                                    dinfo = Program.Param.Controls.Values[j];
                                    break;
                                }
                            }
                            try
                            {
                                AlarmDataInfo Aifno = new AlarmDataInfo();
                                Aifno.DevName = dinfo.DevName;
                                Aifno.DateTime = DateTime;
                                Aifno.DevType = dinfo.TypeName;
                                Aifno.DevLocation = dinfo.DevLocation;
                                Aifno.DevKey = dinfo.Key;

                                // Only the first set bit, in the order 0x02, 0x04, 0x08, 0x10,
                                // decides the alarm. For example, 0x0A (0x02 | 0x08) is stored as
                                // a temperature upper alarm only. If none of these bits is set,
                                // AlarmType and DataValue are not assigned and the record is still
                                // added.
                                if ((alarmType & 0x02) == 0x02)	//温度上限报警
                                {
                                    Aifno.AlarmRange = dinfo.TempButAlarmValue.ToString() + " ～ " + dinfo.TempTopAlarmValue.ToString();
                                    Aifno.AlarmType = Lan.GetEn("温度上限");
                                    Aifno.DataValue = TempValue;
                                }
                                else if ((alarmType & 0x04) == 0x04)	//温度下限报警
                                {
                                    Aifno.AlarmRange = dinfo.TempButAlarmValue.ToString() + " ～ " + dinfo.TempTopAlarmValue.ToString();
                                    Aifno.AlarmType = Lan.GetEn("温度下限");
                                    Aifno.DataValue = TempValue;
                                }
                                else if ((alarmType & 0x08) == 0x08)	//湿度上限报警
                                {
                                    Aifno.AlarmRange = dinfo.HumiButAlarmValue.ToString() + " ～ " + dinfo.HumiTopAlarmValue.ToString();
                                    Aifno.AlarmType = Lan.GetEn("湿度上限");
                                    Aifno.DataValue = HumiValue;
                                }
                                else if ((alarmType & 0x10) == 0x10)	//湿度下限报警
                                {
                                    Aifno.AlarmRange = dinfo.HumiButAlarmValue.ToString() + " ～ " + dinfo.HumiTopAlarmValue.ToString();
                                    Aifno.AlarmType = Lan.GetEn("湿度下限");
                                    Aifno.DataValue = HumiValue;
                                }
                                // ParentID takes the channel byte as text.
                                Aifno.ParentID = lastCh.ToString();
                                Aifno.DevAddress = dinfo.Address.ToString();
                                all.Add(Aifno);
                                lineCount1++;
                                // Runs on a pool thread, so the row is updated by posting to the
                                // UI thread. The history count is passed as 0 and the alarm count
                                // as the running total.
                                this.BeginInvoke(new ShowProcessInfo(OnShowProcessInfo), Convert.ToInt32(file[1]), 0, (int)lineCount1, Lan.GetEn("正在处理"));
                            }
                            catch
                            {
                                // The row is still refreshed after a failed save, and lineCount1
                                // stays unchanged.
                                this.BeginInvoke(new ShowProcessInfo(OnShowProcessInfo), Convert.ToInt32(file[1]), 0, (int)lineCount1, Lan.GetEn("正在处理"));
                                continue;
                            }
                        }
                    }
                }
                else
                {
                    // Bytes past the first 100 of a line are dropped. Such a line can no longer
                    // have length 26, so it is never decoded.
                    if (dataLen < 100)
                    {
                        lineData[dataLen++] = recordData[i];
                    }
                }
            }
            // The final status is posted after the whole buffer has been scanned.
            this.BeginInvoke(new ShowProcessInfo(OnShowProcessInfo), Convert.ToInt32(file[1]), 0, (int)lineCount1, Lan.GetEn("处理完成"));
        }
        /// <summary>
        /// 数据处理
        /// </summary>
        /// <param name="obj"></param>
        private void DataProcessing1(object obj)
        {
            // Imports a text record file with one record per line and seven space-separated
            // fields. Type 0 lines become history rows queued in FrmMain.SaveDataBuff; any other
            // type is saved right away as an alarm. Once bErrAll is set, no more error dialogs
            // appear and failing lines are skipped without notice.
            bool bErrAll = false;
            bool bErrData = false;
            float TempValue = 0;
            float HumiValue = 0;
            UInt16 TemptempValue = 0;
            UInt16 HumitempValue = 0;
            long lineCount = 0;
            // lineCount1 counts history rows queued and lineCount2 counts alarm rows saved; both
            // are shown in the row's column 3.
            long lineCount1 = 0;
            long lineCount2 = 0;
            byte bchanle = 0;
            byte bdevAddress = 0;

            string[] file = new string[2];
            string[] strLineData;
            char[] sp = { '|' };
            char[] sp1 = { ' ' };
            byte alarmType = 0;
            file = obj.ToString().Split(sp);

            DateTime DateTime;
            ModuleInfo dinfo = new ModuleInfo();
            DataCentre.BLLHistoryData Bll = new DataCentre.BLLHistoryData(Program.Param.DataBaseType, Program.Param.ConnectionString);

            // The whole file is read into memory before the loop starts.
            strLineData = System.IO.File.ReadAllLines(file[0], System.Text.Encoding.UTF8);
            lineCount = strLineData.Length;
            // Sets the row to 0/0 and "processing" before any line is handled.
            this.BeginInvoke(new ShowProcessInfo(OnShowProcessInfo), Convert.ToInt32(file[1]), (int)lineCount1, (int)lineCount2, Lan.GetEn("正在处理"));
            for (int j = 0; j < strLineData.Length; j++)
            {
                // The split is on single spaces, so two spaces in a row produce an empty field.
                // That shifts the positions, and the conversions below then usually throw.
                string[] LDATA = strLineData[j].Split(sp1);
                int count = LDATA.Length;

                // Set by FrmDevSel_FormClosing. The worker stops at the next line without a final
                // status and without raising StartSaveEvent.
                if (bExit)
                {
                    strLineData = null;
                    return;
                }
                try
                {
                    // Lines with fewer than 7 fields, blank lines among them, are skipped without
                    // any error.
                    if (count >= 7)
                    {
                        // Fields: 0 type, 1 date, 2 time, 3 temperature, 4 humidity, 5 channel, 6
                        // address. A non-number or a value above 255 in the byte fields throws
                        // into the outer catch.
                        alarmType = Convert.ToByte(LDATA[0]);
                        bdevAddress = Convert.ToByte(LDATA[6]);
                        // The date and time fields are joined with a space and parsed with the
                        // current culture.
                        DateTime = Convert.ToDateTime(LDATA[1] + " " + LDATA[2]);
                        TempValue = Convert.ToSingle(LDATA[3]);
                        HumiValue = Convert.ToSingle(LDATA[4]);
                        bchanle = Convert.ToByte(LDATA[5]);
                        // A byte is never negative, so this only maps channel 0 to 1. A line whose
                        // channel field is "0" therefore matches modules whose TransportNumber is
                        // "1".
                        if (bchanle <= 0)
                            bchanle = 1;
                        if (alarmType == 0)
                        {
                            // dinfo is reset for each line, so a line with no matching module gets
                            // the fields of an empty ModuleInfo rather than those of the previous
                            // line's module.
                            dinfo = new ModuleInfo();
                            for (int i = 0; i < Program.Param.Controls.Count; i++)
                            {
                                if (Program.Param.Controls.Values[i].TransportNumber == bchanle.ToString()
                                    && Program.Param.Controls.Values[i].DevType == DeviceModel.DeviceType.无线节点
                                    && Program.Param.Controls.Values[i].Address == bdevAddress)
                                {
                                    dinfo = Program.Param.Controls.Values[i];
                                    break;
                                }
                            }
                            try
                            {
                                HistoryDataInfo Hinfo = new HistoryDataInfo();
                                Hinfo.DevName = dinfo.DevName;
                                // Seconds are dropped: a reading taken at 14:37:52 is stored as
                                // 14:37:00, and Time becomes "14:37:00".
                                Hinfo.DateTime = Convert.ToDateTime(string.Format("{0}-{1:d2}-{2:d2} {3:d2}:{4:d2}:00", DateTime.Year , DateTime.Month , DateTime.Day , DateTime.Hour , DateTime.Minute));
                                Hinfo.Time = string.Format("{0:d2}:{1:d2}:00",  DateTime.Hour , DateTime.Minute);
                                Hinfo.DevKey = dinfo.Key;
                                Hinfo.TempValue = TempValue;
                                Hinfo.HumiValue = HumiValue;
                                Hinfo.DewValue = 0;
                                Hinfo.DevLocation = dinfo.DevLocation;
                                Hinfo.TempAlarmRange = dinfo.TempButAlarmValue.ToString() + " ～ " + dinfo.TempTopAlarmValue.ToString();
                                Hinfo.HumiAlarmRange = dinfo.HumiButAlarmValue.ToString() + " ～ " + dinfo.HumiTopAlarmValue.ToString();
                                Hinfo.DevType = dinfo.DevType.ToString();
                                // Both coordinates are reset together: if either one is null, both
                                // become "0". These defaults are written into dinfo itself.
                                if (dinfo.Longitude == null || dinfo.Latitude == null)
                                {
                                    dinfo.Longitude = "0";
                                    dinfo.Latitude = "0";

                                }
                                // The same pairing applies to empty strings, so a longitude of ""
                                // also sets the latitude to "0".
                                if (dinfo.Longitude.Length == 0 || dinfo.Latitude.Length == 0)
                                {
                                    dinfo.Longitude = "0";
                                    dinfo.Latitude = "0";
                                }
                                if (dinfo.Speed == null)
                                {
                                    dinfo.Speed = "0";
                                }
                                if (dinfo.Speed.Length == 0)
                                {
                                    dinfo.Speed = "0";
                                }
                                Hinfo.Speed = dinfo.Speed;
                                Hinfo.Longitude = dinfo.Longitude;
                                Hinfo.Latitude = dinfo.Latitude;
                                Hinfo.ParentID = dinfo.ParentID;
                                // TempUnit false means Celsius and true means Fahrenheit.
                                if (!dinfo.TempUnit)
                                {
                                    Hinfo.TempUnit = "℃";
                                }
                                else
                                {
                                    Hinfo.TempUnit = "℉";
                                }
                                Hinfo.Address = dinfo.Address.ToString();
                                // History rows are not written here. They go into the shared
                                // FrmMain.SaveDataBuff queue, and StartSaveEvent is raised once
                                // the file has been read to its end.
                                FrmMain.SaveDataBuff.Enqueue(Hinfo);
                                lineCount1++;
                            }
                            catch (Exception eDB)
                            {
                                // Retry only leaves the switch, and the continue below then moves
                                // on to the next line, so the failed line is not tried again.
                                // Ignore does the same but also silences later dialogs. Abort
                                // posts the error status and ends the worker.
                                if (!bErrAll)
                                {
                                    using (frmErrDialog f1 = new frmErrDialog())
                                    {
                                        DialogResult res = f1.Show(eDB.Message + eDB.Source);
                                        switch (res)
                                        {
                                            case DialogResult.Retry:
                                                break;
                                            case DialogResult.Ignore:
                                                bErrAll = true;
                                                break;
                                            case DialogResult.Abort:
                                                this.BeginInvoke(new ShowProcessInfo(OnShowProcessInfo), Convert.ToInt32(file[1]), (int)lineCount1, (int)lineCount2, Lan.GetEn("错误终止"));
                                                return;
                                        }
                                    }
                                }
                                // continue also skips the periodic progress check for this line.
                                continue;
                            }
                        }
                        else
                        {
                            // A new BLLAlarmData is created for every alarm line.
                            DataCentre.BLLAlarmData ABll = new DataCentre.BLLAlarmData(Program.Param.DataBaseType, Program.Param.ConnectionString);
                            AlarmDataInfo SaveRecord = new AlarmDataInfo();
                            // 0xFA marks a power-failure line; it is saved with fixed texts and no
                            // module lookup.
                            if (alarmType == 0xFA)     //断电报警等
                            {
                                DateTime pDateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                                    DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                                try
                                {
                                    SaveRecord.AlarmType = Lan.GetEn("断电报警");
                                    SaveRecord.DateTime = DateTime;
                                    SaveRecord.DevLocation = Lan.GetEn("本地断电报警");
                                    SaveRecord.DevName = Lan.GetEn("供电异常");
                                    SaveRecord.DevKey = string.Empty;
                                    SaveRecord.DataValue = 0;
                                    SaveRecord.AlarmRange = string.Empty;
                                    SaveRecord.DevType = string.Empty;
                                    SaveRecord.Channel = 0;
                                    // Unlike the binary path, the power-failure record keeps the
                                    // channel number as ParentID.
                                    SaveRecord.ParentID = bchanle.ToString();
                                    SaveRecord.DevAddress = string.Empty;
                                    ABll.Add(SaveRecord);
                                    lineCount2++;
                                }
                                catch (Exception eDB)
                                {
                                    // This handler has no continue, so after the dialog closes the
                                    // line still goes on to the progress check.
                                    if (!bErrAll)
                                    {
                                        using (frmErrDialog f1 = new frmErrDialog())
                                        {
                                            DialogResult res = f1.Show(eDB.Message);
                                            switch (res)
                                            {
                                                case DialogResult.Retry:
                                                    break;
                                                case DialogResult.Ignore:
                                                    bErrAll = true;
                                                    break;
                                                case DialogResult.Abort:
                                                    this.BeginInvoke(new ShowProcessInfo(OnShowProcessInfo), Convert.ToInt32(file[1]), (int)lineCount1, (int)lineCount2, Lan.GetEn("错误终止"));
                                                    return;
                                            }
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // Same match rule as for history lines: transport number as text,
                                // 无线节点 type, and address.
                                dinfo = new ModuleInfo();
                                // dinfo is reset first, so an alarm without a matching module
                                // stores empty device fields.
                                for (int i = 0; i < Program.Param.Controls.Count; i++)
                                {
                                    if (Program.Param.Controls.Values[i].TransportNumber == bchanle.ToString()
                                        && Program.Param.Controls.Values[i].DevType == DeviceModel.DeviceType.无线节点
                                        && Program.Param.Controls.Values[i].Address == bdevAddress)
                                    {
                                        dinfo = Program.Param.Controls.Values[i];
                                        break;
                                    }
                                }
                                try
                                {
                                    SaveRecord = new AlarmDataInfo();
                                    SaveRecord.DevName = dinfo.DevName;
                                    SaveRecord.DateTime = DateTime;
                                    SaveRecord.DevType = dinfo.TypeName;
                                    SaveRecord.DevLocation = dinfo.DevLocation;
                                    SaveRecord.DevKey = dinfo.Key;

                                    // Same bit priority as in the binary path. For example, 0x14
                                    // (0x04 | 0x10) is stored as a temperature lower alarm only.
                                    // With none of the four bits set, AlarmType and DataValue are
                                    // not assigned and the record is still saved.
                                    if ((alarmType & 0x02) == 0x02)	//温度上限报警
                                    {
                                        SaveRecord.AlarmRange = dinfo.TempButAlarmValue.ToString() + " ～ " + dinfo.TempTopAlarmValue.ToString();
                                        SaveRecord.AlarmType =Lan.GetEn("温度上限");
                                        SaveRecord.DataValue = TempValue;
                                    }
                                    else if ((alarmType & 0x04) == 0x04)	//温度下限报警
                                    {
                                        SaveRecord.AlarmRange = dinfo.TempButAlarmValue.ToString() + " ～ " + dinfo.TempTopAlarmValue.ToString();
                                        SaveRecord.AlarmType = Lan.GetEn("温度下限");
                                        SaveRecord.DataValue = TempValue;
                                    }
                                    else if ((alarmType & 0x08) == 0x08)	//湿度上限报警
                                    {
                                        SaveRecord.AlarmRange = dinfo.HumiButAlarmValue.ToString() + " ～ " + dinfo.HumiTopAlarmValue.ToString();
                                        SaveRecord.AlarmType = Lan.GetEn("湿度上限");
                                        SaveRecord.DataValue = HumiValue;
                                    }
                                    else if ((alarmType & 0x10) == 0x10)	//湿度下限报警
                                    {
                                        SaveRecord.AlarmRange = dinfo.HumiButAlarmValue.ToString() + " ～ " + dinfo.HumiTopAlarmValue.ToString();
                                        SaveRecord.AlarmType = Lan.GetEn("湿度下限");
                                        SaveRecord.DataValue = HumiValue;
                                    }
                                    SaveRecord.ParentID = bchanle.ToString();
                                    SaveRecord.DevAddress = dinfo.Address.ToString();
                                    ABll.Add(SaveRecord);
                                    lineCount2++;
                                }
                                catch (Exception eDB)
                                {
                                    if (!bErrAll)
                                    {
                                        using (frmErrDialog f1 = new frmErrDialog())
                                        {
                                            DialogResult res = f1.Show(eDB.Message);
                                            switch (res)
                                            {
                                                case DialogResult.Retry:
                                                    break;
                                                case DialogResult.Ignore:
                                                    bErrAll = true;
                                                    break;
                                                case DialogResult.Abort:
                                                    this.BeginInvoke(new ShowProcessInfo(OnShowProcessInfo), Convert.ToInt32(file[1]), (int)lineCount1, (int)lineCount2, Lan.GetEn("错误终止"));
                                                    return;
                                            }
                                        }
                                    }
                                }

                            }


                        }
                    }
                }
                catch (Exception e1)
                {
                    // Catches conversion failures of the fields and anything else not handled
                    // above. Retry here continues with the next line and skips that line's
                    // progress check. Ignore falls through to it.
                    if (!bErrAll)
                    {
                        using (frmErrDialog f1 = new frmErrDialog())
                        {
                            DialogResult res = f1.Show(e1.Message);
                            switch (res)
                            {
                                case DialogResult.Retry:
                                    continue;
                                case DialogResult.Ignore:
                                    bErrAll = true;
                                    break;
                                case DialogResult.Abort:
                                    this.BeginInvoke(new ShowProcessInfo(OnShowProcessInfo), Convert.ToInt32(file[1]), (int)lineCount1, (int)lineCount2, Lan.GetEn("错误终止"));
                                    return;
                            }
                        }
                    }
                }
                try
                {
                    if (j % 1000 == 0)
                    {
                        this.BeginInvoke(new ShowProcessInfo(OnShowProcessInfo), Convert.ToInt32(file[1]), (int)lineCount1, (int)lineCount2, Lan.GetEn("正在处理"));
                    }
                }
                catch (Exception ee)
                {
                }

            }
            // Reached only after every line has been handled; an Abort or a close before this
            // returns early and skips it.
            if (StartSaveEvent != null) StartSaveEvent();
            try
            {
                strLineData = null;
                // Posts the final counts and the "done" status to the row.
                this.BeginInvoke(new ShowProcessInfo(OnShowProcessInfo), Convert.ToInt32(file[1]), (int)lineCount1, (int)lineCount2, Lan.GetEn("处理完成"));
            }
            catch (Exception e0)
            {
            }
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke. Row P must still exist and must have five
        /// columns, as rows added by tool_AddFile do. Column 3 gets both counts and column 4 the
        /// status text.
        /// </summary>
        private void OnShowProcessInfo(int P, int count, int alarmcount, string pro)
        {
            listView1.Items[P].SubItems[3].Text = string.Format(Lan.GetEn("历史记录：{0} 报警记录：{1}"), count, alarmcount);
            listView1.Items[P].SubItems[4].Text = pro;
        }
        /// <summary>
        /// Matches OnShowProcessInfo so the workers can pass it to BeginInvoke together with their
        /// arguments.
        /// </summary>
        private delegate void ShowProcessInfo(int P, int count, int alarmcount, string pro);

        /// <summary>
        /// Signature of StartSaveEvent; it takes no arguments.
        /// </summary>
        public delegate void delStartSaveEvent();

        /// <summary>
        /// Written on the UI thread when the form closes and read by every worker once per line.
        /// </summary>
        bool bExit = false;
        private void FrmDevSel_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close is not cancelled. Running workers see the flag at their next line and
            // return.
            bExit = true;
        }
    }
}
