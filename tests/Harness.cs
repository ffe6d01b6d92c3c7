using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TalsaRia;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A temporary working folder as the program expects it: System/ini.xml naming a project that
    /// lies in {name}/{name}.xml. It becomes the current directory while it lives.
    /// </summary>
    public sealed class WorkFolder : IDisposable
    {
        private readonly string previous = Environment.CurrentDirectory;

        public WorkFolder(string project = "Demo", params string[] others)
        {
            Path = Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "talsaria-" + Guid.NewGuid().ToString("N"))).FullName;
            Directory.CreateDirectory(System.IO.Path.Combine(Path, "System"));
            string ini = File.ReadAllText(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(WorkFolder).Assembly.Location), "System", "ini.xml")).Replace("<projectname></projectname>", $"<projectname>{project}</projectname>");
            File.WriteAllText(System.IO.Path.Combine(Path, "System", "ini.xml"), ini);
            foreach (string name in others.Concat(new[] { project }).Where(n => n != ""))
            {
                Directory.CreateDirectory(System.IO.Path.Combine(Path, name));
                File.Copy(Data(name + ".xml"), ProjectFile(name));
            }
            Environment.CurrentDirectory = Path;
        }

        public string Path { get; }

        public string ProjectFile(string name) => System.IO.Path.Combine(Path, name, name + ".xml");

        public static string Data(string name) => System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(WorkFolder).Assembly.Location), "data", name);

        public void Dispose()
        {
            Environment.CurrentDirectory = previous;
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Reaches the forms' private parts and answers the dialogs that the program opens.
    /// </summary>
    public static class Ui
    {
        private const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, All);
                if (f != null) return (T)f.GetValue(o);
                PropertyInfo p = t.GetProperty(name, All);
                if (p != null) return (T)p.GetValue(o);
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }

        public static void Set(object o, string name, object value) => o.GetType().GetField(name, All).SetValue(o, value);

        public static object Call(object o, string name, params object[] args)
        {
            Type t = o.GetType();
            while (t.GetMethod(name, All | BindingFlags.DeclaredOnly) == null) t = t.BaseType;
            return t.GetMethod(name, All | BindingFlags.DeclaredOnly).Invoke(o, args);
        }

        public static void Pump(int rounds = 20)
        {
            for (int i = 0; i < rounds; i++)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>Pumps messages until the condition holds, so that worker threads can Invoke.</summary>
        public static void PumpUntil(Func<bool> done, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Pump(1);
            }
            Pump();
        }

        /// <summary>
        /// Runs the action; each form that opens meanwhile (a MessageBox, a file dialog, a help
        /// window) is handed to answer, which closes it. Returns the forms' descriptions.
        /// </summary>
        public static List<string> Answering(Func<Form, string> answer, Action action)
        {
            List<string> answers = new List<string>();
            HashSet<Form> handled = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (f.Modal && f.Visible && handled.Add(f))
                        {
                            answers.Add(answer(f));
                        }
                    }
                };
                timer.Start();
                action();
                Pump();
            }
            return answers;
        }

        /// <summary>The text of a MessageBox, which is then closed.</summary>
        public static string CloseMessageBox(Form f)
        {
            string text = Get<string>(f, "msgbox_text");
            f.DialogResult = DialogResult.OK;
            return text;
        }

        /// <summary>
        /// Answers Mono's file dialog as the user does: the file name is typed and Open clicked.
        /// Returns the folder the dialog started in, with '/' for '\\'.
        /// </summary>
        public static Func<Form, string> ChooseFile(string file) => f =>
        {
            FileDialog dialog = Get<FileDialog>(f, "owner");
            Get<ComboBox>(dialog, "fileNameComboBox").Text = file;
            Call(dialog, "OnClickOpenSaveButton", null, EventArgs.Empty);
            return dialog.InitialDirectory.Replace('\\', '/');
        };

        public static FormMain StartMain()
        {
            FormMain fm = new FormMain();
            fm.Show();
            Pump();
            return fm;
        }
    }
}

namespace Tests
{
    /// <summary>Raw log lines and the program's parse pass, as the menu starts it.</summary>
    public static class RawLog
    {
        /// <summary>One log line: the time, then the frame's bytes padded to 48, each with a space.</summary>
        public static string Line(string time, params int[] frame)
        {
            int[] bytes = frame.Concat(Enumerable.Repeat(0, Math.Max(0, 48 - frame.Length))).ToArray();
            return time + " " + string.Concat(bytes.Select(b => b.ToString("X2") + " "));
        }

        /// <summary>A frame of the Demo project's 温控 module (addr 01): 温度 = t / 100, 电流 = c / 10.</summary>
        public static string Tmp(string time, int t, int c) => Line(time, 0xAA, 0x55, 0x01, 0x00, t & 0xFF, t >> 8, c & 0xFF, c >> 8);

        /// <summary>A frame of the Demo project's 驱动 module (addr 02, PFAB) with the given frame number.</summary>
        public static string Pfab(string time, int frame, int b4, int b5) => Line(time, 0xAA, 0x55, 0x02, frame, b4, b5);

        public static string Write(WorkFolder work, params string[] lines)
        {
            string file = Path.Combine(work.Path, "raw.txt");
            File.WriteAllText(file, string.Join("\r\n", lines) + "\r\n");
            return file;
        }

        /// <summary>Chooses the log as the dialog would and runs 解析、保存并绘图 to its end.</summary>
        public static List<string> Parse(FormMain fm, string file, string from = "00:00:00", string to = "23:59:59")
        {
            Ui.Set(fm, "filePathWithName", file);
            Ui.Set(fm, "filePathWithoutName", Path.GetDirectoryName(file));
            Ui.Get<TextBox>(fm, "textBox4").Text = from;
            Ui.Get<TextBox>(fm, "textBox5").Text = to;
            List<string> shown = Ui.Answering(Ui.CloseMessageBox, () => Ui.Get<ToolStripMenuItem>(fm, "保存提取数据ToolStripMenuItem").PerformClick());
            Ui.PumpUntil(() => !Ui.Get<Thread>(fm, "SaveDataThread").IsAlive && !Ui.Get<Thread>(fm, "CurveThread").IsAlive);
            return shown;
        }

        public static string[] Csv(WorkFolder work, string name) => File.ReadAllLines(Path.Combine(work.Path, name + ".csv"));
    }
}
