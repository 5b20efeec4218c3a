/*
 * Compares two ListViewItems by the text in column SortColumn, trying number, then date, then
 * culture-aware text, and flips the sign for descending order.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace EasyMonitor
{
    /// <summary>
    /// 列表按点击的列排序：数字按数值、时间按时间，其余按文本
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        public int SortColumn { get; set; }
        public SortOrder Order { get; set; }

        public ListViewColumnSorter()
        {
            SortColumn = 0;
            Order = SortOrder.None;
        }

        public int Compare(object x, object y)
        {
            if (Order == SortOrder.None)
                return 0;
            string a = Text((ListViewItem)x);
            string b = Text((ListViewItem)y);
            int result;
            double da, db;
            DateTime ta, tb;
            // A kind is used only if both values parse as it: "9" vs "10" compare as numbers (9
            // first), but "9" vs "abc" falls through to text.
            if (double.TryParse(a, out da) && double.TryParse(b, out db))
                result = da.CompareTo(db);
            else if (DateTime.TryParse(a, out ta) && DateTime.TryParse(b, out tb))
                result = ta.CompareTo(tb);
            else
                result = string.Compare(a, b, StringComparison.CurrentCulture);
            return Order == SortOrder.Ascending ? result : -result;
        }

        private string Text(ListViewItem item)
        {
            // A row lacking that column sorts as empty text.
            return SortColumn < item.SubItems.Count ? item.SubItems[SortColumn].Text : string.Empty;
        }
    }
}
