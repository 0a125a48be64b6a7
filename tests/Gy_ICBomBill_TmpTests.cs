/*
 * Exercises the temporary BOM editor through its two lists. NewBill opens 临时BOM单列表 and registers a
 * ui.On handler that fills and saves the editor when 新增 opens it, then returns the bill number.
 * Head and Lines read the saved rows back. Each test queues its answers with ui.Pick or ui.On
 * before clicking the button whose dialog or form consumes them. The constructor builds a unit, a
 * unit group pointing at it, a material group, a BOM group and three materials.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;
using static PlanM.Tests.Ui;

namespace PlanM.Tests
{
    /// <summary>临时BOM单列表, 生产BOM单列表 and the temporary-BOM editor they open; K3 materials and BOMs made from it.</summary>
    public class Gy_ICBomBill_TmpTests
    {
        private readonly string unit, unitGroup, materGroup, bomGroup, parent, child, child2;
        private readonly long unitID, unitGroupID, materGroupID, bomGroupID, parentID, childID, child2ID;

        public Gy_ICBomBill_TmpTests()
        {
            unitID = Db.Item("K3_Unit", out unit);
            unitGroupID = Db.Item("K3_UnitGroup", out unitGroup);
            Db.Run("update K3_UnitGroup set HUnitID=@p0 where HItemID=@p1", unitID, unitGroupID);
            materGroupID = Db.Item("K3_MaterGroup", out materGroup);
            bomGroupID = Db.Item("K3_ICBOMGroup", out bomGroup);
            parentID = Material(out parent, unitGroupID);
            childID = Material(out child, unitGroupID);
            // child2 gets unit group 0, so its line has none until FillNewBill chooses one with
            // F6.
            child2ID = Material(out child2, 0);
        }

        /// <summary>A K3 material of the groups above, its drawing number "P" + its number.</summary>
        private long Material(out string number, long lUnitGroupID)
        {
            long id = Db.Item("K3_Material", out number);
            // HParentID holds the material group here. The drawing number "P" + number is how the
            // import test finds materials: number M7 gives HPicNo PM7.
            Db.Run("update K3_Material set HUnitID=@p0, HUnitGroupID=@p1, HParentID=@p2, HPicNo=@p3 where HItemID=@p4",
                unitID, lUnitGroupID, materGroupID, "P" + number, id);
            return id;
        }

        /// <summary>Opens a list from the menu; its query dialog is answered with a condition on 单据号.</summary>
        private static Form OpenList(Ui ui, string caption, string billNo)
        {
            return ui.OpenList("BOM", caption, "单据号", billNo);
        }

        /// <summary>Fills a new bill in the editor: the parent, its groups and unit by their buttons; line 0 by F7 on child, line 1 by F7 on child2 then F6 for its unit group.</summary>
        private void FillNewBill(Ui ui, Form f)
        {
            DataGridView g = Grid(f);
            // Each Pick queues the answer for the next picker the form opens, so it must come
            // before the button or F7 that opens that picker.
            ui.Pick(parent);
            Ui.Click(f, "cmdHMaterID");
            ui.Pick(unitGroup);
            Ui.Click(f, "cmdHUnitGroupID");
            ui.Pick(bomGroup);
            Ui.Click(f, "cmdHParentID");
            ui.Pick(materGroup);
            Ui.Click(f, "cmdHMaterGroupID");
            ui.Pick(child);
            Ui.F7(g, 0, Gy_ICBomBill_Tmp.HMaterNumberCol);
            g.Rows[0].Cells[Gy_ICBomBill_Tmp.HAuxQtyCol].Value = 2;
            ui.Pick(child2);
            Ui.F7(g, 1, Gy_ICBomBill_Tmp.HMaterNumberCol);
            g.Rows[1].Cells[Gy_ICBomBill_Tmp.HAuxQtyCol].Value = 3;
            ui.Pick(unitGroup);
            g.CurrentCell = g.Rows[1].Cells[Gy_ICBomBill_Tmp.HUnitGroupNameCol];
            g.BeginEdit(true);
            typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(g.EditingControl, new object[] { new KeyEventArgs(Keys.F6) });
            g.EndEdit();
        }

        /// <summary>A saved bill of two lines, made through the editor that 临时BOM单列表's 新增 opens; returns its number.</summary>
        private string NewBill(Ui ui)
        {
            // Set inside the handler, which runs when 新增 opens the editor; the number is read
            // before bc saves and the editor closes.
            string billNo = null;
            Form list = OpenList(ui, "临时BOM单列表", "");
            ui.On("Gy_ICBomBill_Tmp", f =>
            {
                FillNewBill(ui, f);
                billNo = Text(f, "txtHBillNo");
                Ui.Click(f, "bc");
                f.Close();
            });
            Ui.Click(list, "xz");
            list.Close();
            return billNo;
        }

        private static DataTable Lines(string billNo)
        {
            // Joined on HInterID and ordered by HEntryID, so Rows[0] and Rows[1] are the first and
            // second grid lines.
            return Db.Table("select s.* from Gy_ICBomBillSub_Tmp s join Gy_ICBomBill_Tmp m on m.HInterID=s.HInterID where m.HBillNo=@p0 order by s.HEntryID", billNo);
        }

        private static DataRow Head(string billNo)
        {
            return Db.Table("select * from Gy_ICBomBill_Tmp where HBillNo=@p0", billNo).Rows[0];
        }

        [Fact]
        public void NewBillIsSavedShownFromTheListModifiedNavigatedAndDeleted()
        {
            using (Ui ui = new Ui())
            {
                string billNo = NewBill(ui);
                Assert.Contains("单据存盘完毕!单据号:" + billNo, ui.Messages);
                DataRow head = Head(billNo);
                // The header's HMaterNumber is the material group's number, a dot and the parent's
                // drawing number, so group G and parent M give "G.PM". HParentID holds the BOM
                // group.
                Assert.Equal(new object[] { parentID, materGroup + ".P" + parent, unitID, unitGroupID, materGroupID, bomGroupID, "P" + parent },
                    new[] { "HMaterID", "HMaterNumber", "HUnitID", "HUnitGroupID", "HMaterGroupID", "HParentID", "HChartNumber" }.Select(c => head[c]));
                DataTable lines = Lines(billNo);
                Assert.Equal(new object[] { childID, child, 2.0, unitGroupID, materGroupID, unitID }, new[] { "HMaterID", "HMaterNumber", "HAuxQty", "HUnitGroupID", "HMaterGroupID", "HUnitID" }.Select(c => lines.Rows[0][c]));
                Assert.Equal(new object[] { child2ID, 3.0, unitGroupID }, new[] { "HMaterID", "HAuxQty", "HUnitGroupID" }.Select(c => lines.Rows[1][c]));

                Form list = OpenList(ui, "临时BOM单列表", billNo);
                // Filtered on one bill number, the list finds one bill with one record per line.
                Assert.Equal("查询出 1 张单据|共有 2 条记录", ((Label)Ui.Field(list, "lbldj")).Text + "|" + ((Label)Ui.Field(list, "lbljl")).Text);
                string shown = null, nav = null;
                ui.On("Gy_ICBomBill_Tmp", f =>
                {
                    DataGridView g = Grid(f);
                    shown = string.Join("|", Text(f, "txtHBillNo"), Text(f, "txtHMaterID"), Text(f, "txtHParentID"), Text(f, "txtHUnitGroupID"),
                        g.Rows[0].Cells[Gy_ICBomBill_Tmp.HMaterNumberCol].Value, g.Rows[1].Cells[Gy_ICBomBill_Tmp.HAuxQtyCol].Value,
                        g.Rows[1].Cells[Gy_ICBomBill_Tmp.HUnitGroupNameCol].Value);
                    // xg unlocks the bill and bc saves the quantity 9. Then mz and sz move to the
                    // bills with the highest and lowest numbers in the table, as checked below.
                    Ui.Click(f, "xg");
                    g.Rows[1].Cells[Gy_ICBomBill_Tmp.HAuxQtyCol].Value = 9;
                    Ui.Click(f, "bc");
                    Ui.Click(f, "mz");
                    nav = Text(f, "txtHBillNo");
                    Ui.Click(f, "sz");
                    nav += "|" + Text(f, "txtHBillNo");
                    f.Close();
                });
                Ui.Click(list, "dj");
                Assert.Equal(string.Join("|", billNo, materGroup + ".P" + parent, "测试" + bomGroupID, "测试" + unitGroupID, child, "3", "测试" + unitGroupID), shown);
                Assert.Equal(9.0, Lines(billNo).Rows[1]["HAuxQty"]);
                Assert.Equal(Db.Value("select max(HBillNo) from Gy_ICBomBill_Tmp") + "|" + Db.Value("select min(HBillNo) from Gy_ICBomBill_Tmp"), nav);

                // Deletion also goes through the editor: double-clicking the list's first row
                // opens the bill and sc deletes it. The lines disappear and the list asks to
                // refresh, after which its grid empties.
                ui.On("Gy_ICBomBill_Tmp", f => { Ui.Click(f, "sc"); f.Close(); });
                Grid(list).CurrentCell = Grid(list).Rows[0].Cells["单据号"];
                Ui.Call(list, "grdMain_DblClick");
                Assert.Contains("删除成功", ui.Messages);
                Assert.Equal(0, Lines(billNo).Rows.Count);
                Assert.Contains("单据列表已经发生变化,是否刷新", ui.Messages);
                Ui.Wait(() => Grid(list).RowCount == 0);
            }
        }

        [Fact]
        public void SaveRefusesMissingGroupsALineWithoutUnitGroupADottedDrawingNumberAndADuplicateNumber()
        {
            using (Ui ui = new Ui())
            {
                string used = NewBill(ui);
                // The first bill's save message is cleared so that the four refusals below are
                // compared exactly and in order.
                ui.Messages.Clear();
                Form list = OpenList(ui, "临时BOM单列表", "");
                ui.On("Gy_ICBomBill_Tmp", f =>
                {
                    DataGridView g = Grid(f);
                    // Saving the empty bill is refused first, with the BOM group check.
                    Ui.Click(f, "bc");
                    FillNewBill(ui, f);
                    g.Rows[1].Cells[Gy_ICBomBill_Tmp.HUnitGroupIDCol].Value = "0";
                    Ui.Click(f, "bc");
                    g.Rows[1].Cells[Gy_ICBomBill_Tmp.HUnitGroupIDCol].Value = unitGroupID.ToString();
                    g.Rows[1].Cells[Gy_ICBomBill_Tmp.HChartNumberCol].Value = "A.1";
                    Ui.Click(f, "bc");
                    g.Rows[1].Cells[Gy_ICBomBill_Tmp.HChartNumberCol].Value = "A1";
                    ((TextBox)Ui.Field(f, "txtHBillNo")).Text = used;
                    Ui.Click(f, "bc");
                    f.Close();
                });
                Ui.Click(list, "xz");
                Assert.Equal(new[] { "BOM组别不存在！", "第2行，计量单位组没有选择！", "第2行，图号中存在【.】！", "单据号重复！" }, ui.Messages);
                // The refused duplicate left the first bill's two lines as they were.
                Assert.Equal(2, Lines(used).Rows.Count);
            }
        }

        [Fact]
        public void ImportReadsSheet1IntoTheHeaderAndLinesAndTheBillPreviews()
        {
            string path = Path.Combine(Path.GetTempPath(), "tmpbom" + Guid.NewGuid().ToString("N") + ".xls");
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            // Writes one row of text cells; rows never written stay absent. Row 0 holds the
            // version in column 8 and row 2 the parent's drawing number in column 2. From row 4
            // on, each row has a sequence in column 0, a number in column 1 and a quantity in
            // column 4.
            Action<int, object[]> row = (i, v) => { IRow r = sheet.CreateRow(i); for (int c = 0; c < v.Length; c++) r.CreateCell(c).SetCellValue(v[c].ToString()); };
            row(0, new object[] { "", "", "", "导入母件", "", "", "", "", "V2" });
            row(2, new object[] { "", "", "P" + parent });
            row(4, new object[] { "1", "P" + child, "", "", "4" });
            // A row whose first cell is not a number adds no line: row 6 becomes the second line
            // and the grid's third row stays empty.
            row(5, new object[] { "x", "", "", "", "" });
            row(6, new object[] { "2", "N.9", "新零件", "", "6" });
            using (FileStream fs = File.Create(path)) book.Write(fs);

            using (Ui ui = new Ui { FileName = path })
            {
                Form list = OpenList(ui, "临时BOM单列表", "");
                string header = null, preview = null;
                object[][] cells = null;
                ui.On("Gy_ICBomBill_Tmp", f =>
                {
                    // dr finds the parent by its drawing number and fills the header's groups, and
                    // finds child by P + child. N.9 matches no item, so its line keeps id 0, and
                    // the dot in its number and drawing number becomes 。.
                    Ui.Click(f, "dr");
                    DataGridView g = Grid(f);
                    header = string.Join("|", Text(f, "txtHMaterID"), Text(f, "txtHChartNumber"), Text(f, "txtHVersion"), Text(f, "txtHMaterGroupID"), Text(f, "txtHUnitGroupID"));
                    cells = Enumerable.Range(0, 3).Select(i => new[] { Gy_ICBomBill_Tmp.HMaterIDCol, Gy_ICBomBill_Tmp.HMaterNumberCol, Gy_ICBomBill_Tmp.HChartNumberCol, Gy_ICBomBill_Tmp.HAuxQtyCol }
                        .Select(c => g.Rows[i].Cells[c].Value).ToArray()).ToArray();
                    ui.Pick(bomGroup);
                    Ui.Click(f, "cmdHParentID");
                    // The unmatched line has no unit group, unit or material group, so these are
                    // set by id before saving.
                    g.Rows[1].Cells[Gy_ICBomBill_Tmp.HUnitGroupIDCol].Value = unitGroupID.ToString();
                    g.Rows[1].Cells[Gy_ICBomBill_Tmp.HUnitIDCol].Value = unitID.ToString();
                    g.Rows[1].Cells[Gy_ICBomBill_Tmp.HParentIDCol].Value = materGroupID.ToString();
                    Ui.Click(f, "bc");
                    // These handlers are registered before yl: the Gy_OpenTmp dialog is confirmed
                    // with OK and the preview text is captured. The preview holds three
                    // newline-separated records, the third for the N。9 line with quantity 6.
                    ui.On("Gy_OpenTmp", t => ((BLL.Gy_OpenTmp)t).cmdOK.PerformClick()).On("frmPreview", p => { preview = p.Controls[0].Text; p.Close(); });
                    Ui.Click(f, "yl");
                    f.Close();
                });
                Ui.Click(list, "xz");
                Assert.Equal(string.Join("|", parent, "P" + parent, "V2", materGroup, unitGroup), header);
                Assert.Equal(new object[] { childID.ToString(), child, "P" + child, 4.0 }, cells[0]);
                Assert.Equal(new object[] { "0", "N。9", "N。9", 6.0 }, cells[1]);
                Assert.Null(cells[2][1]);
                Assert.Contains(ui.Messages, m => m.StartsWith("单据存盘完毕"));
                string[] records = preview.Split('\n');
                Assert.Equal(3, records.Length);
                Assert.Contains("N。9", records[2].Split('\t'));
                Assert.Contains("6", records[2].Split('\t'));
            }
        }

        [Fact]
        public void ListPreviewsAndExportsAndTheProductionBomListShowsTheSameBills()
        {
            using (Ui ui = new Ui())
            {
                string billNo = NewBill(ui);
                foreach (string caption in new[] { "临时BOM单列表", "生产BOM单列表" })
                {
                    Form list = OpenList(ui, caption, billNo);
                    string preview = null, shown = null;
                    ui.On("Gy_OpenTmp", t => ((BLL.Gy_OpenTmp)t).cmdOK.PerformClick()).On("frmPreview", p => { preview = p.Controls[0].Text; p.Close(); });
                    Ui.Click(list, "yl");
                    // Record 1 of the preview holds the bill number and the first line's item, in
                    // that order.
                    Assert.Equal(new[] { billNo, child }, preview.Split('\n')[1].Split('\t').Where(v => v == billNo || v == child));

                    ui.FileName = Path.Combine(Path.GetTempPath(), "tmpbomlist" + Guid.NewGuid().ToString("N") + ".xls");
                    Ui.Click(list, "dc");
                    using (FileStream fs = File.OpenRead(ui.FileName))
                    {
                        ISheet sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                        Assert.Equal(billNo, sheet.GetRow(1).GetCell(0).StringCellValue);
                        Assert.Equal(3.0, sheet.GetRow(2).GetCell(Ui.VisibleIndex(Grid(list), "用量")).NumericCellValue);
                    }

                    // dj opens the selected bill with xg enabled; xz opens a new bill that can be
                    // saved and carries a different number.
                    ui.On("Gy_ICBomBill_Tmp", f => { shown = Text(f, "txtHBillNo") + "|" + ((ToolStripButton)Ui.Field(f, "xg")).Enabled; f.Close(); });
                    Ui.Click(list, "dj");
                    Assert.Equal(billNo + "|True", shown);
                    ui.On("Gy_ICBomBill_Tmp", f => { shown = ((ToolStripButton)Ui.Field(f, "bc")).Enabled + "|" + (Text(f, "txtHBillNo") != billNo); f.Close(); });
                    Ui.Click(list, "xz");
                    Assert.Equal("True|True", shown);
                    list.Close();
                }
            }
        }

        [Fact]
        public void K3MaterialsAndTheK3BomAreMadeFromTheBillAndTheExplorerOpensOnIt()
        {
            using (Ui ui = new Ui())
            {
                string billNo = NewBill(ui), fresh = "N" + Guid.NewGuid().ToString("N").Substring(0, 10);
                long id = Convert.ToInt64(Head(billNo)["HInterID"]);
                // Entry 2 becomes an item not yet in K3, with id 0 and a fresh number, so the
                // first K3 BOM import fails and names that number.
                Db.Run("update Gy_ICBomBillSub_Tmp set HMaterID=0, HMaterNumber=@p0, HMaterName='新零件' where HInterID=@p1 and HEntryID=2", fresh, id);
                Form list = OpenList(ui, "临时BOM单列表", billNo);
                ui.Messages.Clear();
                Ui.Click(list, "Bom");
                Ui.Click(list, "cxbom");
                // Bom first asks for confirmation and then reports the failure; cxbom then refuses
                // because the bill has no K3 BOM yet.
                Assert.Equal(new[] { "是否确定生成金蝶BOM？", "BOM未导入K3，不允许多级查询！" }, new[] { ui.Messages[0], ui.Messages[2] });
                Assert.StartsWith("导入BOM失败，原因：", ui.Messages[1]);
                Assert.Contains(fresh, ui.Messages[1]);

                string listed = null;
                // wl lists the numbers still missing from K3, the header's grouped number and the
                // fresh one but not child, and saving that list creates them.
                ui.On("K3_Material_EditList", f =>
                {
                    listed = string.Join("|", Grid(f).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["物料代码"].Value));
                    Ui.Click(f, "bc");
                    f.Close();
                });
                Ui.Click(list, "wl");
                Ui.Wait(() => listed != null && ui.Messages.Any(m => m.StartsWith("生成物料成功")));
                Assert.Equal(materGroup + ".P" + parent + "|" + fresh, listed);
                long made = Convert.ToInt64(Db.Value("select HItemID from K3_Material where HNumber=@p0", fresh));
                Assert.Equal(made, Lines(billNo).Rows[1]["HMaterID"]);

                Ui.Click(list, "Bom");
                Assert.Equal("导入BOM成功！", ui.Messages.Last());
                long bom = Convert.ToInt64(Head(billNo)["HK3BomInterID"]);
                Assert.NotEqual(0L, bom);
                // The list is awaited until its first row shows the new K3 BOM id, so cxbom opens
                // the multi-level list on that BOM.
                Ui.Wait(() => Grid(list).RowCount > 0 && Convert.ToInt64(Grid(list).Rows[0].Cells["HK3BomInterID"].Value) == bom);
                Grid(list).CurrentCell = Grid(list).Rows[0].Cells["单据号"];
                Ui.Click(list, "cxbom");
                Sc_ICBomBillMuiList_K3 mui = Application.OpenForms.OfType<Sc_ICBomBillMuiList_K3>().Last();
                Assert.Equal(bom, mui.HBomID);
                mui.Close();
            }
        }
    }
}
