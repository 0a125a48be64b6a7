/*
 * Tests for the 计划订单列表 list and the Sc_ICMrpResultBill_K3 editor that its buttons open, checked
 * against Sc_ICMrpResultBillMain_K3 rows. The constructor gets an employee, a department, two
 * units and a material, then binds the material to the first unit. Each test opens the list and
 * registers a ui.On handler for the editor before clicking the list button that opens it. The
 * assertions after that click read variables the handler set, so the handler must have run by the
 * time the click returns. Results are checked through ui.Messages, editor controls and the stored
 * row.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using Xunit;
using static PlanM.Tests.Ui;

namespace PlanM.Tests
{
    /// <summary>计划订单列表 and the planned-order editor it opens.</summary>
    public class Sc_ICMrpResultBillTests
    {
        /// <summary>
        /// Names come back through the out parameter and ids as the return value. Two units exist
        /// so the first test can replace the product's own unit (unit) with another one (unit2).
        /// </summary>
        private readonly string emp, dept, mater, unit, unit2;
        private readonly long empID, deptID, materID, unitID, unit2ID;

        /// <summary>
        /// xUnit builds a new instance for each test, so these calls run again before every test.
        /// </summary>
        public Sc_ICMrpResultBillTests()
        {
            empID = Db.Item("K3_Employee", out emp);
            deptID = Db.Item("K3_Department", out dept);
            unitID = Db.Item("K3_Unit", out unit);
            unit2ID = Db.Item("K3_Unit", out unit2);
            materID = Db.Item("K3_Material", out mater);
            // The product carries unitID from here. This is why PickHeader never picks a unit, and
            // why the opened bill is expected to show "测试" + unitID in txtHUnitID.
            Db.Run("update K3_Material set HUnitID=@p0 where HItemID=@p1", unitID, materID);
        }

        /// <summary>Opens the list from the menu; its query dialog is answered with a condition (none when value is "").</summary>
        private static Form OpenList(Ui ui, string field, string value)
        {
            // An empty value is what the creating helpers pass.
            // ListFiltersTotalsPreviewsAndExports instead filters on 产品代码.
            return ui.OpenList("生产计划", "计划订单列表", field, value);
        }

        private static TextBox Box(Form f, string name)
        {
            return (TextBox)Ui.Field(f, name);
        }

        /// <summary>Picks planner, workshop and product (its unit comes with it) with their buttons.</summary>
        private void PickHeader(Ui ui, Form f)
        {
            // Each ui.Pick comes right before the button it pairs with, in the same order as the
            // Pick/Click pairs in the tests below.
            ui.Pick(emp);
            Ui.Click(f, "cmdHEmpID");
            ui.Pick(dept);
            Ui.Click(f, "cmdHDeptID");
            ui.Pick(mater);
            Ui.Click(f, "cmdHMaterID");
        }

        /// <summary>A saved planned order of quantity qty, made through the editor opened by the list's 新增; returns its number.</summary>
        private string NewBill(Ui ui, double qty)
        {
            string billNo = null;
            Form list = OpenList(ui, "单据号", "");
            // The handler is registered before xz is clicked, because the editor only exists once
            // that click opens it.
            ui.On("Sc_ICMrpResultBill_K3", f =>
            {
                PickHeader(ui, f);
                Box(f, "txtHPlanQty").Text = qty.ToString();
                // The number is read before bc is clicked, and it is the key every later lookup
                // through Bill uses.
                billNo = Box(f, "txtHBillNo").Text;
                Ui.Click(f, "bc");
                f.Close();
            });
            Ui.Click(list, "xz");
            // The list is closed so the next OpenList in the same test starts from its own query
            // dialog.
            list.Close();
            return billNo;
        }

        /// <summary>
        /// Returns null when no row has the number, which the tests use to assert a refused save or
        /// a deletion.
        /// </summary>
        private static DataRow Bill(string billNo)
        {
            DataTable dt = Db.Table("select * from Sc_ICMrpResultBillMain_K3 where HBillNo=@p0", billNo);
            return dt.Rows.Count == 0 ? null : dt.Rows[0];
        }

        [Fact]
        public void NewBillIsSavedWithWhatWasPickedAndTyped()
        {
            using (Ui ui = new Ui())
            {
                string billNo = null;
                Form list = OpenList(ui, "单据号", "");
                ui.On("Sc_ICMrpResultBill_K3", f =>
                {
                    PickHeader(ui, f);
                    // This pick comes after the product has filled in unitID. The expected HUnitID
                    // of unit2ID shows that a manual unit pick replaces the product's unit.
                    ui.Pick(unit2);
                    Ui.Click(f, "cmdHUnitID");
                    // The text "12.5" is expected back as the double 12.5 in HAuxPlanQty.
                    Box(f, "txtHPlanQty").Text = "12.5";
                    ((DateTimePicker)Ui.Field(f, "dtpHNeedDate")).Value = DateTime.Today.AddDays(9);
                    ((DateTimePicker)Ui.Field(f, "dtpHPlanBeginDate")).Value = DateTime.Today.AddDays(2);
                    ((DateTimePicker)Ui.Field(f, "dtpHPlanEndDate")).Value = DateTime.Today.AddDays(6);
                    billNo = Box(f, "txtHBillNo").Text;
                    Ui.Click(f, "bc");
                    f.Close();
                });
                Ui.Click(list, "xz");
                Assert.StartsWith("JH", billNo);
                Assert.Contains("单据存盘完毕!单据号:" + billNo, ui.Messages);
                DataRow r = Bill(billNo);
                // The expected values line up one-to-one with the column names. HMaker must equal
                // the logged-in user's name.
                Assert.Equal(new object[] { empID, deptID, materID, unit2ID, 12.5, DateTime.Today.AddDays(9), DateTime.Today.AddDays(2),
                    DateTime.Today.AddDays(6), Pub_Class.ClsPub.CurUserName },
                    new[] { "HEmpID", "HDeptID", "HMaterID", "HUnitID", "HAuxPlanQty", "HNeedDate", "HPlanBeginDate", "HPlanEndDate", "HMaker" }
                        .Select(c => r[c]));
            }
        }

        /// <summary>
        /// Each bc click is made with one more field filled, so each expected message belongs to
        /// one click in order. Nothing is picked, then the department, then the product with its
        /// unit text cleared, then the unit with the quantity empty, then quantity 3 with a used
        /// number. No employee is ever picked and no message names one, so the planner is not
        /// required.
        /// </summary>
        [Fact]
        public void SaveRefusesNoWorkshopNoProductNoUnitNoQuantityAndADuplicateNumber()
        {
            using (Ui ui = new Ui())
            {
                string used = NewBill(ui, 1);
                // Clearing drops NewBill's own save message, so the exact five-message sequence
                // can be compared.
                ui.Messages.Clear();
                Form list = OpenList(ui, "单据号", "");
                string mine = null;
                ui.On("Sc_ICMrpResultBill_K3", f =>
                {
                    mine = Box(f, "txtHBillNo").Text;
                    Ui.Click(f, "bc");
                    ui.Pick(dept);
                    Ui.Click(f, "cmdHDeptID");
                    Ui.Click(f, "bc");
                    ui.Pick(mater);
                    Ui.Click(f, "cmdHMaterID");
                    // Picking the product fills the unit from the material. Clearing it here is
                    // what lets the unit check be reached.
                    Box(f, "txtHUnitID").Text = "";
                    Ui.Click(f, "bc");
                    ui.Pick(unit);
                    Ui.Click(f, "cmdHUnitID");
                    Ui.Click(f, "bc");
                    Box(f, "txtHPlanQty").Text = "3";
                    Box(f, "txtHBillNo").Text = used;
                    Ui.Click(f, "bc");
                    f.Close();
                });
                Ui.Click(list, "xz");
                Assert.Equal(new[] { "生产车间没有选择！", "产品没有选择！", "计量单位没有选择！", "建议订单量不能为0！", "单据号重复！" }, ui.Messages);
                // The used bill still has quantity 1, so the refused save with quantity 3 did not
                // overwrite it.
                Assert.Equal(1.0, Bill(used)["HAuxPlanQty"]);
                Assert.Null(Bill(mine));
                // A second way into the duplicate rule, starting from the existing bill opened
                // from the list. Afterwards the count shows there is still a single row under that
                // number.
                Assert.Contains("单据号重复！", ui.SaveCopyUnderItsNumber(OpenList(ui, "单据号", used), "Sc_ICMrpResultBill_K3", used));
                Assert.Equal(1L, Db.Value("select count(*) from Sc_ICMrpResultBillMain_K3 where HBillNo=@p0", used));
            }
        }

        [Fact]
        public void BillOpenedFromTheListShowsItsStateIsModifiedAndDeleted()
        {
            using (Ui ui = new Ui())
            {
                string billNo = NewBill(ui, 4);
                Form list = OpenList(ui, "单据号", billNo);
                // sh_Click is called on the filtered list, so the bill opens already checked.
                Ui.Call(list, "sh_Click");
                string shown = null;
                ui.On("Sc_ICMrpResultBill_K3", f =>
                {
                    shown = Box(f, "txtHBillNo").Text + "|" + Box(f, "txtHEmpID").Text + "|" + Box(f, "txtHDeptID").Text + "|"
                        + Box(f, "txtHMaterID").Text + "|" + Box(f, "txtHUnitID").Text + "|" + Box(f, "txtHPlanQty").Text + "|"
                        + ((Label)Ui.Field(f, "txtHChecker")).Text + "|" + ((ToolStripButton)Ui.Field(f, "xg")).Enabled + "|"
                        + ((ToolStripButton)Ui.Field(f, "sc")).Enabled + "|" + (((PictureBox)Ui.Field(f, "pic1")).Image != null);
                    f.Close();
                });
                Ui.Click(list, "dj");
                // Employee, department and unit are expected as "测试" + id, while the product shows
                // its name mater. A checked bill shows the checker, disables xg and sc, and sets
                // the pic1 image.
                Assert.Equal(billNo + "|测试" + empID + "|测试" + deptID + "|" + mater + "|测试" + unitID + "|4|"
                    + Pub_Class.ClsPub.CurUserName + "|False|False|True", shown);

                // After qsh_Click on the list, xg works again inside the editor, so the bill can
                // be modified and then removed with sc.
                Ui.Call(list, "qsh_Click");
                ui.On("Sc_ICMrpResultBill_K3", f =>
                {
                    Ui.Click(f, "xg");
                    Box(f, "txtHPlanQty").Text = "8";
                    Ui.Click(f, "bc");
                    Ui.Click(f, "sc");
                    f.Close();
                });
                Ui.Click(list, "dj");
                // Only the check and uncheck messages are kept, and they must come in that order.
                Assert.Equal(new[] { "审核成功!", "反审核成功!" }, ui.Messages.Where(m => m.StartsWith("审核") || m.StartsWith("反审核")));
                Assert.Contains("单据存盘完毕!单据号:" + billNo, ui.Messages);
                Assert.Null(Bill(billNo));
                // Deleting from the editor ends with the refresh question. The wait then covers
                // timer1 stopping and the refreshed grid no longer holding the deleted bill.
                Assert.Equal("单据列表已经发生变化,是否刷新", ui.Messages.Last());
                Ui.Wait(() => !((Timer)Ui.Field(list, "timer1")).Enabled && Grid(list).RowCount == 0);
            }
        }

        [Fact]
        public void CheckCloseAndVoidOnTheBillFollowInItsLabelsButtonsAndTable()
        {
            using (Ui ui = new Ui())
            {
                string billNo = NewBill(ui, 2);
                Form list = OpenList(ui, "单据号", billNo);
                string states = "";
                Func<Form, string> state = f => ((Label)Ui.Field(f, "txtHChecker")).Text + "," + ((Label)Ui.Field(f, "txtHCloseMan")).Text + ","
                    + ((Label)Ui.Field(f, "txtHDeleteMan")).Text + "," + ((ToolStripButton)Ui.Field(f, "xg")).Enabled + ";";
                string stored = "";
                ui.On("Sc_ICMrpResultBill_K3", f =>
                {
                    // Order of steps and expected states: sh sets the checker. gb adds the close
                    // man. hf clears the close man. qsh clears the checker and enables xg. zf sets
                    // the delete man and disables xg. zc clears it again.
                    foreach (string h in new[] { "sh_Click", "gb_Click", "hf_Click", "qsh_Click", "zf_Click", "zc_Click" })
                    {
                        Ui.Call(f, h);
                        states += state(f);
                        // The table is read after each step, so the stored columns are compared
                        // step by step with the labels.
                        DataRow r = Bill(billNo);
                        stored += r["HChecker"] + "," + r["HCloseMan"] + "," + r["HDeleteMan"] + ";";
                    }
                    // The row is deleted behind the open editor, so this zc_Click has to fail with
                    // "单据不存在！" in its message.
                    Db.Run("delete from Sc_ICMrpResultBillMain_K3 where HBillNo=@p0", billNo);
                    Ui.Call(f, "zc_Click");
                    f.Close();
                });
                Ui.Click(list, "dj");
                string op = Pub_Class.ClsPub.CurUserName;
                Assert.Equal(op + ",,,False;" + op + "," + op + ",,False;" + op + ",,,False;,,,True;,," + op + ",False;,,,True;", states);
                // Removing the xg flag from each label state must give exactly the stored column
                // values, so the labels mirror the table after every step.
                Assert.Equal(states.Replace(",False;", ";").Replace(",True;", ";"), stored);
                // Refresh questions from the list start with 单据列表 and are skipped to reach the
                // failure message.
                Assert.Equal("反作废失败!原因:单据不存在！", ui.Messages.Last(m => !m.StartsWith("单据列表")));
            }
        }

        [Fact]
        public void ListFiltersTotalsPreviewsAndExports()
        {
            using (Ui ui = new Ui())
            {
                // Both bills carry this test's material, so the 产品代码 filter returns exactly these
                // two.
                string first = NewBill(ui, 3), second = NewBill(ui, 5);
                Form list = OpenList(ui, "产品代码", mater);
                Assert.Equal("查询出 2 张单据|共有 2 条记录", ((Label)Ui.Field(list, "lbldj")).Text + "|" + ((Label)Ui.Field(list, "lbljl")).Text);
                // The newer bill comes first in the grid.
                Assert.Equal(new[] { second, first }, Grid(list).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["单据号"].Value));
                // The sum row holds 3 + 5 = 8 in the 建议订单量 column.
                Assert.Equal(8.0, Grid(list, "grdSum").Rows[0].Cells[Grid(list).Columns["建议订单量"].Index].Value);
                // Changing the first bill from 3 to 6 directly in the table and refreshing with sx
                // should give 6 + 5 = 11.
                Db.Run("update Sc_ICMrpResultBillMain_K3 set HAuxPlanQty=6 where HBillNo=@p0", first);
                Ui.Click(list, "sx");
                Ui.Wait(() => !((Timer)Ui.Field(list, "timer1")).Enabled);
                Assert.Equal(11.0, Grid(list, "grdSum").Rows[0].Cells[Grid(list).Columns["建议订单量"].Index].Value);

                string[] previews = new string[2];
                Action<Form> pickTemplate = f => ((BLL.Gy_OpenTmp)f).cmdOK.PerformClick();
                // The list preview needs two handlers: Gy_OpenTmp accepts a template, and
                // frmPreview hands its text over.
                ui.On("Gy_OpenTmp", pickTemplate).On("frmPreview", f => { previews[0] = f.Controls[0].Text; f.Close(); });
                Ui.Click(list, "yl");
                // dj opens the editor on the current row, the second bill, and its own yl preview
                // registers the same pair of handlers again.
                ui.On("Sc_ICMrpResultBill_K3", f => { Ui.Click(f, "yl"); f.Close(); });
                ui.On("Gy_OpenTmp", pickTemplate).On("frmPreview", f => { previews[1] = f.Controls[0].Text; f.Close(); });
                Ui.Click(list, "dj");
                string[] lines = previews[0].Split('\n');
                // Three lines come back for two bills, and lines[1] is the first record, the
                // second bill, following grid order.
                Assert.Equal(3, lines.Length);
                Assert.Equal(new[] { second, mater, "5" }, lines[1].Split('\t').Where(v => v == second || v == mater || v == "5"));
                Assert.Equal(new[] { second, "测试" + deptID, "测试" + empID },
                    previews[1].Split('\n')[1].Split('\t').Where(v => v == second || v == "测试" + deptID || v == "测试" + empID));

                ui.FileName = Path.Combine(Path.GetTempPath(), "mrplist" + Guid.NewGuid().ToString("N") + ".xls");
                Ui.Click(list, "dc");
                using (FileStream fs = File.OpenRead(ui.FileName))
                {
                    NPOI.SS.UserModel.ISheet sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                    Assert.Equal("单据号", sheet.GetRow(0).GetCell(0).StringCellValue);
                    // Sheet row 0 is the header and row 1 the second bill, so row 2 holds the
                    // first bill with its changed quantity of 6.
                    Assert.Equal(first, sheet.GetRow(2).GetCell(0).StringCellValue);
                    Assert.Equal(6.0, sheet.GetRow(2).GetCell(Ui.VisibleIndex(Grid(list), "建议订单量")).NumericCellValue);
                }
            }
        }
    }
}
