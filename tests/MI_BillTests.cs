/*
 * Tests the equipment, SIP and SOP lists and their editors, mostly as one theory run over the
 * three menus. Editor maps a menu to the editor's form name, which is also the prefix of its Main
 * and Sub tables, and Bill joins those two tables on HInterID for a given bill number. NewBill
 * opens a list, registers a handler for the editor and clicks xz; the handler fills two lines with
 * Fill and saves. Fill depends on the menu because the equipment grid places its process and
 * section one column further right and adds tool and program columns.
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
    /// <summary>设备清单列表, SIP清单列表 and SOP清单列表 (制造指令) and the bill editors they open.</summary>
    public class MI_BillTests
    {
        /// <summary>
        /// Names and ids of the lookup rows created for each test; xUnit creates a new instance per
        /// test.
        /// </summary>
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

        /// <summary>
        /// A const, so it can appear in the InlineData attributes.
        /// </summary>
        private const string Equipment = "设备清单列表";

        /// <summary>The editor a list opens and the table its bills are kept in.</summary>
        private static string Editor(string menu)
        {
            // Any menu that is neither of the two named maps to the SOP editor.
            return menu == Equipment ? "MI_EquipmentBill" : menu == "SIP清单列表" ? "MI_SIPBill" : "MI_SOPBill";
        }

        /// <summary>Opens the list from the menu; its query dialog is answered with a condition on 单据号.</summary>
        private static Form OpenList(Ui ui, string menu, string billNo)
        {
            return ui.OpenList("制造指令", menu, "单据号", billNo);
        }

        /// <summary>Types into a cell of the bill grid, as the user does.</summary>
        private static void Type(DataGridView g, int row, int col, string text)
        {
            g.CurrentCell = g.Rows[row].Cells[col];
            // BeginEdit(true) selects the cell's text so the typed text replaces it, and the
            // assert fails if the cell cannot be edited; EndEdit then commits the value.
            Assert.True(g.BeginEdit(true));
            g.EditingControl.Text = text;
            g.EndEdit();
        }

        /// <summary>Fills a new bill in the editor: the header picked by its buttons, line `row` typed and picked through F7.</summary>
        private void Fill(Ui ui, Form f, string menu, int row, string text)
        {
            // Each pair is a value to pick and the button whose lookup picks it; Pick comes first
            // so the dialog finds its answer.
            foreach (string[] b in new[] { new[] { mater, "cmdHMaterID" }, new[] { unit, "cmdHUnitID" }, new[] { type, "cmdHMaterTypeID" }, new[] { cus, "cmdHCusID" } })
            {
                ui.Pick(b[0]);
                Ui.Click(f, b[1]);
            }
            DataGridView g = Grid(f);
            // Column 2 is the line's number, saved as HEquipmentNumber or HFileNumber.
            Type(g, row, 2, text);
            bool equipment = menu == Equipment;
            // Process and section are picked in the same order as the F7 presses: columns 6 and 9
            // on equipment bills, 5 and 8 otherwise.
            ui.Pick(proc).Pick(sect);
            Ui.F7(g, row, equipment ? 6 : 5);
            Ui.F7(g, row, equipment ? 9 : 8);
            if (equipment)
            {
                // Only equipment bills have the tool (column 12) and program (column 15) lookups.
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
            // Returns one row per line, with the header's columns repeated on each, and no rows
            // when the number is unknown.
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
                // Header ids and numbers come from the picks; HMaterNumberByCus holds the
                // customer's number and HMaker the current user.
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
                    // The process column shows the process number, and the next column shows its
                    // name, 测试 plus the id.
                    shown = Text(f, "txtHBillNo") + "|" + Text(f, "txtHMaterID") + "|" + Text(f, "txtHUnitID") + "|" + Text(f, "txtHCusID")
                        + "|" + g.Rows[1].Cells[2].Value + "|" + g.Rows[1].Cells[procCol].Value + "|" + g.Rows[1].Cells[procCol + 1].Value;
                    // The copy first tries to save under the original number and is refused as a
                    // duplicate, then saves under its own new number; both bills end up with two
                    // lines.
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
                // Takes the duplicate message and the one right after it, so earlier save messages
                // do not matter.
                Assert.Equal(new[] { "单据号重复！", "单据存盘完毕!单据号:" + copy }, ui.Messages.SkipWhile(m => m != "单据号重复！").Take(2));
                Assert.Equal(2, Bill(menu, billNo).Rows.Count);
                Assert.Equal(2, Bill(menu, copy).Rows.Count);
            }
        }
    
        [Fact]
        public void SaveRefusesABillWithoutProductUnitOrLine()
        {
            using (Ui ui = new Ui())
            {
                Form list = OpenList(ui, Equipment, "");
                string billNo = null;
                ui.On("MI_EquipmentBill", f =>
                {
                    billNo = Text(f, "txtHBillNo");
                    // Three saves that fail in turn for no product, no unit and no line; a line
                    // with only a number typed does not count as a line.
                    Ui.Click(f, "bc");
                    ui.Pick(mater);
                    Ui.Click(f, "cmdHMaterID");
                    Ui.Click(f, "bc");
                    ui.Pick(unit);
                    Ui.Click(f, "cmdHUnitID");
                    Type(Grid(f), 0, 2, "无工序");
                    Ui.Click(f, "bc");
                    f.Close();
                });
                Ui.Click(list, "xz");
                Assert.Equal(new[] { "产品不存在！", "单位不存在！", "明细行不存在！" }, ui.Messages);
                // Bill finds no rows for the number the editor showed, so none of the saves stored
                // anything.
                Assert.Equal(0, Bill(Equipment, billNo).Rows.Count);
            }
        }

        [Fact]
        public void EditorModifiesRowsMovesBetweenBillsStampsHidesPreviewsAndDeletesOnlyUnchecked()
        {
            using (Ui ui = new Ui())
            {
                string billNo = NewBill(ui, Equipment);
                Form list = OpenList(ui, Equipment, billNo);
                string states = "", moved = "", preview = null, expected = null;
                bool hidden = false;
                string op = Pub_Class.ClsPub.CurUserName;
                Func<Form, string> state = f => Text(f, "txtHChecker") + "," + Text(f, "txtHCloseMan") + "," + Text(f, "txtHDeleteMan") + ","
                    + ((ToolStripButton)Ui.Field(f, "xg")).Enabled + "," + (((PictureBox)Ui.Field(f, "pic1")).Image != null) + ";";
                ui.On("MI_EquipmentBill", f =>
                {
                    DataGridView g = Grid(f);
                    Ui.Click(f, "xg");
                    // Column 3 is the line's name, saved as HEquipmentName.
                    Type(g, 0, 3, "改名");
                    int rows = g.RowCount;
                    Ui.Click(f, "AddRow");
                    // AddRow adds one grid row; row 1, the A2 line, is then deleted, so the saved
                    // bill has one line named 改名.
                    moved += (g.RowCount - rows) + ";";
                    g.CurrentCell = g.Rows[1].Cells[2];
                    Ui.Click(f, "DelRow");
                    Ui.Click(f, "bc");
                    DataTable saved = Bill(Equipment, billNo);
                    moved += saved.Rows.Count + "," + saved.Rows[0]["HEquipmentName"] + ";";

                    // Each state holds checker, closer, voider, whether xg is enabled and whether
                    // pic1 shows an image; in this sequence the image is present while the bill is
                    // checked, and xg is enabled only after 反审核.
                    foreach (string item in new[] { "审核", "关闭", "反关闭", "作废", "撤销作废", "反审核", "审核" })
                    {
                        Ui.Click(f, item + "ToolStripMenuItem");
                        states += state(f);
                    }
                    // Deleting while checked is refused with 此单据已经被审核，不允许删除; 反审核 then allows the
                    // later delete.
                    Ui.Click(f, "sc");
                    Ui.Click(f, "反审核ToolStripMenuItem");

                    ui.On("Gy_GridView_Hide", h =>
                    {
                        CheckedListBox l = ((BLL.Gy_GridView_Hide)h).lstCols;
                        l.SetItemChecked(l.Items.IndexOf("设备型号"), false);
                        ((BLL.Gy_GridView_Hide)h).cmdOK.PerformClick();
                    });
                    // Hiding 设备型号 makes grid column 4 invisible; the second dialog ticks it again
                    // so the setting is restored.
                    Ui.Click(f, "隐藏列设置ToolStripMenuItem");
                    hidden = !g.Columns[4].Visible;
                    ui.On("Gy_GridView_Hide", h =>
                    {
                        CheckedListBox l = ((BLL.Gy_GridView_Hide)h).lstCols;
                        l.SetItemChecked(l.Items.IndexOf("设备型号"), true);
                        ((BLL.Gy_GridView_Hide)h).cmdOK.PerformClick();
                    });
                    Ui.Click(f, "隐藏列设置ToolStripMenuItem");

                    ui.On("Gy_OpenTmp", t => ((BLL.Gy_OpenTmp)t).cmdOK.PerformClick()).On("frmPreview", v => { preview = v.Controls[0].Text; v.Close(); });
                    Ui.Click(f, "yl");

                    // Browse expectations come from the current table: mz gives the largest
                    // number, sz the smallest, xyz the next one and syz the smallest again; after
                    // xg and then fq, the bill shown is still the smallest.
                    string first = (string)Db.Value("select min(HBillNo) from MI_EquipmentBillMain"), last = (string)Db.Value("select max(HBillNo) from MI_EquipmentBillMain");
                    string second = (string)Db.Value("select min(HBillNo) from MI_EquipmentBillMain where HBillNo>@p0", first);
                    expected = last + ";" + first + ";" + second + ";" + first + ";" + first + ";";
                    foreach (string b in new[] { "mz", "sz", "xyz", "syz" })
                    {
                        Ui.Click(f, b);
                        moved += Text(f, "txtHBillNo") + ";";
                    }
                    Ui.Click(f, "xg");
                    Ui.Click(f, "fq");
                    moved += Text(f, "txtHBillNo") + ";";
                    Ui.Click(f, "mz");
                    // Returns to billNo by starting from the largest number and stepping with syz;
                    // sc then deletes it, since it is now unchecked.
                    while (Text(f, "txtHBillNo") != billNo)
                        Ui.Click(f, "syz");
                    Ui.Click(f, "sc");
                    f.Close();
                });
                Ui.Click(list, "dj");

                DataTable bill = Bill(Equipment, billNo);
                Assert.Equal(0, bill.Rows.Count);
                Assert.Contains("删除成功", ui.Messages);
                Assert.Contains("此单据已经被审核，不允许删除", ui.Messages);
                Assert.Contains("单据列表已经发生变化,是否刷新", ui.Messages);
                Assert.Equal(op + ",,,False,True;" + op + "," + op + ",,False,True;" + op + ",,,False,True;" + op + ",," + op + ",False,True;"
                    + op + ",,,False,True;,,,True,False;" + op + ",,,False,True;", states);
                Assert.True(hidden);
                Assert.Contains(billNo, preview);
                Assert.Contains("A1", preview);
                Assert.Contains("改名", preview);
                // The preview reflects the saved edit: line A1 renamed 改名, with the deleted A2
                // absent.
                Assert.DoesNotContain("A2", preview);
                Assert.Equal("1;1,改名;" + expected, moved);
            }
        }

        [Fact]
        public void ListFiltersTotalsActsOnTheSelectedBillPreviewsExportsAndTracesLinks()
        {
            using (Ui ui = new Ui())
            {
                string billNo = NewBill(ui, Equipment);
                Form list = OpenList(ui, Equipment, billNo);
                Assert.Equal("查询出 1 张单据|共有 2 条记录", Text(list, "lbldj") + "|" + Text(list, "lbljl"));
                string op = Pub_Class.ClsPub.CurUserName, states = "";
                ui.Messages.Clear();
                // Acts on the list's current bill: the second 审核 and the second 反审核 are refused,
                // and each step's header values are read back from the database.
                foreach (string item in new[] { "审核", "审核", "关闭", "反关闭", "作废", "撤销作废", "反审核", "反审核" })
                {
                    Ui.Click(list, item + "ToolStripMenuItem");
                    DataRow m = Db.Table("select * from MI_EquipmentBillMain where HBillNo=@p0", billNo).Rows[0];
                    states += m["HChecker"] + "," + m["HCloseMan"] + "," + m["HDeleteMan"] + ";";
                }
                Assert.Equal(new[] { "审核成功!", "单据已审核!不能再次审核", "关闭成功!", "反关闭成功!", "作废成功!", "反作废成功!", "反审核成功!", "单据未审核!不需要反审核!" }, ui.Messages);
                Assert.Equal(op + ",,;" + op + ",,;" + op + "," + op + ",;" + op + ",,;" + op + ",," + op + ";" + op + ",,;,,;,,;", states);

                string preview = null;
                ui.On("Gy_OpenTmp", t => ((BLL.Gy_OpenTmp)t).cmdOK.PerformClick()).On("frmPreview", v => { preview = v.Controls[0].Text; v.Close(); });
                Ui.Click(list, "yl");
                string[] lines = preview.Split('\n');
                // Three lines are expected; the checks look for A1 in the second line and for the
                // bill number in the third.
                Assert.Equal(3, lines.Length);
                Assert.Contains("A1", lines[1].Split('\t'));
                Assert.Contains(billNo, lines[2].Split('\t'));

                ui.FileName = Path.Combine(Path.GetTempPath(), "milist" + Guid.NewGuid().ToString("N") + ".xls");
                Ui.Click(list, "dc");
                using (FileStream fs = File.OpenRead(ui.FileName))
                {
                    NPOI.SS.UserModel.ISheet sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                    // Row 0 holds column headers, so row 2 is the second bill line, A2.
                    Assert.Equal("单据号", sheet.GetRow(0).GetCell(0).StringCellValue);
                    Assert.Equal(billNo, sheet.GetRow(2).GetCell(0).StringCellValue);
                    Assert.Equal("A2", sheet.GetRow(2).GetCell(Ui.VisibleIndex(Grid(list), "设备编号")).StringCellValue);
                }

                Grid(list).CurrentCell = Grid(list).Rows[0].Cells[Grid(list).Columns["单据号"].Index];
                ui.Messages.Clear();
                // With no linked bills, shc and xc each report that none was found.
                Ui.Click(list, "shc");
                Ui.Click(list, "xc");
                Assert.Equal(new[] { "没有上查单据！", "没有下查单据！" }, ui.Messages);
                string sop = "LINK" + Guid.NewGuid().ToString("N").Substring(0, 8);
                long mainID = Convert.ToInt64(Db.Value("select HInterID from MI_EquipmentBillMain where HBillNo=@p0", billNo));
                // Creates a SOP bill with a line whose source is this bill (type 3613, its
                // HInterID and number); coalesce makes the new id 1 when the table is empty.
                Db.Run("insert into MI_SOPBillMain (HInterID,HBillNo) select coalesce(max(HInterID),0)+1,@p0 from MI_SOPBillMain", sop);
                Db.Run("insert into MI_SOPBillSub (HInterID,HEntryID,HSourceBillType,HSourceInterID,HSourceBillNo) select HInterID,0,'3613',@p1,@p2 from MI_SOPBillMain where HBillNo=@p0",
                    sop, mainID, billNo);
                Ui.Click(list, "xc");
                // xc now opens frmBillLink, whose first row shows 3611 and the SOP bill's number.
                Form link = Application.OpenForms.Cast<Form>().Single(f => f.Name == "frmBillLink");
                DataGridView g = (DataGridView)link.Controls["grdLink"];
                Assert.Equal("3611|" + sop, g.Rows[0].Cells[0].Value + "|" + g.Rows[0].Cells[1].Value);
                link.Close();
            }
        }
    }
}
