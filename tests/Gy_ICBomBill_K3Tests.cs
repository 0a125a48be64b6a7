using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PlanM.Tests
{
    /// <summary>生产BOM单列表 (K3) and the K3 BOM editor it opens.</summary>
    public class Gy_ICBomBill_K3Tests
    {
        private readonly string parent, child, unit, group, wh;
        private readonly long parentID, childID, unitID, groupID, whID;

        public Gy_ICBomBill_K3Tests()
        {
            unitID = Db.Item("K3_Unit", out unit);
            parentID = Db.Item("K3_Material", out parent);
            childID = Db.Item("K3_Material", out child);
            Db.Run("update K3_Material set HUnitID=@p0,HErpclsID=2 where HItemID in (@p1,@p2)", unitID, parentID, childID);
            groupID = Db.Item("K3_ICBOMGroup", out group);
            whID = Db.Item("K3_Warehouse", out wh);
        }

        /// <summary>Opens a list from the menu, answering its query dialog with 字段 = value (none when value is "").</summary>
        internal static Form OpenList(Ui ui, string caption, string field, string value)
        {
            ui.On("frmBillQueryCondition_New", f =>
            {
                DBUtility.frmBillQueryCondition_New q = (DBUtility.frmBillQueryCondition_New)f;
                q.cmbField[0].Text = field;
                q.cmbCompare[0].Text = "=";
                q.txtValue[0].Text = value;
                q.cmdOK.PerformClick();
            });
            Form list = Ui.OpenFromMenu("BOM", caption);
            Ui.Wait(() => !((Timer)Ui.Field(list, "timer2")).Enabled && !((Timer)Ui.Field(list, "timer1")).Enabled
                && (Grid(list).RowCount > 0 || value == ""));
            return list;
        }

        internal static DataGridView Grid(Form f, string name = "grdMain")
        {
            return (DataGridView)Ui.Field(f, name);
        }

        private static string Text(Form f, string box)
        {
            return ((Control)Ui.Field(f, box)).Text;
        }

        /// <summary>Fills the editor as the user does: parent item and BOM group by their pickers, one line through F7.</summary>
        private void FillBill(Ui ui, Form f, double qty)
        {
            DataGridView g = Grid(f);
            ui.Pick(parent);
            Ui.Click(f, "cmdHMaterID");
            ui.Pick(group);
            Ui.Click(f, "cmdHParentID");
            ui.Pick(child).Pick(wh);
            Ui.F7(g, 0, 3);
            Ui.F7(g, 0, 10);
            g.Rows[0].Cells[16].Value = qty;
        }

        private static DataTable Bom(string billNo)
        {
            return Db.Table("select m.*, s.HMaterID as SubMater, s.HQty as SubQty, s.HWhID, s.HUnitID as SubUnit from Gy_ICBomBill_K3 m "
                + "left join Gy_ICBomBillSub_K3 s on s.HInterID=m.HInterID where m.HBillNo=@p0 order by s.HEntryID", billNo);
        }

        [Fact]
        public void NewBomIsSavedReopenedEditedCheckedUsedAndPreviewed()
        {
            using (Ui ui = new Ui())
            {
                string billNo = null;
                Form list = OpenList(ui, "生产BOM单列表 (K3)", "BOM单号", "");
                ui.On("Gy_ICBomBill_K3", f =>
                {
                    billNo = Text(f, "txtHBillNo");
                    FillBill(ui, f, 2);
                    Ui.Click(f, "bc");
                    f.Close();
                });
                Ui.Click(list, "xz");
                list.Close();
                Assert.StartsWith("BOM", billNo);
                Assert.Contains("单据存盘完毕!单据号:" + billNo, ui.Messages);
                DataRow saved = Bom(billNo).Rows[0];
                Assert.Equal(new object[] { parentID, groupID, unitID, "Administrator", childID, 2.0, whID, unitID },
                    new[] { "HMaterID", "HParentID", "HUnitID", "HMaker", "SubMater", "SubQty", "HWhID", "SubUnit" }.Select(c => saved[c]));

                list = OpenList(ui, "生产BOM单列表 (K3)", "BOM单号", billNo);
                string shown = null, buttons = null;
                ui.On("Gy_ICBomBill_K3", f =>
                {
                    DataGridView g = Grid(f);
                    shown = Text(f, "txtHBillNo") + "|" + Text(f, "txtHMaterID") + "|" + Text(f, "txtHParentID") + "|" + g.Rows[0].Cells[3].Value
                        + "|" + g.Rows[0].Cells[10].Value + "|" + g.Rows[0].Cells[16].Value + "|" + Text(f, "txtHMaker");
                    Ui.Click(f, "xg");
                    g.Rows[0].Cells[16].Value = 5;
                    Ui.Click(f, "bc");
                    Ui.Click(f, "sh");
                    Ui.Click(f, "sc");
                    bool qsh = ((ToolStripItem)Ui.Field(f, "qsh")).Enabled;
                    Ui.Click(f, "qsh");
                    Ui.Click(f, "gb");
                    buttons = qsh + "|" + ((ToolStripItem)Ui.Field(f, "sh")).Enabled + "|" + Text(f, "txtHCloseMan");
                    ui.On("Gy_OpenTmp", t => ((BLL.Gy_OpenTmp)t).cmdOK.PerformClick());
                    ui.On("frmPreview", p => { shown += "|" + p.Controls["txtPreview"].Text; p.Close(); });
                    Ui.Click(f, "yl");
                    f.Close();
                });
                Ui.Click(list, "dj");
                Assert.StartsWith(billNo + "|" + parent + "|" + "测试" + groupID + "|" + child + "|" + wh + "|2|Administrator", shown);
                Assert.Contains(child + "\t" + "测试" + childID, shown);
                Assert.Contains("此单据已经被审核，不允许删除", ui.Messages);
                Assert.Equal("True|True|Administrator", buttons);
                saved = Bom(billNo).Rows[0];
                Assert.Equal(new object[] { 5.0, "", "Administrator" }, new[] { "SubQty", "HChecker", "HCloseMan" }.Select(c => saved[c]));
            }
        }
    }
}
