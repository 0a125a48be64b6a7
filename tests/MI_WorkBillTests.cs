/*
 * UI tests for the two 制造指令 bills, the processing-program list and the jig-and-fixture list,
 * driven through their real forms and checked against the database. Each theory runs twice through
 * Kinds, and Of turns the name into a Kind holding the columns and tables in which the bills
 * differ. Tests register form handlers with ui.On before the click that opens that form. NewBill
 * is the usual first step: it saves a bill through the list's 新增 and returns its number, and the
 * test then reopens it to act on it. Results are read back with Main and Lines and compared with
 * the messages that Ui collected.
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
    /// <summary>
    /// 加工程序清单列表 / 治夹具清单列表 (制造指令) and the editors they open: the two bills are one design, each test
    /// runs on both.
    /// </summary>
    public class MI_WorkBillTests
    {
        /// <summary>What tells the two bills apart: names, the typed line column and the F7 columns (cell, table, line field).</summary>
        public class Kind
        {
            /// <summary>
            /// Menu, List and Bill name the menu entry and forms; Table is the prefix of the Main
            /// and Sub tables; TextField and ListTextCol hold the typed line code in the database
            /// and in the list grid.
            /// </summary>
            public string Menu, List, Bill, Table, TextField, ListTextCol;
            /// <summary>
            /// Grid column indexes in the editor: the typed code, a process column and the relation
            /// quantity that the list totals.
            /// </summary>
            public int TextCol, ProcIDCol, RelationQtyCol;
            /// <summary>
            /// Each tuple is (editor cell that opens the F7 picker, table the pick is drawn from,
            /// Sub field where the picked id is saved).
            /// </summary>
            public Tuple<int, string, string>[] F7s;
        }

        /// <summary>
        /// Both kinds type their code in column 2 and share the Gy_Process and Gy_ProcMul picks, at
        /// different columns.
        /// </summary>
        private static readonly Kind Proce = new Kind
        {
            Menu = "加工程序清单列表", List = "MI_WorkProceBillList", Bill = "MI_WorkProceBill", Table = "MI_WorkProceBill",
            TextCol = 2, TextField = "HFileNumber", ListTextCol = "加工程序编号", ProcIDCol = 4, RelationQtyCol = 16,
            F7s = new[] { Tuple.Create(5, "Gy_Process", "HProcID"), Tuple.Create(8, "Gy_ProcMul", "HProcID_S") }
        };

        /// <summary>
        /// Differs from Proce by a third F7, on Gy_WorkEquipment, which shifts the process and
        /// quantity columns to the right.
        /// </summary>
        private static readonly Kind Tool = new Kind
        {
            Menu = "治夹具清单列表", List = "MI_WorkToolBillList", Bill = "MI_WorkToolBill", Table = "MI_WorkToolBill",
            TextCol = 2, TextField = "HWorkToolNumber", ListTextCol = "治夹具编号", ProcIDCol = 6, RelationQtyCol = 20,
            F7s = new[] { Tuple.Create(7, "Gy_Process", "HProcID"), Tuple.Create(10, "Gy_ProcMul", "HProcID_S"),
                Tuple.Create(13, "Gy_WorkEquipment", "HEquipmentID") }
        };

        /// <summary>
        /// Theory data: every test below runs once with "Proce" and once with "Tool".
        /// </summary>
        public static readonly object[][] Kinds = { new object[] { "Proce" }, new object[] { "Tool" } };

        private static Kind Of(string kind)
        {
            // Any value other than "Proce" gives Tool.
            return kind == "Proce" ? Proce : Tool;
        }

        /// <summary>
        /// Numbers of the header records that FillHeader picks; the ids in the next field are the
        /// values expected in the saved header.
        /// </summary>
        private readonly string mater, unit, materType, cus;
        private readonly long materID, unitID, materTypeID, cusID;

        public MI_WorkBillTests()
        {
            // xUnit builds a new instance for each test case, so these four lookups run again for
            // every case.
            materID = Db.Item("Gy_Material", out mater);
            unitID = Db.Item("Gy_Unit", out unit);
            materTypeID = Db.Item("Gy_MaterType", out materType);
            cusID = Db.Item("Gy_Customer", out cus);
        }

        /// <summary>Opens the list from the menu; its query dialog is answered with a condition on 单据号 ("" for all).</summary>
        private static Form OpenList(Ui ui, Kind k, string billNo)
        {
            // "制造指令" is the menu group both lists sit under.
            return ui.OpenList("制造指令", k.Menu, "单据号", billNo);
        }

        /// <summary>Fills line i of the editor: the typed code and every F7 pick; returns the ids picked.</summary>
        private static long[] FillLine(Ui ui, Kind k, DataGridView g, int i, string code)
        {
            // Setting Value directly types the code without going through a cell editor.
            g.Rows[i].Cells[k.TextCol].Value = code;
            // ToArray forces the lazy Select, so every F7 is performed here and not when the
            // result is enumerated; the ids come back in F7s order, matching the Item3 fields
            // compared later.
            return k.F7s.Select(c =>
            {
                string number;
                // Fetches a fresh record from the pick table along with its number, which the
                // picker is told to choose.
                long id = Db.Item(c.Item2, out number);
                // The answer is registered before F7 opens the picker on cell c.Item1 of row i.
                ui.Pick(number);
                Ui.F7(g, i, c.Item1);
                return id;
            }).ToArray();
        }

        /// <summary>The header through its buttons and boxes (product, unit, category, customer, 默认, use).</summary>
        private void FillHeader(Ui ui, Form f)
        {
            // The four picks are given in the same order as the four buttons below are clicked;
            // keep the two lists aligned.
            ui.Pick(mater).Pick(unit).Pick(materType).Pick(cus);
            foreach (string b in new[] { "cmdHMaterID", "cmdHUnitID", "cmdHMaterTypeID", "cmdHCusID" })
                Ui.Click(f, b);
            ((CheckBox)Ui.Field(f, "chkHStandard")).Checked = true;
            ((TextBox)Ui.Field(f, "txtHUseFlag")).Text = "在用";
            ((TextBox)Ui.Field(f, "txtHUseMan")).Text = "张三";
            ((TextBox)Ui.Field(f, "txtHName")).Text = "清单一";
        }

        /// <summary>A saved bill made through the editor that the list's 新增 opens; returns its number.</summary>
        private string NewBill(Ui ui, Kind k, params string[] codes)
        {
            // Set inside the handler, which runs while the editor is open during the 新增 click
            // below.
            string billNo = null;
            Form list = OpenList(ui, k, "");
            // Registered before clicking "xz", the list's 新增, so the handler is in place when the
            // editor opens.
            ui.On(k.Bill, f =>
            {
                FillHeader(ui, f);
                for (int i = 0; i < codes.Length; i++)
                {
                    FillLine(ui, k, Grid(f), i, codes[i]);
                    // The quantity is i + 2, so bills with lines E-01 and E-02 total 2 + 3 = 5 in
                    // the list's sum row.
                    Grid(f).Rows[i].Cells[k.RelationQtyCol].Value = i + 2;
                }
                // The number is read before saving with "bc"; the tests then look the bill up by
                // it.
                billNo = Text(f, "txtHBillNo");
                Ui.Click(f, "bc");
                f.Close();
            });
            Ui.Click(list, "xz");
            list.Close();
            return billNo;
        }

        private static DataRow Main(Kind k, string billNo)
        {
            // SingleOrDefault gives null once the bill is deleted and throws if two headers share
            // the number.
            return Db.Table("select * from " + k.Table + "Main where HBillNo=@p0", billNo).Rows.Cast<DataRow>().SingleOrDefault();
        }

        private static DataTable Lines(Kind k, string billNo)
        {
            // Lines come back in HEntryID order, so assertions can compare line codes as a
            // sequence.
            return Db.Table("select s.* from " + k.Table + "Sub s join " + k.Table + "Main m on m.HInterID=s.HInterID where m.HBillNo=@p0 order by s.HEntryID", billNo);
        }

        [Theory, MemberData(nameof(Kinds))]
        public void NewBillFromTheListIsSavedWithItsHeaderPicksAndF7Lines(string kind)
        {
            Kind k = Of(kind);
            using (Ui ui = new Ui())
            {
                string billNo = null;
                long[] ids = null;
                Form list = OpenList(ui, k, "");
                ui.On(k.Bill, f =>
                {
                    FillHeader(ui, f);
                    // The line is typed into grid row 1; the check below expects exactly one saved
                    // line, numbered HEntryID 1.
                    ids = FillLine(ui, k, Grid(f), 1, "A-01");
                    billNo = Text(f, "txtHBillNo");
                    Ui.Click(f, "bc");
                    f.Close();
                });
                Ui.Click(list, "xz");
                // The save message carries the number read before saving, so this also confirms
                // that the number was kept.
                Assert.Contains("单据存盘完毕!单据号:" + billNo, ui.Messages);
                DataRow m = Main(k, billNo);
                // Value order must match the column names below; HMaterNumberByCus holds the
                // customer's number and HMaker the current user.
                Assert.Equal(new object[] { materID, mater, unitID, unit, materTypeID, cusID, cus, true, "在用", "张三", "清单一", Pub_Class.ClsPub.CurUserName },
                    new[] { "HMaterID", "HMaterNumber", "HUnitID", "HUnitNumber", "HMaterTypeID", "HCusID", "HMaterNumberByCus", "HStandard",
                        "HUseFlag", "HUseMan", "HName", "HMaker" }.Select(c => m[c]));
                DataRow line = Lines(k, billNo).Rows.Cast<DataRow>().Single();
                // Expected: entry 1, the typed code, then each picked id in the Sub field named by
                // its F7 tuple.
                Assert.Equal(new object[] { 1, "A-01" }.Concat(ids.Cast<object>()),
                    new[] { "HEntryID", k.TextField }.Concat(k.F7s.Select(c => c.Item3)).Select(c => line[c]));
            }
        }

        [Theory, MemberData(nameof(Kinds))]
        public void SaveRefusesNoProductNoUnitNoLineAndADuplicateNumber(string kind)
        {
            Kind k = Of(kind);
            using (Ui ui = new Ui())
            {
                // The first bill exists only to have its number reused below; Clear drops its save
                // message so only the four refusals remain.
                string used = NewBill(ui, k, "B-01");
                ui.Messages.Clear();
                Form list = OpenList(ui, k, "");
                ui.On(k.Bill, f =>
                {
                    // Four saves, each after one more required part is added: nothing, then
                    // product, then unit, then a line with a number already in use.
                    Ui.Click(f, "bc");
                    ui.Pick(mater);
                    Ui.Click(f, "cmdHMaterID");
                    Ui.Click(f, "bc");
                    ui.Pick(unit);
                    Ui.Click(f, "cmdHUnitID");
                    Ui.Click(f, "bc");
                    FillLine(ui, k, Grid(f), 0, "B-02");
                    ((TextBox)Ui.Field(f, "txtHBillNo")).Text = used;
                    Ui.Click(f, "bc");
                    f.Close();
                });
                Ui.Click(list, "xz");
                Assert.Equal(new[] { "产品不存在！", "单位不存在！", "明细行不存在！", "单据号重复！" }, ui.Messages);
                // The refused save under the reused number left the first bill's single line
                // unchanged.
                Assert.Equal(new object[] { "B-01" }, Lines(k, used).Rows.Cast<DataRow>().Select(r => r[k.TextField]));
            }
        }

        [Theory, MemberData(nameof(Kinds))]
        public void BillOpenedFromTheListShowsItIsModifiedCopiedNavigatedAndAbandoned(string kind)
        {
            Kind k = Of(kind);
            using (Ui ui = new Ui())
            {
                string billNo = NewBill(ui, k, "C-01");
                // The list is opened with a condition on the new bill's number, so it shows only
                // that bill.
                Form list = OpenList(ui, k, billNo);
                string shown = null, copy = null, moves = null;
                ui.On(k.Bill, f =>
                {
                    DataGridView g = Grid(f);
                    // Taken before any edit: number, header boxes, 默认, first line code, and
                    // whether the cell just right of the first F7 column holds a value.
                    shown = string.Join("|", Text(f, "txtHBillNo"), Text(f, "txtHMaterID"), Text(f, "txtHUnitID"), Text(f, "txtHMaterTypeID"),
                        Text(f, "txtHCusID"), ((CheckBox)Ui.Field(f, "chkHStandard")).Checked, g.Rows[0].Cells[k.TextCol].Value,
                        g.Rows[0].Cells[k.F7s[0].Item1 + 1].Value != null);
                    // "xg" modifies; the edited first line and the line from AddSecondLine are
                    // saved by "bc".
                    Ui.Click(f, "xg");
                    g.Rows[0].Cells[k.TextCol].Value = "C-02";
                    AddSecondLine(ui, k, f);
                    Ui.Click(f, "bc");
                    // "fz" copies the shown bill, and the copy gets its own number once saved.
                    Ui.Click(f, "fz");
                    copy = Text(f, "txtHBillNo");
                    Ui.Click(f, "bc");
                    // "syz" and "xyz" step back and forward; the expected result is the original
                    // number, then the copy's.
                    Ui.Click(f, "syz");
                    moves = Text(f, "txtHBillNo");
                    Ui.Click(f, "xyz");
                    moves += "|" + Text(f, "txtHBillNo");
                    Ui.Click(f, "xg");
                    g.Rows[0].Cells[k.TextCol].Value = "C-09";
                    // "fq" abandons the unsaved C-09 edit; BillStatus is read by reflection and
                    // cast to int, and the test expects 1.
                    Ui.Click(f, "fq");
                    moves += "|" + (int)(Pub_Class.ClsPub.Enum_BillStatus)f.GetType().GetField("BillStatus").GetValue(f);
                    f.Close();
                });
                Ui.Click(list, "dj");
                // The header boxes are expected to show "测试" followed by the picked record's id.
                Assert.Equal(string.Join("|", billNo, "测试" + materID, "测试" + unitID, "测试" + materTypeID, "测试" + cusID, true, "C-01", true), shown);
                Assert.Equal(billNo + "|" + copy + "|1", moves);
                Assert.Equal(new object[] { "C-02", "C-03" }, Lines(k, billNo).Rows.Cast<DataRow>().Select(r => r[k.TextField]));
                Assert.Equal(Pub_Class.ClsPub.CurUserName, Main(k, billNo)["HUpDater"]);
                Assert.Equal(new object[] { "C-02", "C-03" }, Lines(k, copy).Rows.Cast<DataRow>().Select(r => r[k.TextField]));
                // Saving from the editor makes the list offer to refresh.
                Assert.Contains("单据列表已经发生变化,是否刷新", ui.Messages);
            }
        }

        [Theory, MemberData(nameof(Kinds))]
        public void CopiedBillIsRefusedTheNumberOfAnExistingBill(string kind)
        {
            Kind k = Of(kind);
            using (Ui ui = new Ui())
            {
                string billNo = NewBill(ui, k, "G-01");
                // SaveCopyUnderItsNumber returns the messages shown while a copy is saved under an
                // existing number.
                Assert.Contains("单据号重复！", ui.SaveCopyUnderItsNumber(OpenList(ui, k, billNo), k.Bill, billNo));
                Assert.Equal(1L, Db.Value("select count(*) from " + k.Table + "Main where HBillNo=@p0", billNo));
            }
        }

        /// <summary>增行 and a second line.</summary>
        private static void AddSecondLine(Ui ui, Kind k, Form f)
        {
            DataGridView g = Grid(f);
            int n = g.RowCount;
            Ui.Click(f, "AddRow");
            // 增行 must add exactly one row, or row 1 filled next would not be the new line.
            Assert.Equal(n + 1, g.RowCount);
            FillLine(ui, k, g, 1, "C-03");
        }

        [Theory, MemberData(nameof(Kinds))]
        public void CheckCloseAndVoidOnTheBillShowInItsLabelsAndDeleteWaitsForUncheck(string kind)
        {
            Kind k = Of(kind);
            using (Ui ui = new Ui())
            {
                string billNo = NewBill(ui, k, "D-01");
                Form list = OpenList(ui, k, billNo);
                string states = "";
                // One entry per step: checker, closer, voider, whether 修改 is enabled, and whether
                // pic1 shows an image, ended by ";".
                Func<Form, string> state = f => Text(f, "txtHChecker") + "," + Text(f, "txtHCloseMan") + "," + Text(f, "txtHDeleteMan") + ","
                    + ((ToolStripButton)Ui.Field(f, "xg")).Enabled + "," + (((PictureBox)Ui.Field(f, "pic1")).Image != null) + ";";
                ui.On(k.Bill, f =>
                {
                    // The handlers are called directly by name in this order; each state is
                    // appended after its call.
                    foreach (string h in new[] { "审核ToolStripMenuItem_Click", "关闭ToolStripMenuItem_Click", "反关闭ToolStripMenuItem_Click",
                        "反审核ToolStripMenuItem_Click", "作废ToolStripMenuItem_Click", "撤销作废ToolStripMenuItem_Click", "审核ToolStripMenuItem_Click" })
                    {
                        Ui.Call(f, h);
                        states += state(f);
                    }
                    // The first delete comes while the bill is still checked and is refused; after
                    // 反审核 the "sc" click deletes it.
                    Ui.Call(f, "sc_Click");
                    Ui.Call(f, "反审核ToolStripMenuItem_Click");
                    Ui.Click(f, "sc");
                    f.Close();
                });
                Ui.Click(list, "dj");
                string op = Pub_Class.ClsPub.CurUserName;
                // Trace of the seven states: checked; checked and closed; checked; cleared with 修改
                // enabled and no picture; voided; cleared; checked again.
                Assert.Equal(op + ",,,False,True;" + op + "," + op + ",,False,True;" + op + ",,,False,True;,,,True,False;"
                    + ",," + op + ",False,True;,,,True,False;" + op + ",,,False,True;", states);
                Assert.Contains("此单据已经被审核，不允许删除", ui.Messages);
                Assert.Contains("删除成功", ui.Messages);
                Assert.Null(Main(k, billNo));
                // The list must empty itself after the delete; Wait polls until it has no rows.
                Ui.Wait(() => Grid(list).RowCount == 0);
            }
        }

        [Theory, MemberData(nameof(Kinds))]
        public void ListCountsTotalsAndItsOtherMenuActsOnTheSelectedBill(string kind)
        {
            Kind k = Of(kind);
            using (Ui ui = new Ui())
            {
                string billNo = NewBill(ui, k, "E-01", "E-02");
                Form list = OpenList(ui, k, billNo);
                // The bill from NewBill has two lines, so the labels count 1 bill and 2 records.
                Assert.Equal("查询出 1 张单据|共有 2 条记录", Text(list, "lbldj") + "|" + Text(list, "lbljl"));
                // Sum of the relation quantities 2 and 3 that NewBill gave the two lines.
                Assert.Equal(5.0, Grid(list, "grdSum").Rows[0].Cells[Grid(list).Columns["关联数量"].Index].Value);
                string marks = "";
                // The list's menu acts on its selected row, which is the only bill shown; each
                // step records closer, voider and checker from the database.
                foreach (string h in new[] { "关闭", "反关闭", "作废", "撤销作废", "审核", "审核", "反审核" })
                {
                    Ui.Call(list, h + "ToolStripMenuItem_Click");
                    DataRow m = Main(k, billNo);
                    marks += m["HCloseMan"] + "," + m["HDeleteMan"] + "," + m["HChecker"] + ";";
                }
                string op = Pub_Class.ClsPub.CurUserName;
                // Close sets the closer and re-close clears it; void sets the voider and undo
                // clears it; 审核 sets the checker and is kept by the refused second 审核; 反审核 clears
                // it.
                Assert.Equal(op + ",,;,,;," + op + ",;,,;,," + op + ";,," + op + ";,,;", marks);
                // Only the last seven messages are compared, which leaves out those left by
                // NewBill.
                Assert.Equal(new[] { "关闭成功!", "反关闭成功!", "作废成功!", "反作废成功!", "审核成功!", "单据已审核!不能再次审核", "反审核成功!" },
                    ui.Messages.Skip(ui.Messages.Count - 7));
            }
        }

        [Theory, MemberData(nameof(Kinds))]
        public void PreviewOfListAndBillExportOfTheListAndHiddenColumnsOfTheBill(string kind)
        {
            Kind k = Of(kind);
            using (Ui ui = new Ui())
            {
                string billNo = NewBill(ui, k, "F-01");
                Form list = OpenList(ui, k, billNo);
                string[] previews = new string[2];
                bool hidden = false;
                // Accepts the template dialog's default, so the preview opens without a choice
                // being made.
                Action<Form> pickTemplate = f => ((BLL.Gy_OpenTmp)f).cmdOK.PerformClick();
                // The preview's first control holds the text that is captured; registered before
                // "yl" so both handlers catch the dialogs of the list preview.
                ui.On("Gy_OpenTmp", pickTemplate).On("frmPreview", f => { previews[0] = f.Controls[0].Text; f.Close(); });
                Ui.Click(list, "yl");
                // Settings file for the bill grid under the application folder.
                string gridSet = Path.Combine(Pub_Class.ClsPub.AppPath, "GridSet", k.Bill + ".txt");
                ui.On(k.Bill, f =>
                {
                    Ui.Click(f, "yl");
                    ui.On("Gy_GridView_Hide", h =>
                    {
                        BLL.Gy_GridView_Hide d = (BLL.Gy_GridView_Hide)h;
                        // Unticking 备注 in the hide-column dialog and pressing OK should leave that
                        // column invisible in the editor grid.
                        d.lstCols.SetItemChecked(d.lstCols.Items.IndexOf("备注"), false);
                        d.cmdOK.PerformClick();
                    });
                    Ui.Call(f, "隐藏列设置ToolStripMenuItem_Click");
                    hidden = !Grid(f).Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == "备注").Visible;
                    // Removes the settings file so the hidden 备注 does not carry over to later
                    // tests.
                    File.Delete(gridSet);
                    f.Close();
                });
                // Handlers registered again for the bill's own preview inside the editor opened by
                // "dj".
                ui.On("Gy_OpenTmp", pickTemplate).On("frmPreview", f => { previews[1] = f.Controls[0].Text; f.Close(); });
                Ui.Click(list, "dj");
                Assert.True(hidden);
                // The preview text is taken as lines of tab-separated fields, and the second line
                // is the first record.
                Func<string, string[]> record = p => p.Split('\n')[1].TrimEnd('\r').Split('\t');
                // Where keeps the record's order, so this checks both values are present and in
                // this order.
                Assert.Equal(new[] { billNo, "F-01" }, record(previews[0]).Where(v => v == billNo || v == "F-01"));
                Assert.Equal(new[] { billNo, "测试" + materID, "F-01" }, record(previews[1]).Where(v => v == billNo || v == "测试" + materID || v == "F-01"));

                // A unique temp file receives the export from "dc".
                ui.FileName = Path.Combine(Path.GetTempPath(), "mi" + Guid.NewGuid().ToString("N") + ".xls");
                Ui.Click(list, "dc");
                using (FileStream fs = File.OpenRead(ui.FileName))
                {
                    NPOI.SS.UserModel.ISheet sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                    // Row 0 of the .xls is the header; the cell is found by the column's visible
                    // position in the list grid.
                    Assert.Equal(billNo, sheet.GetRow(1).GetCell(Ui.VisibleIndex(Grid(list), "单据号")).StringCellValue);
                    Assert.Equal("F-01", sheet.GetRow(1).GetCell(Ui.VisibleIndex(Grid(list), k.ListTextCol)).StringCellValue);
                }
            }
        }

        [Theory, MemberData(nameof(Kinds))]
        public void ListTracesTheSourceBillAndTheBillsMadeFromTheSelectedOne(string kind)
        {
            Kind k = Of(kind);
            using (Ui ui = new Ui())
            {
                // The source number gets eight random hex characters so it appears in no other
                // bill; the made number is built from it.
                string billNo = NewBill(ui, k, "H-01"), source = "SRC" + Guid.NewGuid().ToString("N").Substring(0, 8), made = "SOP" + source;
                long mainID = Convert.ToInt64(Db.Value("select HInterID from " + k.Table + "Main where HBillNo=@p0", billNo));
                // Every line of the bill is marked as coming from source type '3613' with that
                // number.
                Db.Run("update " + k.Table + "Sub set HSourceBillType='3613',HSourceBillNo=@p1 where HInterID=@p0", mainID, source);
                // Inserts a bill with the next free HInterID, found as max + 1 or 1 when the table
                // is empty.
                Db.Run("insert into MI_SOPBillMain (HInterID,HBillNo) select coalesce(max(HInterID),0)+1,@p0 from MI_SOPBillMain", made);
                // Its line points back to this bill by id and number, with a source type chosen by
                // kind: 3612 for Proce, 3614 for Tool.
                Db.Run("insert into MI_SOPBillSub (HInterID,HEntryID,HSourceBillType,HSourceInterID,HSourceBillNo) select HInterID,0,@p1,@p2,@p3 from MI_SOPBillMain where HBillNo=@p0",
                    made, kind == "Proce" ? "3612" : "3614", mainID, billNo);
                Form list = OpenList(ui, k, billNo);
                // Selects the bill's row, since the trace buttons act on the current cell.
                Grid(list).CurrentCell = Grid(list).Rows[0].Cells[Grid(list).Columns["单据号"].Index];
                string links = "";
                foreach (string b in new[] { "shc", "xc" })
                {
                    Ui.Click(list, b);
                    // Each button is expected to open exactly one frmBillLink; its first row gives
                    // type and number.
                    Form link = Application.OpenForms.Cast<Form>().Single(f => f.Name == "frmBillLink");
                    DataGridView g = (DataGridView)link.Controls["grdLink"];
                    links += g.Rows[0].Cells[0].Value + "|" + g.Rows[0].Cells[1].Value + ";";
                    link.Close();
                }
                // "shc" is expected to show the source bill, and "xc" the bill made from this one,
                // listed under type 3611.
                Assert.Equal("3613|" + source + ";3611|" + made + ";", links);
            }
        }
    }
}
