using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using SQLHelper;

namespace DBUtility
{
    /// <summary>Shared grid, tree and Excel helpers of the base-data forms.</summary>
    public static class Gy_BaseFun
    {
        public static int Fun_GetCol(string sCol, DataGridView grd)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grd);
        }

        /// <summary>Fills a box with the accounting years (Xt_YearPeriod) and chooses this year.</summary>
        public static void SetComboxYear(ComboBox cmb)
        {
            cmb.Items.Clear();
            foreach (DataRow row in new SQLHelper.ClsCN().GetTable("select distinct HYear from Xt_YearPeriod order by HYear").Rows)
                cmb.Items.Add(row[0].ToString());
            cmb.SelectedItem = DateTime.Today.Year.ToString();
        }

        /// <summary>Fills a box with the periods 1..12 and chooses this month's.</summary>
        public static void SetComboxPeriod(ComboBox cmb)
        {
            cmb.Items.Clear();
            for (int i = 1; i <= 12; i++)
                cmb.Items.Add(i.ToString());
            cmb.SelectedItem = DateTime.Today.Month.ToString();
        }

        /// <summary>The numeric columns of a list's result (ids, named in Latin letters, aside), as a comma list.</summary>
        public static string GetTotalCols(DataSet ds)
        {
            List<string> cols = new List<string>();
            foreach (DataColumn col in ds.Tables[0].Columns)
            {
                TypeCode t = Type.GetTypeCode(col.DataType);
                if (t >= TypeCode.Int16 && t <= TypeCode.Decimal && !Xt_BaseBillFun.IsIdColumn(col.ColumnName))
                    cols.Add(col.ColumnName);
            }
            return string.Join(",", cols);
        }

        /// <summary>Writes the visible columns of the grid to an .xls file the user chooses, sheet sTitle.</summary>
        public static void DataToExcel(string sTitle, DataGridView grd)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Microsoft Office Excel Files(*.xls)|*.xls";
            dlg.FileName = sTitle + ".xls";
            if (dlg.ShowDialog() != DialogResult.OK)
                return;
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet(sTitle);
            IRow head = sheet.CreateRow(0);
            int c = 0;
            foreach (DataGridViewColumn col in grd.Columns)
                if (col.Visible)
                    head.CreateCell(c++).SetCellValue(col.HeaderText);
            foreach (DataGridViewRow row in grd.Rows)
            {
                IRow r = sheet.CreateRow(row.Index + 1);
                c = 0;
                foreach (DataGridViewColumn col in grd.Columns)
                {
                    if (!col.Visible)
                        continue;
                    object v = row.Cells[col.Index].Value;
                    ICell cell = r.CreateCell(c++);
                    if (v is IConvertible && Type.GetTypeCode(v.GetType()) >= TypeCode.SByte && Type.GetTypeCode(v.GetType()) <= TypeCode.Decimal)
                        cell.SetCellValue(Convert.ToDouble(v));
                    else
                        cell.SetCellValue(Pub_Class.ClsPub.isStrNull(v));
                }
            }
            using (FileStream fs = File.Create(dlg.FileName))
                book.Write(fs);
        }

        /// <summary>The tree of the lists that a tree node filters: the list's ModName → the node table and the list's column of its HItemID.</summary>
        private static readonly Dictionary<string, string[]> TreeFilters = new Dictionary<string, string[]>
        {
            { "生产资源", new[] { "Gy_Source", "HSourceID" } }
        };

        /// <summary>The tree of table sBillName (HItemID, HNumber, HName, HParentID): the root "T0", named sModName, with its first level.</summary>
        public static void LoadTree(TreeView tv, ImageList imageList, string sModName, string sBillName)
        {
            tv.Nodes.Clear();
            tv.ImageList = imageList;
            LoadAllNodes(tv.Nodes.Add("T0", sModName, 0, 1), sBillName);
        }

        /// <summary>The children of node "T" + HItemID (HParentID = HItemID) from table sBillName, each named "T" + its HItemID.</summary>
        public static void LoadAllNodes(TreeNode oNode, string sBillName)
        {
            oNode.Nodes.Clear();
            foreach (DataRow row in new ClsCN().GetTable("select HItemID,HName from " + sBillName + " where HParentID=@p0 order by HNumber",
                Pub_Class.ClsPub.isLong(oNode.Name.Substring(1))).Rows)
                oNode.Nodes.Add("T" + row["HItemID"], Pub_Class.ClsPub.isStrNull(row["HName"]), 0, 1);
            oNode.Expand();
        }

        /// <summary>
        /// The where clause of list sModName for the tree node named sCode: the rows of that node and of the nodes
        /// under it; "" (all rows) for a name that is no node, such as the root.
        /// </summary>
        public static void FindRow(string sCode, string sModName, ref string sCondition)
        {
            string[] filter = TreeFilters[sModName];
            DataRow[] rows = new ClsCN().GetTable("select HItemID,HParentID,HName from " + filter[0]).Select();
            List<long> ids = rows.Where(r => Pub_Class.ClsPub.isStrNull(r["HName"]) == sCode).Select(r => Pub_Class.ClsPub.isLong(r["HItemID"])).ToList();
            for (int i = 0; i < ids.Count; i++)
                ids.AddRange(rows.Where(r => Pub_Class.ClsPub.isLong(r["HParentID"]) == ids[i]).Select(r => Pub_Class.ClsPub.isLong(r["HItemID"])).Except(ids).ToList());
            sCondition = ids.Count == 0 ? "" : " where " + filter[1] + " in (" + string.Join(",", ids) + ") ";
        }

        /// <summary>
        /// Reads sheet sSheetName of the .xls file sPath into the grid: its first row becomes the column headers,
        /// the others the grid's rows (as text). False, with a message, when the file or the sheet can't be read.
        /// </summary>
        public static bool OpenExcelData(string sPath, string sSheetName, DataGridView grd)
        {
            ISheet sheet;
            try
            {
                using (FileStream fs = File.OpenRead(sPath))
                    sheet = new HSSFWorkbook(fs).GetSheet(sSheetName);
            }
            catch (Exception e)
            {
                MessageBox.Show("读取Excel失败！" + e.Message);
                return false;
            }
            if (sheet == null)
            {
                MessageBox.Show("错误的工作簿！");
                return false;
            }
            int iCols = 0;
            for (int i = 0; i <= sheet.LastRowNum; i++)
                if (sheet.GetRow(i) != null)
                    iCols = Math.Max(iCols, (int)sheet.GetRow(i).LastCellNum);
            grd.DataSource = null;
            grd.Rows.Clear();
            grd.ColumnCount = iCols;
            IRow head = sheet.GetRow(0);
            for (int c = 0; c < iCols; c++)
                grd.Columns[c].HeaderText = head == null || head.GetCell(c) == null ? "" : head.GetCell(c).ToString();
            for (int i = 1; i <= sheet.LastRowNum; i++)
            {
                IRow r = sheet.GetRow(i);
                int n = grd.Rows.Add();
                for (int c = 0; r != null && c < iCols; c++)
                    grd.Rows[n].Cells[c].Value = r.GetCell(c) == null ? "" : r.GetCell(c).ToString();
            }
            return true;
        }
    }
}
