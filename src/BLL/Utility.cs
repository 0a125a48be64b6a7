using System.Windows.Forms;
using gregn6Lib;
using Pub_Class;

namespace BLL
{
    public static class Utility
    {
        /// <summary>
        /// Appends a report record for each row of grd that has a value in its key column iKeyCol, each field
        /// taken from the column of the same header.
        /// </summary>
        public static void FillRecordToReport(IGridppReport oReport, DataGridView grd, object oPrint, int iKeyCol)
        {
            foreach (DataGridViewRow row in grd.Rows)
            {
                if (ClsPub.isStrNull(row.Cells[iKeyCol].Value).Trim() == "")
                    continue;
                oReport.Append();
                foreach (DataGridViewColumn col in grd.Columns)
                {
                    GRField f = oReport.FieldByName(col.HeaderText);
                    if (f != null)
                        f.AsString = ClsPub.isStrNull(row.Cells[col.Index].Value);
                }
                oReport.Post();
            }
        }
    }
}
