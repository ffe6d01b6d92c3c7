/*
 * Turns a text log of hex frames into per-command CSV files and chart curves for the loaded
 * project. The constructor reads the system settings, and loading the form opens the named
 * project, if there is one, and builds the curve page. Each module in a project gets a hidden
 * FormShow in childfms, index for index with project.module, and the module tab strip picks which
 * one sits on the parameter page. The parse menu starts two background threads that read the
 * chosen raw file at the same time: one appends decoded values to CSVs through CreateUserDataCSV,
 * the other fills the curve form's lists and asks it to redraw.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using Sunny.UI;
using static TalsaRia.ClassProject;

namespace TalsaRia
{
    public partial class FormMain : Form
    {
        #region 文件行为,菜单、标题\工具栏开关控制 变量变化事件与窗体联动
        //事件行为
        public event DataVisible DataVisible_Event;
        /// <summary>
        /// Handler type for DataVisible_Event; ChildAdd points the event at the newest child's
        /// DataVisible and raises it with true.
        /// </summary>
        public delegate void DataVisible(bool visible);

        #region 实例变量
        //当前项目
        public Project Project
        {
            // Read-only view of the loaded project; LoadProject and CloseProject replace the
            // backing field.
            get { return project; }
        }
        //定义系统配置
        ClassProject.System system = new ClassProject.System();
        //配置文件辅助类
        ClassXML xml = new ClassXML();
        //配置文件地址
        private string iniPath = string.Format(@"{0}//System\ini.xml", Environment.CurrentDirectory);
        //模块配置文件
        private string modulePath = string.Format(@"{0}//System//Module", Environment.CurrentDirectory);
        //子窗体实例
        private List<FormShow> childfms = new List<FormShow>();
        //项目实例
        private Project project = new Project();
        #endregion
        //检查配置文件
        private void FormMain_Load(object sender, EventArgs e)
        {
            // The delegate has to be set here, before the project loads, because LoadProject
            // rebuilds the curve list through CurveCom_change.
            CurveComChange = new CurveComChangeHandler(CurveCom_change);
            timerShow.Enabled = true;
            CreateLogTxt("软件启动", "order");
            // Only a non-empty project name from the settings file opens a project at startup; the
            // path is {current dir}//{name}//{name}.xml.
            if (system.projectname != "")
            {
                LoadProject($"{Environment.CurrentDirectory}//{system.projectname}//{system.projectname}.xml");
            }
            // Runs after LoadProject so the curve page is there even when no project opened; when
            // one did, LoadProject has already built it once.
            ChildCurve();
        }
        //子窗体
        public FormCurve fmcurve;
        private void ChildCurve()
        {
            // A new curve form is built each time, so the chart starts empty and the old one is
            // dropped from tabPage2.
            fmcurve = new FormCurve(this);
            //在mdi容器中的应用的为.mdicontainer,普通窗口触发到下面的判断时同样会创建新的子窗口
            //非mdi窗体
            fmcurve.TopLevel = false;
            //子窗体无边框
            fmcurve.FormBorderStyle = FormBorderStyle.None;
            //窗体填充父容器
            fmcurve.Dock = DockStyle.Fill;
            foreach (Control ctr in tabPage2.Controls)
            {
                tabPage2.Controls.Remove(ctr);
            }
            tabPage2.Controls.Add(fmcurve);
            fmcurve.Show();
        }
        //添加子窗体
        private void ChildAdd(Module module)
        {
            // One FormShow per module; the order in childfms must match project.module, since
            // later loops index both lists with the same number.
            FormShow fm = new FormShow(module, this);
            //在mdi容器中的应用的为.mdicontainer,普通窗口触发到下面的判断时同样会创建新的子窗口
            //非mdi窗体
            fm.TopLevel = false;
            //子窗体无边框
            fm.FormBorderStyle = FormBorderStyle.None;
            //窗体填充父容器
            fm.Dock = DockStyle.Fill;
            childfms.Add(fm);
            //新显示的子窗体添加到子窗体list中      
            // Mono creates no handle when a parentless child form is shown, so the form is shown
            // on the page and taken off again; its own binding context keeps the grid bound.
            fm.BindingContext = new BindingContext();
            tabPage1.Controls.Add(fm);
            fm.Show();
            tabPage1.Controls.Remove(fm);
            // Plain assignment, so only the newest child stays subscribed.
            DataVisible_Event = childfms[childfms.Count - 1].DataVisible;
            DataVisible_Event(true);
        }

        //显示子窗口
        private void ChildfmShow(int index)
        {
            // -1 means no module: every control but the two fixed labels is taken off the page and
            // the labels are shown as placeholders.
            if (index == -1)
            {
                foreach (Control ctr in tabPage1.Controls)
                {
                    if (ctr.Name == "label1" || ctr.Name == "label2")
                    {
                        ctr.Visible = true;
                        continue;
                    }
                    tabPage1.Controls.Remove(ctr);
                }
            }
            else
            {
                foreach (Control ctr in tabPage1.Controls)
                {
                    if (ctr.Name == "label1" || ctr.Name == "label2")
                    {
                        ctr.Visible = false;
                        continue;
                    }
                    tabPage1.Controls.Remove(ctr);
                }
                // Any other index hides the labels and puts that module's child form on the page
                // alone; the index must be inside childfms.
                childfms[index].Show();
                tabPage1.Controls.Add(childfms[index]);
            }
        }
        //刷新当前时间
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Marshals the update onto the UI thread; the designer gives the timer a 1000 ms
            // interval, so the clock refreshes once a second.
            Invoke(new Action(() =>
            {
                toolStripLabel_time.Text = DateTime.Now.ToString();

            }));
        }
        #endregion

        #region 模块列表,菜单\list菜单、树菜单、修改通信口\扩列配置 页面跳转
        //构造函数
        public FormMain()
        {
            InitializeComponent();
            WindowState = FormWindowState.Maximized;
            // The settings are read before Load runs, so FormMain_Load can see the stored project
            // name.
            system = xml.ReadIniXML(iniPath, system);
        }
        #endregion

        #region 双缓冲与动态适应屏幕分辨率 避免闪烁、适应屏幕

        protected override void WndProc(ref Message m)
        {
            // 0x0021 is WM_MOUSEACTIVATE: a click that activates the window first moves keyboard
            // focus to the form, then normal handling goes on.
            if (m.Msg == 0x0021 && CanFocus && !Focused)
                Focus();

            base.WndProc(ref m);
        }
        #endregion

        #region 参数详情 属性变化
        /// <summary>
        /// Called with add = true to track a command as a curve and false to stop tracking it.
        /// </summary>
        public delegate void CurveComChangeHandler(Module module, Command com, bool add);
        public CurveComChangeHandler CurveComChange = null;
        private List<SaveData> CurveCom = new List<SaveData>();
        #region curve储存列表增减
        private void CurveCom_change(Module module, Command com, bool add)
        {
            SaveData sd = new SaveData();
            sd.type = module.type;
            sd.com = com;
            sd.firstsave = false;
            // The key is module remark, "@", module address, then command remark, e.g.
            // "Pump@0x01Temp"; removal finds entries by this text alone.
            sd.savefilename = $"{module.Remark}@{module.addr}{com.Comremark}";
            if (add)
            {
                CurveCom.Add(sd);
            }
            else
            {
                int index = -1;
                for (int i = 0; i < CurveCom.Count; i++)
                {
                    if (CurveCom[i].savefilename == sd.savefilename)
                    {
                        index = i;
                        break;
                    }
                }
                // Only the first entry with the same key is removed; a key that isn't there
                // changes nothing.
                if (index > -1)
                {
                    CurveCom.RemoveAt(index);
                }
            }
        }
        #endregion
        #endregion

        #region 菜单控件须知事件 响应
        #region 项目管理
        private void 项目管理ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.InitialDirectory = Environment.CurrentDirectory;
            fd.Filter = "*.xml | *.xml";
            if (fd.ShowDialog() == DialogResult.OK)
            {
                // The old project is closed only after a file is picked, so cancelling the dialog
                // keeps the current one.
                CloseProject();
                LoadProject(fd.FileName);
            }
        }
        //打开项目
        private void LoadProject(string filename)
        {
            project = xml.ReadProjectXML(filename);
            // A file that doesn't give both a name and a module list leaves project holding that
            // result, and nothing else is loaded.
            if (project.name == null || project.module == null)
            {
                return;
            }
            CreateLogTxt($"操作：加载{project.name}项目", "order");
            toolStripLabel_projectname.Text = project.name;

            if (project.module.Count > 0)
            {
                for (int i = 0; i < project.module.Count; i++)
                {
                    ChildAdd(project.module[i]);
                    moduleNameTab1.Newmodule = project.module[i];
                    moduleNameTab1.AddTabPage(moduleNameTab1.Newmodule);
                }
                ChildfmShow(0);
            }
            // The curve list is rebuilt from each command's curve flag. childfms[i] lines up with
            // project.module[i] because CloseProject empties childfms before a load.
            CurveCom = new List<SaveData>();
            for (int i = 0; i < project.module.Count; i++)
            {
                for (int j = 0; j < project.module[i].commands.Count; j++)
                {
                    if (childfms[i].Module.commands[j].curve)
                    {
                        CurveCom_change(childfms[i].Module, childfms[i].Module.commands[j], childfms[i].Module.commands[j].curve);
                    }
                }
            }
            // Rebuilds the curve page after CurveCom is filled again, so the old chart is dropped.
            ChildCurve();
        }
        //关闭项目
        private void CloseProject()
        {
            // Needs fmcurve, which FormMain_Load creates before any menu can be used.
            fmcurve.chartSeriesUI.Invoke("",false);
            //关闭连接  
            moduleNameTab1.ClearTabPage();
            //状态栏项目
            toolStripLabel_projectname.Text = "";
            //实体
            project = new Project();
            //控件  
            childfms = new List<FormShow>();
            //参数显示
            ChildfmShow(-1);
            //测试项
            SaveDataCom = new List<SaveData>();
            // Both command lists are emptied so a following parse can't use commands of the old
            // project.
            CurveCom = new List<SaveData>();
        }
        #endregion
        #region 模块参数
        private void moduleNameTab1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChildfmShow(moduleNameTab1.SelectIndex);
        }
        #endregion
        #region 日志管理
        #region 选择日志文件
        /// <summary>
        /// Commands flagged to save; rebuilt on each parse click and read by the save thread.
        /// </summary>
        private List<SaveData> SaveDataCom = new List<SaveData>();

        private void SaveDataEvent()
        {
            StreamReader sr = null;
            try
            {
                //解析测试项
                sr = new StreamReader(filePathWithName);
                string str = "";
                // One 50-byte buffer is reused for every line; a line with more than 50 hex fields
                // throws, and the catch ends the pass.
                byte[] data = new byte[50];
                
                // Only the time of day counts: both bounds and every line are put on the same
                // fixed date, so "00:00:00"~"23:59:59" takes the whole file, and text that isn't a
                // time throws into the catch.
                DateTime t1 = Convert.ToDateTime("2023/1/1 " + textBox4.Text);
                DateTime t2 = Convert.ToDateTime("2023/1/1 " + textBox5.Text);
                while (str != null)
                {
                    str = sr.ReadLine();
                    // Blank lines are skipped; at end of file ReadLine gives null, which is also
                    // skipped and then ends the loop.
                    if (string.IsNullOrEmpty(str)) continue;
                    // The timestamp is everything before "AA 55": "12:00:01.500 AA 55 12 01 …"
                    // gives "12:00:01.500 ". A line without "AA 55" gives -1, Substring throws and
                    // the pass stops.
                    int t = str.IndexOf("AA 55");
                    string stime = "2023/1/1 " + str.Substring(0, t);
                    DateTime time = Convert.ToDateTime(stime);
                    if (DateTime.Compare(time, t1) < 0) continue;
                    // Lines before the start are skipped but the first line after the end stops
                    // reading, so the file is taken to be in time order.
                    if (DateTime.Compare(time, t2) > 0) break;
                    string sendstr = "";
                    str = str.Remove(0, t);
                    //去除最后一位的 \ r
                    str = str.Remove(str.Count() - 1, 1);
                    string[] temp = str.Split(' ');
                    for (int a = 0; a < temp.Count(); a++)
                    {
                        data[a] = Convert.ToByte(temp[a], 16);
                    }

                    // Every saved command whose address matches is tried on the same frame, so one
                    // line can write rows to more than one CSV.
                    for (int a = 0; a < SaveDataCom.Count; a++) {
                        // The address text, e.g. "0x12" cut to "12", must start at char 6. After
                        // the cut above the line begins "AA 55 ", so char 6 is the third byte,
                        // data[2].
                        if (str.IndexOf(SaveDataCom[a].com.addr.Remove(0,2)) == 6)
                        {
                            sendstr = GeneralDataRefresh(data, SaveDataCom[a].com, SaveDataCom[a].type, true);
                            // A frame of another frame number gives "" and no row.
                            if (sendstr == "") continue;
                            string str1 = CreateUserDataCSV(SaveDataCom[a].savefilename, sendstr, time, SaveDataCom[a].firstsave);
                            // On its first row the CSV name is picked and stored back into the
                            // list, so later rows append to that same file.
                            if (SaveDataCom[a].firstsave)
                            {
                                SaveData sd = SaveDataCom[a];
                                sd.savefilename = str1;
                                sd.firstsave = false;
                                SaveDataCom[a] = sd;
                            }
                        }
                    }  
                }
                // Runs on a background thread; CreateLogTxt uses Invoke, so the logging waits for
                // the UI thread.
                sr.Close();
                CreateLogTxt($"操作：数据解析完成并保存", "order");
            }
            catch (Exception ex)
            {
                sr?.Close();
                string mess = ex.Message;
                CreateLogTxt($"提示：{mess}", "order");
            }
        }


        /// <summary>
        /// Same line filter and decoding as SaveDataEvent over its own reader of the same file, but
        /// it feeds the chart for the commands in CurveCom.
        /// </summary>
        private void CurveEvent()
        {
            StreamReader sr = null;
            try
            {
                //解析测试项
                sr = new StreamReader(filePathWithName);
                string str = "";
                byte[] data = new byte[50];


                DateTime t1 = Convert.ToDateTime("2023/1/1 " + textBox4.Text);
                DateTime t2 = Convert.ToDateTime("2023/1/1 " + textBox5.Text);
                while (str != null)
                {
                    str = sr.ReadLine();
                    if (string.IsNullOrEmpty(str)) continue;
                    int t = str.IndexOf("AA 55");
                    string stime = "2023/1/1 " + str.Substring(0, t);
                    DateTime time = Convert.ToDateTime(stime);
                    if (DateTime.Compare(time, t1) < 0) continue;
                    if (DateTime.Compare(time, t2) > 0) break;
                    string sendstr = "";
                    str = str.Remove(0, t);
                    //去除最后一位的 \ r
                    str = str.Remove(str.Count() - 1, 1);
                    string[] temp = str.Split(' ');
                    for (int a = 0; a < temp.Count(); a++)
                    {
                        data[a] = Convert.ToByte(temp[a], 16);
                    }
                    for (int a = 0; a < CurveCom.Count; a++)
                    {
                        if (str.IndexOf(CurveCom[a].com.addr.Remove(0, 2)) == 6)
                        {
                            sendstr = GeneralDataRefresh(data, CurveCom[a].com, CurveCom[a].type, false);
                            // A frame of another frame number gives "" and no point.
                            if (sendstr == "") continue;
                            // The point goes into the chart lists at index a, the same index as
                            // its entry in CurveCom.
                            fmcurve.ChartTime[a].Add(time);
                            // The decoded string must parse as a decimal. Any exception leaves
                            // through the catch and stops the whole pass.
                            fmcurve.ChartData[a].Add(decimal.Parse(sendstr));
                        }
                    }
                }
                sr.Close();
                // The redraw is posted to the curve form's thread only after the whole file has
                // been read.
                fmcurve.BeginInvoke(fmcurve.chartDataUI1);
                CreateLogTxt($"操作：数据解析并绘制完成", "order");
            }
            catch (Exception ex)
            {
                sr?.Close();
                string mess = ex.Message;
                CreateLogTxt($"提示：{mess}", "order");
            }
        }


        private string filePathWithoutName = "";
        private string filePathWithName = "";
        private Thread SaveDataThread = null;
        private Thread CurveThread = null;
        private string savefilePath = "";

        private void 保存提取数据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Invoke(new Action(() =>
            {
                // Needs a raw file chosen through the 选择原始数据 menu first.
                if (filePathWithName == "")
                {
                    System.Windows.Forms.MessageBox.Show("提示：请先选择原始数据");
                    return;
                }

                #region 跳转或显示
                try
                {
                    // A new parse is refused while either thread from the last click is still
                    // running.
                    if (SaveDataThread != null)
                    {
                        if (SaveDataThread.IsAlive)
                        {
                            System.Windows.Forms.MessageBox.Show("正在处理数据......");
                            return;
                        }
                    }
                    if (CurveThread != null)
                    {
                        if (CurveThread.IsAlive)
                        { 
                            System.Windows.Forms.MessageBox.Show("正在处理数据......");
                            return;
                        }
                    }
                    CreateLogTxt($"操作：数据解析中......", "order");
                    SaveDataCom = new List<SaveData>();
                    for (int j = 0; j < project.module.Count; j++)
                    {
                        for (int i = 0; i < project.module[j].commands.Count; i++)
                        {
                            // The savedata flag is read from the child form's module, while the
                            // file name uses project.module; both share index j.
                            if (childfms[j].Module.commands[i].savedata)
                            {
                                SaveData sd = new SaveData();
                                sd.type = project.module[j].type;
                                sd.com = childfms[j].Module.commands[i];
                                sd.firstsave = true;
                                sd.savefilename = $"{project.module[j].Remark}@{project.module[j].addr}{project.module[j].commands[i].Comremark}";
                                
                                SaveDataCom.Add(sd);
                            }
                        }
                    }
                    // The chart is cleared before the curve thread starts so points from an
                    // earlier run don't stay.
                    fmcurve.clearchart();
                    SaveDataThread = new Thread(new ThreadStart(SaveDataEvent));
                    SaveDataThread.IsBackground = true;
                    SaveDataThread.Start();

                    CurveThread = new Thread(new ThreadStart(CurveEvent));
                    CurveThread.IsBackground = true;
                    CurveThread.Start();
                }
                catch (Exception ex)
                {
                    string mess = ex.Message;
                    CreateLogTxt($"操作：{mess}", "order");
                }
                #endregion
            }));
        }
        private string GeneralDataRefresh(byte[] data, Command command,string moduletype,bool returnstr)
        {
            // data[2] is formatted as the address text, e.g. 0x12 becomes "0x12", to compare with
            // the command's address.
            string addr = $@"0x{data[2].ToString("X2")}";
            string sendstr = "";
            // Bytes 4–7 matching this fixed pattern mark a serial-number frame: only a "GetSN"
            // command decodes it, and any other command gets "".
            if (data[4] == 0xAC && data[5] == 0x97 && data[6] == 0x56 && data[7] == 0x39)
            {
                if (command.paramType == "GetSN")
                {
                    
                    sendstr = ClassStaticMethod.SNstr(data);
                    return sendstr;
                }
            }
            else
            {
                // Any other frame must pass the address and frame-number check on data[3];
                // otherwise "" comes back and the callers skip the line.
                if (!ClassStaticMethod.CheckAddrFrameNum(command, moduletype, addr, data[3]))
                {
                    return sendstr;
                }
                // returnstr is true from the save pass and false from the curve pass; the curve
                // pass parses the result as a decimal.
                sendstr = ClassStaticMethod.DataProcessing(data, command, moduletype, returnstr);
            }
            return sendstr;
        }
        private void 打开数据文件夹ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // savefilePath is set by the first CSV write; before that the program's current folder
            // is opened.
            if (savefilePath != "")
            {
                //资源管理器打开指定文件夹
                Process.Start(savefilePath);
            }
            else
            {
                Process.Start(Directory.GetCurrentDirectory());
            }
        }

        private void 日志管理ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Starts the dialog in SysData when that folder exists, else in the current folder.
            string Path = Directory.GetCurrentDirectory() + "\\SysData";
            if (!Directory.Exists(Path))
            {
                Path = Directory.GetCurrentDirectory();
            }
            OpenFileDialog fd = new OpenFileDialog();
            fd.InitialDirectory = Path;
            fd.Filter = "txt 选择(*.txt)|*.txt";
            if (fd.ShowDialog() == DialogResult.OK)
            {
                filePathWithName = fd.FileName;
                filePathWithoutName = System.IO.Path.GetDirectoryName(fd.FileName);
            }
            // Logged even when the dialog is cancelled; the file chosen before then stays in use.
            CreateLogTxt($"操作：选择原始数据{filePathWithName}", "order");
        }
        #endregion
        #region 时间悬浮说明文本
        public void CreateLogTxt(string message, string name)
        {
            DateTime date = DateTime.Now;
            // Invoke runs the update on the UI thread and blocks the caller until it finishes, so
            // the parse threads can call this.
            this.Invoke(new Action(() =>
            {
                #region 消息栏刷新
                try
                {
                    toolStripLabe_messege.Image = this.imageList_messge.Images[0];
                    toolStripLabel_messge.ForeColor = Color.Black;
                    // The status bar shows only the newest message with its own HH:mm:ss.fff time;
                    // earlier messages are overwritten.
                    toolStripLabel_messge.Text = $"{DateTime.Now.ToString("HH:mm:ss.fff")} {message}";
                }
                catch (Exception ex)
                {
                    string mess = ex.Message;
                }
                #endregion
            }));
            
        }
        #endregion
        private string CreateUserDataCSV(string name, string value,DateTime now,bool first)
        {
            try
            {
                // CSVs go in the folder of the raw data file.
                savefilePath = filePathWithoutName;
                //判断文件路径否存在，不存在就创建
                if (!Directory.Exists(savefilePath))
                {
                    Directory.CreateDirectory(savefilePath);
                }
                string savefileroad = $@"{savefilePath}\{name}.csv";
                string savefilename = name;
                if (first)
                {
                    int i = 1;
                    // On a first write an existing name gets a counter: with "X.csv" and
                    // "X(1).csv" present, this writes "X(2).csv" and returns "X(2)".
                    while (File.Exists(savefileroad))
                    {
                        savefilename = $@"{name}({i})";
                        savefileroad = $@"{savefilePath}\{name}({i}).csv";
                        i++;
                    }
                }
                
                string ss = "";
                bool newFile = !File.Exists(savefileroad);
                //向CSV文件中写入数据
                StreamWriter sw = new StreamWriter(savefileroad, true, System.Text.Encoding.UTF8);
                // The header row is written only when the file is new, so appended runs keep one
                // header.
                if (newFile)
                {
                    ss = $"Time,{name}";
                    sw.WriteLine(ss);
                }
                // The row time is the frame's log time, given to four decimal places of a second.
                ss = $"{now.ToString("HH:mm:ss.ffff")},{value}";
                sw.WriteLine(ss);
                sw.Close();
                return savefilename;
            }
            catch {
                // Any failure gives "", and the row isn't written.
                return "";
            }

        }
        #endregion
        #endregion
    }
}
