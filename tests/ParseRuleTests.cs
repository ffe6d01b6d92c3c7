/*
 * Checks what the parse pass and the frame-refresh step produce, working through the main window
 * against a "Demo" work folder. The log tests write lines with RawLog, parse them, and then read
 * back both the per-series CSV files and the first chart series. The frame tests call the private
 * refresh method directly with hand-built frames. Each test opens its own work folder and main
 * window and closes the window at the end.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalsaRia;
using Xunit;
using static TalsaRia.ClassProject;

namespace Tests
{
    /// <summary>The rules the parse pass rests on.</summary>
    public class ParseRuleTests
    {
        /// <summary>
        /// Copies each int of the frame into a zero-filled 50-byte buffer, truncating it to a byte,
        /// and then invokes the private GeneralDataRefresh by name. A frame longer than 50 entries
        /// would throw while it is being copied.
        /// </summary>
        private static string Refresh(FormMain fm, int[] frame, Command command, string type)
        {
            byte[] data = new byte[50];
            for (int i = 0; i < frame.Length; i++) data[i] = (byte)frame[i];
            return (string)Ui.Call(fm, "GeneralDataRefresh", data, command, type, true);
        }

        [Fact]
        public void TimeRangeKeepsBothEndsAndStopsAtTheFirstLinePastTheEnd()
        {
            using (WorkFolder work = new WorkFolder("Demo"))
            {
                FormMain fm = Ui.StartMain();
                // Both 12:00:00 and 12:00:05 are kept, so the range is inclusive. The line at
                // 12:00:05.001 ends the pass, so the 12:00:01 line after it is never read even
                // though it lies in range.
                RawLog.Parse(fm, RawLog.Write(work,
                    RawLog.Tmp("11:59:59.999", 2400, 100),
                    RawLog.Tmp("12:00:00", 2500, 100),
                    RawLog.Tmp("12:00:05", 2600, 100),
                    RawLog.Tmp("12:00:05.001", 2700, 100),
                    RawLog.Tmp("12:00:01", 2800, 100)), "12:00:00", "12:00:05");
                // Skip(1) drops the header row. The raw value 2500 comes out as 25.
                Assert.Equal(new[] { "12:00:00.0000,25", "12:00:05.0000,26" }, RawLog.Csv(work, "温控@0x01温度").Skip(1));
                Assert.Equal(new[] { 25.0, 26.0 }, fm.fmcurve.chart1.Series[0].Points.Select(p => p.YValue));
                fm.Close();
            }
        }

        [Fact]
        public void LineWithoutHeaderEndsThePass()
        {
            using (WorkFolder work = new WorkFolder("Demo"))
            {
                FormMain fm = Ui.StartMain();
                // The middle line starts 55 AA instead of AA 55.
                RawLog.Parse(fm, RawLog.Write(work,
                    RawLog.Tmp("12:00:00", 2500, 100),
                    "12:00:01 55 AA 01 00 ",
                    RawLog.Tmp("12:00:02", 2600, 100)));
                Assert.Equal(new[] { "12:00:00.0000,25" }, RawLog.Csv(work, "温控@0x01温度").Skip(1));
                Assert.Contains("提示：", Ui.Get<ToolStripLabel>(fm, "toolStripLabel_messge").Text);
                // The chart stays empty here even though the CSV received a row.
                Assert.Empty(fm.fmcurve.chart1.Series[0].Points);
                fm.Close();
            }
        }

        [Fact]
        public void FrameOfOtherAddressOrFrameNumberGivesNoValue()
        {
            using (new WorkFolder("Demo"))
            {
                FormMain fm = Ui.StartMain();
                Command volt = fm.Project.module[1].commands[0];
                // Only byte 2 or byte 3 differs between these three frames. Changing either one
                // gives an empty string for the PFAB type.
                Assert.Equal("12", Refresh(fm, new[] { 0xAA, 0x55, 0x02, 0x01, 0xB0, 0x04 }, volt, "PFAB"));
                Assert.Equal("", Refresh(fm, new[] { 0xAA, 0x55, 0x02, 0x02, 0xB0, 0x04 }, volt, "PFAB"));
                Assert.Equal("", Refresh(fm, new[] { 0xAA, 0x55, 0x03, 0x01, 0xB0, 0x04 }, volt, "PFAB"));
                // Other module types do not check the frame number.
                Assert.Equal("12", Refresh(fm, new[] { 0xAA, 0x55, 0x02, 0x02, 0xB0, 0x04 }, volt, "TMP"));
                fm.Close();
            }
        }

        [Fact]
        public void SerialNumberFrameGivesTheNumberOnlyToGetSN()
        {
            using (new WorkFolder("Demo"))
            {
                FormMain fm = Ui.StartMain();
                int[] frame = new[] { 0xAA, 0x55, 0x01, 0x00, 0xAC, 0x97, 0x56, 0x39, 3, 'S', 'N', '7' };
                Command command = fm.Project.module[0].commands[0];
                // With the command's default parameter type, this frame yields nothing.
                Assert.Equal("", Refresh(fm, frame, command, "TMP"));
                command.paramType = "GetSN";
                // The result is the three characters that follow the byte 3.
                Assert.Equal("SN7", Refresh(fm, frame, command, "TMP"));
                fm.Close();
            }
        }

        [Fact]
        public void CsvNameIsProbedAndTheHeaderWrittenOnce()
        {
            using (WorkFolder work = new WorkFolder("Demo"))
            {
                // Both earlier names are taken, so the pass has to move on to the "(2)" suffix.
                File.WriteAllText(Path.Combine(work.Path, "温控@0x01温度.csv"), "old\n");
                File.WriteAllText(Path.Combine(work.Path, "温控@0x01温度(1).csv"), "old\n");
                FormMain fm = Ui.StartMain();
                RawLog.Parse(fm, RawLog.Write(work, RawLog.Tmp("12:00:00", 2500, 100), RawLog.Tmp("12:00:01", 2510, 100)));
                Assert.Equal(new[] { "old" }, RawLog.Csv(work, "温控@0x01温度"));
                Assert.Equal(new[] { "old" }, RawLog.Csv(work, "温控@0x01温度(1)"));
                // The header row "Time," plus the series name appears once, followed by both rows.
                // The value 2510 becomes 25.1.
                Assert.Equal(new[] { "Time,温控@0x01温度", "12:00:00.0000,25", "12:00:01.0000,25.1" }, RawLog.Csv(work, "温控@0x01温度(2)"));
                fm.Close();
            }
        }
    }
}
