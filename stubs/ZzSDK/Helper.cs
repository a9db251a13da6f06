// Stand-in for the maker's ZzSDK.Helper: web requests (through the default web proxy), strings, md5 and downloads.
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace ZzSDK.Helper
{
    public class HttpItem
    {
        public string URL { get; set; }
    }

    public class HttpResult
    {
        public string Html { get; set; }
    }

    public class HttpHelper
    {
        public HttpResult GetHtml(HttpItem item)
        {
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                return new HttpResult { Html = client.DownloadString(item.URL) };
            }
        }
    }

    public static class StringHelper
    {
        /// <summary>The text between the first start and the end after it, else fallback.</summary>
        public static string GetCenterValue(string text, string start, string end, string fallback)
        {
            int from = text.IndexOf(start, StringComparison.Ordinal);
            int to = from < 0 ? -1 : text.IndexOf(end, from + start.Length, StringComparison.Ordinal);
            return to < 0 ? fallback : text.Substring(from + start.Length, to - from - start.Length);
        }
    }

    public static class MySecurity
    {
        public static string getMD5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLower();
            }
        }
    }

    public static class DownHelper
    {
        public static void DownloadFile(string url, string folder, string fileName)
        {
            Directory.CreateDirectory(folder);
            using (WebClient client = new WebClient())
            {
                File.WriteAllBytes(folder + fileName, client.DownloadData(url));
            }
        }

        public static string getFileName(string url)
        {
            return Path.GetFileName(new Uri(url).AbsolutePath);
        }
    }
}
