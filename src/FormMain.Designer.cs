using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sunny.UI;

namespace TalsaRia
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.项目管理ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.日志管理ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存提取数据ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打开数据文件夹ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uiLabel1 = new Sunny.UI.UILabel();
            this.label7 = new System.Windows.Forms.Label();
            this.toolStrip2_Buttom = new System.Windows.Forms.ToolStrip();
            this.toolStripLabe_messege = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel_time = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel_messege = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel_messge = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel_projectname = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.imageList_tabControl1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList_messge = new System.Windows.Forms.ImageList(this.components);
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.timerShow = new System.Windows.Forms.Timer(this.components);
            this.timerConnect = new System.Windows.Forms.Timer(this.components);
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.moduleNameTab1 = new TalsaRia.ModuleNameTab();
            this.menuStrip1.SuspendLayout();
            this.toolStrip2_Buttom.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.Transparent;
            this.menuStrip1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.项目管理ToolStripMenuItem,
            this.日志管理ToolStripMenuItem,
            this.保存提取数据ToolStripMenuItem,
            this.打开数据文件夹ToolStripMenuItem});
            this.menuStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1004, 28);
            this.menuStrip1.TabIndex = 429;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 项目管理ToolStripMenuItem
            // 
            this.项目管理ToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.项目管理ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("项目管理ToolStripMenuItem.Image")));
            this.项目管理ToolStripMenuItem.Name = "项目管理ToolStripMenuItem";
            this.项目管理ToolStripMenuItem.Size = new System.Drawing.Size(93, 24);
            this.项目管理ToolStripMenuItem.Text = "打开项目";
            this.项目管理ToolStripMenuItem.Click += new System.EventHandler(this.项目管理ToolStripMenuItem_Click);
            // 
            // 日志管理ToolStripMenuItem
            // 
            this.日志管理ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("日志管理ToolStripMenuItem.Image")));
            this.日志管理ToolStripMenuItem.Name = "日志管理ToolStripMenuItem";
            this.日志管理ToolStripMenuItem.Size = new System.Drawing.Size(121, 24);
            this.日志管理ToolStripMenuItem.Text = "选择原始数据";
            this.日志管理ToolStripMenuItem.Click += new System.EventHandler(this.日志管理ToolStripMenuItem_Click);
            // 
            // 保存提取数据ToolStripMenuItem
            // 
            this.保存提取数据ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("保存提取数据ToolStripMenuItem.Image")));
            this.保存提取数据ToolStripMenuItem.Name = "保存提取数据ToolStripMenuItem";
            this.保存提取数据ToolStripMenuItem.Size = new System.Drawing.Size(149, 24);
            this.保存提取数据ToolStripMenuItem.Text = "解析、保存并绘图";
            this.保存提取数据ToolStripMenuItem.Click += new System.EventHandler(this.保存提取数据ToolStripMenuItem_Click);
            // 
            // 打开数据文件夹ToolStripMenuItem
            // 
            this.打开数据文件夹ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("打开数据文件夹ToolStripMenuItem.Image")));
            this.打开数据文件夹ToolStripMenuItem.Name = "打开数据文件夹ToolStripMenuItem";
            this.打开数据文件夹ToolStripMenuItem.Size = new System.Drawing.Size(135, 24);
            this.打开数据文件夹ToolStripMenuItem.Text = "打开数据文件夹";
            this.打开数据文件夹ToolStripMenuItem.Click += new System.EventHandler(this.打开数据文件夹ToolStripMenuItem_Click);
            // 
            // uiLabel1
            // 
            this.uiLabel1.AutoSize = true;
            this.uiLabel1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.uiLabel1.ForeColor = System.Drawing.Color.White;
            this.uiLabel1.Location = new System.Drawing.Point(801, -45);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Size = new System.Drawing.Size(93, 20);
            this.uiLabel1.Style = Sunny.UI.UIStyle.Custom;
            this.uiLabel1.TabIndex = 426;
            this.uiLabel1.Text = "示例科技";
            this.uiLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(891, -52);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 35);
            this.label7.TabIndex = 425;
            this.label7.Text = "LANVODEX";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStrip2_Buttom
            // 
            this.toolStrip2_Buttom.BackColor = System.Drawing.Color.White;
            this.toolStrip2_Buttom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip2_Buttom.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolStrip2_Buttom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabe_messege,
            this.toolStripLabel_time,
            this.toolStripLabel_messege,
            this.toolStripLabel_messge,
            this.toolStripSeparator2,
            this.toolStripLabel_projectname,
            this.toolStripLabel2,
            this.toolStripSeparator4,
            this.toolStripLabel3});
            this.toolStrip2_Buttom.Location = new System.Drawing.Point(0, 666);
            this.toolStrip2_Buttom.Name = "toolStrip2_Buttom";
            this.toolStrip2_Buttom.Size = new System.Drawing.Size(1004, 25);
            this.toolStrip2_Buttom.TabIndex = 431;
            this.toolStrip2_Buttom.Text = "操作：";
            // 
            // toolStripLabe_messege
            // 
            this.toolStripLabe_messege.Image = ((System.Drawing.Image)(resources.GetObject("toolStripLabe_messege.Image")));
            this.toolStripLabe_messege.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripLabe_messege.Name = "toolStripLabe_messege";
            this.toolStripLabe_messege.Size = new System.Drawing.Size(16, 22);
            this.toolStripLabe_messege.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripLabel_time
            // 
            this.toolStripLabel_time.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel_time.Name = "toolStripLabel_time";
            this.toolStripLabel_time.Size = new System.Drawing.Size(126, 22);
            this.toolStripLabel_time.Text = "2022-01-20 15.03.25";
            // 
            // toolStripLabel_messege
            // 
            this.toolStripLabel_messege.Name = "toolStripLabel_messege";
            this.toolStripLabel_messege.Size = new System.Drawing.Size(44, 22);
            this.toolStripLabel_messege.Text = "提示：";
            this.toolStripLabel_messege.Visible = false;
            // 
            // toolStripLabel_messge
            // 
            this.toolStripLabel_messge.AutoSize = false;
            this.toolStripLabel_messge.Name = "toolStripLabel_messge";
            this.toolStripLabel_messge.Size = new System.Drawing.Size(600, 22);
            this.toolStripLabel_messge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel_projectname
            // 
            this.toolStripLabel_projectname.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel_projectname.Name = "toolStripLabel_projectname";
            this.toolStripLabel_projectname.Size = new System.Drawing.Size(0, 22);
            this.toolStripLabel_projectname.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(68, 22);
            this.toolStripLabel2.Text = "当前项目：";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(0, 22);
            // 
            // imageList_tabControl1
            // 
            this.imageList_tabControl1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_tabControl1.ImageStream")));
            this.imageList_tabControl1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_tabControl1.Images.SetKeyName(0, "表格24.png");
            this.imageList_tabControl1.Images.SetKeyName(1, "折线图24.png");
            this.imageList_tabControl1.Images.SetKeyName(2, "脚本24.png");
            this.imageList_tabControl1.Images.SetKeyName(3, "项目配置24.png");
            // 
            // imageList_messge
            // 
            this.imageList_messge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_messge.ImageStream")));
            this.imageList_messge.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_messge.Images.SetKeyName(0, "通知20 (1).png");
            this.imageList_messge.Images.SetKeyName(1, "错误20.png");
            this.imageList_messge.Images.SetKeyName(2, "风险20.png");
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(0, 28);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 638);
            this.splitter1.TabIndex = 433;
            this.splitter1.TabStop = false;
            // 
            // timerShow
            // 
            this.timerShow.Interval = 1000;
            this.timerShow.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timerConnect
            // 
            this.timerConnect.Interval = 1000;
            // 
            // tabPage2
            // 
            this.tabPage2.ImageIndex = 1;
            this.tabPage2.Location = new System.Drawing.Point(4, 4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(994, 540);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "数据曲线";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage1
            // 
            this.tabPage1.ImageIndex = 0;
            this.tabPage1.Location = new System.Drawing.Point(4, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(994, 540);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "参数显示";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.tabControl1.ImageList = this.imageList_tabControl1;
            this.tabControl1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tabControl1.Location = new System.Drawing.Point(2, 94);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1002, 572);
            this.tabControl1.TabIndex = 432;
            // 
            // textBox5
            // 
            this.textBox5.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.textBox5.Location = new System.Drawing.Point(185, 35);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(70, 23);
            this.textBox5.TabIndex = 441;
            this.textBox5.Text = "23:59:59";
            this.textBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label1.Location = new System.Drawing.Point(16, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 17);
            this.label1.TabIndex = 440;
            this.label1.Text = "时间范围：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox4
            // 
            this.textBox4.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.textBox4.Location = new System.Drawing.Point(90, 35);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(70, 23);
            this.textBox4.TabIndex = 439;
            this.textBox4.Text = "00:00:00";
            this.textBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label6.ForeColor = System.Drawing.Color.DimGray;
            this.label6.Location = new System.Drawing.Point(261, 38);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(586, 17);
            this.label6.TabIndex = 443;
            this.label6.Text = "请按此格式填写，若原始数据中格式为“年/月/日 时:分:秒”，则需先删除原始数据中的“XXXX/XX/XX ”。";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label2.Location = new System.Drawing.Point(164, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 17);
            this.label2.TabIndex = 444;
            this.label2.Text = "~";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // moduleNameTab1
            // 
            this.moduleNameTab1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.moduleNameTab1.Location = new System.Drawing.Point(4, 64);
            this.moduleNameTab1.Name = "moduleNameTab1";
            this.moduleNameTab1.SelectIndex = 0;
            this.moduleNameTab1.Size = new System.Drawing.Size(1000, 31);
            this.moduleNameTab1.TabIndex = 438;
            this.moduleNameTab1.SelectedIndexChanged += new System.EventHandler(this.moduleNameTab1_SelectedIndexChanged);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1004, 691);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox5);
            this.Controls.Add(this.textBox4);
            this.Controls.Add(this.moduleNameTab1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.toolStrip2_Buttom);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.uiLabel1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label6);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "E-Laser 原始数据处理插件 V3.0";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip2_Buttom.ResumeLayout(false);
            this.toolStrip2_Buttom.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #region 文件行为,菜单、标题\工具栏开关控制控件声明
        private MenuStrip menuStrip1;
        private ToolStripMenuItem 项目管理ToolStripMenuItem;
        private UILabel uiLabel1;
        private Label label7;
        private ToolStrip toolStrip2_Buttom;
        private Splitter splitter1;
        private ImageList imageList_messge;
        private ToolStripMenuItem 日志管理ToolStripMenuItem;
        private ToolStripLabel toolStripLabe_messege;

        private ToolStripLabel toolStripLabel_time;
        private ToolStripLabel toolStripLabel_messege;
        private ToolStripLabel toolStripLabel_messge;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel toolStripLabel_projectname;
        private ImageList imageList_tabControl1;
        private ModuleNameTab moduleNameTab1;
        private ToolStripLabel toolStripLabel2;
        #endregion
        #region 模块列表,菜单\list菜单、树菜单、修改通信口\扩列配置 页面跳转控件定义
        private Timer timerShow;
        private Timer timerConnect;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripLabel toolStripLabel3;
        private ToolStripMenuItem 保存提取数据ToolStripMenuItem;
        private TabPage tabPage2;
        private TabPage tabPage1;
        private TabControl tabControl1;
        #endregion
        private TextBox textBox5;
        private Label label1;
        private TextBox textBox4;
        private Label label6;
        private Label label2;
        private ToolStripMenuItem 打开数据文件夹ToolStripMenuItem;
    }
}
