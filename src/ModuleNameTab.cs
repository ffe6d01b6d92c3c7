/*
 * Wraps a tab strip with one page per module, titled by the module's remark, and raises its own
 * SelectedIndexChanged only when the user changes the page. Every change made in code (adding or
 * clearing pages, setting SelectIndex) sets the silent flag around the call, so the inner handler
 * sees the flag and stays quiet.
 */
using System;
using System.Windows.Forms;
using static TalsaRia.ClassProject;

namespace TalsaRia
{
    /// <summary>
    /// 模块名称页签：项目中每个模块一个页签
    /// </summary>
    public partial class ModuleNameTab : UserControl
    {
        //用户切换模块时触发
        public event EventHandler SelectedIndexChanged;

        //页签变化由程序引起时不通知
        private bool silent = false;

        public ModuleNameTab()
        {
            InitializeComponent();
        }

        //新添加的模块
        public Module Newmodule { get; set; }

        //当前选中的模块序号
        public int SelectIndex
        {
            get { return tabControl1.SelectedIndex; }
            set
            {
                // An index outside the current pages is ignored, leaving the selection as it was.
                if (value >= 0 && value < tabControl1.TabCount)
                {
                    silent = true;
                    tabControl1.SelectedIndex = value;
                    silent = false;
                }
            }
        }

        //添加模块页签，标题为模块描述
        public void AddTabPage(Module module)
        {
            silent = true;
            tabControl1.TabPages.Add(new TabPage(module.Remark));
            silent = false;
        }

        //清除所有页签
        public void ClearTabPage()
        {
            silent = true;
            tabControl1.TabPages.Clear();
            silent = false;
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A selection of -1, meaning no page, is never passed on.
            if (!silent && tabControl1.SelectedIndex > -1)
            {
                SelectedIndexChanged?.Invoke(this, e);
            }
        }
    }
}
