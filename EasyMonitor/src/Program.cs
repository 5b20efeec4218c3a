/*
 * Starts the application as a single instance. A named mutex keyed on the process name detects an
 * earlier copy, and if one exists that copy's window is maximised and brought to the front before
 * the new process exits. Otherwise two more process scans run, and FrmMain starts only if either
 * scan finds nothing. The static class also holds the shared global state that the forms read and
 * write: configuration, user rights, license fields and limits. It also provides a per-device text
 * logger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lauguage;
using System.Threading;
using Module;
using Tools;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using EasyMonitor;
namespace EasyMonitor
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        /// 
            
        [DllImport("User32.dll")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
        [DllImport("User32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        [STAThread]
        static void Main()
        {
            string appName = Process.GetCurrentProcess().ProcessName;      

            bool createdNew;
            // createdNew is false when a process with the same name already owns this mutex name.
            Mutex mutex = new Mutex(true, appName, out createdNew);
            if (!createdNew)
            {
                Process current= Process.GetCurrentProcess();
                Process[] pro = Process.GetProcessesByName(appName);//获取指定的进程名   
               
                foreach (Process process in pro)//遍历所有查找到的进程   
                {   
                    if (process.Id !=current.Id)//根据进程ID排除当前进程   
                    {
                        // 3 is the Win32 show command for maximising the window. Only the first
                        // other process found is activated.
                        ShowWindowAsync(process.MainWindowHandle, 3);//显示        
                        SetForegroundWindow(process.MainWindowHandle);//当到最前端
                        break;
                    }   
                      
                }   

                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Both scans compare the executing assembly path with the current process's own module
            // path, not the candidate's. Each scan therefore returns the first other process it
            // meets whenever those two paths are equal.
            Process process1 = GetRuningInstance();
            Process process2 = RuningInstance();
            if (process1 == null || process2 == null)
            {
                Application.Run(new FrmMain());
            }
            else
            {
                HandleRunningInstance(process1, process2);
            }

        }
        public static bool SysConfigStatic { set; get; }
        public static Process GetRuningInstance()
        {
            Process curProcess = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(curProcess.ProcessName);
            foreach (Process process in processes)
            {
                if (process.Id != curProcess.Id)
                    if (Assembly.GetExecutingAssembly().Location.Replace("/", "\\") == curProcess.MainModule.FileName)
                        return process;
            }

            return null;
        }
        public static Process RuningInstance()
        {
            Process current = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcesses();

            foreach (Process process in processes)
            {
                if (process.Id != current.Id)
                    if (Assembly.GetExecutingAssembly().Location.Replace("/", "\\") == current.MainModule.FileName)
                        return process;
            }
            return null;
        }
        /// <summary>
        /// Maximises the first process's window and brings the second process's window to the
        /// front.
        /// </summary>
        public static void HandleRunningInstance(Process p1,Process p2)
        {
            ShowWindowAsync(p1.MainWindowHandle, 3);
            SetForegroundWindow(p2.MainWindowHandle);
        }
        /// <summary>
        /// Stays the trial value until CheckLicense reads a license and overwrites it.
        /// </summary>
        static public string Ver = Lan.GetEn("Trial Version");        //软件版本
        static public Form frm;               //当前主窗体
        static public Lan lan;                //语言
        static public string DefaultPath;     //当前工程文件路径
        static public string UserName;//用户名
        static public int TimeOut;            //超时时间
        static public int Interval;           //测量时间间隔
        static public DateTime TimeEnd;       //截至时间
        static public string CurName = "Curve";
        static public string BackName = "Back";

        static public FrmErrorLog ErrorDlg;
        static public Config Param = new Config();     //图形文件结构
        static public bool MainMenuStatus = true;//左边菜单状态
        static public UserInfo UserInfo = new UserInfo();//用户信息
        static public int BeepStatus = 0;//蜂鸣器状态 0未初始化 1打开 2关闭


        static public string Company;//查询出的授权公司端
        static public string SysID;//查询出的系统ID串码
        static public int DataQueryLimit = 10;//查询数量限制

        static public string ComputerID;//MSSQL 客户端软件限制使用的多媒体ID

        static public long FtpPort = 21;

        static public int StudlyCaps = 100000;//防止盗用产商ID


        static public int KeyCode = -1;


        /// <summary>
        /// Writes one timestamped line to Log/&lt;DevID&gt;.log under the application folder. When
        /// Open is true the line is appended, and when it is false the file is recreated. Write
        /// errors are swallowed, but the directory check above runs outside the try.
        /// </summary>
        static public void Log(string str, Boolean Open, string DevID)
        {
            if (!Directory.Exists(Application.StartupPath + "/Log"))
                Directory.CreateDirectory(Application.StartupPath + "/Log");

            string filename = Application.StartupPath + "/Log/" + DevID + ".log";
            try
            {
                FileStream fs;
                if (Open)
                {
                    // FileShare.ReadWrite lets other readers and writers keep the same log file
                    // open while this line is written.
                    fs = File.Open(filename, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                }
                else
                {
                    fs = File.Open(filename, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                }

                StreamWriter writer = new StreamWriter(fs);

                writer.WriteLine(DateTime.Now.ToString() + "----->  " + str);

                writer.Close();
            }
            catch
            {
            }
        }
    }
}
