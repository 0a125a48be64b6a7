using System.Collections.Generic;
using System.Windows.Forms;

namespace Pub_Class
{
    /// <summary>
    /// The state of a bill editor's grid: its totals row (oGridsum under ogrdMain), the row-number column, the
    /// columns the user may edit and total, and the cell last left.
    /// </summary>
    public class ClsGridViewSum
    {
        public DataGridView ogrdMain;
        public DataGridView oGridsum;
        public int NoCol;
        public bool EditStatus;
        public bool Changelock;
        public Cell OldCell = new Cell();
        public List<int> EditCols = new List<int>();
        public List<int> SumCols = new List<int>();

        /// <summary>Notes the current cell as the one left.</summary>
        public void LeaveCell()
        {
            if (ogrdMain.CurrentCell == null)
                return;
            OldCell.Row = ogrdMain.CurrentCell.RowIndex;
            OldCell.Col = ogrdMain.CurrentCell.ColumnIndex;
        }

        /// <summary>Scrolls the totals row with the grid.</summary>
        public void DisplayCurRow()
        {
            if (oGridsum.ColumnCount > 0)
                oGridsum.HorizontalScrollingOffset = ogrdMain.HorizontalScrollingOffset;
        }

        /// <summary>Gives the totals grid the columns of the grid, as wide and as visible, and one row.</summary>
        internal static void Align(DataGridView grd, DataGridView sum)
        {
            sum.AllowUserToAddRows = false;
            sum.ReadOnly = true;
            sum.ColumnHeadersVisible = false;
            sum.RowHeadersWidth = grd.RowHeadersWidth;
            sum.RowHeadersVisible = grd.RowHeadersVisible;
            sum.ColumnCount = grd.ColumnCount;
            for (int i = 0; i < grd.ColumnCount; i++)
            {
                sum.Columns[i].Width = grd.Columns[i].Width;
                sum.Columns[i].Visible = grd.Columns[i].Visible;
                sum.Columns[i].DisplayIndex = grd.Columns[i].DisplayIndex;
            }
            if (sum.RowCount == 0 && sum.ColumnCount > 0)
                sum.Rows.Add();
            foreach (DataGridViewColumn col in grd.Columns)
                if (col.Visible && sum.RowCount > 0)
                {
                    sum.Rows[0].Cells[col.Index].Value = "合计";
                    break;
                }
        }
    }
}
