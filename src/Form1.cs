/*
 * A Windows Forms tool that gathers item page addresses, either typed one at a time, imported in
 * bulk or scraped from a shop's search pages, and saves each item as a one-row tab-separated file
 * plus its images. Addresses enter through AddUrl, which records each one in AddedItemUrls so it
 * is refused if added again. Start fetches API key pairs from a server once into appKeyList, then
 * runs Run on a worker thread that probes for a usable key with getApp before each row. Free users
 * are limited through checks on GlobalConfig.User.aid. Worker threads touch controls directly,
 * which the constructor allows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using ZzSDK.UserAuth;
using System.Text.RegularExpressions;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api.Domain;
using ZzSDK.Api;
using Top.Api;
using System.Threading;
using ZzSDK.ConfigFrm;
using ZzSDK.Log;
using ZzSDK;
using ZzSDK.Helper;

namespace TBCopy
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Copied into GlobalConfig.pid once the login dialog closes.
        /// </summary>
        int pid = 17;
        /// <summary>
        /// Becomes the window title after login, replacing the designer's placeholder text.
        /// </summary>
        string pname = "淘宝店铺宝贝复制下载专家";
        public Form1()
        {
            InitializeComponent();
            // Run, the thMain body and the shop-scraping thread all read and write controls from
            // non-UI threads; this turns off the cross-thread check that would otherwise throw
            // there under the debugger.
            Control.CheckForIllegalCrossThreadCalls = false;
            // Ticks every millisecond while running; each tick only signals autoEvent.
            tm.Interval = 1;
            tm.Tick += new System.EventHandler(tm_Tick);
            // Results go to a 结果 folder under the executable's directory; button1_Click creates it
            // again if it was deleted meanwhile.
            if (!Directory.Exists(Application.StartupPath + "\\结果\\"))
            {
                Directory.CreateDirectory(Application.StartupPath + "\\结果\\");
            }
        }

        /// <summary>
        /// Thread started by Start; it fetches keys, runs thRun and shows the summary.
        /// buttonStop_Click aborts it.
        /// </summary>
        Thread thMain;
        /// <summary>
        /// Thread running Run, kept here so Stop can abort it as well as thMain.
        /// </summary>
        Thread thRun;
        System.Windows.Forms.Timer tm = new System.Windows.Forms.Timer();
        AutoResetEvent autoEvent = new AutoResetEvent(false);
        /// <summary>
        /// Number of finished runs this session, counted whether or not any file was written; used
        /// for the free-version limit.
        /// </summary>
        int RunNum = 0;
        /// <summary>
        /// Reset at the start of each Run and raised once per file written; read by thMain after
        /// Join for the summary.
        /// </summary>
        int DownNum = 0;

        void tm_Tick(object sender, EventArgs e)
        {
            autoEvent.Set();
        }
        /// <summary>
        /// Lines of the form pattern|replacement from the replace dialog, applied in order by
        /// replaceStr.
        /// </summary>
        List<string> replaceList = new List<string>();
        /// <summary>
        /// Filled on the first Start and kept for the session; getApp walks it in order.
        /// </summary>
        List<AppParam> appKeyList = new List<AppParam>();
        /// <summary>
        /// Every address ever added this session; the delete and clear menu items do not remove
        /// entries, so a removed address stays refused until restart.
        /// </summary>
        List<string> AddedItemUrls = new List<string>();

        private void Form1_Shown(object sender, EventArgs e)
        {
            // Set before the login dialog is created.
            GlobalConfig.softid = "007";

            // ShowDialog blocks until the dialog closes, so pid and the title are set only after
            // login ends.
            Login dlg_w = new Login();
            dlg_w.ShowDialog();

            GlobalConfig.pid = pid;
            this.Text = pname;


            // Both header and footer controls reload their user display after login.
            control_WelBottom1.UserRefresh();
            control_WelTop1.UserRefresh();

            this.Activate();
        }
        /// <summary>
        /// 执行下载动作
        /// </summary>
        private void Run()
        {
            // Processes every list row in order. Each row costs a key probe, then four API calls,
            // then builds a one-row tab-separated file and downloads images. Each call has its own
            // try, so a failed call leaves a default response whose Item or Skus is null. Reading
            // it below then throws; the row catch logs it and no CSV is written for that row.
            // DownNum counts the CSVs written.
            DownNum = 0;
            // These initial objects are replaced at the top of each row.
            Dictionary<string, string> ImageUrls = new Dictionary<string, string>();
            Dictionary<string, string> DesUrls = new Dictionary<string, string>();
            AppParam app = new AppParam();

            foreach (System.Windows.Forms.ListViewItem item in listView1.Items)
            {
                // Probing happens again for every row, so each row costs at least one extra
                // request, and a key that stops working mid-list is skipped on the next row.
                app = getApp();
                if (app == null)
                {
                    MessageBox.Show("云端APP数据用光了，请联系客服处理！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                }
                // Fresh maps per row keep one item's images from being downloaded again into the
                // next item's folder.
                ImageUrls = new Dictionary<string, string>();
                DesUrls = new Dictionary<string, string>();
                string url = item.SubItems[0].Text;
                // Takes the first id= followed by digits, e.g. an address ending "?id=123456"
                // gives "123456"; with no match the result is an empty string.
                string id = Regex.Match(url, "id=(?<id>\\d+)").Groups["id"].Value;
                ReLog.Put("宝贝ID：" + id, "开始复制下载");
                // One client per row, built with the key pair getApp accepted.
                ITopClient client = new DefaultTopClient("http://gw.api.taobao.com/router/rest", app.AppKey,
                                                    app.AppSecret);
                ItemGetRequest req = new ItemGetRequest();
                // Main request for the item's basic fields, which fill most columns.
                req.Fields = "item_imgs,title,cid,stuff_status,location,price,increment,num,valid_thru,freight_payer,post_fee,ems_fee,express_fee,has_invoice,has_warranty,is_lightning_consignment,has_showcase,list_time,has_discount,auction_point,desc,pic_url,props,modified,approve_status,input_pids,input_str,outer_id,property_alias,auto_fill,num_iid";
                req.NumIid = Int64.Parse(id);
                ItemGetResponse info = new ItemGetResponse();
                try
                {
                    ReLog.Put("宝贝ID：" + id, "读取基本信息");
                    info = client.Execute(req);
                }
                catch
                {
                }
                // SKU request takes the id as a string and returns a list read into the sale
                // property column.
                ItemSkusGetRequest req1 = new ItemSkusGetRequest();
                req1.Fields = "sku_id,num_iid,properties,quantity,price";
                req1.NumIids = id;

                ItemSkusGetResponse info1 = new ItemSkusGetResponse();
                try
                {
                    ReLog.Put("宝贝ID：" + id, "读取宝贝属性");
                    info1 = client.Execute(req1);
                }
                catch
                {
                }

                // Main images and property images are fetched in separate requests, each asking
                // only for position and url fields.
                ItemGetRequest req2 = new ItemGetRequest();
                req2.Fields = "item_img.position,item_img.url";
                req2.NumIid = Int64.Parse(id);
                ItemGetResponse info2 = new ItemGetResponse();
                try
                {
                    ReLog.Put("宝贝ID：" + id, "读取宝贝图片");
                    info2 = client.Execute(req2);
                }
                catch
                {
                }

                ItemGetRequest req3 = new ItemGetRequest();
                req3.Fields = "prop_img.properties,prop_img.url";
                req3.NumIid = Int64.Parse(id);
                ItemGetResponse info3 = new ItemGetResponse();
                try
                {
                    ReLog.Put("宝贝ID：" + id, "读取属性图片");
                    info3 = client.Execute(req3);
                }
                catch
                {
                }

                ReLog.Put("宝贝ID：" + id, "生成CSV");
                // Becomes true only after the last column is appended, so any exception in between
                // leaves it false and no file is written.
                bool rowDone = false;
                // Header row of column names; the data row below appends one tab-terminated value
                // per column in the same order.
                StringBuilder sb = new StringBuilder("宝贝名称\t宝贝类目\t店铺类目\t新旧程度\t省\t城市\t出售方式\t宝贝价格\t加价幅度\t宝贝数量\t有效期\t运费承担\t平邮\tEMS\t快递\t付款方式\t支付宝\t发票\t保修\t闪电发货\t自动重发\t放入仓库\t橱窗推荐\t开始时间\t心情故事\t宝贝描述\t宝贝图片\t宝贝属性\t团购价\t最小团购件数\t邮费模版ID\t会员打折\t修改时间\t上传状态\t图片状态\t返点比例\t新图片\t视频\t销售属性组合\t用户输入ID串\t用户输入名-值对\t商家编码\t销售属性别名\t代充类型\t宝贝编号\t数字ID\n");
                try
                {
                    // Title and description both pass through replaceStr only when the replace box
                    // is checked.
                    if (checkBox_tihuan.Checked)
                    {
                        sb.Append(replaceStr(info.Item.Title) + "\t");
                    }
                    else
                    {
                        sb.Append(info.Item.Title + "\t");
                    }
                    sb.Append(info.Item.Cid + "\t");
                    sb.Append("\t");
                    // Constant written for the condition column, whatever the source item holds.
                    sb.Append("1\t");
                    sb.Append(info.Item.Location.State + "\t");
                    sb.Append(info.Item.Location.City + "\t");


                    // Constant written for the sale mode column.
                    sb.Append("b\t");

                    // The typed text is written as is, with no number check; an empty box gives an
                    // empty column.
                    if (checkBox_jiage.Checked)
                    {
                        sb.Append(textBox_jiage.Text + "\t");
                    }
                    else
                    {
                        sb.Append(info.Item.Price + "\t");
                    }
                    sb.Append(info.Item.Increment + "\t");
                    if (checkBox_kucun.Checked)
                    {
                        sb.Append(textBox_kucun.Text + "\t");
                    }
                    else
                    {
                        sb.Append(info.Item.Num + "\t");
                    }

                    sb.Append(info.Item.ValidThru + "\t");
                    // Only the exact string "buyer" gives 1; any other value, null included, gives
                    // 2.
                    if (info.Item.FreightPayer == "buyer")
                    {
                        sb.Append("1\t");
                    }
                    else
                    {
                        sb.Append("2\t");
                    }
                    sb.Append(info.Item.PostFee + "\t");
                    sb.Append(info.Item.EmsFee + "\t");
                    sb.Append(info.Item.ExpressFee + "\t");
                    sb.Append("\t");//付款方式
                    sb.Append("\t");//支付宝
                    sb.Append(TrueFalse(info.Item.HasInvoice) + "\t");
                    sb.Append(TrueFalse(info.Item.HasWarranty) + "\t");
                    sb.Append(TrueFalse(info.Item.IsLightningConsignment) + "\t");
                    // Constants for the auto-resend and put-in-warehouse columns.
                    sb.Append("1\t");
                    sb.Append("0\t");
                    sb.Append(TrueFalse(info.Item.HasShowcase) + "\t");
                    sb.Append(info.Item.ListTime + "\t");
                    sb.Append("\t");//心情故事

                    // Image sources are collected from the unreplaced description, and that same
                    // text goes to the column unless replacement runs; the later per-source
                    // Replace on sb swaps remote sources for local paths.
                    GetHtmlImageUrlList(info.Item.Desc, DesUrls);
                    if (checkBox_tihuan.Checked)
                    {
                        sb.Append(replaceStr(info.Item.Desc) + "\t");
                    }
                    else
                    {
                        sb.Append(info.Item.Desc + "\t");
                    }

                    sb.Append(info.Item.PicUrl + "\t");
                    sb.Append(info.Item.Props + "\t");
                    sb.Append("\t");//团购价
                    sb.Append("\t");//最小团购件数
                    sb.Append("0\t");//邮费模版  0代表宝贝出售地
                    sb.Append(TrueFalse(info.Item.HasDiscount) + "\t");
                    sb.Append(info.Item.Modified + "\t");
                    sb.Append("\t");//上传状态
                    sb.Append("\t");//图片状态
                    sb.Append(info.Item.AuctionPoint + "\t");
                    StringBuilder pics = new StringBuilder();
                    // Reading info2.Item or info3.Item here throws when that request failed, which
                    // ends the row through the catch below.
                    List<ItemImg> itemImgs = info2.Item.ItemImgs;
                    // Main images are saved as "<md5>.tbi" and listed as "<md5>:0:<position>:|;".
                    // For position 2 that is "<md5>:0:2:|;". A property image that is also a main
                    // image is listed again but downloaded once, as the main image.
                    foreach (ItemImg imgs in itemImgs)
                    {
                        // Add throws on a URL already in the map, so two main images with the same
                        // URL send the row to the catch and no file is written.
                        ImageUrls.Add(imgs.Url, ZzSDK.Helper.MySecurity.getMD5(imgs.Url) + ".tbi");
                        pics.Append(ZzSDK.Helper.MySecurity.getMD5(imgs.Url) + ":0:" + imgs.Position + ":|;");
                    }
                    List<PropImg> propImgs = info3.Item.PropImgs;
                    foreach (PropImg imgs in propImgs)
                    {
                        if (!ImageUrls.ContainsKey(imgs.Url))
                        {
                            // Property-only images are saved under the bare hash with no .tbi
                            // extension.
                            ImageUrls.Add(imgs.Url, ZzSDK.Helper.MySecurity.getMD5(imgs.Url));
                        }
                        // Each property image adds "<md5>:1:0:<properties>|;"; the 1 and 0 here
                        // against the 0 and position of main images are what set the two kinds
                        // apart in the column.
                        pics.Append(ZzSDK.Helper.MySecurity.getMD5(imgs.Url) + ":1:0:" + imgs.Properties + "|;");
                    }
                    sb.Append(pics.ToString() + "\t");
                    sb.Append("\t");//视频

                    StringBuilder skus = new StringBuilder();
                    List<Sku> skuList = info1.Skus;
                    foreach (Sku sku in skuList)
                    {
                        // Each SKU adds "price:quantity::properties;", e.g. price 10.00, quantity
                        // 5 and properties a:b give "10.00:5::a:b;".
                        skus.Append(sku.Price + ":" + sku.Quantity + "::" + sku.Properties + ";");
                    }

                    sb.Append(skus.ToString() + "\t");
                    sb.Append(info.Item.InputPids + "\t");
                    sb.Append(info.Item.InputStr + "\t");
                    sb.Append(info.Item.OuterId + "\t");
                    sb.Append(info.Item.PropertyAlias + "\t");
                    sb.Append(info.Item.AutoFill + "\t");
                    // The numeric id fills both of the last two columns.
                    sb.Append(info.Item.NumIid + "\t");
                    sb.Append(info.Item.NumIid + "\t");
                    rowDone = true;
                }
                catch (Exception ex)
                {
                    ReLog.Put("宝贝ID：" + id, "生成CSV失败：" + ex.Message);
                }

                // Images are downloaded even when rowDone is false, as long as the maps were
                // filled before the failure.
                foreach (KeyValuePair<string, string> kv in ImageUrls)
                {
                    try
                    {
                        ReLog.Put(kv.Key, "下载图片");
                        // Main and property images go to a folder named after the id; the TrimEnd
                        // and re-added backslash give exactly one separator.
                        DownHelper.DownloadFile(kv.Key, (Application.StartupPath + "\\结果\\").TrimEnd('\\') + "\\" + id + "\\",
                                                kv.Value);
                        Thread.Sleep(10);
                    }
                    catch
                    {
                    }
                }
                foreach (KeyValuePair<string, string> kv in DesUrls)
                {
                    try
                    {
                        string savename = kv.Value;
                        // An empty value is the marker GetHtmlImageUrlList stores; the file name
                        // is then taken from the URL.
                        if (savename == "")
                        {
                            savename = DownHelper.getFileName(kv.Key);
                        }
                        ReLog.Put(kv.Key, "下载图片");
                        DownHelper.DownloadFile(kv.Key,
                                                (Application.StartupPath + "\\结果\\").TrimEnd('\\') + "\\" + id + "_描述图片\\",
                                                savename);
                        // Runs only after a download that did not throw, so a source whose
                        // download failed stays as its remote address in the file.
                        sb = sb.Replace(kv.Key, (Application.StartupPath + "\\结果\\").TrimEnd('\\') + "\\" + id + "_描述图片\\"
                                                + savename);
                        Thread.Sleep(10);

                        Application.DoEvents();
                    }
                    catch
                    {
                    }
                }

                if (rowDone)
                {
                    // The file is named after the id and overwrites an earlier file for the same
                    // item; Encoding.Unicode writes UTF-16 little-endian text.
                    File.WriteAllText(Application.StartupPath + "\\结果\\" + id + ".csv", sb.ToString(), Encoding.Unicode);
                    DownNum++;
                }
                // A free user stops after the first row whatever its outcome, so at most one file
                // per run.
                if (GlobalConfig.User.aid <= 0)
                {
                    break;
                }
            }
        }
        /// <summary>
        /// 获取可用的TOP APP
        /// </summary>
        /// <returns></returns>
        public AppParam getApp()
        {
            
            // Probes each key in list order by reading the title of one fixed item. A key is
            // accepted when that title contains "群卡". A failed request or a response with no Item
            // goes on to the next key. An empty list, or no accepted key, returns null.
            foreach (AppParam app in appKeyList)
            {
                // Same gateway as Run, with the key pair under test.
                ITopClient topClient = new DefaultTopClient("http://gw.api.taobao.com/router/rest", app.AppKey,
                                                          app.AppSecret);
                ItemGetRequest itemGetReq = new ItemGetRequest();
                itemGetReq.Fields = "title";
                // A fixed item id used only as the probe target.
                itemGetReq.NumIid = 2020845332;

                ItemGetResponse itemGetResp = new ItemGetResponse();
                try
                {
                    itemGetResp = topClient.Execute(itemGetReq);
                }
                catch
                {
                }
                // A thrown request leaves the default response built above, whose Item is null.
                if (itemGetResp.Item == null)
                {
                    continue;
                }
                else
                {
                    if (itemGetResp.Item.Title != null && itemGetResp.Item.Title.Contains("群卡"))
                    {
                        return app;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 标题描述字符串替换
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string replaceStr(string str)
        {
            // replaceList starts as an empty list and is only ever replaced by a list, so in
            // practice the loop simply runs zero times when nothing is set.
            if (replaceList == null)
            {
                return str;
            }
            foreach (string rstep in replaceList)
            {
                try
                {
                    // Only the first two parts are used; "a|b|c" replaces a with b and ignores c.
                    // A line without a bar is skipped.
                    string[] temp = rstep.Split(new string[] { "|" }, StringSplitOptions.None);
                    if (temp.Length >= 2)
                    {
                        // The left part is a regular expression and the right a replacement
                        // pattern, so characters such as . or $ act as regex syntax. An invalid
                        // pattern throws and only that line is skipped; a null input throws on
                        // every line and comes back as null.
                        str = Regex.Replace(str, temp[0], temp[1]);
                    }
                }
                catch
                {
                }
            }
            return str;
        }

        public void GetHtmlImageUrlList(string sHtmlText, Dictionary<string, string> DesUrls)
        {

            // Captures the src of each img tag, quoted or not, up to the first whitespace, quote
            // or angle bracket. Sources containing "realonline.aw" are skipped. A src seen twice
            // is kept once. A null text adds nothing.
            try
            {
                // 定义正则表达式用来匹配 img 标签   
                Regex regImg = new Regex(@"<img\b[^<>]*?\bsrc[\s\t\r\n]*=[\s\t\r\n]*[""']?[\s\t\r\n]*(?<imgUrl>[^\s\t\r\n""'<>]*)[^<>]*?/?[\s\t\r\n]*>", RegexOptions.IgnoreCase);

                // 搜索匹配的字符串   
                MatchCollection matches = regImg.Matches(sHtmlText);
                // 取得匹配项列表   

                foreach (Match match in matches)
                {
                    if (!match.Groups["imgUrl"].Value.Contains("realonline.aw"))
                    {
                        // Indexer assignment keeps a repeated source once without throwing; the
                        // empty value tells Run to derive the file name from the URL.
                        DesUrls[match.Groups["imgUrl"].Value] = "";
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// bool类型转10
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string TrueFalse(bool value)
        {
            if (value)
            {
                return "1";
            }
            else
            {
                return "0";
            }
        }
        /// <summary>
        /// 开始运行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            // Nothing to do with an empty list; the timer and threads are not started.
            if (listView1.Items.Count <= 0)
            {
                MessageBox.Show("请先添加宝贝地址，如：\r\nhttp://item.taobao.com/item.htm?id=123456\r\n" +
                                "开头必须加http://，不支持淘宝客等转换后的连接或者天猫连接", "提示", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                return;
            }

            // The timer runs until Stop is pressed; the end of a run does not stop it.
            tm.Start();
            thMain = new Thread(x =>
            {
                //开始操作
                buttonStart.Enabled = false;
                try
                {

                    //初始化TOP的DEY和SECRET
                    if (appKeyList.Count <= 0)
                    {
                        HttpHelper hh = new HttpHelper();
                        HttpItem item = new HttpItem() { URL = "http://www.appkeys.example/softapi/appkey2.php?p=appkeys.example" };
                        string html = hh.GetHtml(item).Html;
                        // Reads the text between the first appkey tags, splits entries on '#' and
                        // each entry on '='; "k1=s1#k2=s2" gives two pairs, and an entry with no
                        // '=' or more than one is dropped.
                        if (html.Contains("<appkey>"))
                        {
                            html = StringHelper.GetCenterValue(html, "<appkey>", "</appkey>", "");
                            string[] appkeys = html.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string app in appkeys)
                            {
                                string[] appstr = app.Split(new string[] { "=" }, StringSplitOptions.None);
                                if (appstr.Length == 2)
                                {
                                    appKeyList.Add(new AppParam() { AppKey = appstr[0], AppSecret = appstr[1] });
                                }
                            }
                        }
                    }


                    // RunNum is raised after each run, so starts one to four see 0 to 3 and
                    // proceed; the fifth sees 4 and only shows the purchase tip.
                    if (GlobalConfig.User.aid <= 0 && RunNum > 3)
                    {
                        UserApi.LoadBuyTip("免费版最多试用3次，商业版不限制功能和次数！");
                        return;
                    }
                    else
                    {
                        // Join blocks thMain until Run ends, so the summary below reads the final
                        // DownNum.
                        thRun = new Thread(Run);
                        thRun.IsBackground = true;
                        thRun.Start();
                        thRun.Join();

                        RunNum++;
                        // The free message names the first row only when the list holds more than
                        // one row; otherwise the count summary is shown.
                        if (GlobalConfig.User.aid <= 0 && listView1.Items.Count > 1)
                        {
                            MessageBox.Show("免费版仅支持下载列表的第一个宝贝(商业版不限制数量和功能)\r\n" + listView1.Items[0].SubItems[0].Text + "\r\n保存在：" + Application.StartupPath + "\\结果\\", "提示", MessageBoxButtons.OK,
                                          MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            // The count shown is the number of CSV files written.
                            MessageBox.Show("下载完毕,本次共计下载了:" + DownNum + "个宝贝\r\n保存在：" + Application.StartupPath + "\\结果\\", "提示", MessageBoxButtons.OK,
                                          MessageBoxIcon.Asterisk);

                        }

                    }

                }
                catch
                {
                }
                finally
                {
                    // Also runs after the early return at the free limit, so Start is always
                    // re-enabled.
                    buttonStart.Enabled = true;
                }

            });
            thMain.IsBackground = true;
            thMain.Start();
        }
        /// <summary>
        /// 停止执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            // Ends the owner thread, then the Run thread it started, so no further files are
            // written. Before the first start thMain is null; the exception is absorbed and the
            // buttons are still reset.
            try
            {
                thMain.Abort();
                thMain.Join();
                thRun.Abort();
                thRun.Join();
            }
            catch
            {
            }
            // Stopping the timer here is the only place it is stopped.
            tm.Stop();
            buttonStart.Enabled = true;

        }

        private void buttonStart_EnabledChanged(object sender, EventArgs e)
        {
            // Start is disabled for the whole run, so the busy picture shows and the price, stock
            // and replace options cannot change mid-run.
            pictureBox1.Visible = !buttonStart.Enabled;
            panel1.Enabled = buttonStart.Enabled;
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
                // Opens the first selected row's address with the shell's default handler.
                OpenLink(listView1.SelectedItems[0].SubItems[0].Text);
            }
        }
        private void OpenLink(string _Url)
        {
            try
            {
                // Any failure to launch is ignored without a message.
                Process.Start(_Url);
            }
            catch
            {

            }

        }

        /// <summary>
        /// Each option box enables only its own input; disabled inputs are still read by Run only
        /// when their box is checked.
        /// </summary>
        private void checkBox_jiage_CheckedChanged(object sender, EventArgs e)
        {
            textBox_jiage.Enabled = checkBox_jiage.Checked;
        }

        private void checkBox_kucun_CheckedChanged(object sender, EventArgs e)
        {
            textBox_kucun.Enabled = checkBox_kucun.Checked;
        }

        private void checkBox_tihuan_CheckedChanged(object sender, EventArgs e)
        {
            button_tihuan.Enabled = checkBox_tihuan.Checked;
        }

        private void button_tihuan_Click(object sender, EventArgs e)
        {
            FrmInputStr_More fm = new FrmInputStr_More("请输入要替换的内容", "请输入要替换的内容，此处针对宝贝标题和描述生效！\r\n格式：原始词语|替换词语,每行一组，可输入多行", "");
            if (fm.ShowDialog() == DialogResult.Yes && fm.resultText != null)
            {
                // The new list replaces the old one entirely and blank lines are dropped;
                // cancelling keeps the previous list.
                replaceList = fm.resultText.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
        }

        private void button_add_Click(object sender, EventArgs e)
        {
            // Accepts item addresses (2) and shop addresses (1); anything else shows the format
            // hint.
            if (getUrlType(comboBox_Urls.Text) == 2 || getUrlType(comboBox_Urls.Text) == 1)
            {
                AddUrl(comboBox_Urls.Text);
                // Cleared at once even for a shop, whose scraping goes on in the background.
                comboBox_Urls.Text = "";

            }
            else
            {
                MessageBox.Show("抱歉，请输入一个宝贝地址：如：http://item.taobao.com/item.htm?id=123456\r\n开头必须加http://，" +
                                "不支持淘宝客等转换后的连接或者天猫连接d", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// 添加宝贝地址
        /// </summary>
        /// <param name="url"></param>
        private void AddUrl(string url)
        {
            int i = getUrlType(url);
            // The duplicate test uses AddedItemUrls, not the rows already in listView1.
            if (i == 2)//单个宝贝
            {
                if (!AddedItemUrls.Contains(url))
                {
                    listView1.Items.Add(new System.Windows.Forms.ListViewItem { Text = url });
                    AppHistory(url);
                }
                else
                {
                    MessageBox.Show("重复的Url：" + url, "提醒");
                }
            }
            else if (i == 1)//获取店铺宝贝
            {
                // Keeps the text between the scheme and the first .taobao.com and rebuilds the
                // shop root with a trailing slash, dropping any path.
                url = Regex.Match(url, "http://(?<url>.*?).taobao.com").Groups["url"].Value;
                url = "http://" + url + ".taobao.com/";
                MessageBox.Show("您输入的是店铺地址，" + url + "\r\n程序将自动获取该店铺下的宝贝\r\n" +
                                "这个过程中可能需要数分钟，请耐心等待！", "提醒", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                // Disabling Add raises button_add_EnabledChanged, which shows the busy picture and
                // locks the list area until the finally below.
                button_add.Enabled = false;
                splitContainer1.Enabled = false;
                new Thread(() =>
                {
                    List<string> lstItemUrl = new List<string>();

                    try
                    {
                        // GetItems already drops links found earlier or present in AddedItemUrls,
                        // so the check below rarely removes more.
                        lstItemUrl = GetItems(url);
                        foreach (string itemUrl in lstItemUrl)
                        {

                            if (!AddedItemUrls.Contains(itemUrl))
                            {
                                listView1.Items.Add(new System.Windows.Forms.ListViewItem { Text = itemUrl });
                                AppHistory(itemUrl);
                            }
                        }
                        // Reports the number of new links found on the shop, not the size of the
                        // list.
                        MessageBox.Show("店铺：" + url + "共计获取到：" + lstItemUrl.Count + "条宝贝连接!", "提醒", MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                    }
                    catch
                    {
                    }
                    finally
                    {
                        splitContainer1.Enabled = true;
                        button_add.Enabled = true;
                    }





                }).Start();
            }
        }
        /// <summary>
        /// 根据店铺地址抓取宝贝连接
        /// </summary>
        /// <param name="shopUrl"></param>
        /// <returns></returns>
        private List<string> GetItems(string shopUrl)
        {
            List<string> lstItemUrl = new List<string>();
            // The shop root ends in a slash, so this is the shop's search page.
            string strUrl = shopUrl + "search.htm";
            HttpHelper http = new HttpHelper();
            HttpItem item = new HttpItem() { URL = strUrl };
            HttpResult result = new HttpResult();
            try
            {
                result = http.GetHtml(item);
                // If the count text is absent or not a number in Int16 range, Convert throws
                // before any link is collected, and the catch shows the message and returns an
                // empty list.
                Int16 ItemNum = Convert.ToInt16(Regex.Match(result.Html, @"共搜索到<span> (?<itemNum>\d+) </span>").Groups["itemNum"].Value.Trim());
                string nextUrl = getNextUrl(result.Html);
                AddItemUrls(result.Html, ref lstItemUrl);
                // Follows next-page links until getNextUrl finds none; an error on a later page
                // keeps the links gathered so far.
                while (nextUrl != null)
                {
                    item = new HttpItem() { URL = nextUrl };
                    result = http.GetHtml(item);
                    AddItemUrls(result.Html, ref lstItemUrl);
                    nextUrl = getNextUrl(result.Html);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("程序发生错误，错误信息：" + ex.Message);
            }

            return lstItemUrl;
        }
        /// <summary>
        /// 获取下一页链接
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        private string getNextUrl(string html)
        {

            Regex regexp = new Regex(@"<a.*?href=""(?<nextUrl>.*?)"".*?>下一页</a>");
            Match ma = regexp.Match(html);
            if (ma.Groups["nextUrl"].Success && ma.Groups["nextUrl"].Value.Contains("http://"))
            {
                return ma.Groups["nextUrl"].Value;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 获取所有宝贝链接
        /// </summary>
        /// <param name="Html"></param>
        /// <param name="ItemUrls"></param>
        private void AddItemUrls(string Html, ref List<string> ItemUrls)
        {
            // Unescaped dots match any character; the id digits are captured after the first id=
            // that follows.
            Regex regexp = new Regex(@"http://item.taobao.com/item.htm.*?id=(?<id>\d+)");
            MatchCollection mas = regexp.Matches(Html);
            string stUrl = "";
            foreach (Match ma in mas)
            {
                if (ma.Groups["id"].Value == "")
                {
                    continue;
                }
                else
                {
                    // Each match is rebuilt as the item page address with only the id in its
                    // query, so links to the same item with other parameters become one.
                    stUrl = "http://item.taobao.com/item.htm?id=" + ma.Groups["id"].Value;
                    // Skips links already found on earlier pages and links added to the list
                    // before.
                    if (!ItemUrls.Contains(stUrl) && !AddedItemUrls.Contains(stUrl))
                    {
                        ItemUrls.Add(stUrl);
                    }
                }
            }
        }
        /// <summary>
        /// 保存历史记录
        /// </summary>
        /// <param name="url"></param>
        private void AppHistory(string url)
        {
            // Keeps the history at most 11 entries: at 11, the oldest (index 0) is removed before
            // the new url is appended. The url is also kept in AddedItemUrls, which refuses it when
            // added again.
            if (comboBox_Urls.Items.Count > 10)
            {
                comboBox_Urls.Items.RemoveAt(0);
            }
            comboBox_Urls.Items.Add(url);
            AddedItemUrls.Add(url);


        }
        /// <summary>
        /// 获取所地址的类型
        /// 0无效地址
        /// 1店铺
        /// 2单个宝贝
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private int getUrlType(string url)
        {
            Regex regexp = new Regex(@"http://item.taobao.com/item.htm.*?id=");
            Match ma = regexp.Match(url);
            if (ma.Success)
            {
                return 2;
            }
            else
            {
                regexp = new Regex(@"http://.*?.taobao.com");
                ma = regexp.Match(url);
                if (ma.Success)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (!Directory.Exists(Application.StartupPath + "\\结果\\"))
            {
                Directory.CreateDirectory(Application.StartupPath + "\\结果\\");
            }
            // Opens the folder in the shell's file browser.
            System.Diagnostics.Process.Start(Application.StartupPath + "\\结果\\");
        }

        private void 删除选中ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Walking backwards keeps the indices of rows still to be checked unchanged after each
            // removal.
            for (int i = listView1.Items.Count - 1; i >= 0; i--)
            {
                if (listView1.Items[i].Selected == true)
                {
                    listView1.Items.RemoveAt(i);
                }
            }
        }

        private void 清空所有ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // AddedItemUrls is left as is, so cleared addresses are still refused if added again.
            listView1.Items.Clear();
        }

        /// <summary>
        /// Shared Click handler for the price, stock and replace boxes. Click fires after the box
        /// has toggled, so Checked is the new state; unchecking it here also raises CheckedChanged,
        /// which disables the matching input again.
        /// </summary>
        private void checkBox_jiage_Click(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            if (GlobalConfig.User.aid <= 0 && cb.Checked)
            {
                UserApi.LoadBuyTip("免费版不支持该项功能，如需使用请购买商业版！");
                cb.Checked = false;
            }
        }

        private void button_import_Click(object sender, EventArgs e)
        {
            if (GlobalConfig.User.aid <= 0)
            {
                UserApi.LoadBuyTip("免费版不支持导入功能！");
                return; 
            }

            FrmInputStr_More fm = new FrmInputStr_More("请输入宝贝地址", "请输入宝贝地址，一行一个(不支持店铺地址)\r\n宝贝地址前必须加 http:// ", "");
            if (fm.ShowDialog() == DialogResult.Yes)
            {
                // Each line goes through AddUrl, so shop addresses still start a background scrape
                // and repeated addresses show a message.
                string[] urls = fm.resultText.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                if (urls == null)
                {
                    return;
                }
                foreach (string url in urls)
                {
                    AddUrl(url);
                }
                // The number shown is the total row count of the list, including rows that were
                // there before the import.
                MessageBox.Show("成功导入了" + listView1.Items.Count + "条宝贝地址!", "提示", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);


            }
        }

        private void button_add_EnabledChanged(object sender, EventArgs e)
        {
            // Shown together with Start's handler, so the busy picture appears whenever either
            // button is disabled.
            pictureBox1.Visible = !button_add.Enabled;
            splitContainer1.Enabled = button_add.Enabled;
        }

          
    }
}
