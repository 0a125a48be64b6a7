using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DBUtility;
using Pub_Class;

namespace BLL
{
    /// <summary>Shared actions of the bill lists.</summary>
    public static class ClsPub_BLL
    {
        /// <summary>
        /// 上查 (bUp): the source bills of the selected rows' lines (columns hsourcebilltype, 源单单号); 下查: the bills
        /// whose lines were made from the selected bills (columns hbilltype, hmainid; view h_v_BillLink). They are
        /// listed in a window beside the list.
        /// </summary>
        public static void UpBillShow(DataGridView grd, bool bUp, Form oMdiParent)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("单据类型");
            dt.Columns.Add("单据号");
            int iType = Xt_BaseBillFun.Fun_GetCol(bUp ? "hsourcebilltype" : "hbilltype", grd);
            int iBill = Xt_BaseBillFun.Fun_GetCol(bUp ? "源单单号" : "hmainid", grd);
            if (iType >= 0 && iBill >= 0)
                foreach (DataGridViewRow row in grd.SelectedRows.Count > 0 ? (System.Collections.IEnumerable)grd.SelectedRows : new[] { grd.CurrentRow })
                {
                    if (row == null)
                        continue;
                    string sType = ClsPub.isStrNull(row.Cells[iType].Value), sBill = ClsPub.isStrNull(row.Cells[iBill].Value);
                    if (bUp)
                    {
                        if (sBill.Trim() != "" && dt.Select("单据类型='" + sType.Replace("'", "''") + "' and 单据号='" + sBill.Replace("'", "''") + "'").Length == 0)
                            dt.Rows.Add(sType, sBill);
                        continue;
                    }
                    foreach (DataRow r in new SQLHelper.ClsCN().GetTable("select distinct HBillType,HBillNo from h_v_BillLink where HSourceBillType=@p0 and HSourceInterID=@p1",
                        sType, ClsPub.isLong(sBill)).Rows)
                        if (dt.Select("单据类型='" + r[0] + "' and 单据号='" + ClsPub.isStrNull(r[1]).Replace("'", "''") + "'").Length == 0)
                            dt.Rows.Add(r[0].ToString(), r[1]);
                }
            if (dt.Rows.Count == 0)
            {
                MessageBox.Show(bUp ? "没有上查单据！" : "没有下查单据！", "提示");
                return;
            }
            Form frm = new Form { Name = "frmBillLink", Text = bUp ? "上查" : "下查", Size = new Size(400, 300) };
            frm.Controls.Add(new DataGridView { Name = "grdLink", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, DataSource = dt });
            if (oMdiParent != null && oMdiParent.IsMdiContainer)
                frm.MdiParent = oMdiParent;
            frm.Show();
        }
    }
}
