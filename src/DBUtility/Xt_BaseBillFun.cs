using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;

namespace DBUtility
{
    /// <summary>
    /// Shared helpers of the bill lists and editors: grid set-up, the column widths each form keeps (table
    /// Gy_GridLayout, by form name and column), the editors' row and totals handling, and the accounting periods.
    /// </summary>
    public static class Xt_BaseBillFun
    {
        /// <summary>The index of the column whose header is sCol (any case), or -1.</summary>
        public static int Fun_GetCol(string sCol, DataGridView grd)
        {
            foreach (DataGridViewColumn col in grd.Columns)
                if (string.Equals(col.HeaderText, sCol, StringComparison.OrdinalIgnoreCase))
                    return col.Index;
            return -1;
        }

        /// <summary>The accounting year and period of dDate; false, with the reason in sMsg, if none is open.</summary>
        public static bool Fun_AllowYearPeriod(DateTime dDate, ref int HYear, ref int HPeriod, ref string sMsg)
        {
            DataTable dt = new SQLHelper.ClsCN().GetTable(
                "select HYear,HPeriod,HClosed from Xt_YearPeriod where HBeginDate<=@p0 and HEndDate>=@p0", dDate.Date);
            if (dt.Rows.Count == 0)
            {
                sMsg = "日期" + dDate.ToString("yyyy-MM-dd") + "不在任何会计期间内！";
                return false;
            }
            HYear = Convert.ToInt32(dt.Rows[0]["HYear"]);
            HPeriod = Convert.ToInt32(dt.Rows[0]["HPeriod"]);
            if (Convert.ToBoolean(dt.Rows[0]["HClosed"]))
            {
                sMsg = HYear + "年" + HPeriod + "期已结账，不能录入单据！";
                return false;
            }
            return true;
        }

        #region 列表

        /// <summary>A read-only list of whole rows, several of which can be chosen.</summary>
        public static void initGridList(DataGridView grd, string sFormName)
        {
            grd.ReadOnly = true;
            grd.AllowUserToAddRows = false;
            grd.AllowUserToDeleteRows = false;
            grd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grd.MultiSelect = true;
        }

        /// <summary>Prepares the query dialog of a list over view sViewName: no answer yet (Tag ""), its view and form.</summary>
        public static void SetCondition(frmBillQueryCondition_New frmCondition, string sViewName, string sFormName)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = sViewName;
            frmCondition.ModName = sFormName;
        }

        /// <summary>
        /// Shapes a list after its rows are bound: the id columns (named in Latin letters) hidden, the widths the
        /// form kept, and the first iFrozen visible columns frozen.
        /// </summary>
        public static bool DisplayGrid(DataGridView grd, string sFormName, string sComplete, int iFrozen)
        {
            foreach (DataGridViewColumn col in grd.Columns)
            {
                col.Visible = !IsIdColumn(col.HeaderText);
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            GetGrid(grd, sFormName);
            CancelFrozenCol(grd);
            foreach (DataGridViewColumn col in grd.Columns)
                if (col.Visible && iFrozen-- > 0)
                    col.Frozen = true;
            return true;
        }

        /// <summary>Whether a list column is an id column: its name is all Latin (hmainid, HMaterID, ...).</summary>
        public static bool IsIdColumn(string sName)
        {
            return sName.Length > 0 && sName.All(ch => ch < 128);
        }

        public static void CancelFrozenCol(DataGridView grd)
        {
            foreach (DataGridViewColumn col in grd.Columns)
                col.Frozen = false;
        }

        /// <summary>The number of bills (distinct values of column iMainCol) the list holds.</summary>
        public static void GraphLine(DataGridView grd, int iMainCol, int iSubCol, string sComplete, ref long lBills)
        {
            HashSet<string> bills = new HashSet<string>();
            if (iMainCol >= 0)
                foreach (DataGridViewRow row in grd.Rows)
                    bills.Add(ClsPub.isStrNull(row.Cells[iMainCol].Value));
            lBills = bills.Count;
        }

        /// <summary>Numbers the rows in the row headers.</summary>
        public static void GraphicsGrid(DataGridView grd)
        {
            foreach (DataGridViewRow row in grd.Rows)
                if (row.Displayed)
                    row.HeaderCell.Value = (row.Index + 1).ToString();
        }

        /// <summary>Shades rows iFrom..iTo of the list by bill (column iMainCol), every other bill tinted.</summary>
        public static void GraphicsRowGrid(DataGridView grd, int iFrom, int iTo, int iMainCol)
        {
            if (iMainCol < 0)
                return;
            bool tint = false;
            for (int i = Math.Max(iFrom, 0); i < Math.Min(iTo, grd.RowCount); i++)
            {
                if (i > 0 && ClsPub.isStrNull(grd.Rows[i].Cells[iMainCol].Value) != ClsPub.isStrNull(grd.Rows[i - 1].Cells[iMainCol].Value))
                    tint = !tint;
                Color c = tint ? Color.AliceBlue : Color.White;
                if (grd.Rows[i].DefaultCellStyle.BackColor != c)
                    grd.Rows[i].DefaultCellStyle.BackColor = c;
            }
        }

        /// <summary>The list's own condition added to every query (" and ..."); none in this module.</summary>
        public static void Sub_SQLWhere(ref string sWhere)
        {
            sWhere = "";
        }

        /// <summary>A read-only report grid of whole rows.</summary>
        public static void initGridRpt(DataGridView grd, string sFormName)
        {
            initGridList(grd, sFormName);
        }

        #endregion

        #region 列宽

        public static void SaveGrid(DataGridView grd, string sFormName)
        {
            SQLHelper.ClsCN cn = new SQLHelper.ClsCN();
            cn.Execute("delete from Gy_GridLayout where HFormName=@p0", sFormName);
            foreach (DataGridViewColumn col in grd.Columns)
                cn.Execute("insert into Gy_GridLayout (HFormName,HColIndex,HWidth) values (@p0,@p1,@p2)",
                    sFormName, col.Index, col.Width);
        }

        /// <summary>Gives the columns the widths the form kept, if it kept any.</summary>
        public static bool GetGrid(DataGridView grd, string sFormName)
        {
            DataTable dt = new SQLHelper.ClsCN().GetTable(
                "select HColIndex,HWidth from Gy_GridLayout where HFormName=@p0", sFormName);
            foreach (DataRow row in dt.Rows)
            {
                int i = Convert.ToInt32(row["HColIndex"]);
                if (i < grd.ColumnCount)
                    grd.Columns[i].Width = Convert.ToInt32(row["HWidth"]);
            }
            return dt.Rows.Count > 0;
        }

        /// <summary>Forgets the widths the form kept and gives every column the default width.</summary>
        public static void DefaultGridView(DataGridView grd, string sFormName)
        {
            new SQLHelper.ClsCN().Execute("delete from Gy_GridLayout where HFormName=@p0", sFormName);
            foreach (DataGridViewColumn col in grd.Columns)
                col.Width = 100;
        }

        #endregion

        #region 单据

        /// <summary>Empties the boxes of a bill header.</summary>
        public static void Sub_ClearBill(Control oBox)
        {
            foreach (Control c in oBox.Controls)
            {
                if (c is TextBox)
                {
                    c.Text = "";
                    c.Tag = "";
                }
                else if (c is DateTimePicker)
                    ((DateTimePicker)c).Value = DateTime.Today;
                else if (c is CheckBox)
                    ((CheckBox)c).Checked = false;
                else if (c is ComboBox)
                    ((ComboBox)c).SelectedIndex = -1;
                Sub_ClearBill(c);
            }
        }

        /// <summary>A bill grid with the columns the form set, empty rows and the widths the form kept.</summary>
        public static void initGridFst(DataGridView grd, string sFormName)
        {
            grd.AllowUserToAddRows = false;
            grd.AllowUserToDeleteRows = false;
            grd.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grd.Rows.Clear();
            foreach (DataGridViewColumn col in grd.Columns)
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            grd.RowCount = 10;
            GetGrid(grd, sFormName);
        }

        /// <summary>Makes the columns sEditCols (comma list) editable, the others read-only; sSumCols are totalled.</summary>
        public static void initGridLast(string sEditCols, string sSumCols, ClsGridViewSum oSumGrid)
        {
            oSumGrid.EditCols = Cols(sEditCols);
            oSumGrid.SumCols = Cols(sSumCols);
            oSumGrid.ogrdMain.ReadOnly = false;
            foreach (DataGridViewColumn col in oSumGrid.ogrdMain.Columns)
                col.ReadOnly = !oSumGrid.EditCols.Contains(col.Index);
            // the columns hidden on this form's grid (BLL.Gy_GridView_Hide) stay hidden
            Form frm = oSumGrid.ogrdMain.FindForm();
            if (frm != null)
                ClsPub.HideGridView(oSumGrid.ogrdMain, frm.Name, ClsPub.AppPath);
            SetSumGrid(oSumGrid);
        }

        private static List<int> Cols(string sCols)
        {
            List<int> cols = new List<int>();
            foreach (string s in sCols.Split(','))
                if (s.Trim() != "")
                    cols.Add(ClsPub.isInt(s));
            return cols;
        }

        /// <summary>True (refuse) unless the bill is being edited and the column is editable.</summary>
        public static bool AllowEdit(bool bGrdStatus, ClsGridViewSum oSumGrid, int iCol)
        {
            return !bGrdStatus || !oSumGrid.EditCols.Contains(iCol);
        }

        /// <summary>Numbers the rows, aligns the totals row and totals the sum columns.</summary>
        public static void SetSumGrid(ClsGridViewSum oSumGrid)
        {
            DataGridView grd = oSumGrid.ogrdMain;
            if (grd.ColumnCount == 0)
                return;
            foreach (DataGridViewRow row in grd.Rows)
                row.Cells[oSumGrid.NoCol].Value = row.Index + 1;
            ClsGridViewSum.Align(grd, oSumGrid.oGridsum);
            foreach (int c in oSumGrid.SumCols)
            {
                double sum = 0;
                foreach (DataGridViewRow row in grd.Rows)
                    sum += ClsPub.isDoule(row.Cells[c].Value);
                oSumGrid.oGridsum.Rows[0].Cells[c].Value = sum;
            }
        }

        public static void AddRow(ClsGridViewSum oSumGrid)
        {
            oSumGrid.ogrdMain.Rows.Add();
            SetSumGrid(oSumGrid);
        }

        public static void DelRow(ClsGridViewSum oSumGrid)
        {
            if (oSumGrid.ogrdMain.CurrentRow == null)
                return;
            oSumGrid.ogrdMain.Rows.RemoveAt(oSumGrid.ogrdMain.CurrentRow.Index);
            SetSumGrid(oSumGrid);
        }

        /// <summary>Whether the row has no content: nothing in its key column iCol.</summary>
        public static bool IsNullRow(int iRow, int iCol, DataGridView grd)
        {
            return ClsPub.isLong(grd.Rows[iRow].Cells[iCol].Value) == 0;
        }

        #endregion
    }
}
