namespace TalsaRia
{
    partial class FormShow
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormShow));
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.splitContainer5 = new System.Windows.Forms.SplitContainer();
            this.uiPanel中 = new Sunny.UI.UIPanel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.uiPanel小 = new Sunny.UI.UIPanel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.uiPanel大 = new Sunny.UI.UIPanel();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timerClearErr = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.Comremark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.curve = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.savedata = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.help = new System.Windows.Forms.DataGridViewButtonColumn();
            this.visible = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.visibleNormal = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.folderName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pageName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).BeginInit();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.Panel2.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            this.uiPanel中.SuspendLayout();
            this.uiPanel小.SuspendLayout();
            this.uiPanel大.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.splitContainer5);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.uiPanel大);
            this.splitContainer4.Size = new System.Drawing.Size(988, 516);
            this.splitContainer4.SplitterDistance = 230;
            this.splitContainer4.TabIndex = 1;
            // 
            // splitContainer5
            // 
            this.splitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer5.Location = new System.Drawing.Point(0, 0);
            this.splitContainer5.Name = "splitContainer5";
            this.splitContainer5.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer5.Panel1
            // 
            this.splitContainer5.Panel1.Controls.Add(this.uiPanel中);
            // 
            // splitContainer5.Panel2
            // 
            this.splitContainer5.Panel2.Controls.Add(this.uiPanel小);
            this.splitContainer5.Size = new System.Drawing.Size(230, 516);
            this.splitContainer5.SplitterDistance = 346;
            this.splitContainer5.TabIndex = 0;
            // 
            // uiPanel中
            // 
            this.uiPanel中.Controls.Add(this.treeView1);
            this.uiPanel中.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiPanel中.FillColor = System.Drawing.Color.White;
            this.uiPanel中.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiPanel中.Location = new System.Drawing.Point(0, 0);
            this.uiPanel中.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiPanel中.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiPanel中.Name = "uiPanel中";
            this.uiPanel中.Padding = new System.Windows.Forms.Padding(1);
            this.uiPanel中.Size = new System.Drawing.Size(230, 346);
            this.uiPanel中.Style = Sunny.UI.UIStyle.Custom;
            this.uiPanel中.TabIndex = 425;
            this.uiPanel中.Text = null;
            this.uiPanel中.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // treeView1
            // 
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.treeView1.HideSelection = false;
            this.treeView1.HotTracking = true;
            this.treeView1.Location = new System.Drawing.Point(1, 1);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(228, 344);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // uiPanel小
            // 
            this.uiPanel小.AutoScroll = true;
            this.uiPanel小.Controls.Add(this.toolStrip1);
            this.uiPanel小.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiPanel小.Enabled = false;
            this.uiPanel小.FillColor = System.Drawing.Color.White;
            this.uiPanel小.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.uiPanel小.Location = new System.Drawing.Point(0, 0);
            this.uiPanel小.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiPanel小.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiPanel小.Name = "uiPanel小";
            this.uiPanel小.Padding = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.uiPanel小.Size = new System.Drawing.Size(230, 166);
            this.uiPanel小.Style = Sunny.UI.UIStyle.Custom;
            this.uiPanel小.TabIndex = 0;
            this.uiPanel小.Text = null;
            this.uiPanel小.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(229, 102);
            this.toolStrip1.TabIndex = 0;
            // 
            // uiPanel大
            // 
            this.uiPanel大.Controls.Add(this.dataGridView1);
            this.uiPanel大.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiPanel大.FillColor = System.Drawing.Color.White;
            this.uiPanel大.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiPanel大.Location = new System.Drawing.Point(0, 0);
            this.uiPanel大.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiPanel大.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiPanel大.Name = "uiPanel大";
            this.uiPanel大.Padding = new System.Windows.Forms.Padding(1);
            this.uiPanel大.Size = new System.Drawing.Size(754, 516);
            this.uiPanel大.Style = Sunny.UI.UIStyle.Custom;
            this.uiPanel大.TabIndex = 425;
            this.uiPanel大.Text = null;
            this.uiPanel大.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowDrop = true;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.ColumnHeadersHeight = 30;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Comremark,
            this.name,
            this.data,
            this.unit,
            this.curve,
            this.savedata,
            this.help,
            this.visible,
            this.visibleNormal,
            this.index,
            this.folderName,
            this.pageName});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(160)))), ((int)(((byte)(255)))));
            this.dataGridView1.Location = new System.Drawing.Point(1, 1);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView1.RowTemplate.Height = 28;
            this.dataGridView1.Size = new System.Drawing.Size(752, 514);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellContextMenuStripNeeded += new System.Windows.Forms.DataGridViewCellContextMenuStripNeededEventHandler(this.dataGridView1_CellContextMenuStripNeeded);
            this.dataGridView1.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView1_DataBindingComplete);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "圆28深绿.png");
            // 
            // timerClearErr
            // 
            this.timerClearErr.Interval = 2000;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 26);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItem1.Text = "用户可见";
            // 
            // Comremark
            // 
            this.Comremark.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Comremark.DataPropertyName = "Comremark";
            this.Comremark.HeaderText = "参数名";
            this.Comremark.Name = "Comremark";
            this.Comremark.ReadOnly = true;
            // 
            // name
            // 
            this.name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.name.DataPropertyName = "name";
            this.name.FillWeight = 150F;
            this.name.HeaderText = "参数名";
            this.name.Name = "name";
            this.name.ReadOnly = true;
            this.name.Visible = false;
            // 
            // data
            // 
            this.data.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.data.DataPropertyName = "value";
            this.data.HeaderText = "参数值";
            this.data.Name = "data";
            this.data.ReadOnly = true;
            this.data.Visible = false;
            // 
            // unit
            // 
            this.unit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.unit.DataPropertyName = "unit";
            this.unit.FillWeight = 50F;
            this.unit.HeaderText = "单位";
            this.unit.Name = "unit";
            this.unit.ReadOnly = true;
            // 
            // curve
            // 
            this.curve.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.curve.DataPropertyName = "curve";
            this.curve.FillWeight = 80F;
            this.curve.HeaderText = "绘制曲线";
            this.curve.Name = "curve";
            this.curve.ReadOnly = true;
            // 
            // savedata
            // 
            this.savedata.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.savedata.DataPropertyName = "savedata";
            this.savedata.FillWeight = 80F;
            this.savedata.HeaderText = "获取数据";
            this.savedata.Name = "savedata";
            this.savedata.ReadOnly = true;
            // 
            // help
            // 
            this.help.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.help.FillWeight = 50F;
            this.help.HeaderText = "说明";
            this.help.Name = "help";
            this.help.ReadOnly = true;
            this.help.Text = "说明";
            this.help.UseColumnTextForButtonValue = true;
            // 
            // visible
            // 
            this.visible.HeaderText = "用户可见";
            this.visible.Name = "visible";
            this.visible.ReadOnly = true;
            this.visible.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.visible.Visible = false;
            // 
            // visibleNormal
            // 
            this.visibleNormal.HeaderText = "正常可见";
            this.visibleNormal.Name = "visibleNormal";
            this.visibleNormal.ReadOnly = true;
            this.visibleNormal.Visible = false;
            // 
            // index
            // 
            this.index.DataPropertyName = "index";
            this.index.HeaderText = "序号";
            this.index.Name = "index";
            this.index.ReadOnly = true;
            this.index.Visible = false;
            // 
            // folderName
            // 
            this.folderName.DataPropertyName = "folderName";
            this.folderName.HeaderText = "一级分类名称";
            this.folderName.Name = "folderName";
            this.folderName.ReadOnly = true;
            this.folderName.Visible = false;
            // 
            // pageName
            // 
            this.pageName.DataPropertyName = "pageName";
            this.pageName.HeaderText = "二级分类名称";
            this.pageName.Name = "pageName";
            this.pageName.ReadOnly = true;
            this.pageName.Visible = false;
            // 
            // FormShow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(988, 516);
            this.Controls.Add(this.splitContainer4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormShow";
            this.Text = "FormShow";
            this.Load += new System.EventHandler(this.FormShow_Load);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).EndInit();
            this.splitContainer5.ResumeLayout(false);
            this.uiPanel中.ResumeLayout(false);
            this.uiPanel小.ResumeLayout(false);
            this.uiPanel小.PerformLayout();
            this.uiPanel大.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.SplitContainer splitContainer5;
        private Sunny.UI.UIPanel uiPanel中;
        private System.Windows.Forms.TreeView treeView1;
        private Sunny.UI.UIPanel uiPanel小;
        private Sunny.UI.UIPanel uiPanel大;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer timerClearErr;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Comremark;
        private System.Windows.Forms.DataGridViewTextBoxColumn name;
        private System.Windows.Forms.DataGridViewTextBoxColumn data;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit;
        private System.Windows.Forms.DataGridViewCheckBoxColumn curve;
        private System.Windows.Forms.DataGridViewCheckBoxColumn savedata;
        private System.Windows.Forms.DataGridViewButtonColumn help;
        private System.Windows.Forms.DataGridViewCheckBoxColumn visible;
        private System.Windows.Forms.DataGridViewCheckBoxColumn visibleNormal;
        private System.Windows.Forms.DataGridViewTextBoxColumn index;
        private System.Windows.Forms.DataGridViewTextBoxColumn folderName;
        private System.Windows.Forms.DataGridViewTextBoxColumn pageName;
    }
}
