using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using Xunit;

namespace PlanM.Tests
{
    /// <summary>设备清单列表, SIP清单列表 and SOP清单列表 (制造指令) and the bill editors they open.</summary>
    public class MI_BillTests
    {
        private readonly string mater, unit, type, cus, proc, sect, tool, prog;
        private readonly long materID, unitID, typeID, cusID, procID, sectID, toolID, progID;

        public MI_BillTests()
        {
            materID = Db.Item("Gy_Material", out mater);
            unitID = Db.Item("Gy_Unit", out unit);
            typeID = Db.Item("Gy_MaterType", out type);
            cusID = Db.Item("Gy_Customer", out cus);
            procID = Db.Item("Gy_Process", out proc);
            sectID = Db.Item("Gy_ProcMul", out sect);
            toolID = Db.Item("Gy_WorkTool", out tool);
            progID = Db.Item("Gy_WorkProce", out prog);
        }

        private const string Equipment = "设备清单列表";

        /// <summary>The editor a list opens and the table its bills are kept in.</summary>
        private static string Editor(string menu)
        {
            return menu == Equipment ? "MI_EquipmentBill" : menu == "SIP清单列表" ? "MI_SIPBill" : "MI_SOPBill";
        }

        /// <summary>Opens the list from the menu; its query dialog is answered with a condition on 单据号.</summary>
        private static Form OpenList(Ui ui, string menu, string billNo)
        {
            ui.On("frmBillQueryCondition_New", f =>
            {
                DBUtility.frmBillQueryCondition_New q = (DBUtility.frmBillQueryCondition_New)f;
                q.cmbField[0].Text = "单据号";
                q.cmbCompare[0].Text = "=";
                q.txtValue[0].Text = billNo;
                q.cmdOK.PerformClick();
            });
            Form list = Ui.OpenFromMenu("制造指令", menu);
            Ui.Wait(() => !((Timer)Ui.Field(list, "timer2")).Enabled && !((Timer)Ui.Field(list, "timer1")).Enabled
                && (Grid(list).RowCount > 0 || billNo == ""));
            return list;
        }

        private static DataGridView Grid(Form f)
        {
            return (DataGridView)Ui.Field(f, "grdMain");
        }

        private static string Text(Form f, string name)
        {
            return ((Control)Ui.Field(f, name)).Text;
        }

        /// <summary>Types into a cell of the bill grid, as the user does.</summary>
        private static void Type(DataGridView g, int row, int col, string text)
        {
            g.CurrentCell = g.Rows[row].Cells[col];
            Assert.True(g.BeginEdit(true));
            g.EditingControl.Text = text;
            g.EndEdit();
        }

        /// <summary>Fills a new bill in the editor: the header picked by its buttons, line `row` typed and picked through F7.</summary>
        private void Fill(Ui ui, Form f, string menu, int row, string text)
        {
            foreach (string[] b in new[] { new[] { mater, "cmdHMaterID" }, new[] { unit, "cmdHUnitID" }, new[] { type, "cmdHMaterTypeID" }, new[] { cus, "cmdHCusID" } })
            {
                ui.Pick(b[0]);
                Ui.Click(f, b[1]);
            }
            DataGridView g = Grid(f);
            Type(g, row, 2, text);
            bool equipment = menu == Equipment;
            ui.Pick(proc).Pick(sect);
            Ui.F7(g, row, equipment ? 6 : 5);
            Ui.F7(g, row, equipment ? 9 : 8);
            if (equipment)
            {
                ui.Pick(tool).Pick(prog);
                Ui.F7(g, row, 12);
                Ui.F7(g, row, 15);
            }
        }

        /// <summary>A saved bill of two lines, made through the editor opened by the list's 新增; returns its number.</summary>
        private string NewBill(Ui ui, string menu)
        {
            string billNo = null;
            Form list = OpenList(ui, menu, "");
            ui.On(Editor(menu), f =>
            {
                Fill(ui, f, menu, 0, "A1");
                Fill(ui, f, menu, 1, "A2");
                billNo = Text(f, "txtHBillNo");
                Ui.Click(f, "bc");
                f.Close();
            });
            Ui.Click(list, "xz");
            list.Close();
            return billNo;
        }

        private static DataTable Bill(string menu, string billNo)
        {
            string t = Editor(menu);
            return Db.Table("select m.*, s.* from " + t + "Main m join " + t + "Sub s on s.HInterID=m.HInterID where m.HBillNo=@p0 order by s.HEntryID", billNo);
        }

        [Theory]
        [InlineData(Equipment)]
        [InlineData("SIP清单列表")]
        [InlineData("SOP清单列表")]
        public void NewBillIsSavedShownFromTheListAndCopiedUnderANewNumberOnly(string menu)
        {
            using (Ui ui = new Ui())
            {
                string billNo = NewBill(ui, menu);
                Assert.Contains("单据存盘完毕!单据号:" + billNo, ui.Messages);
                DataTable bill = Bill(menu, billNo);
                Assert.Equal(2, bill.Rows.Count);
                Assert.Equal(new object[] { materID, unitID, typeID, cusID, mater, unit, cus, Pub_Class.ClsPub.CurUserName },
                    new[] { "HMaterID", "HUnitID", "HMaterTypeID", "HCusID", "HMaterNumber", "HUnitNumber", "HMaterNumberByCus", "HMaker" }.Select(c => bill.Rows[0][c]));
                Assert.Equal(new object[] { procID, sectID, "A2" }, new[] { "HProcID", "HProcID_S", menu == Equipment ? "HEquipmentNumber" : "HFileNumber" }.Select(c => bill.Rows[1][c]));
                if (menu == Equipment)
                    Assert.Equal(new object[] { toolID, progID }, new[] { "HWorkToolID", "HWorkProceID" }.Select(c => bill.Rows[1][c]));

                Form list = OpenList(ui, menu, billNo);
                string shown = null, copy = null;
                ui.On(Editor(menu), f =>
                {
                    DataGridView g = Grid(f);
                    int procCol = menu == Equipment ? 6 : 5;
                    shown = Text(f, "txtHBillNo") + "|" + Text(f, "txtHMaterID") + "|" + Text(f, "txtHUnitID") + "|" + Text(f, "txtHCusID")
                        + "|" + g.Rows[1].Cells[2].Value + "|" + g.Rows[1].Cells[procCol].Value + "|" + g.Rows[1].Cells[procCol + 1].Value;
                    Ui.Click(f, "fz");
                    copy = Text(f, "txtHBillNo");
                    ((TextBox)Ui.Field(f, "txtHBillNo")).Text = billNo;
                    Ui.Click(f, "bc");
                    ((TextBox)Ui.Field(f, "txtHBillNo")).Text = copy;
                    Ui.Click(f, "bc");
                    f.Close();
                });
                Ui.Click(list, "dj");
                Assert.Equal(billNo + "|测试" + materID + "|测试" + unitID + "|测试" + cusID + "|A2|" + proc + "|测试" + procID, shown);
                Assert.NotEqual(billNo, copy);
                Assert.Equal(new[] { "单据号重复！", "单据存盘完毕!单据号:" + copy }, ui.Messages.SkipWhile(m => m != "单据号重复！").Take(2));
                Assert.Equal(2, Bill(menu, billNo).Rows.Count);
                Assert.Equal(2, Bill(menu, copy).Rows.Count);
            }
        }
    }
}
