/*
 * Drives FormMain through its menus, module tabs, tree and parameter grid inside temporary work
 * folders, reaching private fields and protected handlers through the Ui reflection helpers. Each
 * test starts the form in a WorkFolder, which is the current directory while it lives. It then
 * acts as a user would, answering dialogs through Ui.Answering. It checks the hosted FormShow, the
 * curve chart and curve list, or the CSV files written, and closes the form before the folder is
 * disposed. The parse tests feed frames built by RawLog and wait until the save and curve threads
 * have ended before reading results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using TalsaRia;
using Xunit;
using static TalsaRia.ClassProject;

namespace Tests
{
    /// <summary>The menu, tab, tree and grid jobs, run through FormMain and FormShow.</summary>
    public class JobTests
    {
        /// <summary>
        /// The FormShow list in module order, so index 1 is the second module's form.
        /// </summary>
        private static List<FormShow> Children(FormMain fm) => Ui.Get<List<FormShow>>(fm, "childfms");

        /// <summary>
        /// Single fails unless tabPage1 hosts exactly one FormShow, so each switch must replace the
        /// hosted form, not add another.
        /// </summary>
        private static FormShow Shown(FormMain fm) => Ui.Get<TabPage>(fm, "tabPage1").Controls.OfType<FormShow>().Single();

        private static DataGridView Grid(FormShow fs) => Ui.Get<DataGridView>(fs, "dataGridView1");

        /// <summary>
        /// Series names join the module remark, @, the address and the command name, as in
        /// 温控@0x01温度.
        /// </summary>
        private static string[] Series(FormMain fm) => fm.fmcurve.chart1.Series.Select(s => s.Name).ToArray();

        /// <summary>
        /// CurveCom's keys must match the chart's series one for one and in order, so tests compare
        /// the two lists after each change.
        /// </summary>
        private static List<string> CurveKeys(FormMain fm) => Ui.Get<List<SaveData>>(fm, "CurveCom").Select(c => c.savefilename).ToList();

        /// <summary>Clicks a grid cell as the user does: the click, then its content.</summary>
        private static List<string> ClickCell(FormShow fs, string column, int row)
        {
            // Row is the grid row index, which is not always the command's index in
            // Module.commands.
            DataGridView grid = Grid(fs);
            DataGridViewCellEventArgs args = new DataGridViewCellEventArgs(grid.Columns[column].Index, row);
            // A help window is read and closed by Help; any other modal form is treated as a
            // message box.
            List<string> shown = Ui.Answering(f => f is FormParaHelp ? Help(f) : Ui.CloseMessageBox(f), () =>
            {
                // Both handlers are protected, so they are reached by reflection and called in the
                // order the summary gives.
                Ui.Call(grid, "OnCellClick", args);
                Ui.Call(grid, "OnCellContentClick", args);
            });
            // The extra pump lets messages queued by the handlers run before the caller checks
            // state.
            Ui.Pump();
            return shown;
        }

        private static string Help(Form f)
        {
            // The result is the window title, a colon and the help text, as in 电流:TEC电流 for row 1.
            string text = f.Text + ":" + Ui.Get<TextBox>(f, "textBox1").Text;
            f.Close();
            return text;
        }

        private static bool[] VisibleRows(FormShow fs) => Grid(fs).Rows.Cast<DataGridViewRow>().Select(r => r.Visible).ToArray();

        [Fact]
        public void OpenProjectReplacesTheFirst()
        {
            // P2 is copied in as a second project so the file dialog has something to open.
            using (WorkFolder work = new WorkFolder("Demo", "P2"))
            {
                FormMain fm = Ui.StartMain();
                FormShow old = Shown(fm);
                List<string> starts = Ui.Answering(Ui.ChooseFile(work.ProjectFile("P2")), () => Ui.Get<ToolStripMenuItem>(fm, "项目管理ToolStripMenuItem").PerformClick());
                // The open dialog must start in the work folder.
                Assert.Equal(new[] { work.Path }, starts);
                // Opening P2 replaces Demo's modules, tabs, series and curve keys with P2's single
                // 冷却 module.
                Assert.Equal(new[] { "冷却" }, Children(fm).Select(c => c.Module.Remark));
                TabControl tabs = Ui.Get<TabControl>(Ui.Get<ModuleNameTab>(fm, "moduleNameTab1"), "tabControl1");
                Assert.Equal(new[] { "冷却" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
                Assert.Equal(new[] { "冷却@0x01温度" }, Series(fm));
                Assert.Equal(new[] { "冷却@0x01温度" }, CurveKeys(fm));
                Assert.Equal("P2", Ui.Get<ToolStripLabel>(fm, "toolStripLabel_projectname").Text);
                // The hosted form is a new FormShow, namely P2's first child.
                Assert.NotSame(old, Shown(fm));
                Assert.Same(Children(fm)[0], Shown(fm));
                fm.Close();
            }
        }

        [Fact]
        public void ModuleTabShowsItsModule()
        {
            using (new WorkFolder("Demo"))
            {
                FormMain fm = Ui.StartMain();
                TabControl tabs = Ui.Get<TabControl>(Ui.Get<ModuleNameTab>(fm, "moduleNameTab1"), "tabControl1");
                // Selecting a tab swaps the form hosted in tabPage1; the pump lets the switch back
                // settle before the check.
                tabs.SelectedIndex = 1;
                Assert.Same(Children(fm)[1], Shown(fm));
                tabs.SelectedIndex = 0;
                Ui.Pump();
                Assert.Same(Children(fm)[0], Shown(fm));
                // Each module's tree has a single root node.
                Assert.Single(Ui.Get<TreeView>(Shown(fm), "treeView1").Nodes.Cast<TreeNode>());
                fm.Close();
            }
        }

        [Fact]
        public void TreeFiltersTheGrid()
        {
            using (new WorkFolder("Demo"))
            {
                FormMain fm = Ui.StartMain();
                FormShow fs = Shown(fm);
                TreeView tree = Ui.Get<TreeView>(fs, "treeView1");
                TreeNode root = tree.Nodes[0];
                // Rows: 温度 (状态/温度页), 电流 (状态/电流页), 故障 (报警/故障页), 调试值 (level 0).
                tree.SelectedNode = root.Nodes[1].Nodes[0];
                // The first page under the second folder shows only its one row, the fault row;
                // the level-0 row stays hidden in every case below.
                Assert.Equal(new[] { false, false, true, false }, VisibleRows(fs));
                // A folder node shows the rows of all its pages.
                tree.SelectedNode = root.Nodes[0];
                Assert.Equal(new[] { true, true, false, false }, VisibleRows(fs));
                // The root shows every row above level 0.
                tree.SelectedNode = root;
                Assert.Equal(new[] { true, true, true, false }, VisibleRows(fs));
                // The root's third child matches no row.
                tree.SelectedNode = root.Nodes[2];
                Assert.Equal(new[] { false, false, false, false }, VisibleRows(fs));
                fm.Close();
            }
        }

        [Fact]
        public void CurveColumnAddsAndRemovesTheCurve()
        {
            using (new WorkFolder("Demo"))
            {
                FormMain fm = Ui.StartMain();
                FormShow fs = Shown(fm);
                // Row 1's curve cell appends 温控@0x01电流 after the two series Demo starts with, and
                // sets that command's curve flag.
                ClickCell(fs, "curve", 1);
                Assert.Equal(new[] { "温控@0x01温度", "驱动@0x02电压", "温控@0x01电流" }, Series(fm));
                Assert.Equal(Series(fm), CurveKeys(fm));
                Assert.True(fs.Module.commands[1].curve);
                // Clicking row 0 again removes its series and keeps the others in order.
                ClickCell(fs, "curve", 0);
                Assert.Equal(new[] { "驱动@0x02电压", "温控@0x01电流" }, Series(fm));
                Assert.Equal(Series(fm), CurveKeys(fm));
                // ChartTime shrinks to 2 along with the series.
                Assert.Equal(2, fm.fmcurve.ChartTime.Count);
                // A level-0 row draws no curve.
                ClickCell(fs, "curve", 3);
                Assert.Equal(new[] { "驱动@0x02电压", "温控@0x01电流" }, Series(fm));
                // Grid row 3 is checked through commands[4], and its curve flag stays false.
                Assert.False(fs.Module.commands[4].curve);
                // With 20 curves a 21st is refused.
                for (int i = 0; i < 18; i++) fm.fmcurve.chartSeriesUI("x" + i, true);
                // Eighteen extra series plus the two present make 20, so adding row 0 is refused
                // with a message and its flag stays false.
                List<string> shown = ClickCell(fs, "curve", 0);
                Assert.Equal(new[] { "曲线数量已达上限，请取消不必要的曲线后重新添加！" }, shown);
                Assert.Equal(20, Series(fm).Length);
                Assert.False(fs.Module.commands[0].curve);
                fm.Close();
            }
        }

        [Fact]
        public void SaveDataColumnChoosesTheCsvFiles()
        {
            using (WorkFolder work = new WorkFolder("Demo"))
            {
                FormMain fm = Ui.StartMain();
                FormShow fs = Shown(fm);
                // Row 0's savedata is switched off and row 2's on, so the parse below writes no
                // temperature file but does write fault and current files.
                ClickCell(fs, "savedata", 0);
                ClickCell(fs, "savedata", 2);
                Assert.False(fs.Module.commands[0].savedata);
                Assert.True(fs.Module.commands[2].savedata);
                RawLog.Parse(fm, RawLog.Write(work, RawLog.Tmp("12:00:00.000", 2500, 100)));
                Assert.False(File.Exists(Path.Combine(work.Path, "温控@0x01温度.csv")));
                // Fault values are written as text; current 100 becomes 10, and times gain a
                // fourth decimal digit.
                Assert.Equal("12:00:00.0000,正常", RawLog.Csv(work, "温控@0x01故障")[1]);
                Assert.Equal("12:00:00.0000,10", RawLog.Csv(work, "温控@0x01电流")[1]);
                fm.Close();
            }
        }

        [Fact]
        public void HelpButtonShowsTheCommandsHelp()
        {
            using (new WorkFolder("Demo"))
            {
                FormMain fm = Ui.StartMain();
                // Row 1's help cell opens the help window for the current command.
                Assert.Equal(new[] { "电流:TEC电流" }, ClickCell(Shown(fm), "help", 1));
                fm.Close();
            }
        }

        [Fact]
        public void ChooseRawLogStartsInSysData()
        {
            using (WorkFolder work = new WorkFolder("Demo"))
            {
                FormMain fm = Ui.StartMain();
                ToolStripMenuItem item = Ui.Get<ToolStripMenuItem>(fm, "日志管理ToolStripMenuItem");
                string log = RawLog.Write(work, RawLog.Tmp("12:00:00.000", 2500, 100));
                // Without a SysData folder the dialog starts in the work folder; once SysData
                // exists, it starts there.
                Assert.Equal(new[] { work.Path }, Ui.Answering(Ui.ChooseFile(log), item.PerformClick));
                string sysData = Directory.CreateDirectory(Path.Combine(work.Path, "SysData")).FullName;
                Assert.Equal(new[] { sysData }, Ui.Answering(Ui.ChooseFile(log), item.PerformClick));
                // The chosen log's path and its folder are kept in the form's fields for the parse
                // pass.
                Assert.Equal(log, Ui.Get<string>(fm, "filePathWithName"));
                Assert.Equal(work.Path, Ui.Get<string>(fm, "filePathWithoutName"));
                fm.Close();
            }
        }

        [Fact]
        public void ParseWritesCsvFilesAndPlotsCurves()
        {
            using (WorkFolder work = new WorkFolder("Demo"))
            {
                FormMain fm = Ui.StartMain();
                ToolStripMenuItem item = Ui.Get<ToolStripMenuItem>(fm, "保存提取数据ToolStripMenuItem");
                // With no log chosen, the menu item only shows a prompt.
                Assert.Equal(new[] { "提示：请先选择原始数据" }, Ui.Answering(Ui.CloseMessageBox, item.PerformClick));
                // Temperatures 2500 and 2510 read as 25 and 25.1; PFAB frame 1 carries B0 04,
                // little-endian 0x04B0 = 1200, which the curve shows as 12, and frame 2 carries
                // the mode.
                string log = RawLog.Write(work,
                    RawLog.Tmp("12:00:00.000", 2500, 100),
                    RawLog.Pfab("12:00:00.500", 1, 0xB0, 0x04),
                    RawLog.Pfab("12:00:00.600", 2, 0x11, 0x01),
                    RawLog.Tmp("12:00:01.000", 2510, 101));
                // A clean pass opens no dialog.
                Assert.Empty(RawLog.Parse(fm, log));
                // Each CSV starts with a Time header and the series name, then one line per frame.
                Assert.Equal(new[] { "Time,温控@0x01温度", "12:00:00.0000,25", "12:00:01.0000,25.1" }, RawLog.Csv(work, "温控@0x01温度"));
                Assert.Equal(new[] { "Time,驱动@0x02模式", "12:00:00.6000,外触发" }, RawLog.Csv(work, "驱动@0x02模式"));
                Series[] series = fm.fmcurve.chart1.Series.ToArray();
                Assert.Equal(new[] { 25.0, 25.1 }, series[0].Points.Select(p => p.YValue));
                // The PFAB curve takes only the frames of its own frame number.
                Assert.Equal(new[] { 12.0 }, series[1].Points.Select(p => p.YValue));
                // X is an OLE Automation date at the frame's 12:00:00.500, matched to nine decimal
                // places.
                Assert.Equal(new DateTime(2023, 1, 1, 12, 0, 0, 500).ToOADate(), series[1].Points[0].XValue, 9);
                // Either of the two completion messages is accepted.
                Assert.Matches("操作：数据解析(完成并保存|并绘制完成)$", Ui.Get<ToolStripLabel>(fm, "toolStripLabel_messge").Text);
                // A second click while a pass runs is refused.
                log = Path.Combine(work.Path, "long.txt");
                // 20000 lines keep the first pass busy long enough for the second click to arrive
                // while it runs.
                File.WriteAllLines(log, Enumerable.Range(0, 20000).Select(i => RawLog.Tmp("12:00:02.000", 2500, 100)));
                Ui.Set(fm, "filePathWithName", log);
                // Both clicks run in one action, and only the second gets the busy message.
                List<string> shown = Ui.Answering(Ui.CloseMessageBox, () => { item.PerformClick(); item.PerformClick(); });
                Assert.Equal(new[] { "正在处理数据......" }, shown);
                // Waits for both worker threads to end before the form is closed.
                Ui.PumpUntil(() => !Ui.Get<Thread>(fm, "SaveDataThread").IsAlive && !Ui.Get<Thread>(fm, "CurveThread").IsAlive);
                fm.Close();
            }
        }

        [Fact]
        public void OpenDataFolderOpensTheCsvFolder()
        {
            using (WorkFolder work = new WorkFolder("Demo"))
            {
                FormMain fm = Ui.StartMain();
                ToolStripMenuItem item = Ui.Get<ToolStripMenuItem>(fm, "打开数据文件夹ToolStripMenuItem");
                Directory.CreateDirectory(Path.Combine(work.Path, "logs"));
                string log = Path.Combine(work.Path, "logs", "raw.txt");
                File.WriteAllText(log, RawLog.Tmp("12:00:00.000", 2500, 100) + "\r\n");
                RawLog.Parse(fm, log);
                // The CSV folder is the log's own folder, logs here, not the work folder.
                Assert.Equal(Path.Combine(work.Path, "logs"), Ui.Get<string>(fm, "savefilePath"));
                // This Mono cannot hand a folder to the desktop; on Windows the folder opens.
                Assert.Throws<Win32Exception>(() => item.PerformClick());
                fm.Close();
            }
        }
    }
}
