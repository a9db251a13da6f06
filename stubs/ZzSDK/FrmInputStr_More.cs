// Stand-in for the maker's ZzSDK.ConfigFrm: a dialog with a multi-line box.
using System.Windows.Forms;

namespace ZzSDK.ConfigFrm
{
    public class FrmInputStr_More : Form
    {
        public string resultText;

        public FrmInputStr_More(string title, string prompt, string text)
        {
            Text = title;
            ClientSize = new System.Drawing.Size(400, 300);
            StartPosition = FormStartPosition.CenterScreen;
            TextBox box = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, Text = text, Location = new System.Drawing.Point(12, 52), Size = new System.Drawing.Size(376, 200) };
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.Yes, Location = new System.Drawing.Point(232, 264) };
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(313, 264) };
            ok.Click += delegate { resultText = box.Text; };
            Controls.Add(new Label { Text = prompt, Location = new System.Drawing.Point(12, 9), Size = new System.Drawing.Size(376, 40) });
            Controls.Add(box);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
