/*
 * Drives the routing list and editor through their real forms and checks the results both on
 * screen and in the Gy_RoutingBill tables. The constructor creates fresh lookup rows (unit,
 * material, process, work centre, section, line), and the tests expect those ids and names back.
 * NewBill opens the list, registers a handler for the editor form with ui.On and only then clicks
 * xz. The handler calls Fill and saves when the editor appears, and Main and Lines then read the
 * stored header and lines by bill number. Each test holds one Ui for its whole run and registers
 * every handler before the click that opens the matching form.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static PlanM.Tests.Ui;

namespace PlanM.Tests
{
    /// <summary>工艺路线列表 and the routing editor it opens.</summary>
    public class Gy_RoutingBillTests
    {
        /// <summary>
        /// Each created lookup row's text, returned through Db.Item's out parameter, and its id;
        /// xUnit builds a new instance per test, so every test works with its own rows.
        /// </summary>
        private readonly string mater, unit, proc, center, sect, line;
        private readonly long materID, unitID, procID, centerID, sectID, lineID;

        public Gy_RoutingBillTests()
        {
            unitID = Db.Item("K3_Unit", out unit);
            materID = Db.Item("K3_Material", out mater);
            // Gives the material this unit, so the saved header's HUnitID can be expected to equal
            // unitID.
            Db.Run("update K3_Material set HUnitID=@p0 where HItemID=@p1", unitID, materID);
            procID = Db.Item("Gy_Process", out proc);
            centerID = Db.Item("Gy_WorkCenter", out center);
            sectID = Db.Item("Gy_ProcMul", out sect);
            lineID = Db.Item("Gy_LineCenter", out line);
        }

        /// <summary>Opens the list from the menu; its query dialog is answered with a condition on 单据号.</summary>
        private static Form OpenList(Ui ui, string billNo)
        {
            return ui.OpenList("工艺路线", "工艺路线列表", "单据号", billNo);
        }

        /// <summary>Picks the product with its button and, per step, process, work centre, section and line with F7.</summary>
        private void Fill(Ui ui, Form f, params double[] qty)
        {
            DataGridView g = Grid(f);
            // Pick is called before the button or F7 that opens the lookup dialog, so the dialog
            // finds its answer when it appears.
            ui.Pick(mater);
            Ui.Click(f, "cmdHMaterID");
            for (int i = 0; i < qty.Length; i++)
            {
                // Four choices in the same order as the F7 presses below: column 19 is the
                // process, 22 the work centre, 4 the section (HProcID_S) and 8 the line
                // (HCenterID_S), as the first test's saved lines confirm.
                ui.Pick(proc).Pick(center).Pick(sect).Pick(line);
                Ui.F7(g, i, 19);
                Ui.F7(g, i, 22);
                Ui.F7(g, i, 4);
                Ui.F7(g, i, 8);
                // Column 25 holds the work quantity, which is saved as HWorkQty and totalled in
                // grdSum.
                g.Rows[i].Cells[25].Value = qty[i];
            }
        }

        /// <summary>A saved routing made through the editor opened by the list's 新增; returns its number.</summary>
        private string NewBill(Ui ui, params double[] qty)
        {
            string billNo = null;
            Form list = OpenList(ui, "");
            ui.On("Gy_RoutingBill", f =>
            {
                Fill(ui, f, qty);
                // Read before bc is clicked, because the editor already shows the number the bill
                // is saved under.
                billNo = Text(f, "txtHBillNo");
                Ui.Click(f, "bc");
                f.Close();
            });
            // xz opens the editor, and the handler registered above fills and saves it; billNo is
            // read after this click.
            Ui.Click(list, "xz");
            list.Close();
            return billNo;
        }

        private static DataRow Main(string billNo)
        {
            // Rows[0] throws when no header has this number, so callers use it only for bills that
            // were just saved.
            return Db.Table("select * from Gy_RoutingBillMain where HBillNo=@p0", billNo).Rows[0];
        }

        private static DataTable Lines(string billNo)
        {
            // Ordered by HEntryID so that row i is grid line i; the join ties lines to their
            // header through HInterID.
            return Db.Table("select s.* from Gy_RoutingBillSub s join Gy_RoutingBillMain m on m.HInterID=s.HInterID where m.HBillNo=@p0 order by s.HEntryID", billNo);
        }

        [Fact]
        public void NewRoutingFromTheListIsSavedWithItsProductAndPickedSteps()
        {
            using (Ui ui = new Ui())
            {
                string billNo = NewBill(ui, 5, 7);
                Assert.StartsWith("GYLX", billNo);
                Assert.Contains("单据存盘完毕!单据号:" + billNo, ui.Messages);
                Assert.Equal(new object[] { materID, mater, unitID, "" }, new[] { "HMaterID", "HMaterNumber", "HUnitID", "HChecker" }.Select(c => Main(billNo)[c]));
                DataTable lines = Lines(billNo);
                // HWorkQty comes back as float, hence 5f and 7f.
                Assert.Equal(new[] { 5f, 7f }, lines.Rows.Cast<DataRow>().Select(r => (float)r["HWorkQty"]));
                // Second line: entry ids count from 1, and the test never types 小时 or 1, so these
                // values come from the editor.
                Assert.Equal(new object[] { 2, procID, centerID, sectID, lineID, "小时", 1L },
                    new[] { "HEntryID", "HProcID", "HCenterID", "HProcID_S", "HCenterID_S", "HTimeUnit", "HUnitTime" }.Select(c => lines.Rows[1][c]));
            }
        }

        [Fact]
        public void SaveRefusesNoProductNoLineALineWithoutCentreOrQuantityAndADuplicateNumber()
        {
            using (Ui ui = new Ui())
            {
                // An existing number for the duplicate check at the end; the messages from
                // creating it are cleared so that only the refusals remain.
                string used = NewBill(ui, 1);
                ui.Messages.Clear();
                Form list = OpenList(ui, "");
                ui.On("Gy_RoutingBill", f =>
                {
                    DataGridView g = Grid(f);
                    Ui.Click(f, "bc");
                    ui.Pick(mater);
                    Ui.Click(f, "cmdHMaterID");
                    Ui.Click(f, "bc");
                    ui.Pick(proc);
                    Ui.F7(g, 0, 19);
                    g.Rows[0].Cells[25].Value = 1;
                    Ui.Click(f, "bc");
                    ui.Pick(center);
                    Ui.F7(g, 0, 22);
                    g.Rows[0].Cells[25].Value = 0;
                    Ui.Click(f, "bc");
                    g.Rows[0].Cells[25].Value = 1;
                    ((TextBox)Ui.Field(f, "txtHBillNo")).Text = used;
                    Ui.Click(f, "bc");
                    f.Close();
                });
                Ui.Click(list, "xz");
                Assert.Equal(new[] { "产品没有选择！", "明细行不存在！", "第1行，工作中心不能为空", "第1行，加工数量不能为0或者小于0", "单据号重复！" }, ui.Messages);
                Assert.Equal(1L, Db.Value("select count(*) from Gy_RoutingBillMain where HBillNo=@p0", used));
                // The copy path also checks for duplicates, and neither attempt adds a second
                // header.
                Assert.Contains("单据号重复！", ui.SaveCopyUnderItsNumber(OpenList(ui, used), "Gy_RoutingBill", used));
                Assert.Equal(1L, Db.Value("select count(*) from Gy_RoutingBillMain where HBillNo=@p0", used));
            }
        }

        [Fact]
        public void EditorTotalsTheWorkQuantityOfItsSteps()
        {
            using (Ui ui = new Ui())
            {
                string billNo = NewBill(ui, 5, 7);
                Form list = OpenList(ui, billNo);
                object total = null;
                ui.On("Gy_RoutingBill", f =>
                {
                    // grdSum row 0 holds column totals; with steps 5 and 7, column 25 sums to 12.
                    total = Grid(f, "grdSum").Rows[0].Cells[25].Value;
                    f.Close();
                });
                Ui.Click(list, "dj");
                Assert.Equal(12.0, Convert.ToDouble(total));
            }
        }

        [Fact]
        public void BillOpenedFromTheListIsShownModifiedBrowsedCopiedAndDeleted()
        {
            using (Ui ui = new Ui())
            {
                string first = NewBill(ui, 2), billNo = NewBill(ui, 3);
                Form list = OpenList(ui, billNo);
                string shown = null, browsed = "", expected = null, copyNo = null;
                long copyLines = 0;
                ui.On("Gy_RoutingBill", f =>
                {
                    DataGridView g = Grid(f);
                    shown = string.Join("|", new[] { "txtHBillNo", "txtHMaterID", "txtHUnitID" }.Select(c => Text(f, c))
                        .Concat(new[] { 19, 22, 4, 8, 25 }.Select(c => Pub_Class.ClsPub.isStrNull(g.Rows[0].Cells[c].Value))));
                    Ui.Click(f, "xg");
                    g.Rows[0].Cells[25].Value = 9;
                    Ui.Click(f, "bc");
                    // the neighbours in the shared table, as they are when browsed
                    expected = Db.Value("select max(HBillNo) from Gy_RoutingBillMain where HBillNo<@p0", billNo) + ";" + billNo + ";"
                        + Db.Value("select max(HBillNo) from Gy_RoutingBillMain") + ";" + Db.Value("select min(HBillNo) from Gy_RoutingBillMain") + ";";
                    // Matches the values computed just before: syz gives the largest number below
                    // billNo, xyz returns to billNo, mz gives the largest number and sz the
                    // smallest. Computing them at browse time keeps the expectation right while
                    // other tests add bills.
                    foreach (string b in new[] { "syz", "mz", "sz" })
                    {
                        Ui.Click(f, b);
                        browsed += Text(f, "txtHBillNo") + ";";
                        if (b == "syz")
                        {
                            Ui.Click(f, "xyz");
                            browsed += Text(f, "txtHBillNo") + ";";
                        }
                    }
                    // Returns to billNo by starting at the largest number and stepping with syz;
                    // the loop ends only once billNo is reached.
                    Ui.Click(f, "mz");
                    while (Text(f, "txtHBillNo") != billNo)
                        Ui.Click(f, "syz");
                    Ui.Click(f, "fz");
                    copyNo = Text(f, "txtHBillNo");
                    Ui.Click(f, "bc");
                    // Counted after the copy is saved and before sc deletes it: the copy of a
                    // one-line bill has one line, and afterwards it has no header.
                    copyLines = (long)Db.Value("select count(*) from Gy_RoutingBillSub s join Gy_RoutingBillMain m on m.HInterID=s.HInterID where m.HBillNo=@p0", copyNo);
                    Ui.Click(f, "sc");
                    f.Close();
                });
                Ui.Click(list, "dj");
                Assert.Equal(string.Join("|", billNo, mater, "测试" + unitID, "测试" + procID, "测试" + centerID, "测试" + sectID, "测试" + lineID, "3"), shown);
                Assert.Equal(9f, Lines(billNo).Rows[0]["HWorkQty"]);
                Assert.Equal(expected, browsed);
                Assert.NotEqual(billNo, copyNo);
                Assert.Equal(1L, copyLines);
                Assert.Equal(0L, Db.Value("select count(*) from Gy_RoutingBillMain where HBillNo=@p0", copyNo));

                ui.Messages.Clear();
                // A new handler for the next editor: it opens first from the list and presses sc,
                // and the confirmation, result and list-refresh prompts are recorded in that
                // order.
                ui.On("Gy_RoutingBill", f => { Ui.Click(f, "sc"); f.Close(); });
                Ui.Click(OpenList(ui, first), "dj");
                Assert.Equal(new[] { "确定要删除当前单据？", "删除成功", "单据列表已经发生变化,是否刷新" }, ui.Messages);
                Assert.Equal(0L, Db.Value("select count(*) from Gy_RoutingBillMain where HBillNo=@p0", first));
            }
        }

        [Fact]
        public void OtherMenuChecksClosesVoidsUsesTheBillAndHiddenColumnsStayHidden()
        {
            string hideFile = null;
            try
            {
                using (Ui ui = new Ui())
                {
                    string billNo = NewBill(ui, 4);
                    // The file that stores the hide-column setting; the finally block removes it
                    // so that later tests see every column again.
                    hideFile = Path.Combine(Pub_Class.ClsPub.AppPath, "GridSet", "Gy_RoutingBill.txt");
                    Form list = OpenList(ui, billNo);
                    string states = "", used = "";
                    bool hiddenAtOnce = false;
                    ui.On("Gy_RoutingBill", f =>
                    {
                        // After each action, states records checker, closer, voider and whether xg
                        // is enabled: 审核 sets the checker and disables xg, 关闭 adds the closer, 反关闭
                        // removes it, 反审核 clears the checker and enables xg, 作废 sets the voider
                        // and 撤销作废 clears it.
                        foreach (string m in new[] { "审核", "关闭", "反关闭", "反审核", "作废", "撤销作废" })
                        {
                            Ui.Click(f, m + "ToolStripMenuItem");
                            states += Text(f, "txtHChecker") + "," + Text(f, "txtHCloseMan") + "," + Text(f, "txtHDeleteMan") + ","
                                + ((ToolStripButton)Ui.Field(f, "xg")).Enabled + ";";
                        }
                        // sy sets HUseFlag and stamps the current user as both HUseMan and
                        // HChecker; fsy clears the flag again.
                        Ui.Click(f, "sy");
                        DataRow main = Main(billNo);
                        used = main["HUseFlag"] + "," + main["HUseMan"] + "," + main["HChecker"] + ";";
                        Ui.Click(f, "fsy");
                        used += Main(billNo)["HUseFlag"];
                        // Unticks 模具编号, which is grid column 11, in the hide dialog and confirms.
                        ui.On("Gy_GridView_Hide", h =>
                        {
                            BLL.Gy_GridView_Hide d = (BLL.Gy_GridView_Hide)h;
                            d.lstCols.SetItemChecked(d.lstCols.Items.IndexOf("模具编号"), false);
                            d.cmdOK.PerformClick();
                        });
                        Ui.Click(f, "隐藏列设置ToolStripMenuItem");
                        hiddenAtOnce = !Grid(f).Columns[11].Visible;
                        f.Close();
                    });
                    Ui.Click(list, "dj");
                    string op = Pub_Class.ClsPub.CurUserName;
                    Assert.Equal(op + ",,,False;" + op + "," + op + ",,False;" + op + ",,,False;,,,True;,," + op + ",False;,,,True;", states);
                    Assert.Equal("True," + op + "," + op + ";False", used);
                    Assert.Equal(new[] { "使用成功！", "反使用成功！", "单据列表已经发生变化,是否刷新" }, ui.Messages.Skip(ui.Messages.Count - 3));
                    Assert.True(hiddenAtOnce);

                    bool hiddenLater = false;
                    // Reopening reads the stored setting: column 11 stays hidden and the next
                    // column stays visible.
                    ui.On("Gy_RoutingBill", f => { hiddenLater = !Grid(f).Columns[11].Visible && Grid(f).Columns[12].Visible; f.Close(); });
                    Ui.Click(list, "dj");
                    Assert.True(hiddenLater);
                }
            }
            finally
            {
                if (hideFile != null)
                    File.Delete(hideFile);
            }
        }

        [Fact]
        public void ListFiltersTotalsAndPutsTheSelectedRoutingsIntoUse()
        {
            using (Ui ui = new Ui())
            {
                string billNo = NewBill(ui, 1, 2);
                Form list = OpenList(ui, billNo);
                // The list shows one row per line, so one bill with two steps gives 1 bill, 2
                // records and a 加工数量 total of 3.
                Assert.Equal("查询出 1 张单据|共有 2 条记录", Text(list, "lbldj") + "|" + Text(list, "lbljl"));
                Assert.Equal(3.0, Convert.ToDouble(Grid(list, "grdSum").Rows[0].Cells[Grid(list).Columns["加工数量"].Index].Value));
                // Every row is selected, so sy acts in batch on each selected routing.
                Grid(list).SelectAll();
                Ui.Click(list, "sy");
                Assert.Equal("批量使用完毕！", ui.Messages.Last());
                string op = Pub_Class.ClsPub.CurUserName;
                Assert.Equal(new object[] { true, op, op }, new[] { "HUseFlag", "HUseMan", "HChecker" }.Select(c => Main(billNo)[c]));
                Ui.Click(list, "sx");
                // The refresh is awaited until both rows are back with the current user in 启用人.
                Ui.Wait(() => Grid(list).RowCount == 2 && (string)Grid(list).Rows[0].Cells["启用人"].Value == op);
            }
        }

        [Fact]
        public void PreviewOfListAndBill()
        {
            using (Ui ui = new Ui())
            {
                string billNo = NewBill(ui, 6);
                Form list = OpenList(ui, billNo);
                string[] previews = new string[2];
                Action<Form> pickTemplate = f => ((BLL.Gy_OpenTmp)f).cmdOK.PerformClick();
                // Confirms the template dialog and captures the preview's text; both handlers are
                // set before the click that opens them.
                ui.On("Gy_OpenTmp", pickTemplate).On("frmPreview", f => { previews[0] = f.Controls[0].Text; f.Close(); });
                Ui.Click(list, "yl");
                ui.On("Gy_RoutingBill", f => { Ui.Click(f, "yl"); f.Close(); });
                ui.On("Gy_OpenTmp", pickTemplate).On("frmPreview", f => { previews[1] = f.Controls[0].Text; f.Close(); });
                Ui.Click(list, "dj");
                // Preview text is tab-separated, with the header on the first line and records
                // after it; values are located by their header position.
                string[] head = previews[0].Split('\n')[0].Trim().Split('\t');
                string[] listRecord = previews[0].Split('\n')[1].Split('\t'), billRecord = previews[1].Split('\n')[1].Split('\t');
                Assert.Equal(new[] { billNo, mater, "测试" + procID, "6" },
                    new[] { "单据号", "产品代码", "工序", "加工数量" }.Select(h => listRecord[Array.IndexOf(head, h)].Trim()));
                Assert.Equal(new[] { billNo, "测试" + procID, "测试" + centerID, "6" },
                    new[] { "单据号", "工序", "工作中心", "加工数量" }.Select(h => billRecord[Array.IndexOf(head, h)].Trim()));
            }
        }
    }
}
