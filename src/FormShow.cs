/*
 * Shows one module's commands as a tree of folders and pages beside a grid. The constructor splits
 * the module's commands into button commands, which become tool strip items, and all others, which
 * go into the list bound to the grid. Load builds the tree from each command's folderName and
 * pageName and fills the unbound visibility cells. Tree selection then filters rows by those
 * names, and clicks on the curve and savedata check boxes flip the flag on the matching module
 * command and rebind. Row i of the grid is always read as commands[i], so the list and the rows
 * must keep the same order and length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static TalsaRia.ClassProject;
using Sunny.UI;

namespace TalsaRia
{
    public partial class FormShow : Form
    {
        #region 字段

        /// <summary>
        /// Main form; its fmcurve chart and CurveComChange delegate receive curve changes.
        /// </summary>
        private FormMain fm1;
        private ClassXML xml = new ClassXML();

        private string modulePath = Environment.CurrentDirectory + "//System//Module";   // 模块文件夹地址

        /// <summary>
        /// Bound to the grid, so every handler treats a grid row index as an index into this list.
        /// </summary>
        private List<Command> commands = new List<Command>();      //记录界面命令
        /// <summary>
        /// The command at position i owns tool strip items 2i (label) and 2i+1 (separator);
        /// DataVisible depends on that layout.
        /// </summary>
        private List<Command> btnCommands = new List<Command>();   //保存界面按键命令
        private Module module = new Module();
        /// <summary>
        /// Scratch list that FindNodeAllDown clears and refills on every call.
        /// </summary>
        private List<TreeNode> Listnode = new List<TreeNode>();
        /// <summary>
        /// Cell last touched by a click or context-menu handler; each handler overwrites both
        /// fields.
        /// </summary>
        private int rowIndex = 0;
        private int columnIndex = 0;
        private bool[] errorState = new bool[200];//错误状态
        /// <summary>
        /// Text of the last selected tree node. It stays "" until the first selection, and
        /// dgvBindDataSource treats "" as matching every row.
        /// </summary>
        private string node = "";
        #endregion

        public Module Module { get => module;  }

        #region 构造
        /// <summary>
        /// 面板界面
        /// </summary>
        /// <param name="module">面板对应模块</param>
        /// <param name="fm1">主界面</param>
        public FormShow(Module module, FormMain fm1)
        {
            // Creates the controls first, because Load and the handlers reach them through the
            // fields it assigns.
            InitializeComponent();

            this.module = module;
            this.fm1 = fm1;  

            // 更新每个模块的命令数组——对应的模块加载的操作命令
            List<Command> moduleCommands = this.module.commands;
            // Keeps the module's order, e.g. [A SetBtn, B, C SetBtn, D] gives btnCommands [A, C]
            // and commands [B, D].
            for (int i = 0; i < moduleCommands.Count; i++)
            {
                if (moduleCommands[i].paramType == "SetBtn")//按键命令存储
                {
                    btnCommands.Add(moduleCommands[i]);
                }
                else//其他命令存储                
                {
                    commands.Add(moduleCommands[i]);
                }
            }
        }
        #endregion

        #region 界面加载
        private void FormShow_Load(object sender, EventArgs e)
        {
            try
            {
                #region datagridview的初始化设置
                // Only the designer columns appear, filled through their DataPropertyName;
                // visible, visibleNormal and help have none, so they are unbound and filled in
                // code.
                dataGridView1.AutoGenerateColumns = false;//列自动生成设为false

                //数据绑定到datagridview
                dataGridView1.DataSource = commands;

                dataGridView1.Columns["Comremark"].Visible = true;
                dataGridView1.Columns["name"].Visible = false;
                #endregion

                #region toolstrip设置，不可见模块按键区隐藏
                // Clearing first keeps the label/separator pairs at 2i and 2i+1 when Load runs
                // again. A pair is hidden when the command's paramLevel is 0 or below.
                toolStrip1.Items.Clear();
                // 按键参数的添加
                foreach (Command command in btnCommands)
                {
                    toolStrip1.Items.Add(command.Comremark);
                    toolStrip1.Items[toolStrip1.Items.Count - 1].Visible = command.paramLevel > 0;
                    toolStrip1.Items.Add(new ToolStripSeparator());
                    toolStrip1.Items[toolStrip1.Items.Count - 1].Visible = command.paramLevel > 0;
                }

                #endregion

                #region 树控件
                // Binding is suspended because WinForms refuses to hide the row at the currency
                // position while binding is active. The loop below hides no rows anyway.
                CurrencyManager cm1 = (CurrencyManager)this.BindingContext[dataGridView1.DataSource];
                cm1.SuspendBinding();

                // Mono raises Load again each time the form is put back on the page, so the tree is
                // built anew rather than given a second root.
                treeView1.Nodes.Clear();
                // The root is the module's Remark; folders go below it and pages below each
                // folder.
                treeView1.Nodes.Add(module.Remark);
                // 查找节点，如果没有，创建节点。
                for (int i = 0; i < commands.Count; i++)
                {
                    // Searches only the root's direct children, so the index is a position in that
                    // collection. Node text is compared with the culture-aware CompareTo.
                    int folderNameIndex = FindNodeAllDown(commands[i].folderName, 0, treeView1.Nodes[0].Nodes);//查找文件夹名称
                    //创建文件夹节点
                    if (folderNameIndex == -1)
                    {
                        // New nodes go at the end, so searching again returns the position of the
                        // node just added.
                        treeView1.Nodes[0].Nodes.Add(commands[i].folderName);
                        folderNameIndex = FindNodeAllDown(commands[i].folderName, 0, treeView1.Nodes[0].Nodes);
                    }

                    //查找界面名称
                    int pageNameIndex = FindNodeAllDown(commands[i].pageName, 0, treeView1.Nodes[0].Nodes[folderNameIndex].Nodes);
                    // Pages are searched per folder, so a page name used under two folders gets
                    // one node under each.
                    if (pageNameIndex == -1)//创建界面名称的节点
                    {
                        treeView1.Nodes[0].Nodes[folderNameIndex].Nodes.Add(commands[i].pageName);
                        pageNameIndex = FindNodeAllDown(commands[i].pageName, 0, treeView1.Nodes[0].Nodes[folderNameIndex].Nodes);
                    }
                    dataGridView1.Columns["visible"].Visible = true;
                    dataGridView1.Rows[i].Visible = true;//提供默认值

                    //用户级别命令才开启
                    dataGridView1.Rows[i].Cells["visible"].Value = commands[i].paramLevel == 2 || commands[i].paramLevel == -1;


                    //默认都是可见的，因为选择第一个默认节点                    
                    dataGridView1.Rows[i].Cells["visibleNormal"].Value = commands[i].paramLevel > 0;
                }

                cm1.ResumeBinding();

                treeView1.ExpandAll();
                #endregion
            }
            catch (Exception ex)
            {
                // The error is only reported, so the tree and the visibility cells may be left
                // partly filled.
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 界面关闭——聚焦
        protected override void WndProc(ref Message m)
        {
            // 0x0021 is WM_MOUSEACTIVATE: a click that activates the window also gives it focus if
            // it can take it and lacks it. The message is still passed on unchanged.
            if (m.Msg == 0x0021 && this.CanFocus && !this.Focused) this.Focus();
            base.WndProc(ref m);
        }
        #endregion

        #region 节点查找
        /// <summary>
        /// 查找指定节点，没有返回-1
        /// </summary>
        private int FindNodeAllDown(string inputText, int startCount, TreeNodeCollection nodeCollection)
        {
            // The startCount argument skips earlier matches; every caller passes 0, so the first
            // node with that text wins.
            Listnode.Clear();
            GetAllNodes(nodeCollection, Listnode);
            for (int i = startCount; i < Listnode.Count; i++)
            {
                if (Listnode[i].Text.CompareTo(inputText) == 0)
                {
                    return i;
                }
            }
            return -1;

        }

        /// <summary>
        /// 获取指定节点下的所有子节点
        /// </summary>
        public void GetAllNodes(TreeNodeCollection nodeCollection, List<TreeNode> nodeList)
        {
            // Adds only the direct children and does not descend, which is why FindNodeAllDown's
            // indices match positions in the collection.
            foreach (TreeNode node in nodeCollection)
            {
                nodeList.Add(node);
            }
        }
        #endregion

        #region 树控件的选择变化事件
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Saved so dgvBindDataSource can apply the same folder or page filter after a rebind.
            node = e.Node.Text;//哪个根节点

            // The root shows every row whose visibleNormal cell is true, whatever its folder or
            // page.
            if (e.Node.Parent == null)//是树的节点
            {
                CurrencyManager cm1 = (CurrencyManager)this.BindingContext[dataGridView1.DataSource];
                cm1.SuspendBinding();

                //dgv操作参数选择
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    // The cast assumes the cell holds a bool, which Load and DataBindingComplete
                    // write into every row.
                    if ((bool)row.Cells["visibleNormal"].Value)//用户可见
                    {
                        row.Visible = true;

                    }
                    else//隐藏的不可见，开启且可见
                    {
                        HideRow(row, cm1);
                    }
                }
                cm1.ResumeBinding();
            }
            //父节点
            else if (e.Node.Nodes.Count > 0 && e.Node.Parent != null)
            {
                CurrencyManager cm1 = (CurrencyManager)this.BindingContext[dataGridView1.DataSource];
                cm1.SuspendBinding();
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    // The loop stops at the first row without a folder name, and rows after it
                    // keep their earlier visibility.
                    if (row.Cells["folderName"].Value == null)
                    {
                        break;
                    }
                    string folderName = row.Cells["folderName"].Value.ToString();

                    if (folderName == node)
                    {
                        //开启的，并且是可以修改的
                        if ((bool)row.Cells["visibleNormal"].Value)
                        {
                            row.Visible = true;
                        }
                        else//隐藏的不可见，开启且可见
                        {
                            HideRow(row, cm1);
                        }
                    }
                    else
                    {
                        HideRow(row, cm1);
                    }
                }

                cm1.ResumeBinding();
            }
            //子节点
            else if (e.Node.Nodes.Count == 0)
            {
                CurrencyManager cm1 = (CurrencyManager)this.BindingContext[dataGridView1.DataSource];
                cm1.SuspendBinding();

                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    if (row.Cells["pageName"].Value == null)
                        break;

                    // The same value on every pass; the folder of the selected page.
                    string FatherNode = e.Node.Parent.Text;
                    string folderName = row.Cells["folderName"].Value.ToString();

                    string pageName = row.Cells["pageName"].Value.ToString();

                    if (folderName == FatherNode && pageName == node)
                    {
                        //开启的，并且是可以修改的
                        if ((bool)row.Cells["visibleNormal"].Value)
                        {
                            row.Visible = true;
                        }
                        else//隐藏的不可见，开启且可见
                        {
                            HideRow(row, cm1);
                        }
                    }
                    else
                    {
                        HideRow(row, cm1);
                    }
                }
                cm1.ResumeBinding();
            }

        }

        /// <summary>
        /// Mono refuses to hide the row at the currency manager's position even while binding is
        /// suspended, so the position moves on to the next row before that row is hidden.
        /// </summary>
        private void HideRow(DataGridViewRow row, CurrencyManager cm)
        {
            // Example: with Count 5 and Position 4, hiding row 4 moves Position to (4+1)%5 = 0.
            // With a single row the position is left where it is.
            if (cm.Position == row.Index && cm.Count > 1)
            {
                cm.Position = (row.Index + 1) % cm.Count;
            }
            row.Visible = false;
        }
        #endregion

        #region dgv单元格内容点击事件
        //单元格内容发生变化后，做出相应改变，比如单选按钮变化={操作指令具体内容}
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                rowIndex = e.RowIndex;//行索引
                columnIndex = e.ColumnIndex;//列索引
                // Header clicks report -1 and are ignored.
                if (rowIndex < 0 || columnIndex < 0)
                {
                    return;
                }

                // A click in the data column leaves just that row selected; for GetNum commands
                // the handler returns at once.
                if (dataGridView1.Columns[e.ColumnIndex].Name == "data")
                {
                    // 先关闭所有行的选中状态
                    dataGridView1.ClearSelection();
                    // 再选中目标行
                    dataGridView1.Rows[rowIndex].Selected = true;
                    //当前点击的是参数类型是数据获取，退出
                    if (commands[rowIndex].paramType == "GetNum")
                        return;
                }

                // The help button column opens a modal dialog for the command of the clicked row.
                if(dataGridView1.Columns[e.ColumnIndex].Name == "help")
                {
                    //参数内容帮助说明
                    FormParaHelp setUIParaForm = new FormParaHelp(commands[rowIndex]);
                    setUIParaForm.ShowDialog();
                }
            }
            catch (Exception)
            {
                
            }

        }
        #endregion

        #region dgv单元格内容更新
        /// <summary>
        /// The grid is ReadOnly, so the check boxes never toggle on their own. This handler reads
        /// the shown state, stores the opposite on the command, and rebinds so the cell shows it.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            rowIndex = e.RowIndex; //行索引
            columnIndex = e.ColumnIndex;//列索引

            // Clicks in the row header column, and content clicks in header rows, are ignored.
            if (columnIndex < 0)
            {
                ;
            }
            else
            {
                if (rowIndex < 0)
                {
                    return;
                }
                DataGridViewCell dataGridViewCell = dataGridView1.Rows[rowIndex].Cells[columnIndex];//

                // The row's command is looked up in module.commands by name, and the first match
                // wins. If nothing matches, a new default Command is used.
                Command command = new Command();
                //每行对应的命令
                for (int i = 0; i < module.commands.Count; i++)
                {
                    if (module.commands[i].name == commands[rowIndex].name)
                    {
                        command = module.commands[i];
                        break;
                    }
                }

                //绘制曲线单元格
                if (dataGridView1.Columns[e.ColumnIndex].Name == "curve")
                {
                    //0 监控不允许绘制曲线
                    if (commands[rowIndex].paramLevel == 0)
                        return;

                    //单选是否已经选中
                    bool flag = (bool)dataGridViewCell.FormattedValue;//false是没有选中
                    if (flag)
                    {
                        command.curve = false;
                    }
                    else
                    {
                        // Turning on a curve is refused once the chart already holds 20 series.
                        // Turning one off is always allowed.
                        if (fm1.fmcurve.chart1.Series.Count() >= 20)
                        {
                            MessageBox.Show("曲线数量已达上限，请取消不必要的曲线后重新添加！", "提示");
                            return;
                        }
                        command.curve = true;
                    }
                    // The updated command is stored in both lists, matched by name in
                    // module.commands, so the next rebuild from module keeps the change.
                    commands[rowIndex] = command;

                    //同时修改module的
                    for (int i = 0; i < module.commands.Count; i++)
                    {
                        if (module.commands[i].name == command.name)
                        {
                            module.commands[i] = command;
                            break;
                        }
                    }

                    // Series key is Remark@addr followed by Comremark, e.g. "M1", 3 and "Temp"
                    // give "M1@3Temp"; DataVisible builds the same key. Both calls below use
                    // BeginInvoke, so they are queued and this handler does not wait for them.
                    string btnName = string.Format("{0}@{1}{2}", module.Remark, module.addr, commands[rowIndex].Comremark);
                    fm1.fmcurve.BeginInvoke(fm1.fmcurve.chartSeriesUI, new object[] { btnName, command.curve });
                    fm1.BeginInvoke(fm1.CurveComChange, new object[] { module, command, command.curve });

                }
                //获取单独发送
                if (dataGridView1.Columns[e.ColumnIndex].Name == "savedata")
                {
                    // Savedata is toggled the same way as curve, with no level check and no other
                    // form notified.
                    bool flag = (bool)dataGridViewCell.FormattedValue;//false是没有选中
                    if (flag)
                    {
                        command.savedata = false;
                    }
                    else
                    {
                        command.savedata = true;
                    }

                    //命令的修改
                    commands[rowIndex] = command;

                    //同时修改module的
                    for (int i = 0; i < module.commands.Count; i++)
                    {
                        if (module.commands[i].name == command.name)
                        {
                            module.commands[i] = command;
                            break;
                        }
                    }
                }

                // Rebuilds commands from module and rebinds, so the grid shows the toggled flag.
                dgvBindDataSource();
                dataGridView1.Invalidate();//刷新dgv
            }
        }
        #endregion

        #region dgv重新绑定
        // Mono binds the grid anew each time the form is put back on the page, which empties the
        // unbound visible and visibleNormal cells; they are filled again as FormShow_Load fills them.
        private void dataGridView1_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Indexes commands with the row index, so it relies on the rows and the list having
            // the same order and count.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                dataGridView1.Rows[i].Cells["visible"].Value = commands[i].paramLevel == 2 || commands[i].paramLevel == -1;
                dataGridView1.Rows[i].Cells["visibleNormal"].Value = commands[i].paramLevel > 0;
            }
        }
        #endregion

        #region dgv右键菜单栏
        private void dataGridView1_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            // A right-click on a data row leaves only that row selected; header rows (index -1)
            // are ignored.
            rowIndex = e.RowIndex;//行索引
            columnIndex = e.ColumnIndex;//列索引
            if (rowIndex < 0)
            {
                return;
            }

            // 先关闭所有行的选中状态
            dataGridView1.ClearSelection();
            // 再选中目标行
            dataGridView1.Rows[rowIndex].Selected = true;
        }
        #endregion

        #region 模块用户指令区域隐藏
        /// <summary>
        /// 指令显示区域
        /// </summary>
        /// <param name="visible"></param>
        public void DataVisible(bool visible)
        {

            // Invoke runs the body on the UI thread and blocks the caller until it finishes, so
            // this method can be called from another thread.
            this.Invoke(new Action(() =>
            {
                //修改datagridview命令只关闭用户级别命令
                CurrencyManager cm1 = (CurrencyManager)this.BindingContext[dataGridView1.DataSource];
                cm1.SuspendBinding();

                // The user-visible column is shown only while visible is true.
                dataGridView1.Columns["visible"].Visible = visible;
                if (visible)//显示用户界面
                {
                    // Visible mode shows every row and every tool strip item, whatever their
                    // paramLevel.
                    foreach (DataGridViewRow row in dataGridView1.Rows)
                    {
                        row.Visible = visible;
                    }


                    foreach (ToolStripItem item in toolStrip1.Items)
                    {
                        item.Visible = visible;
                    }
                }
                else
                {
                    //无法连接的模块，dgv列表和按键区也不显示
                    for (int i = 0; i < commands.Count; i++)
                    {
                        // Otherwise only commands above level 0 stay shown. Rows are hidden
                        // directly here, without HideRow.
                        dataGridView1.Rows[i].Visible = commands[i].paramLevel > 0;//还有手动开关！
                        //一切可以显示，断开连接后，只剩测试命令
                        if (commands[i].paramLevel == 0)//测试命令级别0,<0
                        {

                            
                                //不绘制曲线,绘制曲线快捷勾选
                                string btnName = string.Format("{0}@{1}{2}", Module.Remark, Module.addr, commands[i].Comremark);
                                // Level-0 commands also have their chart series turned off, using
                                // the same key that CellContentClick builds.
                                fm1.fmcurve.BeginInvoke(fm1.fmcurve.chartSeriesUI, new object[] { btnName, false });

                        }
                    }
                    //testmode不左右菜单栏
                    for (int i = 0; i < btnCommands.Count; i++)
                    {
                        // Each button command's label and separator, at 2i and 2i+1, follow its
                        // paramLevel.
                        toolStrip1.Items[i * 2].Visible = btnCommands[i].paramLevel > 0;
                        toolStrip1.Items[i * 2 + 1].Visible = btnCommands[i].paramLevel > 0;
                    }
                }
                cm1.ResumeBinding();
            }));

        }
        #endregion

        #region 绑定dgv数据源
        /// <summary>
        /// Refills the same list object from module, skipping SetBtn commands as the constructor
        /// does, so row i still maps to commands[i]. For ASG and MCB modules, rows above level 0
        /// that match the saved node's folder or page, or every such row when node is "", are made
        /// visible. Other rows are not hidden here.
        /// </summary>
        private void dgvBindDataSource()
        {
            try
            {
                List<Command> moduleCommands = module.commands;
                commands.Clear();
                for (int i = 0; i < moduleCommands.Count; i++)
                {
                    if (moduleCommands[i].paramType != "SetBtn")
                        commands.Add(moduleCommands[i]);
                }
                if (module.type == "ASG")

                {
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if ((node == commands[i].pageName || node == commands[i].folderName || node == "") && commands[i].paramLevel > 0)//level 不为0
                        {

                            dataGridView1.Rows[i].Visible = true;
                        }
                    }
                }

                if (module.type == "MCB")

                {
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if ((node == commands[i].pageName || node == commands[i].folderName || node == "") && commands[i].paramLevel > 0)//level 不为0
                        {


                            dataGridView1.Rows[i].Visible = true;
                        }
                    }
                }

                //datagridview关联列表数据源
                dataGridView1.DataSource = commands;
            }
            catch (Exception)
            {

            }

        }
        #endregion
    }
}
