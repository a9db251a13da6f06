// Stand-in for the servers the program reaches and that can't be had here: the app-key server,
// the open platform's gateway, the shops' search pages and the picture hosts. It is an HTTP proxy
// on this machine (http_proxy=http://127.0.0.1:PORT) and answers from data.json beside it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json.Linq;
using Top.Api;

namespace StubServer
{
    public static class Program
    {
        static JObject data;
        static HashSet<string> pictures;

        static void Main(string[] args)
        {
            Start(int.Parse(args[0]));
            Console.WriteLine("StubServer listening on port " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(int port)
        {
            data = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json")));
            pictures = new HashSet<string>(Regex.Matches(data["items"].ToString(), @"http://[^\s""'<>\\]+").Cast<Match>().Select(m => m.Value));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://+:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context = listener.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => Answer(context));
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Answer(HttpListenerContext context)
        {
            Uri url = context.Request.Url;
            byte[] body;
            string type = "text/html; charset=utf-8";
            if (url.Host == "www.appkeys.example" && url.AbsolutePath == "/softapi/appkey2.php")
            {
                body = Encoding.UTF8.GetBytes("<appkey>" + string.Join("#", data["keys"].Select(k => k["key"] + "=" + k["secret"])) + "</appkey>");
            }
            else if (url.Host == "gw.api.taobao.com" && url.AbsolutePath == "/router/rest")
            {
                body = Encoding.UTF8.GetBytes(Gateway(context.Request.QueryString).ToString());
                type = "application/json; charset=utf-8";
            }
            else if (url.Host.EndsWith(".taobao.com") && url.AbsolutePath == "/search.htm")
            {
                body = Encoding.UTF8.GetBytes(ShopPage(url.Host.Substring(0, url.Host.Length - ".taobao.com".Length), context.Request.QueryString["pageNo"]));
            }
            else if (pictures.Contains("http://" + url.Host + url.PathAndQuery))
            {
                // Every picture address in data.json gets the same blank 8×8 PNG, whatever its
                // file type, where a real picture host sends the picture itself.
                using (Bitmap blank = new Bitmap(8, 8))
                using (MemoryStream stream = new MemoryStream())
                {
                    blank.Save(stream, ImageFormat.Png);
                    body = stream.ToArray();
                }
                type = "image/png";
            }
            else
            {
                context.Response.StatusCode = 404;
                body = new byte[0];
            }
            context.Response.ContentType = type;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        static JObject Error(int code, string msg)
        {
            return new JObject { ["error_response"] = new JObject { ["code"] = code, ["msg"] = msg } };
        }

        static JObject Gateway(System.Collections.Specialized.NameValueCollection query)
        {
            JToken key = data["keys"].FirstOrDefault(k => (string)k["key"] == query["app_key"]);
            if (key == null)
            {
                return Error(29, "Invalid app Key");
            }
            Dictionary<string, string> parameters = query.AllKeys.Where(n => n != "sign").ToDictionary(n => n, n => query[n]);
            if (DefaultTopClient.Sign(parameters, (string)key["secret"]) != query["sign"])
            {
                return Error(25, "Invalid signature");
            }
            string[] fields = (query["fields"] ?? "").Split(',');
            switch (query["method"])
            {
                case "taobao.item.get":
                    JObject item = (JObject)data["items"].FirstOrDefault(i => (string)i["num_iid"] == query["num_iid"]);
                    return item == null ? Error(40, "Item not found")
                        : new JObject { ["item_get_response"] = new JObject { ["item"] = Pick(item, fields) } };
                case "taobao.item.skus.get":
                    string[] ids = (query["num_iids"] ?? "").Split(',');
                    JObject skus = new JObject { ["skus"] = new JArray(data["items"].Where(i => ids.Contains((string)i["num_iid"]))
                        .SelectMany(i => i["skus"]).Select(s => new JObject(((JObject)s).Properties().Where(p => fields.Contains(p.Name))))) };
                    return new JObject { ["item_skus_get_response"] = Wrap(skus) };
                // Only the two methods the program calls are answered, and any other method gets
                // error 22, where the real gateway serves many more.
                default:
                    return Error(22, "Invalid method");
            }
        }

        /// <summary>Only the fields asked for; "item_img.url" picks that part of each of item_imgs.</summary>
        static JObject Pick(JObject item, string[] fields)
        {
            JObject picked = new JObject();
            foreach (string field in fields)
            {
                string[] parts = field.Split('.');
                if (parts.Length == 1)
                {
                    if (item[field] != null)
                    {
                        picked[field] = item[field];
                    }
                    continue;
                }
                JArray source = (JArray)item[parts[0] + "s"];
                if (source == null)
                {
                    continue;
                }
                JArray list = (JArray)(picked[parts[0] + "s"] ?? (picked[parts[0] + "s"] = new JArray(source.Select(_ => new JObject()))));
                for (int i = 0; i < source.Count; i++)
                {
                    list[i][parts[1]] = source[i][parts[1]];
                }
            }
            return Wrap(picked);
        }

        /// <summary>The platform's form of a list: "item_imgs":{"item_img":[...]}.</summary>
        static JObject Wrap(JObject answer)
        {
            foreach (JProperty list in answer.Properties().Where(p => p.Value is JArray).ToList())
            {
                list.Value = new JObject { [list.Name.TrimEnd('s')] = list.Value };
            }
            return answer;
        }

        static string ShopPage(string shop, string pageNo)
        {
            JArray pages = (JArray)data["shops"][shop];
            if (pages == null)
            {
                return "<html><body>没有找到该店铺</body></html>";
            }
            int page = pageNo == null ? 1 : int.Parse(pageNo);
            // The page holds only the item count, one link per id and a next link, where a real
            // shop's search page carries much more markup around them.
            StringBuilder html = new StringBuilder("<html><body>\n<div>共搜索到<span> " + pages.Sum(p => p.Count()) + " </span>个宝贝</div>\n");
            foreach (JToken id in pages[page - 1])
            {
                html.Append("<a href=\"http://item.taobao.com/item.htm?spm=a1z10&id=" + id + "\">宝贝 " + id + "</a>\n");
            }
            if (page < pages.Count)
            {
                html.Append("<a class=\"next\" href=\"http://" + shop + ".taobao.com/search.htm?pageNo=" + (page + 1) + "\">下一页</a>\n");
            }
            return html.Append("</body></html>").ToString();
        }
    }
}
