/*
 * Starts the main window in a "Demo" work folder and checks that the loaded project fills the
 * child forms, module tabs, chart series and project label in the same module order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TalsaRia;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowLoadsTheProjectNamedInIni()
        {
            using (new WorkFolder("Demo"))
            {
                FormMain fm = Ui.StartMain();
                List<FormShow> children = Ui.Get<List<FormShow>>(fm, "childfms");
                Assert.Equal(new[] { "温控", "驱动" }, children.Select(c => c.Module.Remark));
                TabControl tabs = Ui.Get<TabControl>(Ui.Get<ModuleNameTab>(fm, "moduleNameTab1"), "tabControl1");
                Assert.Equal(new[] { "温控", "驱动" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
                // Each series name joins the module remark, "@", the address and the command name.
                Assert.Equal(new[] { "温控@0x01温度", "驱动@0x02电压" }, fm.fmcurve.chart1.Series.Select(s => s.Name));
                Assert.Equal("Demo", Ui.Get<ToolStripLabel>(fm, "toolStripLabel_projectname").Text);
                // Single fails if tabPage1 holds no FormShow or more than one. Same requires the
                // exact instance of the first child.
                Assert.Same(children[0], Ui.Get<TabPage>(fm, "tabPage1").Controls.OfType<FormShow>().Single());
                fm.Close();
            }
        }
    }
}
