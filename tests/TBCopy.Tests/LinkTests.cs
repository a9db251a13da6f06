/*
 * Drives the main form's link list through its named controls and event handlers, and checks the
 * rows and dialogs that result. Rows reads the list back, and Add types a URL and clicks add, so
 * most tests chain them. Driver.Answer runs an action and returns the dialog texts it raised, each
 * with two parts split by a bar. The import test sets a value on the static
 * ZzSDK.GlobalConfig.User, so that setting lives outside any single form.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TBCopy.Tests
{
    public class LinkTests
    {
        /// <summary>
        /// Item ids are appended to this prefix, so every expected row is Item plus an id.
        /// </summary>
        const string Item = "http://item.taobao.com/item.htm?id=";

        /// <summary>
        /// Returns each row's text in display order, so tests can compare the whole list with one
        /// array.
        /// </summary>
        static string[] Rows(Form1 form)
        {
            return Driver.Get<ListView>(form, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>
        /// Runs the add handler by name instead of through a real click, and returns the dialogs it
        /// raised. An empty result means the add went through silently.
        /// </summary>
        static List<string> Add(Form1 form, string url)
        {
            Driver.Get<ComboBox>(form, "comboBox_Urls").Text = url;
            return Driver.Answer(() => Driver.Click(form, "button_add_Click"));
        }

        [Fact]
        public void AddItemLinkRefusesRepeatsAndOtherText()
        {
            using (Form1 form = Driver.NewForm())
            {
                Assert.Empty(Add(form, Item + "10001"));
                Assert.Equal(new[] { Item + "10001" }, Rows(form));
                Assert.Equal(Item + "10001", Driver.Get<ComboBox>(form, "comboBox_Urls").Items[0]);

                // A second add of the same link must raise exactly one warning and add no row.
                Assert.StartsWith("提醒|重复的Url", Assert.Single(Add(form, Item + "10001")));
                Assert.StartsWith("提示|抱歉", Assert.Single(Add(form, "item 10002")));
                Assert.Single(Rows(form));
            }
        }

        [Fact]
        public void AddShopCrawlsEveryPageAndLeavesListedLinksOut()
        {
            using (Form1 form = Driver.NewForm())
            {
                Add(form, Item + "10002");
                // The shop add finishes later than the click, so the action waits until the add
                // button is enabled again before dialogs are collected.
                var dialogs = Driver.Answer(() =>
                {
                    Driver.Get<ComboBox>(form, "comboBox_Urls").Text = "http://demoshop.taobao.com/shop/view_shop.htm";
                    Driver.Click(form, "button_add_Click");
                    Driver.WaitFor(() => Driver.Get<Button>(form, "button_add").Enabled);
                });

                // The link added first appears once, followed by the two links the crawl adds,
                // which matches the count of 2 in the last dialog.
                Assert.Equal(new[] { Item + "10002", Item + "10001", Item + "10003" }, Rows(form));
                Assert.Contains("http://demoshop.taobao.com/共计获取到：2条", dialogs.Last());
            }
        }

        [Fact]
        public void ShopPageWithoutCountGivesNoLinks()
        {
            using (Form1 form = Driver.NewForm())
            {
                List<string> links = null;
                // Calls GetItems directly by name, so the test sees the returned list even though
                // the handler path shows only dialogs.
                var dialogs = Driver.Answer(() => links = (List<string>)Driver.Call(form, "GetItems", "http://noshop.taobao.com/"));

                Assert.Empty(links);
                Assert.StartsWith("|程序发生错误", Assert.Single(dialogs));
            }
        }

        [Fact]
        public void ImportIsPaidAndAddsEachLine()
        {
            using (Form1 form = Driver.NewForm())
            {
                Assert.StartsWith("购买商业版|", Assert.Single(Driver.Answer(() => Driver.Click(form, "button_import_Click"))));
                Assert.Empty(Rows(form));

                // A nonzero aid lets the import go past the purchase prompt.
                ZzSDK.GlobalConfig.User.aid = 1;
                // The second argument is the text given to the import. Of its four lines, the
                // blank line and the non-link are dropped and the two links are added in order.
                var dialogs = Driver.Answer(() => Driver.Click(form, "button_import_Click"), Item + "10001\r\n\r\nnot a link\r\n" + Item + "10002");

                Assert.Equal(new[] { Item + "10001", Item + "10002" }, Rows(form));
                Assert.StartsWith("提示|成功导入了2条", dialogs.Last());
            }
        }

        [Fact]
        public void ListMenuRemovesSelectedRowsAndClearsAll()
        {
            using (Form1 form = Driver.NewForm())
            {
                foreach (string id in new[] { "1", "2", "3" })
                {
                    Add(form, Item + id);
                }
                ListView list = Driver.Get<ListView>(form, "listView1");
                // Rows 0 and 2 are selected, so only the middle link should remain after the
                // delete.
                list.Items[0].Selected = true;
                list.Items[2].Selected = true;

                Driver.Click(form, "删除选中ToolStripMenuItem_Click");
                Assert.Equal(new[] { Item + "2" }, Rows(form));

                Driver.Click(form, "清空所有ToolStripMenuItem_Click");
                Assert.Empty(Rows(form));
            }
        }

        [Fact]
        public void OpenResultFolderMakesTheFolder()
        {
            using (Form1 form = Driver.NewForm())
            {
                string results = Path.Combine(Application.StartupPath, "结果");
                // Directory.Delete throws if the folder is missing, so this step needs it to exist
                // already. The handler must then create it again.
                Directory.Delete(results, true);
                try
                {
                    Driver.Click(form, "button1_Click");
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    // No desktop opener under Mono here.
                }
                Assert.True(Directory.Exists(results));
            }
        }
    }
}
