using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using static TalsaRia.ClassProject;

namespace TalsaRia
{
    /// <summary>
    /// 数据曲线窗体
    /// </summary>
    public partial class FormCurve : Form
    {
        // Series i draws ChartTime[i] against ChartData[i]; FormMain.CurveEvent fills both by the
        // index of its curve list, which follows the series order.
        public List<List<DateTime>> ChartTime = new List<List<DateTime>>();
        public List<List<decimal>> ChartData = new List<List<decimal>>();

        //曲线增减
        public delegate void ChartSeriesHandler(string name, bool add);
        public ChartSeriesHandler chartSeriesUI = null;
        //曲线数据绘制
        public delegate void ChartDataHandler();
        public ChartDataHandler chartDataUI1 = null;

        public FormCurve(FormMain fm)
        {
            InitializeComponent();
            chartSeriesUI = new ChartSeriesHandler(ChartSeries_change);
            chartDataUI1 = new ChartDataHandler(ChartData_show);
            // One series per curve command, in module then command order, as FormMain.LoadProject
            // builds its curve list.
            Project project = fm.Project;
            if (project.module == null)
            {
                return;
            }
            foreach (Module module in project.module)
            {
                foreach (Command com in module.commands)
                {
                    if (com.curve)
                    {
                        ChartSeries_change($"{module.Remark}@{module.addr}{com.Comremark}", true);
                    }
                }
            }
        }

        //曲线增减：名称为空且为删除时清除全部曲线
        private void ChartSeries_change(string name, bool add)
        {
            if (add)
            {
                chart1.Series.Add(new Series(name) { ChartType = SeriesChartType.Line });
                ChartTime.Add(new List<DateTime>());
                ChartData.Add(new List<decimal>());
            }
            else if (name == "")
            {
                chart1.Series.Clear();
                ChartTime.Clear();
                ChartData.Clear();
            }
            else
            {
                // Only the first series of that name goes, as FormMain.CurveCom_change removes
                // only the first match, so the indexes stay aligned.
                for (int i = 0; i < chart1.Series.Count; i++)
                {
                    if (chart1.Series[i].Name == name)
                    {
                        chart1.Series.RemoveAt(i);
                        ChartTime.RemoveAt(i);
                        ChartData.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        //绘制解析后的数据
        private void ChartData_show()
        {
            for (int i = 0; i < chart1.Series.Count; i++)
            {
                chart1.Series[i].Points.Clear();
                for (int j = 0; j < ChartTime[i].Count; j++)
                {
                    chart1.Series[i].Points.AddXY(ChartTime[i][j], ChartData[i][j]);
                }
            }
            chart1.Invalidate();
        }

        //清空曲线数据，曲线保留
        public void clearchart()
        {
            for (int i = 0; i < chart1.Series.Count; i++)
            {
                chart1.Series[i].Points.Clear();
                ChartTime[i].Clear();
                ChartData[i].Clear();
            }
        }
    }
}
