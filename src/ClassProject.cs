/*
 * Plain data shapes for a project description. A Project holds a list of Module values, and each
 * Module holds a list of Command values, while AutoSend, System and SaveData hold send,
 * serial-port and logging settings. All of them are structs, so reading an element from a
 * List<Module> or List<Command> gives a copy; to change one, read it, edit the copy and store it
 * back at the same index. The List members inside are references, so copies still share the same
 * lists.
 */
using System.Collections.Generic;

namespace TalsaRia
{
    /// <summary>
    /// 项目结构体类
    /// </summary>
    public class ClassProject
    {
        /// <summary>
        /// Client is the first member and therefore the default, which a System value carries when
        /// permission is never set.
        /// </summary>
        public enum Permission
        {
            Client,
            Normal
        }

        public struct Project
        {
            public string name;
            public bool mainctrcard;
            /// <summary>
            /// In a default Project this list is null until a caller assigns one.
            /// </summary>
            public List<Module> module;
        }

        public struct Module
        {
            public string model { get; set; }
            public string type;
            public string Remark { get; set; }
            public string addr { get; set; }
            public bool LDmodule { get; set; }
            public string LDindex { get; set; }
            public bool LDcondition { get; set; }
            public int LDtimetap { get; set; }
            public bool connecterr { get; set; }
            public bool connectstate { get; set; }
            public bool runstate { get; set; }
            public bool errstate { get; set; }
            /// <summary>
            /// commands is likewise null in a default Module.
            /// </summary>
            public List<Command> commands { get; set; }
        }

        public struct Command
        {
            public string index { get; set; } // 指令编号

            public string addr { get; set; } // 指令模块地址

            public int frameNum { get; set; } // 响应帧号

            public string Moduleremark { get; set; } // 指令模块描述

            public string Comremark { get; set; } // 指令描述

            public string name { get; set; } // 指令

            public List<string> code { get; set; } // 响应帧标识

            public int length { get; set; } // 指令长度

            public int strat { get; set; } // 数据起始字节

            public int signed { get; set; } // 有符号

            public List<double> muli { get; set; } // 响应数据放大倍数

            public string value { get; set; } // 响应值

            public string high { get; set; } // 参数上限

            public string low { get; set; } // 参数下限

            public string unit { get; set; } // 单位

            public string folderName { get; set; } // 文件夹

            public string pageName { get; set; } // 页签

            public string paramType { get; set; } // 参数类型

            public int paramLevel { get; set; } // 参数级别

            public List<string> Option { get; set; } // 选项列表

            public int bit { get; set; } // CMD命令执行成功与否为的位

            public bool curve { get; set; } //曲线显示

            public bool savedata { get; set; } //曲线数据保存

            public int savetime { get; set; } //曲线数据保存次数

            public string help { get; set; } //帮助信息
        }

        public struct AutoSend
        {
            /// <summary>
            /// 自动发送使能
            /// </summary>
            public bool SendChecked { get; set; }

            /// <summary>
            /// 自动发送的十六进制指令
            /// </summary>
            public string SendOrder { get; set; }

            /// <summary>
            /// 自动发送指令的时间间隔(单位毫秒)
            /// </summary>
            public int SendInterval { get; set; }

            /// <summary>
            /// 自动发送多个指令(多行)列表
            /// </summary>
            public string SendMessage { get; set; }
        }

        /// <summary>
        /// Inside ClassProject the name System refers to this struct, so code in this class that
        /// needs the System namespace must write global::System.
        /// </summary>
        public struct System
        {
            public int BaudRate;
            public int DataBits;
            public int Parity;
            public int StopBits;
            public int orderdelay;
            public int longorderdelay;
            public int ordermode;
            public int connectERRtime;
            public int saveDatatime;
            public bool autosaveSetLog;
            public bool autosaveErrLog;
            public bool autosaveDataLog;
            public bool autoload;
            public string projectname;
            public int maxfileLen;
            public bool debug;
            public Permission permission;
            public int showremark;
            public int splitOrientation;
            public int splitterDistance1;
            public int splitterDistance5;
        }

        public struct SaveData
        {
            public string savefilename;
            public string type;
            /// <summary>
            /// com holds its own copy of the Command, so later edits to the module's Command are
            /// not seen here, though its List members are shared.
            /// </summary>
            public Command com;
            public bool firstsave;
        }
    }
}
