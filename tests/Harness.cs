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

        public static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, All).Invoke(o, args);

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
            List<string> seen = new List<string>();
            HashSet<Form> before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!before.Contains(f) && f.Visible && !seen.Contains(f.GetHashCode().ToString()))
                        {
                            seen.Add(f.GetHashCode().ToString());
                            seen.Add(answer(f));
                        }
                    }
                };
                timer.Start();
                action();
                Pump();
            }
            return seen.Where((s, i) => i % 2 == 1).ToList();
        }

        /// <summary>The text of a MessageBox, which is then closed.</summary>
        public static string CloseMessageBox(Form f)
        {
            string text = Get<string>(f, "msgbox_text");
            f.DialogResult = DialogResult.OK;
            return text;
        }

        /// <summary>
        /// Answers a file dialog as the user would: the dialog's start folder is returned, the
        /// file is set as chosen and the dialog ends with OK.
        /// </summary>
        public static Func<Form, string> ChooseFile(string file) => f =>
        {
            FileDialog dialog = Get<FileDialog>(f, "owner");
            string start = dialog.InitialDirectory;
            dialog.FileName = file;
            f.DialogResult = DialogResult.OK;
            return start;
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
