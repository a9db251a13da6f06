// Stand-in for the maker's sign-in and purchase service (ZzSDK.UserAuth), which is not rebuilt:
// nobody is signed in, the user goes on as a free user, and the buy tip only shows its text.
using System.Windows.Forms;

namespace ZzSDK.UserAuth
{
    public class Login : Form
    {
        public Login()
        {
            Text = "登录";
            ClientSize = new System.Drawing.Size(300, 90);
            StartPosition = FormStartPosition.CenterScreen;
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(112, 52) };
            Controls.Add(new Label { Text = "登录服务不可用，将以免费用户继续。", AutoSize = true, Location = new System.Drawing.Point(12, 18) });
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }

    /// <summary>Shows the state that GlobalConfig.User holds.</summary>
    public class Control_WelTop : UserControl
    {
        Label state = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };

        public Control_WelTop()
        {
            Controls.Add(state);
        }

        public void UserRefresh()
        {
            state.Text = GlobalConfig.User.aid > 0 ? "商业版用户，编号：" + GlobalConfig.User.aid : "免费版用户";
        }
    }

    public class Control_WelBottom : Control_WelTop
    {
    }

    public static class UserApi
    {
        public static void LoadBuyTip(string tip)
        {
            MessageBox.Show(tip, "购买商业版");
        }
    }
}
