/*
 * Checks that ClassCSV splits each line at commas into three column arrays, header row included,
 * and that bad input throws a plain Exception with a fixed message.
 */
using System;
using System.IO;
using System.Text;
using TalsaRia;
using Xunit;

namespace Tests
{
    public class ClassCSVTests
    {
        [Fact]
        public void ThreeColumnFileGivesItsColumns()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "a,b,c\n1,2,3\n", Encoding.UTF8);
            ClassCSV csv = new ClassCSV(path, Encoding.UTF8);
            Assert.Equal(new[] { "a", "1" }, csv.Col1);
            Assert.Equal(new[] { "b", "2" }, csv.Col2);
            Assert.Equal(new[] { "c", "3" }, csv.Col3);
            // A new file name loads at once and replaces the columns.
            csv.FileName = path;
            Assert.Equal(new[] { "a", "1" }, csv.Col1);
            File.Delete(path);
        }

        [Fact]
        public void BadFilesThrowWithTheirMessages()
        {
            string path = Path.GetTempFileName();
            // The second row has two fields instead of three, which counts as a format error.
            File.WriteAllText(path, "a,b,c\n1,2\n");
            Assert.Equal("CSV文件的格式有错误", Assert.Throws<Exception>(() => new ClassCSV(path)).Message);
            // A path that does not exist and a null name each give their own message.
            Assert.Equal("指定的CSV文件不存在", Assert.Throws<Exception>(() => new ClassCSV(path + ".none")).Message);
            Assert.Equal("请指定要载入的CSV文件名", Assert.Throws<Exception>(() => new ClassCSV(null)).Message);
            File.Delete(path);
        }
    }
}
