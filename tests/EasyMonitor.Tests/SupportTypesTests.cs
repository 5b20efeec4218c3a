/*
 * Unit-tests two TH_Monitor helpers without any data: ListViewColumnSorter ordering numeric, date
 * and text columns, and the custom Chart keeping a fixed window of points per curve.
 */
using System.Windows.Forms;
using TH_Monitor;
using Xunit;

namespace EasyMonitor.Tests
{
    public class SupportTypesTests
    {
        [Fact]
        public void ColumnSorter_SortsNumbersDatesAndTextBothWays()
        {
            ListViewColumnSorter sorter = new ListViewColumnSorter();
            ListViewItem[] items = {
                new ListViewItem(new[] { "b", "10", "2026-01-02 08:00" }),
                new ListViewItem(new[] { "c", "9", "2025-12-31 23:00" }),
                new ListViewItem(new[] { "a", "100", "2026-01-10 00:00" }) };

            // Numbers compare by value; text order would put 100 before 9.
            sorter.SortColumn = 1;
            sorter.Order = SortOrder.Ascending;
            Assert.Equal(new[] { "9", "10", "100" }, Sorted(items, sorter, 1));
            sorter.Order = SortOrder.Descending;
            Assert.Equal(new[] { "100", "10", "9" }, Sorted(items, sorter, 1));
            // Dates compare as times, and column 0 is read to show the order: c has the earliest
            // time and a the latest.
            sorter.SortColumn = 2;
            sorter.Order = SortOrder.Ascending;
            Assert.Equal(new[] { "c", "b", "a" }, Sorted(items, sorter, 0));
            sorter.SortColumn = 0;
            // A text column, still in ascending order from before.
            Assert.Equal(new[] { "a", "b", "c" }, Sorted(items, sorter, 0));
        }

        /// <summary>
        /// ArrayList.Sort calls the sorter as an IComparer; column col of each sorted item is then
        /// read out.
        /// </summary>
        private static string[] Sorted(ListViewItem[] items, ListViewColumnSorter sorter, int col)
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList(items);
            list.Sort(sorter);
            string[] r = new string[list.Count];
            for (int i = 0; i < r.Length; i++) r[i] = ((ListViewItem)list[i]).SubItems[col].Text;
            return r;
        }

        [Fact]
        public void Chart_KeepsItsWindowOfPointsPerCurve()
        {
            using (Chart chart = new Chart())
            {
                chart.Size = new System.Drawing.Size(300, 200);
                // A window of 5 points per curve.
                chart.SetPointCount = 5;
                chart.CreateCurve(0, "温度", System.Drawing.Color.Red);
                chart.CreateCurve(1, "湿度", System.Drawing.Color.Blue);
                for (int i = 0; i < 8; i++)
                {
                    chart.AddValue(0, i);
                    chart.AddValue(1, 50 + i);
                    chart.PushTime(i.ToString());
                }
                // Eight values went in and only the last five, 3 to 7, remain. Point.Value is 3,
                // the first value kept, and the times are trimmed the same way.
                chart.UpdateBmp();
                Assert.Equal(5, chart.m_Curves[0].Count);
                Assert.Equal(3f, chart.m_Curves[0].Point.Value);
                Assert.Equal(new[] { "3", "4", "5", "6", "7" }, chart.m_Times.ToArray());
                // Clear empties the curves; curve 1 is the one checked.
                chart.Clear();
                Assert.Equal(0, chart.m_Curves[1].Count);
            }
        }
    }
}
