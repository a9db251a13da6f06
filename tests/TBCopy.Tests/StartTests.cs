/*
 * Runs the form's Shown handler and checks the sign-in dialog, the window title and the product
 * and user values that ZzSDK.GlobalConfig holds afterwards.
 */
using System.Windows.Forms;
using Xunit;

namespace TBCopy.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsSignInThenTitleAndFreeUser()
        {
            using (Form1 form = Driver.NewForm())
            {
                Assert.NotNull(form.Icon);
                Assert.NotNull(Driver.Get<PictureBox>(form, "pictureBox1").BackgroundImage);

                // Showing the form must raise exactly one dialog, the sign-in one, with nothing
                // after the bar.
                var dialogs = Driver.Answer(() => Driver.Click(form, "Form1_Shown"));

                Assert.Equal("登录|", Assert.Single(dialogs));
                Assert.Equal("淘宝店铺宝贝复制下载专家", form.Text);
                Assert.Equal(17, ZzSDK.GlobalConfig.pid);
                Assert.Equal(0, ZzSDK.GlobalConfig.User.aid);
            }
        }
    }
}
