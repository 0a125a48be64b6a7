using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DBUtility;
using Pub_Class;

namespace BLL
{
    /// <summary>Shared actions of the bill lists.</summary>
    public static class ClsPub_BLL
    {
        /// <summary>
        /// 上查 (bUp): the source bills of the selected rows' lines (list columns hsourcebilltype, 源单单号); 下查: the
        /// bills whose lines were made from the selected bills (list columns hbilltype, hmainid; view h_v_BillLink).
        /// They are listed in a window beside the list.
        /// </summary>
        public static void UpBillShow(DataGridView grd, bool bUp, Form oMdiParent)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("单据类型");
            dt.Columns.Add("单据号");
            List<DataGridViewRow> rows = grd.SelectedRows.Cast<DataGridViewRow>().ToList();
            if (rows.Count == 0 && grd.CurrentRow != null)
                rows.Add(grd.CurrentRow);
            int iType = Xt_BaseBillFun.Fun_GetCol(bUp ? "hsourcebilltype" : "hbilltype", grd);
            int iBill = Xt_BaseBillFun.Fun_GetCol(bUp ? "源单单号" : "hmainid", grd);
            HashSet<string> found = new HashSet<string>();
            foreach (DataGridViewRow row in rows)
            {
                if (iType < 0 || iBill < 0)
                    break;
                string sType = ClsPub.isStrNull(row.Cells[iType].Value).Trim(), sBill = ClsPub.isStrNull(row.Cells[iBill].Value).Trim();
                if (bUp)
                {
                    if (sBill != "" && found.Add(sType + "|" + sBill))
                        dt.Rows.Add(sType, sBill);
                    continue;
                }
                foreach (DataRow r in new SQLHelper.ClsCN().GetTable(
                    "select distinct HBillType,HBillNo from h_v_BillLink where HSourceBillType=@p0 and HSourceInterID=@p1", sType, ClsPub.isLong(sBill)).Rows)
                    if (found.Add(r[0] + "|" + r[1]))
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

        /// <summary>A header box emptied by the user forgets its pick: Tag "0" when the text is blank.</summary>
        public static void Sub_ClearText(TextBox txt)
        {
            if (txt.Text.Trim() == "")
                txt.Tag = "0";
        }
    }
}
