/*
 * Shows tracked devices on a map page loaded from a local baidu.htm in the WebBrowser, and drives
 * that page by invoking its script functions InitMap, DrawMap, ClearMarker, zoomIn and zoomOut.
 * ShowDialog stores the requested device key, fills the device tree and checks the matching node.
 * The timer starts at 1000 ms. Its first run only initialises the map and sets the interval to 60
 * s. Later runs clear the markers and call DrawMap once for each checked device node. Tree checks
 * and selection, resizing and the map-mode button call the tick handler directly so the map
 * redraws at once. The fields Devkey, param and MapPoint are shared between ShowDialog and the
 * tick handler. Gsp and PointXY receive the JSON reply that GetGSP300 deserialises.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using Tools;
using System.Net;
using System.IO;
using Newtonsoft.Json.Linq;
using Lauguage;
using Newtonsoft.Json;
namespace EasyMonitor
{    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
     [ComVisibleAttribute(true)]
    public class FrmGps : Form
    {
        private WebBrowser webBrowser1;
        private Timer timer1;
        private ToolStrip toolStrip1;
        private ToolStripButton tb_zoonIn;
        private ToolStripButton tb_zoonOut;
        private ToolStripButton tb_AutoUpdateCarPoint;
        private ToolStripButton tb_MapMode;
        private ToolStripButton tb_CarTary;
        private ToolStripSeparator toolStripSeparator1;
        private SplitContainer splitContainer1;
        private TreeView tv_Equip;
        private ImageList imageList1;
        private Panel panel1;
        private StatusStrip statusStrip1;
        /// <summary>
        /// Five semicolon-separated fields for the page: longitude;latitude;popup HTML;map-mode
        /// flag;flag. The tick handler rebuilds it for each device it draws.
        /// </summary>
        string param=string.Empty;
        /// <summary>
        /// Key into Program.Param.Controls. ShowDialog sets it to the requested device, but every
        /// tick overwrites it with each checked node's key, so afterwards it holds the last device
        /// drawn.
        /// </summary>
        string Devkey = string.Empty;
        string lastLon = string.Empty;
        string lastlat = string.Empty;
        /// <summary>
        /// Single top-level node of tv_Equip. Each Load_Equipment call appends a fresh set of
        /// device children to it.
        /// </summary>
        TreeNode Root = new TreeNode();
        /// <summary>
        /// Key of the device whose next DrawMap call gets True as its fifth field. The tick handler
        /// clears it once that device is drawn, so the flag is given out once.
        /// </summary>
        string MapPoint = string.Empty;
        /// <summary>
        /// False until the first tick has run InitMap and switched the timer to its 60 s interval.
        /// </summary>
        bool MapInit = false;
        private System.ComponentModel.IContainer components = null;

        public FrmGps()
        {
            InitializeComponent();
           
        }


        /// <summary>
        /// Builds one root with an empty-string Tag and one child per GPS, GPS_RCVI, DC_02 or LaxiboxV3 device whose
        /// Tag is its module info; other device types are not listed.
        /// </summary>
        private void Load_Equipment()
        {
            Root.Text = Lan.GetEn("车载记录仪");
            Root.Tag = string.Empty;
            Root.ImageIndex = 0;
            Root.SelectedImageIndex = 0;
            for (int j = 0; j < Program.Param.Controls.Count; j++)
            {
                // 右键菜单只为 DC_02、LaxiboxV3 打开本窗口，这两类也列出
                if (Program.Param.Controls.Values[j].DevType == Module.DeviceModel.DeviceType.GPS || Program.Param.Controls.Values[j].DevType == Module.DeviceModel.DeviceType.GPS_RCVI
                    || Program.Param.Controls.Values[j].DevType == Module.DeviceModel.DeviceType.DC_02 || Program.Param.Controls.Values[j].DevType == Module.DeviceModel.DeviceType.LaxiboxV3)
                {
                    // Device nodes carry the ModuleInfo in Tag, and ShowDialog, timer1_Tick and
                    // AfterSelect cast it back. The root's Tag is a string, so those casts are
                    // done only on level-1 nodes.
                    TreeNode node = new TreeNode();
                    node.Text = Program.Param.Controls.Values[j].DevName;
                    node.Tag = Program.Param.Controls.Values[j];
                    node.ImageIndex = 1;
                    node.SelectedImageIndex = 1;
                    Root.Nodes.Add(node);
                }
            }

            tv_Equip.Nodes.Add(Root);
            tv_Equip.ExpandAll();
        }

        /// <summary>
        /// 将度分位的坐标转换位经纬度的坐标
        /// </summary>
        private bool getLatLonConver(string lon, string lat, out string olon, out string olat)
        {
            olon = string.Empty;
            olat = string.Empty;
            try
            {
                Uri url;
                string result;
                WebClient getXml;
                float x=0, w;
                // Input is degrees followed by minutes. A dot at index 4 means two degree digits,
                // otherwise three are taken. For example, "11307.2000" gives 113 + 7.2/60 =
                // 113.12, and "9930.0000" gives 99 + 30/60 = 99.5.
                if (lon.IndexOf('.') == 4)//113.1200
                {
                    x+=Convert.ToSingle(lon.Substring(0, 2))+ (Convert.ToSingle(lon.Substring(2, lon.Length - 2)) / 60);
                }
                else
                {
                    x+=Convert.ToSingle(lon.Substring(0, 3))+(Convert.ToSingle(lon.Substring(3, lon.Length - 3))/60); 
                }
                // Latitude always takes two degree digits, e.g. "2232.4000" gives 22 + 32.4/60 =
                // 22.54.
                w = Convert.ToSingle(lat.Substring(0, 2)) + (Convert.ToSingle(lat.Substring(2, lat.Length - 2)) / 60);
               
                // Longitudes above 136 are scaled down by ten, e.g. 150.0 becomes 15.0.
                if(x>136)
                    x/=10;

                url = new Uri("http://api.map.baidu.com/ag/coord/convert?from=0&to=4&x=" + x.ToString() + "&y=" + w.ToString());

                getXml = new WebClient();
                byte[] bufXml = getXml.DownloadData(url);
                result = System.Text.Encoding.ASCII.GetString(bufXml);
                // The reply is split on colon, comma and double quote. It is used only when that
                // yields exactly 16 pieces and piece 3 is "0". Pieces 8 and 14 are then Base64
                // text, decoded as ASCII into olon and olat.
                char[] splitchar = { ':', ',', '"' };
                String[] point = result.Split(splitchar);

                if (point.Length == 16)
                {
                    if (point[3] == "0")
                    {
                        olon = System.Text.Encoding.ASCII.GetString(System.Convert.FromBase64String(point[8]));
                        olat = System.Text.Encoding.ASCII.GetString(System.Convert.FromBase64String(point[14]));
                        return true;
                    }
                }

                olon = string.Empty;
                olat = string.Empty;
                return false;
            }
            catch 
            {
                // Any network, parse or Base64 error ends here with empty outputs and false.
                olon = string.Empty;
                olat = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// If baidu.htm is missing beside the executable, it shows an error and returns OK without
        /// opening the form. The popup HTML comes from Program.Param.Controls[Name] when that key
        /// exists, otherwise it stays empty.
        /// </summary>
        public DialogResult ShowDialog(string lon, string lat, float atemp, float ahumi, float btemp, float bhumi, DateTime time, string Name)
        {

            if (!System.IO.File.Exists(Application.StartupPath + "\\baidu.htm"))
            {
                MessageBox.Show(Lan.GetEn("地图模版文件掉失，请重新安装软件或联系供应商！"), Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return DialogResult.OK;
            }
            this.Devkey = Name;
          
            string filename = Application.StartupPath + "\\baidu.htm";
         
            webBrowser1.Url = new Uri(filename);
            string str = string.Empty;
            if (Program.Param.Controls.ContainsKey(Devkey))
            {
                str = string.Format("<P>Name:{0}</P><P>Channel A Temp:{1} Channel A Humi:{2}</P><P>Channel B Temp:{3} Channel B Humi:{4}</P><P> Speed:{5}</P><P>The Positioning Time:{6}</P>",
                    Program.Param.Controls[Devkey].DevName,
                    Program.Param.Controls[Devkey].TempValue,
                    Program.Param.Controls[Devkey].HumiValue,
                    Program.Param.Controls[Devkey].TempValueB,
                    Program.Param.Controls[Devkey].HumiValueB,
                    Program.Param.Controls[Devkey].Speed,
                    Program.Param.Controls[Devkey].LastOrientationTime.ToString()
                    );
            }

            param = string.Format("{0};{1};{2};{3};{4}", lon, lat, str, tb_MapMode.Checked.ToString(), tb_CarTary.Checked.ToString());
            // Pumps pending messages so the navigation started by setting Url can progress before
            // InitMap is invoked. If the page is not ready, the invoke fails silently and InitMap
            // runs again from FrmGps_Load and the first tick.
            Application.DoEvents();
            RunWebBrowerScript("InitMap", tb_MapMode.Checked.ToString());
            // Makes the first drawing pass give True as the fifth field for this device.
            MapPoint = Devkey;
            Load_Equipment();
            // Setting Checked raises AfterCheck, which runs timer1_Tick immediately. On the first
            // run that only initialises the map; later runs draw.
            for (int i = 0; i < Root.Nodes.Count; i++)
            {
                if (Devkey == ((Module.ModuleInfo)Root.Nodes[i].Tag).Key)
                    Root.Nodes[i].Checked = true;
            }



            return this.ShowDialog();
        }
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            RunWebBrowerScript("InitMap", tb_MapMode.Checked.ToString());
        }

        /// <summary>
        /// Returns the script's result as a string, or "" for a null result or any exception. When
        /// no document exists it restarts navigation to baidu.htm. Document can still be null right
        /// after that, in which case the invoke throws and "" is returned.
        /// </summary>
        private string RunWebBrowerScript(string fun, string param)
        {
            Object o = "";
            try
            {
                if (webBrowser1.Document == null)
                {
                    string filename = Application.StartupPath + "\\baidu.htm";

                    webBrowser1.Url = new Uri(filename);
                }
                o = webBrowser1.Document.InvokeScript(fun, new Object[] { param });
                if (o != null)
                {
                    return o.ToString();
                }
                return "";
            }
            catch
            {
                return "";
            }
        }



        private void FrmGps_Load(object sender, EventArgs e)
        {
            RunWebBrowerScript("InitMap", tb_MapMode.Checked.ToString());
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
           
            // IsNow becomes the fifth DrawMap field. Once set, it stays true for the remaining
            // nodes in this pass. For example, with three nodes checked and MapPoint matching the
            // second, the second and third both get True.
            int Node_Count = 0;
            Boolean IsNow = false;
            if (MapInit)
            {
                // With auto-update off the timer is stopped, but this pass still draws, so direct
                // calls from tree, resize and map-mode events keep redrawing.
                if (!tb_AutoUpdateCarPoint.Checked)
                    timer1.Stop();
                for (int j = 0; j < Root.Nodes.Count; j++)
                {
                    if (Root.Nodes[j].Checked)
                        Node_Count++;
                }
                // With exactly one device checked, that device always gets True.
                if (Node_Count == 1)
                    IsNow = true;

                // Markers are removed before redrawing so only currently checked devices remain on
                // the map.
                this.ClearMarker();






                for (int j = 0; j < Root.Nodes.Count; j++)
                {
                    if (Root.Nodes[j].Checked)
                    {
                        Module.ModuleInfo info = (Module.ModuleInfo)Root.Nodes[j].Tag;

                        Devkey = info.Key;
                        // GPS devices get a two-channel popup with speed and positioning time. The
                        // other listed types fall through to a shorter localized popup with one
                        // temperature and humidity.
                        if (info.DevType == Module.DeviceModel.DeviceType.GPS)
                        {
                            if (Program.Param.Controls.ContainsKey(Devkey))
                            {
                                if (MapPoint == Devkey)
                                {
                                    IsNow = true;
                                    MapPoint = string.Empty;
                                }

                                string str = string.Empty;
                                str = string.Format("<P>Name:{0}</P><P>Channel A Temp:{1} Channel A Humi:{2}</P><P>Channel B Temp:{3} Channel B Humi:{4}</P><P> Speed:{5}</P><P>The Positioning Time:{6}</P>",
                                Program.Param.Controls[Devkey].DevName,
                                Program.Param.Controls[Devkey].TempValue,
                                Program.Param.Controls[Devkey].HumiValue,
                                Program.Param.Controls[Devkey].TempValueB,
                                Program.Param.Controls[Devkey].HumiValueB,
                                Program.Param.Controls[Devkey].Speed,
                                Program.Param.Controls[Devkey].LastOrientationTime.ToString()
                                );

                                // Fields: longitude;latitude;popup HTML;map-mode flag;IsNow.
                                // ShowDialog put the track-button state in the fifth field
                                // instead.
                                param = string.Format("{0};{1};{2};{3};{4}", Program.Param.Controls[Devkey].Longitude, Program.Param.Controls[Devkey].Latitude, str, tb_MapMode.Checked.ToString(), IsNow.ToString());
                                RunWebBrowerScript("DrawMap", param);
                            }
                        }
                        else
                        {
                            if (MapPoint == Devkey)
                            {
                                IsNow = true;
                                MapPoint = string.Empty;
                            }

                            string str = string.Empty;
                            str = string.Format(Lan.GetEn("<P>设备名称：{0}</P><P>温度值：{1}   湿度值：{2}</P>"), Program.Param.Controls[Devkey].DevName, Program.Param.Controls[Devkey].TempValue, Program.Param.Controls[Devkey].HumiValue);
                            param = string.Format("{0};{1};{2};{3};{4}", Program.Param.Controls[Devkey].Longitude, Program.Param.Controls[Devkey].Latitude, str, tb_MapMode.Checked.ToString(), IsNow.ToString());
                                RunWebBrowerScript("DrawMap", param);
                            
                        }
                    }


                }
            }
            else
            {
                // First run only: it marks the map as initialised, slows the timer to one tick per
                // 60000 ms and calls InitMap with "False" regardless of the map-mode button.
                MapInit = true;
                timer1.Interval = 60000;
                RunWebBrowerScript("InitMap", "False");
            }
            GC.Collect();
        }


        /// <summary>
        /// Sends lat then lng as the coords pair with from=1 and to=5 and deserialises the JSON
        /// into Gsp. On status 0 the first result's x goes to outLat and y to outLng. A nonzero
        /// status, an empty result list or any exception returns false with empty outputs.
        /// </summary>
        private bool GetGSP300(string lat, string lng, out string outLat, out string outLng)
        {
            outLat = string.Empty;
            outLng = string.Empty;
            try
            {
                Uri url = new Uri(string.Format("http://api.map.baidu.com/geoconv/v1/?coords={0},{1}&from=1&to=5&ak={2}", lat, lng, "YOUR_BAIDU_AK"));
                string result;
                WebClient getXml = new WebClient();
                byte[] bufXml = getXml.DownloadData(url);
                result = System.Text.Encoding.ASCII.GetString(bufXml);
                Gsp result1 = JsonConvert.DeserializeObject<Gsp>(result);
                if (result1.status == 0)
                {
                    outLat = result1.result[0].x.ToString();
                    outLng = result1.result[0].y.ToString();
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Calls the page's ClearMarker function through the no-argument overload; failures are
        /// ignored.
        /// </summary>
        private void ClearMarker()
        {
            RunWebBrowerScript("ClearMarker");
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            RunWebBrowerScript("InitMap", tb_MapMode.Checked.ToString());
            GC.Collect();
        }





        private void button1_Click(object sender, EventArgs e)
        {
            RunWebBrowerScript("zoomIn");
        }
        /// <summary>
        /// Unlike the one-argument overload, this does not reload the page when Document is null.
        /// The resulting exception is caught and "" is returned.
        /// </summary>
        private string RunWebBrowerScript(string fun)
        {
            Object o = "";
            try
            {
                o = webBrowser1.Document.InvokeScript(fun);
                if (o != null)
                {
                    return o.ToString();
                }
                return "";
            }
            catch
            {
                return "";
            }
        }
        private void btn_zoomOut_Click(object sender, EventArgs e)
        {
            RunWebBrowerScript("zoomOut");
        }

        private void tb_zoonIn_Click(object sender, EventArgs e)
        {
            RunWebBrowerScript("zoomIn");
        }

        private void tb_zoonOut_Click(object sender, EventArgs e)
        {
            RunWebBrowerScript("zoomOut");
        }

        /// <summary>
        /// The button's Checked state is toggled here. Starting the timer resumes periodic redraws
        /// at its current interval, which is 60 s after the first tick.
        /// </summary>
        private void tb_AutoUpdateCarPoint_Click(object sender, EventArgs e)
        {
            tb_AutoUpdateCarPoint.Checked = !tb_AutoUpdateCarPoint.Checked;
            if (tb_AutoUpdateCarPoint.Checked)
            {
                timer1.Start();
            }
            else
            {
                timer1.Stop();
            }
        }

        /// <summary>
        /// Flips the map mode, reinitialises the map in that mode, then redraws the checked devices
        /// at once through timer1_Tick.
        /// </summary>
        private void tb_MapMode_Click(object sender, EventArgs e)
        {
            tb_MapMode.Checked = !tb_MapMode.Checked;
            RunWebBrowerScript("InitMap", tb_MapMode.Checked.ToString());
            GC.Collect();
            timer1_Tick(new object(), new EventArgs());
        }

        /// <summary>
        /// Only toggles the state. It is read only when ShowDialog builds param.
        /// </summary>
        private void tb_CarTary_Click(object sender, EventArgs e)
        {
            tb_CarTary.Checked = !tb_CarTary.Checked;
        }

        private void webBrowser1_DocumentCompleted_1(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }

        private void tv_Equip_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            
        }

        /// <summary>
        /// Checking the root copies its state to every child. Each child assignment raises
        /// AfterCheck again and runs timer1_Tick. For example, toggling a root with 3 children runs
        /// the tick 4 times, each clearing and redrawing.
        /// </summary>
        private void tv_Equip_AfterCheck(object sender, TreeViewEventArgs e)
        {
            switch (e.Node.Level)
            {
                case 0:
                    for (int i = 0; i < e.Node.Nodes.Count; i++)
                    {
                        e.Node.Nodes[i].Checked = e.Node.Checked;
                    }
                    break;
                case 1:
                    break;
            }
            timer1_Tick(new object(), new EventArgs());
        }

        /// <summary>
        /// Selecting a device node makes it the next one drawn with True as the fifth field, and
        /// redraws immediately.
        /// </summary>
        private void tv_Equip_AfterSelect(object sender, TreeViewEventArgs e)
        {
            switch (e.Node.Level)
            {
                case 0:
                    break;
                case 1:
                    MapPoint=((Module.ModuleInfo)e.Node.Tag).Key;
                    timer1_Tick(new object(), new EventArgs());
                    break;
            }
        }

        /// <summary>
        /// Any resize reinitialises the map in the current mode and redraws the checked devices.
        /// </summary>
        private void FrmGps_Resize(object sender, EventArgs e)
        {
            RunWebBrowerScript("InitMap", tb_MapMode.Checked.ToString());
            GC.Collect();
            timer1_Tick(new object(), new EventArgs());
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer is created enabled at 1000 ms, so ticks can start as soon as messages are
        /// pumped. Auto-update starts checked, and the tree shows checkboxes with image 0 for the
        /// root and image 1 for devices.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGps));
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tv_Equip = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tb_zoonIn = new System.Windows.Forms.ToolStripButton();
            this.tb_zoonOut = new System.Windows.Forms.ToolStripButton();
            this.tb_AutoUpdateCarPoint = new System.Windows.Forms.ToolStripButton();
            this.tb_MapMode = new System.Windows.Forms.ToolStripButton();
            this.tb_CarTary = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            resources.ApplyResources(this.webBrowser1, "webBrowser1");
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted_1);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tb_zoonIn,
            this.tb_zoonOut,
            this.toolStripSeparator1,
            this.tb_AutoUpdateCarPoint,
            this.tb_MapMode,
            this.tb_CarTary});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.tv_Equip);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            // 
            // tv_Equip
            // 
            resources.ApplyResources(this.tv_Equip, "tv_Equip");
            this.tv_Equip.CheckBoxes = true;
            this.tv_Equip.ImageList = this.imageList1;
            this.tv_Equip.Name = "tv_Equip";
            this.tv_Equip.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.tv_Equip_BeforeCheck);
            this.tv_Equip.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tv_Equip_AfterCheck);
            this.tv_Equip.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tv_Equip_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "map.png");
            this.imageList1.Images.SetKeyName(1, "car.png");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.webBrowser1);
            this.panel1.Name = "panel1";
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.statusStrip1.Name = "statusStrip1";
            // 
            // tb_zoonIn
            // 
            resources.ApplyResources(this.tb_zoonIn, "tb_zoonIn");
            this.tb_zoonIn.Image = global::EasyMonitor.Properties.Resources.zoonin;
            this.tb_zoonIn.Name = "tb_zoonIn";
            this.tb_zoonIn.Click += new System.EventHandler(this.tb_zoonIn_Click);
            // 
            // tb_zoonOut
            // 
            resources.ApplyResources(this.tb_zoonOut, "tb_zoonOut");
            this.tb_zoonOut.Image = global::EasyMonitor.Properties.Resources.zoonout;
            this.tb_zoonOut.Name = "tb_zoonOut";
            this.tb_zoonOut.Click += new System.EventHandler(this.tb_zoonOut_Click);
            // 
            // tb_AutoUpdateCarPoint
            // 
            resources.ApplyResources(this.tb_AutoUpdateCarPoint, "tb_AutoUpdateCarPoint");
            this.tb_AutoUpdateCarPoint.Checked = true;
            this.tb_AutoUpdateCarPoint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tb_AutoUpdateCarPoint.Image = global::EasyMonitor.Properties.Resources.reset1;
            this.tb_AutoUpdateCarPoint.Name = "tb_AutoUpdateCarPoint";
            this.tb_AutoUpdateCarPoint.Click += new System.EventHandler(this.tb_AutoUpdateCarPoint_Click);
            // 
            // tb_MapMode
            // 
            resources.ApplyResources(this.tb_MapMode, "tb_MapMode");
            this.tb_MapMode.Image = global::EasyMonitor.Properties.Resources.save;
            this.tb_MapMode.Name = "tb_MapMode";
            this.tb_MapMode.Click += new System.EventHandler(this.tb_MapMode_Click);
            // 
            // tb_CarTary
            // 
            resources.ApplyResources(this.tb_CarTary, "tb_CarTary");
            this.tb_CarTary.Image = global::EasyMonitor.Properties.Resources.track;
            this.tb_CarTary.Name = "tb_CarTary";
            this.tb_CarTary.Click += new System.EventHandler(this.tb_CarTary_Click);
            // 
            // FrmGps
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "FrmGps";
            this.Load += new System.EventHandler(this.FrmGps_Load);
            this.Resize += new System.EventHandler(this.FrmGps_Resize);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
     
    }

    /// <summary>
    /// Shape of the geoconv JSON reply: a status code and a list of converted points. Field names
    /// must match the reply's keys for JsonConvert to fill them.
    /// </summary>
    public class Gsp
    {
        public int status;
        public IList<PointXY> result = new List<PointXY>();
    }

    /// <summary>
    /// One converted coordinate. GetGSP300 reads x into outLat and y into outLng.
    /// </summary>
    public class PointXY
    {
        public double x;
        public double y;
    }
}
