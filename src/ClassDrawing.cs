namespace TalsaRia
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    /// <summary>
    /// 绘图管理
    /// </summary>
    public class ClassDrawing
    {
        /// <summary>
        /// 绘图对象
        /// </summary>
        private Chart drawer = null;

        // 原始数据的时间列表
        private List<string> original_time_list = null;

        // 新时间列表
        private List<string> new_time_list = new List<string>();

        // X轴数值列表
        private List<int> X = new List<int>();

        // 单片机原始数据列表
        private List<int> Originaldata1 = new List<int>();

        // 主机原始数据列表
        private List<int> Originaldata2 = new List<int>();

        // 原始数据列表
        private List<double> Originaldata3 = new List<double>();

        /// <summary>
        /// 绘图类的构造函数
        /// </summary>
        /// <param name="main_interface">主窗体对象</param>
        /// <param name="drawer_actual">绘图界面的chart控件对象</param>
        public ClassDrawing(Form main_interface, Chart drawer_actual)
        {
            // The form argument is not kept; only the chart is used.
            this.drawer = drawer_actual;
            this.InitDrawer();
        }

        /// <summary>
        /// 初始化绘图界面
        /// </summary>
        public void InitDrawer()
        {
            // One area with a legend and the A, B and C curves, Series[0..2] of the methods below.
            this.drawer.ChartAreas.Add(new ChartArea());
            this.drawer.Legends.Add(new Legend());
            foreach (string name in new[] { "A", "B", "C" })
            {
                this.drawer.Series.Add(new Series(name) { ChartType = SeriesChartType.Line });
            }
        }


        /// <summary>
        /// 将原始数据采样并生成新的时间列表, 准备画图，可能每个CSV文件都有几百万条记录，为了显示效果启用时间轴采样控制
        /// </summary>
        /// <param name="max_amount">最大允许显示的记录数</param>
        /// <param name="original_time_list">CSV文件的时间列</param>
        /// <returns>返回0</returns>
        public int OriginalDataSample(int max_amount, List<string> original_time_list)
        {
            this.original_time_list = original_time_list;
            this.new_time_list.Clear();
            if (this.original_time_list == null)
            {
                return 0;
            }

            int step = 0;
            // Fewer records than max_amount means every record is kept. Equal counts fall to the
            // else branch and give step 1 as well.
            if (max_amount > this.original_time_list.Count)
            {
                step = 1;
            }
            else
            {
                // Ceiling division keeps the sampled count at or below max_amount, e.g. 1001
                // records with max 100 give step 11 and 91 points. A max_amount of zero or less
                // reaches this division and throws or yields a non-positive step.
                step = this.original_time_list.Count / max_amount;
                if (0 < this.original_time_list.Count % max_amount)
                {
                    step++;
                }
            }

            Console.WriteLine("在不大于最大允许记录数情况下记录次数的最小等距间隔：");
            Console.WriteLine(step);

            for (int i = 0; i < this.original_time_list.Count; i = i + step)
            {
                this.new_time_list.Add(this.original_time_list[i]);
            }

            return 0;
        }

        /// <summary>
        /// 在前三条曲线上显示原始数据
        /// </summary>
        /// <param name="Series">  曲线份数索引值</param>
        /// <param name="data1">   第1条曲线的数据</param>
        /// <param name="data2">   第2条曲线的数据</param>
        /// <param name="data3">   第3条曲线的数据</param>
        public void DisplayOriginalData(int Series, int[] data1, int[] data2, double[] data3)
        {
            this.drawer.Series[0].Points.Clear();
            this.drawer.Series[1].Points.Clear();
            this.drawer.Series[2].Points.Clear();
            this.X.Clear();
            // X holds 0..n-1 from data1's length, so data2 and data3 must be at least that long or
            // the binding fails on mismatched lengths.
            for (int i = 0; i < data1.Length; i++)
            {
                this.X.Add(i);
            }

            this.drawer.Series[0].Points.DataBindXY(this.X, data1);
            this.drawer.Series[1].Points.DataBindXY(this.X, data2);
            this.drawer.Series[2].Points.DataBindXY(this.X, data3);
            // Scrolling to the end keeps the newest samples in view when the axis is zoomed.
            this.drawer.ChartAreas[0].AxisX.ScaleView.Scroll(ScrollType.Last);
        }

        /// <summary>
        /// 在指定的曲线上显示原始数据
        /// </summary>
        /// <param name="Series">  曲线索引值</param>
        /// <param name="data1">   曲线的数据</param>
        public void DisplayOriginalData(int Series, ulong[] data1)
        {
            // Series is a zero-based index here, unlike the one-based numbers taken by the legend
            // methods below.
            this.drawer.Series[Series].Points.Clear();
            this.X.Clear();
            for (int i = 0; i < data1.Length; i++)
            {
                this.X.Add(i);
            }

            this.drawer.Series[Series].Points.DataBindXY(this.X, data1);
            this.drawer.ChartAreas[0].AxisX.ScaleView.Scroll(ScrollType.Last);
        }

        /// <summary>
        /// 在画图控件上显示曲线
        /// </summary>
        /// <param name="xData">   X轴数据</param>
        /// <param name="doorData">各通道的Y轴数据</param>
        /// <param name="door">    要显示的通道索引</param>
        public void DisplayChart1Data(double[] xData, int[,] doorData, int door)
        {
            // 设定图表的系列对象, 并显示
            this.drawer.Series[0].Points.Clear();
            // Every index in xData must be valid in the second dimension of doorData, and door
            // must be a valid first index.
            for (int i = 0; i < xData.Length; i = i + 1)
            {
                this.drawer.Series[0].Points.AddXY(xData[i], doorData[door, i]);
            }
        }

        /// <summary>
        /// 向指定序号的曲线添加一个数据点
        /// </summary>
        public void RefreshCurve(int sequence_number, string time, double value)
        {
            // Out-of-range indexes only log and are dropped instead of throwing; negative values
            // are not checked.
            if (sequence_number >= this.drawer.Series.Count)
            {
                Console.WriteLine("***访问超限");
            }
            else
            {
                Console.WriteLine("曲线数量：{0},序号：{1}", this.drawer.Series.Count, sequence_number);
                this.drawer.Series[sequence_number].Points.AddXY(time, value);
            }
        }

        /// <summary>
        /// 当某传感器对应的ABC三种图例都没有数据时这三个图例被禁用
        /// </summary>
        /// <param name="sequence_number">  图线序列号</param>
        /// <param name="sensor_display">   图线禁用标志</param>
        public void DisplayLegend(int sequence_number, bool sensor_display)
        {
            // sequence_number is one-based, so 1 addresses Series[0]; passing 0 throws.
            this.drawer.Series[sequence_number - 1].Enabled = sensor_display;
        }

        /// <summary>
        /// 清除某传感器对应的ABC三种图例序列的数据
        /// </summary>
        /// <param name="sequence_number">  图线序列号</param>
        public void ClearLegend(int sequence_number)
        {
            this.drawer.Series[sequence_number - 1].Points.Clear();
        }

        /// <summary>
        /// 清除前若干条图线序列的数据
        /// </summary>
        /// <param name="max_sequence_number">  最大图线序列号</param>
        public void ClearAllLegend(int max_sequence_number)
        {
            // This counts down from max_sequence_number to 1 and clears Series[max-1] through
            // Series[0].
            for (int i = max_sequence_number; i > 0; i--)
            {
                this.drawer.Series[i - 1].Points.Clear();
            }
        }

        /// <summary>
        /// 清除某传感器序列的第一个数据, 但不影响其他数据
        /// </summary>
        /// <param name="sequence_number">   图线序列号</param>
        public void RemoveFirstPoint(int sequence_number)
        {
            // This throws if the series has no points.
            this.drawer.Series[sequence_number - 1].Points.RemoveAt(0);
        }

        /// <summary>
        /// 清空落料次数待显示的A、B、C、传感器的待显示数据列表
        /// </summary>
        public void ClearAllData()
        {
            this.drawer.Series[0].Points.Clear();
            this.drawer.Series[1].Points.Clear();
            this.drawer.Series[2].Points.Clear();
            this.X.RemoveRange(0, this.X.Count());
        }
    }
}
