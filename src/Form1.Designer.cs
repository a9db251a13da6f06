namespace TBCopy
{
    partial class Form1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBox_jiage = new System.Windows.Forms.TextBox();
            this.button_tihuan = new System.Windows.Forms.Button();
            this.textBox_kucun = new System.Windows.Forms.TextBox();
            this.checkBox_jiage = new System.Windows.Forms.CheckBox();
            this.checkBox_kucun = new System.Windows.Forms.CheckBox();
            this.checkBox_tihuan = new System.Windows.Forms.CheckBox();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonStart = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBox_Urls = new System.Windows.Forms.ComboBox();
            this.button_import = new System.Windows.Forms.Button();
            this.button_add = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.url = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.删除选中ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.清空所有ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.control_WelBottom1 = new ZzSDK.UserAuth.Control_WelBottom();
            this.control_WelTop1 = new ZzSDK.UserAuth.Control_WelTop();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Controls.Add(this.buttonStop);
            this.groupBox2.Controls.Add(this.buttonStart);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(211, 231);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "操作区域";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(9, 158);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(194, 29);
            this.button1.TabIndex = 21;
            this.button1.Text = "打开结果文件夹";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(5, 114);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(203, 41);
            this.label1.TabIndex = 20;
            this.label1.Text = "结果都保存在当前软件目录下的【结果】文件夹里，CSV的格式支持导入【淘宝助理4】，不支持淘宝助理5";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textBox_jiage);
            this.panel1.Controls.Add(this.button_tihuan);
            this.panel1.Controls.Add(this.textBox_kucun);
            this.panel1.Controls.Add(this.checkBox_jiage);
            this.panel1.Controls.Add(this.checkBox_kucun);
            this.panel1.Controls.Add(this.checkBox_tihuan);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 17);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(205, 94);
            this.panel1.TabIndex = 19;
            // 
            // textBox_jiage
            // 
            this.textBox_jiage.Enabled = false;
            this.textBox_jiage.Location = new System.Drawing.Point(72, 8);
            this.textBox_jiage.Name = "textBox_jiage";
            this.textBox_jiage.Size = new System.Drawing.Size(119, 21);
            this.textBox_jiage.TabIndex = 11;
            // 
            // button_tihuan
            // 
            this.button_tihuan.Enabled = false;
            this.button_tihuan.Location = new System.Drawing.Point(71, 63);
            this.button_tihuan.Name = "button_tihuan";
            this.button_tihuan.Size = new System.Drawing.Size(122, 23);
            this.button_tihuan.TabIndex = 17;
            this.button_tihuan.Text = "标题内容设置替换";
            this.button_tihuan.UseVisualStyleBackColor = true;
            this.button_tihuan.Click += new System.EventHandler(this.button_tihuan_Click);
            // 
            // textBox_kucun
            // 
            this.textBox_kucun.Enabled = false;
            this.textBox_kucun.Location = new System.Drawing.Point(73, 36);
            this.textBox_kucun.Name = "textBox_kucun";
            this.textBox_kucun.Size = new System.Drawing.Size(119, 21);
            this.textBox_kucun.TabIndex = 13;
            // 
            // checkBox_jiage
            // 
            this.checkBox_jiage.AutoSize = true;
            this.checkBox_jiage.Location = new System.Drawing.Point(9, 11);
            this.checkBox_jiage.Name = "checkBox_jiage";
            this.checkBox_jiage.Size = new System.Drawing.Size(60, 16);
            this.checkBox_jiage.TabIndex = 10;
            this.checkBox_jiage.Text = "价格：";
            this.checkBox_jiage.UseVisualStyleBackColor = true;
            this.checkBox_jiage.CheckedChanged += new System.EventHandler(this.checkBox_jiage_CheckedChanged);
            this.checkBox_jiage.Click += new System.EventHandler(this.checkBox_jiage_Click);
            // 
            // checkBox_kucun
            // 
            this.checkBox_kucun.AutoSize = true;
            this.checkBox_kucun.Location = new System.Drawing.Point(9, 38);
            this.checkBox_kucun.Name = "checkBox_kucun";
            this.checkBox_kucun.Size = new System.Drawing.Size(60, 16);
            this.checkBox_kucun.TabIndex = 12;
            this.checkBox_kucun.Text = "库存：";
            this.checkBox_kucun.UseVisualStyleBackColor = true;
            this.checkBox_kucun.CheckedChanged += new System.EventHandler(this.checkBox_kucun_CheckedChanged);
            this.checkBox_kucun.Click += new System.EventHandler(this.checkBox_jiage_Click);
            // 
            // checkBox_tihuan
            // 
            this.checkBox_tihuan.AutoSize = true;
            this.checkBox_tihuan.Location = new System.Drawing.Point(8, 66);
            this.checkBox_tihuan.Name = "checkBox_tihuan";
            this.checkBox_tihuan.Size = new System.Drawing.Size(60, 16);
            this.checkBox_tihuan.TabIndex = 16;
            this.checkBox_tihuan.Text = "替换：";
            this.checkBox_tihuan.UseVisualStyleBackColor = true;
            this.checkBox_tihuan.CheckedChanged += new System.EventHandler(this.checkBox_tihuan_CheckedChanged);
            this.checkBox_tihuan.Click += new System.EventHandler(this.checkBox_jiage_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.Location = new System.Drawing.Point(135, 193);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(68, 33);
            this.buttonStop.TabIndex = 9;
            this.buttonStop.Text = "停止下载";
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonStart
            // 
            this.buttonStart.ForeColor = System.Drawing.Color.Red;
            this.buttonStart.Location = new System.Drawing.Point(5, 194);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(124, 33);
            this.buttonStart.TabIndex = 6;
            this.buttonStart.Text = "开始下载宝贝";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.EnabledChanged += new System.EventHandler(this.buttonStart_EnabledChanged);
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBox_Urls);
            this.groupBox1.Controls.Add(this.button_import);
            this.groupBox1.Controls.Add(this.button_add);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 120);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(664, 52);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "宝贝或者店铺地址";
            // 
            // comboBox_Urls
            // 
            this.comboBox_Urls.FormattingEnabled = true;
            this.comboBox_Urls.Location = new System.Drawing.Point(12, 20);
            this.comboBox_Urls.Name = "comboBox_Urls";
            this.comboBox_Urls.Size = new System.Drawing.Size(526, 20);
            this.comboBox_Urls.TabIndex = 4;
            this.comboBox_Urls.Text = "http://";
            // 
            // button_import
            // 
            this.button_import.Location = new System.Drawing.Point(605, 20);
            this.button_import.Name = "button_import";
            this.button_import.Size = new System.Drawing.Size(55, 23);
            this.button_import.TabIndex = 3;
            this.button_import.Text = "导入";
            this.button_import.UseVisualStyleBackColor = true;
            this.button_import.Click += new System.EventHandler(this.button_import_Click);
            // 
            // button_add
            // 
            this.button_add.Location = new System.Drawing.Point(544, 20);
            this.button_add.Name = "button_add";
            this.button_add.Size = new System.Drawing.Size(55, 23);
            this.button_add.TabIndex = 2;
            this.button_add.Text = "添加";
            this.button_add.UseVisualStyleBackColor = true;
            this.button_add.EnabledChanged += new System.EventHandler(this.button_add_EnabledChanged);
            this.button_add.Click += new System.EventHandler(this.button_add_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 172);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pictureBox1);
            this.splitContainer1.Panel1.Controls.Add(this.listView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer1.Size = new System.Drawing.Size(664, 231);
            this.splitContainer1.SplitterDistance = 449;
            this.splitContainer1.TabIndex = 8;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.BackgroundImage = global::TBCopy.Properties.Resources.load;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Location = new System.Drawing.Point(197, 55);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(68, 65);
            this.pictureBox1.TabIndex = 19;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.url});
            this.listView1.ContextMenuStrip = this.contextMenuStrip1;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(449, 231);
            this.listView1.TabIndex = 7;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // url
            // 
            this.url.Text = "待复制下载的宝贝地址(右键可以删除或者清空)";
            this.url.Width = 320;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.删除选中ToolStripMenuItem,
            this.清空所有ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 48);
            // 
            // 删除选中ToolStripMenuItem
            // 
            this.删除选中ToolStripMenuItem.Name = "删除选中ToolStripMenuItem";
            this.删除选中ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.删除选中ToolStripMenuItem.Text = "删除选中";
            this.删除选中ToolStripMenuItem.Click += new System.EventHandler(this.删除选中ToolStripMenuItem_Click);
            // 
            // 清空所有ToolStripMenuItem
            // 
            this.清空所有ToolStripMenuItem.Name = "清空所有ToolStripMenuItem";
            this.清空所有ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.清空所有ToolStripMenuItem.Text = "清空所有";
            this.清空所有ToolStripMenuItem.Click += new System.EventHandler(this.清空所有ToolStripMenuItem_Click);
            // 
            // control_WelBottom1
            // 
            this.control_WelBottom1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.control_WelBottom1.Location = new System.Drawing.Point(0, 403);
            this.control_WelBottom1.Name = "control_WelBottom1";
            this.control_WelBottom1.Size = new System.Drawing.Size(664, 29);
            this.control_WelBottom1.TabIndex = 1;
            // 
            // control_WelTop1
            // 
            this.control_WelTop1.Dock = System.Windows.Forms.DockStyle.Top;
            this.control_WelTop1.Location = new System.Drawing.Point(0, 0);
            this.control_WelTop1.Name = "control_WelTop1";
            this.control_WelTop1.Size = new System.Drawing.Size(664, 120);
            this.control_WelTop1.TabIndex = 0;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 432);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.control_WelBottom1);
            this.Controls.Add(this.control_WelTop1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "请先登录……";
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.groupBox2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private ZzSDK.UserAuth.Control_WelTop control_WelTop1;
        private ZzSDK.UserAuth.Control_WelBottom control_WelBottom1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button_add;
        private System.Windows.Forms.CheckBox checkBox_jiage;
        private System.Windows.Forms.TextBox textBox_jiage;
        private System.Windows.Forms.CheckBox checkBox_kucun;
        private System.Windows.Forms.TextBox textBox_kucun;
        private System.Windows.Forms.CheckBox checkBox_tihuan;
        private System.Windows.Forms.Button button_tihuan;
        private System.Windows.Forms.Button button_import;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader url;
        private System.Windows.Forms.ComboBox comboBox_Urls;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 删除选中ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 清空所有ToolStripMenuItem;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
