using System.Collections.Generic;
using System.Windows.Forms;

namespace Pub_Class
{
    /// <summary>The totals row of a list: oGridsum, under ogrdMain, holds the sums of its total columns.</summary>
    public class ClsGridListSum
    {
        public DataGridView ogrdMain;
        public DataGridView oGridsum;
        private readonly List<string> totalCols = new List<string>();

        /// <summary>The columns (by name) to total.</summary>
        public void BuildTotalCols(string[] cols)
        {
            totalCols.Clear();
            foreach (string c in cols)
                if (c.Trim() != "")
                    totalCols.Add(c.Trim());
        }

        /// <summary>Gives oGridsum the columns of ogrdMain, as wide and as visible, and one row.</summary>
        public void SetGridsum()
        {
            ClsGridViewSum.Align(ogrdMain, oGridsum);
        }

        public void Total()
        {
            foreach (DataGridViewColumn col in ogrdMain.Columns)
            {
                if (!totalCols.Contains(col.Name))
                    continue;
                double sum = 0;
                foreach (DataGridViewRow row in ogrdMain.Rows)
                    sum += ClsPub.isDoule(row.Cells[col.Index].Value);
                oGridsum.Rows[0].Cells[col.Index].Value = sum;
            }
        }
    }
}
