/*
 * Reads a comma-separated text file into three parallel string lists, one per column. It rejects
 * any line that does not split into exactly three fields. The constructors that take a file name
 * load the file at once. The FileName setter clears the lists and reloads, while FileEncoding only
 * stores the encoding for the next load, so set the encoding before the file name. Col1, Col2 and
 * Col3 hand out the live lists, and entries at the same index in each list come from the same
 * line.
 */
namespace TalsaRia
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// 读取CSV文本文件的类(一个逗号间隔的文件), 特殊要求--每行都必须有3列数据
    /// </summary>
    public class ClassCSV
    {
        /// <summary>
        /// 存储第1列数据的列表
        /// </summary>
        private List<string> col1;
        /// <summary>
        /// 存储第2列数据的列表
        /// </summary>
        private List<string> col2;
        /// <summary>
        /// 存储第3列数据的列表
        /// </summary>
        private List<string> col3;
        /// <summary>
        /// 存储文件名
        /// </summary>
        private string fileName;
        /// <summary>
        /// 存储CSV文本文件读取时的编码格式
        /// </summary>
        private Encoding encoding;

        /// <summary>
        /// 构造函数, 初始化类的变量
        /// </summary>
        public ClassCSV()
        {
            // The parameterless constructor reads nothing; the lists stay empty until FileName is
            // set.
            this.col1 = new List<string>();
            this.col2 = new List<string>();
            this.col3 = new List<string>();
            this.fileName = "";
            this.encoding = Encoding.Default;
        }

        /// <summary>
        /// 构造函数, 初始化类的变量
        /// </summary>
        /// <param name="fileName">要读取的CSV文件名</param>
        public ClassCSV(string fileName)
        {
            this.col1 = new List<string>();
            this.col2 = new List<string>();
            this.col3 = new List<string>();
            this.fileName = fileName;
            this.encoding = Encoding.Default;
            // Because loading runs inside the constructor, a missing file or a bad line throws out
            // of the constructor itself.
            this.LoadCsvFile();
        }

        /// <summary>
        /// 构造函数, 初始化类的变量
        /// </summary>
        /// <param name="fileName">  要读取的CSV文件名</param>
        /// <param name="encoding">  CSV文件的编码格式</param>
        public ClassCSV(string fileName, Encoding encoding)
        {
            this.col1 = new List<string>();
            this.col2 = new List<string>();
            this.col3 = new List<string>();
            this.fileName = fileName;
            this.encoding = encoding;
            this.LoadCsvFile();
        }

        /// <summary>
        /// 设置CSV文件名的属性
        /// </summary>
        public string FileName
        {
            set
            {
                // Setting a new file name reloads at once; rows from an earlier file are cleared.
                this.fileName = value;
                this.col1.Clear();
                this.col2.Clear();
                this.col3.Clear();
                this.LoadCsvFile();
            }
        }

        /// <summary>
        /// 设置CSV文件编码的属性
        /// </summary>
        public Encoding FileEncoding
        {
            set
            {
                // Storing the encoding does not reload; rows already read keep the old decoding
                // until FileName is set again.
                this.encoding = value;
            }
        }

        /// <summary>
        /// 获取第1列数据的列表属性
        /// </summary>
        public List<string> Col1
        {
            // The field itself is returned, so callers see the in-place Clear done by the FileName
            // setter and any later rows added by a reload.
            get { return this.col1; }
        }

        /// <summary>
        /// 获取第2列数据的列表属性
        /// </summary>
        public List<string> Col2
        {
            get { return this.col2; }
        }

        /// <summary>
        /// 获取第3列数据的列表属性
        /// </summary>
        public List<string> Col3
        {
            get { return this.col3; }
        }

        /// <summary>
        /// 载入CSV文本文件，得到第1列、第2列和第3列数据值的列表
        /// </summary>
        private void LoadCsvFile()
        {
            if (this.fileName == null)
            {
                throw new Exception("请指定要载入的CSV文件名");
            }

            if (!File.Exists(this.fileName))
            {
                throw new Exception("指定的CSV文件不存在");
            }

            // A null encoding falls back to Encoding.Default instead of failing.
            if (this.encoding == null)
            {
                this.encoding = Encoding.Default;
            }

            // 载入CSV文件并适当处理
            FileStream fs = new FileStream(this.fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            // FileShare.ReadWrite lets the file be read while another process still has it open
            // for writing.
            StreamReader sr = new StreamReader(fs, this.encoding); // 用指定的编码

            // 载入每行数据并分离到 col1、col2 和 col3 中
            string data = string.Empty;
            while ((data = sr.ReadLine()) != null)
            {
                // Splitting is on every comma, with no handling of quotes. "a,b,c" gives three
                // fields and is accepted, while "a,b", "a,b,c," (four fields) and a blank line
                // (one field) are all rejected.
                string[] split = data.Split(',');
                if (split.Count() == 3)
                {
                    this.col1.Add(split[0]);
                    this.col2.Add(split[1]);
                    this.col3.Add(split[2]);
                }
                else
                {
                    // Rows from lines before the bad one are already in the lists and remain there
                    // after the exception.
                    sr.Close();
                    throw new Exception("CSV文件的格式有错误");
                }
            }

            sr.Close();
        }
    }
}
