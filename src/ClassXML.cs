/*
 * Reads and writes the program's XML files. A project file has a ProjectFlie root that holds
 * modules, and each module holds commands. A module definition file seeds the commands of one
 * module. The other files are an "ini" settings file and a list of auto-send entries. Writers
 * build a new XmlDocument in memory and save it, while readers load one and map element text onto
 * the ClassProject types, turning "1"/"0" into booleans and comma-joined text into lists. The
 * generic helpers (LoadXML, the ReadXMLValue variants, ChangeXMLValue) handle loading and
 * single-value edits for the settings methods, and a last pair encrypts the first addr element of
 * a file with Rijndael and reverses that.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace TalsaRia
{
    /// <summary>
    /// Holds no fields, so nothing carries over between calls and every read or write goes back to
    /// disk.
    /// </summary>
    public class ClassXML
    {
        /// <summary>
        /// 写入ProjectXML文档
        /// </summary>
        /// <param name="path"></param>
        /// <param name="project"></param>
        /// <returns></returns>
        public bool WriteProjectXML(string path,ClassProject.Project project)
        {
            // The whole tree is built before Save, so an exception part way through, such as a
            // null list or ToString on a null field, leaves any existing file untouched and
            // returns false. Element names here must stay in step with ReadProjectXML, including
            // the spellings "ProjectFlie" and "strat", or the reader will not find them.
            try
            {
                //创建成一个xml对象
                XmlDocument doc = new System.Xml.XmlDocument();

                //创建最上层声明语句.
                XmlDeclaration xmldecl;
                xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
                doc.AppendChild(xmldecl);
                //创建一个根节点参数，创建中会有包含一个根节点的结构
                XmlElement root = doc.CreateElement("ProjectFlie"); //生成根节点
                doc.AppendChild(root);

                //生成工程名称，用户参数集
                XmlElement name = doc.CreateElement("name");
                root.AppendChild(name);
                name.InnerText = project.name;

                //是否控制卡参数
                name = doc.CreateElement("mainctrcard");
                root.AppendChild(name);
                // Booleans are stored as "1"/"0", and the reader treats only "1" as true.
                name.InnerText = project.mainctrcard ? "1" : "0";

                // Writes one "module" element per module in list order, and ReadProjectXML
                // restores them in that same order.
                for (int i = 0; i < project.module.Count(); i++)
                {
                    name = doc.CreateElement("module");
                    XmlElement module = doc.CreateElement("type");
                    name.AppendChild(module);
                    // The reader looks children up by name with node["type"] and similar, so the
                    // order of these child elements does not matter to it, but every one of them
                    // must be present.
                    module.InnerText = project.module[i].type;

                    module = doc.CreateElement("model");
                    name.AppendChild(module);
                    module.InnerText = project.module[i].model.ToString();

                    module = doc.CreateElement("remark");
                    name.AppendChild(module);
                    module.InnerText = project.module[i].Remark.ToString();

                    module = doc.CreateElement("addr");
                    name.AppendChild(module);
                    module.InnerText = project.module[i].addr.ToString();


                    module = doc.CreateElement("LDmodule");
                    name.AppendChild(module);
                    module.InnerText = project.module[i].LDmodule ? "1" : "0";


                    module = doc.CreateElement("LDindex");
                    name.AppendChild(module);
                    module.InnerText = project.module[i].LDindex.ToString();

                    module = doc.CreateElement("LDcondition");
                    name.AppendChild(module);
                    module.InnerText =project.module[i].LDcondition?"1":"0";


                    module = doc.CreateElement("LDtimetap");
                    name.AppendChild(module);
                    module.InnerText = project.module[i].LDtimetap.ToString();

                    module = doc.CreateElement("connecterr");
                    name.AppendChild(module);
                    module.InnerText = project.module[i].connecterr ? "1" : "0";


                    // Each command gets its own "commands" element directly under the module, so a
                    // module with three commands has three sibling "commands" elements, and the
                    // reader collects them with SelectNodes("commands").
                    for (int k = 0; k < project.module[i].commands.Count; k++)
                    {
                        module = doc.CreateElement("commands");
                        XmlElement Child = doc.CreateElement("index");
                        module.AppendChild(Child);
                        Child.InnerText = project.module[i].commands[k].index.ToString();

                        //站号 
                        Child = doc.CreateElement("addr");
                        module.AppendChild(Child);
                        Child.InnerText = project.module[i].commands[k].addr.ToString();

                        Child = doc.CreateElement("frameNum");
                        module.AppendChild(Child);
                        Child.InnerText = project.module[i].commands[k].frameNum.ToString();

                        Child = doc.CreateElement("name");
                        module.AppendChild(Child);
                        Child.InnerText = project.module[i].commands[k].name.ToString();

                        //标签
                        Child = doc.CreateElement("Comremark");
                        module.AppendChild(Child);
                        Child.InnerText = project.module[i].commands[k].Comremark.ToString();

                        //指令
                        Child = doc.CreateElement("code");
                        module.AppendChild(Child);
                        // The code list is joined with commas, e.g. ["01","03","00"] becomes
                        // "01,03,00". The reader splits on commas and drops empty entries, so
                        // entries must be non-empty and contain no comma to come back unchanged.
                        Child.InnerText = string.Join(",", project.module[i].commands[k].code.ToArray());

                        //字段长度
                        Child = doc.CreateElement("length");
                        module.AppendChild(Child);
                        Child.InnerText = project.module[i].commands[k].length.ToString();

                        //起始位
                        Child = doc.CreateElement("strat");
                        module.AppendChild(Child);
                        Child.InnerText = project.module[i].commands[k].strat.ToString();

                        //有无正负号
                        Child = doc.CreateElement("signed");
                        module.AppendChild(Child);
                        Child.InnerText = project.module[i].commands[k].signed.ToString();

                        Child = doc.CreateElement("muli");
                        module.AppendChild(Child);
                        // A null factor list is written as empty text, which the reader turns into
                        // an empty list rather than null.
                        if (project.module[i].commands[k].muli == null)
                        {
                            Child.InnerText = "";
                        }
                        else
                        {
                            Child.InnerText = string.Join(",", project.module[i].commands[k].muli.ToArray());
                        }

                        Child = doc.CreateElement("value");
                        module.AppendChild(Child);
                        // Value is always written, but ReadProjectXML keeps it only for some
                        // parameter types and clears it for the rest.
                        Child.InnerText = project.module[i].commands[k].value.ToString();

                        Child = doc.CreateElement("high");
                        module.AppendChild(Child);
                        Child.InnerText = project.module[i].commands[k].high.ToString();

                        Child = doc.CreateElement("low");
                        module.AppendChild(Child);
                        Child.InnerText = project.module[i].commands[k].low;

                        Child = doc.CreateElement("unit");
                        module.AppendChild(Child);
                        Child.InnerText = project.module[i].commands[k].unit.ToString();

                        Child = doc.CreateElement("folderName");
                        module.AppendChild(Child);
                        Child.InnerText = project.module[i].commands[k].folderName;

                        Child = doc.CreateElement("pageName");
                        module.AppendChild(Child);
                        Child.InnerText = project.module[i].commands[k].pageName;

                        Child = doc.CreateElement("paramType");
                        module.AppendChild(Child);
                        Child.InnerText = project.module[i].commands[k].paramType;

                        Child = doc.CreateElement("Option");
                        module.AppendChild(Child);
                        // A null option list is written as empty text, in the same way as the
                        // factor list.
                        if (project.module[i].commands[k].Option == null)
                        {
                            Child.InnerText = "";
                        }
                        else
                        {
                            Child.InnerText = string.Join(",", project.module[i].commands[k].Option.ToArray());
                        }

                        Child = doc.CreateElement("bit");
                        module.AppendChild(Child);
                        Child.InnerText = project.module[i].commands[k].bit.ToString();

                        //曲线信息
                        Child = doc.CreateElement("curve");
                        module.AppendChild(Child);
                        Child.InnerText = project.module[i].commands[k].curve ? "1" : "0";

                        //波形记录
                        Child = doc.CreateElement("savedata");
                        module.AppendChild(Child);
                        Child.InnerText = project.module[i].commands[k].savedata ? "1" : "0";

                        Child = doc.CreateElement("help");
                        module.AppendChild(Child);
                        Child.InnerText = project.module[i].commands[k].help;

                        Child = doc.CreateElement("paramLevel");
                        module.AppendChild(Child);
                        Child.InnerText = project.module[i].commands[k].paramLevel.ToString();


                        // The command element is attached to its module only after all its
                        // children are filled, and the module is attached to the root in the same
                        // way.
                        name.AppendChild(module);
                    }
                    root.AppendChild(name);
                }
                // Save overwrites whatever is at the path and runs only after the whole tree is
                // built.
                doc.Save(path);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 读XML，目的在将模组的xml文件转换为程序可以运行的命令
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public ClassProject.Project ReadProjectXML(string path)
        {
            // An empty project is returned on a missing file and on any failure, so callers cannot
            // tell these apart. In both cases name and module are null.
            ClassProject.Project project = new ClassProject.Project();
            //如果文件不存在,直接返回空值
            try
            {
                // A missing file gives back the empty project without throwing.
                if (System.IO.File.Exists(path))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(path);

                    // The XPath is relative to the document node, so it matches the name child of
                    // a root element named ProjectFlie. If no such element exists, nodeList[0] is
                    // null, and the InnerText access throws into the catch.
                    XmlNodeList nodeList = doc.SelectNodes("ProjectFlie/name");
                    if (nodeList != null)
                        project.name = nodeList[0].InnerText;
                    else
                        return project;

                    //是否控制卡参数
                    nodeList = doc.SelectNodes("ProjectFlie/mainctrcard");
                    // A missing "mainctrcard" element also ends in the catch.
                    project.mainctrcard = nodeList[0].InnerText == "1";

                    XmlNodeList nodeList1 = doc.SelectNodes("ProjectFlie/module");
                    // The list is created before the loop, so a project file with no module
                    // elements loads with an empty module list rather than null.
                    project.module = new List<ClassProject.Module>();
                    if (nodeList1 != null)
                        foreach (XmlNode node in nodeList1)
                        {
                            // Each module node gets its own Module and commands list.
                            ClassProject.Module module = new ClassProject.Module();
                            module.commands = new List<ClassProject.Command>();
                            // A missing child element throws here, and the catch returns an empty
                            // project rather than the modules added before this one.
                            module.type = node["type"].InnerText;
                            module.model = node["model"].InnerText;
                            module.Remark = node["remark"].InnerText;
                            module.addr = node["addr"].InnerText;
                            module.LDmodule = (node["LDmodule"].InnerText == "1");
                            module.LDindex = node["LDindex"].InnerText;
                            module.LDcondition = (node["LDcondition"].InnerText == "1");
                            module.LDtimetap = int.Parse(node["LDtimetap"].InnerText);
                            module.connecterr = (node["connecterr"].InnerText == "1");
                            // Connection, run and error states are runtime flags that are not
                            // stored in the file, so every loaded module starts with all three
                            // false.
                            module.connectstate = false;
                            module.runstate = false;
                            module.errstate = false;
                            // Every "commands" child of the module is one command, read in
                            // document order.
                            XmlNodeList nodes = node.SelectNodes("commands");
                            foreach (XmlNode subNode in nodes)
                            {

                                XmlNodeList childNodeList = subNode.ChildNodes;
                                if (childNodeList != null)
                                {
                                    ClassProject.Command command = new ClassProject.Command();
                                    // Pads the index to three digits: "7" becomes "007" and "12"
                                    // becomes "012", while longer values stay unchanged.
                                    command.index = subNode["index"].InnerText.PadLeft(3, '0');
                                    command.addr = subNode["addr"].InnerText;
                                    command.frameNum = int.Parse(subNode["frameNum"].InnerText);
                                    // The module's remark is copied onto each command, since the
                                    // file stores it only once per module.
                                    command.Moduleremark = module.Remark;
                                    command.Comremark = subNode["Comremark"].InnerText;
                                    command.name = subNode["name"].InnerText;
                                    //将字符串转List<string>后缀
                                    command.code = subNode["code"].InnerText.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                    command.length = int.Parse(subNode["length"].InnerText);
                                    command.strat = int.Parse(subNode["strat"].InnerText);
                                    command.signed = int.Parse(subNode["signed"].InnerText);
                                    //将字符串转List<double>，后缀处理
                                    command.muli = subNode["muli"].InnerText.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList().ConvertAll(s => Convert.ToDouble(s));
                                    
                                    command.high = subNode["high"].InnerText;
                                    command.low = subNode["low"].InnerText;
                                    command.unit = subNode["unit"].InnerText;
                                    command.folderName = subNode["folderName"].InnerText;
                                    command.pageName = subNode["pageName"].InnerText;
                                    command.paramType = subNode["paramType"].InnerText;
                                    // A stored value survives loading only when paramType is
                                    // "SaveNum" or the label equals the literal compared here;
                                    // every other command starts with an empty value.
                                    if (command.paramType == "SaveNum" || command.Comremark == "功率百分比")
                                    {
                                        command.value = subNode["value"].InnerText;
                                    }
                                    else
                                    {
                                        command.value = "";
                                    }
                                    // Only the option and code parameter types get an option list,
                                    // split the same way as the code list. Every other type gets
                                    // null even when the file holds option text.
                                    if (command.paramType == "SetOption" || command.paramType == "GetOption" || command.paramType == "GetOptions" || command.paramType =="SetCode" || command.paramType == "GetCode")//有参数选项
                                    {
                                        command.Option = subNode["Option"].InnerText.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                    }
                                    else if (command.paramType == "SetOptions")
                                    {
                                        command.Option = subNode["Option"].InnerText.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                    }
                                    else
                                    {
                                        command.Option = null;
                                    }
                                    command.bit = int.Parse(subNode["bit"].InnerText);
                                    //曲线信息
                                    command.curve = subNode["curve"].InnerText == "1";
                                    //波形记录
                                    command.savedata = subNode["savedata"].InnerText == "1";
                                    // Save time is not stored in the file and always starts at 0
                                    // after loading.
                                    command.savetime = 0;
                                    command.paramLevel = int.Parse(subNode["paramLevel"].InnerText);
                                    if (subNode["help"].InnerText != null)
                                    {
                                        command.help = subNode["help"].InnerText;
                                    }
                                    // The command is added only after every field parsed, so a
                                    // parse failure adds nothing and lands in the catch.
                                    module.commands.Add(command);
                                }
                            }
                            // The module is added after all its commands, so project.module never
                            // holds a half-read module.
                            project.module.Add(module);
                        }
                    return project;
                }
                else
                    return project;
            }
            catch
            {
                return new ClassProject.Project();
            }
        }
        /// <summary>
        /// 读取module.xml文件，并且赋值给Command类型的List
        /// </summary>
        /// <param name="modulePath"></param>
        /// <param name="module"></param>
        /// <returns></returns>
        public List<ClassProject.Command> ReadModuleXML(string modulePath,ClassProject.Module module)
        {
            // Nothing here is caught, so a missing tag (GetElementsByTagName(...)[0] is null) or
            // an unparsable number throws to the caller. A missing file only gives an empty list.
            List<ClassProject.Command> commands = new List<ClassProject.Command>();
            ClassProject.Command command = new ClassProject.Command();
            // The module definition file is named after the module's model, e.g. folder "Mods"
            // and model "A1" give "Mods\A1.xml".
            modulePath = modulePath + "\\" + module.model + ".xml";
            // ReadXMLValueList returns the child lists of each child of the root. Only the first
            // of them is used, so the file's layout is a root, then one container element, then
            // one element per command.
            List<System.Xml.XmlNodeList> nodelist = ReadXMLValueList(modulePath);
            // Returns an empty list when the file is missing or has no container, or when the
            // container has no children.
            if (nodelist.Count == 0) return commands;
            else if (nodelist[0].Count < 1) return commands;
            else
            {
                commands.Clear();
                for (int i = 0; i < nodelist[0].Count; i++)
                {
                    // The cast requires every child of the container to be an element, so a
                    // comment node there would throw InvalidCastException.
                    XmlElement element = (System.Xml.XmlElement)nodelist[0][i];
                    // The index comes from position in the file, so the third definition gets
                    // "002".
                    command.index = i.ToString().PadLeft(3, '0');

                    // Commands address their module's station by default.
                    command.addr = module.addr;

                    //针对MCB模组，与其他模组不一样，主要体现在站号和操作会不一样
                    switch (module.type)
                    {
                        
                        // Only MCB modules take a station address per command from the definition
                        // element.
                        case "MCB":
                            command.addr = element.GetElementsByTagName("addr")[0].InnerText;//获取模组的站号
                            break;
                        default:
                            break;
                    }
                    // Frame number stays 0 except for the three module types below, which read it
                    // from the definition.
                    command.frameNum = 0;
                    switch (module.type)
                    {
                        case "PFAB":
                        case "ASG":
                        case "Ramp-Fire":
                            command.frameNum = int.Parse(element.GetElementsByTagName("frameNum")[0].InnerText);
                            break;
                        default:
                            break;
                    }
                    command.Moduleremark = module.Remark;
                    command.name = element.GetElementsByTagName("name")[0].InnerText;
                    // The label starts as the command name. ReadProjectXML later restores it from
                    // the project file's own Comremark element.
                    command.Comremark = element.GetElementsByTagName("name")[0].InnerText;
                    //将字符串转List<string>，后缀处理
                    command.code = element.GetElementsByTagName("code")[0].InnerText.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();

                    command.length = int.Parse(element.GetElementsByTagName("length")[0].InnerText);
                    command.strat = int.Parse(element.GetElementsByTagName("strat")[0].InnerText);

                    command.signed = int.Parse(element.GetElementsByTagName("signed")[0].InnerText);
                    //将字符串转List<double>，后缀处理
                    command.muli = element.GetElementsByTagName("muli")[0].InnerText.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList().ConvertAll(s => Convert.ToDouble(s));
                    // A single factor is duplicated, so [0.1] becomes [0.1, 0.1]. An empty list
                    // and lists with two or more entries are left as they are.
                    if (command.muli.Count == 1)
                    {
                        command.muli.Add(command.muli[0]);
                    }
                    // Value, curve and waveform-recording flags never come from the definition
                    // file; they start empty or false and later come only from the project file.
                    command.value = "";
                    command.high = element.GetElementsByTagName("high")[0].InnerText;
                    command.low = element.GetElementsByTagName("low")[0].InnerText;
                    command.unit = element.GetElementsByTagName("unit")[0].InnerText;
                    command.folderName = element.GetElementsByTagName("folderName")[0].InnerText;
                    command.pageName = element.GetElementsByTagName("pageName")[0].InnerText;
                    command.paramType = element.GetElementsByTagName("paramType")[0].InnerText;
                    if (command.paramType == "SetOption" || command.paramType == "GetOption" || command.paramType == "GetOptions" || command.paramType == "SetCode" || command.paramType == "GetCode")
                    {
                        // The tag is lowercase "option" in module definitions, while project files
                        // use "Option".
                        command.Option = element.GetElementsByTagName("option")[0].InnerText.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    }
                    else if (command.paramType == "SetOptions")
                    {
                        command.Option = element.GetElementsByTagName("option")[0].InnerText.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    }
                    else
                    {
                        command.Option = null;
                    }
                    
                    // The bit field and paramLevel must be integers in the definition, or
                    // int.Parse throws to the caller.
                    command.bit = int.Parse(element.GetElementsByTagName("bit")[0].InnerText);

                    //曲线信息
                    command.curve = false;

                    //波形记录
                    command.savedata = false;

                    //保存时间
                    command.savetime = 0;

                    command.paramLevel = int.Parse(element.GetElementsByTagName("paramLevel")[0].InnerText);
                    if (element.GetElementsByTagName("help")[0].InnerText!=null)
                    {
                        command.help = element.GetElementsByTagName("help")[0].InnerText;
                    }

                    // Adds the filled command to the result, and the loop ends after the last
                    // definition element.
                    commands.Add(command);
                }

                return commands;
            }
        }
        /// <summary>
        ///  写入系统默认配置文件
        /// </summary>
        /// <param name="iniPath"></param>
        /// <param name="system"></param>
        /// <returns></returns>
        public bool WriteiniXML(string iniPath,ClassProject.System system)
        {
            // Each ChangeXMLValue call loads and saves the file on its own, so a failure part way
            // through leaves the earlier values already saved. Exceptions other than
            // ArgumentNullException reach the catch here and give false. A missing file only shows
            // a message on each call, and the method still returns true.
            try
            {
                //修改相应的配置信息，串口信息修改
                ChangeXMLValue(iniPath, "ini", "baudrate", system.BaudRate.ToString());//波特率
                ChangeXMLValue(iniPath, "ini", "databits", system.DataBits.ToString());//数据位
                ChangeXMLValue(iniPath, "ini", "parity", system.Parity.ToString());//奇偶校验位
                ChangeXMLValue(iniPath, "ini", "stopbits", system.StopBits.ToString());//停止位
                ChangeXMLValue(iniPath, "ini", "orderdelay", system.orderdelay.ToString());//延时
                ChangeXMLValue(iniPath, "ini", "longorderdelay", system.longorderdelay.ToString());//延时
                ChangeXMLValue(iniPath, "ini", "ordermode", system.ordermode.ToString());//模式
                ChangeXMLValue(iniPath, "ini", "connectERRtime", system.connectERRtime.ToString());//模式
                ChangeXMLValue(iniPath, "ini", "saveDatatime", system.saveDatatime.ToString());//模式
                // Booleans are written as "1"/"0", matching the other files.
                ChangeXMLValue(iniPath, "ini", "autosaveSetLog", system.autosaveSetLog ? "1" : "0");//参数改变自动保存Log
                ChangeXMLValue(iniPath, "ini", "autosaveErrLog", system.autosaveErrLog ? "1" : "0");//参数错误自动保存Log
                ChangeXMLValue(iniPath, "ini", "autosaveDataLog", system.autosaveDataLog ? "1" : "0");//参数改变自动保存Log
                ChangeXMLValue(iniPath, "ini", "autoload", system.autoload ? "1" : "0");//参数改变自动保存Log
                // ChangeXMLValue skips empty strings, so an empty project name leaves the name
                // already in the file.
                ChangeXMLValue(iniPath, "ini", "projectname", system.projectname);//模式
                ChangeXMLValue(iniPath, "ini", "maxfileLen", system.maxfileLen.ToString());//模式
                ChangeXMLValue(iniPath, "ini", "permission", system.permission.ToString());//模式
                ChangeXMLValue(iniPath, "ini", "showremark", system.showremark.ToString());//模式
                ChangeXMLValue(iniPath, "ini", "splitOrientation", system.splitOrientation.ToString());//模式
                ChangeXMLValue(iniPath, "ini", "splitterDistance1", system.splitterDistance1.ToString());//界面相关参数
                ChangeXMLValue(iniPath, "ini", "splitterDistance5", system.splitterDistance5.ToString());//界面相关参数

                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 读XML系统文件系统
        /// </summary>
        /// <param name="iniPath"></param>
        public ClassProject.System ReadIniXML(string iniPath, ClassProject.System system)
        {
            //从ini文件中读取配置信息
            System.Xml.XmlNodeList nodes = ReadXMLValue(iniPath);
            // ReadXMLValue returns null when the file is missing, after showing its message. The
            // system object is then handed back unchanged.
            if (nodes != null)
            {
                // Only the project name is read, taken by position from the fourteenth child of
                // the root, so the order of the root's children must not change. With fewer
                // children, nodes[13] is null and the exception reaches the caller. Every other
                // setting keeps the value passed in.
                system.projectname = nodes[13].InnerText;
            }
            return system;
        }
        /// <summary>
        /// 连续发送指令XML文件加载
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <returns></returns>
        public static List<ClassProject.AutoSend> ReadAutoSendXML(string xmlPath)
        {
            List<ClassProject.AutoSend> autoSends = new List<ClassProject.AutoSend>();
            ClassProject.AutoSend autoSend = new ClassProject.AutoSend();
            // The root's direct children are the entries. A missing file shows a message and
            // yields an empty list.
            System.Xml.XmlNodeList nodes = ReadXMLValue(xmlPath);
            if (nodes != null)
            {
                for (int i = 0; i < nodes.Count; i++)
                {
                    // Each child must be an element holding SendChecked, SendOrder, SendInterval
                    // and SendMessage. A missing child or a non-numeric field throws to the
                    // caller, since nothing is caught here.
                    XmlElement element = (System.Xml.XmlElement)nodes[i];
                    // "1" gives true; "0" or any other integer gives false, and non-numeric text
                    // throws FormatException.
                    autoSend.SendChecked = int.Parse(element["SendChecked"].InnerText)==1;
                    autoSend.SendOrder = element["SendOrder"].InnerText;
                    autoSend.SendInterval = int.Parse(element["SendInterval"].InnerText);
                    autoSend.SendMessage = element["SendMessage"].InnerText;
                    autoSends.Add(autoSend);
                }
            }
            return autoSends;
        }
        /// <summary>
        /// 连续发送指令XML文档保存
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="autoSends"></param>
        public static bool WriteAutoSendXML(string Path, List<ClassProject.AutoSend> autoSends)
        {
            // Tag names mirror ReadAutoSendXML. The reader never checks the "autosends" root name,
            // because it takes the root's children whatever the root is called.
            try
            {
                //创建成一个xml对象
                XmlDocument doc = new System.Xml.XmlDocument();

                //创建最上层声明语句.
                XmlDeclaration xmldecl;
                xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
                doc.AppendChild(xmldecl);
                //创建一个根节点参数，创建中会有包含一个根节点的结构
                XmlElement root = doc.CreateElement("autosends"); //生成根节点
                doc.AppendChild(root);

                // A null list throws inside the try, so the result is false and no file is
                // written.
                for (int i = 0; i < autoSends.Count; i++)
                {
                    XmlElement name = doc.CreateElement("autosend");
                    XmlElement autosend = doc.CreateElement("SendChecked");
                    autosend.InnerText = autoSends[i].SendChecked ? "1" : "0";
                    name.AppendChild(autosend);

                    autosend = doc.CreateElement("SendOrder");
                    autosend.InnerText = autoSends[i].SendOrder;
                    name.AppendChild(autosend);

                    autosend = doc.CreateElement("SendInterval");
                    autosend.InnerText = autoSends[i].SendInterval.ToString();
                    name.AppendChild(autosend);

                    autosend = doc.CreateElement("SendMessage");
                    autosend.InnerText = autoSends[i].SendMessage;
                    name.AppendChild(autosend);
                    root.AppendChild(name);
                }
                // Errors, including a failed save, give false.
                doc.Save(Path);
                return true;
            }
            catch
            {
                return false;
            }
        }

        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        //////          针对XMASTER
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// 将XML文档的数据转变为DataSet值时采用
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public System.Data.DataSet XML2DataSet(string path)
        {
            // ReadXml infers tables and columns from the document's structure. There is no
            // existence check, so a missing or malformed file throws to the caller.
            DataSet dataSet = new DataSet();
            dataSet.ReadXml(path);
            return dataSet;
        }

        /// <summary>
        /// 加载xml文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static bool LoadXML(string path, ref XmlDocument doc)
        {
            // Returns false only when the file does not exist. Parse errors from Load still throw,
            // and the instance passed in is the one that gets filled.
            if (File.Exists(path)) //判断xml是否存在，存在则加载
            {
                doc.Load(path);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 重新生成XML文档时候使用
        /// </summary>
        /// <param name="path"></param>
        /// <param name="doc"></param>
        public void SaveXML(string path, XmlDocument doc)
        {
            // Overwrites the file at path, and write errors reach the caller.
            doc.Save(path);
        }

        /// <summary>  
        /// 读取ini文件  
        /// </summary>  
        /// <param name="path"></param>  
        /// <returns></returns>  
        public static XmlNodeList ReadXMLValue(string path)
        {
            // Returns the root element's child list, which stays bound to the loaded document.
            // Only ArgumentNullException is caught, so malformed XML throws XmlException to the
            // caller.
            XmlNodeList xnList = null;
            try
            {
                XmlDocument doc = new XmlDocument();//新建xml文档
                if (LoadXML(path, ref doc))
                {
                    XmlElement xe = doc.DocumentElement;//获取根节点
                    xnList = xe.ChildNodes;//获取根节点的所有子节点

                }
                else
                {
                    // A missing file shows a message and returns null, which callers such as
                    // ReadIniXML and ReadAutoSendXML check for.
                    MessageBox.Show("未找到系统配置文件");
                }
            }
            catch (ArgumentNullException)
            {
                MessageBox.Show("未找到系统配置文件");
            }

            return xnList;
        }

        /// <summary>
        /// 读XML文件返回List
        /// </summary>
        /// <param name="path"></param>
        /// <param name="childroot"></param>
        /// <returns></returns>
        public List<XmlNodeList> ReadXMLValue(string path, string childroot)
        {
            // Collects the child list of every root child named childroot, in document order, so
            // two matching children give two entries. A missing file gives an empty list with no
            // message.
            List<XmlNodeList> xnListList = new List<XmlNodeList>();
            XmlNodeList xnList = null;
            try
            {

                XmlDocument doc = new XmlDocument();//新建xml文档
                if (LoadXML(path, ref doc))
                {
                    XmlElement xe = doc.DocumentElement;//获取根节点
                    XmlNodeList xnlist = xe.ChildNodes;//获取根节点的所有子节点
                    for (int i = 0; i < xnlist.Count; i++)  //遍历所有子节点
                    {
                        if (xnlist[i].Name == childroot)  //找到对应的节点
                        {
                            xnList = xnlist[i].ChildNodes;
                            xnListList.Add(xnList);
                        }
                    }
                }
            }
            catch (ArgumentNullException)
            {
                Console.WriteLine("err:null");
            }
            return xnListList;
        }

        /// <summary>
        /// 遍历指定节点的index与name
        /// </summary>
        /// <param name="path"></param>
        /// <param name="root"></param>
        /// <returns></returns>
        public List<System.Xml.XmlNodeList> ReadXMLValue1(string path,string root)
        {
            // Load runs without checking that the file exists, so a missing file throws to the
            // caller.
            List<XmlNodeList> xnListList = new List<XmlNodeList>();
            var doc = new XmlDocument();
            doc.Load(path);
            // Root is used as an XPath from the document node, so a path such as
            // "ProjectFlie/module" selects nested elements.
            var nodes = doc.SelectNodes($"{root}");
            foreach(XmlElement element in nodes)
            {
                // Each matched element must contain index and name elements somewhere below it, or
                // the [0] lookup is null and InnerText throws.
                string index = element.GetElementsByTagName("index")[0].InnerText;
                string name = element.GetElementsByTagName("name")[0].InnerText;
                // The result holds one child list per matched element, in document order.
                xnListList.Add(element.ChildNodes);
            }

            return xnListList;
        }

        /// <summary>
        /// Collects the child list of every child of the root regardless of its name, in document
        /// order. A missing file gives an empty list. ReadModuleXML relies on the first entry.
        /// </summary>
        public List<XmlNodeList> ReadXMLValueList(string path)
        {

            List<XmlNodeList> xnListList = new List<XmlNodeList>();
            XmlNodeList xnList = null;
            try
            {

                XmlDocument doc = new XmlDocument();//新建xml文档
                if (LoadXML(path, ref doc))
                {
                    XmlElement xe = doc.DocumentElement;//获取根节点
                    XmlNodeList xnlist = xe.ChildNodes;//获取根节点的所有子节点
                    for (int i = 0; i < xnlist.Count; i++)  //遍历所有子节点
                    {
                        xnList = xnlist[i].ChildNodes;
                        xnListList.Add(xnList);
                    }
                }
            }
            catch (ArgumentNullException)
            {
                Console.WriteLine("err:null");
            }
            return xnListList;
        }

        /// <summary>
        /// 修改xml文件，path:路径； root:父节点名称；childroot:子节点名称（value）；value：修改值
        /// </summary>
        /// <param name="path"></param>
        /// <param name="root"></param>
        /// <param name="childroot"></param>
        /// <param name="value"></param>
        public void ChangeXMLValue(string path, string root, string childroot, string value)
        {
            try
            {
                // An empty value skips the whole call, so nothing is loaded or saved.
                if (value != "")
                {
                    XmlDocument doc = new XmlDocument();//新建xml文档
                    if (LoadXML(path, ref doc))
                    {
                        // The parent is found by an XPath from the document, so "ini" matches a
                        // root element named ini. With no match, xn is null and ChildNodes throws
                        // NullReferenceException, which is not caught here.
                        XmlNode xn = doc.SelectSingleNode(root);//获取指定节点，“根节点”
                        XmlNodeList xnlist = xn.ChildNodes;  //获取子节点
                        foreach (XmlNode xn1 in xnlist)  //遍历所有子节点
                        {
                            // Only the first child with that name is changed. With no match, no
                            // element is created and the file is saved as it was.
                            if (xn1.Name == childroot)  //找到子节点对应节点
                            {
                                xn1.InnerText = value;
                                break;
                            }
                        }
                        // Saves the whole document back to the same path, even when no child
                        // matched.
                        doc.Save(path);
                    }
                    else
                    {
                        // A missing file shows a message and changes nothing.
                        MessageBox.Show("err:null");
                    }
                }
            }
            catch (ArgumentNullException)
            {
                MessageBox.Show("err:null");
            }
        }

        /////////////////////////////////////////////////////////
        ////////XML文件加密区域
        private void Encrypt(XmlDocument Doc, string ElementName, SymmetricAlgorithm Key)
        {
            //EXML文件加密
            XmlElement elementToEncrypt = Doc.GetElementsByTagName(ElementName)[0] as XmlElement;
            // Takes the first element with that tag anywhere in the document, and later elements
            // with the same tag stay as plain text. Passing false encrypts the whole element, tags
            // included, not just its content.
            EncryptedXml eXml = new EncryptedXml();
            byte[] encryptedElement = eXml.EncryptData(elementToEncrypt, Key, false);
            // The element type marks the cipher as a whole element, so decryption puts back a
            // complete element in its place.
            EncryptedData edElement = new EncryptedData();
            edElement.Type = @"http://www.w3.org/2001/04/xmlenc#Element";
            string encryptionMethod = null;
            // The algorithm identifier recorded in the EncryptedData is chosen from the key's
            // type. For Rijndael it depends on the key size of 128, 192 or 256 bits; any other
            // size leaves it null.
            if (Key is TripleDES)
            {
                encryptionMethod = @"http://www.w3.org/2001/04/xmlenc#tripledes-cbc";
            }
            else if (Key is DES)
            {
                encryptionMethod = @"http://www.w3.org/2001/04/xmlenc#des-cbc";
            }
            // The RijndaelManaged key built by fileEncryption falls into this branch.
            if (Key is Rijndael)
            {
                switch (Key.KeySize)
                {
                    case 128:
                        encryptionMethod = @"http://www.w3.org/2001/04/xmlenc#aes128-cbc";
                        break;
                    case 192:
                        encryptionMethod = @"http://www.w3.org/2001/04/xmlenc#aes192-cbc";
                        break;
                    case 256:
                        encryptionMethod = @"http://www.w3.org/2001/04/xmlenc#aes256-cbc";
                        break;
                }
            }
            edElement.EncryptionMethod = new EncryptionMethod(encryptionMethod);
            edElement.CipherData.CipherValue = encryptedElement;
            // Swaps the plain element for the EncryptedData element in the same document, so the
            // caller has to save the document afterwards.
            EncryptedXml.ReplaceElement(elementToEncrypt, edElement, false);
        }
        /// <summary>
        /// Works on the first EncryptedData element only. fileEncryption produces exactly one,
        /// because it encrypts a single addr element.
        /// </summary>
        private void Decrypt(XmlDocument Doc, SymmetricAlgorithm Alg)
        {
            // Find the EncryptedData element in the XmlDocument.
            XmlElement encryptedElement = Doc.GetElementsByTagName("EncryptedData")[0] as XmlElement;

            // Create an EncryptedData object and populate it.
            EncryptedData edElement = new EncryptedData();
            // The EncryptedData loaded here carries the cipher value. EncryptedXml keeps the IV at
            // the front of that value, so only the key has to match the one used for encryption.
            edElement.LoadXml(encryptedElement);

            // Create a new EncryptedXml object.
            EncryptedXml exml = new EncryptedXml();

            // Decrypt the element using the symmetric key.
            byte[] rgbOutput = exml.DecryptData(edElement, Alg);

            // Replace the encryptedData element with the plaintext XML element.
            exml.ReplaceData(encryptedElement, rgbOutput);
        }

        /// <summary>
        /// 使用Rijndael对称加密算法加密XML文件中的addr节点
        /// </summary>
        /// <param name="path"></param>
        /// <param name="name"></param>
        public void fileEncryption(string path,string name)
        {
            //加密算法必须为SymmetricAlgorithm对象
            RijndaelManaged Key = new RijndaelManaged();  //构造一个密钥

            //设置密钥
            byte[] key = System.Text.Encoding.Unicode.GetBytes("KEY_PLACEHOLDER_");
            // The key bytes come from encoding a string literal with Encoding.Unicode.
            // fileDecryption builds the same bytes, so the two literals must change together. The
            // Key setter throws if the byte length is not a valid Rijndael key size.
            Key.Key = key;

            XmlDocument doc = new XmlDocument();
            // Keeps whitespace so that the saved file keeps the layout of the source apart from
            // the encrypted element.
            doc.PreserveWhitespace = true;  // 1.自动保留空格字符
            doc.Load(path);  //加载XML文件

            // Only the first addr element is encrypted.
            Encrypt(doc,"addr", Key);
            if (Key != null)
            {
                // Clears the key material held by the algorithm object once encryption is done.
                Key.Clear();
            }
            // The output goes to the startup folder as "en" + name + ".xml". fileDecryption reads
            // the same naming.
            doc.Save(Application.StartupPath + @"\" + "en"+name+".xml");  //保存文件
        }

        /// <summary>
        /// Reverses fileEncryption. It reads "en" + presentuser + ".xml" from the startup folder,
        /// decrypts its first EncryptedData element, and writes presentuser + ".xml" beside it,
        /// overwriting any file of that name. A missing input file throws from Load to the caller.
        /// </summary>
        public void fileDecryption(string presentuser)
        {
            //加密算法必须为SymmetricAlgorithm对象
            RijndaelManaged Key = new RijndaelManaged();  //构造一个密钥

            // This must produce the same key bytes as fileEncryption, or DecryptData fails.
            byte[] key = System.Text.Encoding.Unicode.GetBytes("KEY_PLACEHOLDER_");
            Key.Key = key;

            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;  // 1.自动保留空格字符
            // Looks for the input under the same naming that fileEncryption used for its output.
            doc.Load(Application.StartupPath + @"\" + "en" + presentuser + ".xml");  //加载XML文件           

            Decrypt(doc, Key);
            if (Key != null)
            {
                Key.Clear();
            }
            // The decrypted document replaces any earlier file of that name in the startup folder.
            doc.Save(Application.StartupPath + @"\" + presentuser + ".xml");  //保存文件
        }


    }
}
