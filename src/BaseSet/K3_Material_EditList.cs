/*
 * Lists, for a temporary BOM, the item numbers in its header and lines that K3_Material lacks. 生成
 * creates each through ClsK3_Material_Ctl.AddTmpMaterial and writes the returned id back into the
 * temporary header and line rows with that number. Display runs on Load, and again after 生成 ends
 * or fails, to re-read the list.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;

namespace BaseSet
{
    /// <summary>
    /// K3 materials to be made. Opened in the InsertTmp state with KeyID = a temporary BOM, it lists the items of
    /// that BOM (its parent and its lines) that have no K3 material yet; 生成 makes them K3 materials and points the
    /// BOM's lines at them.
    /// </summary>
    public class K3_Material_EditList : Form
    {
        public ClsPub.Enum_BillStatus BillStatus;
        public long KeyID;
        public ToolStrip Tool = new ToolStrip();
        public ToolStripButton bc = new ToolStripButton("生成");
        public ToolStripButton tc = new ToolStripButton("退出");
        public DataGridView grdMain = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

        public K3_Material_EditList()
        {
            Text = "生成金蝶物料";
            ClientSize = new Size(800, 450);
            Tool.Items.AddRange(new ToolStripItem[] { bc, tc });
            Controls.Add(grdMain);
            Controls.Add(Tool);
            bc.Click += (s, e) => Sub_AddMaterial();
            tc.Click += (s, e) => Close();
            Load += (s, e) => Display();
        }

        /// <summary>The BOM's items that no K3 material has the number of, each once.</summary>
        private void Display()
        {
            // In any other status the grid stays unbound, and 生成 then reports that there is
            // nothing to make.
            if (BillStatus != ClsPub.Enum_BillStatus.InsertTmp)
                return;
            grdMain.DataSource = new ClsCN().GetTable(
                "select min(t.HEntryID) as hentryid, t.HMaterNumber as 物料代码, min(t.HMaterName) as 物料名称, min(t.HMaterModel) as 规格型号," +
                " min(t.HChartNumber) as 图号, min(t.HUnitName) as 单位, max(t.HUnitID) as hunitid, max(t.HUnitGroupID) as hunitgroupid," +
                " max(t.HMaterGroupID) as hmatergroupid from (" +
                " select 0 as HEntryID, HMaterNumber, HMaterName, HMaterModel, HChartNumber, HUnitName, HUnitID, HUnitGroupID, HMaterGroupID" +
                " from Gy_ICBomBill_Tmp where HInterID=@p0 union all" +
                " select HEntryID, HMaterNumber, HMaterName, HMaterModel, HChartNumber, HUnitName, HUnitID, HUnitGroupID, HMaterGroupID" +
                " from Gy_ICBomBillSub_Tmp where HInterID=@p0) t" +
                " where t.HMaterNumber<>'' and not exists (select 1 from K3_Material k where k.HNumber=t.HMaterNumber)" +
                " group by t.HMaterNumber order by min(t.HEntryID)", KeyID);
            // Columns whose title begins with a character below 128, the lowercase id aliases, are
            // hidden; the Chinese-titled ones stay visible.
            foreach (DataGridViewColumn col in grdMain.Columns)
                col.Visible = col.HeaderText[0] >= 128;
        }

        /// <summary>Makes every listed item a K3 material, on the user's confirmation.</summary>
        private void Sub_AddMaterial()
        {
            DataTable dt = grdMain.DataSource as DataTable;
            if (dt == null || dt.Rows.Count == 0)
            {
                MessageBox.Show("没有需要生成的物料！", "提示");
                return;
            }
            if (MessageBox.Show("确定生成以上 " + dt.Rows.Count + " 个金蝶物料？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;
            DAL.ClsK3_Material_Ctl oCtl = new DAL.ClsK3_Material_Ctl();
            foreach (DataRow row in dt.Rows)
            {
                long lItemID = 0;
                // Each item is created and linked on its own, not in one transaction. On a failure
                // the loop stops, items already done stay done, and the list is re-read.
                if (!oCtl.AddTmpMaterial(ClsPub.isStrNull(row["物料代码"]), ClsPub.isStrNull(row["物料名称"]), ClsPub.isStrNull(row["规格型号"]),
                    ClsPub.isStrNull(row["图号"]), ClsPub.isLong(row["hunitid"]), ClsPub.isLong(row["hunitgroupid"]),
                    ClsPub.isLong(row["hmatergroupid"]), ref lItemID, ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("生成物料失败！物料：" + row["物料代码"] + "，原因：" + ClsPub.sExeReturnInfo, "提示");
                    Display();
                    return;
                }
                // Both the lines and the header of this BOM that carry the number get the new id.
                new ClsCN().Execute("update Gy_ICBomBillSub_Tmp set HMaterID=@p0 where HInterID=@p1 and HMaterNumber=@p2", lItemID, KeyID, row["物料代码"]);
                new ClsCN().Execute("update Gy_ICBomBill_Tmp set HMaterID=@p0 where HInterID=@p1 and HMaterNumber=@p2", lItemID, KeyID, row["物料代码"]);
            }
            MessageBox.Show("生成物料成功！共 " + dt.Rows.Count + " 个", "提示");
            Display();
        }
    }
}
