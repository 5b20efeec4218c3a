/*
 * Configures batches of devices chosen in a list: it writes alarm and logging settings, reads them
 * back, sets the clock, clears stored data, and changes display-only settings. The constructor
 * puts every ModuleInfo from Program.Param.Controls into listView1 as a row's Tag. Each button
 * handler walks CheckedItems and picks a transport by DevType and DevCommMode:
 * Communication.WritePort for serial, USB drivers, Communication.WriteUdp, or a TcpClient to
 * ParentID. It reports each result in the row's icon and status column. Read-backs store
 * ModuleInfo objects into Program.Param.Controls and set UpdateType, and display-only changes
 * raise SynDevUpdate for the owner.
 */
namespace EasyMonitor
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using Module;
    using Tools;
    using DataCentre;
    using EasyMonitor.DataIntface;
    using Microsoft.VisualBasic;
    using EasyMonitor.Properties;

    public class FrmSynDev : Form
    {
        private const int RS485 = 1;
        private const int ETH = 2;
        private const int ASx585Y = 3;
        private const int ASx485Y = 4;
        private const int TP400_TH = 5;
        private const int TP401_TH = 6;
        /// <summary>
        /// DEV2PC uses these same numbers as literals when it clamps read-back values.
        /// </summary>
        private const float TEMP_MAXVALUE = 200f;
        private const float TEMP_MINVALUE = -100f;
        private const float HUMI_MAXVALUE = 100f;
        private const float HUMI_MINVALUE = 0f;
        private const float DEW_MAXVALUE = 200f;
        private const float DEW_MINVALUE = -200f;
        private const ushort DELAY_MAXVALUE = 180;
        private const ushort DELAY_MINVALUE = 0;
        private const float TEMPADJUST_MAXVALUE = 50f;
        private const float TEMPADJUST_MINVALUE = -50f;
        private const float HUMIADJUST_MAXVALUE = 50f;
        private const float HUMIADJUST_MINVALUE = -50f;
        /// <summary>
        /// Set to 1 after a read-back and exposed through UpdateType.
        /// </summary>
        private int m_UpdateType;
        private CheckBox chk_Buzzer;
        private NumericUpDown num_HumiAdjust;
        private Label label24;
        private NumericUpDown num_TempAdjust;
        private Label label23;
        private NumericUpDown num_DelayOutput;
        private NumericUpDown num_HumiBut;
        private NumericUpDown num_HumiTop;
        private NumericUpDown num_TempBut;
        private NumericUpDown num_TempTop;
        private CheckBox chk_HumiBut;
        private CheckBox chk_HumiTop;
        private CheckBox chk_TempBut;
        private CheckBox chk_TempTop;
        private Label label7;
        private Label label5;
        private Label label6;
        private Label label4;
        private Label label2;
        /// <summary>
        /// The checked rows alone decide which devices a batch touches. Every handler reads
        /// CheckedItems by index at each access rather than taking a copy, so a row's position in
        /// that collection is what links a result to its row.
        /// </summary>
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private Button btn_PC2DEV;
        private Button btn_DEV2PC;
        private Button btn_Xor;
        private Button btn_All;
        private Button btn_Not;
        private ImageList imageList1;
        private Button btn_Down2DEV;
        private Button btn_SynTime;
        /// <summary>
        /// Its SelectedIndex is the device save mode minus one. The download handlers add 1 when
        /// storing it, and a read-back subtracts 1 when showing a device's mode.
        /// </summary>
        private ComboBox cmb_SaveMode;
        private Label label38;
        private NumericUpDown num_AlarmFrq;
        private Label label39;
        private NumericUpDown num_SaveFrq;
        private Label label34;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Button btn_DeleteData;
        private TabPage tabPage3;
        private CheckBox chk_SoftAdjust;
        private NumericUpDown num_SendAlarmCount;
        private Label label35;
        private CheckBox chk_AlarmMode;
        private ComboBox cmb_TempUnit;
        private Label label32;
        private CheckBox chk_EmailAlarm;
        private CheckBox chk_SmsAlarm;
        /// <summary>
        /// btn_OK_Click stores this as StartRegisterAddr through a ushort cast. The designer caps
        /// the box at 65530, inside the ushort range.
        /// </summary>
        private NumericUpDown num_StartAddr;
        private Label label21;
        private NumericUpDown num_Feq;
        private Button btn_MinAlarmColor;
        private Button btn_MaxAlarmColor;
        private CheckBox chk_Flash;
        private Label label29;
        private CheckBox chk_SaveAlarm;
        private CheckBox chk_SaveData;
        private NumericUpDown num_ResetTime;
        private NumericUpDown num_AlarmDelay;
        private CheckBox chk_Enable;
        private Label label25;
        private Label label27;
        private Button btn_OK;
        private GroupBox groupBox1;
        private PictureBox pictureBox1;
        /// <summary>
        /// Enabled by any change to the filter text and disabled again when the full list is
        /// restored.
        /// </summary>
        private Button btn_CancelFilter;
        /// <summary>
        /// Filter text. Every change rebuilds the list through textBox1_TextChanged, so typing one
        /// character at a time rebuilds the list once per character.
        /// </summary>
        private TextBox textBox1;
        private Label label1;
        private TextBox txt_Location;
        private Label label28;
        private TabPage tabPage4;
        private Button btn_SyncSize;
        private Button btn_SyncStyle;
        private GroupBox groupBox2;
        private Button btn_NameBackColor;
        private Label label31;
        private Button btn_axisColor;
        private Label label30;
        private RadioButton rdo_L;
        private NumericUpDown num_BorderWidth;
        private Label label15;
        private Button btn_HumiFillColor;
        private Label label22;
        private RadioButton rdo_V;
        private RadioButton rdo_S;
        private Button btn_TempFillColor;
        private CheckBox chk_ShowValue;
        private CheckBox chk_ShowBorder;
        private CheckBox chk_GDI;
        private Button btn_BorderColor;
        private Button btn_NormalColor;
        private Button btn_BackColor;
        private Label label14;
        private Label label16;
        private Label label33;
        private Label label9;
        private GroupBox groupBox3;
        private NumericUpDown num_Height;
        private NumericUpDown num_X;
        private NumericUpDown num_Y;
        /// <summary>
        /// Width and height both have a designer minimum of 10, so btn_SyncSize_Click never stores
        /// a size below 10.
        /// </summary>
        private NumericUpDown num_Width;
        private Label label18;
        private Label label17;
        private Label label19;
        private Label label20;
        private GroupBox groupBox4;
        private ComboBox cmb_FontName;
        private NumericUpDown num_FontSize;
        private Label label12;
        private Label label13;
        /// <summary>
        /// Preview surface. Everything shown on it is drawn in lab_FontView_Paint from the current
        /// style controls, and each style control asks it to repaint.
        /// </summary>
        private Label lab_FontView;
        private ColumnHeader columnHeader5;
        /// <summary>
        /// Choosing an entry fills the alarm limit controls. btn_Down2DEV_Click also stores its
        /// Text on every checked device as AlarmPresetName.
        /// </summary>
        private ComboBox cmb_AlarmPresets;
        private Label label42;
        /// <summary>
        /// The components container owns imageList1, so disposing the form releases the image list
        /// with it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Raised once per device by btn_OK_Click, btn_SyncStyle_Click and btn_SyncSize_Click,
        /// carrying that device's ModuleInfo.
        /// </summary>
        public event SynDevEventHandler SynDevUpdate;

        /// <summary>
        /// Builds the controls, then fills the list, combo boxes and font names from shared
        /// settings. Any failure inside shows an error box instead of stopping the form from
        /// opening, so a half-filled form can still appear.
        /// </summary>
        public FrmSynDev()
        {
            this.InitializeComponent();
            try
            {
                // Rows follow the order in which Program.Param.Controls.Values enumerates. The row
                // itself carries no copy of the settings; all later reads and writes go through
                // the ModuleInfo in Tag.
                foreach (ModuleInfo info in Program.Param.Controls.Values)
                {
                    // Tag is the ModuleInfo from Program.Param.Controls itself, so handlers that
                    // edit tag change the shared object directly. SubItems[3] is the status column
                    // every handler writes to; keep the column order.
                    ListViewItem item = new ListViewItem {
                        Text = info.DevName,
                        SubItems = { info.TypeName },
                        Tag = info
                    };
                    // These rows show IPAddress in the address column: TP501E, MEL101N,
                    // EM710G_10Fatial, EM710G_1Fatial, and TP711IRDA with DevCommMode 1. Every
                    // other device shows its numeric Address. The filter rebuild in
                    // textBox1_TextChanged and btn_CancelFilter_Click shows the IP only for TP501E
                    // and MEL101N.
                    if (!((info.DevType != DeviceModel.DeviceType.TP501E) && (info.DevType != DeviceModel.DeviceType.MEL101N) && (info.DevType != DeviceModel.DeviceType.EM710G_10Fatial)) || ((info.DevType == DeviceModel.DeviceType.EM710G_1Fatial) || ((info.DevType == DeviceModel.DeviceType.TP711IRDA) && (info.DevCommMode == 1))))
                    {
                        // The address lands in the third column, SubItems[2]. SubItems[0] is the
                        // name and SubItems[1] is the type, and the handlers never read these
                        // columns back.
                        item.SubItems.Add(info.IPAddress);
                    }
                    else
                    {
                        item.SubItems.Add(info.Address.ToString());
                    }
                    // Status is added fourth, so its index is 3. A column inserted before it would
                    // shift the SubItems[3] index that every handler writes to.
                    item.SubItems.Add(info.DevStatus);
                    // ParentID fills the fifth column. For RD310 devices the same value is the
                    // host that the TCP paths connect to.
                    item.SubItems.Add(info.ParentID);
                    this.listView1.Items.Add(item);
                }
                // Index 0 means a download sends save mode 1 unless the user picks another entry.
                // For cmb_TempUnit below, index 0 makes btn_OK_Click store TempUnit as false.
                this.cmb_SaveMode.SelectedIndex = 0;
                this.cmb_TempUnit.SelectedIndex = 0;
                // Hidden controls still hold values. btn_Down2DEV_Click sends num_TempAdjust and
                // num_HumiAdjust whether or not they are shown.
                if (Program.UserInfo.Adjust)
                {
                    this.label23.Visible = true;
                    this.label24.Visible = true;
                    this.num_TempAdjust.Visible = true;
                    this.num_HumiAdjust.Visible = true;
                    this.chk_SoftAdjust.Visible = true;
                }
                else
                {
                    // Hidden, the two adjust boxes keep their designer value of 0 unless a
                    // read-back has filled them, so a download by such a user writes zero offsets.
                    // The hidden soft-adjust box stays unchecked, and btn_OK_Click then stores
                    // SoftAdjust false.
                    this.label23.Visible = false;
                    this.label24.Visible = false;
                    this.num_TempAdjust.Visible = false;
                    this.num_HumiAdjust.Visible = false;
                    this.chk_SoftAdjust.Visible = false;
                }
                // Every installed family name is listed. cmb_FontName is a drop-down list, so only
                // one of these names can be chosen for the preview and for btn_SyncStyle_Click.
                InstalledFontCollection fonts = new InstalledFontCollection();
                foreach (FontFamily family in fonts.Families)
                {
                    this.cmb_FontName.Items.Add(family.Name);
                }
                // Presets are listed in stored order. cmb_AlarmPresets_SelectedIndexChanged finds
                // them again by name, so with duplicate names the first one wins.
                for (int i = 0; i < Program.Param.AlarmPresets.Count; i++)
                {
                    this.cmb_AlarmPresets.Items.Add(Program.Param.AlarmPresets[i].Name);
                }
            }
            catch (Exception exception)
            {
                // An exception stops the fill; rows and fonts added so far stay in place.
                MessageBox.Show(Lauguage.Lan.GetEn("属性错误") + exception.Message, Lauguage.Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The test is strict, so equal limits are rejected. Both pairs are checked whether or not
        /// their enable boxes are ticked. Only btn_Down2DEV_Click calls this; btn_PC2DEV_Click
        /// sends stored values unchecked.
        /// </summary>
        private bool CheckAlarmValue()
        {
            // The comparison uses the decimal values shown in the boxes. A top of 30.0 with a
            // bottom of 30.0 fails, while 30.1 with 30.0 passes. With the designer defaults
            // (temperature top 100, bottom 0; humidity top 100, bottom 0), both pairs pass.
            if (this.num_TempTop.Value <= this.num_TempBut.Value)
            {
                return false;
            }
            if (this.num_HumiTop.Value <= this.num_HumiBut.Value)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shared by the name, axis, fill, border, normal text and background colour buttons. It
        /// refreshes the preview because the background, text and border colours are painted there.
        /// </summary>
        private void btn_MinAlarmColor_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog whichever way it closes.
            using (ColorDialog dialog = new ColorDialog())
            {
                // The dialog starts from the button's current colour, so cancelling leaves it
                // unchanged. The button's BackColor is the only place the choice is kept.
                // btn_SyncStyle_Click and the preview painter read it from there.
                dialog.Color = ((Button) sender).BackColor;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    ((Button) sender).BackColor = dialog.Color;
                    this.lab_FontView.Refresh();
                }
            }
        }

        /// <summary>
        /// The graphics-mode radios and the show-value box are visible only while chk_GDI is
        /// ticked.
        /// </summary>
        private void chk_GDI_CheckedChanged(object sender, EventArgs e)
        {
            // rdo_V is checked in the designer. Unless the user picks another radio,
            // btn_SyncStyle_Click stores GDI_V, whether or not these radios are visible.
            if (this.chk_GDI.Checked)
            {
                this.rdo_L.Visible = true;
                this.rdo_S.Visible = true;
                this.rdo_V.Visible = true;
                this.chk_ShowValue.Visible = true;
            }
            else
            {
                this.rdo_L.Visible = false;
                this.rdo_S.Visible = false;
                this.rdo_V.Visible = false;
                this.chk_ShowValue.Visible = false;
            }
        }

        private void chk_ShowBorder_CheckedChanged(object sender, EventArgs e)
        {
            // Refresh repaints the preview at once, so the border appears or disappears as soon as
            // the box changes.
            this.lab_FontView.Refresh();
        }

        /// <summary>
        /// Sends two frames over one TCP connection to ParentID:Port. The first carries the alarm
        /// limits and enables; the second carries calibration, the save intervals and the save
        /// mode. No reply is read, so true only means the connection was up and both sends ran
        /// without an exception. Any exception gives false.
        /// </summary>
        private bool SetMH6401C(ModuleInfo dev)
        {
            byte[] buffer = new byte[10];
            // One 50-byte buffer holds both frames in turn. Bytes beyond each frame's length are
            // left over from earlier writes and are never sent, because each Send passes an
            // explicit count.
            byte[] buffer2 = new byte[50];
            try
            {
                // A new connection is made on each call. The device is reached through ParentID
                // and Port, not through IPAddress, the same as on the RD310 read, clock and clear
                // paths.
                TcpClient client = new TcpClient {
                    ReceiveTimeout = 0xbb8,
                    ReceiveBufferSize = 0x400,
                    SendBufferSize = 0x400
                };
                try
                {
                    // Connect blocks the UI thread until it succeeds or throws. A refused or
                    // unreachable host lands in the inner catch, and the method returns false, so
                    // the caller marks the row failed.
                    client.Connect(dev.ParentID, dev.Port);
                    if (client.Connected)
                    {
                        // In the first frame, bytes 2–3 hold 12 and bytes 4–5 hold 8. Byte 6 holds
                        // 16, the number of data bytes at 7–22: four pairs of a value word and an
                        // enable word.
                        short num = 0;
                        // Byte 0 is the device's Address as a single byte, and byte 1 (0x10) marks
                        // a multi-register write. This is the Modbus RTU request layout: address,
                        // function, start register, register count, byte count, data, CRC.
                        buffer2[0] = (byte) dev.Address;
                        buffer2[1] = 0x10;
                        buffer2[2] = 0;
                        buffer2[3] = 12;
                        buffer2[4] = 0;
                        buffer2[5] = 8;
                        buffer2[6] = 0x10;
                        // Values go out as tenths in a signed 16-bit word, high byte first. -5.0
                        // gives -50, sent as 0xFF 0xCE; 25.5 gives 255, sent as 0x00 0xFF.
                        // Negative limits are therefore allowed on this path. A value beyond
                        // ±3276.7 makes Convert.ToInt16 throw, and the method returns false.
                        num = Convert.ToInt16((float) (dev.TempTopAlarmValue * 10f));
                        buffer2[7] = (byte) (num >> 8);
                        buffer2[8] = (byte) (num & 0xff);
                        // Each enable takes a whole word: 0x00, then 1 for a ticked box or 0 for a
                        // clear one, because Convert.ToByte(bool) gives 1 or 0.
                        buffer2[9] = 0;
                        buffer2[10] = Convert.ToByte(dev.TempTopEn);
                        num = Convert.ToInt16((float) (dev.TempButAlarmValue * 10f));
                        buffer2[11] = (byte) (num >> 8);
                        buffer2[12] = (byte) (num & 0xff);
                        buffer2[13] = 0;
                        buffer2[14] = Convert.ToByte(dev.TempButEn);
                        num = Convert.ToInt16((float) (dev.HumiTopAlarmValue * 10f));
                        buffer2[15] = (byte) (num >> 8);
                        buffer2[0x10] = (byte) (num & 0xff);
                        buffer2[0x11] = 0;
                        buffer2[0x12] = Convert.ToByte(dev.HumiTopEn);
                        num = Convert.ToInt16((float) (dev.HumiButAlarmValue * 10f));
                        buffer2[0x13] = (byte) (num >> 8);
                        buffer2[20] = (byte) (num & 0xff);
                        buffer2[0x15] = 0;
                        buffer2[0x16] = Convert.ToByte(dev.HumiButEn);
                        // The CRC covers bytes 0–22, and 25 bytes go out. buffer2 is 50 bytes
                        // long, so only the count passed to Send limits the frame.
                        byte[] buffer3 = CRC.calculateCRC(ref buffer2, 0x17);
                        // The two CRC bytes are appended in the order calculateCRC returns them.
                        // The same order is used for every CRC-carrying frame in this class.
                        buffer2[0x17] = buffer3[0];
                        buffer2[0x18] = buffer3[1];
                        client.Client.Send(buffer2, 0, 0x19, SocketFlags.None);
                        // Keeps 50 ms between the two frames on the same connection. The second
                        // frame is then built in the same buffer over the first.
                        Thread.Sleep(50);
                        // In the second frame, bytes 2–3 hold 29 (0x1D) and bytes 4–5 hold 5
                        // words. The 10 data bytes at 7–16 are, in order: temperature adjust,
                        // humidity adjust, alarm save interval, normal save interval, and save
                        // mode in the low byte of its word. The CRC covers bytes 0–16, and 19
                        // bytes are sent.
                        buffer2[0] = (byte) dev.Address;
                        buffer2[1] = 0x10;
                        buffer2[2] = 0;
                        buffer2[3] = 0x1d;
                        buffer2[4] = 0;
                        buffer2[5] = 5;
                        buffer2[6] = 10;
                        num = Convert.ToInt16((float) (dev.TempAdjust * 10f));
                        buffer2[7] = (byte) (num >> 8);
                        buffer2[8] = (byte) (num & 0xff);
                        num = Convert.ToInt16((float) (dev.HumiAdjust * 10f));
                        buffer2[9] = (byte) (num >> 8);
                        buffer2[10] = (byte) (num & 0xff);
                        // Save intervals go out as whole numbers without scaling, so 30 is sent as
                        // 0x00 0x1E. A value above 32767 makes Convert.ToInt16 throw, and the
                        // method returns false.
                        num = Convert.ToInt16(dev.AlarmSaveFrq);
                        buffer2[11] = (byte) (num >> 8);
                        buffer2[12] = (byte) (num & 0xff);
                        num = Convert.ToInt16(dev.NormalSaveFrq);
                        buffer2[13] = (byte) (num >> 8);
                        buffer2[14] = (byte) (num & 0xff);
                        buffer2[15] = 0;
                        // SaveMode must fit in one byte. A larger value throws, the result is
                        // false, and the high byte of its word is always 0.
                        buffer2[0x10] = Convert.ToByte(dev.SaveMode);
                        buffer3 = CRC.calculateCRC(ref buffer2, 0x11);
                        buffer2[0x11] = buffer3[0];
                        buffer2[0x12] = buffer3[1];
                        client.Client.Send(buffer2, 0, 0x13, SocketFlags.None);
                        // Waits 100 ms after the second send before closing the connection. The
                        // result does not depend on anything the device sends back.
                        Thread.Sleep(100);
                        client.Close();
                        return true;
                    }
                    return false;
                }
                catch
                {
                    // If encoding the second frame throws, the first frame has already been sent,
                    // yet the result is still false. The caller cannot tell a partial write from a
                    // failed connection.
                    return false;
                }
            }
            catch
            {
                // Only reached if creating the TcpClient itself throws. Every later failure is
                // caught by the inner handler.
                return false;
            }
        }

        /// <summary>
        /// Sends the values already stored in each checked ModuleInfo to its device; the form
        /// fields are not used. TP501E and MEL101N go over UDP when DevCommMode is 0. THD_HM goes
        /// over serial in mode 0 and over USB otherwise. TP400_TH always goes over serial. RD310
        /// goes over TCP through SetMH6401C. TP711IRDA, EM710G_1Fatial and unlisted types are
        /// passed over, and their rows are left unchanged.
        /// </summary>
        private void btn_PC2DEV_Click(object sender, EventArgs e)
        {
            // timeOut is declared once per click and never reset. The 5000-poll busy budget is
            // therefore shared by every serial device in the batch, not granted to each one.
            int timeOut = 0;
            // Serial frame buffer. Each serial branch replaces it with a new array of the size its
            // Register builder fills, and sends the whole array.
            byte[] buffer = new byte[0x21];
            // 57-byte UDP frame, rebuilt for each TP501E or MEL101N row. All 57 bytes are
            // rewritten every time, so nothing from one device carries over to the next.
            byte[] buffer2 = new byte[0x39];
            byte[] buffer3 = new byte[2];
            // Reply buffer for the UDP and serial exchanges. It is passed by ref, so a callee may
            // put another array in its place, and the next device then uses that array.
            byte[] buffer4 = new byte[12];
            try
            {
                // With nothing ticked, the handler returns without any message or confirmation.
                if (this.listView1.CheckedItems.Count <= 0)
                {
                    return;
                }
                if (MessageBox.Show(Lauguage.Lan.GetEn("真的要同步设定的参数到选定的设备吗？"), Lauguage.Lan.GetEn("警告"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                {
                    return;
                }
                // Holds each encoded 16-bit word while its high and low bytes are split off into
                // the frame.
                ushort num = 0;
                for (int i = 0; i < this.listView1.CheckedItems.Count; i++)
                {
                    ModuleInfo tag;
                    // DoEvents repaints the status column between devices but also processes form
                    // input. CheckedItems can therefore change mid-loop, and index i is read
                    // against the current collection.
                    Application.DoEvents();
                    tag = (ModuleInfo) this.listView1.CheckedItems[i].Tag;
                    // The log entry is written before any traffic, so it records the attempt
                    // whatever the outcome, including devices whose type has no case below.
                    this.InsertSysLog(Lauguage.Lan.GetEn("系统同步参数到设备 设备名称:") + tag.DevName);
                    switch (tag.DevType)
                    {
                        case DeviceModel.DeviceType.TP501E:
                        case DeviceModel.DeviceType.MEL101N:
                            if (tag.DevCommMode == 0)
                            {
                                // Bytes 0–5 are a fixed prefix. The inner frame starts at byte 6
                                // with 1 in the address slot, then 0x10; bytes 8–9 hold 12, bytes
                                // 10–11 hold 22, and byte 12 holds 44 data bytes (13–56). Four
                                // value/enable pairs fill 13–28, zeros fill 29–46, the adjusts sit
                                // at 47–50, the intervals at 51–54, and save mode at 55–56. No CRC
                                // is added on this path.
                                buffer2[0] = 3;
                                buffer2[1] = 0x39;
                                buffer2[2] = 0;
                                buffer2[3] = 0;
                                buffer2[4] = 0;
                                buffer2[5] = 0x35;
                                buffer2[6] = 1;
                                buffer2[7] = 0x10;
                                buffer2[8] = 0;
                                buffer2[9] = 12;
                                buffer2[10] = 0;
                                buffer2[11] = 0x16;
                                buffer2[12] = 0x2c;
                                // Values go out as unsigned tenths, so 25.5 gives 255.
                                // Convert.ToUInt16 throws OverflowException for any negative
                                // tenths value or any value above 65535. That throw lands in the
                                // outer catch, which logs it, ends the batch for all remaining
                                // devices and skips the completion box.
                                num = Convert.ToUInt16((float) (tag.TempTopAlarmValue * 10f));
                                buffer2[13] = (byte) (num >> 8);
                                buffer2[14] = (byte) (num & 0xff);
                                buffer2[15] = 0;
                                // Enable words are 0x00 followed by 1 or 0, because Convert.ToByte
                                // turns true into 1.
                                buffer2[0x10] = Convert.ToByte(tag.TempTopEn);
                                num = Convert.ToUInt16((float) (tag.TempButAlarmValue * 10f));
                                buffer2[0x11] = (byte) (num >> 8);
                                buffer2[0x12] = (byte) (num & 0xff);
                                buffer2[0x13] = 0;
                                buffer2[20] = Convert.ToByte(tag.TempButEn);
                                num = Convert.ToUInt16((float) (tag.HumiTopAlarmValue * 10f));
                                buffer2[0x15] = (byte) (num >> 8);
                                buffer2[0x16] = (byte) (num & 0xff);
                                buffer2[0x17] = 0;
                                buffer2[0x18] = Convert.ToByte(tag.HumiTopEn);
                                num = Convert.ToUInt16((float) (tag.HumiButAlarmValue * 10f));
                                buffer2[0x19] = (byte) (num >> 8);
                                buffer2[0x1a] = (byte) (num & 0xff);
                                buffer2[0x1b] = 0;
                                buffer2[0x1c] = Convert.ToByte(tag.HumiButEn);
                                buffer2[0x1d] = 0;
                                buffer2[30] = 0;
                                buffer2[0x1f] = 0;
                                buffer2[0x20] = 0;
                                buffer2[0x21] = 0;
                                buffer2[0x22] = 0;
                                buffer2[0x23] = 0;
                                buffer2[0x24] = 0;
                                buffer2[0x25] = 0;
                                buffer2[0x26] = 0;
                                buffer2[0x27] = 0;
                                buffer2[40] = 0;
                                buffer2[0x29] = 0;
                                buffer2[0x2a] = 0;
                                buffer2[0x2b] = 0;
                                buffer2[0x2c] = 0;
                                buffer2[0x2d] = 0;
                                buffer2[0x2e] = 0;
                                // No offset is added to the adjusts here, unlike the +128 used by
                                // AS5485_DownData. A TempAdjust of +1.5 goes out as 15 (0x00
                                // 0x0F), while -1.5 gives -15, which throws as described above.
                                num = Convert.ToUInt16((float) (tag.TempAdjust * 10f));
                                buffer2[0x2f] = (byte) (num >> 8);
                                buffer2[0x30] = (byte) (num & 0xff);
                                num = Convert.ToUInt16((float) (tag.HumiAdjust * 10f));
                                buffer2[0x31] = (byte) (num >> 8);
                                buffer2[50] = (byte) (num & 0xff);
                                // Intervals go out unscaled, so an AlarmSaveFrq of 30 becomes 0x00
                                // 0x1E and a NormalSaveFrq of 300 becomes 0x01 0x2C.
                                num = Convert.ToUInt16(tag.AlarmSaveFrq);
                                buffer2[0x33] = (byte) (num >> 8);
                                buffer2[0x34] = (byte) (num & 0xff);
                                num = Convert.ToUInt16(tag.NormalSaveFrq);
                                buffer2[0x35] = (byte) (num >> 8);
                                buffer2[0x36] = (byte) (num & 0xff);
                                buffer2[0x37] = 0;
                                // SaveMode takes one byte after a zero high byte. The download
                                // handlers store it as SelectedIndex + 1, so it is 1, 2 or 3
                                // unless a read-back stored another number.
                                buffer2[0x38] = Convert.ToByte(tag.SaveMode);
                                // Success depends only on the call returning 12; the reply bytes
                                // themselves are not inspected. The 57-byte frame length is passed
                                // explicitly.
                                if (Communication.WriteUdp(tag.IPAddress, tag.Port, buffer2, ref buffer4, 0x39, 12, 0x3e8) == 12)
                                {
                                    this.listView1.CheckedItems[i].ImageIndex = 1;
                                    this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步完成");
                                }
                                else
                                {
                                    this.listView1.CheckedItems[i].ImageIndex = 2;
                                    this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步失败");
                                }
                            }
                            else
                            {
                                // Any DevCommMode other than 0 is marked failed without sending
                                // anything.
                                this.listView1.CheckedItems[i].ImageIndex = 2;
                                this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("中转模式无法同步");
                            }
                            break;

                        case DeviceModel.DeviceType.THD_HM:
                            if (tag.DevCommMode == 0)
                            {
                                // 53 bytes, the frame size PC2DEV_1585 fills. Passing
                                // buffer.Length sends the whole array.
                                buffer = new byte[0x35];
                                // Waits for Communication.Waiting to clear, pumping messages so
                                // the form keeps repainting. After 5000 polls with Sleep(1), at
                                // least about 5 s, it shows the busy message and returns. That
                                // abandons the remaining devices without the completion box.
                                // MyControl.Important has not yet been set at that point.
                                while (Communication.Waiting)
                                {
                                    Application.DoEvents();
                                    Thread.Sleep(1);
                                    if (timeOut++ >= 0x1388)
                                    {
                                        MessageBox.Show(Lauguage.Lan.GetEn("线路忙请稍后再试！"), Lauguage.Lan.GetEn("超时"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        return;
                                    }
                                }
                                // Important is set only around the WritePort exchange. It is
                                // cleared right after an 8-byte reply and again after the branch,
                                // so every path through here leaves it false.
                                MyControl.Important = true;
                                // Builds the serial write frame from the values already stored in
                                // tag. Nothing on the form is read on this path.
                                Register.PC2DEV_1585(tag, ref buffer);
                                // The call must return exactly 8 bytes with a valid CRC. Eight
                                // bytes with a bad CRC leave the row's icon and text as they were.
                                if (Communication.WritePort(buffer, ref buffer4, buffer.Length, 8, 50) == 8)
                                {
                                    MyControl.Important = false;
                                    // A valid CRC on the 8-byte reply is the only success test.
                                    // The reply's contents are not compared with the request.
                                    if (CRC.checkCRC(ref buffer4, 8))
                                    {
                                        this.listView1.CheckedItems[i].ImageIndex = 1;
                                        this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步完成");
                                    }
                                }
                                else
                                {
                                    // Any reply length other than 8, including no reply at all,
                                    // counts as failure.
                                    this.listView1.CheckedItems[i].ImageIndex = 2;
                                    this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步失败");
                                }
                                MyControl.Important = false;
                            }
                            else
                            {
                                // Tries each enumerated driver in turn and stops at the first
                                // whose SetConfigData returns 0. If no driver is found (count 0 or
                                // less), the row keeps its previous icon and text.
                                int num5 = Communication.EnumDrivers();
                                bool flag = false;
                                if (num5 > 0)
                                {
                                    // 64-byte buffer filled by PC2DEV_1585USB and handed to each
                                    // driver in turn.
                                    buffer = new byte[0x40];
                                    Register.PC2DEV_1585USB(tag, ref buffer);
                                    int num6 = 0;
                                    while (num6 < num5)
                                    {
                                        // Selects driver n. SetConfigData then works with
                                        // whichever driver was opened last, so the open must come
                                        // first.
                                        Communication.OpenDrivers(num6);
                                        // ref buffer[0] hands the call the start of the array. A
                                        // return of 0 means the driver took the data.
                                        if (Communication.SetConfigData(ref buffer[0]) == 0)
                                        {
                                            flag = true;
                                            break;
                                        }
                                        num6++;
                                    }
                                    if (flag)
                                    {
                                        this.listView1.CheckedItems[i].ImageIndex = 1;
                                        this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步完成");
                                    }
                                    else
                                    {
                                        this.listView1.CheckedItems[i].ImageIndex = 2;
                                        this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步失败");
                                    }
                                }
                            }
                            break;

                        case DeviceModel.DeviceType.TP400_TH:
                            // TP400_TH has no DevCommMode branch. It always uses the serial port
                            // and the 47-byte frame filled by PC2DEV_1485.
                            buffer = new byte[0x2f];
                            while (Communication.Waiting)
                            {
                                Application.DoEvents();
                                Thread.Sleep(1);
                                if (timeOut++ >= 0x1388)
                                {
                                    MessageBox.Show(Lauguage.Lan.GetEn("线路忙请稍后再试！"), Lauguage.Lan.GetEn("超时"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    return;
                                }
                            }
                            MyControl.Important = true;
                            Register.PC2DEV_1485(tag, ref buffer);
                            // Uses the same 8-byte acknowledgement and CRC rule as the THD_HM
                            // serial path, with 50 as the timeout argument.
                            if (Communication.WritePort(buffer, ref buffer4, buffer.Length, 8, 50) == 8)
                            {
                                MyControl.Important = false;
                                if (CRC.checkCRC(ref buffer4, 8))
                                {
                                    this.listView1.CheckedItems[i].ImageIndex = 1;
                                    this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步完成");
                                }
                            }
                            else
                            {
                                this.listView1.CheckedItems[i].ImageIndex = 2;
                                this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步失败");
                            }
                            MyControl.Important = false;
                            break;

                        case DeviceModel.DeviceType.RD310:
                            // Sends the values already in tag. SetMH6401C does no range checks
                            // beyond its Int16 conversions, so values stored by a read-back go out
                            // unchanged.
                            if (this.SetMH6401C(tag))
                            {
                                this.listView1.CheckedItems[i].ImageIndex = 1;
                                this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步完成");
                            }
                            else
                            {
                                this.listView1.CheckedItems[i].ImageIndex = 2;
                                this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步失败");
                            }
                            break;

                        case DeviceModel.DeviceType.TP711IRDA:
                        case DeviceModel.DeviceType.EM710G_1Fatial:
                            break;
                    }
                    // Leaves 200 ms between devices.
                    Thread.Sleep(200);
                }
                // Reached only when every checked device was handled without an early return or an
                // exception.
                MessageBox.Show(Lauguage.Lan.GetEn("参数同步完成！"), Lauguage.Lan.GetEn("完成"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                MyControl.Important = false;
            }
            catch (Exception exception)
            {
                // Errors are recorded through Program.ErrorDlg with the method name, the time, the
                // message, the source and the stack trace. No message box is shown, and rows not
                // yet reached keep their earlier status.
                ErrorInfo errorInfo = new ErrorInfo {
                    SubName = "btn_PC2DEV_Click",
                    ErrDateTime = DateTime.Now,
                    Point = exception.Message,
                    Contex = exception.Source + "\n\r"
                };
                errorInfo.Contex += exception.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(errorInfo);
            }
        }

        /// <summary>
        /// Ticks every row now in the list. After filtering, that is only the rows whose names
        /// matched.
        /// </summary>
        private void btn_All_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.listView1.Items.Count; i++)
            {
                ListViewItem itme = this.listView1.Items[i];
                itme.Checked = true;
            }
        }

        /// <summary>
        /// Inverts each row's tick, again only for rows now in the list.
        /// </summary>
        private void btn_Xor_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.listView1.Items.Count; i++)
            {
                ListViewItem itme = this.listView1.Items[i];
                itme.Checked = !itme.Checked;
            }
        }

        /// <summary>
        /// Clears the tick on every row now in the list.
        /// </summary>
        private void btn_Not_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.listView1.Items.Count; i++)
            {
                ListViewItem itme = this.listView1.Items[i];
                itme.Checked = false;
            }
        }

        /// <summary>
        /// Copies the form's alarm and logging fields into each checked device and sends them. The
        /// limits are validated once, before the loop. AlarmPresetName is set on every checked
        /// device, including types that are passed over or fail. For RD310, THD_HM, TP400_TH, TP501E
        /// and MEL101N the form values are stored in tag before sending, so the ModuleInfo keeps them
        /// even when the send fails.
        /// </summary>
        private void btn_Down2DEV_Click(object sender, EventArgs e)
        {
            // A busy-wait counter shared by all serial rows in the batch, as in btn_PC2DEV_Click.
            // A slow line on early rows leaves less waiting time for later ones.
            int timeOut = 0;
            ushort num = 0;
            // Serial frame. It is replaced per row with the size each Register builder fills, 53
            // bytes for THD_HM serial and 47 for TP400_TH.
            byte[] buffer = new byte[0x35];
            // 53-byte UDP frame. Every byte is rewritten for each TP501E or MEL101N row.
            byte[] buffer2 = new byte[0x35];
            byte[] buffer3 = new byte[2];
            // Reply buffer passed by ref to each UDP and serial exchange.
            byte[] buffer4 = new byte[8];
            // The steps run in this order: if nothing is ticked the handler returns silently, then
            // it asks for confirmation, then it validates the limits inside the try. A rejected
            // limit therefore appears only after the user has said Yes.
            if (this.listView1.CheckedItems.Count <= 0)
            {
                return;
            }
            if (MessageBox.Show(Lauguage.Lan.GetEn("真的要下载上面设定的参数到选定的设备吗？"), Lauguage.Lan.GetEn("警告"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
            {
                return;
            }
            try
            {
                // Validated before any device is touched, so a rejected pair changes no ModuleInfo
                // at all.
                if (!this.CheckAlarmValue())
                {
                    MessageBox.Show(Lauguage.Lan.GetEn("报警值设置错误下限不能大于或等于上限！"), Lauguage.Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                for (int i = 0; i < this.listView1.CheckedItems.Count; i++)
                {
                    ModuleInfo tag = (ModuleInfo) this.listView1.CheckedItems[i].Tag;
                    // With no preset chosen, the drop-down's Text is empty, so an empty name is
                    // stored.
                    tag.AlarmPresetName = this.cmb_AlarmPresets.Text;
                    switch (tag.DevType)
                    {
                        case DeviceModel.DeviceType.RD310:
                            // Decimal to float: 25.5 in the box becomes 25.5f. The same copy block
                            // is repeated for each type that sends, so a field added to one case
                            // must be added to the others.
                            tag.TempTopAlarmValue = (float) this.num_TempTop.Value;
                            tag.TempButAlarmValue = (float) this.num_TempBut.Value;
                            tag.HumiTopAlarmValue = (float) this.num_HumiTop.Value;
                            tag.HumiButAlarmValue = (float) this.num_HumiBut.Value;
                            tag.TempTopEn = this.chk_TempTop.Checked;
                            tag.TempButEn = this.chk_TempBut.Checked;
                            tag.HumiTopEn = this.chk_HumiTop.Checked;
                            tag.HumiButEn = this.chk_HumiBut.Checked;
                            // The cast drops any fraction and would throw if the value did not fit
                            // in a ushort.
                            tag.DelayOutput = (ushort) this.num_DelayOutput.Value;
                            tag.TempAdjust = (float) this.num_TempAdjust.Value;
                            tag.HumiAdjust = (float) this.num_HumiAdjust.Value;
                            tag.BuzzerEn = this.chk_Buzzer.Checked;
                            // Sends SelectedIndex + 1, so the three save-mode entries map to 1, 2
                            // and 3.
                            tag.SaveMode = this.cmb_SaveMode.SelectedIndex + 1;
                            // The int casts take whole intervals from the boxes. The designer
                            // defaults are 30 for the normal interval and 1 for the alarm
                            // interval.
                            tag.NormalSaveFrq = (int) this.num_SaveFrq.Value;
                            tag.AlarmSaveFrq = (int) this.num_AlarmFrq.Value;
                            // Sends the values just copied over TCP to ParentID. On failure, tag
                            // keeps the new values anyway.
                            if (this.SetMH6401C(tag))
                            {
                                this.listView1.CheckedItems[i].ImageIndex = 1;
                                this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步完成");
                            }
                            else
                            {
                                this.listView1.CheckedItems[i].ImageIndex = 2;
                                this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步失败");
                            }
                            break;

                        case DeviceModel.DeviceType.TP501E:
                        // This branch does not test DevCommMode, so the UDP frame is sent in every
                        // mode. SaveMode and both save intervals are neither copied into tag nor
                        // sent for these types.
                        case DeviceModel.DeviceType.MEL101N:
                            // DoEvents lets the status text paint before the UDP call blocks.
                            this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("正在同步");
                            Application.DoEvents();
                            tag.TempTopAlarmValue = (float) this.num_TempTop.Value;
                            tag.TempButAlarmValue = (float) this.num_TempBut.Value;
                            tag.HumiTopAlarmValue = (float) this.num_HumiTop.Value;
                            tag.HumiButAlarmValue = (float) this.num_HumiBut.Value;
                            tag.TempTopEn = this.chk_TempTop.Checked;
                            tag.TempButEn = this.chk_TempBut.Checked;
                            tag.HumiTopEn = this.chk_HumiTop.Checked;
                            tag.HumiButEn = this.chk_HumiBut.Checked;
                            tag.DelayOutput = (ushort) this.num_DelayOutput.Value;
                            tag.TempAdjust = (float) this.num_TempAdjust.Value;
                            tag.HumiAdjust = (float) this.num_HumiAdjust.Value;
                            tag.BuzzerEn = this.chk_Buzzer.Checked;
                            // Bytes 0–5 are the fixed prefix, and the inner frame starts at 6 with
                            // 1 in the address slot. Value/enable pairs fill 13–28, the adjusts
                            // 29–32, DelayOutput 33–34, and the buzzer 35–36. Zeros fill 37–52,
                            // and all 53 bytes go out with no CRC.
                            buffer2[0] = 3;
                            buffer2[1] = 0x39;
                            buffer2[2] = 0;
                            buffer2[3] = 0;
                            buffer2[4] = 0;
                            buffer2[5] = 6;
                            buffer2[6] = 1;
                            buffer2[7] = 0x10;
                            buffer2[8] = 0;
                            buffer2[9] = 12;
                            buffer2[10] = 0;
                            buffer2[11] = 30;
                            buffer2[12] = 60;
                            // A negative limit, such as a bottom of -10.0, gives -100 and throws.
                            // The outer catch logs it and the batch stops, with tag already
                            // holding the new values and no completion box shown.
                            num = Convert.ToUInt16((float) (tag.TempTopAlarmValue * 10f));
                            buffer2[13] = (byte) (num >> 8);
                            buffer2[14] = (byte) (num & 0xff);
                            buffer2[15] = 0;
                            buffer2[0x10] = Convert.ToByte(tag.TempTopEn);
                            num = Convert.ToUInt16((float) (tag.TempButAlarmValue * 10f));
                            buffer2[0x11] = (byte) (num >> 8);
                            buffer2[0x12] = (byte) (num & 0xff);
                            buffer2[0x13] = 0;
                            buffer2[20] = Convert.ToByte(tag.TempButEn);
                            num = Convert.ToUInt16((float) (tag.HumiTopAlarmValue * 10f));
                            buffer2[0x15] = (byte) (num >> 8);
                            buffer2[0x16] = (byte) (num & 0xff);
                            buffer2[0x17] = 0;
                            buffer2[0x18] = Convert.ToByte(tag.HumiTopEn);
                            num = Convert.ToUInt16((float) (tag.HumiButAlarmValue * 10f));
                            buffer2[0x19] = (byte) (num >> 8);
                            buffer2[0x1a] = (byte) (num & 0xff);
                            buffer2[0x1b] = 0;
                            buffer2[0x1c] = Convert.ToByte(tag.HumiButEn);
                            // Adjusts are sent as unsigned tenths with no offset, so any negative
                            // adjust throws the same way. A +2.0 adjust goes out as 20, which is
                            // 0x00 0x14.
                            num = Convert.ToUInt16((float) (tag.TempAdjust * 10f));
                            buffer2[0x1d] = (byte) (num >> 8);
                            buffer2[30] = (byte) (num & 0xff);
                            num = Convert.ToUInt16((float) (tag.HumiAdjust * 10f));
                            buffer2[0x1f] = (byte) (num >> 8);
                            buffer2[0x20] = (byte) (num & 0xff);
                            // DelayOutput is already a ushort and is sent as is, so 60 becomes
                            // 0x00 0x3C.
                            num = Convert.ToUInt16(tag.DelayOutput);
                            buffer2[0x21] = (byte) (num >> 8);
                            buffer2[0x22] = (byte) (num & 0xff);
                            buffer2[0x23] = 0;
                            // The buzzer enable uses the same 0x00-then-1-or-0 word as the alarm
                            // enables.
                            buffer2[0x24] = Convert.ToByte(tag.BuzzerEn);
                            buffer2[0x25] = 0;
                            buffer2[0x26] = 0;
                            buffer2[0x27] = 0;
                            buffer2[0x28] = 0;
                            buffer2[0x29] = 0;
                            buffer2[0x2a] = 0;
                            buffer2[0x2b] = 0;
                            buffer2[0x2c] = 0;
                            buffer2[0x2d] = 0;
                            buffer2[0x2e] = 0;
                            buffer2[0x2f] = 0;
                            buffer2[0x30] = 0;
                            buffer2[0x31] = 0;
                            buffer2[50] = 0;
                            buffer2[0x33] = 0;
                            buffer2[0x34] = 0;
                            // All 53 bytes are sent. A 12-byte reply counts as success, and its
                            // contents are not checked.
                            if (Communication.WriteUdp(tag.IPAddress, tag.Port, buffer2, ref buffer4, buffer2.Length, 12, 0x3e8) == 12)
                            {
                                this.listView1.CheckedItems[i].ImageIndex = 1;
                                this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步完成");
                            }
                            else
                            {
                                this.listView1.CheckedItems[i].ImageIndex = 2;
                                this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步失败");
                            }
                            break;

                        case DeviceModel.DeviceType.THD_HM:
                            if (tag.DevCommMode == 0)
                            {
                                buffer = new byte[0x35];
                                // The same busy wait as in btn_PC2DEV_Click, drawing on the single
                                // timeOut count for the whole batch. An early return here leaves
                                // this and later devices' ModuleInfo unchanged but earlier ones
                                // already updated.
                                while (Communication.Waiting)
                                {
                                    Application.DoEvents();
                                    Thread.Sleep(1);
                                    if (timeOut++ >= 0x1388)
                                    {
                                        MessageBox.Show(Lauguage.Lan.GetEn("线路忙请稍后再试！"), Lauguage.Lan.GetEn("超时"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        return;
                                    }
                                }
                                MyControl.Important = true;
                                // Form values are copied only after the line is free. If the busy
                                // wait gives up, this device's ModuleInfo is left as it was.
                                tag.TempTopAlarmValue = (float) this.num_TempTop.Value;
                                tag.TempButAlarmValue = (float) this.num_TempBut.Value;
                                tag.HumiTopAlarmValue = (float) this.num_HumiTop.Value;
                                tag.HumiButAlarmValue = (float) this.num_HumiBut.Value;
                                tag.TempTopEn = this.chk_TempTop.Checked;
                                tag.TempButEn = this.chk_TempBut.Checked;
                                tag.HumiTopEn = this.chk_HumiTop.Checked;
                                tag.HumiButEn = this.chk_HumiBut.Checked;
                                tag.DelayOutput = (ushort) this.num_DelayOutput.Value;
                                tag.TempAdjust = (float) this.num_TempAdjust.Value;
                                tag.HumiAdjust = (float) this.num_HumiAdjust.Value;
                                tag.BuzzerEn = this.chk_Buzzer.Checked;
                                tag.SaveMode = this.cmb_SaveMode.SelectedIndex + 1;
                                tag.NormalSaveFrq = (int) this.num_SaveFrq.Value;
                                tag.AlarmSaveFrq = (int) this.num_AlarmFrq.Value;
                                // Builds the serial frame from the values just stored in tag.
                                // Unlike the UDP path, this one also carries the save mode and
                                // intervals copied above.
                                Register.PC2DEV_1585(tag, ref buffer);
                                if (Communication.WritePort(buffer, ref buffer4, buffer.Length, 8, 50) == 8)
                                {
                                    MyControl.Important = false;
                                    if (CRC.checkCRC(ref buffer4, 8))
                                    {
                                        this.listView1.CheckedItems[i].ImageIndex = 1;
                                        this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步完成");
                                    }
                                }
                                else
                                {
                                    this.listView1.CheckedItems[i].ImageIndex = 2;
                                    this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步失败");
                                }
                                MyControl.Important = false;
                            }
                            else
                            {
                                // In USB mode the form values are copied only when at least one
                                // driver is found.
                                int num7 = Communication.EnumDrivers();
                                bool flag = false;
                                if (num7 > 0)
                                {
                                    // 64-byte buffer filled by PC2DEV_1585USB.
                                    buffer = new byte[0x40];
                                    tag.TempTopAlarmValue = (float) this.num_TempTop.Value;
                                    tag.TempButAlarmValue = (float) this.num_TempBut.Value;
                                    tag.HumiTopAlarmValue = (float) this.num_HumiTop.Value;
                                    tag.HumiButAlarmValue = (float) this.num_HumiBut.Value;
                                    tag.TempTopEn = this.chk_TempTop.Checked;
                                    tag.TempButEn = this.chk_TempBut.Checked;
                                    tag.HumiTopEn = this.chk_HumiTop.Checked;
                                    tag.HumiButEn = this.chk_HumiBut.Checked;
                                    tag.DelayOutput = (ushort) this.num_DelayOutput.Value;
                                    tag.TempAdjust = (float) this.num_TempAdjust.Value;
                                    tag.HumiAdjust = (float) this.num_HumiAdjust.Value;
                                    tag.BuzzerEn = this.chk_Buzzer.Checked;
                                    tag.SaveMode = this.cmb_SaveMode.SelectedIndex + 1;
                                    tag.NormalSaveFrq = (int) this.num_SaveFrq.Value;
                                    tag.AlarmSaveFrq = (int) this.num_AlarmFrq.Value;
                                    Register.PC2DEV_1585USB(tag, ref buffer);
                                    int num8 = 0;
                                    while (num8 < num7)
                                    {
                                        Communication.OpenDrivers(num8);
                                        // The first driver whose SetConfigData returns 0 takes the
                                        // settings. Later drivers are not tried.
                                        if (Communication.SetConfigData(ref buffer[0]) == 0)
                                        {
                                            flag = true;
                                            break;
                                        }
                                        num8++;
                                    }
                                    if (flag)
                                    {
                                        this.listView1.CheckedItems[i].ImageIndex = 1;
                                        this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步完成");
                                    }
                                    else
                                    {
                                        this.listView1.CheckedItems[i].ImageIndex = 2;
                                        this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步失败");
                                    }
                                }
                            }
                            break;

                        case DeviceModel.DeviceType.TP400_TH:
                            // 47 bytes for PC2DEV_1485. This type has no USB alternative and no
                            // DevCommMode test.
                            buffer = new byte[0x2f];
                            while (Communication.Waiting)
                            {
                                Application.DoEvents();
                                Thread.Sleep(1);
                                if (timeOut++ >= 0x1388)
                                {
                                    MessageBox.Show(Lauguage.Lan.GetEn("线路忙请稍后再试！"), Lauguage.Lan.GetEn("超时"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    return;
                                }
                            }
                            MyControl.Important = true;
                            // Values are copied only after the busy wait, as for THD_HM serial, so
                            // a busy-line return leaves this device's ModuleInfo unchanged.
                            tag.TempTopAlarmValue = (float) this.num_TempTop.Value;
                            tag.TempButAlarmValue = (float) this.num_TempBut.Value;
                            tag.HumiTopAlarmValue = (float) this.num_HumiTop.Value;
                            tag.HumiButAlarmValue = (float) this.num_HumiBut.Value;
                            tag.TempTopEn = this.chk_TempTop.Checked;
                            tag.TempButEn = this.chk_TempBut.Checked;
                            tag.HumiTopEn = this.chk_HumiTop.Checked;
                            tag.HumiButEn = this.chk_HumiBut.Checked;
                            tag.DelayOutput = (ushort) this.num_DelayOutput.Value;
                            tag.TempAdjust = (float) this.num_TempAdjust.Value;
                            tag.HumiAdjust = (float) this.num_HumiAdjust.Value;
                            tag.BuzzerEn = this.chk_Buzzer.Checked;
                            tag.SaveMode = this.cmb_SaveMode.SelectedIndex + 1;
                            tag.NormalSaveFrq = (int) this.num_SaveFrq.Value;
                            tag.AlarmSaveFrq = (int) this.num_AlarmFrq.Value;
                            Register.PC2DEV_1485(tag, ref buffer);
                            if (Communication.WritePort(buffer, ref buffer4, buffer.Length, 8, 50) == 8)
                            {
                                MyControl.Important = false;
                                if (CRC.checkCRC(ref buffer4, 8))
                                {
                                    this.listView1.CheckedItems[i].ImageIndex = 1;
                                    this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步完成");
                                }
                            }
                            else
                            {
                                this.listView1.CheckedItems[i].ImageIndex = 2;
                                this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步失败");
                            }
                            MyControl.Important = false;
                            break;

                        case DeviceModel.DeviceType.TP711IRDA:
                        case DeviceModel.DeviceType.EM710G_1Fatial:
                            break;
                    }
                }
                // Cleared before the completion box. The serial paths have already cleared it, so
                // this mainly matters if the loop ran no serial device.
                MyControl.Important = false;
                MessageBox.Show(Lauguage.Lan.GetEn("参数同步完成！"), Lauguage.Lan.GetEn("完成"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception exception)
            {
                // Logs the failure as btn_PC2DEV_Click does. Devices after the failing one are
                // neither stored nor sent.
                ErrorInfo errorInfo = new ErrorInfo {
                    SubName = "btn_Down2DEV_Click",
                    ErrDateTime = DateTime.Now,
                    Point = exception.Message,
                    Contex = exception.Source + "\n\r"
                };
                errorInfo.Contex += exception.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(errorInfo);
            }
        }

        /// <summary>
        /// Builds a 47-byte write frame for one device but does not send it. Byte 0 is the address
        /// and byte 1 is 0x10. Bytes 2–3 hold 12 and bytes 4–5 hold 19 (0x13). Byte 6 holds 38
        /// (0x26): twice that count, and the length of the data at 7–44. The CRC goes in 45–46. On
        /// any exception the error is logged and a zero-length array is returned, so callers must
        /// check Length before sending.
        /// </summary>
        public byte[] AS5485_DownData(ModuleInfo Dev)
        {
            ushort num2;
            // Every one of the 47 bytes is written below before the CRC is added, so no stale data
            // can leak into the frame.
            byte[] buffer = new byte[0x2f];
            byte[] buffer2 = new byte[2];
            buffer[0] = (byte) Dev.Address;
            buffer[1] = 0x10;
            buffer[2] = 0;
            buffer[3] = 12;
            buffer[4] = 0;
            buffer[5] = 0x13;
            buffer[6] = 0x26;
            try
            {
                // This one float variable is reused for every scaled value, not only for the top
                // temperature limit.
                float tempTopAlarmValue = Dev.TempTopAlarmValue;
                // Temperatures are sent as tenths plus 2000, so the word never goes negative. 25.5
                // becomes 255 + 2000 = 2255 (0x08 0xCF), and -10.0 becomes 2000 - 100 = 1900 (0x07
                // 0x6C). Both branches give 2000 + 10 × value, so the control range -100..200 maps
                // to 1000..4000.
                if (tempTopAlarmValue >= 0f)
                {
                    tempTopAlarmValue *= 10f;
                    tempTopAlarmValue += 2000f;
                    // Convert.ToUInt16 rounds half to even. For example, 25.25 gives 252.5 + 2000
                    // = 2252.5, which is sent as 2252.
                    num2 = Convert.ToUInt16(tempTopAlarmValue);
                    buffer[7] = (byte) (num2 >> 8);
                    buffer[8] = (byte) (num2 & 0xff);
                }
                else
                {
                    tempTopAlarmValue *= 10f;
                    tempTopAlarmValue = Math.Abs(tempTopAlarmValue);
                    // Math.Abs followed by the subtraction equals adding 10 × value, so -0.5 gives
                    // 2000 - 5 = 1995.
                    tempTopAlarmValue = 2000f - tempTopAlarmValue;
                    num2 = Convert.ToUInt16(tempTopAlarmValue);
                    buffer[7] = (byte) (num2 >> 8);
                    buffer[8] = (byte) (num2 & 0xff);
                }
                // Enable words are 0x0000 or 0x0001.
                if (Dev.TempTopEn)
                {
                    buffer[9] = 0;
                    buffer[10] = 1;
                }
                else
                {
                    buffer[9] = 0;
                    buffer[10] = 0;
                }
                // The bottom temperature limit goes to bytes 11–12 under the same +2000 rule.
                tempTopAlarmValue = Dev.TempButAlarmValue;
                if (tempTopAlarmValue >= 0f)
                {
                    tempTopAlarmValue *= 10f;
                    tempTopAlarmValue += 2000f;
                    num2 = Convert.ToUInt16(tempTopAlarmValue);
                    buffer[11] = (byte) (num2 >> 8);
                    buffer[12] = (byte) (num2 & 0xff);
                }
                else
                {
                    tempTopAlarmValue *= 10f;
                    tempTopAlarmValue = Math.Abs(tempTopAlarmValue);
                    tempTopAlarmValue = 2000f - tempTopAlarmValue;
                    num2 = Convert.ToUInt16(tempTopAlarmValue);
                    buffer[11] = (byte) (num2 >> 8);
                    buffer[12] = (byte) (num2 & 0xff);
                }
                if (Dev.TempButEn)
                {
                    buffer[13] = 0;
                    buffer[14] = 1;
                }
                else
                {
                    buffer[13] = 0;
                    buffer[14] = 0;
                }
                // Humidity has no offset, so 85.0 gives 850, sent as 0x03 0x52. A negative
                // humidity throws, and the method returns an empty array.
                num2 = Convert.ToUInt16((float) (Dev.HumiTopAlarmValue * 10f));
                buffer[15] = (byte) (num2 >> 8);
                buffer[0x10] = (byte) (num2 & 0xff);
                if (Dev.HumiTopEn)
                {
                    buffer[0x11] = 0;
                    buffer[0x12] = 1;
                }
                else
                {
                    buffer[0x11] = 0;
                    buffer[0x12] = 0;
                }
                // The bottom humidity limit takes bytes 19–20 and its enable word 21–22.
                num2 = Convert.ToUInt16((float) (Dev.HumiButAlarmValue * 10f));
                buffer[0x13] = (byte) (num2 >> 8);
                buffer[20] = (byte) (num2 & 0xff);
                if (Dev.HumiButEn)
                {
                    buffer[0x15] = 0;
                    buffer[0x16] = 1;
                }
                else
                {
                    buffer[0x15] = 0;
                    buffer[0x16] = 0;
                }
                // Bytes 23–38 are sent as zeros.
                buffer[0x17] = 0;
                buffer[0x18] = 0;
                buffer[0x19] = 0;
                buffer[0x1a] = 0;
                buffer[0x1b] = 0;
                buffer[0x1c] = 0;
                buffer[0x1d] = 0;
                buffer[30] = 0;
                buffer[0x1f] = 0;
                buffer[0x20] = 0;
                buffer[0x21] = 0;
                buffer[0x22] = 0;
                buffer[0x23] = 0;
                buffer[0x24] = 0;
                buffer[0x25] = 0;
                buffer[0x26] = 0;
                // DelayOutput is sent as a raw word at bytes 39–40, so 60 becomes 0x00 0x3C.
                num2 = Dev.DelayOutput;
                buffer[0x27] = (byte) (num2 >> 8);
                buffer[40] = (byte) (num2 & 0xff);
                tempTopAlarmValue = Dev.TempAdjust;
                // Calibration offsets are sent as tenths plus 128: +1.5 gives 143, -2.0 gives 108,
                // and -12.8 gives 0. Below -12.8 the sum is negative, Convert.ToUInt16 throws, and
                // the catch returns an empty array.
                if (tempTopAlarmValue >= 0f)
                {
                    tempTopAlarmValue *= 10f;
                    tempTopAlarmValue = 128f + tempTopAlarmValue;
                    num2 = Convert.ToUInt16(tempTopAlarmValue);
                    buffer[0x29] = (byte) (num2 >> 8);
                    buffer[0x2a] = (byte) (num2 & 0xff);
                }
                else
                {
                    // Multiplying by -10 gives the positive size of the offset, so 128 minus it
                    // equals 128 + 10 × value, the same as the positive branch.
                    tempTopAlarmValue *= -10f;
                    tempTopAlarmValue = 128f - tempTopAlarmValue;
                    num2 = Convert.ToUInt16(tempTopAlarmValue);
                    buffer[0x29] = (byte) (num2 >> 8);
                    buffer[0x2a] = (byte) (num2 & 0xff);
                }
                // The humidity offset at bytes 43–44 uses the same +128 rule as the temperature
                // offset at 41–42.
                tempTopAlarmValue = Dev.HumiAdjust;
                if (tempTopAlarmValue >= 0f)
                {
                    tempTopAlarmValue *= 10f;
                    tempTopAlarmValue = 128f + tempTopAlarmValue;
                    num2 = Convert.ToUInt16(tempTopAlarmValue);
                    buffer[0x2b] = (byte) (num2 >> 8);
                    buffer[0x2c] = (byte) (num2 & 0xff);
                }
                else
                {
                    tempTopAlarmValue *= -10f;
                    tempTopAlarmValue = 128f - tempTopAlarmValue;
                    num2 = Convert.ToUInt16(tempTopAlarmValue);
                    buffer[0x2b] = (byte) (num2 >> 8);
                    buffer[0x2c] = (byte) (num2 & 0xff);
                }
                // CRC over bytes 0–44, stored in the two last bytes.
                byte[] buffer3 = CRC.calculateCRC(ref buffer, 0x2d);
                buffer[0x2d] = buffer3[0];
                buffer[0x2e] = buffer3[1];
                return buffer;
            }
            catch (Exception exception)
            {
                ErrorInfo errorInfo = new ErrorInfo {
                    SubName = "AS5485_DownData",
                    ErrDateTime = DateTime.Now,
                    Point = exception.Message,
                    Contex = exception.Source + "\n\r"
                };
                errorInfo.Contex += exception.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(errorInfo);
                return new byte[0];
            }
        }

        /// <summary>
        /// Reads settings back from each checked device into its ModuleInfo and stores that in
        /// Program.Param.Controls, then sets UpdateType to 1. Any exception ends the batch in the
        /// catch, which logs it.
        /// </summary>
        private void btn_DEV2PC_Click(object sender, EventArgs e)
        {
            // 8-byte read request for the serial and TCP paths. The USB path replaces it with a
            // 64-byte array, which later serial and TCP rows reuse, but they still write and send
            // only its first 8 bytes.
            byte[] buffer = new byte[8];
            byte[] buffer2 = new byte[2];
            // Reply buffer of up to 100 bytes. The serial and TCP paths expect 49 or 43 bytes in
            // it.
            byte[] buffer3 = new byte[100];
            if (this.listView1.CheckedItems.Count <= 0)
            {
                return;
            }
            if (MessageBox.Show(Lauguage.Lan.GetEn("真的要从设备上同步参数到系统吗？"), Lauguage.Lan.GetEn("警告"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
            {
                return;
            }
            try
            {
                for (int i = 0; i < this.listView1.CheckedItems.Count; i++)
                {
                    ModuleInfo info = (ModuleInfo) this.listView1.CheckedItems[i].Tag;
                    this.InsertSysLog(Lauguage.Lan.GetEn("设备同步参数到系统 设备名称:") + info.DevName);
                    switch (info.DevType)
                    {
                        case DeviceModel.DeviceType.TP501E:
                        case DeviceModel.DeviceType.MEL101N:
                            if (info.DevCommMode == 0)
                            {
                                // Request and reply buffers kept local to this row.
                                byte[] buffer4 = new byte[12];
                                byte[] buffer5 = new byte[0x35];
                                // Bytes 0–5 are a fixed prefix. The inner request starts at byte 6
                                // with 1 in the address slot and otherwise matches the serial read
                                // request (bytes 2–3 hold 12, bytes 4–5 hold 22). No CRC is
                                // appended on this path.
                                buffer4[0] = 3;
                                buffer4[1] = 0x39;
                                buffer4[2] = 0;
                                buffer4[3] = 0;
                                buffer4[4] = 0;
                                buffer4[5] = 6;
                                buffer4[6] = 1;
                                buffer4[7] = 3;
                                buffer4[8] = 0;
                                buffer4[9] = 12;
                                buffer4[10] = 0;
                                buffer4[11] = 0x16;
                                // The reply must be exactly 53 bytes, because the offsets below
                                // assume that layout. Any other length marks the row failed and
                                // leaves info untouched.
                                if (Communication.WriteUdp(info.IPAddress, info.Port, buffer4, ref buffer5, 12, 0x35, 0x3e8) == 0x35)
                                {
                                    // A reply word whose top four bits are all set is read as a
                                    // negative two's-complement number; any other word is read as
                                    // unsigned. For example, bytes 0xFF 0x38 give 65336, minus
                                    // 65536 is -200, which becomes -20.0. A word like 0x8000 does
                                    // not pass the test, so it reads as +3276.8 and is then
                                    // clamped to 200.
                                    if ((buffer5[9] & 240) == 240)
                                    {
                                        ushort num3 = buffer5[9];
                                        num3 = (ushort) (num3 << 8);
                                        num3 += buffer5[10];
                                        info.TempTopAlarmValue = Convert.ToSingle((int) (num3 - 0x10000)) / 10f;
                                        // Clamped to -100..200. These are the same numbers as
                                        // TEMP_MINVALUE and TEMP_MAXVALUE, but written as
                                        // literals, so changing the constants does not move the
                                        // clamps.
                                        if (info.TempTopAlarmValue > 200f)
                                        {
                                            info.TempTopAlarmValue = 200f;
                                        }
                                        if (info.TempTopAlarmValue < -100f)
                                        {
                                            info.TempTopAlarmValue = -100f;
                                        }
                                    }
                                    else
                                    {
                                        ushort num4 = buffer5[9];
                                        num4 = (ushort) (num4 << 8);
                                        num4 += buffer5[10];
                                        info.TempTopAlarmValue = Convert.ToSingle((int) num4) / 10f;
                                        if (info.TempTopAlarmValue > 200f)
                                        {
                                            info.TempTopAlarmValue = 200f;
                                        }
                                        if (info.TempTopAlarmValue < -100f)
                                        {
                                            info.TempTopAlarmValue = -100f;
                                        }
                                    }
                                    // The bottom temperature limit at bytes 13–14 uses the same
                                    // sign rule and the same -100..200 clamp.
                                    if ((buffer5[13] & 240) == 240)
                                    {
                                        ushort num5 = buffer5[13];
                                        num5 = (ushort) (num5 << 8);
                                        num5 += buffer5[14];
                                        info.TempButAlarmValue = Convert.ToSingle((int) (num5 - 0x10000)) / 10f;
                                        if (info.TempButAlarmValue > 200f)
                                        {
                                            info.TempButAlarmValue = 200f;
                                        }
                                        if (info.TempButAlarmValue < -100f)
                                        {
                                            info.TempButAlarmValue = -100f;
                                        }
                                    }
                                    else
                                    {
                                        ushort num6 = buffer5[13];
                                        num6 = (ushort) (num6 << 8);
                                        num6 += buffer5[14];
                                        info.TempButAlarmValue = Convert.ToSingle((int) num6) / 10f;
                                        if (info.TempButAlarmValue > 200f)
                                        {
                                            info.TempButAlarmValue = 200f;
                                        }
                                        if (info.TempButAlarmValue < -100f)
                                        {
                                            info.TempButAlarmValue = -100f;
                                        }
                                    }
                                    // Humidity words are read unsigned, with no sign test, so the
                                    // lower clamps below can never act. 0xFFFF reads as 6553.5 and
                                    // is clamped down.
                                    ushort num7 = buffer5[0x11];
                                    num7 = (ushort) (num7 << 8);
                                    num7 += buffer5[0x12];
                                    info.HumiTopAlarmValue = Convert.ToSingle((int) num7) / 10f;
                                    // Types other than MEL101N clamp the top humidity to 0..100.
                                    // MEL101N clamps it to -200..200, the same numbers as
                                    // DEW_MINVALUE and DEW_MAXVALUE.
                                    if (info.DevType != DeviceModel.DeviceType.MEL101N)
                                    {
                                        if (info.HumiTopAlarmValue > 100f)
                                        {
                                            info.HumiTopAlarmValue = 100f;
                                        }
                                        if (info.HumiTopAlarmValue < 0f)
                                        {
                                            info.HumiTopAlarmValue = 0f;
                                        }
                                    }
                                    else
                                    {
                                        if (info.HumiTopAlarmValue > 200f)
                                        {
                                            info.HumiTopAlarmValue = 200f;
                                        }
                                        if (info.HumiTopAlarmValue < -200f)
                                        {
                                            info.HumiTopAlarmValue = -200f;
                                        }
                                    }
                                    num7 = buffer5[0x15];
                                    num7 = (ushort) (num7 << 8);
                                    num7 += buffer5[0x16];
                                    info.HumiButAlarmValue = Convert.ToSingle((int) num7) / 10f;
                                    // Both branches clamp the bottom humidity to -200..200,
                                    // whatever the type.
                                    if (info.DevType != DeviceModel.DeviceType.MEL101N)
                                    {
                                        if (info.HumiButAlarmValue < -200f)
                                        {
                                            info.HumiButAlarmValue = -200f;
                                        }
                                        if (info.HumiButAlarmValue > 200f)
                                        {
                                            info.HumiButAlarmValue = 200f;
                                        }
                                    }
                                    else
                                    {
                                        if (info.HumiButAlarmValue > 200f)
                                        {
                                            info.HumiButAlarmValue = 200f;
                                        }
                                        if (info.HumiButAlarmValue < -200f)
                                        {
                                            info.HumiButAlarmValue = -200f;
                                        }
                                    }
                                    // Each enable flag is the low byte of its 16-bit enable word,
                                    // and any nonzero byte counts as enabled.
                                    info.TempTopEn = Convert.ToBoolean(buffer5[12]);
                                    info.TempButEn = Convert.ToBoolean(buffer5[16]);
                                    info.HumiTopEn = Convert.ToBoolean(buffer5[20]);
                                    info.HumiButEn = Convert.ToBoolean(buffer5[0x18]);
                                    // Both adjust fields (bytes 43–44 and 45–46) use the same sign
                                    // rule and are clamped to ±50. That range matches the adjust
                                    // constants and the adjust controls.
                                    if ((buffer5[0x2b] & 240) == 240)
                                    {
                                        ushort num9 = buffer5[0x2b];
                                        num9 = (ushort) (num9 << 8);
                                        num9 += buffer5[0x2c];
                                        info.TempAdjust = Convert.ToSingle((int) (num9 - 0x10000)) / 10f;
                                        if (info.TempAdjust > 50f)
                                        {
                                            info.TempAdjust = 50f;
                                        }
                                        if (info.TempAdjust < -50f)
                                        {
                                            info.TempAdjust = -50f;
                                        }
                                    }
                                    else
                                    {
                                        ushort num10 = buffer5[0x2b];
                                        num10 = (ushort) (num10 << 8);
                                        num10 += buffer5[0x2c];
                                        info.TempAdjust = Convert.ToSingle((int) num10) / 10f;
                                        if (info.TempAdjust > 50f)
                                        {
                                            info.TempAdjust = 50f;
                                        }
                                        if (info.TempAdjust < -50f)
                                        {
                                            info.TempAdjust = -50f;
                                        }
                                    }
                                    if ((buffer5[0x2d] & 240) == 240)
                                    {
                                        ushort num11 = buffer5[0x2d];
                                        num11 = (ushort) (num11 << 8);
                                        num11 += buffer5[0x2e];
                                        info.HumiAdjust = Convert.ToSingle((int) (num11 - 0x10000)) / 10f;
                                        if (info.HumiAdjust > 50f)
                                        {
                                            info.HumiAdjust = 50f;
                                        }
                                        if (info.HumiAdjust < -50f)
                                        {
                                            info.HumiAdjust = -50f;
                                        }
                                    }
                                    else
                                    {
                                        ushort num12 = buffer5[0x2d];
                                        num12 = (ushort) (num12 << 8);
                                        num12 += buffer5[0x2e];
                                        info.HumiAdjust = Convert.ToSingle((int) num12) / 10f;
                                        if (info.HumiAdjust > 50f)
                                        {
                                            info.HumiAdjust = 50f;
                                        }
                                        if (info.HumiAdjust < -50f)
                                        {
                                            info.HumiAdjust = -50f;
                                        }
                                    }
                                    // The remaining fields are plain unsigned words: delay at
                                    // 29–30, alarm save interval at 47–48, normal save interval at
                                    // 49–50, and save mode at 51–52.
                                    num7 = (ushort) ((buffer5[0x1d] << 8) + buffer5[30]);
                                    info.DelayOutput = num7;
                                    num7 = (ushort) ((buffer5[0x2f] << 8) + buffer5[0x30]);
                                    info.AlarmSaveFrq = num7;
                                    num7 = (ushort) ((buffer5[0x31] << 8) + buffer5[50]);
                                    info.NormalSaveFrq = num7;
                                    num7 = (ushort) ((buffer5[0x33] << 8) + buffer5[0x34]);
                                    info.SaveMode = num7;
                                    // DelayOutput is a ushort, so the <= 0 test only ever matches
                                    // 0; in practice only the upper clamp to 180 acts. 180 is the
                                    // same number as DELAY_MAXVALUE.
                                    if (info.DelayOutput > 180)
                                    {
                                        info.DelayOutput = 180;
                                    }
                                    if (info.DelayOutput <= 0)
                                    {
                                        info.DelayOutput = 0;
                                    }
                                    // The buzzer enable is the low byte of the word at bytes
                                    // 31–32.
                                    info.BuzzerEn = Convert.ToBoolean(buffer5[0x20]);
                                    // Copies the device's values into the shared controls. With
                                    // several devices checked, the form ends up showing the last
                                    // one that answered. Setting NumericUpDown.Value outside a
                                    // control's Minimum..Maximum throws, and that ends the batch
                                    // in the outer catch.
                                    this.num_TempTop.Value = (decimal) info.TempTopAlarmValue;
                                    this.num_TempBut.Value = (decimal) info.TempButAlarmValue;
                                    this.num_HumiTop.Value = (decimal) info.HumiTopAlarmValue;
                                    this.num_HumiBut.Value = (decimal) info.HumiButAlarmValue;
                                    this.chk_TempTop.Checked = info.TempTopEn;
                                    this.chk_TempBut.Checked = info.TempButEn;
                                    this.chk_HumiTop.Checked = info.HumiTopEn;
                                    this.chk_HumiBut.Checked = info.HumiButEn;
                                    this.num_DelayOutput.Value = (decimal) info.DelayOutput;
                                    this.num_TempAdjust.Value = (decimal) info.TempAdjust;
                                    this.num_HumiAdjust.Value = (decimal) info.HumiAdjust;
                                    this.num_SaveFrq.Value = (decimal) info.NormalSaveFrq;
                                    this.num_AlarmFrq.Value = (decimal) info.AlarmSaveFrq;
                                    // Save modes 1 to 3 select entries 0 to 2. A reported 0 gives
                                    // -1, which clears the selection. A reported 4 or more gives
                                    // an index past the three items, which throws and ends the
                                    // batch in the outer catch.
                                    this.cmb_SaveMode.SelectedIndex = info.SaveMode - 1;
                                    this.chk_Buzzer.Checked = info.BuzzerEn;
                                    // Success is written only after every control has accepted its
                                    // value, so a row marked successful also means the form now
                                    // shows that device.
                                    this.listView1.CheckedItems[i].ImageIndex = 1;
                                    this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步成功");
                                }
                                else
                                {
                                    this.listView1.CheckedItems[i].ImageIndex = 2;
                                    this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步失败");
                                }
                            }
                            else
                            {
                                this.listView1.CheckedItems[i].ImageIndex = 2;
                                this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("中转模式无法同步");
                            }
                            break;

                        case DeviceModel.DeviceType.THD_HM:
                            if (info.DevCommMode == 0)
                            {
                                // Read request: bytes 2–3 hold 12 and bytes 4–5 hold 22 words,
                                // followed by the CRC. The expected reply is 49 bytes, which is 44
                                // data bytes plus 5. A bad CRC shows the checksum text; a wrong
                                // length shows the timeout text.
                                buffer[0] = (byte) info.Address;
                                buffer[1] = 3;
                                buffer[2] = 0;
                                buffer[3] = 12;
                                buffer[4] = 0;
                                buffer[5] = 0x16;
                                buffer2 = CRC.calculateCRC(ref buffer, 6);
                                buffer[6] = buffer2[0];
                                buffer[7] = buffer2[1];
                                // Unlike the write handlers, this path neither waits for
                                // Communication.Waiting nor sets MyControl.Important. It sends 8
                                // bytes and expects 49 back, with 50 as the timeout argument.
                                if (Communication.WritePort(buffer, ref buffer3, 8, 0x31, 50) == 0x31)
                                {
                                    if (CRC.checkCRC(ref buffer3, 0x31))
                                    {
                                        // DEV2PC_1585 parses the checked reply into info and
                                        // reports whether that worked. A false result shows
                                        // failure, but it still reaches the store step below.
                                        if (Register.DEV2PC_1585(ref info, buffer3))
                                        {
                                            this.listView1.CheckedItems[i].ImageIndex = 1;
                                            this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步成功");
                                        }
                                        else
                                        {
                                            this.listView1.CheckedItems[i].ImageIndex = 2;
                                            this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步失败");
                                        }
                                    }
                                    else
                                    {
                                        this.listView1.CheckedItems[i].ImageIndex = 2;
                                        this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("校验错误");
                                    }
                                }
                                else
                                {
                                    this.listView1.CheckedItems[i].ImageIndex = 2;
                                    this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("通信超时");
                                }
                            }
                            else
                            {
                                int num13 = Communication.EnumDrivers();
                                bool flag = false;
                                if (num13 > 0)
                                {
                                    // The USB request is always 64 bytes. Byte 0 is 94, the same
                                    // read request as the serial path sits at 1–6, 0xFF fills
                                    // bytes 7–61, and the CRC over bytes 0–61 goes in 62–63.
                                    buffer = new byte[0x40];
                                    buffer[0] = 94;
                                    buffer[1] = (byte) info.Address;
                                    buffer[2] = 3;
                                    buffer[3] = 0;
                                    buffer[4] = 12;
                                    buffer[5] = 0;
                                    buffer[6] = 0x16;
                                    // 0xFF filler comes before the CRC, which is computed over the
                                    // filled bytes 0–61.
                                    for (int j = 7; j < 0x40; j++)
                                    {
                                        buffer[j] = 0xff;
                                    }
                                    buffer2 = CRC.calculateCRC(ref buffer, 0x3e);
                                    buffer[0x3e] = buffer2[0];
                                    buffer[0x3f] = buffer2[1];
                                    int num14 = 0;
                                    while (num14 < num13)
                                    {
                                        // Driver n is opened before it is asked. The same request
                                        // buffer goes to every driver.
                                        Communication.OpenDrivers(num14);
                                        byte[] buffer6 = new byte[0x40];
                                        // Each driver gets a fresh 64-byte reply buffer. The first
                                        // driver whose GetConfigData returns 0 ends the search. If
                                        // its data does not parse, the row shows failure and the
                                        // remaining drivers are not tried.
                                        if (Communication.GetConfigData(ref buffer[0], ref buffer6[0]) == 0)
                                        {
                                            if (Register.DEV2PC_1585(ref info, buffer6))
                                            {
                                                flag = true;
                                            }
                                            // A parse failure still ends the search here.
                                            break;
                                        }
                                        num14++;
                                    }
                                    if (flag)
                                    {
                                        this.listView1.CheckedItems[i].ImageIndex = 1;
                                        this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步成功");
                                    }
                                    else
                                    {
                                        this.listView1.CheckedItems[i].ImageIndex = 2;
                                        this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步失败");
                                    }
                                }
                            }
                            break;

                        case DeviceModel.DeviceType.TP400_TH:
                            // TP400_TH asks for 19 words (0x13), so its reply is 38 data bytes
                            // plus 5, which is 43 (0x2B).
                            buffer[0] = (byte) info.Address;
                            buffer[1] = 3;
                            buffer[2] = 0;
                            buffer[3] = 12;
                            buffer[4] = 0;
                            buffer[5] = 0x13;
                            buffer2 = CRC.calculateCRC(ref buffer, 6);
                            buffer[6] = buffer2[0];
                            buffer[7] = buffer2[1];
                            if (Communication.WritePort(buffer, ref buffer3, 8, 0x2b, 50) == 0x2b)
                            {
                                if (CRC.checkCRC(ref buffer3, 0x2b))
                                {
                                    // DEV2PC_1485 parses the 43-byte reply into info, with the
                                    // same success and failure marking as the THD_HM path.
                                    if (Register.DEV2PC_1485(ref info, buffer3))
                                    {
                                        this.listView1.CheckedItems[i].ImageIndex = 1;
                                        this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步成功");
                                    }
                                    else
                                    {
                                        this.listView1.CheckedItems[i].ImageIndex = 2;
                                        this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步失败");
                                    }
                                }
                                else
                                {
                                    this.listView1.CheckedItems[i].ImageIndex = 2;
                                    this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("校验错误");
                                }
                            }
                            else
                            {
                                this.listView1.CheckedItems[i].ImageIndex = 2;
                                this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("通信超时");
                            }
                            break;

                        case DeviceModel.DeviceType.RD310:
                            // The same 8-byte read request as the THD_HM serial path, sent over
                            // TCP instead of the serial port.
                            buffer[0] = (byte) info.Address;
                            buffer[1] = 3;
                            buffer[2] = 0;
                            buffer[3] = 12;
                            buffer[4] = 0;
                            buffer[5] = 0x16;
                            buffer2 = CRC.calculateCRC(ref buffer, 6);
                            buffer[6] = buffer2[0];
                            buffer[7] = buffer2[1];
                            // ParentID is used as the host to connect to. The 3000 ms
                            // ReceiveTimeout bounds the wait for the reply.
                            TcpClient client = new TcpClient {
                                ReceiveTimeout = 0xbb8,
                                ReceiveBufferSize = 0x400,
                                SendBufferSize = 0x400
                            };
                            try
                            {
                                // Connect blocks until it succeeds or throws. A failure is caught
                                // below, and only this row fails.
                                client.Connect(info.ParentID, info.Port);
                                if (client.Connected)
                                {
                                    client.Client.Send(buffer, 0, 8, SocketFlags.None);
                                    // A single Receive call is made, so the reply must arrive
                                    // whole in one read and be exactly 49 bytes. A reply split
                                    // across reads, or a longer one (up to the 100-byte buffer),
                                    // counts as failure. ReceiveTimeout is 3000 ms; when it
                                    // expires Receive throws and the catch below marks the row
                                    // failed.
                                    int num15 = client.Client.Receive(buffer3);
                                    if (num15 == 0x31)
                                    {
                                        // A 49-byte reply with a bad CRC leaves the row's icon and
                                        // text as they were.
                                        if (CRC.checkCRC(ref buffer3, 0x31))
                                        {
                                            if (Register.DEV2PC_1585(ref info, buffer3))
                                            {
                                                this.listView1.CheckedItems[i].ImageIndex = 1;
                                                this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步成功");
                                            }
                                            else
                                            {
                                                this.listView1.CheckedItems[i].ImageIndex = 2;
                                                this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步失败");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        this.listView1.CheckedItems[i].ImageIndex = 2;
                                        this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步失败");
                                    }
                                }
                                client.Close();
                            }
                            catch
                            {
                                // Exceptions here, including a receive timeout, fail only this
                                // row, and the batch goes on.
                                this.listView1.CheckedItems[i].ImageIndex = 2;
                                this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("同步失败");
                            }
                            break;

                        case DeviceModel.DeviceType.TP711IRDA:
                        case DeviceModel.DeviceType.EM710G_1Fatial:
                            break;
                    }
                    // DEV2PC_1585 takes info by ref, so info may no longer be the row's Tag
                    // object. Storing it by Key keeps Program.Param.Controls pointing at the
                    // current info. This runs for every checked device, including ones whose read
                    // failed or whose type matched no case.
                    if (Program.Param.Controls.ContainsKey(info.Key))
                    {
                        Program.Param.Controls[info.Key] = info;
                    }
                    else
                    {
                        Program.Param.Controls.Add(info.Key, info);
                    }
                    // UpdateType tells the opener that Program.Param.Controls changed. It is set
                    // even if every read failed.
                    this.m_UpdateType = 1;
                    // Waits 100 ms before the next device.
                    Thread.Sleep(100);
                }
                // Shown only if the loop finished. An exception ends the loop in the catch below
                // without showing this box.
                MessageBox.Show(Lauguage.Lan.GetEn("参数同步完成！"), Lauguage.Lan.GetEn("完成"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception exception)
            {
                ErrorInfo errorInfo = new ErrorInfo {
                    SubName = "btn_DEV2PC_Click",
                    ErrDateTime = DateTime.Now,
                    Point = exception.Message,
                    Contex = exception.Source + "\n\r"
                };
                errorInfo.Contex += exception.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(errorInfo);
            }
        }

        /// <summary>
        /// Reverses the encoding of AS5485_DownData, reading each field 4 bytes earlier than that
        /// method writes it (the temperature high limit is at 3–4 instead of 7–8). Temperatures are
        /// the word minus 2000, divided by 10, so 2255 gives 25.5 and 1900 gives -10.0. Humidity is
        /// plain tenths. Adjusts are the word minus 128, divided by 10, so 108 gives -2.0. Enables
        /// are true for any nonzero word. param needs at least 41 bytes. A shorter array throws,
        /// the catch logs it and returns false, and Dev is left partly updated.
        /// </summary>
        private bool ParamConvert(byte[] param, ModuleInfo Dev)
        {
            ushort num = 0;
            try
            {
                num = (ushort) ((param[3] << 8) + param[4]);
                float num2 = num - 0x7d0;
                num2 /= 10f;
                Dev.TempTopAlarmValue = num2;
                num = (ushort) ((param[5] << 8) + param[6]);
                Dev.TempTopEn = num > 0;
                num = (ushort) ((param[7] << 8) + param[8]);
                num2 = num - 0x7d0;
                num2 /= 10f;
                Dev.TempButAlarmValue = num2;
                num = (ushort) ((param[9] << 8) + param[10]);
                Dev.TempButEn = num > 0;
                num = (ushort) ((param[11] << 8) + param[12]);
                num2 = num;
                num2 /= 10f;
                Dev.HumiTopAlarmValue = num2;
                num = (ushort) ((param[13] << 8) + param[14]);
                Dev.HumiTopEn = num > 0;
                num = (ushort) ((param[15] << 8) + param[0x10]);
                num2 = num;
                num2 /= 10f;
                Dev.HumiButAlarmValue = num2;
                num = (ushort) ((param[0x11] << 8) + param[0x12]);
                Dev.HumiButEn = num > 0;
                num = (ushort) ((param[0x23] << 8) + param[0x24]);
                Dev.DelayOutput = num;
                num = (ushort) ((param[0x25] << 8) + param[0x26]);
                num2 = num - 0x80;
                num2 /= 10f;
                Dev.TempAdjust = num2;
                num = (ushort) ((param[0x27] << 8) + param[40]);
                num2 = num - 0x80;
                num2 /= 10f;
                Dev.HumiAdjust = num2;
                return true;
            }
            catch (Exception exception)
            {
                ErrorInfo errorInfo = new ErrorInfo {
                    SubName = "btn_DEV2PC_Click",
                    ErrDateTime = DateTime.Now,
                    Point = exception.Message,
                    Contex = exception.Source + "\n\r"
                };
                errorInfo.Contex += exception.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(errorInfo);
                return false;
            }
        }

        /// <summary>
        /// Writes the PC clock to each checked device: serial or USB for THD_HM, UDP for TP501E and
        /// MEL101N in mode 0, TCP for RD310. Every other device is marked unsupported without any
        /// traffic.
        /// </summary>
        private void btn_SynTime_Click(object sender, EventArgs e)
        {
            // 256-byte reply buffer shared by every exchange in the batch.
            byte[] buffer = new byte[0x100];
            // 23-byte serial and TCP frame. UDP and USB rows replace it with 27- or 64-byte arrays
            // that later rows keep, but the serial and TCP branches only write and send the first
            // 23 bytes.
            byte[] buffer2 = new byte[0x17];
            byte[] buffer3 = new byte[2];
            // The time is read once, before the confirmation box. Every device gets the moment of
            // the click, however long the user takes to answer Yes and however long the batch
            // runs. The year is sent as year minus 2000. Each field is sent as a full big-endian
            // word, so 14:05:09 goes out as 0x00 0x0E, 0x00 0x05, 0x00 0x09.
            ushort num = (ushort) (DateTime.Now.Year - 0x7d0);
            ushort num2 = (ushort) DateTime.Now.Month;
            ushort num3 = (ushort) DateTime.Now.Day;
            ushort num4 = (ushort) DateTime.Now.Hour;
            ushort num5 = (ushort) DateTime.Now.Minute;
            ushort num6 = (ushort) DateTime.Now.Second;
            // The empty check and the confirmation come after the clock has already been read.
            if (this.listView1.CheckedItems.Count <= 0)
            {
                return;
            }
            if (MessageBox.Show(Lauguage.Lan.GetEn("真的要同步时间到选定的设备吗？"), Lauguage.Lan.GetEn("警告"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
            {
                return;
            }
            try
            {
                int num7;
                // Every checked row shows the waiting text before the first device is contacted.
                for (num7 = 0; num7 < this.listView1.Items.Count; num7++)
                {
                    if (this.listView1.Items[num7].Checked)
                    {
                        this.listView1.Items[num7].SubItems[3].Text = Lauguage.Lan.GetEn("等待同步");
                    }
                }
                for (num7 = 0; num7 < this.listView1.CheckedItems.Count; num7++)
                {
                    ModuleInfo tag = (ModuleInfo) this.listView1.CheckedItems[num7].Tag;
                    // Marks the current row before its traffic. DoEvents below lets that text
                    // paint before the call blocks.
                    this.listView1.CheckedItems[num7].SubItems[3].Text = Lauguage.Lan.GetEn("正在同步");
                    this.InsertSysLog(Lauguage.Lan.GetEn("同步设置时间 设备名称:") + tag.DevName);
                    Application.DoEvents();
                    // Only THD_HM in mode 0 uses the serial port here. Mode 1 has its own branch
                    // below.
                    if ((tag.DevType == DeviceModel.DeviceType.THD_HM) && (tag.DevCommMode == 0))
                    {
                        // Time frame: address, 0x10, bytes 2–3 hold 36 (0x24), bytes 4–5 hold 7
                        // words, and byte 6 holds 14 data bytes. The data is a leading word
                        // 0x0001, then year-2000, month, day, hour, minute and second. The CRC
                        // covers bytes 0–20, 23 bytes in all. The wait comes from
                        // CommSetting.AckTime.
                        buffer2[0] = (byte) tag.Address;
                        buffer2[1] = 0x10;
                        buffer2[2] = 0;
                        buffer2[3] = 0x24;
                        buffer2[4] = 0;
                        buffer2[5] = 7;
                        buffer2[6] = 14;
                        buffer2[7] = 0;
                        buffer2[8] = 1;
                        buffer2[9] = (byte) (num >> 8);
                        buffer2[10] = (byte) (num & 0xff);
                        buffer2[11] = (byte) (num2 >> 8);
                        buffer2[12] = (byte) (num2 & 0xff);
                        buffer2[13] = (byte) (num3 >> 8);
                        buffer2[14] = (byte) (num3 & 0xff);
                        buffer2[15] = (byte) (num4 >> 8);
                        buffer2[0x10] = (byte) (num4 & 0xff);
                        buffer2[0x11] = (byte) (num5 >> 8);
                        buffer2[0x12] = (byte) (num5 & 0xff);
                        buffer2[0x13] = (byte) (num6 >> 8);
                        buffer2[20] = (byte) (num6 & 0xff);
                        buffer3 = CRC.calculateCRC(ref buffer2, 0x15);
                        buffer2[0x15] = buffer3[0];
                        buffer2[0x16] = buffer3[1];
                        // Unlike the settings handlers, the wait here comes from
                        // Program.Param.CommSetting.AckTime. An 8-byte reply is expected.
                        int num8 = Communication.WritePort(buffer2, ref buffer, 0x17, 8, Program.Param.CommSetting.AckTime);
                        if (num8 == 8)
                        {
                            // An 8-byte reply with a bad CRC leaves the row showing the
                            // in-progress text.
                            if (CRC.checkCRC(ref buffer, 8))
                            {
                                this.listView1.CheckedItems[num7].SubItems[3].Text = Lauguage.Lan.GetEn("时间同步成功");
                                this.listView1.CheckedItems[num7].ImageIndex = 1;
                            }
                        }
                        else
                        {
                            this.listView1.CheckedItems[num7].SubItems[3].Text = Lauguage.Lan.GetEn("同步失败或设备不支持");
                            this.listView1.CheckedItems[num7].ImageIndex = 2;
                        }
                    }
                    else if (((tag.DevType == DeviceModel.DeviceType.TP501E) || (tag.DevType == DeviceModel.DeviceType.MEL101N)) && (tag.DevCommMode == 0))
                    {
                        // The UDP form has the 6-byte prefix, then the same inner frame without a
                        // CRC, 27 bytes in all. Its timeout argument is 2000 here, against 1000 in
                        // the other UDP calls.
                        buffer2 = new byte[0x1b];
                        buffer2[0] = 3;
                        buffer2[1] = 0x39;
                        buffer2[2] = 0;
                        buffer2[3] = 0;
                        buffer2[4] = 0;
                        buffer2[5] = 0x15;
                        buffer2[6] = 1;
                        buffer2[7] = 0x10;
                        buffer2[8] = 0;
                        buffer2[9] = 0x24;
                        buffer2[10] = 0;
                        buffer2[11] = 7;
                        buffer2[12] = 14;
                        buffer2[13] = 0;
                        buffer2[14] = 1;
                        buffer2[15] = (byte) (num >> 8);
                        buffer2[0x10] = (byte) (num & 0xff);
                        buffer2[0x11] = (byte) (num2 >> 8);
                        buffer2[0x12] = (byte) (num2 & 0xff);
                        buffer2[0x13] = (byte) (num3 >> 8);
                        buffer2[20] = (byte) (num3 & 0xff);
                        buffer2[0x15] = (byte) (num4 >> 8);
                        buffer2[0x16] = (byte) (num4 & 0xff);
                        buffer2[0x17] = (byte) (num5 >> 8);
                        buffer2[0x18] = (byte) (num5 & 0xff);
                        buffer2[0x19] = (byte) (num6 >> 8);
                        buffer2[0x1a] = (byte) (num6 & 0xff);
                        // A 12-byte reply counts as success. Its contents are not checked.
                        int num9 = Communication.WriteUdp(tag.IPAddress, tag.Port, buffer2, ref buffer, 0x1b, 12, 0x7d0);
                        if (num9 == 12)
                        {
                            this.listView1.CheckedItems[num7].SubItems[3].Text = Lauguage.Lan.GetEn("时间同步成功");
                            this.listView1.CheckedItems[num7].ImageIndex = 1;
                        }
                        else
                        {
                            this.listView1.CheckedItems[num7].SubItems[3].Text = Lauguage.Lan.GetEn("同步失败或设备不支持");
                            this.listView1.CheckedItems[num7].ImageIndex = 2;
                        }
                    }
                    else if ((tag.DevType == DeviceModel.DeviceType.THD_HM) && (tag.DevCommMode == 1))
                    {
                        // If no driver is found, the row keeps the in-progress text and its
                        // earlier icon.
                        int num10 = Communication.EnumDrivers();
                        bool flag2 = false;
                        if (num10 > 0)
                        {
                            // The USB form puts 94 at byte 0, the same frame at 1–21, 0xFF filler
                            // at 22–61, and the CRC over 0–61 at 62–63.
                            buffer2 = new byte[0x40];
                            buffer2[0] = 94;
                            buffer2[1] = (byte) tag.Address;
                            buffer2[2] = 0x10;
                            buffer2[3] = 0;
                            buffer2[4] = 0x24;
                            buffer2[5] = 0;
                            buffer2[6] = 7;
                            buffer2[7] = 14;
                            buffer2[8] = 0;
                            buffer2[9] = 1;
                            buffer2[10] = (byte) (num >> 8);
                            buffer2[11] = (byte) (num & 0xff);
                            buffer2[12] = (byte) (num2 >> 8);
                            buffer2[13] = (byte) (num2 & 0xff);
                            buffer2[14] = (byte) (num3 >> 8);
                            buffer2[15] = (byte) (num3 & 0xff);
                            buffer2[0x10] = (byte) (num4 >> 8);
                            buffer2[0x11] = (byte) (num4 & 0xff);
                            buffer2[0x12] = (byte) (num5 >> 8);
                            buffer2[0x13] = (byte) (num5 & 0xff);
                            buffer2[0x14] = (byte) (num6 >> 8);
                            buffer2[0x15] = (byte) (num6 & 0xff);
                            for (int j = 0x16; j < 0x40; j++)
                            {
                                buffer2[j] = 0xff;
                            }
                            buffer3 = CRC.calculateCRC(ref buffer2, 0x3e);
                            buffer2[0x3e] = buffer3[0];
                            buffer2[0x3f] = buffer3[1];
                            int num12 = 0;
                            while (num12 < num10)
                            {
                                Communication.OpenDrivers(num12);
                                // The first driver that accepts the frame ends the search.
                                if (Communication.SetConfigData(ref buffer2[0]) == 0)
                                {
                                    flag2 = true;
                                    break;
                                }
                                num12++;
                            }
                            if (flag2)
                            {
                                this.listView1.CheckedItems[num7].ImageIndex = 1;
                                this.listView1.CheckedItems[num7].SubItems[3].Text = Lauguage.Lan.GetEn("时间同步成功");
                            }
                            else
                            {
                                this.listView1.CheckedItems[num7].ImageIndex = 2;
                                this.listView1.CheckedItems[num7].SubItems[3].Text = Lauguage.Lan.GetEn("同步失败");
                            }
                        }
                    }
                    else if (tag.DevType == DeviceModel.DeviceType.RD310)
                    {
                        // RD310 sends the first 23 bytes and must get an 8-byte reply with a valid
                        // CRC in one Receive into the 10-byte buffer.
                        byte[] buffer4 = new byte[10];
                        buffer2[0] = (byte) tag.Address;
                        buffer2[1] = 0x10;
                        buffer2[2] = 0;
                        buffer2[3] = 0x24;
                        buffer2[4] = 0;
                        buffer2[5] = 7;
                        buffer2[6] = 14;
                        buffer2[7] = 0;
                        buffer2[8] = 1;
                        buffer2[9] = (byte) (num >> 8);
                        buffer2[10] = (byte) (num & 0xff);
                        buffer2[11] = (byte) (num2 >> 8);
                        buffer2[12] = (byte) (num2 & 0xff);
                        buffer2[13] = (byte) (num3 >> 8);
                        buffer2[14] = (byte) (num3 & 0xff);
                        buffer2[15] = (byte) (num4 >> 8);
                        buffer2[0x10] = (byte) (num4 & 0xff);
                        buffer2[0x11] = (byte) (num5 >> 8);
                        buffer2[0x12] = (byte) (num5 & 0xff);
                        buffer2[0x13] = (byte) (num6 >> 8);
                        buffer2[20] = (byte) (num6 & 0xff);
                        buffer3 = CRC.calculateCRC(ref buffer2, 0x15);
                        buffer2[0x15] = buffer3[0];
                        buffer2[0x16] = buffer3[1];
                        TcpClient client = new TcpClient {
                            ReceiveTimeout = 0xbb8,
                            ReceiveBufferSize = 0x400,
                            SendBufferSize = 0x400
                        };
                        try
                        {
                            // Connects to ParentID, not IPAddress, like the other RD310 paths.
                            client.Connect(tag.ParentID, tag.Port);
                            if (client.Connected)
                            {
                                client.Client.Send(buffer2, 0, 0x17, SocketFlags.None);
                                int num13 = client.Client.Receive(buffer4);
                                if (num13 == 8)
                                {
                                    // An 8-byte reply with a bad CRC leaves the in-progress text
                                    // in place.
                                    if (CRC.checkCRC(ref buffer4, 8))
                                    {
                                        this.listView1.CheckedItems[num7].ImageIndex = 1;
                                        this.listView1.CheckedItems[num7].SubItems[3].Text = Lauguage.Lan.GetEn("时间同步成功");
                                    }
                                }
                                else
                                {
                                    this.listView1.CheckedItems[num7].ImageIndex = 2;
                                    this.listView1.CheckedItems[num7].SubItems[3].Text = Lauguage.Lan.GetEn("同步失败");
                                }
                            }
                            client.Close();
                        }
                        catch
                        {
                            // Any socket failure, including the 3000 ms receive timeout, fails
                            // only this row.
                            this.listView1.CheckedItems[num7].ImageIndex = 2;
                            this.listView1.CheckedItems[num7].SubItems[3].Text = Lauguage.Lan.GetEn("同步失败");
                        }
                    }
                    else
                    {
                        // Reached by every type not handled above, including TP501E and MEL101N in
                        // modes other than 0 and THD_HM in modes other than 0 and 1. Nothing is
                        // sent for these rows.
                        this.listView1.CheckedItems[num7].SubItems[3].Text = Lauguage.Lan.GetEn("设备不支持");
                        this.listView1.CheckedItems[num7].ImageIndex = 2;
                    }
                    // Leaves 100 ms between devices.
                    Thread.Sleep(100);
                }
                // Shown only when the loop finishes. An exception skips it.
                MessageBox.Show(Lauguage.Lan.GetEn("设备时间同步完成！"), Lauguage.Lan.GetEn("完成"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception exception)
            {
                // Logs the exception. Devices after the failing one get no time update.
                ErrorInfo errorInfo = new ErrorInfo {
                    SubName = "btn_SynTime_Click",
                    ErrDateTime = DateTime.Now,
                    Point = exception.Message,
                    Contex = exception.Source + "\n\r"
                };
                errorInfo.Contex += exception.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(errorInfo);
            }
        }

        /// <summary>
        /// Logs only for users who are not Master. Every error is swallowed, so a logging failure
        /// never interrupts a device batch.
        /// </summary>
        private void InsertSysLog(string opt)
        {
            try
            {
                // The log object is created on every call, even for Master users, who then add
                // nothing.
                BLLSyslog blllog = new BLLSyslog(Program.Param.DataBaseType, Program.Param.ConnectionString);
                SysLogInfo info = new SysLogInfo();
                if (!Program.UserInfo.Master)
                {
                    // Each entry records the current time, the user name and the operation text.
                    info.OperateDate = DateTime.Now;
                    info.UserName = Program.UserInfo.UserName;
                    info.Operate = opt;
                    blllog.Add(info);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the first host whose Address equals Id read as a decimal byte, or null if none
        /// matches. A non-numeric, negative or above-255 Id throws inside and also yields null.
        /// Convert.ToByte of a null string returns 0, so a null Id matches a host with address 0.
        /// </summary>
        private Host433Info Get433HostPort(string Id)
        {
            try
            {
                for (int i = 0; i < Program.Param.GetHost433.Count; i++)
                {
                    if (Convert.ToByte(Id) == Program.Param.GetHost433[i].Address)
                    {
                        return Program.Param.GetHost433[i];
                    }
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Each device has its own try, so one failure marks that row and the loop moves on. The
        /// serial and TCP request is a single-register write: address, 6, bytes 2–3 hold 35 (0x23),
        /// bytes 4–5 hold 1, then the CRC.
        /// </summary>
        private void btn_DeleteData_Click(object sender, EventArgs e)
        {
            // 8-byte single-register write request for the serial and TCP paths. A UDP row puts a
            // 12-byte array in its place, which later rows reuse, but the serial and TCP paths
            // still write and send only 8 bytes.
            byte[] buffer = new byte[8];
            byte[] buffer2 = new byte[2];
            // Reply buffer. An RD310 reply is taken from a single Receive into it, and serial
            // replies come back through WritePort's ref argument.
            byte[] buffer3 = new byte[8];
            if (this.listView1.CheckedItems.Count <= 0)
            {
                return;
            }
            if (MessageBox.Show(Lauguage.Lan.GetEn("真的要清除设备上的数据吗？"), Lauguage.Lan.GetEn("警告"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
            {
                return;
            }
            for (int i = 0; i < this.listView1.CheckedItems.Count; i++)
            {
                try
                {
                    ModuleInfo tag = (ModuleInfo) this.listView1.CheckedItems[i].Tag;
                    // Lets earlier status text paint before this row's traffic.
                    Application.DoEvents();
                    this.InsertSysLog(Lauguage.Lan.GetEn("清除设备数据 设备名称:") + tag.DevName);
                    if ((tag.DevType == DeviceModel.DeviceType.THD_HM) && (tag.DevCommMode == 0))
                    {
                        this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("正在同步");
                        buffer[0] = (byte) tag.Address;
                        buffer[1] = 6;
                        buffer[2] = 0;
                        buffer[3] = 0x23;
                        buffer[4] = 0;
                        buffer[5] = 1;
                        buffer2 = CRC.calculateCRC(ref buffer, 6);
                        buffer[6] = buffer2[0];
                        buffer[7] = buffer2[1];
                        // The timeout comes from AckTime. Success needs an 8-byte reply with a
                        // valid CRC.
                        int num3 = Communication.WritePort(buffer, ref buffer3, 8, 8, Program.Param.CommSetting.AckTime);
                        if (num3 == 8)
                        {
                            if (CRC.checkCRC(ref buffer3, 8))
                            {
                                this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("清除成功");
                                this.listView1.CheckedItems[i].ImageIndex = 1;
                            }
                            else
                            {
                                this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("清除失败");
                                this.listView1.CheckedItems[i].ImageIndex = 2;
                            }
                        }
                        else
                        {
                            // A wrong length, including no reply, is shown as a timeout.
                            this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("通信超时");
                            this.listView1.CheckedItems[i].ImageIndex = 2;
                        }
                        Thread.Sleep(100);
                    }
                    else if (tag.DevType == DeviceModel.DeviceType.RD310)
                    {
                        // The same 8-byte request as the serial path, sent over TCP to ParentID.
                        buffer[0] = (byte) tag.Address;
                        buffer[1] = 6;
                        buffer[2] = 0;
                        buffer[3] = 0x23;
                        buffer[4] = 0;
                        buffer[5] = 1;
                        buffer2 = CRC.calculateCRC(ref buffer, 6);
                        buffer[6] = buffer2[0];
                        buffer[7] = buffer2[1];
                        TcpClient client = new TcpClient {
                            ReceiveTimeout = 0xbb8,
                            ReceiveBufferSize = 0x400,
                            SendBufferSize = 0x400
                        };
                        try
                        {
                            client.Connect(tag.ParentID, tag.Port);
                            if (client.Connected)
                            {
                                client.Client.Send(buffer, 0, 8, SocketFlags.None);
                                int num4 = client.Client.Receive(buffer3);
                                if (num4 == 8)
                                {
                                    // An 8-byte reply with a bad CRC leaves the row's text and
                                    // icon as they were.
                                    if (CRC.checkCRC(ref buffer3, 8))
                                    {
                                        this.listView1.CheckedItems[i].ImageIndex = 1;
                                        this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("清除成功");
                                    }
                                }
                                else
                                {
                                    this.listView1.CheckedItems[i].ImageIndex = 2;
                                    this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("清除失败");
                                }
                            }
                            client.Close();
                        }
                        catch
                        {
                            // Connect, send or receive failures, including the 3000 ms receive
                            // timeout, mark only this row.
                            this.listView1.CheckedItems[i].ImageIndex = 2;
                            this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("清除失败");
                        }
                    }
                    else if ((tag.DevType == DeviceModel.DeviceType.TP501E) || (tag.DevType == DeviceModel.DeviceType.MEL101N))
                    {
                        if (tag.DevCommMode == 0)
                        {
                            int num5;
                            // Fresh 12-byte arrays replace buffer and buffer3 for this device and
                            // every later device in the batch.
                            buffer = new byte[12];
                            buffer3 = new byte[12];
                            this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("正在同步");
                            buffer[0] = 3;
                            buffer[1] = 0x39;
                            buffer[2] = 0;
                            buffer[3] = 0;
                            buffer[4] = 0;
                            buffer[5] = 0x35;
                            buffer[6] = 1;
                            buffer[7] = 6;
                            buffer[8] = 0;
                            buffer[9] = 0x23;
                            buffer[10] = 0;
                            buffer[11] = 1;
                            // Sends 12 bytes and expects 12 back. Only the reply length decides
                            // success.
                            if ((num5 = Communication.WriteUdp(tag.IPAddress, tag.Port, buffer, ref buffer3, 12, 12, 0x3e8)) == 12)
                            {
                                this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("清除成功");
                                this.listView1.CheckedItems[i].ImageIndex = 1;
                            }
                            else
                            {
                                this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("通信超时");
                                this.listView1.CheckedItems[i].ImageIndex = 2;
                            }
                            Thread.Sleep(100);
                        }
                        else
                        {
                            this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("中转模式无法同步");
                            this.listView1.CheckedItems[i].ImageIndex = 2;
                        }
                    }
                    else if ((tag.DevType == DeviceModel.DeviceType.EM710G_1Fatial) || (tag.DevType == DeviceModel.DeviceType.EM710G_10Fatial))
                    {
                        // The remote web service at Program.Param.RemoteIP, port 9000, does the
                        // clearing. Success is shown once the call returns without throwing; its
                        // result is not read, and the icon is not changed.
                        DataIntface.Service service = new EasyMonitor.DataIntface.Service {
                            Url = string.Format(Lauguage.Lan.GetEn("http://{0}:9000/Service.asmx"), Program.Param.RemoteIP)
                        };
                        this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("正在清除");
                        // The service is told which device to clear by its IPAddress. The URL
                        // pattern was passed through Lan.GetEn before RemoteIP was put into it.
                        service.DeleteOffLineData(tag.IPAddress);
                        this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("清除成功");
                    }
                    else
                    {
                        this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("设备不支持");
                        this.listView1.CheckedItems[i].ImageIndex = 2;
                    }
                    // Runs after every device. The serial and UDP branches have already waited 100
                    // ms of their own.
                    Thread.Sleep(100);
                }
                catch
                {
                    // Any exception, including a failed service call, marks this row, and the loop
                    // goes on to the next device.
                    this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("通信异常");
                    this.listView1.CheckedItems[i].ImageIndex = 2;
                }
            }
            // Shown after every batch, whatever the results.
            MessageBox.Show(Lauguage.Lan.GetEn("数据清除完毕！"), Lauguage.Lan.GetEn("完成"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Serves both alarm colour buttons. Neither colour appears in the preview, so nothing is
        /// refreshed.
        /// </summary>
        private void btn_MaxAlarmColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = ((Button) sender).BackColor;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    ((Button) sender).BackColor = dialog.Color;
                }
            }
        }

        /// <summary>
        /// Changes only in-memory settings on each checked ModuleInfo, with no device traffic, and
        /// raises SynDevUpdate once per device so the owner can apply them.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            if (this.listView1.CheckedItems.Count <= 0)
            {
                return;
            }
            if (MessageBox.Show(Lauguage.Lan.GetEn("确定要同步选定的设置吗？"), Lauguage.Lan.GetEn("设置"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            for (int i = 0; i < this.listView1.CheckedItems.Count; i++)
            {
                try
                {
                    ModuleInfo tag = (ModuleInfo) this.listView1.CheckedItems[i].Tag;
                    // Every field below is overwritten on each checked device with the same form
                    // values, so devices lose any differing settings they had.
                    tag.StartRegisterAddr = (ushort) this.num_StartAddr.Value;
                    tag.AlarmDelay = (int) this.num_AlarmDelay.Value;
                    tag.ResetTime = (int) this.num_ResetTime.Value;
                    tag.AlarmFrq = (int) this.num_Feq.Value;
                    tag.SendAlarmCount = (int) this.num_SendAlarmCount.Value;
                    // The location text is stored as typed, without Trim.
                    tag.DevLocation = this.txt_Location.Text;
                    tag.Enable = this.chk_Enable.Checked;
                    tag.SaveData = this.chk_SaveData.Checked;
                    tag.SaveAlarm = this.chk_SaveAlarm.Checked;
                    tag.AlarmFlash = this.chk_Flash.Checked;
                    tag.AlarmMode = this.chk_AlarmMode.Checked;
                    tag.SoftAdjust = this.chk_SoftAdjust.Checked;
                    // The alarm colours come from the buttons' BackColor. btn_SyncStyle_Click
                    // stores the same two colours.
                    tag.MaxAlarmColor = this.btn_MaxAlarmColor.BackColor;
                    tag.MinAlarmColor = this.btn_MinAlarmColor.BackColor;
                    tag.SmsAlarm = this.chk_SmsAlarm.Checked;
                    tag.EmailAlarm = this.chk_EmailAlarm.Checked;
                    // The temperature unit is stored as a bool: index 0 gives false, and index 1
                    // gives true.
                    tag.TempUnit = Convert.ToBoolean(this.cmb_TempUnit.SelectedIndex);
                    this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("设置成功");
                    this.listView1.CheckedItems[i].ImageIndex = 1;
                    SynDevEventArgs args = new SynDevEventArgs {
                        ModuleInfo = tag
                    };
                    // SynDevUpdate is raised directly, so a subscriber must be attached before
                    // this button is used. If the raise throws, the catch marks the row failed
                    // even though tag already holds the new values. btn_SyncStyle_Click and
                    // btn_SyncSize_Click behave the same way.
                    this.SynDevUpdate(this, args);
                }
                catch
                {
                    this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("设置失败");
                    this.listView1.CheckedItems[i].ImageIndex = 2;
                }
            }
            // Shown after the loop, whatever each row's result.
            MessageBox.Show(Lauguage.Lan.GetEn("设置完成!"), Lauguage.Lan.GetEn("设置"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Rebuilds the list from Program.Param.Controls, which drops all check marks. Rebuilt rows
        /// get four columns and no ParentID. SubItems[3] is still the status column.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // The filter is matched as typed, with no trimming and case-sensitive, so a trailing
            // space can hide every name.
            string str = this.textBox1.Text;
            this.listView1.Items.Clear();
            // Walks Program.Param.Controls by position through Values[i].
            for (int i = 0; i < Program.Param.Controls.Count; i++)
            {
                if (this.ComputeStr(Program.Param.Controls.Values[i].DevName, str) >= 1)
                {
                    ListViewItem item = new ListViewItem {
                        Text = Program.Param.Controls.Values[i].DevName,
                        SubItems = { Program.Param.Controls.Values[i].TypeName },
                        Tag = Program.Param.Controls.Values[i]
                    };
                    if ((Program.Param.Controls.Values[i].DevType == DeviceModel.DeviceType.TP501E) || (Program.Param.Controls.Values[i].DevType == DeviceModel.DeviceType.MEL101N))
                    {
                        item.SubItems.Add(Program.Param.Controls.Values[i].IPAddress);
                    }
                    else
                    {
                        item.SubItems.Add(Program.Param.Controls.Values[i].Address.ToString());
                    }
                    item.SubItems.Add(Program.Param.Controls.Values[i].DevStatus);
                    this.listView1.Items.Add(item);
                }
            }
            this.btn_CancelFilter.Enabled = true;
        }

        /// <summary>
        /// Returns 1 when s2 occurs in s1, using a case-sensitive ordinal match, and 0 otherwise.
        /// An empty s2 matches every name, and a null s1 throws.
        /// </summary>
        private int ComputeStr(string s1, string s2)
        {
            if (s1.Contains(s2))
            {
                return 1;
            }
            return 0;
        }

        private void btn_CancelFilter_Click(object sender, EventArgs e)
        {
            this.listView1.Items.Clear();
            // Clear raises TextChanged, which rebuilds the list with an empty filter and enables
            // this button. The rebuild below then replaces that list, and the final Enabled =
            // false must stay last so that it wins.
            this.textBox1.Clear();
            for (int i = 0; i < Program.Param.Controls.Count; i++)
            {
                ListViewItem item = new ListViewItem {
                    Text = Program.Param.Controls.Values[i].DevName,
                    SubItems = { Program.Param.Controls.Values[i].TypeName },
                    Tag = Program.Param.Controls.Values[i]
                };
                if ((Program.Param.Controls.Values[i].DevType == DeviceModel.DeviceType.TP501E) || (Program.Param.Controls.Values[i].DevType == DeviceModel.DeviceType.MEL101N))
                {
                    item.SubItems.Add(Program.Param.Controls.Values[i].IPAddress);
                }
                else
                {
                    item.SubItems.Add(Program.Param.Controls.Values[i].Address.ToString());
                }
                item.SubItems.Add(Program.Param.Controls.Values[i].DevStatus);
                this.listView1.Items.Add(item);
            }
            this.btn_CancelFilter.Enabled = false;
        }

        /// <summary>
        /// Every preview input calls Refresh, which repaints lab_FontView at once through
        /// lab_FontView_Paint.
        /// </summary>
        private void num_BorderWidth_ValueChanged(object sender, EventArgs e)
        {
            this.lab_FontView.Refresh();
        }

        private void num_FontSize_ValueChanged(object sender, EventArgs e)
        {
            this.lab_FontView.Refresh();
        }

        private void cmb_FontName_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.lab_FontView.Refresh();
        }

        /// <summary>
        /// Paints a sample of the chosen font and colours. Any drawing error is swallowed, so an
        /// invalid choice leaves a partial preview instead of an exception.
        /// </summary>
        private void lab_FontView_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // The fill covers the whole label, so the painted sample replaces the label's own
                // background.
                e.Graphics.FillRectangle(new SolidBrush(this.btn_BackColor.BackColor), 0, 0, this.lab_FontView.Width, this.lab_FontView.Height);
                // The font comes from the drop-down's Text and the size box, whose minimum is 6.
                Font font = new Font(this.cmb_FontName.Text, (float) this.num_FontSize.Value);
                // TextRenderer measures the sample so that it can be centred below.
                Size size = TextRenderer.MeasureText("Font 123", font);
                // Centres the sample text. The division is integer, so an odd leftover width puts
                // the extra pixel on the right.
                e.Graphics.DrawString("Font 123", font, new SolidBrush(this.btn_NormalColor.BackColor), (float) ((this.lab_FontView.Width - size.Width) / 2), (float) ((this.lab_FontView.Height - size.Height) / 2));
                if (this.chk_ShowBorder.Checked)
                {
                    // The pen is centred on the rectangle's outline, so the rectangle is inset by
                    // half the pen width and shrunk by the full width. With width 4 it starts at
                    // (2,2) and measures Width-4 × Height-4, which keeps the whole stroke inside
                    // the label.
                    e.Graphics.DrawRectangle(new Pen(new SolidBrush(this.btn_BorderColor.BackColor), (float) this.num_BorderWidth.Value), ((float) ((float) this.num_BorderWidth.Value)) / 2f, ((float) ((float) this.num_BorderWidth.Value)) / 2f, this.lab_FontView.Width - ((float) this.num_BorderWidth.Value), this.lab_FontView.Height - ((float) this.num_BorderWidth.Value));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores colour, font, border and graphics-mode choices in each checked ModuleInfo without
        /// contacting any device, then raises SynDevUpdate for it. Border width only feeds the
        /// preview and is not stored.
        /// </summary>
        private void btn_SyncStyle_Click(object sender, EventArgs e)
        {
            if (this.listView1.CheckedItems.Count <= 0)
            {
                return;
            }
            if (MessageBox.Show(Lauguage.Lan.GetEn("确定要同步选定的设置吗？"), Lauguage.Lan.GetEn("设置"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            for (int i = 0; i < this.listView1.CheckedItems.Count; i++)
            {
                try
                {
                    ModuleInfo tag = (ModuleInfo) this.listView1.CheckedItems[i].Tag;
                    // The alarm colours are stored here as well as by btn_OK_Click.
                    tag.MaxAlarmColor = this.btn_MaxAlarmColor.BackColor;
                    tag.MinAlarmColor = this.btn_MinAlarmColor.BackColor;
                    tag.NameBackColor = this.btn_NameBackColor.BackColor;
                    // The font name is the drop-down's Text, which is empty when no font has been
                    // chosen.
                    tag.Font = this.cmb_FontName.Text;
                    // The size is the box's decimal value as a float, with one decimal place.
                    tag.FontSize = (float) this.num_FontSize.Value;
                    tag.ShowBorder = this.chk_ShowBorder.Checked;
                    tag.NormalColor = this.btn_NormalColor.BackColor;
                    tag.BackColor = this.btn_BackColor.BackColor;
                    tag.BorderColor = this.btn_BorderColor.BackColor;
                    tag.AxisColor = this.btn_axisColor.BackColor;
                    // rdo_L gives GDI_L and rdo_V gives GDI_V. Anything else, including no radio
                    // checked, gives GDI_S.
                    if (this.rdo_L.Checked)
                    {
                        tag.Graphics_Mode = GDI_Mode.GDI_L;
                    }
                    else if (this.rdo_V.Checked)
                    {
                        tag.Graphics_Mode = GDI_Mode.GDI_V;
                    }
                    else
                    {
                        tag.Graphics_Mode = GDI_Mode.GDI_S;
                    }
                    this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("设置成功");
                    this.listView1.CheckedItems[i].ImageIndex = 1;
                    SynDevEventArgs args = new SynDevEventArgs {
                        ModuleInfo = tag
                    };
                    // Raised with the same ModuleInfo that tag refers to, once per device.
                    this.SynDevUpdate(this, args);
                }
                catch
                {
                    this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("设置失败");
                    this.listView1.CheckedItems[i].ImageIndex = 2;
                }
            }
            MessageBox.Show(Lauguage.Lan.GetEn("设置完成!"), Lauguage.Lan.GetEn("设置"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Stores only Width and Height in each checked ModuleInfo, with the same confirmation,
        /// per-row try and SynDevUpdate raise as btn_SyncStyle_Click.
        /// </summary>
        private void btn_SyncSize_Click(object sender, EventArgs e)
        {
            if (this.listView1.CheckedItems.Count <= 0)
            {
                return;
            }
            if (MessageBox.Show(Lauguage.Lan.GetEn("确定要同步选定的设置吗？"), Lauguage.Lan.GetEn("设置"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            for (int i = 0; i < this.listView1.CheckedItems.Count; i++)
            {
                try
                {
                    ModuleInfo tag = (ModuleInfo) this.listView1.CheckedItems[i].Tag;
                    // Both boxes run from 10 to 65535, so the int casts keep that range.
                    tag.Width = (int) this.num_Width.Value;
                    tag.Height = (int) this.num_Height.Value;
                    this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("设置成功");
                    this.listView1.CheckedItems[i].ImageIndex = 1;
                    SynDevEventArgs args = new SynDevEventArgs {
                        ModuleInfo = tag
                    };
                    this.SynDevUpdate(this, args);
                }
                catch
                {
                    this.listView1.CheckedItems[i].SubItems[3].Text = Lauguage.Lan.GetEn("设置失败");
                    this.listView1.CheckedItems[i].ImageIndex = 2;
                }
            }
            MessageBox.Show(Lauguage.Lan.GetEn("设置完成!"), Lauguage.Lan.GetEn("设置"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Fills the alarm limit controls from the first preset whose Name equals the selected
        /// text. Setting a Value outside its control's Minimum..Maximum throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void cmb_AlarmPresets_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The drop-down's Text is the name of the selected preset.
            for (int i = 0; i < Program.Param.AlarmPresets.Count; i++)
            {
                if (this.cmb_AlarmPresets.Text == Program.Param.AlarmPresets[i].Name)
                {
                    // Each control is set separately, so a preset can leave the bottom limit above
                    // the top one. CheckAlarmValue catches that when the user downloads.
                    this.num_HumiBut.Value = (decimal) Program.Param.AlarmPresets[i].HumiButAlarm;
                    this.num_HumiTop.Value = (decimal) Program.Param.AlarmPresets[i].HumiTopAlarm;
                    this.num_TempBut.Value = (decimal) Program.Param.AlarmPresets[i].TempButAlarm;
                    this.num_TempTop.Value = (decimal) Program.Param.AlarmPresets[i].TempTopAlarm;
                    // The enable boxes are also taken from the preset.
                    this.chk_TempBut.Checked = Program.Param.AlarmPresets[i].TempButEn;
                    this.chk_TempTop.Checked = Program.Param.AlarmPresets[i].TempTopEn;
                    this.chk_HumiBut.Checked = Program.Param.AlarmPresets[i].HumiButEn;
                    this.chk_HumiTop.Checked = Program.Param.AlarmPresets[i].HumiTopEn;
                    break;
                }
            }
        }

        /// <summary>
        /// components holds imageList1, which is released here before the base class disposes the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The handlers use imageList1 index 1 for success and index 2 for failure, so keep that
        /// image order. The alarm limits are -100..200 for temperature, and the adjusts are
        /// -50..50, matching the class constants. cmb_SaveMode has three items and cmb_TempUnit
        /// two, which the constructor's index 0 and the +1 and bool mappings depend on. Several
        /// colour buttons share one click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSynDev));
            this.chk_Buzzer = new CheckBox();
            this.num_HumiAdjust = new NumericUpDown();
            this.label24 = new Label();
            this.num_TempAdjust = new NumericUpDown();
            this.label23 = new Label();
            this.num_DelayOutput = new NumericUpDown();
            this.num_HumiBut = new NumericUpDown();
            this.num_HumiTop = new NumericUpDown();
            this.num_TempBut = new NumericUpDown();
            this.num_TempTop = new NumericUpDown();
            this.chk_HumiBut = new CheckBox();
            this.chk_HumiTop = new CheckBox();
            this.chk_TempBut = new CheckBox();
            this.chk_TempTop = new CheckBox();
            this.label7 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label4 = new Label();
            this.label2 = new Label();
            this.listView1 = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.imageList1 = new ImageList(this.components);
            this.btn_PC2DEV = new Button();
            this.btn_DEV2PC = new Button();
            this.btn_Xor = new Button();
            this.btn_All = new Button();
            this.btn_Not = new Button();
            this.btn_Down2DEV = new Button();
            this.num_AlarmFrq = new NumericUpDown();
            this.label39 = new Label();
            this.num_SaveFrq = new NumericUpDown();
            this.label34 = new Label();
            this.cmb_SaveMode = new ComboBox();
            this.label38 = new Label();
            this.btn_SynTime = new Button();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.btn_DeleteData = new Button();
            this.tabPage2 = new TabPage();
            this.cmb_AlarmPresets = new ComboBox();
            this.label42 = new Label();
            this.tabPage3 = new TabPage();
            this.txt_Location = new TextBox();
            this.label28 = new Label();
            this.groupBox1 = new GroupBox();
            this.btn_MinAlarmColor = new Button();
            this.btn_MaxAlarmColor = new Button();
            this.btn_OK = new Button();
            this.chk_SoftAdjust = new CheckBox();
            this.num_SendAlarmCount = new NumericUpDown();
            this.label35 = new Label();
            this.chk_AlarmMode = new CheckBox();
            this.cmb_TempUnit = new ComboBox();
            this.label32 = new Label();
            this.chk_EmailAlarm = new CheckBox();
            this.chk_SmsAlarm = new CheckBox();
            this.num_StartAddr = new NumericUpDown();
            this.label21 = new Label();
            this.num_Feq = new NumericUpDown();
            this.chk_Flash = new CheckBox();
            this.label29 = new Label();
            this.chk_SaveAlarm = new CheckBox();
            this.chk_SaveData = new CheckBox();
            this.num_ResetTime = new NumericUpDown();
            this.num_AlarmDelay = new NumericUpDown();
            this.chk_Enable = new CheckBox();
            this.label25 = new Label();
            this.label27 = new Label();
            this.tabPage4 = new TabPage();
            this.btn_SyncSize = new Button();
            this.btn_SyncStyle = new Button();
            this.groupBox2 = new GroupBox();
            this.btn_NameBackColor = new Button();
            this.label31 = new Label();
            this.btn_axisColor = new Button();
            this.label30 = new Label();
            this.rdo_L = new RadioButton();
            this.num_BorderWidth = new NumericUpDown();
            this.label15 = new Label();
            this.btn_HumiFillColor = new Button();
            this.label22 = new Label();
            this.rdo_V = new RadioButton();
            this.rdo_S = new RadioButton();
            this.btn_TempFillColor = new Button();
            this.chk_ShowValue = new CheckBox();
            this.chk_ShowBorder = new CheckBox();
            this.chk_GDI = new CheckBox();
            this.btn_BorderColor = new Button();
            this.btn_NormalColor = new Button();
            this.btn_BackColor = new Button();
            this.label14 = new Label();
            this.label16 = new Label();
            this.label33 = new Label();
            this.label9 = new Label();
            this.groupBox3 = new GroupBox();
            this.num_Height = new NumericUpDown();
            this.num_X = new NumericUpDown();
            this.num_Y = new NumericUpDown();
            this.num_Width = new NumericUpDown();
            this.label18 = new Label();
            this.label17 = new Label();
            this.label19 = new Label();
            this.label20 = new Label();
            this.groupBox4 = new GroupBox();
            this.cmb_FontName = new ComboBox();
            this.num_FontSize = new NumericUpDown();
            this.label12 = new Label();
            this.label13 = new Label();
            this.lab_FontView = new Label();
            this.textBox1 = new TextBox();
            this.label1 = new Label();
            this.btn_CancelFilter = new Button();
            this.pictureBox1 = new PictureBox();
            ((ISupportInitialize) this.num_HumiAdjust).BeginInit();
            ((ISupportInitialize) this.num_TempAdjust).BeginInit();
            ((ISupportInitialize) this.num_DelayOutput).BeginInit();
            ((ISupportInitialize) this.num_HumiBut).BeginInit();
            ((ISupportInitialize) this.num_HumiTop).BeginInit();
            ((ISupportInitialize) this.num_TempBut).BeginInit();
            ((ISupportInitialize) this.num_TempTop).BeginInit();
            ((ISupportInitialize) this.num_AlarmFrq).BeginInit();
            ((ISupportInitialize) this.num_SaveFrq).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize) this.num_SendAlarmCount).BeginInit();
            ((ISupportInitialize) this.num_StartAddr).BeginInit();
            ((ISupportInitialize) this.num_Feq).BeginInit();
            ((ISupportInitialize) this.num_ResetTime).BeginInit();
            ((ISupportInitialize) this.num_AlarmDelay).BeginInit();
            this.tabPage4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize) this.num_BorderWidth).BeginInit();
            this.groupBox3.SuspendLayout();
            ((ISupportInitialize) this.num_Height).BeginInit();
            ((ISupportInitialize) this.num_X).BeginInit();
            ((ISupportInitialize) this.num_Y).BeginInit();
            ((ISupportInitialize) this.num_Width).BeginInit();
            this.groupBox4.SuspendLayout();
            ((ISupportInitialize) this.num_FontSize).BeginInit();
            ((ISupportInitialize) this.pictureBox1).BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.chk_Buzzer, "chk_Buzzer");
            this.chk_Buzzer.BackColor = SystemColors.Control;
            this.chk_Buzzer.ForeColor = Color.Black;
            this.chk_Buzzer.Name = "chk_Buzzer";
            this.chk_Buzzer.UseVisualStyleBackColor = false;
            this.num_HumiAdjust.DecimalPlaces = 1;
            resources.ApplyResources(this.num_HumiAdjust, "num_HumiAdjust");
            this.num_HumiAdjust.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.num_HumiAdjust.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.num_HumiAdjust.Name = "num_HumiAdjust";
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            this.num_TempAdjust.DecimalPlaces = 1;
            resources.ApplyResources(this.num_TempAdjust, "num_TempAdjust");
            this.num_TempAdjust.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.num_TempAdjust.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.num_TempAdjust.Name = "num_TempAdjust";
            resources.ApplyResources(this.label23, "label23");
            this.label23.BackColor = Color.Transparent;
            this.label23.Name = "label23";
            resources.ApplyResources(this.num_DelayOutput, "num_DelayOutput");
            this.num_DelayOutput.Name = "num_DelayOutput";
            this.num_HumiBut.BackColor = Color.White;
            this.num_HumiBut.DecimalPlaces = 1;
            resources.ApplyResources(this.num_HumiBut, "num_HumiBut");
            this.num_HumiBut.Name = "num_HumiBut";
            this.num_HumiTop.BackColor = Color.White;
            this.num_HumiTop.DecimalPlaces = 1;
            resources.ApplyResources(this.num_HumiTop, "num_HumiTop");
            this.num_HumiTop.Name = "num_HumiTop";
            this.num_HumiTop.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.num_TempBut.BackColor = Color.White;
            this.num_TempBut.DecimalPlaces = 1;
            resources.ApplyResources(this.num_TempBut, "num_TempBut");
            this.num_TempBut.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.num_TempBut.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.num_TempBut.Name = "num_TempBut";
            this.num_TempTop.BackColor = Color.White;
            this.num_TempTop.DecimalPlaces = 1;
            resources.ApplyResources(this.num_TempTop, "num_TempTop");
            this.num_TempTop.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.num_TempTop.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.num_TempTop.Name = "num_TempTop";
            this.num_TempTop.Value = new decimal(new int[] { 100, 0, 0, 0 });
            resources.ApplyResources(this.chk_HumiBut, "chk_HumiBut");
            this.chk_HumiBut.BackColor = Color.Transparent;
            this.chk_HumiBut.ForeColor = Color.Black;
            this.chk_HumiBut.Name = "chk_HumiBut";
            this.chk_HumiBut.UseVisualStyleBackColor = false;
            resources.ApplyResources(this.chk_HumiTop, "chk_HumiTop");
            this.chk_HumiTop.BackColor = Color.Transparent;
            this.chk_HumiTop.ForeColor = Color.Black;
            this.chk_HumiTop.Name = "chk_HumiTop";
            this.chk_HumiTop.UseVisualStyleBackColor = false;
            resources.ApplyResources(this.chk_TempBut, "chk_TempBut");
            this.chk_TempBut.BackColor = Color.Transparent;
            this.chk_TempBut.ForeColor = Color.Black;
            this.chk_TempBut.Name = "chk_TempBut";
            this.chk_TempBut.UseVisualStyleBackColor = false;
            resources.ApplyResources(this.chk_TempTop, "chk_TempTop");
            this.chk_TempTop.BackColor = Color.Transparent;
            this.chk_TempTop.ForeColor = Color.Black;
            this.chk_TempTop.Name = "chk_TempTop";
            this.chk_TempTop.UseVisualStyleBackColor = false;
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = Color.Transparent;
            this.label7.Name = "label7";
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = Color.Transparent;
            this.label5.ForeColor = Color.Black;
            this.label5.Name = "label5";
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = Color.Transparent;
            this.label6.ForeColor = Color.Black;
            this.label6.Name = "label6";
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = Color.Transparent;
            this.label4.ForeColor = Color.Black;
            this.label4.Name = "label4";
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = Color.Transparent;
            this.label2.ForeColor = Color.Black;
            this.label2.Name = "label2";
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3, this.columnHeader4, this.columnHeader5 });
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.Name = "listView1";
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            this.imageList1.ImageStream = (ImageListStreamer) resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "36.png");
            this.imageList1.Images.SetKeyName(1, "43.png");
            this.imageList1.Images.SetKeyName(2, "50.png");
            resources.ApplyResources(this.btn_PC2DEV, "btn_PC2DEV");
            this.btn_PC2DEV.Name = "btn_PC2DEV";
            this.btn_PC2DEV.UseVisualStyleBackColor = true;
            this.btn_PC2DEV.Click += new EventHandler(this.btn_PC2DEV_Click);
            resources.ApplyResources(this.btn_DEV2PC, "btn_DEV2PC");
            this.btn_DEV2PC.Name = "btn_DEV2PC";
            this.btn_DEV2PC.UseVisualStyleBackColor = true;
            this.btn_DEV2PC.Click += new EventHandler(this.btn_DEV2PC_Click);
            resources.ApplyResources(this.btn_Xor, "btn_Xor");
            this.btn_Xor.Name = "btn_Xor";
            this.btn_Xor.UseVisualStyleBackColor = true;
            this.btn_Xor.Click += new EventHandler(this.btn_Xor_Click);
            resources.ApplyResources(this.btn_All, "btn_All");
            this.btn_All.Name = "btn_All";
            this.btn_All.UseVisualStyleBackColor = true;
            this.btn_All.Click += new EventHandler(this.btn_All_Click);
            resources.ApplyResources(this.btn_Not, "btn_Not");
            this.btn_Not.Name = "btn_Not";
            this.btn_Not.UseVisualStyleBackColor = true;
            this.btn_Not.Click += new EventHandler(this.btn_Not_Click);
            resources.ApplyResources(this.btn_Down2DEV, "btn_Down2DEV");
            this.btn_Down2DEV.Name = "btn_Down2DEV";
            this.btn_Down2DEV.UseVisualStyleBackColor = true;
            this.btn_Down2DEV.Click += new EventHandler(this.btn_Down2DEV_Click);
            resources.ApplyResources(this.num_AlarmFrq, "num_AlarmFrq");
            this.num_AlarmFrq.Name = "num_AlarmFrq";
            this.num_AlarmFrq.Value = new decimal(new int[] { 1, 0, 0, 0 });
            resources.ApplyResources(this.label39, "label39");
            this.label39.BackColor = Color.Transparent;
            this.label39.Name = "label39";
            resources.ApplyResources(this.num_SaveFrq, "num_SaveFrq");
            this.num_SaveFrq.Name = "num_SaveFrq";
            this.num_SaveFrq.Value = new decimal(new int[] { 30, 0, 0, 0 });
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            this.cmb_SaveMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_SaveMode.FormattingEnabled = true;
            this.cmb_SaveMode.Items.AddRange(new object[] { resources.GetString("cmb_SaveMode.Items"), resources.GetString("cmb_SaveMode.Items1"), resources.GetString("cmb_SaveMode.Items2") });
            resources.ApplyResources(this.cmb_SaveMode, "cmb_SaveMode");
            this.cmb_SaveMode.Name = "cmb_SaveMode";
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            resources.ApplyResources(this.btn_SynTime, "btn_SynTime");
            this.btn_SynTime.Name = "btn_SynTime";
            this.btn_SynTime.UseVisualStyleBackColor = true;
            this.btn_SynTime.Click += new EventHandler(this.btn_SynTime_Click);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabPage1.Controls.Add(this.btn_DEV2PC);
            this.tabPage1.Controls.Add(this.btn_DeleteData);
            this.tabPage1.Controls.Add(this.btn_PC2DEV);
            this.tabPage1.Controls.Add(this.btn_SynTime);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.btn_DeleteData, "btn_DeleteData");
            this.btn_DeleteData.Name = "btn_DeleteData";
            this.btn_DeleteData.UseVisualStyleBackColor = true;
            this.btn_DeleteData.Click += new EventHandler(this.btn_DeleteData_Click);
            this.tabPage2.Controls.Add(this.cmb_AlarmPresets);
            this.tabPage2.Controls.Add(this.label42);
            this.tabPage2.Controls.Add(this.chk_Buzzer);
            this.tabPage2.Controls.Add(this.btn_Down2DEV);
            this.tabPage2.Controls.Add(this.num_AlarmFrq);
            this.tabPage2.Controls.Add(this.chk_HumiBut);
            this.tabPage2.Controls.Add(this.num_SaveFrq);
            this.tabPage2.Controls.Add(this.num_HumiBut);
            this.tabPage2.Controls.Add(this.cmb_SaveMode);
            this.tabPage2.Controls.Add(this.chk_HumiTop);
            this.tabPage2.Controls.Add(this.num_HumiTop);
            this.tabPage2.Controls.Add(this.chk_TempBut);
            this.tabPage2.Controls.Add(this.num_TempBut);
            this.tabPage2.Controls.Add(this.num_DelayOutput);
            this.tabPage2.Controls.Add(this.num_TempAdjust);
            this.tabPage2.Controls.Add(this.chk_TempTop);
            this.tabPage2.Controls.Add(this.num_TempTop);
            this.tabPage2.Controls.Add(this.num_HumiAdjust);
            this.tabPage2.Controls.Add(this.label39);
            this.tabPage2.Controls.Add(this.label23);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.label38);
            this.tabPage2.Controls.Add(this.label24);
            this.tabPage2.Controls.Add(this.label34);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.cmb_AlarmPresets.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_AlarmPresets.FormattingEnabled = true;
            resources.ApplyResources(this.cmb_AlarmPresets, "cmb_AlarmPresets");
            this.cmb_AlarmPresets.Name = "cmb_AlarmPresets";
            this.cmb_AlarmPresets.SelectedIndexChanged += new EventHandler(this.cmb_AlarmPresets_SelectedIndexChanged);
            resources.ApplyResources(this.label42, "label42");
            this.label42.BackColor = Color.Transparent;
            this.label42.ForeColor = Color.Black;
            this.label42.Name = "label42";
            this.tabPage3.Controls.Add(this.txt_Location);
            this.tabPage3.Controls.Add(this.label28);
            this.tabPage3.Controls.Add(this.groupBox1);
            this.tabPage3.Controls.Add(this.btn_OK);
            this.tabPage3.Controls.Add(this.chk_SoftAdjust);
            this.tabPage3.Controls.Add(this.num_SendAlarmCount);
            this.tabPage3.Controls.Add(this.label35);
            this.tabPage3.Controls.Add(this.chk_AlarmMode);
            this.tabPage3.Controls.Add(this.cmb_TempUnit);
            this.tabPage3.Controls.Add(this.label32);
            this.tabPage3.Controls.Add(this.chk_EmailAlarm);
            this.tabPage3.Controls.Add(this.chk_SmsAlarm);
            this.tabPage3.Controls.Add(this.num_StartAddr);
            this.tabPage3.Controls.Add(this.label21);
            this.tabPage3.Controls.Add(this.num_Feq);
            this.tabPage3.Controls.Add(this.chk_Flash);
            this.tabPage3.Controls.Add(this.label29);
            this.tabPage3.Controls.Add(this.chk_SaveAlarm);
            this.tabPage3.Controls.Add(this.chk_SaveData);
            this.tabPage3.Controls.Add(this.num_ResetTime);
            this.tabPage3.Controls.Add(this.num_AlarmDelay);
            this.tabPage3.Controls.Add(this.chk_Enable);
            this.tabPage3.Controls.Add(this.label25);
            this.tabPage3.Controls.Add(this.label27);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.txt_Location, "txt_Location");
            this.txt_Location.Name = "txt_Location";
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            this.groupBox1.Controls.Add(this.btn_MinAlarmColor);
            this.groupBox1.Controls.Add(this.btn_MaxAlarmColor);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.btn_MinAlarmColor.BackColor = Color.Cyan;
            resources.ApplyResources(this.btn_MinAlarmColor, "btn_MinAlarmColor");
            this.btn_MinAlarmColor.ForeColor = Color.White;
            this.btn_MinAlarmColor.Name = "btn_MinAlarmColor";
            this.btn_MinAlarmColor.UseVisualStyleBackColor = false;
            this.btn_MinAlarmColor.Click += new EventHandler(this.btn_MaxAlarmColor_Click);
            this.btn_MaxAlarmColor.BackColor = Color.Red;
            resources.ApplyResources(this.btn_MaxAlarmColor, "btn_MaxAlarmColor");
            this.btn_MaxAlarmColor.ForeColor = Color.White;
            this.btn_MaxAlarmColor.Name = "btn_MaxAlarmColor";
            this.btn_MaxAlarmColor.UseVisualStyleBackColor = false;
            this.btn_MaxAlarmColor.Click += new EventHandler(this.btn_MaxAlarmColor_Click);
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            resources.ApplyResources(this.chk_SoftAdjust, "chk_SoftAdjust");
            this.chk_SoftAdjust.Name = "chk_SoftAdjust";
            this.chk_SoftAdjust.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.num_SendAlarmCount, "num_SendAlarmCount");
            this.num_SendAlarmCount.Name = "num_SendAlarmCount";
            this.num_SendAlarmCount.Value = new decimal(new int[] { 3, 0, 0, 0 });
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            resources.ApplyResources(this.chk_AlarmMode, "chk_AlarmMode");
            this.chk_AlarmMode.Name = "chk_AlarmMode";
            this.chk_AlarmMode.UseVisualStyleBackColor = true;
            this.cmb_TempUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_TempUnit.FormattingEnabled = true;
            this.cmb_TempUnit.Items.AddRange(new object[] { resources.GetString("cmb_TempUnit.Items"), resources.GetString("cmb_TempUnit.Items1") });
            resources.ApplyResources(this.cmb_TempUnit, "cmb_TempUnit");
            this.cmb_TempUnit.Name = "cmb_TempUnit";
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            resources.ApplyResources(this.chk_EmailAlarm, "chk_EmailAlarm");
            this.chk_EmailAlarm.Name = "chk_EmailAlarm";
            this.chk_EmailAlarm.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.chk_SmsAlarm, "chk_SmsAlarm");
            this.chk_SmsAlarm.Name = "chk_SmsAlarm";
            this.chk_SmsAlarm.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.num_StartAddr, "num_StartAddr");
            this.num_StartAddr.Maximum = new decimal(new int[] { 65530, 0, 0, 0 });
            this.num_StartAddr.Name = "num_StartAddr";
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            resources.ApplyResources(this.num_Feq, "num_Feq");
            this.num_Feq.Name = "num_Feq";
            this.num_Feq.Value = new decimal(new int[] { 5, 0, 0, 0 });
            resources.ApplyResources(this.chk_Flash, "chk_Flash");
            this.chk_Flash.Checked = true;
            this.chk_Flash.CheckState = CheckState.Checked;
            this.chk_Flash.Name = "chk_Flash";
            this.chk_Flash.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            resources.ApplyResources(this.chk_SaveAlarm, "chk_SaveAlarm");
            this.chk_SaveAlarm.Checked = true;
            this.chk_SaveAlarm.CheckState = CheckState.Checked;
            this.chk_SaveAlarm.Name = "chk_SaveAlarm";
            this.chk_SaveAlarm.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.chk_SaveData, "chk_SaveData");
            this.chk_SaveData.Checked = true;
            this.chk_SaveData.CheckState = CheckState.Checked;
            this.chk_SaveData.Name = "chk_SaveData";
            this.chk_SaveData.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.num_ResetTime, "num_ResetTime");
            this.num_ResetTime.Maximum = new decimal(new int[] { 6000, 0, 0, 0 });
            this.num_ResetTime.Name = "num_ResetTime";
            this.num_ResetTime.Value = new decimal(new int[] { 3, 0, 0, 0 });
            resources.ApplyResources(this.num_AlarmDelay, "num_AlarmDelay");
            this.num_AlarmDelay.Name = "num_AlarmDelay";
            this.num_AlarmDelay.Value = new decimal(new int[] { 3, 0, 0, 0 });
            resources.ApplyResources(this.chk_Enable, "chk_Enable");
            this.chk_Enable.Checked = true;
            this.chk_Enable.CheckState = CheckState.Checked;
            this.chk_Enable.Name = "chk_Enable";
            this.chk_Enable.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            this.tabPage4.Controls.Add(this.btn_SyncSize);
            this.tabPage4.Controls.Add(this.btn_SyncStyle);
            this.tabPage4.Controls.Add(this.groupBox2);
            this.tabPage4.Controls.Add(this.groupBox3);
            this.tabPage4.Controls.Add(this.groupBox4);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.btn_SyncSize, "btn_SyncSize");
            this.btn_SyncSize.Name = "btn_SyncSize";
            this.btn_SyncSize.UseVisualStyleBackColor = true;
            this.btn_SyncSize.Click += new EventHandler(this.btn_SyncSize_Click);
            resources.ApplyResources(this.btn_SyncStyle, "btn_SyncStyle");
            this.btn_SyncStyle.Name = "btn_SyncStyle";
            this.btn_SyncStyle.UseVisualStyleBackColor = true;
            this.btn_SyncStyle.Click += new EventHandler(this.btn_SyncStyle_Click);
            this.groupBox2.Controls.Add(this.btn_NameBackColor);
            this.groupBox2.Controls.Add(this.label31);
            this.groupBox2.Controls.Add(this.btn_axisColor);
            this.groupBox2.Controls.Add(this.label30);
            this.groupBox2.Controls.Add(this.rdo_L);
            this.groupBox2.Controls.Add(this.num_BorderWidth);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.btn_HumiFillColor);
            this.groupBox2.Controls.Add(this.label22);
            this.groupBox2.Controls.Add(this.rdo_V);
            this.groupBox2.Controls.Add(this.rdo_S);
            this.groupBox2.Controls.Add(this.btn_TempFillColor);
            this.groupBox2.Controls.Add(this.chk_ShowValue);
            this.groupBox2.Controls.Add(this.chk_ShowBorder);
            this.groupBox2.Controls.Add(this.chk_GDI);
            this.groupBox2.Controls.Add(this.btn_BorderColor);
            this.groupBox2.Controls.Add(this.btn_NormalColor);
            this.groupBox2.Controls.Add(this.btn_BackColor);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label33);
            this.groupBox2.Controls.Add(this.label9);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            this.btn_NameBackColor.BackColor = Color.SlateGray;
            resources.ApplyResources(this.btn_NameBackColor, "btn_NameBackColor");
            this.btn_NameBackColor.Name = "btn_NameBackColor";
            this.btn_NameBackColor.UseVisualStyleBackColor = false;
            this.btn_NameBackColor.Click += new EventHandler(this.btn_MinAlarmColor_Click);
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            this.btn_axisColor.BackColor = Color.White;
            resources.ApplyResources(this.btn_axisColor, "btn_axisColor");
            this.btn_axisColor.Name = "btn_axisColor";
            this.btn_axisColor.UseVisualStyleBackColor = false;
            this.btn_axisColor.Click += new EventHandler(this.btn_MinAlarmColor_Click);
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            resources.ApplyResources(this.rdo_L, "rdo_L");
            this.rdo_L.Name = "rdo_L";
            this.rdo_L.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.num_BorderWidth, "num_BorderWidth");
            this.num_BorderWidth.Name = "num_BorderWidth";
            this.num_BorderWidth.ValueChanged += new EventHandler(this.num_BorderWidth_ValueChanged);
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.btn_HumiFillColor.BackColor = Color.White;
            resources.ApplyResources(this.btn_HumiFillColor, "btn_HumiFillColor");
            this.btn_HumiFillColor.Name = "btn_HumiFillColor";
            this.btn_HumiFillColor.UseVisualStyleBackColor = false;
            this.btn_HumiFillColor.Click += new EventHandler(this.btn_MinAlarmColor_Click);
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            resources.ApplyResources(this.rdo_V, "rdo_V");
            this.rdo_V.Checked = true;
            this.rdo_V.Name = "rdo_V";
            this.rdo_V.TabStop = true;
            this.rdo_V.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.rdo_S, "rdo_S");
            this.rdo_S.Name = "rdo_S";
            this.rdo_S.UseVisualStyleBackColor = true;
            this.btn_TempFillColor.BackColor = Color.White;
            resources.ApplyResources(this.btn_TempFillColor, "btn_TempFillColor");
            this.btn_TempFillColor.Name = "btn_TempFillColor";
            this.btn_TempFillColor.UseVisualStyleBackColor = false;
            this.btn_TempFillColor.Click += new EventHandler(this.btn_MinAlarmColor_Click);
            resources.ApplyResources(this.chk_ShowValue, "chk_ShowValue");
            this.chk_ShowValue.Name = "chk_ShowValue";
            this.chk_ShowValue.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.chk_ShowBorder, "chk_ShowBorder");
            this.chk_ShowBorder.Name = "chk_ShowBorder";
            this.chk_ShowBorder.UseVisualStyleBackColor = true;
            this.chk_ShowBorder.CheckedChanged += new EventHandler(this.chk_ShowBorder_CheckedChanged);
            resources.ApplyResources(this.chk_GDI, "chk_GDI");
            this.chk_GDI.Name = "chk_GDI";
            this.chk_GDI.UseVisualStyleBackColor = true;
            this.chk_GDI.CheckedChanged += new EventHandler(this.chk_GDI_CheckedChanged);
            this.btn_BorderColor.BackColor = SystemColors.ControlDark;
            resources.ApplyResources(this.btn_BorderColor, "btn_BorderColor");
            this.btn_BorderColor.ForeColor = SystemColors.ControlText;
            this.btn_BorderColor.Name = "btn_BorderColor";
            this.btn_BorderColor.UseVisualStyleBackColor = false;
            this.btn_BorderColor.Click += new EventHandler(this.btn_MinAlarmColor_Click);
            this.btn_NormalColor.BackColor = SystemColors.ControlText;
            resources.ApplyResources(this.btn_NormalColor, "btn_NormalColor");
            this.btn_NormalColor.Name = "btn_NormalColor";
            this.btn_NormalColor.UseVisualStyleBackColor = false;
            this.btn_NormalColor.Click += new EventHandler(this.btn_MinAlarmColor_Click);
            this.btn_BackColor.BackColor = Color.DeepSkyBlue;
            resources.ApplyResources(this.btn_BackColor, "btn_BackColor");
            this.btn_BackColor.Name = "btn_BackColor";
            this.btn_BackColor.UseVisualStyleBackColor = false;
            this.btn_BackColor.Click += new EventHandler(this.btn_MinAlarmColor_Click);
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = SystemColors.ControlText;
            this.label9.Name = "label9";
            this.groupBox3.Controls.Add(this.num_Height);
            this.groupBox3.Controls.Add(this.num_X);
            this.groupBox3.Controls.Add(this.num_Y);
            this.groupBox3.Controls.Add(this.num_Width);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.label20);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            resources.ApplyResources(this.num_Height, "num_Height");
            this.num_Height.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.num_Height.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.num_Height.Name = "num_Height";
            this.num_Height.Value = new decimal(new int[] { 10, 0, 0, 0 });
            resources.ApplyResources(this.num_X, "num_X");
            this.num_X.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.num_X.Minimum = new decimal(new int[] { 65535, 0, 0, -2147483648 });
            this.num_X.Name = "num_X";
            resources.ApplyResources(this.num_Y, "num_Y");
            this.num_Y.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.num_Y.Minimum = new decimal(new int[] { 65535, 0, 0, -2147483648 });
            this.num_Y.Name = "num_Y";
            resources.ApplyResources(this.num_Width, "num_Width");
            this.num_Width.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.num_Width.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.num_Width.Name = "num_Width";
            this.num_Width.Value = new decimal(new int[] { 10, 0, 0, 0 });
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            this.groupBox4.Controls.Add(this.cmb_FontName);
            this.groupBox4.Controls.Add(this.num_FontSize);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.lab_FontView);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            this.cmb_FontName.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_FontName.FormattingEnabled = true;
            resources.ApplyResources(this.cmb_FontName, "cmb_FontName");
            this.cmb_FontName.Name = "cmb_FontName";
            this.cmb_FontName.SelectedIndexChanged += new EventHandler(this.cmb_FontName_SelectedIndexChanged);
            this.num_FontSize.DecimalPlaces = 1;
            resources.ApplyResources(this.num_FontSize, "num_FontSize");
            this.num_FontSize.Minimum = new decimal(new int[] { 6, 0, 0, 0 });
            this.num_FontSize.Name = "num_FontSize";
            this.num_FontSize.Value = new decimal(new int[] { 6, 0, 0, 0 });
            this.num_FontSize.ValueChanged += new EventHandler(this.num_FontSize_ValueChanged);
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            this.lab_FontView.BackColor = Color.White;
            this.lab_FontView.ForeColor = Color.Black;
            resources.ApplyResources(this.lab_FontView, "lab_FontView");
            this.lab_FontView.Name = "lab_FontView";
            this.lab_FontView.Paint += new PaintEventHandler(this.lab_FontView_Paint);
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.TextChanged += new EventHandler(this.textBox1_TextChanged);
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.btn_CancelFilter, "btn_CancelFilter");
            this.btn_CancelFilter.Image = Resources.filter;
            this.btn_CancelFilter.Name = "btn_CancelFilter";
            this.btn_CancelFilter.UseVisualStyleBackColor = true;
            this.btn_CancelFilter.Click += new EventHandler(this.btn_CancelFilter_Click);
            this.pictureBox1.BackgroundImage = Resources.top;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.btn_CancelFilter);
            base.Controls.Add(this.textBox1);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.tabControl1);
            base.Controls.Add(this.btn_Xor);
            base.Controls.Add(this.btn_All);
            base.Controls.Add(this.btn_Not);
            base.Controls.Add(this.listView1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmSynDev";
            ((ISupportInitialize) this.num_HumiAdjust).EndInit();
            ((ISupportInitialize) this.num_TempAdjust).EndInit();
            ((ISupportInitialize) this.num_DelayOutput).EndInit();
            ((ISupportInitialize) this.num_HumiBut).EndInit();
            ((ISupportInitialize) this.num_HumiTop).EndInit();
            ((ISupportInitialize) this.num_TempBut).EndInit();
            ((ISupportInitialize) this.num_TempTop).EndInit();
            ((ISupportInitialize) this.num_AlarmFrq).EndInit();
            ((ISupportInitialize) this.num_SaveFrq).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize) this.num_SendAlarmCount).EndInit();
            ((ISupportInitialize) this.num_StartAddr).EndInit();
            ((ISupportInitialize) this.num_Feq).EndInit();
            ((ISupportInitialize) this.num_ResetTime).EndInit();
            ((ISupportInitialize) this.num_AlarmDelay).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize) this.num_BorderWidth).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((ISupportInitialize) this.num_Height).EndInit();
            ((ISupportInitialize) this.num_X).EndInit();
            ((ISupportInitialize) this.num_Y).EndInit();
            ((ISupportInitialize) this.num_Width).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((ISupportInitialize) this.num_FontSize).EndInit();
            ((ISupportInitialize) this.pictureBox1).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// 1 means Program.Param.Controls was updated by a read-back. The caller reads it after the
        /// form closes.
        /// </summary>
        public int UpdateType
        {
            get
            {
                return this.m_UpdateType;
            }
            // Any value can be set from outside. Inside this class only 1 is written, by a
            // read-back.
            set
            {
                this.m_UpdateType = value;
            }
        }

        /// <summary>
        /// Used by SynDevUpdate. The handlers set the args' ModuleInfo to the row's Tag before
        /// raising it.
        /// </summary>
        public delegate void SynDevEventHandler(object sender, SynDevEventArgs e);
    }
}
