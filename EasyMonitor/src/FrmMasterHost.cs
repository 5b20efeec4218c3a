/*
 * Lets the user keep a list of network and serial hosts in listView1, query each host for its
 * attached nodes, pull record files from network hosts, delete those files, and register the nodes
 * found as devices. Rows are loaded from Program.Param.MasterHost and Program.Param.GetHost433 and
 * written back to them, and each row's Tag holds the node list last read for that host, which
 * listView2 shows when the row is clicked. Host I/O runs on thread-pool threads or in MH6401
 * callbacks. These receive a row index or IP inside a ':'-joined string and hand results back to
 * the UI thread with BeginInvoke through the private delegates at the end. Column 4 of a row is
 * its status text, column 6 names its kind, and image index 2 marks a host that has answered.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.IO.Ports;
using Tools;
using DataCentre;

namespace EasyMonitor
{
    /// <summary>
    /// 管理主机维护窗体，一个管理主机对应一个设备列表
    /// 通过该类获取管理主机上的设备数据
    /// </summary>
    public partial class FrmMasterHost : Form
    {
        #region 变量定义

        /// <summary>
        /// 文件大小
        /// </summary>
        private ulong FileSize = 0;

        /// <summary>
        /// 下载大小
        /// </summary>
        private ulong DownSize = 0;

        #endregion

        #region 构造函数

        /// <summary>
        /// FrmMasterHost构造函数
        /// </summary>
        public FrmMasterHost()
        {
            // InitializeComponent has to run first, because load_MasterHost fills listView1, which
            // that call creates.
            InitializeComponent();
            load_MasterHost();
            // While MyControl.RunStatus is true, the buttons for deleting record files, refreshing
            // hosts and downloading records are disabled; adding, deleting and importing stay
            // enabled.
            if (MyControl.RunStatus)
            {
                tool_database.Enabled = false;
                tool_Ref.Enabled = false;
                tool_UploadData.Enabled = false;
            }
        }

        #endregion

        #region 加载管理主机
        /// <summary>
        /// 加载管理主机
        /// </summary>
        private void load_MasterHost()
        {
            // Giving both lists a value here means tool_New_Click can Add to them and
            // save_MasterHost can Clear them later without null checks.
            if (Program.Param.MasterHost == null)
                Program.Param.MasterHost = new System.Collections.Generic.List<Module.MasterHostInfo>();
            if (Program.Param.GetHost433 == null)
                Program.Param.GetHost433 = new System.Collections.Generic.List<Module.Host433Info>();
            // Network hosts are listed before serial hosts. The position of each row is the index
            // that tool_Ref_Click and tool_database_Click pass to worker threads and that the
            // callbacks later use to find the row again.
            for (int i = 0; i < Program.Param.MasterHost.Count; i++)
            {
                ListViewItem one = new ListViewItem();
                // Network row columns: 0 IP, 1 port, 2 address, 3 node count, 4 status (blank
                // until a query), 5 update time, 6 kind name, 7 "V" plus version.
                one.Text = Program.Param.MasterHost[i].MasterHostIP;
                one.SubItems.Add(Program.Param.MasterHost[i].Port.ToString());
                one.SubItems.Add(Program.Param.MasterHost[i].Address.ToString());
                if (Program.Param.MasterHost[i].Dev != null)
                {
                    one.SubItems.Add(Program.Param.MasterHost[i].Dev.Count.ToString());
                }
                else
                {
                    one.SubItems.Add("0");
                }
                one.SubItems.Add("");
                one.SubItems.Add(Program.Param.MasterHost[i].UpdateTime);
                // The kind is stored as the enum member's text, and save_MasterHost,
                // tool_InsertDev_Click, tool_UploadData_Click and tool_database_Click read it back
                // with Enum.Parse, so column 6 must always hold an exact member name.
                one.SubItems.Add(Module.DeviceModel.HostModel.网络.ToString());
                one.SubItems.Add(string.Format("V{0}", Program.Param.MasterHost[i].Vesion));
                // Image index 1 is the "mh.png" icon; a successful query switches the row to 2,
                // "mhOnLine.png".
                one.ImageIndex = 1;
                // The Tag is given the host's own Dev list object, so the row and the stored host
                // refer to the same list until a query replaces the Tag.
                if (Program.Param.MasterHost[i].Dev != null)
                {
                    //添加当前主机的设备列表
                    one.Tag = Program.Param.MasterHost[i].Dev;
                }
                listView1.Items.Add(one);
            }

            // Serial rows put the address in column 0, the port name in column 1 and the baud rate
            // in column 2. They add no version column, so they have seven columns where network
            // rows have eight.
            for (int i = 0; i < Program.Param.GetHost433.Count; i++)
            {
                ListViewItem one = new ListViewItem();
                one.Text = Program.Param.GetHost433[i].Address.ToString();
                one.SubItems.Add(Program.Param.GetHost433[i].HostPort);
                one.SubItems.Add(Program.Param.GetHost433[i].BaudRate.ToString());
                if (Program.Param.GetHost433[i].Dev != null)
                {
                    one.SubItems.Add(Program.Param.GetHost433[i].Dev.Count.ToString());
                }
                else
                {
                    one.SubItems.Add("0");
                }
                one.SubItems.Add("");
                one.SubItems.Add(Program.Param.GetHost433[i].UpdateTime);
                one.ImageIndex = 1;
                one.SubItems.Add(Module.DeviceModel.HostModel.串口.ToString());
                if (Program.Param.GetHost433[i].Dev != null)
                {
                    //添加当前主机的设备列表
                    one.Tag = Program.Param.GetHost433[i].Dev;
                }
                listView1.Items.Add(one);
            }
        }

        /// <summary>
        /// Rebuilds both Program.Param host lists from the rows, in row order, using column 6 to
        /// choose the list. It runs when the form closes and after hosts are deleted, so the stored
        /// lists always follow the rows.
        /// </summary>
        private void save_MasterHost()
        {
            Program.Param.MasterHost.Clear();
            Program.Param.GetHost433.Clear();
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                // Enum.Parse throws on any text that is not a member name, and nothing here
                // catches it.
                Module.DeviceModel.HostModel tmp = (Module.DeviceModel.HostModel)Enum.Parse(typeof(Module.DeviceModel.HostModel), listView1.Items[i].SubItems[6].Text);
                switch (tmp)
                {
                    case Module.DeviceModel.HostModel.网络:
                        Module.MasterHostInfo info = new Module.MasterHostInfo();
                        info.MasterHostIP = listView1.Items[i].Text;
                        // Column 1 must convert to UInt16 and column 2 to a byte. Both lists were
                        // cleared above, so an exception here leaves them holding only the rows
                        // processed before it.
                        info.Port = Convert.ToUInt16(listView1.Items[i].SubItems[1].Text);
                        info.UpdateTime = listView1.Items[i].SubItems[5].Text;
                        info.Address = Convert.ToByte(listView1.Items[i].SubItems[2].Text);
                        try
                        {
                            // A null Tag casts to null. A Tag of any other type throws
                            // InvalidCastException, which is swallowed and leaves Dev at its
                            // default.
                            info.Dev = (System.Collections.Generic.IList<Module.DriverInfo>)listView1.Items[i].Tag;
                        }
                        catch { }
                        try
                        {
                            // Column 7 "V2" gives Substring(1, 1) = "2" and a version of 2. Rows
                            // added by tool_New_Click hold "" there, so Substring(1, -1) throws
                            // and the version falls back to 1.
                            info.Vesion = Convert.ToByte(listView1.Items[i].SubItems[7].Text.Substring(1, listView1.Items[i].SubItems[7].Text.Length - 1));
                        }
                        catch
                        {
                            info.Vesion = 1;
                        }
                        Program.Param.MasterHost.Add(info);
                        break;
                    case Module.DeviceModel.HostModel.串口:
                        Module.Host433Info a433 = new Module.Host433Info();
                        // For a serial row, column 0 must parse as a byte address and column 2 as
                        // an Int32 baud rate.
                        a433.Address = Convert.ToByte(listView1.Items[i].Text);
                        a433.HostPort = listView1.Items[i].SubItems[1].Text;
                        a433.UpdateTime = listView1.Items[i].SubItems[5].Text;
                        a433.BaudRate = Convert.ToInt32(listView1.Items[i].SubItems[2].Text);
                        try
                        {
                            a433.Dev = (System.Collections.Generic.IList<Module.DriverInfo>)listView1.Items[i].Tag;
                        }
                        catch { }
                        Program.Param.GetHost433.Add(a433);
                        break;
                }
            }
        }

        #endregion


        private void FrmMasterHost_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saving on close keeps additions, deletions, refreshed node lists and version texts
            // in Program.Param after the form is gone.
            save_MasterHost();
        }

        /// <summary>
        /// 获取主机的设备信息
        /// </summary>
        /// <param name="obj">参数</param>
        private void getMasterInfo(object obj)
        {
            // The array is preallocated so the outer catch can still read obj1[2] when the failure
            // happens before Split runs.
            string[] obj1 = new string[5];

            try
            {
                uint ReadLength = 0;
                int Port = 8000;
                byte[] Buff = new byte[1000];
                // Both 8-byte frames are sent exactly as written: the first before reading the
                // reply and the second after it.
                byte[] bConnModel = new byte[8] { 0x55, 0x57, 0, 0, 0, 0, 0x79, 0xD2 };
                byte[] bStopModel = new byte[8] { 0x55, 0x62, 0, 0, 0, 0, 0xF5, 0xD6 };
                char[] Dec = { ':' };
                // obj is the string built by tool_Ref_Click: column 0, column 1, row index, column
                // 2 and column 6, joined by ':'. For a serial row, "5:COM3:4:9600:串口" gives
                // address 5, port COM3, row 4, baud 9600.
                obj1 = obj.ToString().Split(Dec);
                Module.DeviceModel.HostModel HostModel = (Module.DeviceModel.HostModel)Enum.Parse(typeof(Module.DeviceModel.HostModel), obj1[4]);
                try
                {
                    // The port text must parse as an integer. Otherwise the user is told and
                    // nothing is sent. A serial host's column 1 is its port name, not a number.
                    if (HostModel == Module.DeviceModel.HostModel.网络)
                        Port = int.Parse(obj1[1]);
                }
                catch
                {
                    MessageBox.Show("管理主机设置的端口参数类型错误，请重新设置！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                switch (HostModel)
                {
                    case Module.DeviceModel.HostModel.网络:
                        TcpClient client = new TcpClient();
                        // Connect blocks this pool thread until it succeeds or throws. A throw
                        // goes to the outer catch, which marks the row as failed through
                        // OnDataError.
                        client.Connect(obj1[0], Port);
                        //发送连接请求命令
                        if (client.Connected)
                        {
                            client.Client.Send(bConnModel);
                            // Only one Receive is made, so OnDataDeal sees just the bytes of that
                            // first read, at most 1000.
                            ReadLength = (uint)client.Client.Receive(Buff);
                            // listView1 may only be touched on the UI thread, so the reply is
                            // posted there. OnDataDeal uses obj1[2] as the row index and obj1[0]
                            // as the IP.
                            this.BeginInvoke(new DataDeal(OnDataDeal), new object[] { Buff, ReadLength, obj1[2], obj1[0] });
                            // The reply has already been handed over at this point, so errors
                            // while sending the closing frame are ignored and do not mark the row
                            // as failed.
                            try
                            {
                                if (client.Connected)
                                {
                                    client.Client.Send(bStopModel);
                                    System.Threading.Thread.Sleep(50);
                                }
                                else
                                {
                                    client.Connect(obj1[0], Port);
                                    client.Client.Send(bStopModel);
                                    System.Threading.Thread.Sleep(50);
                                }
                                client.Close();
                            }
                            catch
                            { }
                        }
                        break;
                    case Module.DeviceModel.HostModel.串口:
                        byte[] Host433Buf = new byte[4];
                        SerialPort Host433Port = new SerialPort();
                        byte[] buff;
                        Host433Port.PortName = obj1[1];
                        Host433Port.BaudRate = Convert.ToInt32(obj1[3]);
                        Host433Port.Open();
                        // The serial request is 4 bytes: the host address, 0x08, and the two bytes
                        // CRC.calculateCRC returns for the first two bytes.
                        Host433Buf[0] = Convert.ToByte(obj1[0]);
                        Host433Buf[1] = 0x08;
                        byte[] CRCData = CRC.calculateCRC(ref Host433Buf, 2);
                        Host433Buf[2] = CRCData[0];
                        Host433Buf[3] = CRCData[1];
                        Host433Port.Write(Host433Buf, 0, 4);
                        // After 500 ms whatever has arrived is read in one go. The query goes on
                        // only if the reply begins with the same address and 0x08.
                        System.Threading.Thread.Sleep(500);
                        int len = Host433Port.BytesToRead;
                        float Values = 0.0f;
                        float vmms = 0.0f;
                        if (len > 0)
                        {
                            buff = new byte[len];
                            Host433Port.Read(buff, 0, len);
                            if (buff[0] == Host433Buf[0] && buff[1] == Host433Buf[1] && buff[1] == Host433Buf[1] && buff[1] == Host433Buf[1])
                            {
                                // Progress runs on a fixed timer and does not come from the host.
                                // It posts 0.0%, sleeps one second, and raises vmms by 1. At vmms
                                // = 40 it posts 100.0%, then vmms becomes 41 and the loop ends.
                                // That is 41 posts in steps of 2.5% over about 41 seconds.
                                do
                                {
                                    this.BeginInvoke(new DownloadMessage(On433Status), new object[] { obj1[2], "正在组网,请稍后......" + Values.ToString("0.0") + "%" });
                                    System.Threading.Thread.Sleep(1000);
                                    vmms += 1;
                                    Values = (float)(vmms / 40.0f) * 100.0f;
                                } while (vmms <= 40.0f);
                                // The bytes waiting after the timed wait are taken as the node
                                // list. The port name obj1[1] is passed where network hosts pass
                                // an IP.
                                len = Host433Port.BytesToRead;
                                if (len > 0)
                                {
                                    buff = new byte[len];
                                    Host433Port.Read(buff, 0, len);
                                    this.BeginInvoke(new DataDeal(On433DataDeal), new object[] { buff, (uint)len, obj1[2], obj1[1] });
                                    Host433Port.Close();
                                }
                                else
                                {
                                    this.BeginInvoke(new DataError(OnDataError), new object[] { obj1[2] });
                                }
                            }
                            else
                            {
                                this.BeginInvoke(new DataError(OnDataError), new object[] { obj1[2] });
                            }
                        }
                        else
                        {
                            this.BeginInvoke(new DataError(OnDataError), new object[] { obj1[2] });
                        }
                        // The port is closed and disposed on every path that reaches this point,
                        // whichever of the checks above decided the result.
                        Host433Port.Close();
                        Host433Port.Dispose();
                        break;
                }
            }
            catch
            {
                try
                {
                    // BeginInvoke itself throws when the form's window handle no longer exists,
                    // for example after the form has closed, so that failure is dropped as well.
                    this.BeginInvoke(new DataError(OnDataError), new object[] { obj1[2] });
                }
                catch
                { }
            }
        }

        private void On433Status(string p, string contex)
        {
            // Runs on the UI thread. It writes the progress text from getMasterInfo into the
            // status column of row p.
            listView1.Items[Convert.ToInt16(p)].SubItems[4].Text = contex;
        }

        /// <summary>
        /// Builds a fresh node list from a serial host's reply. The host itself is the first entry,
        /// followed by each node address the reply lists.
        /// </summary>
        private void On433DataDeal(byte[] Data, uint len, string p, string ip)
        {
            System.Collections.Generic.IList<Module.DriverInfo> tmplist = new System.Collections.Generic.List<Module.DriverInfo>();
            Module.DriverInfo DriInfo;
            string conText = string.Empty;
            float Value = 0;
            float Vmm = 0;
            byte DriCount = 0;
            UInt16 tmpv = 0;
            int HostAddr = 0;

            // The list is built only when byte 1 is 0x08 and CRC.checkCRC accepts the len bytes.
            // Example: 05 08 02 0A 0B plus CRC gives DriCount 2 and the addresses 5, 10 and 11, so
            // the count column shows 3.
            if (Data[1] == 0x08 && CRC.checkCRC(ref Data, (int)len) == true)
            {
                DriCount = Data[2];
                DriInfo = new Module.DriverInfo();
                DriInfo.Address = Data[0];
                DriInfo.Status = Lauguage.Lan.GetEn("在线");
                tmplist.Add(DriInfo);
                for (byte i = 0; i < DriCount; i++)
                {
                    DriInfo = new Module.DriverInfo();
                    DriInfo.Address = Data[i + 3];
                    DriInfo.Status = Lauguage.Lan.GetEn("在线");
                    tmplist.Add(DriInfo);
                }
                // On success the Tag is replaced along with the text columns, so listView2 and
                // save_MasterHost pick up the new list.
                listView1.Items[Convert.ToInt16(p)].SubItems[4].Text = Lauguage.Lan.GetEn("更新成功");
                listView1.Items[Convert.ToInt16(p)].SubItems[3].Text = tmplist.Count.ToString();
                listView1.Items[Convert.ToInt16(p)].SubItems[5].Text = DateTime.Now.ToString();
                listView1.Items[Convert.ToInt16(p)].ImageIndex = 2;
                listView1.Items[Convert.ToInt16(p)].Tag = tmplist;
            }
            else
            {
                // On a bad reply only the status and time change; the count, icon and Tag keep
                // their earlier values.
                listView1.Items[Convert.ToInt16(p)].SubItems[4].Text = Lauguage.Lan.GetEn("组网数据错误");
                listView1.Items[Convert.ToInt16(p)].SubItems[5].Text = DateTime.Now.ToString();
            }
        }

        /// <summary>
        /// Parses a network host's reply into a node list and updates row p. The value of Buff[3]
        /// chooses between two record layouts.
        /// </summary>
        private void OnDataDeal(byte[] Buff, uint length, string p, string ip)
        {
            try
            {
                System.Collections.Generic.IList<Module.DriverInfo> tmplist = new System.Collections.Generic.List<Module.DriverInfo>();
                short Value = 0;
                int devlen = 0;
                int masterHostID = 0;
                // Header bytes: Buff[2] is the host address, Buff[3] the version byte and Buff[4]
                // the number of node records that follow.
                devlen = Buff[4];
                try
                {
                    // If p does not parse, masterHostID stays 0, and row 0 is the one updated.
                    masterHostID = int.Parse(p);
                }
                catch { }
                // For a version byte other than 0x00 or 0x01 no case matches. The row keeps its
                // old values, but the loop below still stores the byte.
                switch (Buff[3])
                {
                    case 0x00:
                        // Layout for version byte 0x00. Record i takes 7 bytes from index 5 + 7i:
                        // address, one byte not read here, big-endian signed temperature ×10,
                        // big-endian signed humidity ×10, then a status byte whose 0x80 bit means
                        // online (the layout FrmMain.MasterHostAndTms.cs OnDataDeal reads). Example:
                        // 03 xx 00 FA 02 58 80 gives address 3, 25.0, 60.0, online.
                        for (int i = 0; i < devlen; i++)
                        {
                            Module.DriverInfo tmp = new Module.DriverInfo();
                            tmp.Address = Buff[(i * 7) + 5];
                            tmp.Selected = true;
                            if ((Buff[(i * 7) + 11] & 0x80) == 0x80)
                            {
                                tmp.Status = Lauguage.Lan.GetEn("在线");
                            }
                            else
                            {
                                tmp.Status = Lauguage.Lan.GetEn("离线");
                            }
                            Value = (short)((Buff[(i * 7) + 7] << 8) | (Buff[(i * 7) + 8]));
                            tmp.TempValue = (float)Value / 10;
                            Value = (short)((Buff[(i * 7) + 9] << 8) | (Buff[(i * 7) + 10]));
                            tmp.HumiValue = (float)Value / 10;
                            tmplist.Add(tmp);
                        }
                        listView1.Items[masterHostID].SubItems[4].Text = Lauguage.Lan.GetEn("更新成功");
                        listView1.Items[masterHostID].SubItems[2].Text = Buff[2].ToString();
                        listView1.Items[masterHostID].SubItems[3].Text = devlen.ToString();
                        listView1.Items[masterHostID].SubItems[5].Text = System.DateTime.Now.ToString();
                        // The version column shows Buff[3] + 1, so 0x00 displays as V1 and 0x01 as
                        // V2.
                        listView1.Items[masterHostID].SubItems[7].Text = string.Format("V{0}", Buff[3] + 1);
                        listView1.Items[masterHostID].ImageIndex = 2;
                        listView1.Items[masterHostID].Tag = tmplist;
                        break;
                    // Layout 0x01: each record takes 6 bytes starting at index 5 + 6i. They are
                    // the address, a signed big-endian temperature ×10, a signed big-endian
                    // humidity ×10 and a status byte whose 0x80 bit means online. Example: 02 FF
                    // 9C 01 F4 00 gives address 2, -10.0, 50.0, offline.
                    case 0x01:
                        //处理V2.0以上版本的数据
                        for (int i = 0; i < devlen; i++)
                        {
                            Module.DriverInfo tmp = new Module.DriverInfo();
                            tmp.Address = Buff[(i * 6) + 5];
                            tmp.Selected = true;
                            if (((byte)(Buff[(i * 6) + 10] & 0x80)) == 0x80)
                            {
                                tmp.Status = Lauguage.Lan.GetEn("在线");
                            }
                            else
                            {
                                tmp.Status = Lauguage.Lan.GetEn("离线");
                            }
                            Value = (short)((Buff[(i * 6) + 6] << 8) | (Buff[(i * 6) + 7]));
                            tmp.TempValue = (float)Value / 10;
                            Value = (short)((Buff[(i * 6) + 8] << 8) | (Buff[(i * 6) + 9]));
                            tmp.HumiValue = (float)Value / 10;
                            tmplist.Add(tmp);
                        }
                        listView1.Items[masterHostID].SubItems[4].Text = Lauguage.Lan.GetEn("更新成功");
                        listView1.Items[masterHostID].SubItems[2].Text = Buff[2].ToString();
                        listView1.Items[masterHostID].SubItems[3].Text = devlen.ToString();
                        listView1.Items[masterHostID].SubItems[5].Text = System.DateTime.Now.ToString();
                        listView1.Items[masterHostID].SubItems[7].Text = string.Format("V{0}", Buff[3] + 1);
                        listView1.Items[masterHostID].ImageIndex = 2;
                        listView1.Items[masterHostID].Tag = tmplist;
                        break;
                }
                // Every stored host whose IP matches gets the raw version byte, not the +1 value
                // the column shows.
                for (int i = 0; i < Program.Param.MasterHost.Count; i++)
                {
                    if (ip == Program.Param.MasterHost[i].MasterHostIP)
                    {
                        Program.Param.MasterHost[i].Vesion = Buff[3];
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the row lookups, is shown as its message,
                // source and stack trace instead of being passed on.
                MessageBox.Show(ex.Message + "\r\n" + ex.Source + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Marks row p as unreachable: node count 0, a failure status, the current time and the
        /// offline icon. The Tag is left unchanged.
        /// </summary>
        private void OnDataError(string p)
        {
            listView1.Items[Convert.ToInt16(p)].SubItems[3].Text = "0";
            listView1.Items[Convert.ToInt16(p)].SubItems[4].Text = Lauguage.Lan.GetEn("主机连接失败");
            listView1.Items[Convert.ToInt16(p)].SubItems[5].Text = DateTime.Now.ToString();
            listView1.Items[Convert.ToInt16(p)].ImageIndex = 1;
        }

        /// <summary>
        /// For each checked row, adds every node in its Tag to Program.Param.Controls as a wireless
        /// node, unless one with that address already exists under that row's host text.
        /// </summary>
        private void btn_adddev_Click(object sender, EventArgs e)
        {
            Boolean Flag = false;
            if (MessageBox.Show(Lauguage.Lan.GetEn("确定添加设备到系统？"), Lauguage.Lan.GetEn("添加"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            for (int i = 0; i < listView1.CheckedItems.Count; i++)
            {
                System.Collections.Generic.IList<Module.DriverInfo> tmplist = new System.Collections.Generic.List<Module.DriverInfo>();
                if (listView1.CheckedItems[i].Tag != null)
                {
                    try
                    {
                        tmplist = (System.Collections.Generic.IList<Module.DriverInfo>)listView1.CheckedItems[i].Tag;
                        for (int j = 0; j < tmplist.Count; j++)
                        {
                            Flag = false;
                            for (int k = 0; k < Program.Param.Controls.Count; k++)
                            {
                                // A node counts as present when an entry matches all three of
                                // address, ParentID (the row's column 0 text) and the
                                // wireless-node type. Adding the same host twice therefore adds
                                // nothing new.
                                if (Program.Param.Controls.Values[k].Address == tmplist[j].Address && Program.Param.Controls.Values[k].ParentID == listView1.CheckedItems[i].Text && Program.Param.Controls.Values[k].DevType == Module.DeviceModel.DeviceType.无线节点)
                                {
                                    Flag = true;
                                    break;
                                }
                            }
                            if (Flag == false)
                            {
                                Module.ModuleInfo DevInfo = new Module.ModuleInfo();
                                DevInfo.Address = (UInt16)tmplist[j].Address;
                                DevInfo.ParentID = listView1.CheckedItems[i].Text;
                                DevInfo.DevType = Module.DeviceModel.DeviceType.无线节点;
                                DevInfo.DevName = Lauguage.Lan.GetEn("未命名") + tmplist[j].Address.ToString();
                                Program.Param.Controls.Add(DevInfo.Key, DevInfo);
                            }
                        }
                    }
                    catch { continue; }
                }
            }
        }

        private void FrmMasterHost_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 增加新主机
        /// </summary>
        /// <param name="sender">发送对象</param>
        /// <param name="e">事件对象</param>
        private void tool_New_Click(object sender, EventArgs e)
        {
            // Adds the host to the stored list right away, as well as to the view. The dialog's
            // GetHostModel decides which list is used and which column layout the row gets.
            using (FrmAddMasterHost MH = new FrmAddMasterHost())
            {
                if (MH.ShowDialog() == DialogResult.OK)
                {
                    switch (MH.GetHostModel)
                    {
                        case Module.DeviceModel.HostModel.网络:
                            // New network rows start with address and count "0", a blank time and
                            // a blank version. Because the version is blank, save_MasterHost
                            // stores version 1 for them.
                            Program.Param.MasterHost.Add(MH.MasterHost);
                            ListViewItem one = new ListViewItem();
                            one.Text = MH.MasterHost.MasterHostIP;
                            one.SubItems.Add(MH.MasterHost.Port.ToString());
                            one.SubItems.Add("0");
                            one.SubItems.Add("0");
                            one.SubItems.Add("");
                            one.SubItems.Add("");
                            one.SubItems.Add(MH.GetHostModel.ToString());
                            one.SubItems.Add("");
                            one.ImageIndex = 1;
                            listView1.Items.Add(one);
                            break;
                        case Module.DeviceModel.HostModel.串口:
                            // New serial rows get an eighth, empty column, which rows loaded by
                            // load_MasterHost do not have.
                            Program.Param.GetHost433.Add(MH.Host433);
                            ListViewItem one1 = new ListViewItem();
                            one1.Text = MH.Host433.Address.ToString();
                            one1.SubItems.Add(MH.Host433.HostPort);
                            one1.SubItems.Add(MH.Host433.BaudRate.ToString());
                            one1.SubItems.Add("0");
                            one1.SubItems.Add("");
                            one1.SubItems.Add("");
                            one1.SubItems.Add(MH.GetHostModel.ToString());
                            one1.SubItems.Add("");
                            one1.ImageIndex = 1;
                            listView1.Items.Add(one1);
                            break;
                    }
                }
            }
        }

        private void tool_Del_Click(object sender, EventArgs e)
        {
            if (listView1.CheckedItems.Count > 0)
            {
                if (MessageBox.Show(Lauguage.Lan.GetEn("确定要删除所选的主机吗？"), Lauguage.Lan.GetEn("警告"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    return;
                // Removing items shrinks CheckedItems, so the loop works from the last checked
                // item back to the first, which keeps the remaining indices valid.
                for (int i = listView1.CheckedItems.Count; i > 0; i--)
                {
                    listView1.CheckedItems[i - 1].Remove();
                }
                // The stored host lists are rebuilt straight away, so the deletion holds even if
                // the form is not closed normally.
                save_MasterHost();
            }
        }

        /// <summary>
        /// Queues one getMasterInfo call per checked row on the thread pool, so several hosts are
        /// queried at the same time without blocking the UI.
        /// </summary>
        private void tool_Ref_Click(object sender, EventArgs e)
        {
            for (int j = 0; j < listView1.Items.Count; j++)
            {
                if (listView1.Items[j].Checked == true)
                {
                    // The row index j travels inside the string, and the callbacks use it to find
                    // the row again, so rows must not be reordered while a query is running.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(this.getMasterInfo),
                        listView1.Items[j].Text + ":" + listView1.Items[j].SubItems[1].Text + ":" + j.ToString() + ":" + listView1.Items[j].SubItems[2].Text + ":" + listView1.Items[j].SubItems[6].Text);
                    // This handler sets the status before any result can land, because the
                    // worker's BeginInvoke calls only run on the UI thread after this handler
                    // returns.
                    listView1.Items[j].SubItems[4].Text = Lauguage.Lan.GetEn("正在连接...");
                }
            }
        }

        /// <summary>
        /// Raised from DS_StartSaveEvent when the FrmDevSel opened by tool_Input_Click raises its
        /// own event.
        /// </summary>
        public event delStartSaveEvent StartSaveEvent;

        /// <summary>
        /// Raised at the end of each confirmed tool_InsertDev_Click run.
        /// </summary>
        public event EventHandler UpdateDev;
        /// <summary>
        /// 添加设备
        /// </summary>
        /// <param name="sender">发送对象</param>
        /// <param name="e">事件对象</param>
        private void tool_InsertDev_Click(object sender, EventArgs e)
        {
            Boolean Flag = false;
            if (MessageBox.Show(Lauguage.Lan.GetEn("确定添加设备到系统？"), Lauguage.Lan.GetEn("添加"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            System.Collections.Generic.IList<Module.DriverInfo> tmplist = new System.Collections.Generic.List<Module.DriverInfo>();
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                if (listView1.Items[i].Checked)
                {
                    Module.DeviceModel.HostModel tmp = (Module.DeviceModel.HostModel)Enum.Parse(typeof(Module.DeviceModel.HostModel), listView1.Items[i].SubItems[6].Text);
                    switch (tmp)
                    {
                        case Module.DeviceModel.HostModel.网络:
                            if (listView1.Items[i].Tag != null)
                            {
                                try
                                {
                                    tmplist = (System.Collections.Generic.IList<Module.DriverInfo>)listView1.Items[i].Tag;
                                    for (int j = 0; j < tmplist.Count; j++)
                                    {
                                        Flag = false;
                                        for (int k = 0; k < Program.Param.Controls.Count; k++)
                                        {
                                            // This uses the same duplicate rule as
                                            // btn_adddev_Click: address, ParentID equal to column
                                            // 0 and wireless-node type.
                                            if (Program.Param.Controls.Values[k].Address == tmplist[j].Address && Program.Param.Controls.Values[k].ParentID == listView1.Items[i].Text && Program.Param.Controls.Values[k].DevType == Module.DeviceModel.DeviceType.无线节点)
                                            {
                                                Flag = true;
                                                break;
                                            }
                                        }
                                        if (Flag == false)
                                        {
                                            Module.ModuleInfo DevInfo = new Module.ModuleInfo();
                                            DevInfo.Address = (UInt16)tmplist[j].Address;
                                            DevInfo.ParentID = listView1.Items[i].Text;
                                            // The new device takes the host's port from column 1,
                                            // as Int32, and its TransportNumber from column 2, the
                                            // host address column.
                                            DevInfo.Port = Convert.ToInt32(listView1.Items[i].SubItems[1].Text);
                                            DevInfo.TransportNumber = listView1.Items[i].SubItems[2].Text;
                                            DevInfo.DevType = Module.DeviceModel.DeviceType.无线节点;
                                            DevInfo.DevName = Lauguage.Lan.GetEn("未命名") + tmplist[j].Address.ToString();
                                            DevInfo.ClassName = string.Empty;
                                            Program.Param.Controls.Add(DevInfo.Key, DevInfo);
                                        }
                                    }
                                }
                                catch { continue; }
                            }
                            break;
                        case Module.DeviceModel.HostModel.串口:
                            break;
                    }
                }
            }
            // UpdateDev is raised after every confirmed run, even when no device was added.
            if (UpdateDev != null)
            {
                UpdateDev(sender, e);
            }
        }

        private void listView1_Click(object sender, EventArgs e)
        {
            try
            {
                // listView1 has MultiSelect off, so SelectedItems[0] is the only selection.
                // listView2 is cleared first so it shows just that host's nodes.
                if (listView1.SelectedItems.Count > 0)
                {
                    listView2.Items.Clear();
                    if (listView1.SelectedItems[0].Tag != null)
                    {
                        ShowDev((System.Collections.Generic.IList<Module.DriverInfo>)listView1.SelectedItems[0].Tag);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// One row per node: the address, then temperature and humidity with one decimal, e.g.
        /// "25.0℃" and "60.0%RH", then the status. The checkbox is ticked from Selected.
        /// </summary>
        private void ShowDev(System.Collections.Generic.IList<Module.DriverInfo> Drv)
        {
            for (int i = 0; i < Drv.Count; i++)
            {
                ListViewItem one = new ListViewItem();
                one.Text = Drv[i].Address.ToString();
                one.SubItems.Add(Drv[i].TempValue.ToString("0.0") + "℃");
                one.SubItems.Add(Drv[i].HumiValue.ToString("0.0") + "%RH");
                one.SubItems.Add(Drv[i].Status);
                one.Checked = Drv[i].Selected;
                listView2.Items.Add(one);
            }
        }

        #region 导入设备到系统中

        private void tool_Input_Click(object sender, EventArgs e)
        {
            using (FrmDevSel Ds = new FrmDevSel())
            {
                // The handler is attached before the modal ShowDialog, so any save request raised
                // while the dialog is open is passed on through StartSaveEvent.
                Ds.StartSaveEvent += new FrmDevSel.delStartSaveEvent(DS_StartSaveEvent);
                Ds.ShowDialog();
            }
        }

        private void DS_StartSaveEvent()
        {
            if (StartSaveEvent != null)
                StartSaveEvent();
        }

        #endregion

        #region 下载数据

        /// <summary>
        /// 下载管理主机记录数据
        /// </summary>
        private void tool_UploadData_Click(object sender, EventArgs e)
        {
            // Starts an MH6401 record download for each checked network row. Checked serial rows
            // only show a status saying download is not supported.
            if (listView1.CheckedItems.Count > 0)
            {
                for (int i = 0; i < listView1.Items.Count; i++)
                {
                    // Column 6 is parsed for every row, checked or not, before the Checked test.
                    Module.DeviceModel.HostModel tmp = (Module.DeviceModel.HostModel)Enum.Parse(typeof(Module.DeviceModel.HostModel), listView1.Items[i].SubItems[6].Text);
                    if (listView1.Items[i].Checked)
                    {
                        switch (tmp)
                        {
                            case Module.DeviceModel.HostModel.网络:
                                for (int j = 0; j < Program.Param.MasterHost.Count; j++)
                                {
                                    // A stored host matches only when both its IP and its port
                                    // text equal columns 0 and 1. If no stored host matches, the
                                    // row is skipped and no status is set.
                                    if (Program.Param.MasterHost[j].MasterHostIP != listView1.Items[i].Text || Program.Param.MasterHost[j].Port.ToString() != listView1.Items[i].SubItems[1].Text) continue;
                                    try
                                    {
                                        listView1.Items[i].SubItems[4].Text = Lauguage.Lan.GetEn("正在连接主机");
                                        MH6401 obj6401 = new MH6401(Program.Param.MasterHost[j].MasterHostIP, Program.Param.MasterHost[j].Port, 300);
                                        // All four handlers are attached before Download is
                                        // called, so no progress, error, record or completion
                                        // callback is missed.
                                        obj6401.RecordDataAvailable += new MH6401.RecordData(obj6401_RecordDataAvailable);
                                        obj6401.ErrorMessage += new MH6401.MessageSynchronization(obj6401_ErrorMessage);
                                        obj6401.DownloadProgress += new MH6401.Progress(obj6401_DownloadProgress);
                                        obj6401.Complete += new MH6401.MessageSynchronization(obj6401_Complete);
                                        obj6401.Download();
                                    }
                                    catch { continue; }
                                }
                                break;
                            case Module.DeviceModel.HostModel.串口:
                                listView1.Items[i].SubItems[4].Text = Lauguage.Lan.GetEn("主机不支持数据下载");
                                break;
                        }
                    }
                }
            }
        }
        void obj6401_Complete(byte id, string ip, string msg)
        {
            // Completion is reported as progress 0 of 0. OnDownloadProgress sees total == point
            // and shows the finished text.
            this.BeginInvoke(new DownloadProgress(OnDownloadProgress), new object[] { ip, 0u, 0u });
        }
        //下载进度通知
        void obj6401_DownloadProgress(string ip, uint total, uint point)
        {
            // MH6401 raises this on its own thread, so the values are posted to the UI thread
            // unchanged.
            this.BeginInvoke(new DownloadProgress(OnDownloadProgress), new object[] { ip, total, point });
        }
        /// <summary>
        /// 异步下载进度显示
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="total"></param>
        /// <param name="point"></param>
        private void OnDownloadProgress(string ip, uint total, uint point)
        {
            // Only the first row whose column 0 equals ip is updated. Example: total 480, point
            // 120 shows "120/480", and 480 of 480 shows the finished text instead.
            for (int n = 0; n < listView1.Items.Count; n++)
            {
                if (listView1.Items[n].Text == ip)
                {
                    listView1.Items[n].SubItems[4].Text = string.Format("{0}/{1}", point, total);
                    if (total == point)
                    {
                        listView1.Items[n].SubItems[4].Text = Lauguage.Lan.GetEn("下载完成");
                    }
                    return;
                }
            }
        }
        /// <summary>
        /// 错误信息返回
        /// </summary>
        /// <param name="id"></param>
        /// <param name="ip"></param>
        /// <param name="msg"></param>
        void obj6401_ErrorMessage(byte id, string ip, string msg)
        {
            try
            {
                // The post is wrapped in try because BeginInvoke throws when the form's handle is
                // gone. The error is then dropped.
                this.BeginInvoke(new DownloadMessage(OnDwonloadError), new object[] { ip, msg });
            }
            catch { }
        }
        /// <summary>
        /// 下载错误处理
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="msg"></param>
        private void OnDwonloadError(string ip, string msg)
        {
            // The error text from MH6401 replaces the status of the first row whose column 0
            // matches the host IP.
            for (int n = 0; n < listView1.Items.Count; n++)
            {
                if (listView1.Items[n].Text == ip)
                {
                    listView1.Items[n].SubItems[4].Text = msg;
                    return;
                }
            }
        }
        /// <summary>
        /// 记录文件下载处理
        /// </summary>
        /// <param name="obj"></param>
        void obj6401_RecordDataAvailable(MH6401_Record obj, bool check)
        {
            // Each record batch is processed on a pool thread, off the thread that raised the
            // event.
            ThreadPool.QueueUserWorkItem(new WaitCallback(OnRecordDataAvailable), obj);
        }
        /// <summary>
        /// 记录文件下载处理
        /// </summary>
        /// <param name="obj"></param>
        private void OnRecordDataAvailable(object obj)
        {
            // Turns each downloaded record into a history entry or an alarm entry and queues it on
            // FrmMain.SaveDataBuff or FrmMain.SaveAlarmBuff, unless the database already holds it.
            MH6401_Record t = (MH6401_Record)obj;
            Module.ModuleInfo tmp = new Module.ModuleInfo();
            BLLHistoryData bllhistory = new BLLHistoryData(Program.Param.DataBaseType, Program.Param.ConnectionString);
            BLLAlarmData bllalarm = new BLLAlarmData(Program.Param.DataBaseType, Program.Param.ConnectionString);
            for (int i = 0; i < t.RecordList.Count; i++)
            {
                tmp = new Module.ModuleInfo();
                // The record's device is the wireless node whose ParentID is the host IP and whose
                // address matches. If none matches, tmp stays a new, empty ModuleInfo.
                for (int j = 0; j < Program.Param.Controls.Count; j++)
                {
                    if (Program.Param.Controls.Values[j].ParentID == t.IP && Program.Param.Controls.Values[j].DevType == Module.DeviceModel.DeviceType.无线节点)
                    {
                        if (Program.Param.Controls.Values[j].Address == t.RecordList[i].Address)
                        {
                            tmp = Program.Param.Controls.Values[j];
                            break;
                        }
                    }
                }
                // Exceptions are caught per record, so one bad record is skipped and the rest are
                // still processed.
                try
                {
                    Module.AlarmDataInfo AItemp = new Module.AlarmDataInfo();
                    Module.HistoryDataInfo HItemp = new Module.HistoryDataInfo();
                    // A record with bit 0x80 clear is a normal reading and becomes history data.
                    // One with the bit set is handled as an alarm below.
                    if ((t.RecordList[i].Flag & 0x80) != 0x80)
                    {
                        if (!bllhistory.DataExist(t.RecordList[i].RecordDate, t.RecordList[i].Address.ToString(), Module.DeviceModel.DeviceType.无线节点.ToString(), t.IP, 0))
                        {
                            HItemp.DevName = tmp.DevName;
                            // The timestamp is cut to the minute: a record at 9:05:37 is stored as
                            // 9:05:00, and Time becomes "09:05:00".
                            HItemp.DateTime = Convert.ToDateTime(string.Format("{0}-{1}-{2} {3}:{4}:00", t.RecordList[i].RecordDate.Year, t.RecordList[i].RecordDate.Month, t.RecordList[i].RecordDate.Day, t.RecordList[i].RecordDate.Hour, t.RecordList[i].RecordDate.Minute));
                            HItemp.Time = string.Format("{0:d2}:{1:d2}:00", t.RecordList[i].RecordDate.Hour, t.RecordList[i].RecordDate.Minute);
                            HItemp.DevKey = tmp.Key;
                            HItemp.TempValue = t.RecordList[i].TempValue;
                            HItemp.HumiValue = t.RecordList[i].HumiValue;
                            // Only the low four bits of the flag are stored in DewValue. A flag of
                            // 0x23 stores 3.
                            HItemp.DewValue = t.RecordList[i].Flag & 0x0f;
                            HItemp.DevLocation = tmp.DevLocation;
                            HItemp.TempAlarmRange = tmp.TempButAlarmValue.ToString() + " ～ " + tmp.TempTopAlarmValue.ToString();
                            HItemp.HumiAlarmRange = tmp.HumiButAlarmValue.ToString() + " ～ " + tmp.HumiTopAlarmValue.ToString();
                            HItemp.DevType = Module.DeviceModel.DeviceType.无线节点.ToString();
                            // A null or empty longitude or latitude sets both to "0", and an empty
                            // speed becomes "0" too, so the history row never holds null or blank
                            // location text.
                            if (tmp.Longitude == null || tmp.Latitude == null)
                            {
                                tmp.Longitude = "0";
                                tmp.Latitude = "0";
                            }
                            if (!(tmp.Longitude.Length > 0) || !(tmp.Latitude.Length > 0))
                            {
                                tmp.Longitude = "0";
                                tmp.Latitude = "0";
                            }
                            if (tmp.Speed == null)
                            {
                                tmp.Speed = "0";
                            }
                            if (!(tmp.Speed.Length > 0))
                            {
                                tmp.Speed = "0";
                            }
                            HItemp.Speed = tmp.Speed;
                            HItemp.Longitude = tmp.Longitude;
                            HItemp.Latitude = tmp.Latitude;
                            HItemp.ParentID = tmp.ParentID;
                            HItemp.TempUnit = tmp.TempUnit ? "℉" : "℃";
                            HItemp.Code = tmp.Code;
                            HItemp.Address = tmp.Address.ToString();
                            FrmMain.SaveDataBuff.Enqueue(HItemp);
                        }
                        // Normal readings end here, whether they were queued or were already in
                        // the database.
                        continue;
                    }
                    AItemp = new Module.AlarmDataInfo();
                    AItemp.DevName = tmp.DevName;
                    AItemp.DateTime = t.RecordList[i].RecordDate;
                    AItemp.DevType = Module.DeviceModel.DeviceType.无线节点.ToString();
                    AItemp.DevLocation = tmp.DevLocation;
                    AItemp.DevKey = tmp.Key;
                    // The alarm type is chosen by the first flag bit set, in this order: 0x01
                    // temperature upper, 0x02 temperature lower, 0x04 humidity upper, 0x08
                    // humidity lower. A flag of 0x83 is recorded as a temperature upper alarm. If
                    // none of these bits is set, the type and value stay unset.
                    if ((t.RecordList[i].Flag & 0x01) == 0x01)
                    {
                        AItemp.AlarmRange = tmp.TempButAlarmValue.ToString() + " ～ " + tmp.TempTopAlarmValue.ToString();
                        AItemp.AlarmType = Lauguage.Lan.GetEn("温度上限");
                        AItemp.DataValue = t.RecordList[i].TempValue;
                    }
                    else if ((t.RecordList[i].Flag & 0x02) == 0x02)
                    {
                        AItemp.AlarmRange = tmp.TempButAlarmValue.ToString() + " ～ " + tmp.TempTopAlarmValue.ToString();
                        AItemp.AlarmType = Lauguage.Lan.GetEn("温度下限");
                        AItemp.DataValue = t.RecordList[i].TempValue;
                    }
                    else if ((t.RecordList[i].Flag & 0x04) == 0x04)
                    {
                        AItemp.AlarmRange = tmp.HumiButAlarmValue.ToString() + " ～ " + tmp.HumiTopAlarmValue.ToString();
                        AItemp.AlarmType = Lauguage.Lan.GetEn("湿度上限");
                        AItemp.DataValue = t.RecordList[i].HumiValue;
                    }
                    else if ((t.RecordList[i].Flag & 0x08) == 0x08)
                    {
                        AItemp.AlarmRange = tmp.HumiButAlarmValue.ToString() + " ～ " + tmp.HumiTopAlarmValue.ToString();
                        AItemp.AlarmType = Lauguage.Lan.GetEn("湿度下限");
                        AItemp.DataValue = t.RecordList[i].HumiValue;
                    }
                    AItemp.ParentID = tmp.ParentID;
                    AItemp.DevAddress = tmp.Address.ToString();
                    // Alarms are deduplicated on time, device address, alarm type and parent host
                    // before being queued.
                    if (!bllalarm.DataExist(AItemp.DateTime, AItemp.DevAddress, AItemp.AlarmType, tmp.ParentID))
                    {
                        FrmMain.SaveAlarmBuff.Enqueue(AItemp);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        /// <summary>
        /// 停止记录文件下载
        /// </summary>
        /// <param name="obj"></param>
        private void stopMasterData(object obj)
        {
            // Sends the fixed stop frame to the host given as "ip:port:row". An 8-byte reply marks
            // the row as stopped, and a connection error marks it as failed.
            string[] obj1 = new string[3];
            byte[] Buff = new byte[512];
            char[] Dec = { ':' };
            obj1 = obj.ToString().Split(Dec);
            try
            {
                uint ReadLength = 0;
                ulong size = 0;
                ulong CurPoint = 0;
                byte[] Buff1 = new byte[1000];
                byte[] bstopDownload = new byte[8] { 0x55, 0x85, 0, 0, 0, 0, 0xC1, 0xC0 };
                TcpClient client = new TcpClient();
                // Receive waits at most 1000 ms; a timeout throws into the catch and the row is
                // reported through OnDataError.
                client.ReceiveTimeout = 1000;
                client.Connect(obj1[0], Convert.ToUInt16(obj1[1]));
                if (client.Connected)
                {
                    client.Client.Send(bstopDownload);
                    ReadLength = (uint)client.Client.Receive(Buff1);
                    if (ReadLength == 8)
                    {
                        // OnDownloadDataDeal checks for the stopped text this writes and stops
                        // overwriting it with progress.
                        this.BeginInvoke(new DownloadDataError(OnStopDownloadData), new object[] { obj1[2] });
                    }
                }
            }
            catch
            {
                this.BeginInvoke(new DataError(OnDataError), new object[] { obj1[2] });
            }
        }
        private void OnStopDownloadData(string p)
        {
            // This exact text is what OnDownloadDataDeal compares against, so both must use the
            // same Lan.GetEn key.
            listView1.Items[Convert.ToInt16(p)].SubItems[4].Text = Lauguage.Lan.GetEn("已经停止下载");
        }
        /// <summary>
        /// 获取管理主机的记录数据
        /// </summary>
        /// <param name="obj">管理主机IP</param>
        private void getMasterData(object obj)
        {
            // Asks a host given as "ip:port:row" for its record file size, then streams the file
            // into a new file under Temp through OnReceive.
            string[] obj1 = new string[3];
            byte[] Buff = new byte[512];
            char[] Dec = { ':' };
            TcpClient client = new TcpClient();
            StateObject stateObject = new StateObject(client);


            obj1 = obj.ToString().Split(Dec);

            try
            {
                uint length = 0;
                ulong size = 0;
                ulong CurPoint = 0;
                byte[] Buff1 = new byte[1000];
                byte[] bFileSize = new byte[8] { 0x55, 0x84, 0, 0, 0, 0, 0xFC, 0 };
                client = new TcpClient();
                client.ReceiveTimeout = 1000;
                client.Connect(obj1[0], Convert.ToUInt16(obj1[1]));
                if (client.Connected)
                {
                    client.Client.Send(bFileSize);
                    length = (uint)client.Client.Receive(Buff1);
                    // Only an 11-byte reply is used for the size. Any other length leaves size at
                    // 0, which is shown as "record file not found".
                    if (length == 11)
                    {
                        size = (ulong)(Buff1[3] << 24);
                        size |= (uint)(Buff1[4] << 16);
                        size |= (uint)(Buff1[5] << 8);
                        size |= Buff1[6];
                        size |= (uint)(Buff1[7] << 24);
                        size |= (uint)(Buff1[8] << 16);
                        size |= (uint)(Buff1[9] << 8);
                        size |= Buff1[10];
                    }
                    if (size != 0)
                    {
                        // 52428800 bytes is 50 × 1024 × 1024, the 50 MB named in the prompt.
                        // Answering No posts a cancelled status and ends without creating a file.
                        if (size >= 52428800)
                        {
                            if (MessageBox.Show(Lauguage.Lan.GetEn("记录文件大于50MB建议直接用SD卡导入！要继续下载数据吗？"), Lauguage.Lan.GetEn("提示"), MessageBoxButtons.YesNo,
                                MessageBoxIcon.Information) == DialogResult.No)
                            {
                                this.BeginInvoke(new DownloadMessage(onDownloadMessage), new object[] { obj1[2], Lauguage.Lan.GetEn("已取消下载") });
                                return;
                            }
                        }
                        stateObject.workSocket = client.Client;
                        stateObject.ConnectTime = DateTime.Now;
                        stateObject.AllSize = size;
                        stateObject.SelIndex = obj1[2];
                        // The name joins the IP with the hour, minute and second without padding;
                        // 9:05:07 gives "957", making the file Temp\<ip>957.LG.
                        string text = DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString();
                        stateObject.FS = new FileStream(Application.StartupPath + "\\Temp\\" + obj1[0] + text + ".LG", FileMode.Create);
                        byte[] bReadRecModel = new byte[8] { 0x55, 0x83, 0, 0, 0, 0, 0x49, 0xC0 };
                        // The receive is posted before the read command is sent, so OnReceive is
                        // already waiting when the data starts. Each receive needs
                        // stateObject.buffer to hold at least 102400 bytes.
                        client.Client.BeginReceive(stateObject.buffer, 0, 102400, SocketFlags.None, new AsyncCallback(OnReceive), stateObject);
                        client.Client.Send(bReadRecModel);
                    }
                    else
                    {
                        // A size of 0 goes straight to OnDownloadDataDeal, which shows the
                        // not-found text.
                        this.BeginInvoke(new DownloadDataDeal(OnDownloadDataDeal), new object[] { size, CurPoint, obj1[2], stateObject });
                    }
                }
            }
            catch (Exception)
            {
                try
                {
                    // The catch closes the file and then reports the row as failed; a failure
                    // inside these steps is swallowed.
                    stateObject.FS.Flush();
                    stateObject.FS.Close();
                    this.BeginInvoke(new DataError(OnDataError), new object[] { obj1[2] });
                }
                catch
                { }
            }
            Console.WriteLine(Lauguage.Lan.GetEn("下载线程退出"));
        }
        /// <summary>
        /// 文件下载信息显示
        /// </summary>
        /// <param name="p"></param>
        /// <param name="msg"></param>
        private void onDownloadMessage(string p, string msg)
        {
            // Writes msg into the status column of row p on the UI thread.
            listView1.Items[Convert.ToInt16(p)].SubItems[4].Text = msg;
        }
        /// <summary>
        /// Receive loop for getMasterData. Each chunk is appended to state.FS, the running total
        /// goes up, and the next receive is posted.
        /// </summary>
        private void OnReceive(IAsyncResult ar)
        {
            StateObject state = (StateObject)ar.AsyncState;
            Socket socket = state.workSocket;
            if (socket.Connected)
            {
                try
                {
                    int i = socket.EndReceive(ar);
                    if (i > 0)
                    {
                        Console.WriteLine(i.ToString());
                        // DownSize counts every byte received so far. After two full 102400-byte
                        // reads it is 204800.
                        state.DownSize = (ulong)(state.DownSize + (ulong)i);
                        state.FS.Write(state.buffer, 0, i);

                        // Progress is posted after every chunk. OnDownloadDataDeal closes the file
                        // once DownSize reaches AllSize.
                        this.BeginInvoke(new DownloadDataDeal(OnDownloadDataDeal), new object[] { state.AllSize, state.DownSize, state.SelIndex, state });
                    }
                    else
                    {
                        // A zero-byte read means the host has closed the connection, so the client
                        // is closed too.
                        state.tcpClient.Close();
                    }
                    socket.BeginReceive(state.buffer, 0, 102400, SocketFlags.None, new AsyncCallback(OnReceive), state);
                }
                catch
                {
                    state.tcpClient.Close();
                }
            }
            else
            {
                // If the socket is no longer connected, the row is marked as failed instead of
                // posting another receive.
                this.BeginInvoke(new DataError(OnDataError), new object[] { state.SelIndex });
            }
        }

        /// <summary>
        /// 处理下载进度显示
        /// </summary>
        /// <param name="size"></param>
        /// <param name="curpoint"></param>
        /// <param name="p"></param>
        /// <param name="sobj"></param>
        private void OnDownloadDataDeal(ulong size, ulong curpoint, string p, StateObject sobj)
        {
            // Three outcomes: size 0 shows not found, curpoint at or past size finishes and closes
            // the file, and anything else shows "curpoint/size". Example: size 204800 with
            // curpoint 102400 shows "102400/204800".
            if (size != 0)
            {
                if (size <= curpoint)
                {
                    listView1.Items[Convert.ToInt16(p)].SubItems[4].Text = Lauguage.Lan.GetEn("下载完成");
                    tool_UploadData.Text = Lauguage.Lan.GetEn("下载主机记录");
                    sobj.FS.Flush();
                    sobj.FS.Close();
                }
                else
                {
                    // Progress text never replaces the stopped status that OnStopDownloadData
                    // wrote.
                    if (listView1.Items[Convert.ToInt16(p)].SubItems[4].Text != Lauguage.Lan.GetEn("已经停止下载"))
                    {
                        listView1.Items[Convert.ToInt16(p)].SubItems[4].Text = curpoint.ToString() + "/" + size.ToString();
                        listView1.Items[Convert.ToInt16(p)].ImageIndex = 2;
                    }
                }
            }
            else
            {
                listView1.Items[Convert.ToInt16(p)].SubItems[4].Text = Lauguage.Lan.GetEn("未找到记录文件");
                tool_UploadData.Text = Lauguage.Lan.GetEn("下载主机记录");
            }
        }

        #region 删除管理主机的记录文件

        /// <summary>
        /// After OK is confirmed, queues delMasterData for each checked network row with
        /// "ip:port:row". Serial rows are passed over.
        /// </summary>
        private void tool_database_Click(object sender, EventArgs e)
        {
            if (listView1.CheckedItems.Count > 0)
            {
                if (MessageBox.Show(Lauguage.Lan.GetEn("删除后无法恢复，确定要删除主机上的记录文件吗？"), Lauguage.Lan.GetEn("警告")
                    , MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                    return;
                for (int i = 0; i < listView1.Items.Count; i++)
                {
                    // As in the download handler, column 6 is parsed for every row, checked or
                    // not.
                    Module.DeviceModel.HostModel tmp = (Module.DeviceModel.HostModel)Enum.Parse(typeof(Module.DeviceModel.HostModel), listView1.Items[i].SubItems[6].Text);
                    switch (tmp)
                    {
                        case Module.DeviceModel.HostModel.网络:
                            if (listView1.Items[i].Checked)
                            {
                                ThreadPool.QueueUserWorkItem(new WaitCallback(this.delMasterData),
                                    listView1.Items[i].Text + ":" + listView1.Items[i].SubItems[1].Text + ":" + i.ToString());
                                listView1.Items[i].SubItems[4].Text = Lauguage.Lan.GetEn("正在删除记录文件...");
                            }
                            break;
                        case Module.DeviceModel.HostModel.串口:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Sends the delete frame to a host and reports the outcome on the row given in obj1[2].
        /// </summary>
        private void delMasterData(object obj)
        {
            string[] obj1 = new string[3];

            try
            {
                uint ReadLength = 0;
                byte[] Buff = new byte[1000];
                byte[] bDelete = new byte[8] { 0x55, 0x81, 0, 0, 0, 0, 0x30, 0 };
                char[] Dec = { ':' };
                TcpClient client = new TcpClient();
                obj1 = obj.ToString().Split(Dec);
                client.Connect(obj1[0], Convert.ToUInt16(obj1[1]));
                if (client.Connected)
                {
                    // The fixed frame is sent four times, 50 ms apart, and the reply is read after
                    // a final 500 ms wait.
                    client.Client.Send(bDelete);
                    System.Threading.Thread.Sleep(50);
                    client.Client.Send(bDelete);
                    System.Threading.Thread.Sleep(50);
                    client.Client.Send(bDelete);
                    System.Threading.Thread.Sleep(50);
                    client.Client.Send(bDelete);
                    System.Threading.Thread.Sleep(500);
                    ReadLength = (uint)client.Client.Receive(Buff);
                    // An 8-byte reply with byte 3 equal to 1 reports success. An 8-byte reply with
                    // any other byte 3 posts nothing, so the row keeps its "deleting" status. Any
                    // other length reports failure.
                    if (ReadLength == 8)
                    {
                        if (Buff[3] == 1)
                        {
                            this.BeginInvoke(new DeletedataDeal(OnDelateDataDeal), new object[] { Lauguage.Lan.GetEn("删除成功"), obj1[2] });
                        }
                    }
                    else
                    {
                        this.BeginInvoke(new DeletedataDeal(OnDelateDataDeal), new object[] { Lauguage.Lan.GetEn("删除失败"), obj1[2] });
                    }
                }
                client.Close();
            }
            catch
            {
                try
                {
                    this.BeginInvoke(new DataError(OnDataError), new object[] { obj1[2] });
                }
                catch
                { }
            }
        }

        private void OnDelateDataDeal(string ret, string p)
        {
            // Writes the result text and switches the row to the online icon, whether the delete
            // succeeded or failed.
            listView1.Items[Convert.ToInt16(p)].SubItems[4].Text = ret;
            listView1.Items[Convert.ToInt16(p)].ImageIndex = 2;
        }

        #endregion

        /// <summary>
        /// These signatures let the worker threads pass their results to UI-thread handlers through
        /// BeginInvoke, and each object[] must match its delegate's parameters in order and type.
        /// </summary>
        private delegate void DataDeal(byte[] Buff, uint length, string p, string ip);
        private delegate void DataError(string p);
        private delegate void DeletedataDeal(string ret, string p);
        private delegate void DownloadDataDeal(ulong size, ulong curpoint, string p, StateObject sobj);
        private delegate void DownloadDataError(string p);
        private delegate void DownloadMessage(string p, string msg);
        private delegate void DownloadProgress(string ip, uint total, uint point);
        private delegate void delRealTimeAvailable(MH6401_RealTime obj);
        /// <summary>
        /// Type of StartSaveEvent: a parameterless notification that tool_Input_Click passes on
        /// from FrmDevSel.
        /// </summary>
        public delegate void delStartSaveEvent();

    }


}
