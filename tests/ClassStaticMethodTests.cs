/*
 * Drives ClassStaticMethod's decoders and encoders with hand-built 50-byte frames and checks the
 * exact strings and numbers returned. Multi-byte frame fields are low byte first, so D2 04 is
 * 0x04D2 = 1234, shown as 12.34 at scale 100. Further groups cover DataProcessing by paramType,
 * the send frame with its checksum, frame matching by address, the Modbus CRC around a serial
 * number, and the single-value converters.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TalsaRia;
using Xunit;
using static TalsaRia.ClassProject;
using M = TalsaRia.ClassStaticMethod;

namespace Tests
{
    public class ClassStaticMethodTests
    {
        /// <summary>A 50-byte frame with the given bytes from index 0.</summary>
        private static byte[] Frame(params (int at, int[] bytes)[] parts)
        {
            byte[] data = new byte[50];
            foreach (var (at, bytes) in parts)
                for (int i = 0; i < bytes.Length; i++) data[at + i] = (byte)bytes[i];
            return data;
        }

        private static byte[,] Rows(byte[] row)
        {
            // Only row 1 is filled, since PdData and SyntonyData below are called with row 1.
            byte[,] data = new byte[2, 50];
            for (int i = 0; i < 50; i++) data[1, i] = row[i];
            return data;
        }

        /// <summary>
        /// strat is 4, where the DataProcessing cases place their bytes; Option has three entries
        /// and code two, which the option and SetCode cases index.
        /// </summary>
        private static Command Cmd(string type, int signed = 0, int length = 1, double muli = 1, int bit = 0, string name = "x") => new Command
        {
            paramType = type, signed = signed, length = length, strat = 4, bit = bit, name = name, addr = "0x01",
            muli = new List<double> { muli, muli }, Option = new List<string> { "a", "b", "c" }, code = new List<string> { "06", "1B" }
        };

        [Fact]
        public void MasterFramesDecode()
        {
            // Byte 3 is 7; bytes 4–7 are 0x2710 = 10000; byte 28, 0xF6, is -10 as a signed byte;
            // byte 32 is 33, shown as 3.3; bytes 36–39 are 0x0E3D = 3645 seconds = 1h0m45s.
            byte[] data = Frame((3, new[] { 7, 0x10, 0x27, 0, 0 }), (12, new[] { 0xD2, 0x04 }), (28, new[] { 0xF6 }), (32, new[] { 33 }),
                (36, new[] { 0x3D, 0x0E, 0, 0 }), (45, new[] { 0x03, 0x41 }));
            M.MasterControlData1 m1 = M.MasterData1(data);
            Assert.Equal(("7", "10000", "1234", "-10", 3.3f, "1h0m45s"), (m1.version, m1.eTrigFreq, m1.oscillationPulseWidth, m1.temperatureDetection1, m1.simulateVoltage1, m1.workTime));
            Assert.Equal((true, "外触发", "已关闭"), (m1.STATUS_LASER_OPEN, m1.STATUS_TRIG_SOURCE, m1.STATUS_KEY_OPEN));
            Assert.Equal((true, true, false, true), (m1.ERR, m1.ERR_DRIVER_NUM, m1.ERR_TEMP_NUM, m1.ERR_SAMPLE));

            // Byte 32 is 0x05 (binary 101), which fits PD1 and PD3 on and PD2 off; byte 33 selects
            // the mode text, and a value of 7 has none.
            data = Frame((4, new[] { 1, 0, 0, 0, 2, 0, 0, 0 }), (22, new[] { 0xD2, 0x04 }), (32, new[] { 0x05, 0x02 }), (46, new[] { 0x80 }));
            M.MasterControlData2 m2 = M.MasterData2(data);
            Assert.Equal(("1", "2", "12.34", "调试模式"), (m2.freqLowLimit, m2.freqUpperLimit, m2.LD1PreCurrentSet, m2.STATUS_MODE));
            Assert.Equal((true, false, true), (m2.PD1, m2.PD2, m2.PD3));
            Assert.Equal((true, true, false), (m2.ERR, m2.ERR_SLAVER_BOARD, m2.ERR_SUB_UART));
            data[33] = 7;
            Assert.Equal("", M.MasterData2(data).STATUS_MODE);
        }

        [Fact]
        public void ModuleFramesDecode()
        {
            // Bytes 4–7 are 0x03D090 = 250000, over 10000 = 25.0; bytes 8–11 are -100 as a signed
            // 32-bit value, so -0.01; bytes 27–28 are -200, over 100 = -2; bytes 35–36 are 1500,
            // shown as 1.5.
            byte[] data = Frame((2, new[] { 0x0A, 3, 0x90, 0xD0, 0x03, 0, 0x9C, 0xFF, 0xFF, 0xFF }), (27, new[] { 0x38, 0xFF }), (35, new[] { 0xDC, 0x05 }), (44, new[] { 0x02 }));
            M.TmpControlData tmp = M.TmpData(data);
            Assert.Equal(("0x0A", 25.0, -0.01, "-2", "1.5"), (tmp.Addr, tmp.temperatureSet, tmp.temperatureActual, tmp.TECcur, tmp.SETTLINGTEMP_VALUE));
            Assert.Equal((true, true, false), (tmp.ERR, tmp.ERR_TEC_VOL_OVER, tmp.ERR_TEC));

            // FF F6 at bytes 41–42 is -10, shown as -1.
            data = Frame((4, new[] { 0xD2, 0x04 }), (41, new[] { 0xF6, 0xFF }), (46, new[] { 0x10 }));
            M.DriverControlData driver = M.DriverData(data);
            Assert.Equal(("12.34", "-1", true, false), (driver.currentSet, driver.I_Set_ZreoValue, driver.ERR, driver.ERR_CUR_OVER));

            // Bytes 31–34 are 0x0186A0 = 100000, and 38 FF is -200, shown as -2.
            data = Frame((20, new[] { 25 }), (31, new[] { 0xA0, 0x86, 0x01, 0 }), (41, new[] { 0x38, 0xFF }), (46, new[] { 0x08 }));
            M.GXDriverData gx = M.GXdriverData(data);
            Assert.Equal(("2.5", "100000", "-2", true), (gx.pd1Set, gx.etrigHighLimit, gx.I_Set_ZreoValue, gx.ERR_OUTFRE));

            // Bytes 4–7 are 1500, shown as 1.5; bytes 24–27 are 0xC350 = 50000, shown as 5; byte
            // 36, 0xFE, is -2.
            data = Frame((4, new[] { 0xDC, 0x05, 0, 0 }), (16, new[] { 0xF6, 0x09, 0 }), (24, new[] { 0x50, 0xC3, 0, 0 }), (36, new[] { 0xFE }), (46, new[] { 0x04 }));
            M.DanpinSeedData seed = M.DPSeedData(data);
            Assert.Equal(("1.5", "25.5000", "5", "-2", true), (seed.currentSet, seed.LDtemperatureSet, seed.temperatureLowLimit, seed.I_Set_ZreoValue, seed.ERR_PD));
        }

        [Fact]
        public void StateAndRowFramesDecode()
        {
            // 0x0992 = 2450, which the asserts read as 245 and as 24.5 at different scales; byte
            // 44 picks one state text for 1 and the other for 2.
            byte[] data = Frame((4, new[] { 0x92, 0x09, 0x92, 0x09 }), (33, new[] { 0xF6 }), (44, new[] { 1, 0x01, 0x80 }));
            M.StateControlData state = M.StateData(data);
            Assert.Equal(("245", "24.5", "-10", "开启"), (state.RH1, state.temperature0, state.tempLowLimit1, state.RH2_CHK));
            Assert.Equal((true, true, true), (state.ERR, state.ERR_TMP_OVER1, state.ERR_RH2_LOWER));
            data[44] = 2;
            Assert.Equal("关闭", M.StateData(data).RH2_CHK);

            data = Frame((4, new[] { 0xD2, 0x04 }), (20, new[] { 0xA0, 0x86, 0x01, 0 }), (45, new[] { 0x05 }));
            M.PDData pd = M.PdData(1, Rows(data));
            Assert.Equal(("12.34", "100000", "高于", "低于", "高于"), (pd.PD1VoltagerSet, pd.PD1PeriodHighLimit, pd.STATUS_PD1_POLARITY, pd.STATUS_PD2_POLARITY, pd.STATUS_PD3_POLARITY));

            // Bytes 14–15 are 0xC000, signed -16384, over 32768 = -0.5; bytes 28–30 hold 1000,
            // which gives 100000.
            data = Frame((4, new[] { 0xD2, 0x04 }), (14, new[] { 0x00, 0xC0 }), (28, new[] { 0xE8, 0x03, 0 }), (45, new[] { 1 }));
            M.SyntonyProbeData syn = M.SyntonyData(1, Rows(data));
            Assert.Equal(("12.34", "-0.5", "100000", true), (syn.oscillationDelay, syn.offsetCoefficient, syn.eTrigFreq, syn.STATUS_ETRIG));
            data[15] = 0x40;
            data[28] = data[29] = 0;
            // 0x4000 gives +0.5, and a zero count at bytes 28–30 gives 0 rather than failing.
            Assert.Equal(("0.5", "0"), (M.SyntonyData(1, Rows(data)).offsetCoefficient, M.SyntonyData(1, Rows(data)).eTrigFreq));
        }

        /// <summary>
        /// Bytes go at index 4 with bit 1. Signed lengths 1 to 4 are two's complement: 00 00 80 is
        /// -8388608, over 10 = -838860.8; lengths 5 and 9 give empty. GetErr reads bit 1 (set in
        /// 0x02, clear in 0x01). GetOptions maps 0x55 to index 1, 0xAA to 2, and 7, past the three
        /// options, to empty. The two cases with their own names show that the name alone changes
        /// the output.
        /// </summary>
        [Theory]
        [InlineData("GetAddr", 0, 1, 1, "x", "TMP", true, new[] { 0x1A }, "0x1A")]
        [InlineData("GetNum", 1, 1, 1, "x", "TMP", true, new[] { 0xF6 }, "-10")]
        [InlineData("GetNum", 1, 2, 100, "x", "TMP", true, new[] { 0x38, 0xFF }, "-2")]
        [InlineData("GetNum", 1, 3, 10, "x", "TMP", true, new[] { 0, 0, 0x80 }, "-838860.8")]
        [InlineData("GetNum", 1, 4, 10000, "x", "TMP", true, new[] { 0x9C, 0xFF, 0xFF, 0xFF }, "-0.0100")]
        [InlineData("GetNum", 1, 5, 1, "x", "TMP", true, new[] { 1 }, "")]
        [InlineData("SetNum", 0, 1, 10, "通信地址", "TMP", true, new[] { 0x1A }, "0x1A")]
        [InlineData("GetNum", 0, 1, 10, "x", "TMP", true, new[] { 25 }, "2.5")]
        [InlineData("GetNum", 0, 2, 100, "x", "TMP", true, new[] { 0xD2, 0x04 }, "12.34")]
        [InlineData("GetNum", 0, 3, 1, "x", "TMP", true, new[] { 1, 0, 1 }, "65537")]
        [InlineData("GetNum", 0, 4, 10000, "x", "TCB-2410D", true, new[] { 0x10, 0x27, 0, 0 }, "1.00")]
        [InlineData("GetNum", 0, 9, 1, "x", "TMP", true, new[] { 1 }, "")]
        [InlineData("GetNum", 2, 3, 1, "x", "TMP", true, new[] { 0xF6, 0x09, 0 }, "25.5000")]
        [InlineData("GetNum", 3, 4, 10, "x", "TMP", true, new[] { 0x10, 0x27, 0, 0 }, "10000.00")]
        [InlineData("GetNum", 5, 2, 10, "x", "TMP", true, new[] { 0x9B, 0x3F }, "10")]
        [InlineData("GetNum", 6, 2, 1, "x", "TMP", true, new[] { 0x00, 0x40 }, "0.5")]
        [InlineData("GetOption", 0, 1, 1, "x", "TMP", true, new[] { 0x02 }, "b")]
        [InlineData("SetCode", 0, 1, 1, "x", "TMP", false, new[] { 0x00 }, "0")]
        [InlineData("GetOptions", 0, 1, 1, "x", "TMP", true, new[] { 2 }, "c")]
        [InlineData("SetOptions", 0, 1, 1, "x", "TMP", false, new[] { 1 }, "1")]
        [InlineData("GetOptions", 0, 1, 1, "x", "TMP", true, new[] { 0x55 }, "b")]
        [InlineData("GetOptions", 0, 1, 1, "x", "TMP", false, new[] { 0xAA }, "2")]
        [InlineData("GetOptions", 0, 1, 1, "x", "TMP", true, new[] { 7 }, "")]
        [InlineData("GetOptions", 0, 4, 10, "外触发设定频率", "TMP", true, new[] { 0x10, 0x27, 0, 0 }, "10000.00")]
        [InlineData("GetErr", 0, 1, 1, "x", "TMP", true, new[] { 0x02 }, "异常")]
        [InlineData("GetErr", 0, 1, 1, "x", "TMP", false, new[] { 0x01 }, "0")]
        [InlineData("GetTime", 0, 4, 1, "x", "TMP", true, new[] { 0x3D, 0x0E, 0, 0 }, "1h0m45s")]
        [InlineData("GetTime", 0, 2, 1, "x", "TMP", true, new[] { 59, 0 }, "59s")]
        [InlineData("GetTime", 0, 3, 1, "x", "TMP", true, new[] { 59, 0 }, "")]
        [InlineData("Other", 0, 1, 1, "x", "TMP", true, new[] { 1 }, "")]
        public void DataProcessingDecodesEachType(string type, int signed, int length, double muli, string name, string module, bool returnstr, int[] bytes, string expected)
        {
            Command command = Cmd(type, signed, length, muli, 1, name);
            Assert.Equal(expected, M.DataProcessing(Frame((4, bytes)), command, module, returnstr));
        }

        [Fact]
        public void CheckAddrFrameNumChecksFrameOnlyForFramedModules()
        {
            Command com = Cmd("GetNum");
            com.frameNum = 2;
            // With frameNum 2, a PFAB command matches only its own address and frame 2; ASG and
            // Ramp-Fire fail on frame 1, TMP accepts frame 1 with strat 4 but not frame 2 once
            // strat is 0.
            Assert.True(M.CheckAddrFrameNum(com, "PFAB", "0x01", 2));
            Assert.False(M.CheckAddrFrameNum(com, "PFAB", "0x02", 2));
            Assert.False(M.CheckAddrFrameNum(com, "PFAB", "0x01", 1));
            Assert.False(M.CheckAddrFrameNum(com, "ASG", "0x01", 1));
            Assert.False(M.CheckAddrFrameNum(com, "Ramp-Fire", "0x01", 1));
            Assert.True(M.CheckAddrFrameNum(com, "TMP", "0x01", 1));
            com.strat = 0;
            Assert.False(M.CheckAddrFrameNum(com, "TMP", "0x01", 2));
        }

        /// <summary>
        /// Frames are 55 AA, the address, code[0] and four value bytes low first, each followed by
        /// a space. 2.559 × 100 = 255.9 is sent as ff; 12.5 × 100 = 1250 = 0x04E2; 70000 =
        /// 0x011170; SetCode with value 1 sends code[1] in lower case.
        /// </summary>
        [Theory]
        [InlineData("SetNum", 0, 1, 100, 2.559, "55 AA 0x01 06 ff 00 00 00 ")]
        [InlineData("SetNum", 0, 2, 100, 12.5, "55 AA 0x01 06 e2 04 00 00 ")]
        [InlineData("SetNum", 5, 2, 10, 10, "55 AA 0x01 06 9b 3f 00 00 ")]
        [InlineData("SetNum", 6, 2, 1, -0.5, "55 AA 0x01 06 00 c0 00 00 ")]
        [InlineData("SetNum", 6, 2, 1, 0.5, "55 AA 0x01 06 00 40 00 00 ")]
        [InlineData("SetNum", 0, 3, 1, 70000, "55 AA 0x01 06 70 11 01 00 ")]
        [InlineData("SetNum", 2, 4, 10000, -10, "55 AA 0x01 06 60 4d 2f 00 ")]
        [InlineData("SetNum", 2, 4, 10000, 25, "55 AA 0x01 06 90 d0 03 00 ")]
        [InlineData("SetNum", 3, 4, 10, 10000, "55 AA 0x01 06 10 27 00 00 ")]
        [InlineData("SetNum", 0, 4, 1, 100000, "55 AA 0x01 06 a0 86 01 00 ")]
        [InlineData("SetCode", 0, 1, 1, 1, "55 AA 0x01 1b 00 00 00 00 ")]
        public void DataSendBuildsTheFrame(string type, int signed, int length, double muli, double value, string expected)
        {
            string order = "";
            Assert.True(M.DataSend(Cmd(type, signed, length, muli), value, ref order));
            Assert.Equal(expected, order);
        }

        [Fact]
        public void DataSendErrorsAndChecksum()
        {
            string order = "kept";
            // A zero value for this command and a SetCode index past the two codes both return
            // false and leave order as it was.
            Assert.False(M.DataSend(Cmd("SetNum", 3, 4, 10), 0, ref order));
            Assert.False(M.DataSend(Cmd("SetCode"), 5, ref order));
            Assert.Equal("kept", order);
            Command broadcast = Cmd("SetNum", 0, 1, 100);
            broadcast.addr = "0x99";
            Assert.True(M.DataSend(broadcast, 2.559, ref order));
            // The address 0x99 is sent as 00; the checksum is the low byte of the first 8 bytes'
            // sum, 55 + AA + 00 + 06 + FF = 0x204, so 04, then the end byte.
            Assert.Equal("55 AA 00 06 ff 00 00 00  04 0D", M.ADDCheck(order, 8, "0D"));
            // More bytes than the frame has, or a byte that is not hex, gives ff.
            Assert.Equal("ff", M.ADDCheck(order, 20, "0D"));
            Assert.Equal("ff", M.ADDCheck("55 ZZ", 2, "0D"));
        }

        [Fact]
        public void ModbusCrcGuardsTheSerialNumber()
        {
            // 123456789 is the usual CRC-16/MODBUS check input, whose 0x4B37 comes back low byte
            // first; empty input gives FFFF.
            Assert.Equal(new byte[] { 0x37, 0x4B }, M.GetModbusCrc16(Encoding.ASCII.GetBytes("123456789")));
            Assert.Equal(new byte[] { 0xFF, 0xFF }, M.GetModbusCrc16(new byte[0]));
            byte[] crc = M.GetModbusCrc16(Encoding.ASCII.GetBytes("SN7"));
            // Byte 8 holds the length 3, the text follows from byte 9 and its CRC sits at 45–46,
            // so changing byte 46 makes CRC_SNstr return empty.
            byte[] data = Frame((8, new[] { 3, 'S', 'N', '7' }), (45, new int[] { crc[0], crc[1] }));
            Assert.Equal("SN7", M.SNstr(data));
            Assert.Equal("SN7", M.CRC_SNstr(data));
            data[46]++;
            Assert.Equal("", M.CRC_SNstr(data));
        }

        /// <summary>
        /// A leading minus and a leading point pass; a trailing point, a later minus, a second
        /// point, letters or empty text fail.
        /// </summary>
        [Theory]
        [InlineData("-1.5", true)]
        [InlineData("12", true)]
        [InlineData(".5", true)]
        [InlineData("1.", false)]
        [InlineData("1-", false)]
        [InlineData("1.2.3", false)]
        [InlineData("-1-2", false)]
        [InlineData("a1", false)]
        [InlineData("", false)]
        public void IsNumberAcceptsPlainNumbers(string text, bool expected) => Assert.Equal(expected, M.IsNumber(text));

        [Fact]
        public void ValueConvertersDecode()
        {
            // Seconds go in high byte first; 90061 = 86400 + 3600 + 60 + 1 gives 1d1h1m1s, and
            // zero units are left out only before the first nonzero one (1h0m0s).
            Assert.Equal(new[] { "59s", "1m1s", "1h0m0s", "1d1h1m1s" },
                new[] { 59, 61, 3600, 90061 }.Select(s => M.worktimeCon((byte)(s >> 24), (byte)(s >> 16), (byte)(s >> 8), (byte)s)));
            Assert.Equal("-10.0000", M.tmpConverter(0x2D, 0xCA, 0xA8));
            Assert.Equal("25.5000", M.tmpConverter(0, 0x09, 0xF6));
            // High byte first here: FF FF FF 9C is -100, over 10000 = -0.01, and FF 38 is -200,
            // over 100 = -2.
            Assert.Equal(-0.01, M.bytetostring(0xFF, 0xFF, 0xFF, 0x9C, 10000));
            Assert.Equal("-2", M.bytetostring(0xFF, 0x38, 100));
            Assert.Equal("-10", M.tmp1byte(0xF6));
            Assert.Equal(10000, M.timeData_transtoTrig(0, 0, 0x27, 0x10, 10));
            Assert.Equal(0, M.timeData_transtoTrig(0, 0, 0, 0, 10));
            Assert.Equal(10u, M.ScanVolData_V(0x3F, 0x9B, 10));
            Assert.Equal(-0.5, M.CompensationFactor(0xC0, 0x00, 1));
            Assert.Equal(0.5, M.CompensationFactor(0x40, 0x00, 1));
        }
    }
}
