/*
 * Shows one command in a small dialog: its remark becomes both the window title and the bold
 * heading, and its help text fills the read-only box.
 */
using System.Windows.Forms;
using static TalsaRia.ClassProject;

namespace TalsaRia
{
    /// <summary>
    /// 参数说明窗体
    /// </summary>
    public partial class FormParaHelp : Form
    {
        /// <summary>
        /// 显示参数名称与帮助信息
        /// </summary>
        /// <param name="command">参数对应命令</param>
        public FormParaHelp(Command command)
        {
            InitializeComponent();
            Text = command.Comremark;
            label1.Text = command.Comremark;
            textBox1.Text = command.help;
        }
    }
}
