/*
 * Decodes fixed-layout binary reply frames from the device's modules into structs of display-ready
 * values, and encodes settings back into space-separated hex command text. The per-module decoders
 * take a byte array of at least 47 bytes, with multi-byte fields little-endian, byte 3 the
 * version, byte 2 the address where it is read, and byte 46 (in some layouts also 44 or 45)
 * carrying flag bits. PdData and SyntonyData read one row of a two-dimensional buffer instead.
 * DataProcessing decodes one parameter described by a ClassProject.Command, and DataSend encodes
 * one; several signed kinds on one side have an inverse on the other. ADDCheck appends a sum byte,
 * and GetModbusCrc16 verifies serial-number frames; no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TalsaRia
{
    /// <summary>
    /// Holds only static members and no fields, so each result depends on nothing but the arguments
    /// of that call.
    /// </summary>
    public class ClassStaticMethod
    {
        #region 主控数据
        /// <summary>
        /// 主控数据报文回显结构体
        /// </summary>
        public struct MasterControlData1
        {
            /// <summary>
            /// Filled from byte 3 printed in decimal, so 0x12 gives "18".
            /// </summary>
            public string version;            //软件版本
            public string eTrigFreq;          //外触发频率设定
            public string iTrigFreq;          //内触发频率设定
            public string oscillationPulseWidth;   //震荡脉宽
            public string oscillationDelay;        //震荡延时
            public string amplificationPulseWidth1; //放大脉宽1
            public string amplificationDelay1;      //放大延时1
            public string amplificationPulseWidth2; //放大脉宽2
            public string amplificationDelay2;      //放大延时2
            public string amplificationPulseWidth3; //放大脉宽3
            public string amplificationDelay3;      //放大延时3
            public string temperatureDetection1;   //温度回显1
            public string temperatureDetection2;   //温度回显2
            public string temperatureDetection3;   //温度回显3
            public string temperatureDetection4;   //温度回显4
            public string qDelay;                  //Q延时回显
            public string workTime;                //工作时间
            /// <summary>
            /// Kept as floats in tenths of a unit, unlike the string fields around them.
            /// </summary>
            public float simulateVoltage1;        //模拟电压1
            public float simulateVoltage2;        //模拟电压2
            public string STATUS_TRIG_SOURCE;         //触发模式
            public string STATUS_KEY_OPEN ;           //按键状态
            public string STATUS_PWR_CTRL1;              //PWR_CTRL1
            public string STATUS_PWR_CTRL2;              //PWR_CTRL2  
            /// <summary>
            /// The remaining bools come from bit tests on bytes 45 and 46 and are true when the bit
            /// is set.
            /// </summary>
            public bool STATUS_LASER_OPEN;          //开激光状态
            public bool ERR;                    //激光器故障
            public bool ERR_DRIVER_NUM;             //驱动器与主控数量不符
            public bool ERR_TEMP_NUM;               //温控模块与主控数量不符
            public bool ERR_TEMP_OVER;              //温度过高
            public bool ERR_TEMP_LOW;               //温度过低
            public bool ERR_TIG_FREQ;               //触发频率与内部设定不一致
            public bool ERR_WATER_MODE;             //水冷模块水流量异常
            public bool ERR_SAMPLE;                 //采样异常

        }
        /// <summary>
        /// 主控数据报文回显
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static MasterControlData1 MasterData1(byte[] data)
        {
            // Decodes a master-control frame. Indices reach 46, so the array needs at least 47
            // bytes or an IndexOutOfRangeException is thrown; every field of the struct is
            // assigned.
            MasterControlData1 MasterData1 = new MasterControlData1();

            // Version is one unsigned byte shown as decimal.
            MasterData1.version = data[3].ToString();
            // Four bytes little-endian with byte 4 lowest: 40 42 0F 00 gives 0x000F4240 = 1000000.
            MasterData1.eTrigFreq = (data[7] * 16777216 + data[6] * 65536 + data[5] * 256 + data[4]).ToString();
            MasterData1.iTrigFreq = (data[11] * 16777216 + data[10] * 65536 + data[9] * 256 + data[8]).ToString();
            // Two-byte fields use the same low-byte-first order: 0x34 at 12 and 0x12 at 13 give
            // 0x1234 = 4660, with no scaling.
            MasterData1.oscillationPulseWidth = (data[13] * 256 + data[12]).ToString();
            MasterData1.oscillationDelay = (data[15] * 256 + data[14]).ToString();
            MasterData1.amplificationPulseWidth1 = (data[17] * 256 + data[16]).ToString();
            MasterData1.amplificationDelay1 = (data[19] * 256 + data[18]).ToString();
            MasterData1.amplificationPulseWidth2 = (data[21] * 256 + data[20]).ToString();
            MasterData1.amplificationDelay2 = (data[23] * 256 + data[22]).ToString();
            MasterData1.amplificationPulseWidth3 = (data[25] * 256 + data[24]).ToString();
            MasterData1.amplificationDelay3 = (data[27] * 256 + data[26]).ToString();
            // Each temperature is one signed byte, so 0x19 reads "25" and 0xF6 reads "-10".
            MasterData1.temperatureDetection1 = tmp1byte(data[28]);
            MasterData1.temperatureDetection2 = tmp1byte(data[29]);
            MasterData1.temperatureDetection3 = tmp1byte(data[30]);
            MasterData1.temperatureDetection4 = tmp1byte(data[31]);
            // Tenths: a raw 123 becomes 12.3f.
            MasterData1.simulateVoltage1 = (data[32] / 10f);
            MasterData1.simulateVoltage2 = (data[33] / 10f);
            // The Q delay sits at 34–35, after the voltages rather than beside the other timings.
            MasterData1.qDelay = (data[35] * 256 + data[34]).ToString();
            // Bytes 36–39 are a seconds count, passed high byte first as worktimeCon expects.
            MasterData1.workTime = worktimeCon(data[39], data[38], data[37], data[36]);
            // Byte 45 is a status bit field; bits 0x01 to 0x10 each map to one field here.
            MasterData1.STATUS_LASER_OPEN = (data[45] & 0x01) == 0x01;
            // Bit 0x02 set picks "外触发" (external trigger), clear picks "内触发" (internal trigger).
            MasterData1.STATUS_TRIG_SOURCE = ((data[45] & 0x02) == 0x02) ? "外触发" : "内触发";
            // The switch states use "已打开" when the bit is set and "已关闭" when it is clear.
            MasterData1.STATUS_KEY_OPEN = ((data[45] & 0x04) == 0x04) ? "已打开" : "已关闭";
            MasterData1.STATUS_PWR_CTRL1 = ((data[45] & 0x08) == 0x08) ? "已打开" : "已关闭";
            MasterData1.STATUS_PWR_CTRL2 = ((data[45] & 0x10) == 0x10) ? "已打开" : "已关闭";
            // ERR is true for any nonzero byte 46, including bit 0x80, which has no flag of its
            // own in this layout.
            MasterData1.ERR = data[46] != 0x00;
            // The fault flags test bits 0x01 through 0x40 of byte 46, one bit each.
            MasterData1.ERR_DRIVER_NUM = ((data[46] & 0x01) == 0x01);
            MasterData1.ERR_TEMP_NUM = ((data[46] & 0x02) == 0x02);
            MasterData1.ERR_TEMP_OVER = ((data[46] & 0x04) == 0x04);
            MasterData1.ERR_TEMP_LOW = ((data[46] & 0x08) == 0x08);
            MasterData1.ERR_TIG_FREQ = ((data[46] & 0x10) == 0x10);
            MasterData1.ERR_WATER_MODE = ((data[46] & 0x20) == 0x20);
            MasterData1.ERR_SAMPLE = ((data[46] & 0x40) == 0x40);
            return MasterData1;
        }
        /// <summary>
        /// 主控数据报文回显结构体2
        /// </summary>
        public struct MasterControlData2
        {
            public string freqUpperLimit;       //触发频率上限
            public string freqLowLimit;         //触发频率下限
            public string fanSpeed1;            //风扇转速1
            public string fanSpeed2;            //风扇转速2
            public string temperatureDetection5;    //环境温度
            public string temperatureDetection6;    //空间光学平台温度
            public string tempratureUpper1;     //预留温度上限1
            public string tempratureUpper2;     //预留温度上限2
            public string tempratureUpper3;     //预留温度上限3
            public string tempratureUpper4;     //预留温度上限4
            public string tempratureUpper5;     //预留温度上限5
            public string tempratureUpper6;     //预留温度上限6
            public string LD1PreCurrentSet;     //预电流设定1
            public string LD1PreCurrentActual;  //预电流采样1
            public string LD2PreCurrentSet;     //预电流设定2
            public string LD2PreCurrentActual;  //预电流采样2
            public string stepperMotorLocation1;    //步进电机位置1
            public string stepperMotorLocation2;    //步进电机位置2
            public bool PD1;                        //模块2上使能检测信号
            public bool PD2;                        //模块2上使能检测信号
            public bool PD3;                        //模块2上使能检测信号
            public bool PD4;                        //模块2上使能检测信号
            public string STATUS_MODE;  //当前模式
            public bool ERR;                    //故障
            public bool ERR_SUB_UART;           //从机通信故障 
            public bool ERR_PD_DETECT;          //模块2上使能检测信号
            public bool ERR_SLAVER_BOARD;       //从机异常

        }
        /// <summary>
        /// Decodes the second master-control layout. It has the same 47-byte minimum and
        /// little-endian order as MasterData1, but carries limits, fan speeds and laser-diode
        /// pre-currents instead of pulse timings; every field is assigned.
        /// </summary>
        public static MasterControlData2 MasterData2(byte[] data)
        {
            MasterControlData2 MasterData2 = new MasterControlData2();
            // The lower limit comes first in the frame (bytes 4–7) and the upper limit second
            // (bytes 8–11), the reverse of the struct's field order.
            MasterData2.freqLowLimit = (data[7] * 16777216 + data[6] * 65536 + data[5] * 256 + data[4]).ToString();
            MasterData2.freqUpperLimit = (data[11] * 16777216 + data[10] * 65536 + data[9] * 256 + data[8]).ToString();
            // Fan speeds are raw unsigned bytes from 0 to 255 with no scaling.
            MasterData2.fanSpeed1 = data[12].ToString();
            MasterData2.fanSpeed2 = data[13].ToString();
            // Ambient, platform and limit temperatures are single signed bytes via tmp1byte.
            MasterData2.temperatureDetection5 = tmp1byte(data[14]);
            MasterData2.temperatureDetection6 = tmp1byte(data[15]);
            MasterData2.tempratureUpper1 = tmp1byte(data[16]);
            MasterData2.tempratureUpper2 = tmp1byte(data[17]);
            MasterData2.tempratureUpper3 = tmp1byte(data[18]);
            MasterData2.tempratureUpper4 = tmp1byte(data[19]);
            MasterData2.tempratureUpper5 = tmp1byte(data[20]);
            MasterData2.tempratureUpper6 = tmp1byte(data[21]);
            // Pre-currents are unsigned 16-bit hundredths: E8 03 (1000) gives "10".
            MasterData2.LD1PreCurrentSet = ((data[23] * 256 + data[22]) / 100.0f).ToString();
            MasterData2.LD1PreCurrentActual = ((data[25] * 256 + data[24]) / 100.0f).ToString();
            MasterData2.LD2PreCurrentSet = ((data[27] * 256 + data[26]) / 100.0f).ToString();
            MasterData2.LD2PreCurrentActual = ((data[29] * 256 + data[28]) / 100.0f).ToString();
            // Motor positions are single unsigned bytes.
            MasterData2.stepperMotorLocation1 = data[30].ToString();
            MasterData2.stepperMotorLocation2 = data[31].ToString();
            // Byte 32 carries the four PD enable flags in its low four bits.
            MasterData2.PD1 = (data[32] & 0x01) == 0x01;
            MasterData2.PD2 = (data[32] & 0x02) == 0x02;
            MasterData2.PD3 = (data[32] & 0x04) == 0x04;
            MasterData2.PD4 = (data[32] & 0x08) == 0x08;
            // Byte 33 is a mode code: 0, 1 and 2 give the customer, factory and debug labels, and
            // any other value gives an empty string.
            switch (data[33])
            {
                case 0x00:
                    MasterData2.STATUS_MODE = "客户模式";
                    break;
                case 0x01:
                    MasterData2.STATUS_MODE = "厂家模式";
                    break;
                case 0x02:
                    MasterData2.STATUS_MODE = "调试模式";
                    break;
                default:
                    MasterData2.STATUS_MODE = "";
                    break;
            }
            // ERR is any nonzero byte 46, while only bits 0x20, 0x40 and 0x80 get their own flags
            // in this layout.
            MasterData2.ERR = data[46] != 0x00;
            MasterData2.ERR_SUB_UART = ((data[46] & 0x20) == 0x20);
            MasterData2.ERR_PD_DETECT = ((data[46] & 0x40) == 0x40);
            MasterData2.ERR_SLAVER_BOARD = ((data[46] & 0x80) == 0x80);
            return MasterData2;
        }
        #endregion
        #region TMP
        /// <summary>
        /// TMP模块报文回显结构体
        /// </summary>
        public struct TmpControlData
        {
            public string version;            //软件版本
            public string Addr;           //通信地址
            public string PSet;             //比例项设定
            public string ISet;             //积分项设定
            public string DSet;             //微分项设定
            public string temperatureUpperLimit;   //温度上限
            public string PWM;  //最大占空比
            public string temperatureLowLimit;        //最大下限
            public string NowPwm;      //当前占空比
            public string NTCB;      //NTCB
            public string NTCRes;      //NTCRes 
            public string TECcur;    //TECcur
            public string TECVol;   //TECVol
            public string TECPowVol;  //TECPowVol
            public string SETTLINGTEMP_TIME;  //稳温时间
            public string SETTLINGTEMP_VALUE;  //稳温偏差
            public string TECPOWERMAX_VOLTAGE;        //TEC输出功率电压输出限定值
            public string TEC_MAX_VOLTAGE;        //TEC最大热电压限定值
            public string TEC_MAX_CURRENT;        //TEC加热、制冷电流最大限定值
            public string TEC_MAX_OUTCURRENT;       //TEC自身功耗保护最大电流限定值
            /// <summary>
            /// These two stay numeric doubles, scaled from signed 32-bit raw values by 1/10000.
            /// </summary>
            public double temperatureActual;     //温度实际值
            public double temperatureSet;       //温度设定值
            /// <summary>
            /// The STATUS_ and STAUS_ flags come from bits of byte 45; the ERR_ flags come from
            /// bytes 44 and 46.
            /// </summary>
            public bool STATUS_TEC_WORK;
            public bool STATUS_RUN_MODE;
            public bool STAUS_CHECK_WORK;  //检测工作状态
            public bool STAUS_STABILIZATION; //制冷恒温状态
            public bool STATUS_TMP_KEY;
            public bool ERR_TEMP_OVER;              //模块温度过高报警
            public bool ERR_TEMP_LOWER;             //模块温度过低报警
            public bool ERR_TEC;                //TEC异常
            public bool ERR_RTH;                //电阻异常
            public bool ERR_CHECK_RTH_SHORT;            //检测线异常偏短
            public bool ERR_CHECK_TEC_NOLINK;       //检测线异常没接
            public bool ERR_CHECK_TEC_SHORT;        //检测线异常偏短
            public bool ERR_CHECK_TEC_REVERSE;      //TEC极性反接
            public bool ERR_TECPOWER_VOL_OVER;
            public bool ERR_TEC_VOL_OVER;
            public bool ERR_TEC_CUR_OVER;
            public bool ERR;                    //激光器故障

        }
        /// <summary>
        /// TMP模块报文回显
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static TmpControlData TmpData(byte[] data)
        {
            // Decodes a temperature-module frame of at least 47 bytes; every field of the struct
            // is assigned.
            TmpControlData TmpData = new TmpControlData();
            // The address is shown as two uppercase hex digits with a prefix, so 10 gives "0x0A".
            TmpData.Addr = "0x" + data[2].ToString("X2");
            TmpData.version = data[3].ToString();
            // Four-byte signed value in ten-thousandths: 0x0003D090 = 250000 gives 25.0, while FF
            // FF 3C B0 reads as -50000 and gives -5.0.
            TmpData.temperatureSet = bytetostring(data[7], data[6], data[5], data[4], 10000);
            TmpData.temperatureActual = bytetostring(data[11], data[10], data[9], data[8], 10000);
            TmpData.PSet = (data[13] * 256 + data[12]).ToString();
            TmpData.ISet = (data[15] * 256 + data[14]).ToString();
            TmpData.DSet = (data[17] * 256 + data[16]).ToString();
            // The upper limit is read unsigned, but the lower limit at byte 20 is signed, so 0xF6
            // gives "246" here and "-10" there.
            TmpData.temperatureUpperLimit = (data[18]).ToString();
            TmpData.PWM = (data[19]).ToString();
            TmpData.temperatureLowLimit = tmp1byte(data[20]);
            // From here the two-byte fields start at odd indices (21–22, 23–24 and so on), still
            // low byte first.
            TmpData.NowPwm = (data[22] * 256 + data[21]).ToString();
            TmpData.NTCB = (data[24] * 256 + data[23]).ToString();
            TmpData.NTCRes = (data[26] * 256 + data[25]).ToString();
            // Signed 16-bit hundredths: 0xFF38 = -200 gives "-2".
            TmpData.TECcur = bytetostring(data[28], data[27], 100.0f);
            TmpData.TECVol = bytetostring(data[30], data[29], 100);
            TmpData.TECPowVol = bytetostring(data[32], data[31], 100);
            TmpData.SETTLINGTEMP_TIME = (data[34] * 256 + data[33]).ToString();
            // Thousandths: a raw 1500 gives "1.5".
            TmpData.SETTLINGTEMP_VALUE = ((data[36] * 256 + data[35]) / 1000.0f).ToString();
            // The four TEC limits are single unsigned bytes with no scaling.
            TmpData.TEC_MAX_CURRENT = data[37].ToString();
            TmpData.TEC_MAX_VOLTAGE = data[38].ToString();
            TmpData.TECPOWERMAX_VOLTAGE = data[39].ToString();
            TmpData.TEC_MAX_OUTCURRENT = data[40].ToString();
            // Two error bytes feed ERR: byte 44 carries the supply-voltage, voltage and current
            // limit flags, and byte 46 the module faults; a nonzero value in either sets it.
            TmpData.ERR = data[46] != 0x00 || data[44] != 0x00;
            TmpData.ERR_TECPOWER_VOL_OVER = ((data[44] & 0x01) == 0x01);
            TmpData.ERR_TEC_VOL_OVER = ((data[44] & 0x02) == 0x02);
            TmpData.ERR_TEC_CUR_OVER = ((data[44] & 0x04) == 0x04);
            // Bits 0x01 to 0x10 of byte 45 give the five status flags.
            TmpData.STATUS_TEC_WORK = ((data[45] & 0x01) == 0x01);
            TmpData.STATUS_RUN_MODE = ((data[45] & 0x02) == 0x02);
            TmpData.STATUS_TMP_KEY = ((data[45] & 0x04) == 0x04);
            TmpData.STAUS_CHECK_WORK = ((data[45] & 0x08) == 0x08);
            TmpData.STAUS_STABILIZATION = ((data[45] & 0x10) == 0x10);
            // Every bit of byte 46, from 0x01 to 0x80, has its own flag in this layout.
            TmpData.ERR_TEMP_OVER = ((data[46] & 0x01) == 0x01);
            TmpData.ERR_TEMP_LOWER = ((data[46] & 0x02) == 0x02);
            TmpData.ERR_TEC = ((data[46] & 0x04) == 0x04);
            TmpData.ERR_RTH = ((data[46] & 0x08) == 0x08);
            TmpData.ERR_CHECK_RTH_SHORT = ((data[46] & 0x10) == 0x10);
            TmpData.ERR_CHECK_TEC_NOLINK = ((data[46] & 0x20) == 0x20);
            TmpData.ERR_CHECK_TEC_SHORT = ((data[46] & 0x40) == 0x40);
            TmpData.ERR_CHECK_TEC_REVERSE = ((data[46] & 0x80) == 0x80);

            return TmpData;
        }
        #endregion
        #region 驱动数据
        /// <summary>
        /// 驱动结构体
        /// </summary>
        public struct DriverControlData
        {
            public string version;
            public string addr;              //通信地址
            public string currentSet;      //电流设定值
            public string currentActual;      //电流实际值
            public string currentUpperLimit;        //电流上限
            public string LDPowerVoltager;        //电源电压
            public string LDVoltagerDrop;        //电压降
            public string trigFreq;       //触发频率设定
            public string voltagerUpperLimit;        //激光电源电压上限
            public string maxDuty;        //PD电压上限
            public string PWM;
            public string trigPulseWidth;             //触发脉宽
            public string SlowAscent_Speed;         //缓启动上升速度
            public string SlowDecline_Speed;        //缓启动下降速度
            public string OutTriFre_Max;       //输出频率上限
            public string OutTriFre_Min;        //输出频率下限
            public string I_Set_RatioValue;        //电流设定比例
            public string I_Set_ZreoValue;       //电流设定偏置
            public string I_Sample_RatioValue;       //电流采样比例
            /// <summary>
            /// These three come from bits 0x01, 0x02 and 0x04 of byte 45.
            /// </summary>
            public bool STATUS_TRIG_MODE;        //工作状态
            public bool STATUS_LD_WORK;             // LD_TRIG_IN       触发电平 
            public bool STATUS_LD_TRI_MODE;          //LD_TRIG_MODE      1内触发、0外触发
            public bool ERR_CUR_OVER;              //输出电流过流
            public bool ERR_CUR_LOWER;             //输出电流欠流
            public bool ERR_VOL_OVER;             //输出电压过压
            public bool ERR_VOL_LOWER;            //输出电压欠压
            public bool ERR_OUTFRE_OVER;          //输出频率过高
            public bool ERR_OUTFER_LOWER;         //输出频率过低
            public bool ERR;                    //激光器故障

        }
        /// <summary>
        /// DATA2报文
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static DriverControlData DriverData(byte[] data)
        {
            // Decodes a driver frame of at least 47 bytes. Currents and voltages are unsigned
            // 16-bit values in hundredths.
            DriverControlData DriverData = new DriverControlData();
            DriverData.addr = "0x" + data[2].ToString("X2");
            DriverData.version = data[3].ToString();
            // E.g. C4 09 (2500) gives "25".
            DriverData.currentSet = ((data[5] * 256 + data[4]) / 100.0f).ToString();
            DriverData.currentActual = ((data[7] * 256 + data[6]) / 100.0f).ToString();
            DriverData.currentUpperLimit = ((data[9] * 256 + data[8]) / 100.0f).ToString();
            DriverData.LDPowerVoltager = ((data[11] * 256 + data[10]) / 100.0f).ToString();
            DriverData.LDVoltagerDrop = ((data[13] * 256 + data[12]) / 100.0f).ToString();
            // The trigger frequency is a plain four-byte unsigned count with no scaling.
            DriverData.trigFreq = (data[17] * 16777216 + data[16] * 65536 + data[15] * 256 + data[14]).ToString();
            DriverData.voltagerUpperLimit = ((data[19] * 256 + data[18]) / 100.0f).ToString();
            // Maximum duty is one unsigned byte.
            DriverData.maxDuty = data[20].ToString();
            // PWM stays a raw 16-bit integer, unlike its scaled neighbours.
            DriverData.PWM = ((data[22] * 256 + data[21])).ToString();
            DriverData.trigPulseWidth = (data[24] * 256 + data[23]).ToString();
            // The soft-start speeds and output frequency limits are unscaled unsigned 16-bit
            // integers.
            DriverData.SlowAscent_Speed = (data[28] * 256 + data[27]).ToString();
            DriverData.SlowDecline_Speed = (data[30] * 256 + data[29]).ToString();
            DriverData.OutTriFre_Max = (data[32] * 256 + data[31]).ToString();
            DriverData.OutTriFre_Min = (data[34] * 256 + data[33]).ToString();
            // Ratios are thousandths, so 1000 reads as "1".
            DriverData.I_Set_RatioValue = ((data[36] * 256 + data[35]) / 1000.0f).ToString();
            // The zero offset is the only signed field here, in tenths: 0xFFF6 = -10 gives "-1".
            DriverData.I_Set_ZreoValue = bytetostring(data[42], data[41], 10);
            DriverData.I_Sample_RatioValue = ((data[44] * 256 + data[43]) / 1000.0f).ToString();
            DriverData.STATUS_TRIG_MODE = ((data[45] & 0x01) == 0x01);
            DriverData.STATUS_LD_WORK = ((data[45] & 0x02) == 0x02);
            DriverData.STATUS_LD_TRI_MODE = ((data[45] & 0x04) == 0x04);
            // ERR is any nonzero byte 46. Bit 0x02 means over-voltage and 0x04 means
            // under-current, which differs from the struct's field order, and bit 0x10 only feeds
            // ERR.
            DriverData.ERR = data[46] != 0x00;
            DriverData.ERR_CUR_OVER = ((data[46] & 0x01) == 0x01);
            DriverData.ERR_VOL_OVER = ((data[46] & 0x02) == 0x02);
            DriverData.ERR_CUR_LOWER = ((data[46] & 0x04) == 0x04);
            DriverData.ERR_VOL_LOWER = ((data[46] & 0x08) == 0x08);
            DriverData.ERR_OUTFRE_OVER = ((data[46] & 0x20) == 0x20);
            DriverData.ERR_OUTFER_LOWER = ((data[46] & 0x40) == 0x40);
            return DriverData;
        }
        #endregion
        #region 变频驱动数据
        /// <summary>
        /// TMP900变频driver data结构体
        /// </summary>
        public struct GXDriverData
        {
            public string version;
            public string addr;              //通信地址
            public string currentSet;      //电流设定值
            public string currentActual;      //电流实际值
            public string currentUpperLimit;        //电流上限
            public string LDPowerVoltager;        //电源电压
            public string LDVoltagerDrop;        //电压降
            public string trigFreq;           //触发频率
            public string voltagerUpperLimit;   //电压上限
            public string pd1Set;             //PD1电压设定
            public string pd2Set;             //PD2电压设定
            public string trigPulseWidth;      //触发脉宽
            public string etrigLowLimit;      //内外外触发过渡频率设置
            public string pd1Actual;             //PD1电压实际值
            public string pd2Actual;             //PD2电压实际值
            public string etrigHighLimit;      //内外外触发过渡频率设置
            public string I_Set_RatioValue;      //电流设定比例
            public string Tmp1;      //温度1
            public string Tmp2;      //温度2
            public string Tmp1HighLimit;       //温度1过热
            public string Tmp2HighLimit;       //温度2过热
            public string I_Set_ZreoValue;       //电流设定偏置
            public string I_Sample_RatioValue;   //电流采样比例
            public bool STATUS_TRIG_MODE;        //外触发启动输出
            public bool STATUS_LD_WORK;       // LD_TRIG_IN       触发电平
            public bool STATUS_LD_INTRI_MODE;     //内部强制触发工作
            public bool STATUS_PD1_OPEN;          //PD1监控打开
            public bool STATUS_PD2_OPEN;         //PD2监控打开
            public bool STATUS_WORK_MODE;         //工作模式  1：监控优先  0：触发优先
            public bool ERR;                    //激光器故障
            public bool ERR_CUR_OVER;          //输出电流过流
            public bool ERR_VOL_OVER;          //输出电压过压
            public bool ERR_OUTFRE;           //输出频率过高
            public bool ERR_PD1;              //PD1通道异常
            public bool ERR_PD2;              //PD2通道异常
            public bool ERR_TMP1_OVER;        //温度1过热
            public bool ERR_TMP2_OVER;        //温度2过热
        }
        /// <summary>
        /// TMP900变频DATA2报文
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static GXDriverData GXdriverData(byte[] data)
        {
            // Decodes the variable-frequency driver frame. It shares the layout of DriverData at
            // bytes 2–19, 23–24, 35–36 and 43–44, but puts PD settings, transition limits and
            // temperatures in between.
            GXDriverData GXDriverData = new GXDriverData();
            GXDriverData.addr = "0x" + data[2].ToString("X2");
            GXDriverData.version = data[3].ToString();
            GXDriverData.currentSet = ((data[5] * 256 + data[4]) / 100.0f).ToString();
            GXDriverData.currentActual = ((data[7] * 256 + data[6]) / 100.0f).ToString();
            GXDriverData.currentUpperLimit = ((data[9] * 256 + data[8]) / 100.0f).ToString();
            GXDriverData.LDPowerVoltager = ((data[11] * 256 + data[10]) / 100.0f).ToString();
            GXDriverData.LDVoltagerDrop = ((data[13] * 256 + data[12]) / 100.0f).ToString();
            GXDriverData.trigFreq = (data[17] * 16777216 + data[16] * 65536 + data[15] * 256 + data[14]).ToString();
            GXDriverData.voltagerUpperLimit = ((data[19] * 256 + data[18]) / 100.0f).ToString();
            // PD settings are one unsigned byte in tenths: 33 gives "3.3".
            GXDriverData.pd1Set = (data[20] / 10.0f).ToString();
            GXDriverData.pd2Set = (data[21] / 10.0f).ToString();
            GXDriverData.trigPulseWidth = (data[24] * 256 + data[23]).ToString();
            GXDriverData.etrigLowLimit = (data[26] * 256 + data[25]).ToString();
            // PD readings use two bytes in hundredths, a finer scale than the settings.
            GXDriverData.pd1Actual = ((data[28] * 256 + data[27]) / 100.0f).ToString();
            GXDriverData.pd2Actual = ((data[30] * 256 + data[29]) / 100.0f).ToString();
            // The upper transition limit is a four-byte unsigned count at bytes 31–34.
            GXDriverData.etrigHighLimit = (data[34] * 16777216 + data[33] * 65536 + data[32] * 256 + data[31]).ToString();
            GXDriverData.I_Set_RatioValue = ((data[36] * 256 + data[35]) / 1000.0f).ToString();
            // Temperatures are signed bytes, while the overheat limits at 39–40 are read unsigned.
            GXDriverData.Tmp1 = tmp1byte(data[37]);
            GXDriverData.Tmp2 = tmp1byte(data[38]);
            GXDriverData.Tmp1HighLimit = data[39].ToString();
            GXDriverData.Tmp2HighLimit = data[40].ToString();
            // These are the same bytes as the zero offset in DriverData but in hundredths: 0xFFF6
            // gives "-0.1".
            GXDriverData.I_Set_ZreoValue = bytetostring(data[42], data[41], 100);
            GXDriverData.I_Sample_RatioValue = ((data[44] * 256 + data[43]) / 1000.0f).ToString();
            // Bits 0x01 to 0x20 of byte 45 give six status flags.
            GXDriverData.STATUS_TRIG_MODE = ((data[45] & 0x01) == 0x01);
            GXDriverData.STATUS_LD_WORK = ((data[45] & 0x02) == 0x02);
            GXDriverData.STATUS_LD_INTRI_MODE = ((data[45] & 0x04) == 0x04);
            GXDriverData.STATUS_PD1_OPEN = ((data[45] & 0x08) == 0x08);
            GXDriverData.STATUS_PD2_OPEN = ((data[45] & 0x10) == 0x10);
            GXDriverData.STATUS_WORK_MODE = ((data[45] & 0x20) == 0x20);
            // ERR is any nonzero byte 46; bit 0x04 has no flag of its own but still sets it.
            GXDriverData.ERR = data[46] != 0x00;
            GXDriverData.ERR_CUR_OVER = ((data[46] & 0x01) == 0x01);
            GXDriverData.ERR_VOL_OVER = ((data[46] & 0x02) == 0x02);
            GXDriverData.ERR_OUTFRE = ((data[46] & 0x08) == 0x08);
            GXDriverData.ERR_PD1 = ((data[46] & 0x10) == 0x10);
            GXDriverData.ERR_PD2 = ((data[46] & 0x20) == 0x20);
            GXDriverData.ERR_TMP1_OVER = ((data[46] & 0x40) == 0x40);
            GXDriverData.ERR_TMP2_OVER = ((data[46] & 0x80) == 0x80);
            return GXDriverData;
        }
        #endregion
        #region 弹频 种光
        /// <summary>
        /// 弹频结构体
        /// </summary>
        public struct DanpinSeedData
        {
            public string version;
            public string addr;              //通信地址
            public string currentSet;      //电流设定值
            public string currentActual;      //电流实际值
            public string currentUpperLimit;        //电流上限
            public string temperatureLowLimit;        //最大下限
            public string temperatureUpperLimit;   //温度上限
            public string pdSet;               //PD
            public string pdActual;             //PD
            public string I_Set_ZreoValue;       //电流设定偏置
            public string I_Sample_RatioValue;   //电流采样比例
            public string NTCRes;
            public string ReferenceVoltager;
            public string LDtemperatureSet;
            public string LDtemperatureActual;
            public bool STATUS_ENABLE_LD;
            public bool STATUS_LD_WORK;       // LD_TRIG_IN       触发电平
            public bool STATUS_LD_SOFTSTART;     //内部强制触发工作
            public bool ERR;                    //激光器故障
            public bool ERR_CUR_OVER;          //输出电流过流
            public bool ERR_TEMP;            //温度异常
            public bool ERR_PD;            //PD温度异常

        }
        /// <summary>
        /// 弹频报文
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static DanpinSeedData DPSeedData(byte[] data)
        {
            // Decodes a seed-laser frame of at least 47 bytes. Its currents are four-byte unsigned
            // thousandths, a wider field than the drivers use.
            DanpinSeedData DPSeedData = new DanpinSeedData();
            DPSeedData.addr = "0x" + data[2].ToString("X2");
            DPSeedData.version = data[3].ToString();
            // E.g. DC 05 00 00 (1500) gives "1.5".
            DPSeedData.currentSet = ((data[7] * 16777216 + data[6] * 65536 + data[5] * 256 + data[4]) / 1000.0f).ToString();
            DPSeedData.currentActual = ((data[11] * 16777216 + data[10] * 65536 + data[9] * 256 + data[8]) / 1000.0f).ToString();
            DPSeedData.currentUpperLimit = ((data[15] * 16777216 + data[14] * 65536 + data[13] * 256 + data[12]) / 1000.0f).ToString();
            // LD temperatures are three-byte values at 16–18 and 20–22, decoded by tmpConverter
            // with the high byte passed first.
            DPSeedData.LDtemperatureSet = (tmpConverter(data[18], data[17], data[16]));
            DPSeedData.LDtemperatureActual = (tmpConverter(data[22], data[21], data[20]));
            // Temperature limits are four-byte unsigned values in ten-thousandths: 250000 gives
            // "25".
            DPSeedData.temperatureLowLimit = ((data[27] * 16777216 + data[26] * 65536 + data[25] * 256 + data[24]) / 10000.0f).ToString();
            DPSeedData.temperatureUpperLimit = ((data[31] * 16777216 + data[30] * 65536 + data[29] * 256 + data[28]) / 10000.0f).ToString();
            // PD values are unsigned 16-bit thousandths.
            DPSeedData.pdSet = ((data[33] * 256 + data[32]) / 1000.0f).ToString();
            DPSeedData.pdActual = ((data[35] * 256 + data[34]) / 1000.0f).ToString();
            // The zero offset is a single signed byte with no scaling.
            DPSeedData.I_Set_ZreoValue = tmp1byte(data[36]);
            DPSeedData.I_Sample_RatioValue = ((data[38] * 256 + data[37]) / 1000.0f).ToString();
            // NTC resistance is one unsigned byte in tenths.
            DPSeedData.NTCRes = ((data[39]) / 10.0f).ToString();
            // Concatenating the float with "" produces the same text as calling ToString on it.
            DPSeedData.ReferenceVoltager = (data[41] * 256 + data[40]) / 10.0f + "";
            DPSeedData.STATUS_ENABLE_LD = ((data[45] & 0x01) == 0x01);
            DPSeedData.STATUS_LD_WORK = ((data[45] & 0x02) == 0x02);
            DPSeedData.STATUS_LD_SOFTSTART = ((data[45] & 0x04) == 0x04);
            // ERR is any nonzero byte 46; flags exist for bits 0x01, 0x02 and 0x04.
            DPSeedData.ERR = data[46] != 0x00;
            DPSeedData.ERR_CUR_OVER = ((data[46] & 0x01) == 0x01);
            DPSeedData.ERR_TEMP = ((data[46] & 0x02) == 0x02);
            DPSeedData.ERR_PD = ((data[46] & 0x04) == 0x04);
            return DPSeedData;
        }
        #endregion

    
        #region PD
        //返回结构体
        public struct PDData
        {
            public string addr;              //通信地址
            public string version;
            public string PD1VoltagerSet;      //PD1电压设定值
            public string PD2VoltagerSet;      //PD2电压设定值
            public string PD3VoltagerSet;      //PD3电压设定值
            public string PD4VoltagerSet;      //PD4电压设定值
            public string PD1VoltagerActual;        //PD1电压实际值
            public string PD2VoltagerActual;        //PD2电压实际值
            public string PD3VoltagerActual;        //PD3电压实际值
            public string PD4VoltagerActual;        //PD4电压实际值
            public string PD1PeriodHighLimit;       //PD1周期上限
            public string PD2PeriodHighLimit;       //PD2周期上限
            public string PD3PeriodHighLimit;       //PD3周期上限
            public string PD4PeriodHighLimit;       //PD4周期上限
            /// <summary>
            /// A set bit reads "高于" (above) and a clear bit reads "低于" (below).
            /// </summary>
            public string STATUS_PD1_POLARITY;       
            public string STATUS_PD2_POLARITY;      
            public string STATUS_PD3_POLARITY;        
            public string STATUS_PD4_POLARITY;
           
        }

        /// <summary>
        /// Reads row arrayloc of a two-dimensional buffer, one frame per row, so each row needs at
        /// least 46 columns. Unlike the other decoders, the address is printed in decimal (0x0A
        /// gives "10"), and no error byte is read. Voltages are unsigned hundredths, periods are
        /// four-byte unsigned counts, and polarity flags come from bits 0x01–0x08 of column 45.
        /// </summary>
        public static PDData PdData(int arrayloc,byte[,] data)
        {
            PDData PDDatas = new PDData
            {
                addr = data[arrayloc, 2].ToString(),
                version = data[arrayloc, 3].ToString(),
                PD1VoltagerSet = ((data[arrayloc, 5] * 256 + data[arrayloc, 4]) / 100.0f).ToString(),
                PD2VoltagerSet = ((data[arrayloc, 7] * 256 + data[arrayloc, 6]) / 100.0f).ToString(),
                PD3VoltagerSet = ((data[arrayloc, 9] * 256 + data[arrayloc, 8]) / 100.0f).ToString(),
                PD4VoltagerSet = ((data[arrayloc, 11] * 256 + data[arrayloc, 10]) / 100.0f).ToString(),
                PD1VoltagerActual = ((data[arrayloc, 13] * 256 + data[arrayloc, 12]) / 100.0f).ToString(),
                PD2VoltagerActual = ((data[arrayloc, 15] * 256 + data[arrayloc, 14]) / 100.0f).ToString(),
                PD3VoltagerActual = ((data[arrayloc, 17] * 256 + data[arrayloc, 16]) / 100.0f).ToString(),
                PD4VoltagerActual = ((data[arrayloc, 19] * 256 + data[arrayloc, 18]) / 100.0f).ToString(),
                PD1PeriodHighLimit = (data[arrayloc, 23] * 16777216 + data[arrayloc, 22] * 65536 + data[arrayloc, 21] * 256 + data[arrayloc, 20]).ToString(),
                PD2PeriodHighLimit = (data[arrayloc, 27] * 16777216 + data[arrayloc, 26] * 65536 + data[arrayloc, 25] * 256 + data[arrayloc, 24]).ToString(),
                PD3PeriodHighLimit = (data[arrayloc, 31] * 16777216 + data[arrayloc, 30] * 65536 + data[arrayloc, 29] * 256 + data[arrayloc, 28]).ToString(),
                PD4PeriodHighLimit = (data[arrayloc, 35] * 16777216 + data[arrayloc, 34] * 65536 + data[arrayloc, 33] * 256 + data[arrayloc, 32]).ToString(),
                STATUS_PD1_POLARITY = (data[arrayloc, 45] & 0x01) == 0x01 ? "高于" : "低于",
                STATUS_PD2_POLARITY = ((data[arrayloc, 45] & 0x02) >> 1) == 0x01 ? "高于" : "低于",
                STATUS_PD3_POLARITY = ((data[arrayloc, 45] & 0x04) >> 2) == 0x01 ? "高于" : "低于",
                STATUS_PD4_POLARITY = ((data[arrayloc, 45] & 0x08) >> 3) == 0x01 ? "高于" : "低于"
            };
            return PDDatas;
        }
        #endregion
        #region 状态控制结构体
        public struct StateControlData
        {
            public string addr;              //通信地址
            public string version;
            public string RH1;          
            public string temperature0;        
            public string temperature1;        
            public string temperature2;        
            public string temperature3;        
            public string temperature4;        
            public string airPressure;             
            public string temperature5;     
            public string RH2;        
            public string RH3;
            public string elevation;        
            public string tempUpperLimit0;
            public string tempLowLimit0;
            public string tempUpperLimit1;
            public string tempLowLimit1;
            public string tempUpperLimit2;
            public string tempLowLimit2;
            public string tempUpperLimit3;
            public string tempLowLimit3;
            public string tempUpperLimit4;
            public string tempLowLimit4;
            public string tempUpperLimit5;
            public string tempLowLimit5;
            public string RH1UpperLimit;
            public string RH1LowLimit;
            public string RH2UpperLimit;
            public string RH2LowLimit;
            public string Keystate;
            public string SET_CHK_NUM;
            public string RH2_CHK;

            public float simulateVoltage1;
            public float simulateVoltage2;

            public bool ERR_RH1_OVER;
            public bool ERR_RH1_LOWER;
            public bool ERR_RH2_OVER;
            public bool ERR_RH2_LOWER;
            public bool ERR_TMP_OVER1;
            public bool ERR_TMP_LOWER1;
            public bool ERR_TMP_OVER2;
            public bool ERR_TMP_LOWER2;
            public bool ERR_TMP_OVER3;
            public bool ERR_TMP_LOWER3;
            public bool ERR_TMP_OVER4;
            public bool ERR_TMP_LOWER4;
            public bool ERR_TMP_OVER5;
            public bool ERR_TMP_LOWER5;



            public bool ERR;

        }
        //返回结构体
        public static StateControlData StateData(byte[] data)
        {

            // Decodes the environment-state frame. Humidity is in tenths and temperatures in
            // hundredths, both signed 16-bit.
            StateControlData StateData = new StateControlData();
            // The address is shown as two uppercase hex digits with a prefix.
            StateData.addr = "0x" + data[2].ToString("X2");
            StateData.version = data[3].ToString();
            // E.g. 58 02 (600) gives "60".
            StateData.RH1 = bytetostring(data[5], data[4], 10.0f);
            // C4 09 (2500) gives "25", and 38 FF (-200) gives "-2".
            StateData.temperature0 = bytetostring(data[7], data[6], 100.0f);
            StateData.temperature1 = bytetostring(data[9], data[8], 100.0f);
            StateData.temperature2 = bytetostring(data[11], data[10], 100.0f);
            StateData.temperature3 = bytetostring(data[13], data[12], 100.0f);
            StateData.temperature4 = bytetostring(data[15], data[14], 100.0f);
            // A divisor of 1 leaves the signed 16-bit air-pressure integer unscaled.
            StateData.airPressure = bytetostring(data[17], data[16], 1.0f);
            // Analog voltages are single unsigned bytes kept as float tenths.
            StateData.simulateVoltage1 =  (data[20] / 10.0f);
            StateData.simulateVoltage2 =  (data[21] / 10.0f);
            // RH limits are unsigned single bytes, with RH2's pair placed before RH1's.
            StateData.RH2UpperLimit = data[22].ToString();
            StateData.RH2LowLimit = data[23].ToString();
            StateData.RH1UpperLimit = data[24].ToString();
            StateData.RH1LowLimit = data[25].ToString();      
            // Temperature 5 and RH2 come after the limit bytes rather than with the other
            // readings.
            StateData.temperature5 = bytetostring(data[27], data[26], 100.0f);
            StateData.RH2 = bytetostring(data[29], data[28], 10.0f);     
            // Each temperature limit pair is an unsigned upper byte followed by a signed lower
            // byte, so 0xF6 as a lower limit reads "-10".
            StateData.tempUpperLimit1 = data[32].ToString();
            StateData.tempLowLimit1 = tmp1byte(data[33]);   
            StateData.tempUpperLimit2 = data[34].ToString();
            StateData.tempLowLimit2 = tmp1byte(data[35]);  
            // The third pair starts at byte 37, one past the end of the second pair.
            StateData.tempUpperLimit3 = data[37].ToString();
            StateData.tempLowLimit3 = tmp1byte(data[38]);
            StateData.tempUpperLimit4 = data[39].ToString();
            StateData.tempLowLimit4 = tmp1byte(data[40]);
            StateData.tempUpperLimit5 = data[41].ToString();
            StateData.tempLowLimit5 = tmp1byte(data[42]);
            // The check count is a raw unsigned byte.
            StateData.SET_CHK_NUM = data[43].ToString();
            // Only exactly 0x01 gives "开启" (on); any other value gives "关闭" (off).
            StateData.RH2_CHK = (data[44] == 0x01) ? "开启" : "关闭";
            // Here byte 45 is an error byte, not a status byte. It carries over/under flags for
            // temperatures 1–4, byte 46 carries those for RH1, temperature 5 and RH2, and a
            // nonzero value in either sets ERR.
            StateData.ERR = data[46] != 0x00 || data[45] != 0x00;
            StateData.ERR_RH1_OVER = ((data[46] & 0x01) == 0x01);
            StateData.ERR_RH1_LOWER = ((data[46] & 0x02) == 0x02);
            // Bits 0x04 and 0x08 of byte 46 have no flag but still set ERR.
            StateData.ERR_TMP_OVER5 = ((data[46] & 0x10) == 0x10);
            StateData.ERR_TMP_LOWER5 = ((data[46] & 0x20) == 0x20);
            StateData.ERR_RH2_OVER = ((data[46] & 0x40) == 0x40);
            StateData.ERR_RH2_LOWER = ((data[46] & 0x80) == 0x80);
            StateData.ERR_TMP_OVER1 = ((data[45] & 0x01) == 0x01);
            StateData.ERR_TMP_LOWER1 = ((data[45] & 0x02) == 0x02);
            StateData.ERR_TMP_OVER2 = ((data[45] & 0x04) == 0x04);
            StateData.ERR_TMP_LOWER2 = ((data[45] & 0x08) == 0x08);
            StateData.ERR_TMP_OVER3 = ((data[45] & 0x10) == 0x10);
            StateData.ERR_TMP_LOWER3 = ((data[45] & 0x20) == 0x20);
            StateData.ERR_TMP_OVER4 = ((data[45] & 0x40) == 0x40);
            StateData.ERR_TMP_LOWER4 = ((data[45] & 0x80) == 0x80);
            return StateData;
        }
        #endregion
        #region 同频探测
        public struct SyntonyProbeData
        {
            public string oscillationDelay;        //震荡延时
            public string oscillationPulseWidth;   //振动脉宽
            public string scanVolStartLocation;    //扫描电压起始位置
            public string scanVolRisingWidth;      //扫描电压上升宽度
            public string offsetVolLocation;       //偏置补偿电压开启位置
            public string offsetCoefficient;       //偏置补偿系数
            public string timeWindowStartLocation; //时间窗关断起始位置
            public string timeWindowWidth;         //时间窗宽度
            public string amplificationDelay1;      //放大延时1
            public string amplificationWidth1;      //放大脉宽1
            public string amplificationDelay2;      //放大延时2
            public string amplificationWidth2;      //放大脉宽2
            public string eTrigFreq;          //外触发频率输出
            public bool STATUS_ETRIG;    //外LD触发源切换状态
            public bool ERR;                    //激光器故障
        }
        public static SyntonyProbeData SyntonyData(int arrayloc,byte[,] data)
        {
            // Decodes row arrayloc of a two-dimensional buffer. Timings are unsigned 16-bit
            // hundredths, e.g. F4 01 (500) gives "5".
            SyntonyProbeData SyntonyProbeData = new SyntonyProbeData();
            SyntonyProbeData.oscillationDelay = ((data[arrayloc, 5] * 256 + data[arrayloc, 4]) / 100.0f).ToString();
            SyntonyProbeData.oscillationPulseWidth = ((data[arrayloc, 7] * 256 + data[arrayloc, 6]) / 100.0f).ToString();
            SyntonyProbeData.scanVolStartLocation = ((data[arrayloc, 9] * 256 + data[arrayloc, 8]) / 100.0f).ToString();
            SyntonyProbeData.scanVolRisingWidth = ((data[arrayloc, 11] * 256 + data[arrayloc, 10]) / 100.0f).ToString();
            SyntonyProbeData.offsetVolLocation = ((data[arrayloc, 13] * 256 + data[arrayloc, 12]) / 100.0f).ToString();
            // The coefficient is a fraction of 32768 in 16-bit two's complement. Raw values above
            // 32769 are reduced by 65536, so C0 00 read low-first as 0xC000 = 49152 gives -0.5,
            // and 0x4000 = 16384 gives 0.5.
            int offsetCoefficient = (data[arrayloc, 15] * 256 + data[arrayloc, 14]);
            if (offsetCoefficient > 32769)
            {
                SyntonyProbeData.offsetCoefficient = (((float)(offsetCoefficient - 65536)) / 32768 ).ToString();
            }
            else
            {
                SyntonyProbeData.offsetCoefficient = (((float)offsetCoefficient) / 32768).ToString();
            }
            SyntonyProbeData.timeWindowStartLocation = ((data[arrayloc, 17] * 256 + data[arrayloc, 16]) / 100.0f).ToString();
            SyntonyProbeData.timeWindowWidth = ((data[arrayloc, 19] * 256 + data[arrayloc, 18]) / 100.0f).ToString();
            SyntonyProbeData.amplificationDelay1 = ((data[arrayloc, 21] * 256 + data[arrayloc, 20]) / 100.0f).ToString();
            SyntonyProbeData.amplificationWidth1 = ((data[arrayloc, 23] * 256 + data[arrayloc, 22]) / 100.0f).ToString();
            SyntonyProbeData.amplificationDelay2 = ((data[arrayloc, 25] * 256 + data[arrayloc, 24]) / 100.0f).ToString();
            SyntonyProbeData.amplificationWidth2 = ((data[arrayloc, 27] * 256 + data[arrayloc, 26]) / 100.0f).ToString();
            // Bytes 28–30 hold a 24-bit period count, and zero is returned as "0" so it is never
            // divided by. Otherwise the result is 100000000 divided by the count with integer
            // division before the float cast, so a count of 30000 gives 3333.
            if ((data[arrayloc, 30] * 65536 + data[arrayloc, 29] * 256 + data[arrayloc, 28]) == 0)
                SyntonyProbeData.eTrigFreq = "0";
            else
                SyntonyProbeData.eTrigFreq = (((float)(100000000 / (data[arrayloc, 30] * 65536 + data[arrayloc, 29] * 256 + data[arrayloc, 28])))).ToString();
            // Only bit 0x01 of column 45 is read as status.
            SyntonyProbeData.STATUS_ETRIG = ((data[arrayloc, 45] & 0x01) == 0x01);
            return SyntonyProbeData;
        }
        /// <summary>
        /// Turns a four-byte little-endian period count into a frequency by taking count × muli as
        /// nanoseconds. E.g. count 10000 with muli 100 gives 1000000 ns, so 1000. muli is cast to
        /// an integer before multiplying, so any fraction is dropped. A zero product returns 0.
        /// DataSend's signed-3 branch performs the reverse step.
        /// </summary>
        public static double timeData_transtoTrig(byte data4, byte data3, byte data2, byte data1, double muli)
        {
            UInt64 trig;
            double value = 0;
            UInt32 data=(UInt32)(data4 * 16777216 + data3 * 65536 + data2 * 256 + data1);
            trig = data * (UInt64)muli;
            if (trig != 0)
            {
                value = 1000000000 / (double)trig;
            }
            return value;
        }
        /// <summary>
        /// Reverses the signed-5 encoding of DataSend, where the raw value counts down from 16383.
        /// E.g. raw 15383 with muli 10 gives (16383 − 15383) / 10 = 100. Math.Round uses
        /// round-half-to-even by default, so a quotient of 2.5 becomes 2.
        /// </summary>
        public static UInt32 ScanVolData_V(byte data2, byte data1,double muli)
        {
            UInt32 value;
            value=(UInt32)Math.Round((16383 - (data2 * 256 + data1))/muli);

            return value;
        }

        /// <summary>
        /// Multiplies the raw 16-bit value by muli and truncates it before the sign test. The
        /// result is rounded to two decimals with ties away from zero, so 10000 gives 0.30517… and
        /// then 0.31.
        /// </summary>
        public static double CompensationFactor(byte data2, byte data1, double muli)
        {
            double factor;
            int value = (int)((data2 * 256 + data1)*muli);
            // Values above 32768 are taken as negative, the inverse of signed 6 in DataSend.
            // Example: 49152 → (49152 - 65536) / 32768 = -0.5.
            if (value > 32768)
            {
                factor = (value - 65536) / (double)32768;
            }
            else
            {
                factor = value / (double)32768;
            }
            return (double)Math.Round((decimal)factor, 2, MidpointRounding.AwayFromZero);
        }
        #endregion
    
        /// <summary>
        /// ACSII转string
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="index"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static string ACS2string(byte[] buf, int index, int count)
        {
            // Each byte is taken as ASCII, and bytes above 0x7F decode as '?'. A range that runs
            // past the end of buf throws.
            return Encoding.ASCII.GetString(buf, index, count);
        }
       
        /// <summary>
        /// 十六进制转10进制
        /// </summary>
        /// <param name="i32,i16,i16,i8"></param>
        /// <param name="muli"></param>
        /// <returns></returns>
        public static double bytetostring(byte i32, byte i24, byte i16, byte i8, double muli)
        {
            // Joins the four bytes as eight hex digits, high byte first, and parses them as one
            // unsigned value: 00 03 D0 90 gives 250000.
            UInt32 raw= Convert.ToUInt32(i32.ToString("X2")+ i24.ToString("X2") + i16.ToString("X2") + i8.ToString("X2"), 16);
            // The cast reinterprets the bits as signed 32-bit, so FF FF FF 9C becomes -100 rather
            // than 4294967196.
            int hexToInt = (int)raw;
            // Dividing by muli scales the value, e.g. -100 with muli 100 gives -1.
            double res = hexToInt/muli;
            return res;
        }
        /// <summary>
        /// 十六进制转10进制
        /// </summary>
        /// <param name="i16"></param>
        /// <param name="i8"></param>
        /// <param name="muli"></param>
        /// <returns></returns>
        public static string bytetostring(byte i16, byte i8,double muli)
        {
            // The two-byte form works the same way at 16 bits, with i16 as the high byte.
            UInt16 raw = Convert.ToUInt16(i16.ToString("X2")  + i8.ToString("X2"), 16);
            // Reinterpreted as signed, so 0xFF38 becomes -200 and, with muli 100, the text "-2".
            Int16 hexToInt= (Int16)raw;
            return(hexToInt/ muli).ToString();
        }
        /// <summary>
        /// 十六进制转10进制
        /// </summary>
        /// <param name="i8"></param>
        /// <returns></returns>     
        public static string tmp1byte(byte i8)
        {
            // Reinterprets one byte as signed: 0x00–0x7F keep their value and 0x80–0xFF map to
            // -128…-1, so 0xF6 gives "-10".
            return ((sbyte)i8).ToString();
        }  /// <summary>
           /// 温度转化
           /// </summary>
           /// <param name="i24"></param>
           /// <param name="i16"></param>
           /// <param name="i8"></param>
           /// <returns></returns>     
        public static string tmpConverter(byte i24, byte i16, byte i8)
        {
            // Three bytes with i8 lowest give a value from 0 to 16777215.
            int data = i24 * 65536 + i16 * 256 + i8;
            // Values above 3000000 encode negatives offset from 3000000: 3002500 becomes -2500,
            // which prints as "-25.0000".
            if (data > 3000000)
            {
                data = 3000000 - data;
            }
            // The value is in hundredths, shown with four decimals by the N format, which adds
            // group separators in cultures that use them. For example, 123456 gives "1,234.5600"
            // under an English culture.
            string data2 =string.Format("{0:N4}",(float)data / 100.0f);
            
            return data2;
        }

        /// <summary>
        /// 十六进制时间转换
        /// </summary>
        /// <returns></returns>
        public static string worktimeCon(byte b32,byte b24, byte b16, byte b8)
        {
            // A count of seconds, little-endian with b8 the least significant.
            UInt64 totalSeconds = (UInt64)(b32*16777216 + b24*65536 + b16*256 + b8);

            //计算天数
            int days = (int)(totalSeconds / (60 * 60 * 24));
            //计算小时
            int hours = (int)((totalSeconds / (60 * 60)) % 24);
            //计算分钟
            int minutes = (int)(((totalSeconds % (60 * 60))) / 60);
            //计算秒数
            int seconds = (int)((totalSeconds % (60 * 60)) % 60);
            // Chooses the shortest format that still shows the largest nonzero unit: 59 gives
            // "59s", 3600 gives "1h0m0s", and 90061 gives "1d1h1m1s".
            string str;
            if (totalSeconds < 60)
            {
                str = string.Format("{0}s", seconds);
            }
            else if (totalSeconds < 60 * 60)
            {
                str = string.Format("{0}m{1}s", minutes, seconds);
            }
            else if (totalSeconds < 60 * 60 * 24)
            {
                str = string.Format("{0}h{1}m{2}s", hours, minutes, seconds);
            }
            else
            {
                str = string.Format("{0}d{1}h{2}m{3}s", days, hours, minutes, seconds);
            }
            return str;
        }
        /// <summary>
        /// SN码处理
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string SNstr(byte[] data)
        {
            // Byte 8 holds the length of the serial text, which starts at byte 9. No CRC is
            // checked here, unlike CRC_SNstr.
            string str = "";
            int index = data[8];
            str = ClassStaticMethod.ACS2string(data, 9, index);
            return str;
        }
        /// <summary>
        /// SN码处理,校验CRC
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string CRC_SNstr(byte[] data)
        {
            string str = "";
            int index = data[8];
            // The CRC covers only the serial bytes, not the header or the length byte.
            byte[] cc = data.Skip(9).Take(index).ToArray();
            byte[] xy = ClassStaticMethod.GetModbusCrc16(cc);
            // The CRC is compared low byte at 45 and high byte at 46, matching GetModbusCrc16's
            // output order. On a mismatch the method returns "" instead of the text.
            if (data[45] == xy[0] && data[46] == xy[1])
            {
                str = ClassStaticMethod.ACS2string(data, 9, index);
            }
            return str;
        }
        /// <summary>
        /// 检查数字
        /// </summary>
        /// <param name="strNumber"></param>
        /// <returns></returns>
        public static bool IsNumber(string strNumber)
        {
            // Accepts plain decimal text, so "12.5", "-3", ".5" and "-.5" pass, while "1.2.3",
            // "1-2", "5." and "12a" fail. The first test rejects any character other than a digit,
            // dot or minus.
            Regex notNumberReg = new Regex(@"[^0-9.-]");
            // This pattern is not anchored, so it finds two dots with only digits between them
            // anywhere in the text.
            Regex twoDot = new Regex(@"[0-9]*[.][0-9]*[.][0-9]*");
            Regex twoMinus = new Regex(@"[0-9]*[-][0-9]*[-][0-9]*");
            string reg1 = @"^([-]|[.]|[-.]|[0-9])[0-9]*[.]*[0-9]+$";
            string reg2 = @"^([-]|[0-9])[0-9]*$";
            // Either pattern must match the whole string; reg1 requires at least one digit after
            // any dot.
            Regex numberReg = new Regex(string.Format("({0})|({1})", reg1, reg2));
            // All four tests must agree, and an empty string fails the last one.
            return !notNumberReg.IsMatch(strNumber)
                && !twoDot.IsMatch(strNumber)
                && !twoMinus.IsMatch(strNumber)
                && numberReg.IsMatch(strNumber);
        }
        #region 收到数据总处理
        /// <summary>
        /// 返回的数据处理
        /// </summary>
        /// <param name="data">数据buf</param>
        /// <param name="command">命令</param>
        /// <param name="moduletype">模块类型</param>
        /// <param name="returnstr">是否返回字符串</param>
        /// <returns></returns>
        public static string DataProcessing(byte[] data, ClassProject.Command command,string moduletype,bool returnstr)
        {
            // Decodes one parameter from a reply frame according to the command's paramType, start
            // index strat, length, signed kind, multipliers, bit and Option list. Multi-byte
            // values are little-endian from strat, and an unmatched paramType returns "". The
            // paramType tests are separate ifs, but their strings do not overlap, so at most one
            // branch runs.
            string str = "";
            if (command.paramType == "SetAddr" || command.paramType == "GetAddr")
            {
                // Addresses are shown as two uppercase hex digits with a prefix.
                str = "0x" + data[command.strat].ToString("X2");
            }
            if (command.paramType == "SetNum" || command.paramType == "GetNum")
            {
                // Signed kind 1 holds two's-complement integers. One byte uses tmp1byte with no
                // scaling, two bytes are divided by muli[0], and three or four bytes by muli[1].
                if (command.signed == 1) //带符号
                {
                    if (command.length == 1)
                    {
                        str = tmp1byte(data[command.strat]);     
                    }
                    else if (command.length == 2)
                    {
                        // E.g. 38 FF at strat with muli[0] 100 gives "-2".
                        str = bytetostring(data[command.strat + 1], data[command.strat], command.muli[0]);
                    }
                    else if (command.length == 3)
                    {
                        // A 3-byte signed value gets a top byte that extends its sign, so FF FF 9C
                        // reads as -100.
                        str = bytetostring((byte)(data[command.strat + 2] >= 0x80 ? 0xFF : 0x00), data[command.strat + 2], data[command.strat + 1], data[command.strat], command.muli[1]).ToString();
                    }
                    else if (command.length == 4)
                    {
                        str = bytetostring(data[command.strat + 3], data[command.strat + 2], data[command.strat + 1], data[command.strat], command.muli[1]).ToString();
                    }
                    else
                    {
                        // Any other length yields an empty string.
                        str = "";
                    }
                }
                else if(command.signed == 0)
                {
                    // Signed kind 0 holds unsigned little-endian values divided by muli[1]; e.g.
                    // length 2 with E8 03 and muli[1] 10 gives "100".
                    if (command.length == 1)
                    {   //通讯地址不除255.0
                        // A parameter with this name is shown as a hex address whatever its
                        // multiplier.
                        if (command.name == "通信地址")
                        {
                            str = "0x" + data[command.strat].ToString("X2");
                        }
                        else
                        {
                            str = (data[command.strat] / command.muli[1]).ToString();

                        }

                    }
                    else if (command.length == 2)
                    {
                        str = ((data[command.strat + 1] * 256 + data[command.strat]) / command.muli[1]).ToString();
                    }
                    else if (command.length == 3)
                    {
                        str = ((data[command.strat + 2] * 65536 + data[command.strat + 1] * 256 + data[command.strat]) / command.muli[1]).ToString();
                    }
                    else if (command.length == 4)
                    {
                        str = ((data[command.strat + 3] * 16777216 + data[command.strat + 2] * 65536 + data[command.strat + 1] * 256 + data[command.strat]) / command.muli[1]).ToString();
                    }
                    else
                    {
                        str = "";
                    }
                }
                else if (command.signed == 2) //温度
                {
                    // Signed kind 2 holds a three-byte temperature read through tmpConverter; muli
                    // is not applied.
                    str = tmpConverter(data[command.strat + 2], data[command.strat + 1], data[command.strat]);
                }
                else if (command.signed == 3) //求频率
                {
                    // Signed kind 3 is a four-byte period count turned into a frequency with two
                    // decimals, e.g. count 10000 and muli[1] 100 give "1000.00".
                    str = timeData_transtoTrig(data[command.strat + 3], data[command.strat + 2], data[command.strat + 1], data[command.strat], command.muli[1]).ToString("0.00");
                }
                else if (command.signed == 5) //扫描电压反解析
                {
                    // Signed kind 5 reverses the scan-voltage countdown from 16383.
                    str = (ScanVolData_V(data[command.strat + 1], data[command.strat], command.muli[1])).ToString();
                }
                else if (command.signed == 6) //补偿系数
                {
                    // Signed kind 6 is the signed compensation coefficient, rounded to two
                    // decimals.
                    str = CompensationFactor(data[command.strat + 1], data[command.strat], command.muli[1]).ToString();
                }
                
                // When muli[1] is exactly 10000, the text is reformatted to N2 for module types
                // containing "TCB-2410D" and to N4 otherwise, whatever signed kind produced it.
                // str must hold a number at this point, or double.Parse throws.
                if (command.muli[1] == 10000)
                {
                    if (moduletype.IndexOf("TCB-2410D") > -1)
                    {
                        str = double.Parse(str).ToString("N2");
                    }
                    else
                    {
                        str = double.Parse(str).ToString("N4");
                    }
                }
            }
          
            // Single-bit options: the bit of byte strat selects Option[1] when set and Option[0]
            // when clear, or "1"/"0" when returnstr is false.
            if (command.paramType == "SetOption"|| command.paramType == "GetOption" || command.paramType == "SetCode" || command.paramType == "GetCode")
            {
                if (returnstr)
                {
                    str = ((data[command.strat] & (0x01 << command.bit)) == (0x01 << command.bit)) ? command.Option[1] : command.Option[0];
                }
                else
                {
                    str = (data[command.strat] & (0x01 << command.bit)) == (0x01 << command.bit) ? "1" : "0";
                }
            }
            // Multi-choice options store the choice as a whole byte at strat.
            if (command.paramType == "GetOptions" || command.paramType == "SetOptions")
            {
                //一个存储便利的特殊方式
                if (command.name == "外触发设定频率" || command.name == "内触发设定频率")
                {
                    // The two named trigger-frequency settings hold a period count instead,
                    // decoded like signed kind 3.
                    str = timeData_transtoTrig(data[command.strat + 3], data[command.strat + 2], data[command.strat + 1], data[command.strat], command.muli[1]).ToString("0.00");
                }
                else
                {
                    // An in-range byte indexes Option directly, so 2 with three entries gives
                    // Option[2], or "2" when returnstr is false.
                    if (data[command.strat] < command.Option.Count)
                    {
                        if (returnstr)
                        {
                            str = command.Option[data[command.strat]];
                        }
                        else
                        {
                            str = data[command.strat].ToString();
                        }
                    }
                    else
                    {
                        // Out-of-range bytes 0x55 and 0xAA stand for choices 1 and 2; any other
                        // out-of-range value leaves the result "".
                        if (data[command.strat] == 0x55)
                        {
                            if (returnstr)
                            {
                                str = command.Option[1];
                            }
                            else
                            {
                                str = "1";
                            }
                        }
                        else if (data[command.strat] == 0xAA)
                        {
                            if (returnstr)
                            {
                                str = command.Option[2];
                            }
                            else
                            {
                                str = "2";
                            }
                        }
                    }
                }
        
            }
            if (command.paramType == "GetErr" )
            {
                // A set bit means a fault: "异常" (abnormal) when returnstr is true, otherwise "1";
                // a clear bit gives "正常" (normal) or "0".
                bool fault = (data[command.strat] & (0x01 << command.bit)) == (0x01 << command.bit);
                if (returnstr)
                {
                    str = fault ? "异常" : "正常";
                }
                else
                {
                    str = fault ? "1" : "0";
                }
            }
            if (command.paramType == "GetTime")
            {
                // Four-byte and two-byte counts are supported; a two-byte count gets zero high
                // bytes, so it reaches at most 65535 seconds ("18h12m15s"). Other lengths leave
                // "".
                if (command.length == 4)
                {
                    str = worktimeCon(data[command.strat + 3], data[command.strat + 2], data[command.strat + 1], data[command.strat]);
                }
                else if (command.length == 2)
                {
                    str = worktimeCon(0, 0, data[command.strat + 1], data[command.strat]);
                }
            }
            return str;
        }


        /// <summary>
        /// 拆分交互串口指令收到的数据
        /// </summary>
        /// <param name="com"></param>
        /// <param name="moduletype"></param>
        /// <param name="addr"></param>
        /// <param name="data3"></param>
        /// <returns></returns>
        public static bool CheckAddrFrameNum(ClassProject.Command com, string moduletype, string addr, int data3)
        {
            // Returns true only when the address matches, the frame number equals data3 for PFAB,
            // ASG and Ramp-Fire modules (other types skip this test), and strat is nonzero. The
            // address comparison is ordinal, so "0x0A" and "0x0a" differ.
            if (com.addr != addr)
            {
                return false;
            }
            else if (moduletype== "PFAB" && com.frameNum != data3)
            {
                return false;
            }
            else if (moduletype == "ASG" && com.frameNum != data3)
            {
                return false;
            }
            else if (moduletype == "Ramp-Fire" && com.frameNum != data3)
            {
                return false;
            }
            else if (com.strat == 0)
            {
                // A start index of 0 is rejected for every module type.
                return false;
            }
            else 
            {
                return true;
            }
        }
        #endregion
        #region 发送下位机指令处理
        /// <summary>
        /// 指令拼接
        /// </summary>
        /// <param name="com">命令类型</param>
        /// <param name="data">实际上位机设置数据</param>
        /// <param name="order">待发送的命令</param>
        /// <returns></returns>
        public static bool DataSend(ClassProject.Command com, double data, ref string order)
        {
            // Builds command text of the form "55 AA addr code d0 d1 d2 d3 ", with the data bytes
            // low byte first in lowercase hex and a trailing space. Any exception makes it return
            // false, and order is assigned only on success, so the caller's string is left
            // untouched then.
            try
            {
                // All four bytes start at zero, so bytes beyond length go out as "00".
                int value3 = 0x00;
                int value2 = 0x00;
                int value1 = 0x00;
                int value0 = 0x00;
                if (com.paramType == "SetCode")
                {
                    // For SetCode, data selects an entry of com.code parsed as hex. E.g. data 1
                    // with code[1] "0A" gives "55 AA <addr> 0a 00 00 00 00 ". Here com.addr is
                    // used as given, without the 0x99/0x98 substitution below.
                    int ctl = System.Int32.Parse(com.code[(int)data], System.Globalization.NumberStyles.AllowHexSpecifier);
                    order = string.Format("55 AA {0} {1} 00 00 00 00 " , com.addr, ctl.ToString("x2"));
                    return true;
                }

                if (com.length == 1) //1个字节
                {
                    // data × muli[0] is truncated toward zero by the cast and only the low byte is
                    // kept: 2.57 with muli 10 gives 25 = "19", and -1 gives "ff".
                    value0 = (int)(data * com.muli[0]) & 0xFF;
                }
                else if (com.length == 2) //2个字节
                {
                    if(com.signed == 5)  //扫描电压上升宽度
                    {
                        // Reverses ScanVolData_V: 100 with muli[0] 10 gives 16383 − 1000 = 15383 =
                        // 0x3C17, sent as "17 3c".
                        int value = System.Convert.ToInt32(16383 - Math.Round(com.muli[0] * data+0.1));
                        value0 = value & 0xFF;
                        value1 = (value >> 8) & 0xFF;
                    }
                    else if (com.signed == 6)  //噪底补偿系数
                    {
                        int value;
                        // signed 6 stores the coefficient as 16-bit two's complement of data ×
                        // 32768. Example: -0.5 → -16384 + 65536 = 49152 = 0xC000, which
                        // CompensationFactor reads back as -0.5.
                        if (data < 0)
                            value = System.Convert.ToInt32(data * 32768 + 65536);
                        else
                            value = System.Convert.ToInt32(data * 32768);
                        value0 = value & 0xFF;
                        value1 = (value >> 8) & 0xFF;
                    }
                    else
                    {
                        // Negative results become two's-complement bytes through the masks: -1.5
                        // with muli[0] 100 gives -150, sent as "6a ff".
                        value0 = (int)(data * com.muli[0]) & 0xFF;
                        value1 = ((int)(data * com.muli[0]) >> 8) & 0xFF;
                    }
                }
                else if (com.length == 3)//3个字节
                {
                    // Three-byte values are split the same way, with bits 16–23 in value2 and
                    // value3 left at zero.
                    value0 = (int)(data * com.muli[0]) & 0xFF;
                    value1 = ((int)(data * com.muli[0]) >> 8) & 0xFF;
                    value2 = ((int)(data * com.muli[0]) >> 16) & 0xFF;
                }
                else if (com.length == 4)//4个字节
                {
                    // Signed kind 2 encodes temperatures. A negative value is sent as 300 − data
                    // in three bytes with a zero top byte, e.g. -25 with muli[0] 100 gives 32500,
                    // sent as "f4 7e 00 00". A non-negative value fills all four bytes.
                    if (com.signed == 2)  //4字节温学情况特殊处理
                    {
                        if (data < 0)
                        {
                            double encoded;
                            encoded = 300-data;
                            value0 = (int)(encoded * com.muli[0]) & 0xFF;
                            value1 = ((int)(encoded * com.muli[0]) >> 8) & 0xFF;
                            value2 = ((int)(encoded * com.muli[0]) >> 16) & 0xFF;
                        }
                        else
                        {
                            value0 = (int)(data * com.muli[0]) & 0xFF;
                            value1 = ((int)(data * com.muli[0]) >> 8) & 0xFF;
                            value2 = ((int)(data * com.muli[0]) >> 16) & 0xFF;
                            value3 = ((int)(data * com.muli[0]) >> 24) & 0xFF;
                        }
                    }
                    else if (com.signed == 3)  //频率计算
                    {
                        // Converts a frequency to a period count in units of muli[0] nanoseconds:
                        // 1000 with muli[0] 100 gives 1000000 / 100 = 10000, sent as "10 27 00
                        // 00". A data of zero gives an infinite period, which Convert.ToUInt32
                        // rejects with OverflowException, so the method returns false.
                        double period = 1000000000 /(double)data;
                        UInt32 periodCount = Convert.ToUInt32(period / com.muli[0]);
                        value0 = (int)periodCount & 0xFF;
                        value1 = ((int)periodCount >> 8) & 0xFF;
                        value2 = ((int)periodCount >> 16) & 0xFF;
                        value3 = ((int)periodCount >> 24) & 0xFF;

                    }
                    else
                    {
                        // Plain four-byte values: data × muli[0], truncated, split into four
                        // little-endian bytes.
                        value0 = (int)(data * com.muli[0]) & 0xFF;
                        value1 = ((int)(data * com.muli[0]) >> 8) & 0xFF;
                        value2 = ((int)(data * com.muli[0]) >> 16) & 0xFF;
                        value3 = ((int)(data * com.muli[0]) >> 24) & 0xFF;
                    }
                }
 
                // The bytes are formatted as lowercase two-digit hex.
                string dataH = value3.ToString("x2");
                string dataM = value2.ToString("x2");
                string dataL = value1.ToString("x2");
                string dataD = value0.ToString("x2");
                string stmp = "";
                // Addresses 0x99 and 0x98 are written as "00" in the frame.
                if (com.addr == "0x99" || com.addr == "0x98")
                {
                    stmp = "00";
                }
                else
                {
                    stmp = com.addr;
                }
                // Only code[0] is used outside SetCode.
                order = string.Format("55 AA {0} {1} {2} {3} {4} {5} ", stmp, com.code[0], dataD, dataL, dataM, dataH);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion
        #region CRC_MODBUSCRC 、添加CRC和结尾符
        /// <summary>
        /// Computes CRC-16/MODBUS (initial value 0xFFFF, reflected polynomial 0xA001). The
        /// result is {low, high}, the order Modbus puts on the wire.
        /// An empty array returns {0xFF, 0xFF}.
        /// </summary>
        public static byte[] GetModbusCrc16(byte[] bytes)
        {
            byte CRCModbusHi = 0xFF;
            byte CRCModbusLo = 0xFF;
            int P = 0xA001;

            int i = 0;
            int iMax = bytes.Length;
            while (i < iMax)
            {
                // Input bytes are XORed into the register's lower byte.
                CRCModbusLo ^= bytes[i];
                int j = 0;
                while (j < 8)
                {
                    byte Hi = CRCModbusHi;
                    byte Lo = CRCModbusLo;
                    CRCModbusHi >>= 1;
                    CRCModbusLo >>= 1;
                    // Shifts the 16-bit register right by one: the bit leaving the upper byte (Hi)
                    // becomes the top bit of the lower byte (Lo).
                    if ((Hi & 1) == 1)
                        CRCModbusLo |= 0x80;
                    // If the bit shifted out of the register was 1, the register is XORed with
                    // 0xA001: 0xA0 into the high byte and 0x01 into the low byte.
                    if ((Lo & 1) == 1)
                    {
                        CRCModbusHi ^= (byte)(P >> 8);
                        CRCModbusLo ^= (byte)P;
                    }
                    j++;
                }
                i += 1;
            }
    
            // The standard check input "123456789" yields 0x4B37, returned as {0x37, 0x4B}.
            byte[] array = new byte[2];
            array[0] = CRCModbusLo;
            array[1] = CRCModbusHi;
            return array;
        }
        /// <summary>
        /// 计算指令检查相加16进制数据
        /// </summary>
        /// <param name="Str"></param>
        /// <param name="orderCnt"></param>
        /// <param name="EndingData"></param>
        /// <returns></returns>
        public static string ADDCheck(string Str,int orderCnt,string EndingData)
        {
            // Sums the first orderCnt space-separated hex tokens of Str, keeps the low byte, and
            // appends it as two uppercase hex digits followed by EndingData. E.g. "55 AA 01 10"
            // with orderCnt 4 sums to 0x110, so the result is "55 AA 01 10 10 " plus EndingData. A
            // token that fails to parse, or an orderCnt larger than the token count, returns "ff"
            // instead.
            string orderStr = "";
            // The split is on single spaces, so doubled or trailing spaces produce empty tokens,
            // which throw if they fall within the first orderCnt.
            string[] array = Str.Split(new char[]
            {
                ' '
            });
            int num = 0;
            try
            {
                for (int i = 0; i < orderCnt; i++)
                {
                    num += System.Convert.ToInt32(array[i], 16);
                }
                // Only the low byte of the sum is kept, so any carry past 0xFF is dropped.
                num &= 0xFF;
                orderStr = string.Format("{0} {1:X2} {2}", Str, num, EndingData);

                return orderStr;
            }
            catch
            {
                orderStr = "ff";

                return orderStr;
            }
        }
    }
    #endregion


}
