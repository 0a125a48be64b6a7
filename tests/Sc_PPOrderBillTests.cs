/*
 * Tests for the 预测单列表 list and the Sc_PPOrderBill_K3 editor it opens, with lines checked in
 * Sc_PPOrderBillSub_K3 joined to their Sc_PPOrderBillMain_K3 header. Bills are created by filling
 * grid rows in the editor opened by the list's xz button. Editor handlers are registered with
 * ui.On before the list button that opens the form. Tests cover saving and its refusals,
 * reopening, modify and delete, check/close/void states, line confirmation and change, and preview
 * and export.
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
    /// <summary>预测单列表 and the forecast-order editor it opens.</summary>
    public class Sc_PPOrderBillTests
    {
        private readonly string cus, mater, unit;
        private readonly long cusID, materID, unitID;

        public Sc_PPOrderBillTests()
        {
            cusID = Db.Item("K3_Customer", out cus);
            unitID = Db.Item("K3_Unit", out unit);
            materID = Db.Item("K3_Material", out mater);
            // The material carries unitID, so saved lines are expected to have HUnitID = unitID
            // even though no unit is ever picked in the grid.
            Db.Run("update K3_Material set HUnitID=@p0 where HItemID=@p1", unitID, materID);
        }

        /// <summary>Opens the list from the menu; its query dialog is answered with a condition on 单据号.</summary>
        private static Form OpenList(Ui ui, string billNo)
        {
            return ui.OpenList("生产计划", "预测单列表", "单据号", billNo);
        }

        /// <summary>A saved bill of two lines, made through the editor opened by the list's 新增; returns its number.</summary>
        private string NewBill(Ui ui, params double[] qty)
        {
            string billNo = null;
            Form list = OpenList(ui, "");
            ui.On("Sc_PPOrderBill_K3", f =>
            {
                DataGridView g = Grid(f);
                // One grid row for each quantity given. Customer and material are picked and
                // placed with F7 in columns 3 and 6, and the quantity goes into column 11.
                for (int i = 0; i < qty.Length; i++)
                {
                    ui.Pick(cus).Pick(mater);
                    Ui.F7(g, i, 3);
                    Ui.F7(g, i, 6);
                    g.Rows[i].Cells[11].Value = qty[i];
                }
                billNo = ((TextBox)Ui.Field(f, "txtHBillNo")).Text;
                Ui.Click(f, "bc");
                f.Close();
            });
            Ui.Click(list, "xz");
            list.Close();
            return billNo;
        }

        private DataTable Lines(string billNo)
        {
            // Sorting by HEntryID makes the row order follow the entry order in the editor.
            return Db.Table("select s.* from Sc_PPOrderBillSub_K3 s join Sc_PPOrderBillMain_K3 m on m.HInterID=s.HInterID where m.HBillNo=@p0 order by s.HEntryID", billNo);
        }

        [Fact]
        public void NewBillFromTheListIsSavedWithItsPickedLines()
        {
            using (Ui ui = new Ui())
            {
                string billNo = NewBill(ui, 5, 7);
                Assert.Contains("单据存盘完毕!单据号:" + billNo, ui.Messages);
                DataTable lines = Lines(billNo);
                // The quantities 5 and 7 come back in entry order.
                Assert.Equal(new[] { 5.0, 7.0 }, lines.Rows.Cast<DataRow>().Select(r => (double)r["HQty"]));
                // The second line's HBeginDate is today even though no date cell was filled.
                Assert.Equal(new object[] { cusID, materID, unitID, DateTime.Today },
                    new[] { "HCusID", "HMaterID", "HUnitID", "HBeginDate" }.Select(c => lines.Rows[1][c]));
            }
        }

        [Fact]
        public void SaveRefusesNoLineAStartBeforeTheBillDateAndADuplicateNumber()
        {
            using (Ui ui = new Ui())
            {
                string used = NewBill(ui, 1);
                ui.Messages.Clear();
                Form list = OpenList(ui, "");
                ui.On("Sc_PPOrderBill_K3", f =>
                {
                    DataGridView g = Grid(f);
                    // The first bc with an empty grid must give "明细行不存在！".
                    Ui.Click(f, "bc");
                    ui.Pick(mater);
                    Ui.F7(g, 0, 6);
                    // Column 12 takes the start date as text. Yesterday must be refused as earlier
                    // than the bill date.
                    g.Rows[0].Cells[12].Value = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
                    Ui.Click(f, "bc");
                    g.Rows[0].Cells[12].Value = DateTime.Today.ToString("yyyy-MM-dd");
                    ((TextBox)Ui.Field(f, "txtHBillNo")).Text = used;
                    // Only the duplicate message is expected for this save, so a line with no
                    // customer and no quantity passes the checks that run before it.
                    Ui.Click(f, "bc");
                    f.Close();
                });
                Ui.Click(list, "xz");
                Assert.Equal(new[] { "明细行不存在！", "预测开始日期不能小于单据日期！", "单据号重复！" }, ui.Messages);
                Assert.Equal(1, Lines(used).Rows.Count);
                // The refused copy must leave the used bill at its single line, checked both
                // before and after.
                Assert.Contains("单据号重复！", ui.SaveCopyUnderItsNumber(OpenList(ui, used), "Sc_PPOrderBill_K3", used));
                Assert.Equal(1, Lines(used).Rows.Count);
            }
        }

        [Fact]
        public void BillOpenedFromTheListShowsItIsModifiedAndDeleted()
        {
            using (Ui ui = new Ui())
            {
                string billNo = NewBill(ui, 3);
                Form list = OpenList(ui, billNo);
                string shown = null;
                ui.On("Sc_PPOrderBill_K3", f =>
                {
                    DataGridView g = Grid(f);
                    // Column 6 shows the material by its name and column 11 the quantity entered
                    // in NewBill.
                    shown = ((TextBox)Ui.Field(f, "txtHBillNo")).Text + "|" + g.Rows[0].Cells[6].Value + "|" + g.Rows[0].Cells[11].Value;
                    Ui.Click(f, "xg");
                    // Saving after xg with 9 must replace the stored HQty of 3.
                    g.Rows[0].Cells[11].Value = 9;
                    Ui.Click(f, "bc");
                    f.Close();
                });
                Ui.Click(list, "dj");
                Assert.Equal(billNo + "|" + mater + "|3", shown);
                Assert.Equal(9.0, Lines(billNo).Rows[0]["HQty"]);

                ui.On("Sc_PPOrderBill_K3", f =>
                {
                    // A second open of the same bill; sc removes its lines and reports "删除成功".
                    Ui.Click(f, "sc");
                    f.Close();
                });
                Ui.Click(list, "dj");
                Assert.Equal(0, Lines(billNo).Rows.Count);
                Assert.Contains("删除成功", ui.Messages);
            }
        }

        [Fact]
        public void CheckCloseAndVoidOnTheBillFollowInItsLabelsButtonsAndTheList()
        {
            using (Ui ui = new Ui())
            {
                string billNo = NewBill(ui, 2);
                Form list = OpenList(ui, billNo);
                string states = "";
                Func<Form, string> state = f => ((Label)Ui.Field(f, "txtHChecker")).Text + "," + ((Label)Ui.Field(f, "txtHCloseMan")).Text + ","
                    + ((Label)Ui.Field(f, "txtHDeleteMan")).Text + "," + ((ToolStripButton)Ui.Field(f, "xg")).Enabled + ","
                    + (((PictureBox)Ui.Field(f, "pic1")).Image != null) + ";";
                ui.On("Sc_PPOrderBill_K3", f =>
                {
                    // Sequence and expected states: checked, then closed, then reopened, then
                    // unchecked (xg on, no pic1 image), then voided, then unvoided (xg on, no
                    // image). Finally sh checks the bill again, so the bill ends checked.
                    foreach (string h in new[] { "sh_Click", "gb_Click", "hf_Click", "qsh_Click", "zf_Click", "zc_Click", "sh_Click" })
                    {
                        Ui.Call(f, h);
                        states += state(f);
                    }
                    // Because the bill ends checked, this sc must be refused with "此单据已经被审核，不允许删除"
                    // and the line must remain.
                    Ui.Click(f, "sc");
                    f.Close();
                });
                Ui.Click(list, "dj");
                string op = Pub_Class.ClsPub.CurUserName;
                Assert.Equal(op + ",,,False,True;" + op + "," + op + ",,False,True;" + op + ",,,False,True;,,,True,False;"
                    + ",," + op + ",False,True;,,,True,False;" + op + ",,,False,True;", states);
                Assert.Contains("此单据已经被审核，不允许删除", ui.Messages);
                Assert.Single(Lines(billNo).Rows);

                Ui.Click(list, "sx");
                // After sx the list's 审核人 cell must show the user. The wait covers the refresh
                // finishing.
                Ui.Wait(() => (string)Grid(list).Rows[0].Cells["审核人"].Value == op);
            }
        }

        [Fact]
        public void ListFiltersTotalsAndConfirmsAndChangesTheSelectedLines()
        {
            using (Ui ui = new Ui())
            {
                string billNo = NewBill(ui, 1, 2);
                Form list = OpenList(ui, billNo);
                // One bill of two lines gives one 单据 and two 记录, and the 数量 sum is 1 + 2 = 3.
                Assert.Equal("查询出 1 张单据|共有 2 条记录", ((Label)Ui.Field(list, "lbldj")).Text + "|" + ((Label)Ui.Field(list, "lbljl")).Text);
                Assert.Equal(3.0, Grid(list, "grdSum").Rows[0].Cells[Grid(list).Columns["数量"].Index].Value);
                // qr and gg act on the selected list rows, so every line is selected first.
                Grid(list).SelectAll();
                Ui.Click(list, "qr");
                // This handler is registered after qr, so only the form opened by gg gets it. It
                // sets the date five days ahead and confirms.
                ui.On("Sc_PPOrderBill_K3_Extend", f =>
                {
                    ((Sc_PPOrderBill_K3_Extend)f).dtpHBDate.Value = DateTime.Today.AddDays(5);
                    ((Sc_PPOrderBill_K3_Extend)f).cmdOK.PerformClick();
                });
                Ui.Click(list, "gg");
                // The last two messages must be the confirm result and then the change result.
                Assert.Equal(new[] { "确认成功!", "更改成功!" }, ui.Messages.Skip(ui.Messages.Count - 2));
                DataTable lines = Lines(billNo);
                Assert.All(lines.Rows.Cast<DataRow>(), r => Assert.Equal(Pub_Class.ClsPub.CurUserName, r["HConfirmMan"]));
                Assert.All(lines.Rows.Cast<DataRow>(), r => Assert.Equal(DateTime.Today.AddDays(5), r["HBeginDate"]));
            }
        }

        [Fact]
        public void PreviewOfListAndBillAndExportOfTheList()
        {
            using (Ui ui = new Ui())
            {
                string billNo = NewBill(ui, 4);
                Form list = OpenList(ui, billNo);
                string[] previews = new string[2];
                Action<Form> pickTemplate = f => ((BLL.Gy_OpenTmp)f).cmdOK.PerformClick();
                ui.On("Gy_OpenTmp", pickTemplate).On("frmPreview", f => { previews[0] = f.Controls[0].Text; f.Close(); });
                Ui.Click(list, "yl");
                ui.On("Sc_PPOrderBill_K3", f => { Ui.Click(f, "yl"); f.Close(); });
                ui.On("Gy_OpenTmp", pickTemplate).On("frmPreview", f => { previews[1] = f.Controls[0].Text; f.Close(); });
                Ui.Click(list, "dj");
                string[] listRecord = previews[0].Split('\n')[1].Split('\t'), billRecord = previews[1].Split('\n')[1].Split('\t');
                Assert.Equal(new[] { billNo, mater, "4" }, listRecord.Where(v => v == billNo || v == mater || v == "4"));
                // The bill preview's record has the material and quantity but no value equal to
                // the bill number, while the list record has all three.
                Assert.Equal(new[] { mater, "4" }, billRecord.Where(v => v == billNo || v == mater || v == "4"));

                ui.FileName = Path.Combine(Path.GetTempPath(), "pplist" + Guid.NewGuid().ToString("N") + ".xls");
                Ui.Click(list, "dc");
                using (FileStream fs = File.OpenRead(ui.FileName))
                {
                    NPOI.SS.UserModel.ISheet sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                    Assert.Equal("单据号", sheet.GetRow(0).GetCell(0).StringCellValue);
                    // With a single bill, sheet row 1 holds its record under the header.
                    Assert.Equal(billNo, sheet.GetRow(1).GetCell(0).StringCellValue);
                    Assert.Equal(4.0, sheet.GetRow(1).GetCell(Ui.VisibleIndex(Grid(list), "数量")).NumericCellValue);
                }
            }
        }
    }
}
