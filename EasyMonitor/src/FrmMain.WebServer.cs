/*
 * Runs the main form's built-in HTTP server and its TCP device listener. WebServerThread starts an
 * HttpListener. WebRequestCallback accepts each request and re-arms itself, then hands the request
 * to ProcessRequest. ProcessRequest uses the ActionType chosen by ExplainUrl to pick a page
 * builder. The builders fill [PLACEHOLDER] templates from the web folder with live device state or
 * database history, or write a history export file that is sent and then deleted. Request handlers
 * share several fields: WebListener, m_Web_Start, HtmlData, m_HtmlFile_Flag, m_DataProces_Flag,
 * RefreshTime and DownloadPath. WebDataProcess must run before "/" serves a real page.
 * StartListener runs the blocking TCP accept loop, and CloseClient tears those connections down.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Management;
using System.IO;
using System.Text;
using System.Threading;
using System.Net;
using System.Reflection;
using System.Globalization;


namespace EasyMonitor
{
    public partial class FrmMain : Form
    {
        #region 与WEB交互函数
        /// <summary>
        /// 内置WEB服务线程
        /// 创建2013-3-9
        /// 修改2013-4-24
        /// </summary>
        /// <param name="obj"></param>
        private void WebServerThread(object obj)
        {
            // The web server only starts when GetNetworkInterfaces reports a usable network.
            // Otherwise the method just logs a system event, creates no listener and leaves
            // m_Web_Start unchanged.
            if (GetNetworkInterfaces())
            {
                // This guard stops a second HttpListener being started on the same prefixes. The
                // flag is cleared again by StopWebProcess or by a failing WebRequestCallback.
                if (m_Web_Start)
                    return;

                try
                {
                    this.WebListener = new HttpListener();
                    this.WebListener.Prefixes.Add("http://" + "127.0.0.1" + ":" + Program.Param.WebPort + "/");
                    this.WebListener.Prefixes.Add("http://" + "localhost" + ":" + Program.Param.WebPort + "/");
                    this.WebListener.Prefixes.Add("http://" + System.Net.Dns.GetHostName() + ":" + Program.Param.WebPort + "/");
                    this.WebListener.Prefixes.Add("http://" + GetLoadlhostIPAddress().ToString() + ":" + Program.Param.WebPort + "/");
                    this.WebListener.Start();
                    // Only one BeginGetContext is pending at a time. WebRequestCallback issues the
                    // next one for each request it receives, so this call starts the whole accept
                    // chain.
                    IAsyncResult result = this.WebListener.BeginGetContext(new AsyncCallback(this.WebRequestCallback), this.WebListener);
                    InsterSysEvents(LAN_EV_SYSINFO, Lauguage.Lan.GetEn("WEB网络服务器已经启动"));
                    // The flag is set only after Start and the first BeginGetContext have
                    // succeeded. Any exception leaves it false, so a later call to this method can
                    // try again.
                    m_Web_Start = true;
                }
                catch (HttpListenerException e1)
                {
                    // Only error codes 5 and 32 show a message box; going by the message text,
                    // they mean missing administrator rights and a port in use. Any other code is
                    // swallowed with no message and no logged event.
                    switch (e1.ErrorCode)
                    {
                        case 5:
                            MessageBox.Show(Lauguage.Lan.GetEn("WEB服务启动失败请确认使用权限为管理员。"), Lauguage.Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case 32:
                            MessageBox.Show(Lauguage.Lan.GetEn("WEB服务所使用的端口可能被占用请重新设置。"), Lauguage.Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                    }
                }
                catch (ObjectDisposedException e2)
                {
                    // A disposed listener is reported with the exception text appended to the
                    // message.
                    MessageBox.Show(Lauguage.Lan.GetEn("WEB服务启动失败请重新启动软件尝试。") + e2.Message, Lauguage.Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                InsterSysEvents(LAN_EV_SYSINFO, Lauguage.Lan.GetEn("网络未准备好请插入网线"));
            }
        }

        /// <summary>
        /// 获取IP地址
        /// </summary>
        /// <returns></returns>
        private IPAddress GetLoadlhostIPAddress()
        {
            IPAddress[] addrs;


            string hostName = System.Net.Dns.GetHostName();
            
            addrs = System.Net.Dns.GetHostAddresses(hostName);

            // Addresses are checked in the order DNS returns them, and the first one whose family
            // is InterNetwork (IPv4) wins. IPv6 addresses are skipped.
            for (int i = 0; i < addrs.Length; i++)
            {
                if (addrs[i].AddressFamily.ToString() == "InterNetwork")
                {
                   
                    return addrs[i];//找到为IP
                }

            }

            // With no IPv4 address the result is IPAddress(0), which is 0.0.0.0.
            return new IPAddress(0);
        }
        /// <summary>
        /// 关闭WEB服务
        /// 创建2013-12-4
        /// </summary>
        private void StopWebProcess()
        {
            // Setting WebListener to null is what makes a pending WebRequestCallback return early
            // and end the accept chain. The reference is dropped even when Stop throws, but
            // m_Web_Start is cleared only on the success path.
            try
            {
                if (this.WebListener != null)
                {
                    this.WebListener.Stop();
                    this.WebListener = null;
                    m_Web_Start = false;
                }

            }
            catch
            {
                this.WebListener = null;
            }
        }

        /// <summary>
        /// WEB服务异步回调
        /// 创建2013-3-9
        /// </summary>
        /// <param name="result"></param>
        private void WebRequestCallback(IAsyncResult result)
        {
            try
            {

                // A null listener means StopWebProcess has run. Returning here without calling
                // BeginGetContext again ends the callback chain.
                if (this.WebListener == null)
                    return;

                //获取一个请求

                HttpListenerContext context = this.WebListener.EndGetContext(result);

                // The next BeginGetContext is issued before this request is handled, so a slow
                // request does not block the next accept. As a result, callbacks can run at the
                // same time and share fields such as HtmlData, RefreshTime and DownloadPath.
                this.WebListener.BeginGetContext(new AsyncCallback(this.WebRequestCallback), this.WebListener);
                if (context.Response.Cookies.Count > 0)
                {
                    MessageBox.Show(Lauguage.Lan.GetEn(context.Response.Cookies["Name"].Value));
                }
                else
                {
                    context.Response.SetCookie(new Cookie("Name", string.Empty));
                }
                // ProcessRequest catches its own errors. The handlers below therefore see failures
                // from EndGetContext, BeginGetContext and the cookie step.
                ProcessRequest(context);
            }
            catch (HttpListenerException e1)
            {
                // Every failure logs an event and clears m_Web_Start. If EndGetContext or
                // BeginGetContext failed, no new accept is pending, so the server stops answering
                // until WebServerThread runs again.
                InsterSysEvents(LAN_EV_SYSINFO, Lauguage.Lan.GetEn("WEB网络服务器意外停止") + e1.Message);
                m_Web_Start = false;
            }
            catch(ObjectDisposedException e2)
            {
                InsterSysEvents(LAN_EV_SYSINFO, Lauguage.Lan.GetEn("WEB网络服务器意外停止") + e2.Message);
                m_Web_Start = false;
            }
            catch (Exception e3)
            {
                InsterSysEvents(LAN_EV_SYSINFO, Lauguage.Lan.GetEn("WEB网络服务器意外停止") + e3.Message);
                m_Web_Start = false;
            }
        }

        /// <summary>
        /// 字符串处理过程
        /// </summary>
        private void WebDataProcess()
        {
            // The home page template is web\index.htm under the program folder.
            string filepath = Application.StartupPath + "\\web\\index.htm";
            
            //判断文件是否存在
            if (!File.Exists(filepath))
            {
                // Without the template, the built-in HTML_DATA text is used unchanged and
                // DealString is not run on it.
                HtmlData = HTML_DATA;
                m_HtmlFile_Flag = false;
            }
            else
            {
                // The template is read with m_Encoding and expanded by DealString. HtmlData is
                // therefore a snapshot of device state at this moment and must be rebuilt to show
                // newer values, as ProcessRequest case 3 does.
                filepath = File.ReadAllText(filepath, m_Encoding);
                HtmlData = DealString(filepath);
                m_HtmlFile_Flag = true;
            }
            // This flag is set on both paths. After it, "/" stops returning the not-ready text.
            m_DataProces_Flag = true;
        }


        /// <summary>
        /// 打开并返回图片
        /// 2014年7月18日
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private byte[] OpenImageFile(string path)
        {
            // A null path, such as the one ResolveStartupPath returns for a path outside the
            // program folder, makes File.Exists false and lands in the else branch.
            if (File.Exists(path))
            {
                return File.ReadAllBytes(path);
            }
            else
            {
                // A missing image yields two zero bytes. ProcessRequest sends them with the
                // text/html content type, because only ActionType 5 changes the type.
                return new byte[2];
            }

        }

        /// <summary>
        /// WEB请求处理过程
        /// 创建2013-3-9
        /// 修改2017年5月30日 无特殊解释的请求将返回默认页
        /// </summary>
        /// <param name="Context"></param>
        private void ProcessRequest(HttpListenerContext Context)
        {
            // HttpParam starts as a fresh HtmlStruct so that the ActionType check near the end
            // also works for the "/" branch, which never calls ExplainUrl.
            Tools.HtmlStruct HttpParam = new Tools.HtmlStruct();
            string InitData = Lauguage.Lan.GetEn("数据未准备");
            byte[] buffer;

            try
            {
                HttpListenerResponse response = Context.Response;
                System.IO.Stream WebStream = response.OutputStream;

                // Only a bare "/" matches here; "/?x=1" goes through ExplainUrl. Before
                // WebDataProcess has run, the not-ready text is sent. After it, the expanded
                // template or the raw HTML_DATA is sent, depending on m_HtmlFile_Flag.
                if (Context.Request.RawUrl == "/")
                {
                    if (m_DataProces_Flag)
                    {
                        
                        if (m_HtmlFile_Flag)
                        {
                            buffer = System.Text.Encoding.Default.GetBytes(HtmlData);
                            InitData = HtmlData;
                        }
                        else { buffer = System.Text.Encoding.Default.GetBytes(HTML_DATA); }
                    }
                    else
                    {
                        buffer = System.Text.Encoding.Default.GetBytes(InitData);
                    }
                    

                }
                else
                {
                    // ExplainUrl classifies the request path and copies the query values into
                    // HttpParam.Param in URL order.
                    HttpParam = ExplainUrl(Context);
                    if (HttpParam == null)
                    {
                        buffer = System.Text.Encoding.Default.GetBytes(Lauguage.Lan.GetEn("<p align=center>数据出错</p>"));
                    }
                    else
                    {
                        switch (HttpParam.ActionType)
                        {
                            case 1://打开设备信息
                                // The first query value is used as the device key, and the request
                                // path names the template to fill.
                                buffer = System.Text.Encoding.Default.GetBytes(ReadDiverInfo(HttpParam.Param[0].Value, HttpParam.AbsPath));
                                break;
                            case 2://历史记录
                                // ActionType 2 makes ReadDriverData build the paged history HTML.
                                buffer = System.Text.Encoding.Default.GetBytes(ReadDriverData(HttpParam));
                                break;
                            case 3://打开主界面 2017年5月30日 增加刷新时间参数的获取
                                // A query value here is taken as the refresh interval in seconds.
                                // "?t=30" gives 30. "?t=abc" gives 5. "?t=2" stores 2, which
                                // DealString then raises to 5. The home page is then rebuilt with
                                // the new interval.
                                if (HttpParam.Param != null && HttpParam.Param.Length > 0)//说明读取的有刷新参数
                                {
                                    int ntime = 0;
                                    if (int.TryParse(HttpParam.Param[0].Value, out ntime))
                                    {
                                        RefreshTime = ntime;
                                    }
                                    else
                                    {
                                        RefreshTime = 5;
                                    }
                                    WebDataProcess(); //根据刷新参数重新获取主页数据
                                }
                                
                                buffer = System.Text.Encoding.Default.GetBytes(HtmlData);
                                break;
                            case 4://打开图片
                                // The image path is resolved inside the program folder; a path
                                // outside it becomes null and yields the two-byte placeholder.
                                buffer = OpenImageFile(ResolveStartupPath(HttpParam.AbsPath));
                                break;
                            case 5:
                                // ReadDriverData writes the export file and returns its text. The
                                // file is then deleted and DownloadPath cleared, so each export
                                // exists on disk only for the duration of one request.
                                buffer = System.Text.Encoding.Default.GetBytes(ReadDriverData(HttpParam));
                                if (File.Exists(DownloadPath))
                                {
                                    File.Delete(DownloadPath);
                                    DownloadPath = string.Empty;
                                }
                                break;
                            case 119://打开默认页面
                                // Any unrecognised .htm page under /Web/ is answered with
                                // web\Page404.htm.
                                buffer = OpenHtmlFile(Application.StartupPath + "\\web\\Page404.htm");
                                break;
                            default:
                                // The default case also covers the WAP codes 11, 22, 33 and 55 and
                                // any request that left ActionType unset.
                                buffer = System.Text.Encoding.Default.GetBytes(Lauguage.Lan.GetEn("<p align=center>页面请求出错</p>"));
                                break;
                        }
                    }
                }


                if (HttpParam.ActionType == 5)
                {
                    // The file is sent as a download named after the last URL segment;
                    // "/Web/a.xls" saves as "a.xls". The content is the tab-separated text read
                    // back from the export file.
                    response.ContentType = "application/octet-stream";
                    string p_FileName = HttpParam.FileName;
                    response.AddHeader("Content-Disposition", "attachment;FileName=" + p_FileName);//命名下载后的文件名
                }
                else
                    response.ContentType = "text/html";

                // Text bodies are encoded with Encoding.Default, the system ANSI code page, while
                // the templates are read with m_Encoding. ContentLength64 must equal the byte
                // count written.
                response.ContentLength64 = buffer.Length;
                WebStream.Write(buffer, 0, buffer.Length);

                // Closing the output stream completes the response for the client.
                WebStream.Close();

                buffer = null;




            }
            catch
            {
                // Any failure is swallowed, and the client receives no body from this method.
                buffer = null;
            }
        }


        /// <summary>
        /// 直接打开文件
        /// 2013年9月29日
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private byte[] OpenHtmlFile(string path)
        {
            try
            {
                // There are three outcomes: the file's raw bytes, HTML_DATA when the file is
                // missing, or an empty array when reading fails.
                if (File.Exists(path))
                {
                    return System.IO.File.ReadAllBytes(path);
                }
                return System.Text.Encoding.Default.GetBytes(HTML_DATA);
            }
            catch
            {
                return new byte[0];
            }
            
        }

        /// <summary>
        /// 读取历史记录
        /// 创建2013-3-9
        /// 修改 2013-12-12
        /// 修改 2015-9-16
        /// </summary>
        /// <param name="Html"></param>
        /// <returns></returns>
        private string ReadDriverData(Tools.HtmlStruct Html)
        {

            try
            {
                // The method has two modes. ActionType 2 builds the paged history page; any other
                // value writes an export file. Query values are read by position: Param[0] is the
                // device key, [1] the start date, [2] the end date and [3] the page number. The
                // URL must list id, t1, t2 and Page in that order, as the links built here do.
                IList<Module.HistoryDataInfo> list = new List<Module.HistoryDataInfo>();
                int All_page = 0;
                int Cur_page = 0;
                int cur = 0;
                string HisteoyData = string.Empty;

                string solidData = string.Empty;
                string re;
                string cp = string.Empty;
                if (Html.ActionType == 2)
                {
                    string pagePath = ResolveStartupPath(Html.AbsPath);
                    if (File.Exists(pagePath))
                    {
                        // The page size is raised to at least 50 and written back to the shared
                        // settings, so later requests see the raised value too.
                        if (Program.Param.PageCount < 50) Program.Param.PageCount = 50;

                        solidData = File.ReadAllText(pagePath, m_Encoding);

                        /* 2018年11月12日 判断历史数据库类型*/
                        if (Program.Param.DataBaseType == 0)
                        {
                            // The filter doubles single quotes in the key and normalises both
                            // dates. Database type 0 uses bracketed [DateTime] with #-delimited
                            // date literals; every other type uses BETWEEN with CAST to datetime.
                            // An unparseable date becomes an empty literal.
                            re = "DevKey='" + EscapeSqlText(Html.Param[0].Value) + "' and ([DateTime]>=#" + FormatSqlDate(Html.Param[1].Value) + "# and [DateTime]<=#" + FormatSqlDate(Html.Param[2].Value) + "#)";
                        }
                        else
                        {
                            re = "DevKey='" + EscapeSqlText(Html.Param[0].Value) + "' and DateTime between cast('" + FormatSqlDate(Html.Param[1].Value) + "' as datetime) and cast('" + FormatSqlDate(Html.Param[2].Value) + "' as datetime) ";
                        }

                        //查找记录
                        DataCentre.BLLHistoryData bll = new DataCentre.BLLHistoryData(Program.Param.DataBaseType, Program.Param.ConnectionString);//创建数据库对象
                        // GetModelList returns the records matching the filter; a null result is
                        // handled in the else branch below.
                        list = bll.GetModelList(re);//获取数据集
                        if (list != null)
                        {
                            //计算总页数
                            All_page = (list.Count / Program.Param.PageCount) + 1;
                            Cur_page = int.Parse(Html.Param[3].Value);

                            if (Cur_page > All_page || Cur_page <= 0)
                            {
                                return "<p align=center>页面请求出错</p>";
                            }

                            //取出需要从数据集中取出的数据，并进行显示
                            int ucur = 0;
                            int unext = 0;

                            // ucur is the last page number shown in the link strip. It starts at
                            // 10, capped at All_page: with 3 pages it becomes 3.
                            ucur = 10;
                            if (ucur > All_page) ucur = All_page;

                            // The page number selects a slice of the list. Page 3 at 50 per page
                            // over 120 records gives cur 100 and unext 150, clamped to 120, so
                            // rows 100..119 are shown.
                            cur =  (Cur_page - 1) * Program.Param.PageCount;
                            unext = cur + Program.Param.PageCount;
                            if (unext > list.Count) unext = list.Count;

                            //加载记录跳转项
                            cp += "<div class=digg align=right><a href=/Web/History.htm?id=" + EncodeUrlValue(Html.Param[0].Value) + "&t1=" + EncodeUrlValue(Html.Param[1].Value) + "&t2=" + EncodeUrlValue(Html.Param[2].Value) + "&Page=1 ><<</a>";

                            //根据页数加载不同的跳转数值
                            if (Cur_page < 9 || All_page <= 10)//如果不到9页的话直接显示前10项
                            {
                                // In the simple strip, used while Cur_page is below 9 or there are
                                // at most 10 pages, pages 1..ucur are listed. The strip opens with
                                // a "<<" link to page 1, and the current page is plain text, not a
                                // link. The id and date values are URL-encoded so spaces and
                                // colons survive in the links.
                                for (int i = 1; i <= ucur; ++i)
                                {
                                    if (Cur_page == i)
                                    {
                                        cp += i.ToString();
                                    }
                                    else
                                    {
                                        cp += "<a href=/Web/History.htm?id=" + EncodeUrlValue(Html.Param[0].Value) + "&t1=" + EncodeUrlValue(Html.Param[1].Value) + "&t2=" + EncodeUrlValue(Html.Param[2].Value) + "&Page=" + i.ToString() + ">" + i.ToString() + "</a>";
                                    }

                                }
                            }
                            else //复杂的跳转类型
                            {
                                // The wide strip centres on the current page. With 30 pages and
                                // page 12, ucur is 22 and links run 7..17. With 14 pages and page
                                // 12, ucur 22 is capped at 19 and links run 7..14.
                                ucur = Cur_page + 10;
                                if (ucur > All_page + 5)
                                    ucur = All_page + 5;
                                for (int i = Cur_page - 5; i <= ucur - 5; ++i)
                                {
                                    if (Cur_page == i)
                                    {
                                        cp += i.ToString();
                                    }
                                    else
                                    {
                                        cp += "<a href=/Web/History.htm?id=" + EncodeUrlValue(Html.Param[0].Value) + "&t1=" + EncodeUrlValue(Html.Param[1].Value) + "&t2=" + EncodeUrlValue(Html.Param[2].Value) + "&Page=" + i.ToString() + ">" + i.ToString() + "</a>";
                                    }

                                }




                            }

                            //如果总页数还大于跳转项的话就加上后面的更多按钮

                            if (All_page > ucur)
                            {
                                // The "..." link to the last page appears only when there are more
                                // pages than ucur: 30 > 22 adds it, 14 > 19 does not.
                                cp += "<a href=/Web/History.htm?id=" + EncodeUrlValue(Html.Param[0].Value) + "&t1=" + EncodeUrlValue(Html.Param[1].Value) + "&t2=" + EncodeUrlValue(Html.Param[2].Value) + "&Page=" + All_page.ToString() + " >...</a>";
                            }

                            // A ">>" link to the last page always ends the strip and closes the
                            // div.
                            cp += "<a href=/Web/History.htm?id=" + EncodeUrlValue(Html.Param[0].Value) + "&t1=" + EncodeUrlValue(Html.Param[1].Value) + "&t2=" + EncodeUrlValue(Html.Param[2].Value) + "&Page=" + All_page.ToString() + " >>></a></div>";



                            //加载记录
                            for (int i = cur; i < unext; ++i)
                            {
                                // Each record becomes one table row with seven centred cells:
                                // name, type, address, location, temperature, humidity and time.
                                HisteoyData += "<tr><td><div align=center>" + list[i].DevName + "</div></td>";
                                HisteoyData += "<td><div align=center>" + list[i].DevType + "</div></td>";
                                HisteoyData += "<td><div align=center>" + list[i].Address + "</div></td>";
                                HisteoyData += "<td><div align=center>" + list[i].DevLocation + "</div></td>";
                                HisteoyData += "<td><div align=center>" + list[i].TempValue.ToString() + " ℃</div></td>";

                                HisteoyData += "<td><div align=center>" + list[i].HumiValue.ToString() + " %rh</div></td>";
                                HisteoyData += "<td><div align=center>" + list[i].DateTime.ToString() + "</div></td></tr>";

                            }
                        }
                        else
                        {
                            // This covers a null result from the query layer.
                            HisteoyData = "<p align=center>查找到0条记录</p>";
                        }



                    }
                    else
                    {
                        HisteoyData = HTML_DATA;
                    }
                    // The placeholders in the template are filled here. The device id and both
                    // dates are HTML-encoded before they are echoed back. [SYSINFO] carries the
                    // assembly version, RefreshTime and AssemblyCopyright.
                    solidData = solidData.Replace("[PAGECOUNT]", cp);
                    solidData = solidData.Replace("[DATALIST]", HisteoyData);
                    solidData = solidData.Replace("[DATACOUNT]", Lauguage.Lan.GetEn("<p>查找到") + list.Count.ToString() + Lauguage.Lan.GetEn("条记录</p>"));
                    solidData = solidData.Replace("[DEVID]", WebUtility.HtmlEncode(Html.Param[0].Value));
                    solidData = solidData.Replace("[DATE1]", WebUtility.HtmlEncode(Html.Param[1].Value));
                    solidData = solidData.Replace("[DATE2]", WebUtility.HtmlEncode(Html.Param[2].Value));
                    solidData = solidData.Replace("[SYSTITLE]", Program.Param.PrjectName);
                    solidData = solidData.Replace("[SYSINFO]", string.Format(Lauguage.Lan.GetEn("系统版本： {0} 系统刷新时间：{1} 秒   {2}"), Assembly.GetExecutingAssembly().GetName().Version.ToString(), RefreshTime.ToString(), AssemblyCopyright));

                    return solidData;
                }
                else
                {
                    //以下是导出数据过程
                    string exportPath = ResolveStartupPath(Html.Param[1].Value + "_" + Html.Param[2].Value + ".xls");
                    // The export file name is the t1 and t2 values joined by "_" plus ".xls",
                    // resolved inside the program folder. A path outside that folder, or an
                    // unusable one, gives null and the error text.
                    if (exportPath == null)
                    {
                        return Lauguage.Lan.GetEn("<p align=center>页面请求出错</p>");
                    }
                    // DownloadPath is a shared field. ProcessRequest reads it after this method
                    // returns in order to delete the file.
                    DownloadPath = exportPath;

                    /* 2018年11月12日 判断历史数据库类型*/
                    if (Program.Param.DataBaseType == 0)
                    {
                        // This is the same filter text as the page branch: quotes doubled, dates
                        // normalised, and the syntax chosen by DataBaseType.
                        re = "DevKey='" + EscapeSqlText(Html.Param[0].Value) + "' and ([DateTime]>=#" + FormatSqlDate(Html.Param[1].Value) + "# and [DateTime]<=#" + FormatSqlDate(Html.Param[2].Value) + "#)";
                    }
                    else
                    {
                        re = "DevKey='" + EscapeSqlText(Html.Param[0].Value) + "' and DateTime between cast('" + FormatSqlDate(Html.Param[1].Value) + "' as datetime) and cast('" + FormatSqlDate(Html.Param[2].Value) + "' as datetime) ";
                    }


                    //查找记录
                    DataCentre.BLLHistoryData bll = new DataCentre.BLLHistoryData(Program.Param.DataBaseType, Program.Param.ConnectionString);//创建数据库对象
                    list = bll.GetModelList(re);//获取数据集
                    // FileMode.Create overwrites any earlier file of the same name. The content is
                    // written with Encoding.Default as tab-separated lines: a header row, then one
                    // line per record.
                    FileStream fs = new FileStream(DownloadPath, FileMode.Create);
                    StreamWriter writer = new StreamWriter(fs, System.Text.Encoding.Default);
                    if (list != null)
                    {

                        writer.WriteLine(Lauguage.Lan.GetEn("设备名称") + "\t" + Lauguage.Lan.GetEn("设备类型") + "\t" + Lauguage.Lan.GetEn("设备地址") + "\t" + Lauguage.Lan.GetEn("设备位置") + "\t" + Lauguage.Lan.GetEn("温度值") + "\t" + Lauguage.Lan.GetEn("湿度值") + "\t" + Lauguage.Lan.GetEn("记录时间"));
                        for (int i = 0; i < list.Count; ++i)
                        {
                            writer.WriteLine(list[i].DevName + "\t" + list[i].DevType + "\t" + list[i].Address + "\t" + list[i].DevLocation + "\t" + list[i].TempValue.ToString() + "\t" + list[i].HumiValue.ToString() + "\t" + list[i].DateTime.ToString());
                        }

                        writer.Flush();
                        writer.Close();

                        fs.Close();
                    }
                    else
                    {

                        // With no result set, the file still gets the header row followed by a
                        // single zero-records line.
                        writer.WriteLine(Lauguage.Lan.GetEn("设备名称") + "\t" + Lauguage.Lan.GetEn("设备类型") + "\t" + Lauguage.Lan.GetEn("设备地址") + "\t" + Lauguage.Lan.GetEn("设备位置") + "\t" + Lauguage.Lan.GetEn("温度值") + "\t" + Lauguage.Lan.GetEn("湿度值") + "\t" + Lauguage.Lan.GetEn("记录时间"));
                        writer.WriteLine(Lauguage.Lan.GetEn("0条记录"));
                        writer.Flush();
                        writer.Close();

                        fs.Close();
                    }

                    // The file is read back with m_Encoding and returned as text, which
                    // ProcessRequest re-encodes with Encoding.Default.
                    return File.ReadAllText(DownloadPath, m_Encoding);
                }


            }
            catch
            {
                return Lauguage.Lan.GetEn("<p align=center>页面请求出错</p>");
            }
        }

        /// <summary>
        /// 将相对路径解析为程序目录下的完整路径，超出程序目录或无法解析时返回null
        /// </summary>
        /// <param name="relativePath"></param>
        /// <returns></returns>
        private static string ResolveStartupPath(string relativePath)
        {
            try
            {
                // The base path always ends with one separator, so "C:\App" becomes "C:\App\".
                // This stops "C:\AppOther\x" from passing the prefix test below.
                string basePath = Path.GetFullPath(Application.StartupPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                // GetFullPath collapses "..". "/Web/History.htm" becomes "C:\App\Web\History.htm",
                // while "/../x" becomes "C:\x" and fails the prefix test, returning null.
                string fullPath = Path.GetFullPath(basePath + (relativePath ?? string.Empty).TrimStart('/', '\\'));
                if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                    return null;
                // 链接写作 /Web/…，程序目录下为 web：区分大小写的文件系统上按不区分大小写找到文件夹
                string dir = Path.GetDirectoryName(fullPath);
                // When the requested folder, such as "Web", does not exist but its parent does,
                // sibling folders are scanned for a name that matches ignoring case, such as
                // "web". The file name is kept as given. Only the last folder level is matched
                // this way.
                if (!Directory.Exists(dir) && Directory.Exists(Path.GetDirectoryName(dir)))
                    foreach (string d in Directory.GetDirectories(Path.GetDirectoryName(dir)))
                        if (string.Equals(Path.GetFileName(d), Path.GetFileName(dir), StringComparison.OrdinalIgnoreCase))
                            fullPath = Path.Combine(d, Path.GetFileName(fullPath));
                return fullPath;
            }
            catch
            {
                // Any exception, for example from invalid path characters, yields null. Callers
                // then see File.Exists false or check for null themselves.
                return null;
            }
        }

        /// <summary>
        /// 转义查询条件中的文本值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlText(string value)
        {
            // Single quotes are doubled so the value stays inside its SQL string literal:
            // "O'Brien" becomes "O''Brien". A null value passes through unchanged.
            if (value == null)
                return value;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// 将查询条件中的日期值规范化，无法识别的日期返回空串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string FormatSqlDate(string value)
        {
            DateTime date;
            // Parsing follows the current culture, but the output always uses the invariant
            // yyyy-MM-dd HH:mm:ss form. A date without a time gets 00:00:00. Unparseable input
            // returns an empty string.
            if (DateTime.TryParse(value, out date))
                return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            return string.Empty;
        }

        /// <summary>
        /// 对链接中的参数值进行编码
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EncodeUrlValue(string value)
        {
            if (value == null)
                return string.Empty;
            // EscapeDataString percent-encodes reserved characters, so "a b:c" becomes
            // "a%20b%3Ac". A null value becomes an empty string.
            return Uri.EscapeDataString(value);
        }

        /// <summary>
        /// 读取设备信息
        /// 创建2013-3-9
        /// </summary>
        /// <param name="Key">所需设别的Key</param>
        /// <returns></returns>
        private string ReadDiverInfo(string key, string htmlpath)
        {
            try
            {
                string InitData;
                // The device is looked up by the key from the first query value, and the template
                // path is resolved inside the program folder.
                Module.ModuleInfo modeinfo = Program.Param.Controls[key];
                string filePath = ResolveStartupPath(htmlpath);
                // Every [TAG] in the template is replaced with a value from the device info. The
                // five enable flags map to enabled or disabled text. When the template is missing,
                // HTML_DATA is returned instead.
                if (File.Exists(filePath))
                {
                    InitData = File.ReadAllText(filePath, m_Encoding);
                    InitData = InitData.Replace("[DEVNAME]", modeinfo.DevName);
                    InitData = InitData.Replace("[DEVTYPE]", modeinfo.TypeName);
                    if (modeinfo.OnLine)
                    {
                        InitData = InitData.Replace("[DEVSTATIC]", Lauguage.Lan.GetEn("设备在线"));
                    }
                    else
                    {
                        InitData = InitData.Replace("[DEVSTATIC]", Lauguage.Lan.GetEn("设备离线"));
                    }
                    // ETH and DTU devices are shown by their IPAddress; every other type is shown
                    // by its numeric Address.
                    if (modeinfo.DevType == Module.DeviceModel.DeviceType.ETH || modeinfo.DevType == Module.DeviceModel.DeviceType.DTU)
                    {
                        InitData = InitData.Replace("[DEVADDRESS]", modeinfo.IPAddress);
                    }
                    else
                    {
                        InitData = InitData.Replace("[DEVADDRESS]", modeinfo.Address.ToString());
                    }
                    if (modeinfo.TempTopEn)
                    {
                        InitData = InitData.Replace("[TALARMUPEN]", Lauguage.Lan.GetEn("启用"));
                    }
                    else
                    {
                        InitData = InitData.Replace("[TALARMUPEN]", Lauguage.Lan.GetEn("禁用"));
                    }
                    if (modeinfo.TempButEn)
                    {
                        InitData = InitData.Replace("[TALARNBUTEN]", Lauguage.Lan.GetEn("启用"));
                    }
                    else
                    {
                        InitData = InitData.Replace("[TALARNBUTEN]", Lauguage.Lan.GetEn("禁用"));
                    }
                    if (modeinfo.HumiTopEn)
                    {
                        InitData = InitData.Replace("[HALARMUPEN]", Lauguage.Lan.GetEn("启用"));
                    }
                    else
                    {
                        InitData = InitData.Replace("[HALARMUPEN]", Lauguage.Lan.GetEn("禁用"));
                    }
                    if (modeinfo.HumiButEn)
                    {
                        InitData = InitData.Replace("[HALARMBUTEN]", Lauguage.Lan.GetEn("启用"));
                    }
                    else
                    {
                        InitData = InitData.Replace("[HALARMBUTEN]", Lauguage.Lan.GetEn("禁用"));
                    }
                    if (modeinfo.BuzzerEn)
                    {
                        InitData = InitData.Replace("[BUZZEREN]", Lauguage.Lan.GetEn("启用"));
                    }
                    else
                    {
                        InitData = InitData.Replace("[BUZZEREN]", Lauguage.Lan.GetEn("禁用"));
                    }


                    // Alarm limits, the output delay and the calibration offsets are printed with
                    // their units: ℃, %rh or minutes.
                    InitData = InitData.Replace("[TALARMUP]", modeinfo.TempTopAlarmValue.ToString()+"℃");
                    InitData = InitData.Replace("[TALARMBUT]", modeinfo.TempButAlarmValue.ToString() + "℃");
                    InitData = InitData.Replace("[HALARMUP]", modeinfo.HumiTopAlarmValue.ToString() + "%rh");
                    InitData = InitData.Replace("[HALARMBUT]", modeinfo.HumiButAlarmValue.ToString() + "%rh");
                    InitData = InitData.Replace("[DELAYOUT]", modeinfo.DelayOutput.ToString() + Lauguage.Lan.GetEn("分钟"));
                    InitData = InitData.Replace("[TADJUST]", modeinfo.TempAdjust.ToString() + "℃");
                    InitData = InitData.Replace("[HADJUST]", modeinfo.HumiAdjust.ToString() + "%rh");
                    InitData = InitData.Replace("[DEVLOCATION]", modeinfo.DevLocation.ToString());

                }
                else
                {
                    InitData = HTML_DATA;
                }
                return InitData;

            }
            catch
            {
                // Any exception, including a failed lookup, returns the device-info failure
                // paragraph.
                return Lauguage.Lan.GetEn("<p align=center>设备信息获取失败</p>");
            }
        }

        /// <summary>
        /// 解析URL
        /// 创建2013-4-27
        /// 2015-10-1 修改代码逻辑
        /// </summary>
        /// <param name="Contex"></param>
        /// <returns></returns>
        private Tools.HtmlStruct ExplainUrl(HttpListenerContext Contex)
        {
            Tools.HtmlStruct htmlparam = new Tools.HtmlStruct();

            try
            {
                // FileName is the last URL segment: "/Web/History.htm" gives "History.htm", while
                // "/Web/" gives "Web/".
                htmlparam.FileName = Contex.Request.Url.Segments[Contex.Request.Url.Segments.Length - 1];
                htmlparam.AbsPath = Contex.Request.Url.AbsolutePath;

                /*获取所有参数信息*/
                string[] vcount = htmlparam.FileName.Split('.');
                // A name with exactly one dot goes to extension dispatch, and a name with none
                // goes to folder dispatch. A name like "a.b.htm" matches neither, so ActionType
                // stays at the HtmlStruct default.
                if (vcount.Length == 2)
                {
                    if (Contex.Request.QueryString.AllKeys != null || Contex.Request.QueryString.Count <= 0)
                    {
                        // The query values are copied in URL order; ReadDriverData depends on this
                        // order.
                        Tools.Param[] pArray = new Tools.Param[Contex.Request.QueryString.Count];
                        for (int i = 0; i < Contex.Request.QueryString.Count; i++)
                        {
                            pArray[i].Name = Contex.Request.QueryString.AllKeys[i];
                            pArray[i].Value = Contex.Request.QueryString[i];
                        }
                        htmlparam.Param = pArray;
                    }

                    /* 2018年10月16日 增加wap服务*/
                    string[] fr_local;
                    // Extensions are compared in upper case. Images map to 4 and XLS to 5; any
                    // extension not listed leaves ActionType unset.
                    switch (vcount[vcount.Length - 1].ToUpper())
                    {
                        case "JPG":
                        case "GIF":
                        case "BMP":
                        case "PNG":
                            htmlparam.ActionType = 4;
                            break;
                        case "XLS":
                            htmlparam.ActionType = 5;
                            break;
                        case "HTM":
                            // "/Web/DevInfo.htm" splits into "", "Web" and "DevInfo.htm", three
                            // parts. Only such two-level paths are routed; a deeper path like
                            // "/Web/x/y.htm" gets 119.
                            fr_local = Contex.Request.Url.LocalPath.Split('/');
                            if (fr_local.Length == 3)
                            {
                                if (fr_local[1].ToUpper() == "WEB")//网页服务
                                {
                                    if (fr_local[2].ToUpper() == "DEVINFO.HTM")
                                    {
                                        htmlparam.ActionType = 1;
                                    }
                                    else if (fr_local[2].ToUpper() == "HISTORY.HTM")
                                    {
                                        htmlparam.ActionType = 2;
                                    }
                                    else if (fr_local[2].ToUpper() == "INDEX.HTM")
                                    {
                                        htmlparam.ActionType = 3;
                                    }
                                    else
                                    {
                                        htmlparam.ActionType = 119;
                                    }
                                }
                                else if (fr_local[1].ToUpper() == "WAP")
                                {
                                    // The WAP folder gets codes 11, 22, 33 and 55. ProcessRequest
                                    // has no case for them, so they fall through to its default
                                    // error text.
                                    if (fr_local[2].ToUpper() == "DEVINFO.HTM")
                                    {
                                        htmlparam.ActionType = 11;
                                    }
                                    else if (fr_local[2].ToUpper() == "HISTORY.HTM")
                                    {
                                        htmlparam.ActionType = 22;
                                    }
                                    else if (fr_local[2].ToUpper() == "INDEX.HTM")
                                    {
                                        htmlparam.ActionType = 33;
                                    }
                                    else
                                    {
                                        htmlparam.ActionType = 55;
                                    }

                                }
                                else
                                {
                                    htmlparam.ActionType = 119;
                                }

                            }
                            else
                            {
                                htmlparam.ActionType = 119;
                            }

                            break;
                    }
                }
                else if (vcount.Length == 1)
                {
                    // For names without a dot, only the exact folder paths "/WEB/" and "/WAP/",
                    // matched ignoring case, are recognised.
                    switch (htmlparam.AbsPath.ToUpper())
                    {
                        case "/WEB/":
                            htmlparam.ActionType = 3;
                            break;
                        case "/WAP/":
                            htmlparam.ActionType = 33;
                            break;
                    }

                }
                return htmlparam;
            }
            catch
            {
                // A parse failure returns a fresh HtmlStruct rather than null.
                return new Tools.HtmlStruct();
            }
        }

        /// <summary>
        /// 根据参数返回参数的值
        /// </summary>
        /// <param name="ParamName">参数名称</param>
        /// <param name="Url"></param>
        /// <returns></returns>
        private string GetParamValue(string ParamName,string Url)
        {
            int index,count;
            string val;
            string retuVal = string.Empty;
            try
            {
                // The value is built from the characters after the first occurrence of ParamName,
                // adding one at a time until an '&' has been added or the end of Url is near. A
                // match at index 0 is ignored, and any exception returns an empty string.
                index = Url.IndexOf(ParamName);
                if (index > 0)
                {
                    count = index + ParamName.Length;
                    do
                    {
                        val = Url.Substring(count++, 1);
                        retuVal += val;

                    } while (val != "&" && count < Url.Length-1);
                    

                }

                return retuVal.Substring(2,retuVal.Length-1);
            }
            catch
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// 打开其它HTML文件
        /// </summary>
        /// <param name="path">文件相对路径</param>
        /// <returns></returns>
        private string OpenOtherHtmlFile(string path)
        {

            return "";
        }

        /// <summary>
        /// 字符串处理过程
        /// </summary>
        private string DealString(string Contex)
        {

            // One table row is built for each device control in panel_Main, in panel order. The
            // rows replace [DEVLIST], and the count, version, title and refresh placeholders are
            // filled after that.
            string str = "[DEVLIST]";
             string Info = string.Empty;
            try
            {
                foreach (Control v in panel_Main.Controls)
                {
                    Type xtype = v.GetType();
                    // The type check is an exact comparison, so controls of a subclass of
                    // MyControl are skipped.
                    if (xtype == typeof(Tools.MyControl))
                    {
                        Tools.MyControl tempctrl = (Tools.MyControl)v;
                        if (tempctrl.IsOnline)
                        {
                            // An online device with any of its four alarm flags set gets the alarm
                            // icon, and otherwise the online icon. An offline device always gets
                            // the offline icon, whatever its alarm flags.
                            if (tempctrl.TempButAlarm | tempctrl.TempTopAlarm | tempctrl.HumiButAlarm | tempctrl.HumiTopAlarm)
                            {
                                Info += "<tr><td><img src=image/alarm.gif align=absmiddle /><a href=/Web/DevInfo.htm?id=" + tempctrl.GetInfo.Key + " target=_blank>" + tempctrl.GetInfo.DevName + "</a></td>";
                            }
                            else
                            {
                                Info += "<tr><td><img src=image/online.png align=absmiddle /><a href=/Web/DevInfo.htm?id=" + tempctrl.GetInfo.Key + " target=_blank>" + tempctrl.GetInfo.DevName + "</a></td>";
                            }
                            
                        }
                        else
                        {
                            Info += "<tr><td><img src=image/outline.png align=absmiddle /><a href=/Web/DevInfo.htm?id=" + tempctrl.GetInfo.Key + " target=_blank>" + tempctrl.GetInfo.DevName + "</a></td>";
                        }
                        Info += "<td><div align=center>" + tempctrl.GetInfo.TypeName + "</div></td>";
                        // Network devices of type ETH or DTU show their IP address; all others
                        // show their numeric address.
                        if (tempctrl.GetInfo.DevType == Module.DeviceModel.DeviceType.ETH || tempctrl.GetInfo.DevType == Module.DeviceModel.DeviceType.DTU)
                        {
                            Info += "<td><div align=center>" + tempctrl.GetInfo.IPAddress + "</div></td>";
                        }
                        else
                        {
                            Info += "<td><div align=center>" + tempctrl.GetInfo.Address.ToString() + "</div></td>";
                        }
                        Info += "<td><div align=center>" + tempctrl.GetInfo.DevLocation + "</div></td>";
                        Info += "<td><div align=center>" + tempctrl.TempValue.ToString() + " ℃</div></td>";
                        Info += "<td><div align=center>" + tempctrl.HumiValue.ToString() + " %rh</div></td>";
                        // The status cell is chosen in this order: offline, then alarm, then
                        // sensor error, then normal.
                        if (tempctrl.IsOnline)
                        {
                            if (tempctrl.TempButAlarm | tempctrl.TempTopAlarm | tempctrl.HumiButAlarm | tempctrl.HumiTopAlarm)
                            {
                                Info += Lauguage.Lan.GetEn("<td><div align=center>报警状态</div></td>");
                            }
                            else
                            {
                                if (tempctrl.SensorState)
                                {
                                    Info += Lauguage.Lan.GetEn("<td><div align=center>传感器错误</div></td>");
                                }
                                else
                                {
                                    Info += Lauguage.Lan.GetEn("<td><div align=center>正常状态</div></td>");
                                }
                            }
                        }
                        else
                        {
                            Info += Lauguage.Lan.GetEn("<td><div align=center>离线状态</div></td>");
                        }
                       
                        // The history link covers the start of yesterday to the start of tomorrow
                        // in local time, opens page 1 and passes the key without URL encoding.
                        Info += "<td><div align=center><a href=/Web/History.htm?id=" + tempctrl.GetInfo.Key + "&t1=" + System.DateTime.Now.AddDays(-1).Date.ToString("yyyy-MM-dd") + "&t2=" + System.DateTime.Now.AddDays(1).Date.ToString("yyyy-MM-dd") + Lauguage.Lan.GetEn("&Page=1 target=_blank >查看近一天记录</a></div></td></tr>");
                        
                    }
                }
                Contex = Contex.Replace(str, Info);
                // [DEVCOUNT] uses the size of Program.Param.Controls, which need not equal the
                // number of rows emitted above.
                Contex = Contex.Replace("[DEVCOUNT]", "<div align=right><img src=image/dev.png align=absmiddle /> 系统设备数：" + Program.Param.Controls.Count.ToString() + "</div>");
                Contex = Contex.Replace("[SYSINFO]", string.Format(Lauguage.Lan.GetEn("系统版本： {0} 系统刷新时间：{1} 秒   {2}"), Assembly.GetExecutingAssembly().GetName().Version.ToString(), RefreshTime.ToString(), AssemblyCopyright));
                Contex = Contex.Replace("[SYSTITLE]", Program.Param.PrjectName);
               
                // The interval is clamped to at least 5 seconds and stored back, so 2 becomes 5
                // for the meta refresh tag and for later pages.
                if (RefreshTime < 5)
                {
                    RefreshTime = 5;
                }
                    Contex = Contex.Replace("[REFRESH]", "<meta http-equiv=refresh content=" + RefreshTime.ToString() + "/>");//设置网页刷新时间
                    Contex = Contex.Replace("[REFTIME]", RefreshTime.ToString());//设置网页刷新时间
                return Contex;
            }
            catch
            {
                // Any error returns the data-error paragraph, which WebDataProcess then stores as
                // HtmlData.
                return Lauguage.Lan.GetEn("<p align=center>数据出错</p>");
            }
        }

        #endregion

#region 网络服务端函数
        /// <summary>
        /// 关闭所有的客户端连接
        /// 创建2013-3-9
        /// </summary>
        private void CloseClient()
        {
            try
            {


                // The listener is stopped first so no new connections arrive while the stored
                // clients are being closed.
                if (this.tcpServer != null)
                    tcpServer.Stop();
                for (int i = 0; i < EthClientSocketList.Count; i++)
                {

                    EthClientSocketList.Values[i].Close();


                }
                // Every device control is marked offline, since closing the sockets ends their
                // data flow.
                foreach (Control v in panel_Main.Controls)
                {
                    Type xtype = v.GetType();
                    if (xtype == typeof(Tools.MyControl))
                    {
                        ((Tools.MyControl)v).ModuleInfo.DevStatus = Lauguage.Lan.GetEn("离线");
                        ((Tools.MyControl)v).IsOnline = false;
                    }
                }

            }
            catch
            {

            }
            // The list is cleared outside the try block, so it is empty afterwards even if closing
            // a client threw.
            EthClientSocketList.Clear();
        }

        private void StartListener()
        {

            // The listener is bound to EthPort.
            tcpServer = new TcpListener(Program.Param.EthPort);

            try
            {
                tcpServer.Start();         //启动监口
                InsterSysEvents(LAN_EV_SYSINFO, Lauguage.Lan.GetEn("网络监听服务已经启动"));
            }
            catch (SocketException errTCP)
            {
                // Only error 10048 shows a message; going by its text, it means the port is
                // occupied. Any other start failure returns silently, and the accept loop never
                // runs.
                switch (errTCP.ErrorCode)
                {
                    case 10048:
                        MessageBox.Show(Lauguage.Lan.GetEn(Lauguage.Lan.GetEn("TCP网络型端口被占用，请重新选择！")), Lauguage.Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                        break;
                }
                return;

            }
            // The loop continues while the shared RunStatus flag is true. AcceptTcpClient blocks,
            // so the flag is checked again only after a connection arrives or an accept fails.
            while (Tools.MyControl.RunStatus)
            {
                try
                {
                    // m_AcceptTcpClient stays true while this loop is running.
                    m_AcceptTcpClient = true;
                    TcpClient client = tcpServer.AcceptTcpClient();
                    Tools.StateObject state = new Tools.StateObject((object)client);
                    state.workSocket = client.Client;
                    state.ConnectTime = DateTime.Now;
                    // Receiving starts at once into state.buffer, which must hold at least 102400
                    // bytes. OnRecevie handles the data, with the StateObject carrying the socket
                    // and connect time.
                    client.Client.BeginReceive(state.buffer, 0, 102400, SocketFlags.None, new AsyncCallback(OnRecevie), state);
                    // Clients are keyed by their remote endpoint text, "ip:port". An existing
                    // entry with the same key is closed and replaced by the new connection.
                    if (EthClientSocketList.ContainsKey(client.Client.RemoteEndPoint.ToString()))
                    {
                        EthClientSocketList[client.Client.RemoteEndPoint.ToString()].Close();
                        EthClientSocketList.Remove(client.Client.RemoteEndPoint.ToString());
                    }
                    EthClientSocketList.Add(client.Client.RemoteEndPoint.ToString(), client);
                    // The 100 ms pause limits accepts to about ten per second.
                    Thread.Sleep(100);
                }
                catch (SocketException)
                {
                    // A SocketException is ignored, and the loop re-checks RunStatus before
                    // accepting again.
                    continue;

                }
            }
            // The flag is cleared and the exit is logged only after RunStatus has become false.
            m_AcceptTcpClient = false;
            InsterSysEvents(LAN_EV_SYSINFO, Lauguage.Lan.GetEn("网络监听服务已经退出"));
        }
#endregion	


    }
}
