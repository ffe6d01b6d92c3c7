/*
 * Runs ClassDrawing against the chart stub and reads the points back, checking which series each
 * call fills, clears or hides and how curve numbers are counted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using TalsaRia;
using Xunit;

namespace Tests
{
    public class ClassDrawingTests
    {
        private readonly Chart chart = new Chart();
        private readonly ClassDrawing drawing;

        public ClassDrawingTests()
        {
            drawing = new ClassDrawing(new Form(), chart);
        }

        private double[] Y(int series) => chart.Series[series].Points.Select(p => p.YValue).ToArray();

        [Fact]
        public void NewChartGetsTheABCCurves()
        {
            Assert.Single(chart.ChartAreas);
            Assert.Equal(new[] { "A", "B", "C" }, chart.Series.Select(s => s.Name));
        }

        [Fact]
        public void DisplaysDataOnTheCurves()
        {
            // The first argument is the series to start from: the three arrays fill series 0, 1
            // and 2 in turn, and with no X given the points get X values 0, 1, and so on.
            drawing.DisplayOriginalData(0, new[] { 1, 2 }, new[] { 3, 4 }, new[] { 5.5, 6.5 });
            Assert.Equal(new[] { 1.0, 2, 3, 4, 5.5, 6.5 }, Y(0).Concat(Y(1)).Concat(Y(2)));
            Assert.Equal(new[] { 0.0, 1 }, chart.Series[2].Points.Select(p => p.XValue));
            Assert.Throws<ArgumentException>(() => drawing.DisplayOriginalData(0, new[] { 1, 2 }, new[] { 3 }, new[] { 5.5, 6.5 }));
            drawing.DisplayOriginalData(2, new ulong[] { 7, 8, 9 });
            Assert.Equal(new[] { 7.0, 8, 9 }, Y(2));
            // With 1 as the last argument, series 0 takes row 1 of the two-row array ({3, 4}) as Y
            // against the given X values.
            drawing.DisplayChart1Data(new[] { 0.5, 1.5 }, new[,] { { 1, 2 }, { 3, 4 } }, 1);
            Assert.Equal(new[] { 0.5, 1.5 }, chart.Series[0].Points.Select(p => p.XValue));
            Assert.Equal(new[] { 3.0, 4 }, Y(0));
            drawing.RefreshCurve(1, "12:00", 9.5);
            // Curve number 3 does not throw, and afterwards series 1 holds only the 9.5 point.
            drawing.RefreshCurve(3, "12:00", 1);
            Assert.Equal(new[] { 9.5 }, Y(1));
        }

        [Fact]
        public void LegendsAndPointsAreClearedByOneBasedNumber()
        {
            drawing.DisplayOriginalData(0, new[] { 1, 2 }, new[] { 3, 4 }, new[] { 5.0, 6 });
            // Numbers here are one-based: 2 disables series 1, and RemoveFirstPoint(3) drops the 5
            // from series 2.
            drawing.DisplayLegend(2, false);
            Assert.Equal(new[] { true, false, true }, chart.Series.Select(s => s.Enabled));
            drawing.RemoveFirstPoint(3);
            Assert.Equal(new[] { 6.0 }, Y(2));
            drawing.ClearLegend(3);
            Assert.Throws<ArgumentOutOfRangeException>(() => drawing.RemoveFirstPoint(3));
            drawing.ClearAllLegend(1);
            // ClearAllLegend(1) empties series 0 but leaves the two points of series 1.
            Assert.Equal((0, 2), (chart.Series[0].Points.Count, chart.Series[1].Points.Count));
            drawing.ClearAllData();
            Assert.All(chart.Series, s => Assert.Empty(s.Points));
            Assert.Empty(Ui.Get<List<int>>(drawing, "X"));
        }

        [Theory]
        [InlineData(1001, 100, 91)]
        [InlineData(100, 100, 100)]
        [InlineData(50, 100, 50)]
        [InlineData(-1, 100, 0)]
        public void SampleKeepsEveryStepthTime(int count, int max, int kept)
        {
            // A negative count stands for a null list, which still returns 0 and keeps no times.
            List<string> times = count < 0 ? null : Enumerable.Range(0, count).Select(i => i.ToString()).ToList();
            Assert.Equal(0, drawing.OriginalDataSample(max, times));
            List<string> sampled = Ui.Get<List<string>>(drawing, "new_time_list");
            // 1001 times with a maximum of 100 keep 91, which fits a step of 11 from index 0 (0,
            // 11, ..., 990); lists no longer than the maximum keep every time.
            Assert.Equal(kept, sampled.Count);
            if (kept > 0) Assert.Equal("0", sampled[0]);
        }
    }
}
