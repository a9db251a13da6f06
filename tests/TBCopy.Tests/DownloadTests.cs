/*
 * Runs Form1 end to end against StubServer through Driver: each test adds item addresses, presses
 * start and waits for the worker thread. It then checks the dialogs shown and the files left in
 * the 结果 folder beside the program. The checks read the first CSV row by column index and expect
 * values and picture names that follow from the stub's data.json, so changing either side means
 * changing the other. GlobalConfig.User.aid selects free (0) or paid (1) behaviour.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TBCopy.Tests
{
    public class DownloadTests
    {
        static readonly string Results = Path.Combine(Application.StartupPath, "结果");

        /// <summary>
        /// Adds each id through the form's private AddUrl and deletes any CSV an earlier run left
        /// for it, so File.Exists checks see only this run's output.
        /// </summary>
        static Form1 FormWith(params string[] ids)
        {
            Form1 form = Driver.NewForm();
            foreach (string id in ids)
            {
                Driver.Call(form, "AddUrl", "http://item.taobao.com/item.htm?id=" + id);
                File.Delete(Path.Combine(Results, id + ".csv"));
            }
            return form;
        }

        /// <summary>
        /// Presses start inside Answer so dialogs raised by the click or the worker are answered
        /// and returned as caption|message; a null thMain is accepted for a start that made no
        /// worker, otherwise the worker gets 60 s to finish.
        /// </summary>
        static List<string> Download(Form1 form)
        {
            return Driver.Answer(() =>
            {
                Driver.Click(form, "buttonStart_Click");
                Thread main = Driver.Get<Thread>(form, "thMain");
                Assert.True(main == null || main.Join(60000));
            });
        }

        /// <summary>The CSV's cells, header first.</summary>
        static string[][] Csv(string id)
        {
            byte[] bytes = File.ReadAllBytes(Path.Combine(Results, id + ".csv"));
            // The file must begin with the UTF-16 little-endian byte order mark FF FE, which is
            // skipped before the rest is decoded into tab-separated lines.
            Assert.Equal(new byte[] { 0xFF, 0xFE }, bytes.Take(2));
            return Encoding.Unicode.GetString(bytes, 2, bytes.Length - 2).Split('\n').Select(l => l.Split('\t')).ToArray();
        }

        static string Md5(string text)
        {
            // Lower-case hex md5 of the UTF-8 text, used to predict the names the form gives
            // downloaded pictures.
            return BitConverter.ToString(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLower();
        }

        [Fact]
        public void FreeUserDownloadsFirstItemWithPictures()
        {
            using (Form1 form = FormWith("10001", "10002"))
            {
                var dialogs = Download(form);

                // With aid 0, two listed items give exactly one dialog, the free-version notice,
                // and a CSV only for the first item.
                Assert.StartsWith("提示|免费版仅支持下载列表的第一个宝贝", Assert.Single(dialogs));
                Assert.False(File.Exists(Path.Combine(Results, "10002.csv")));
                string[][] csv = Csv("10001");
                Assert.Equal(46, csv[0].Length);
                string[] row = csv[1];
                Assert.Equal(new[] { "旧款连衣裙 夏季 新品", "50010850", "", "1", "浙江", "杭州", "b", "128.00", "0", "30", "14", "1" }, row.Take(12));
                Assert.Equal("2026-11-20 09:30:00", row[23]);
                Assert.Equal(new[] { "1", "2026-12-01 18:05:12", "", "", "5" }, row.Skip(31).Take(5));
                string main1 = Md5("http://img.example/main/10001_1.jpg"), main2 = Md5("http://img.example/main/10001_2.jpg"),
                    prop = Md5("http://img.example/prop/10001_black.jpg");
                // The picture column holds entries of the form hash:kind:position:properties|;.
                // The two main pictures have kind 0 at positions 0 and 1, and the property picture
                // has kind 1 with its property pair.
                Assert.Equal(main1 + ":0:0:|;" + main2 + ":0:1:|;" + prop + ":1:0:1627207:28341|;", row[36]);
                // Each SKU appears as price:quantity, an empty field, then its properties and a
                // closing ';', so 128.00 with quantity 10 and properties 1627207:28341;20509:28314
                // comes first.
                Assert.Equal("128.00:10::1627207:28341;20509:28314;138.00:20::1627207:28320;20509:28314;", row[38]);
                Assert.Equal(new[] { "10001", "10001" }, row.Skip(44).Take(2));

                // Main pictures are saved under results/<id>/ as hash.tbi, the property picture as
                // the bare hash, and description pictures under <id>_描述图片 with the id prefixed to
                // their file name.
                Assert.True(File.Exists(Path.Combine(Results, "10001", main1 + ".tbi")));
                Assert.True(File.Exists(Path.Combine(Results, "10001", prop)));
                Assert.True(File.Exists(Path.Combine(Results, "10001_描述图片", "10001_b.jpg")));
                Assert.Contains("<IMG SRC='" + Application.StartupPath + "\\结果\\10001_描述图片\\10001_b.jpg'>", row[25]);
                Assert.DoesNotContain("http://", row[25]);
            }
        }

        [Fact]
        public void PaidOptionsReplacePriceStockAndText()
        {
            using (Form1 form = FormWith("10001", "10002", "99999"))
            {
                CheckBox price = Driver.Get<CheckBox>(form, "checkBox_jiage");
                price.Checked = true;
                // For a free user, the price box's click handler shows the buy dialog, unchecks
                // the box and leaves its text box disabled.
                Assert.StartsWith("购买商业版|", Assert.Single(Driver.Answer(() => Driver.Call(form, "checkBox_jiage_Click", price, EventArgs.Empty))));
                Assert.False(price.Checked);
                Assert.False(Driver.Get<TextBox>(form, "textBox_jiage").Enabled);

                ZzSDK.GlobalConfig.User.aid = 1;
                foreach (string name in new[] { "jiage", "kucun", "tihuan" })
                {
                    CheckBox box = Driver.Get<CheckBox>(form, "checkBox_" + name);
                    box.Checked = true;
                    Driver.Call(form, "checkBox_jiage_Click", box, EventArgs.Empty);
                    Assert.True(box.Checked);
                }
                Driver.Get<TextBox>(form, "textBox_jiage").Text = "99.50";
                Driver.Get<TextBox>(form, "textBox_kucun").Text = "7";
                // The input holds old|new lines. The title goes 旧款→新款→爆款, so pairs apply in order
                // to earlier results, and 说明|介绍 still applies after a line with no '|'.
                Driver.Answer(() => Driver.Click(form, "button_tihuan_Click"), "旧款|新款\r\n说明\r\n新款|爆款\r\n说明|介绍");

                // 99999 yields no CSV and is not counted, so the total is 2.
                Assert.StartsWith("提示|下载完毕,本次共计下载了:2个宝贝", Assert.Single(Download(form)));
                string[] row = Csv("10001")[1];
                Assert.Equal("爆款连衣裙 夏季 新品", row[0]);
                Assert.Equal("99.50", row[7]);
                Assert.Equal("7", row[9]);
                Assert.StartsWith("<p>爆款介绍</p>", row[25]);
                Assert.Equal("男士休闲裤", Csv("10002")[1][0]);
                Assert.False(File.Exists(Path.Combine(Results, "99999.csv")));
            }
        }

        [Fact]
        public void StartRefusesEmptyListMissingKeysAndFifthFreeRun()
        {
            using (Form1 form = FormWith())
            {
                Assert.StartsWith("提示|请先添加宝贝地址", Assert.Single(Download(form)));
            }
            using (Form1 form = FormWith("10003"))
            {
                // Because this key carries the wrong secret, its gateway calls fail, start reports
                // that the cloud keys are used up, and getApp finds none.
                Driver.Get<List<ZzSDK.Api.AppParam>>(form, "appKeyList").Add(new ZzSDK.Api.AppParam { AppKey = "21000001", AppSecret = "wrong" });
                Assert.StartsWith("提示|云端APP数据用光了", Download(form).First());
                Assert.Null(form.getApp());
                Assert.False(File.Exists(Path.Combine(Results, "10003.csv")));

                Driver.Get<List<ZzSDK.Api.AppParam>>(form, "appKeyList").Add(new ZzSDK.Api.AppParam { AppKey = "21000002", AppSecret = "6b2108501ba9ae1e855d4f16d08f5961" });
                Assert.Equal("21000002", form.getApp().AppKey);
                IWebProxy proxy = WebRequest.DefaultWebProxy;
                // Port 1 on loopback normally has no listener, so every request fails and getApp
                // must give null; the shared proxy is restored for later tests.
                WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", 1);
                try
                {
                    Assert.Null(form.getApp());
                }
                finally
                {
                    WebRequest.DefaultWebProxy = proxy;
                }
            }
            using (Form1 form = FormWith("10003"))
            {
                // RunNum is a private run count; at 4, start shows the three-trial limit and
                // downloads nothing.
                typeof(Form1).GetField("RunNum", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, 4);
                Assert.StartsWith("购买商业版|免费版最多试用3次", Assert.Single(Download(form)));
                Assert.False(File.Exists(Path.Combine(Results, "10003.csv")));
            }
        }

        [Fact]
        public void StopEndsTheRunAndEnablesTheButtons()
        {
            using (Form1 form = FormWith("10002", "10003"))
            {
                ZzSDK.GlobalConfig.User.aid = 1;
                Driver.Answer(() =>
                {
                    Driver.Click(form, "buttonStart_Click");
                    Driver.WaitFor(() => File.Exists(Path.Combine(Results, "10002.csv")));
                    Driver.Click(form, "buttonStop_Click");
                    // Stop must leave the worker ended before it returns, which falls after the
                    // first CSV but before the second.
                    Assert.False(Driver.Get<Thread>(form, "thMain").IsAlive);
                });
                Assert.False(File.Exists(Path.Combine(Results, "10003.csv")));
                Assert.True(Driver.Get<Button>(form, "buttonStart").Enabled);
                Assert.True(Driver.Get<Panel>(form, "panel1").Enabled);
            }
        }
    }
}
