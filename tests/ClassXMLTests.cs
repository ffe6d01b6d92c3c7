/*
 * Exercises ClassXML's readers and writers against files in a temporary folder that each test
 * instance creates and Dispose deletes. Project files are written, read back and compared field by
 * field. Module files are turned into commands, and ini settings and auto-send lists are
 * round-tripped. Generic node queries are checked against small inline documents. The File helper
 * builds paths under the folder and optionally seeds their contents, while Com builds commands
 * that share fixed fields. Address encryption writes beside the application's startup path
 * instead, so that test deletes its own files in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using TalsaRia;
using Xunit;
using static TalsaRia.ClassProject;

namespace Tests
{
    public sealed class ClassXMLTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so each test gets its own folder; the
        /// N-format GUID keeps names unique and hyphen-free.
        /// </summary>
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "talsaria-xml-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly ClassXML xml = new ClassXML();

        /// <summary>
        /// The recursive delete removes every file a test left, including those written before a
        /// failed assertion.
        /// </summary>
        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>
        /// Returns a path under the test folder; the file is created only when text is given, so
        /// missing-file cases just pass a name.
        /// </summary>
        private string File(string name, string text = null)
        {
            string path = Path.Combine(dir, name);
            // System.IO.File is spelled out because the method named File hides the type's simple
            // name inside this class.
            if (text != null) System.IO.File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Only index 7 gets curve true and savedata false, and every other index gets the reverse,
        /// so a round trip can tell the two flags apart.
        /// </summary>
        private static Command Com(string index, string type, string remark, string value, List<string> option, List<double> muli) => new Command
        {
            index = index, addr = "0x01", frameNum = 2, name = "n" + index, Comremark = remark, code = new List<string> { "01", "03" },
            length = 2, strat = 4, signed = 1, muli = muli, value = value, high = "9", low = "0", unit = "V", folderName = "f",
            pageName = "p", paramType = type, Option = option, bit = 3, curve = index == "7", savedata = index != "7", help = "h" + index, paramLevel = 2
        };

        [Fact]
        public void ProjectRoundTrips()
        {
            // One module with three commands: two options with two multipliers, one option with
            // one multiplier, and neither list at all.
            Project project = new Project { name = "P", mainctrcard = true, module = new List<Module> { new Module {
                type = "PFAB", model = "M1", Remark = "驱动", addr = "0x02", LDmodule = true, LDindex = "3", LDcondition = false, LDtimetap = 5, connecterr = true,
                commands = new List<Command> {
                    Com("7", "GetOption", "模式", "5", new List<string> { "内", "外" }, new List<double> { 0.1, 10 }),
                    Com("8", "SaveNum", "次数", "42", new List<string> { "x" }, new List<double> { 1 }),
                    Com("9", "GetNum", "功率百分比", "80", null, null) } } } };
            // No text is passed, so the file does not exist until the writer creates it.
            string path = File("p.xml");
            Assert.True(xml.WriteProjectXML(path, project));
            string text = System.IO.File.ReadAllText(path);
            // The written XML stores booleans as 1 and joins the code list with commas.
            Assert.Contains("<mainctrcard>1</mainctrcard>", text);
            Assert.Contains("<code>01,03</code>", text);

            Project back = xml.ReadProjectXML(path);
            Assert.Equal(("P", true), (back.name, back.mainctrcard));
            Module m = back.module.Single();
            // connectstate is never set on the source module and comes back false.
            Assert.Equal(("PFAB", "M1", "驱动", "0x02", true, "3", false, 5, true, false), (m.type, m.model, m.Remark, m.addr, m.LDmodule, m.LDindex, m.LDcondition, m.LDtimetap, m.connecterr, m.connectstate));
            Command[] c = m.commands.ToArray();
            // Indexes come back padded to three digits, so 7 becomes 007.
            Assert.Equal(new[] { "007", "008", "009" }, c.Select(x => x.index));
            // Every command takes its module's Remark as Moduleremark.
            Assert.Equal(new[] { "驱动" }, c.Select(x => x.Moduleremark).Distinct());
            // The GetOption command's value 5 reads back empty, while the SaveNum and GetNum
            // values survive.
            Assert.Equal(new[] { "", "42", "80" }, c.Select(x => x.value));
            Assert.Equal(new[] { "内", "外" }, c[0].Option);
            // The SaveNum command's single option comes back null; only the GetOption command
            // keeps its list.
            Assert.Null(c[1].Option);
            Assert.Equal(new[] { 0.1, 10 }, c[0].muli);
            // A null multiplier list reads back as an empty list, not null.
            Assert.Empty(c[2].muli);
            Assert.Equal(new[] { "01", "03" }, c[0].code);
            Assert.Equal((true, false, false, true), (c[0].curve, c[0].savedata, c[1].curve, c[1].savedata));
            Assert.Equal((2, 4, 1, 3, 2, "h7", "f", "p", "V"), (c[0].frameNum, c[0].strat, c[0].signed, c[0].bit, c[0].paramLevel, c[0].help, c[0].folderName, c[0].pageName, c[0].unit));
        }

        [Fact]
        public void ProjectErrorsGiveFalseOrAnEmptyProject()
        {
            // This command has a null value and null option and multiplier lists; the writer is
            // expected to return false and leave no file behind.
            Project bad = new Project { name = "P", module = new List<Module> { new Module { type = "T", model = "M", Remark = "R", addr = "0x01", LDindex = "0",
                commands = new List<Command> { Com("1", "GetNum", "x", null, null, null) } } } };
            Assert.False(xml.WriteProjectXML(File("bad.xml"), bad));
            Assert.False(System.IO.File.Exists(File("bad.xml")));
            // A missing file still yields a Project, but its module list is null.
            Assert.Null(xml.ReadProjectXML(File("none.xml")).module);
            // A file holding only a name under the ProjectFlie root reads back with both name and
            // module null, so a partial file gives no partial project.
            Project partial = xml.ReadProjectXML(File("partial.xml", "<ProjectFlie><name>Q</name></ProjectFlie>"));
            Assert.Equal((null, null), (partial.name, partial.module));
        }

        [Fact]
        public void ModuleFileBuildsCommands()
        {
            // {0} takes the multiplier text and {1} the parameter type; addr 0x05 and frameNum 3
            // sit in the file itself.
            string command = "<command><addr>0x05</addr><frameNum>3</frameNum><name>电压</name><code>01,02</code><length>2</length><strat>4</strat><signed>0</signed>"
                + "<muli>{0}</muli><high>1</high><low>0</low><unit>V</unit><folderName>f</folderName><pageName>p</pageName><paramType>{1}</paramType>"
                + "<option>a,b</option><bit>0</bit><paramLevel>1</paramLevel><help>h</help></command>";
            // The file is named after the module's model, which is how ReadModuleXML finds it in
            // the folder.
            File("M1.xml", "<module><commands>" + string.Format(command, "0.1", "GetOption") + string.Format(command, "0.1,10", "GetNum") + "</commands></module>");
            Module module = new Module { type = "MCB", model = "M1", Remark = "R", addr = "0x09" };
            Command[] mcb = xml.ReadModuleXML(dir, module).ToArray();
            // Indexes are numbered from 000 in file order.
            Assert.Equal(new[] { "000", "001" }, mcb.Select(c => c.index));
            Assert.Equal(new[] { "0x05", "0x05" }, mcb.Select(c => c.addr));
            // For an MCB module the file's addr is kept but frameNum reads as 0.
            Assert.Equal(new[] { 0, 0 }, mcb.Select(c => c.frameNum));
            // A single multiplier 0.1 comes back as two entries, 0.1 and 0.1, while a two-entry
            // list stays as given.
            Assert.Equal(new[] { 0.1, 0.1 }, mcb[0].muli);
            Assert.Equal(new[] { 0.1, 10 }, mcb[1].muli);
            Assert.Equal(new[] { "a", "b" }, mcb[0].Option);
            Assert.Null(mcb[1].Option);
            // The file's name becomes Comremark and the module's Remark becomes Moduleremark.
            Assert.Equal(("电压", "R", false, ""), (mcb[0].Comremark, mcb[0].Moduleremark, mcb[0].curve, mcb[0].value));
            // For a Ramp-Fire module the module's addr 0x09 replaces the file's 0x05, and the
            // file's frameNum 3 is kept.
            module.type = "Ramp-Fire";
            Command[] framed = xml.ReadModuleXML(dir, module).ToArray();
            Assert.Equal(new[] { "0x09", "0x09" }, framed.Select(c => c.addr));
            Assert.Equal(new[] { 3, 3 }, framed.Select(c => c.frameNum));
            // A missing model file and an empty commands element both give an empty list.
            Assert.Empty(xml.ReadModuleXML(dir, new Module { model = "none" }));
            File("E.xml", "<module><commands/></module>");
            Assert.Empty(xml.ReadModuleXML(dir, new Module { model = "E" }));
        }

        [Fact]
        public void IniSettingsRoundTrip()
        {
            // Starts from the ini.xml template copied next to the test assembly, so every element
            // the writer fills already exists.
            string ini = File("ini.xml", System.IO.File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(ClassXMLTests).Assembly.Location), "System", "ini.xml")));
            ClassProject.System system = new ClassProject.System { BaudRate = 9600, autoload = true, projectname = "Demo", permission = Permission.Client, splitterDistance5 = 7 };
            Assert.True(xml.WriteiniXML(ini, system));
            Assert.Equal("Demo", xml.ReadIniXML(ini, new ClassProject.System()).projectname);
            // The parent of the first node returned by the static ReadXMLValue overload is taken
            // as the settings root, so the raw stored text can be read.
            XmlElement root = ClassXML.ReadXMLValue(ini)[0].ParentNode as XmlElement;
            // Booleans are stored as 1 and the permission enum by its name.
            Assert.Equal(("9600", "1", "Client", "7"), (root["baudrate"].InnerText, root["autoload"].InnerText, root["permission"].InnerText, root["splitterDistance5"].InnerText));
            // Writing an empty project name leaves the stored Demo in place.
            system.projectname = "";
            xml.WriteiniXML(ini, system);
            Assert.Equal("Demo", xml.ReadIniXML(ini, new ClassProject.System()).projectname);
            string flat = File("flat.xml", "<ini><baudrate>1</baudrate></ini>");
            // An empty value leaves the flat file unchanged, byte for byte.
            xml.ChangeXMLValue(flat, "ini", "baudrate", "");
            Assert.Equal("<ini><baudrate>1</baudrate></ini>", System.IO.File.ReadAllText(flat));
            ClassProject.System kept = new ClassProject.System { projectname = "old" };
            // A missing ini file raises a message box, which the harness closes, and the returned
            // object keeps the projectname of the object passed in.
            Assert.Equal(new[] { "未找到系统配置文件" }, Ui.Answering(Ui.CloseMessageBox, () => kept = xml.ReadIniXML(File("none.xml"), kept)));
            Assert.Equal("old", kept.projectname);
        }

        [Fact]
        public void AutoSendRoundTripsAndLoadsAsDataSet()
        {
            string path = File("auto.xml");
            // The first message holds a newline, so the round trip checks that multi-line text
            // survives.
            ClassXML.WriteAutoSendXML(path, new List<AutoSend> {
                new AutoSend { SendChecked = true, SendOrder = "55 AA", SendInterval = 100, SendMessage = "a\nb" },
                new AutoSend { SendChecked = false, SendOrder = "01", SendInterval = 5, SendMessage = "" } });
            AutoSend[] back = ClassXML.ReadAutoSendXML(path).ToArray();
            Assert.Equal((true, "55 AA", 100, "a\nb"), (back[0].SendChecked, back[0].SendOrder, back[0].SendInterval, back[0].SendMessage));
            Assert.Equal((false, "01", 5), (back[1].SendChecked, back[1].SendOrder, back[1].SendInterval));
            // The same file loads as a DataSet whose autosend table has one row per entry, in
            // order.
            DataTable table = xml.XML2DataSet(path).Tables["autosend"];
            Assert.Equal(new[] { "55 AA", "01" }, table.Rows.Cast<DataRow>().Select(r => (string)r["SendOrder"]));
            // Unlike the other readers, a missing file throws here.
            Assert.Throws<FileNotFoundException>(() => xml.XML2DataSet(File("none.xml")));
        }

        [Fact]
        public void NodeListsAreCollected()
        {
            string path = File("n.xml", "<r><a><x>1</x><y>2</y></a><b><z/></b><a><x>3</x></a></r>");
            // One child list per matching element: the two a elements have 2 and 1 children.
            Assert.Equal(new[] { 2, 1 }, xml.ReadXMLValue(path, "a").Select(l => l.Count));
            Assert.Empty(xml.ReadXMLValue(path, "c"));
            // Lists the children of every element under the root, a, b and a again, giving 2, 1
            // and 1; the empty z counts as b's one child.
            Assert.Equal(new[] { 2, 1, 1 }, xml.ReadXMLValueList(path).Select(l => l.Count));
            Assert.Empty(xml.ReadXMLValueList(File("none.xml")));
            // The name is taken as an XPath expression, and each list holds one book's children,
            // so [1] is its name.
            List<XmlNodeList> books = xml.ReadXMLValue1(File("b.xml", "<r><book><index>1</index><name>A</name></book><book><index>2</index><name>B</name></book></r>"), "//book");
            Assert.Equal(new[] { "A", "B" }, books.Select(l => l[1].InnerText));
        }

        [Fact]
        public void EncryptedAddrDecryptsBack()
        {
            string name = "t" + Guid.NewGuid().ToString("N");
            // Encryption writes en plus the name, and decryption writes the bare name, both in the
            // startup folder; the GUID name avoids clashes there.
            string encrypted = Path.Combine(Application.StartupPath, "en" + name + ".xml");
            string decrypted = Path.Combine(Application.StartupPath, name + ".xml");
            try
            {
                xml.fileEncryption(File("plain.xml", "<m><addr>0x05</addr><addr>0x06</addr></m>"), name);
                string text = System.IO.File.ReadAllText(encrypted);
                // Only the first addr is encrypted: 0x05 disappears while the second, 0x06, stays
                // plain.
                Assert.Contains("EncryptedData", text);
                Assert.DoesNotContain("0x05", text);
                Assert.Contains("<addr>0x06</addr>", text);
                xml.fileDecryption(name);
                // Decryption restores the original text exactly.
                Assert.Equal("<m><addr>0x05</addr><addr>0x06</addr></m>", System.IO.File.ReadAllText(decrypted));
            }
            finally
            {
                System.IO.File.Delete(encrypted);
                System.IO.File.Delete(decrypted);
            }
        }
    }
}
