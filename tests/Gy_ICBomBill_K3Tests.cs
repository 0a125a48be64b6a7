/*
 * Drives the K3 BOM screens as a user would and checks the rows they leave in Gy_ICBomBill_K3 and
 * its sub table. The screens are the 生产BOM单列表 (K3) list and its bill form, KD生产BOM, BOM多级展开 with
 * the routing-BOM form, and BOM多级新增. The constructor makes a unit, parent and child materials
 * carrying that unit with HErpclsID 2, a BOM group and a warehouse; MakeBom saves a bill through
 * the DAL when a test only needs one to exist. Forms opened by a click are handled in ui.On
 * callbacks keyed by form name, and picker answers are set beforehand with ui.Pick.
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
    /// <summary>生产BOM单列表 (K3) and the K3 BOM editor it opens.</summary>
    public class Gy_ICBomBill_K3Tests
    {
        /// <summary>
        /// Numbers and ids of the rows the constructor makes, new for each test instance.
        /// </summary>
        private readonly string parent, child, unit, group, wh;
        private readonly long parentID, childID, unitID, groupID, whID;

        public Gy_ICBomBill_K3Tests()
        {
            unitID = Db.Item("K3_Unit", out unit);
            parentID = Db.Item("K3_Material", out parent);
            childID = Db.Item("K3_Material", out child);
            // HErpclsID 2 is the value the entry-list test expects to see as 自制, the kind of
            // material for which a BOM is allowed.
            Db.Run("update K3_Material set HUnitID=@p0,HErpclsID=2 where HItemID in (@p1,@p2)", unitID, parentID, childID);
            groupID = Db.Item("K3_ICBOMGroup", out group);
            whID = Db.Item("K3_Warehouse", out wh);
        }

        /// <summary>Opens a list from the menu, answering its query dialog with 字段 = value (none when value is "").</summary>
        internal static Form OpenList(Ui ui, string caption, string field, string value)
        {
            return ui.OpenList("BOM", caption, field, value);
        }

        /// <summary>Fills the editor as the user does: parent item and BOM group by their pickers, one line through F7.</summary>
        private void FillBill(Ui ui, Form f, double qty)
        {
            // In the bill form's grid, column 3 takes the component, column 10 its warehouse and
            // column 16 the quantity, as the saved rows checked by the callers show.
            DataGridView g = Grid(f);
            // Each ui.Pick is given before the click or F7 whose picker it answers.
            ui.Pick(parent);
            Ui.Click(f, "cmdHMaterID");
            ui.Pick(group);
            Ui.Click(f, "cmdHParentID");
            // The two answers come in the order of the two F7 presses below: child for column 3,
            // then the warehouse for column 10.
            ui.Pick(child).Pick(wh);
            Ui.F7(g, 0, 3);
            Ui.F7(g, 0, 10);
            g.Rows[0].Cells[16].Value = qty;
        }

        private static DataTable Bom(string billNo)
        {
            // A left join, so a bill whose lines are gone still returns its head row. There is one
            // row per line in entry order, with the line's material, quantity, warehouse and unit
            // renamed beside the head columns.
            return Db.Table("select m.*, s.HMaterID as SubMater, s.HQty as SubQty, s.HWhID, s.HUnitID as SubUnit from Gy_ICBomBill_K3 m "
                + "left join Gy_ICBomBillSub_K3 s on s.HInterID=m.HInterID where m.HBillNo=@p0 order by s.HEntryID", billNo);
        }

        /// <summary>
        /// A new bill is made from the list. The same bill is then reopened through a filtered list
        /// and taken through edit, approval, a refused delete, unapproval, closing and a preview.
        /// </summary>
        [Fact]
        public void NewBomIsSavedReopenedEditedCheckedUsedAndPreviewed()
        {
            using (Ui ui = new Ui())
            {
                string billNo = null;
                Form list = OpenList(ui, "生产BOM单列表 (K3)", "物料代码", "");
                ui.On("Gy_ICBomBill_K3", f =>
                {
                    // The bill number is read when the form opens, before anything is filled; the
                    // list is closed only after the callback has run.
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
                // The head gets the parent, the group and the parent material's unit, with HMaker
                // "Administrator". The line gets child, quantity 2.0, the warehouse and the
                // child's unit.
                Assert.Equal(new object[] { parentID, groupID, unitID, "Administrator", childID, 2.0, whID, unitID },
                    new[] { "HMaterID", "HParentID", "HUnitID", "HMaker", "SubMater", "SubQty", "HWhID", "SubUnit" }.Select(c => saved[c]));

                list = OpenList(ui, "生产BOM单列表 (K3)", "物料代码", parent);
                string shown = null, buttons = null;
                ui.On("Gy_ICBomBill_K3", f =>
                {
                    DataGridView g = Grid(f);
                    // Read before the quantity is changed, so shown carries 2. The group appears
                    // by its name "测试"+id.
                    shown = Text(f, "txtHBillNo") + "|" + Text(f, "txtHMaterID") + "|" + Text(f, "txtHParentID") + "|" + g.Rows[0].Cells[3].Value
                        + "|" + g.Rows[0].Cells[10].Value + "|" + g.Rows[0].Cells[16].Value + "|" + Text(f, "txtHMaker");
                    Ui.Click(f, "xg");
                    g.Rows[0].Cells[16].Value = 5;
                    Ui.Click(f, "bc");
                    Ui.Click(f, "sh");
                    Ui.Click(f, "sc");
                    // qsh's Enabled is read before qsh is clicked. Together with sh's later state
                    // and the close man, it forms buttons, which is expected to be
                    // "True|True|Administrator".
                    bool qsh = ((ToolStripItem)Ui.Field(f, "qsh")).Enabled;
                    Ui.Click(f, "qsh");
                    Ui.Click(f, "gb");
                    buttons = qsh + "|" + ((ToolStripItem)Ui.Field(f, "sh")).Enabled + "|" + Text(f, "txtHCloseMan");
                    // Handlers for the template chooser and the preview are set before yl is
                    // clicked. The preview text is appended to shown, which is why the check below
                    // uses StartsWith.
                    ui.On("Gy_OpenTmp", t => ((BLL.Gy_OpenTmp)t).cmdOK.PerformClick());
                    ui.On("frmPreview", p => { shown += "|" + p.Controls["txtPreview"].Text; p.Close(); });
                    Ui.Click(f, "yl");
                    f.Close();
                });
                Ui.Click(list, "dj");
                Assert.StartsWith(billNo + "|" + parent + "|" + "测试" + groupID + "|" + child + "|" + wh + "|2|Administrator", shown);
                // In the preview, the child's number and name sit side by side as tab-separated
                // fields.
                Assert.Contains(child + "\t" + "测试" + childID, shown);
                // A delete while the bill is approved is refused with this message.
                Assert.Contains("此单据已经被审核，不允许删除", ui.Messages);
                Assert.Equal("True|True|Administrator", buttons);
                saved = Bom(billNo).Rows[0];
                // At the end, the line quantity is 5.0, HChecker is empty again and HCloseMan is
                // set.
                Assert.Equal(new object[] { 5.0, "", "Administrator" }, new[] { "SubQty", "HChecker", "HCloseMan" }.Select(c => saved[c]));
            }
        }
    
        /// <summary>A saved BOM of parent with one line of child (made through the DAL); returns its number and id.</summary>
        internal static string MakeBom(long lParent, long lChild, long lGroup, long lWh, double qty, out long id)
        {
            // Builds the bill in the DAL's model and saves it with AddBill, without any form.
            DAL.ClsGy_ICBomBill_K3 o = new DAL.ClsGy_ICBomBill_K3();
            string info = "";
            // The number is "TB" plus the parent's id, so a second MakeBom for the same parent
            // reuses it. The entry-list test does this only after deleting the first bill's head.
            o.omodel.HBillNo = "TB" + lParent;
            o.omodel.HDate = DateTime.Today;
            o.omodel.HMaterID = lParent;
            o.omodel.HParentID = lGroup;
            o.omodel.HQty = 1;
            // The head unit is the parent material's own unit, read from K3_Material.
            o.omodel.HUnitID = Convert.ToInt64(Db.Value("select HUnitID from K3_Material where HItemID=@p0", lParent));
            o.DetailColl.Add(new Model.ClsGy_ICBomBillSub_K3 { HEntryID = 1, HMaterID = lChild, HQty = qty, HWhID = lWh });
            // On failure, the test stops with AddBill's info text as its message.
            Assert.True(o.AddBill(ref info), info);
            // HInterID is read only after AddBill.
            id = o.omodel.HInterID;
            return o.omodel.HBillNo;
        }

        /// <summary>
        /// Save is pressed after each step of filling, so each missing piece is reported in turn.
        /// The last press uses the number of the bill MakeBom already saved.
        /// </summary>
        [Fact]
        public void SaveRefusesNoGroupNoLineNoWarehouseAndAUsedNumberAndTheListRefusesToDeleteACheckedBom()
        {
            using (Ui ui = new Ui())
            {
                long id;
                string used = MakeBom(parentID, childID, groupID, whID, 1, out id);
                Form list = OpenList(ui, "生产BOM单列表 (K3)", "物料代码", "");
                ui.On("Gy_ICBomBill_K3", f =>
                {
                    DataGridView g = Grid(f);
                    ui.Pick(parent);
                    Ui.Click(f, "cmdHMaterID");
                    Ui.Click(f, "bc");
                    ui.Pick(group);
                    Ui.Click(f, "cmdHParentID");
                    Ui.Click(f, "bc");
                    ui.Pick(child);
                    Ui.F7(g, 0, 3);
                    Ui.Click(f, "bc");
                    ui.Pick(wh);
                    Ui.F7(g, 0, 10);
                    ((TextBox)Ui.Field(f, "txtHBillNo")).Text = used;
                    Ui.Click(f, "bc");
                    f.Close();
                });
                Ui.Click(list, "xz");
                list.Close();
                // There is one message per attempt: no group, no line, a line without a warehouse,
                // and the duplicate number. The existing bill stays the only one with that number.
                Assert.Equal(new[] { "BOM组没有选择！", "明细行不存在！", "仓库不能为空！", "单据号重复！" }, ui.Messages);
                Assert.Equal(1, Bom(used).Rows.Count);

                list = OpenList(ui, "生产BOM单列表 (K3)", "物料代码", parent);
                // A copy saved under its own number from the list's bill is refused the same way.
                Assert.Contains("单据号重复！", ui.SaveCopyUnderItsNumber(list, "Gy_ICBomBill_K3", used));
                Assert.Equal(1, Bom(used).Rows.Count);
                ui.Messages.Clear();
                // HChecker is set directly in the table so that the bill counts as approved; while
                // it holds 'x', the bill survives the list's delete.
                Db.Run("update Gy_ICBomBill_K3 set HChecker='x' where HInterID=@p0", id);
                Ui.Click(list, "sc");
                Assert.Equal(1, Bom(used).Rows.Count);
                Db.Run("update Gy_ICBomBill_K3 set HChecker='' where HInterID=@p0", id);
                Ui.Click(list, "sc");
                // The confirmation comes before the approval check. The first attempt asks and is
                // then refused; the second asks and deletes.
                Assert.Equal(new[] { "确定要删除当前单据？", "单据已经审核,不能删除！", "确定要删除当前单据？" }, ui.Messages);
                Assert.Equal(0, Bom(used).Rows.Count);
                // The list has no rows left after the delete.
                Assert.Equal(0, Grid(list).RowCount);
            }
        }

        [Fact]
        public void ListExportsItsRowsAndOpensTheExplorerOnTheSelectedBom()
        {
            using (Ui ui = new Ui())
            {
                long id;
                string billNo = MakeBom(parentID, childID, groupID, whID, 3, out id);
                Form list = OpenList(ui, "生产BOM单列表 (K3)", "物料代码", parent);
                ui.FileName = Path.Combine(Path.GetTempPath(), billNo + ".xls");
                Ui.Click(list, "dc");
                using (FileStream fs = File.OpenRead(ui.FileName))
                {
                    NPOI.SS.UserModel.ISheet sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(fs).GetSheetAt(0);
                    // The exported column titled "bom单号" is found by its title in row 0, not by
                    // position.
                    int c = Enumerable.Range(0, sheet.GetRow(0).LastCellNum).Single(i => sheet.GetRow(0).GetCell(i).StringCellValue == "bom单号");
                    Assert.Equal(billNo, sheet.GetRow(1).GetCell(c).StringCellValue);
                }
                string preview = null;
                // Here the template is chosen by name in lstTmp before OK is pressed.
                ui.On("Gy_OpenTmp", t => { ((BLL.Gy_OpenTmp)t).lstTmp.SelectedItem = "生产BOM(K3).grf"; ((BLL.Gy_OpenTmp)t).cmdOK.PerformClick(); });
                ui.On("frmPreview", p => { preview = p.Controls["txtPreview"].Text; p.Close(); });
                Ui.Click(list, "yl");
                // The bill number followed by a tab shows it stands as a whole field of the
                // preview.
                Assert.Contains(billNo + "\t", preview);
                Assert.Contains(child + "\t测试" + childID, preview);
                Ui.Click(list, "Bom");
                // The explorer opened from the list is found among the open forms, and its grids
                // are read only after its timer1 has stopped.
                Form mui = Application.OpenForms.Cast<Form>().Single(f => f is Sc_ICBomBillMuiList_K3);
                Ui.Wait(() => !((Timer)Ui.Field(mui, "timer1")).Enabled);
                Assert.Equal(parent, Grid(mui).Rows[0].Cells["物料代码"].Value);
                Assert.Equal(child, Grid(mui, "grdSub").Rows[0].Cells["物料代码"].Value);
                mui.Close();
            }
        }

        [Fact]
        public void KdBomOpensOnTheLastThirtyDaysFiltersByStatusAndNumberAndShowsTheLines()
        {
            using (Ui ui = new Ui())
            {
                long id, id2;
                string billNo = MakeBom(parentID, childID, groupID, whID, 4, out id);
                string old = MakeBom(childID, parentID, groupID, whID, 1, out id2);
                // The second bill is dated 40 days back, so the query's opening range leaves it
                // out while today's bill is shown.
                Db.Run("update Gy_ICBomBill_K3 set HDate=@p0 where HInterID=@p1", DateTime.Today.AddDays(-40), id2);
                Form q = Ui.OpenFromMenu("BOM", "KD生产BOM");
                Ui.Wait(() => !((Timer)Ui.Field(q, "timer1")).Enabled);
                DataGridView g = Grid(q);
                Func<string[]> bills = () => g.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["BOM单号"].Value).ToArray();
                Assert.Contains(billNo, bills());
                Assert.DoesNotContain(old, bills());

                ((ComboBox)Ui.Field(q, "cmbHStatus")).Text = "已审核";
                ((TextBox)Ui.Field(q, "txtHBillNo")).Text = billNo;
                Ui.Click(q, "btnOK");
                // No approved bill carries this number, so the grid is empty; with 未审核, only this
                // bill is left.
                Assert.Empty(bills());
                ((ComboBox)Ui.Field(q, "cmbHStatus")).Text = "未审核";
                Ui.Click(q, "btnOK");
                Assert.Equal(new[] { billNo }, bills());

                g.CurrentCell = g.Rows[0].Cells["BOM单号"];
                // grdMain_CellMouseUp is private and is called by reflection with a left click on
                // row 0. This fills grdSub with the bill's lines: child with quantity 4.0.
                q.GetType().GetMethod("grdMain_CellMouseUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(q, new object[] { g, new DataGridViewCellMouseEventArgs(2, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
                Assert.Equal(child, Grid(q, "grdSub").Rows[0].Cells["子项代码"].Value);
                Assert.Equal(4.0, Grid(q, "grdSub").Rows[0].Cells["用量"].Value);

                string preview = null;
                ui.On("Gy_OpenTmp", t => ((BLL.Gy_OpenTmp)t).cmdOK.PerformClick());
                ui.On("frmPreview", p => { preview = p.Controls["txtPreview"].Text; p.Close(); });
                Ui.Click(q, "yl");
                Assert.Contains(billNo + "\t", preview);
                Assert.Contains(parent + "\t测试" + parentID, preview);

                // The form's KeyDown handler is called directly: Alt+C opens the bill on the
                // current row and Alt+S approves it.
                System.Reflection.MethodInfo key = q.GetType().GetMethod("Gy_ICBomBillQuery_K3_KeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                string shown = null;
                ui.On("Gy_ICBomBill_K3", f => { shown = Text(f, "txtHBillNo"); f.Close(); });
                key.Invoke(q, new object[] { q, new KeyEventArgs(Keys.Alt | Keys.C) });
                Assert.Equal(billNo, shown);
                key.Invoke(q, new object[] { q, new KeyEventArgs(Keys.Alt | Keys.S) });
                Assert.Equal("Administrator", Db.Value("select HChecker from Gy_ICBomBill_K3 where HInterID=@p0", id));
                // Once approved, the bill drops out of the 未审核 grid. It is found again under 已审核
                // for closing and voiding.
                Assert.Empty(bills());
                ((ComboBox)Ui.Field(q, "cmbHStatus")).Text = "已审核";
                Ui.Click(q, "btnOK");
                g.CurrentCell = g.Rows[0].Cells["BOM单号"];
                Ui.Call(q, "关闭ToolStripMenuItem_Click");
                Ui.Call(q, "作废ToolStripMenuItem_Click");
                Assert.Equal(new object[] { "Administrator", "Administrator" },
                    Db.Table("select HCloseMan,HDeleteMan from Gy_ICBomBill_K3 where HInterID=@p0", id).Rows[0].ItemArray);
                // Three messages, one for each action, in order.
                Assert.Equal(new[] { "审核成功!", "关闭成功!", "作废成功!" }, ui.Messages);
                q.Close();
            }
        }

        [Fact]
        public void ExplorerListsAGroupsBomsFindsABomShowsAllLevelsAndOpensTheBillAndTheRoutingBomOfAPart()
        {
            using (Ui ui = new Ui())
            {
                string leaf;
                long leafID = Db.Item("K3_Material", out leaf);
                // The leaf gets no BOM. parent gets HModel and HPicNo so that every search box can
                // find it.
                Db.Run("update K3_Material set HErpclsID=2,HModel=@p0,HPicNo=@p1 where HItemID=@p2", "M" + parent, "P" + parent, parentID);
                Db.Run("update K3_Material set HErpclsID=2,HUnitID=@p0 where HItemID=@p1", unitID, leafID);
                long id, childBom;
                string billNo = MakeBom(parentID, childID, groupID, whID, 2, out id);
                // The child's BOM has group 0, so it does not appear under the test's group.
                string childNo = MakeBom(childID, leafID, 0, whID, 3, out childBom);

                Form mui = Ui.OpenFromMenu("BOM", "BOM多级展开");
                Ui.Wait(() => !((Timer)Ui.Field(mui, "timer1")).Enabled);
                TreeView tv = (TreeView)Ui.Field(mui, "tv");
                // Tree nodes are keyed "T"+group id under the root "T0", and a node's text is the
                // group number, a space and its name.
                TreeNode node = tv.Nodes["T0"].Nodes["T" + groupID];
                Assert.Equal(group + " 测试" + groupID, node.Text);
                mui.GetType().GetMethod("tv_NodeMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(mui, new object[] { tv, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });
                // Clicking the group node lists only the parent's BOM.
                Assert.Equal(new[] { billNo }, Grid(mui, "grdTree").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["bom编号"].Value));

                foreach (string box in new[] { "txtHNumber", "txtHName", "txtHModel", "txtHPicNo" })
                {
                    // Each pass clears all four boxes and fills only one, showing that each box
                    // finds parent on its own.
                    foreach (string b in new[] { "txtHNumber", "txtHName", "txtHModel", "txtHPicNo" })
                        ((TextBox)Ui.Field(mui, b)).Text = "";
                    ((TextBox)Ui.Field(mui, box)).Text = box == "txtHNumber" ? parent : box == "txtHName" ? "测试" + parentID
                        : box == "txtHModel" ? "M" + parent : "P" + parent;
                    Ui.Click(mui, "cmdOK");
                    Assert.Equal(parent, Grid(mui).Rows[0].Cells["物料代码"].Value);
                }
                DataGridView sub = Grid(mui, "grdSub");
                // grdSub expands every level: child at level 1 with its own BOM number in HStatus,
                // and leaf at level 2 with none. The row without a BOM is the red one.
                Assert.Equal(new[] { child + "|1|" + childNo, leaf + "|2|" }, sub.Rows.Cast<DataGridViewRow>()
                    .Select(r => r.Cells["物料代码"].Value + "|" + r.Cells["层次"].Value + "|" + r.Cells["HStatus"].Value));
                Assert.Equal(new[] { System.Drawing.Color.Black, System.Drawing.Color.Red }, sub.Rows.Cast<DataGridViewRow>().Select(r => r.DefaultCellStyle.ForeColor));

                string opened = null;
                ui.On("Gy_ICBomBill_K3", f => { opened = Text(f, "txtHMaterID") + "|" + Text(f, "txtHUnitID") + "|" + Text(f, "txtHBillNo"); f.Close(); });
                sub.CurrentCell = sub.Rows[1].Cells["物料代码"];
                Ui.Click(mui, "Bom");
                // The bill form may open after Click returns, so the test waits for the callback.
                Ui.Wait(() => opened != null);
                // For the leaf, a new bill opens with the leaf and its unit filled and a fresh
                // number beginning with BOM.
                Assert.Equal(leaf + "|测试" + unitID + "|", opened.Substring(0, opened.LastIndexOf('|') + 1));
                Assert.StartsWith("BOM", opened.Substring(opened.LastIndexOf('|') + 1));

                ui.On("Gy_ICBomBill_Routing", f => { opened = Text(f, "txtHMaterID"); f.Close(); });
                sub.CurrentCell = sub.Rows[0].Cells["物料代码"];
                Ui.Click(mui, "gy");
                Ui.Wait(() => opened == child);

                // A bare routing head for child is added with the next HInterID. It is removed in
                // finally, so it lasts only through pd and never outlives the test.
                Db.Run("insert into Gy_RoutingBillMain (HInterID,HBillNo,HDate,HMaterID) select coalesce(max(HInterID),0)+1,@p0,@p1,@p2 from Gy_RoutingBillMain",
                    "TR" + childID, DateTime.Today, childID);
                try
                {
                    Ui.Click(mui, "pd");
                }
                finally
                {
                    Db.Run("delete from Gy_RoutingBillMain where HBillNo=@p0", "TR" + childID);
                }
                // After pd, the child's row and the main grid's first row are DarkOrange, while
                // the leaf's row stays White.
                Assert.Equal(new[] { System.Drawing.Color.White, System.Drawing.Color.DarkOrange }, sub.Rows.Cast<DataGridViewRow>().Select(r => r.DefaultCellStyle.BackColor));
                Assert.Equal(System.Drawing.Color.DarkOrange, Grid(mui).Rows[0].DefaultCellStyle.BackColor);

                object status = null;
                ui.On("Gy_RoutingBill", f => { status = Ui.Field(f, "BillStatus"); f.Close(); });
                Ui.Click(mui, "gylx");
                // BillStatus is read through Ui.Field and is expected to be bsNew.
                Assert.Equal(Pub_Class.ClsPub.Enum_BillStatus.bsNew, status);
                mui.Close();
            }
        }

        [Fact]
        public void RoutingBomMakesTheItemsOfTheTickedStepsAndTheirChainOfBoms()
        {
            using (Ui ui = new Ui())
            {
                long id;
                // Only the parent→child BOM exists. The routing form lists three steps for child,
                // and rows 0 and 2 are ticked in column 4.
                MakeBom(parentID, childID, groupID, whID, 1, out id);
                Form mui = Ui.OpenFromMenu("BOM", "BOM多级展开");
                Ui.Wait(() => !((Timer)Ui.Field(mui, "timer1")).Enabled);
                ((TextBox)Ui.Field(mui, "txtHNumber")).Text = parent;
                Ui.Click(mui, "cmdOK");
                DataGridView sub = Grid(mui, "grdSub");
                sub.CurrentCell = sub.Rows[0].Cells["物料代码"];
                string[] flows = null;
                ui.On("Gy_ICBomBill_Routing", f =>
                {
                    DataGridView g = Grid(f);
                    flows = new[] { 0, 1, 2 }.Select(r => g.Rows[r].Cells[2].Value + "|" + g.Rows[r].Cells[3].Value).ToArray();
                    ui.Pick(group);
                    Ui.Click(f, "cmdHParentID");
                    g.Rows[0].Cells[4].Value = true;
                    g.Rows[2].Cells[4].Value = true;
                    Ui.Click(f, "bc");
                    f.Close();
                });
                Ui.Click(mui, "gy");
                // Waits until the callback has run and no Gy_ICBomBill_Routing form is left open.
                Ui.Wait(() => flows != null && Application.OpenForms.Cast<Form>().All(f => !(f is Gy_ICBomBill_Routing)));
                mui.Close();
                Assert.Equal(new[] { "GY01|下料", "GY02|加工", "GY03|装配" }, flows);
                Assert.Contains("单据存盘完毕!", ui.Messages);
                DataTable boms = Db.Table("select p.HNumber as parent, c.HNumber as child, c.HName as childname, c.HErpclsID, m.HParentID, s.HQty "
                    + "from Gy_ICBomBill_K3 m join Gy_ICBomBillSub_K3 s on s.HInterID=m.HInterID join K3_Material p on p.HItemID=m.HMaterID "
                    + "join K3_Material c on c.HItemID=s.HMaterID where p.HNumber like @p0 order by m.HInterID", child + "%");
                // Each ticked step becomes a material numbered child plus step code and named
                // child's name plus step name, and these are chained. child's BOM holds childGY01,
                // whose BOM holds childGY03; the unticked GY02 makes nothing. Only BOMs of parents
                // whose number starts with child are read.
                Assert.Equal(new[] { child + ">" + child + "GY01|测试" + childID + "下料", child + "GY01>" + child + "GY03|测试" + childID + "装配" },
                    boms.Rows.Cast<DataRow>().Select(r => r["parent"] + ">" + r["child"] + "|" + r["childname"]));
                // Every one of them is self-made (HErpclsID 2), in the picked group, with quantity
                // 1.
                Assert.All(boms.Rows.Cast<DataRow>(), r => Assert.Equal(new object[] { 2L, groupID, 1.0 }, new[] { r["HErpclsID"], r["HParentID"], r["HQty"] }));
            }
        }

        [Fact]
        public void BomEntryListShowsEveryEntryMarksSelfMadePartsWithoutABomAndOpensANewBomForOneThenRefreshes()
        {
            using (Ui ui = new Ui())
            {
                string bought;
                long boughtID = Db.Item("K3_Material", out bought);
                long id, id2;
                MakeBom(parentID, childID, groupID, whID, 2, out id);
                MakeBom(childID, boughtID, groupID, whID, 1, out id2);
                string other;
                long otherID = Db.Item("K3_Material", out other);
                Db.Run("update K3_Material set HErpclsID=2 where HItemID=@p0", otherID);
                long id3;
                MakeBom(otherID, parentID, groupID, whID, 1, out id3);
                // With the BOMs other→parent, parent→child and child→bought in place, deleting the
                // head of parent's BOM leaves parent as a self-made part without a BOM.
                Db.Run("delete from Gy_ICBomBill_K3 where HInterID=@p0", id);

                Form bel = Ui.OpenFromMenu("BOM", "BOM多级新增");
                // Waits for both of the form's timers to stop.
                Ui.Wait(() => !((Timer)Ui.Field(bel, "timer2")).Enabled && !((Timer)Ui.Field(bel, "timer1")).Enabled);
                DataGridView g = Grid(bel);
                Func<long, DataGridViewRow> row = m => g.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt64(r.Cells["HMaterID"].Value) == m);
                // parent shows 自制 on a red row, while bought, whose HErpclsID was never set, is
                // not red. parent's 产品代码 is other, the product whose BOM uses it.
                Assert.Equal("自制|" + System.Drawing.Color.Red, row(parentID).Cells["属性"].Value + "|" + row(parentID).DefaultCellStyle.BackColor);
                Assert.NotEqual(System.Drawing.Color.Red, row(boughtID).DefaultCellStyle.BackColor);
                Assert.Equal(other, row(parentID).Cells["产品代码"].Value);

                g.CurrentCell = row(boughtID).Cells["物料代码"];
                Ui.Call(bel, "grdMain_DoubleClick");
                // A BOM is refused for bought, which is not self-made.
                Assert.Equal(new[] { "所选物料不是自制件，不允许生成BOM!" }, ui.Messages);
                string opened = null;
                // The callback saves a BOM for parent through MakeBom. Its number TB+parent is
                // free again because the first bill's head was deleted.
                ui.On("Gy_ICBomBill_K3", f => { opened = Text(f, "txtHMaterID"); MakeBom(parentID, childID, groupID, whID, 2, out id); f.Close(); });
                g.CurrentCell = row(parentID).Cells["物料代码"];
                Ui.Call(bel, "grdMain_DoubleClick");
                Ui.Wait(() => opened != null);
                Assert.Equal(parent, opened);
                // After the form closes, the list no longer marks parent red.
                Assert.NotEqual(System.Drawing.Color.Red, row(parentID).DefaultCellStyle.BackColor);

                string preview = null;
                ui.On("frmPreview", p => { preview = p.Controls["txtPreview"].Text; p.Close(); });
                Ui.Click(bel, "view");
                Assert.Contains(other + "\t测试" + otherID + "\t" + parent, preview);
                Ui.Click(bel, "dy");
                // The print goes to BOM多级新增.txt in the Print folder beside the program, holding
                // the same consecutive fields as the preview: other, its name, then parent.
                Assert.Contains(other + "\t测试" + otherID + "\t" + parent, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print", "BOM多级新增.txt")));
                ui.FileName = Path.Combine(Path.GetTempPath(), "bel" + otherID + ".xls");
                Ui.Click(bel, "yl");
                // This export only needs to produce a non-empty file.
                Assert.True(new FileInfo(ui.FileName).Length > 0);

                g.Columns["物料代码"].Width = 137;
                Ui.Click(bel, "bclk");
                // The hand-set width of 137 is stored in Gy_GridLayout for Gy_BOMEntryList at that
                // column's index. After mrlk, the width is back to 100.
                Assert.Equal(137, Convert.ToInt32(Db.Value("select HWidth from Gy_GridLayout where HFormName='Gy_BOMEntryList' and HColIndex=@p0", g.Columns["物料代码"].Index)));
                Ui.Click(bel, "mrlk");
                Assert.Equal(100, g.Columns["物料代码"].Width);
                bel.Close();
            }
        }

        [Fact]
        public void BillNavigatesCopiesVoidsAndOpensTheItemEditor()
        {
            using (Ui ui = new Ui())
            {
                long id;
                string billNo = MakeBom(parentID, childID, groupID, whID, 6, out id);
                string copied = null, moved = null, item = "I" + parentID;
                Form list = OpenList(ui, "生产BOM单列表 (K3)", "物料代码", parent);
                ui.On("Gy_ICBomBill_K3", f =>
                {
                    // Moving back and then forward returns to the bill. After zf_Click, zc_Click
                    // and zf_Click again, the bill is copied to a new number that is saved, and a
                    // material is made from the bill form.
                    Ui.Click(f, "syz");
                    string prev = Text(f, "txtHBillNo");
                    Ui.Click(f, "xyz");
                    // moved holds the previous number and the number after moving forward. The
                    // asserts need the first to differ from billNo and the second to equal it.
                    moved = prev + "|" + Text(f, "txtHBillNo");
                    Ui.Call(f, "zf_Click");
                    Ui.Call(f, "zc_Click");
                    Ui.Call(f, "zf_Click");
                    Ui.Click(f, "fz");
                    // The copy's number is read before saving.
                    copied = Text(f, "txtHBillNo");
                    Ui.Click(f, "bc");
                    // The material form is answered with the number "I"+parent id, a name and the
                    // test's unit, then saved.
                    ui.On("K3_Material_Edit", e =>
                    {
                        ((BaseSet.K3_Material_Edit)e).txtHNumber.Text = item;
                        ((BaseSet.K3_Material_Edit)e).txtHName.Text = "新物料";
                        ui.Pick(unit);
                        ((BaseSet.K3_Material_Edit)e).cmdHUnitID.PerformClick();
                        ((BaseSet.K3_Material_Edit)e).bc.PerformClick();
                        e.Close();
                    });
                    Ui.Click(f, "wl");
                    f.Close();
                });
                Ui.Click(list, "dj");
                Assert.NotEqual(billNo + "|", moved.Substring(0, billNo.Length + 1));
                Assert.EndsWith("|" + billNo, moved);
                Assert.Equal("Administrator", Bom(billNo).Rows[0]["HDeleteMan"]);
                DataRow copy = Bom(copied).Rows[0];
                Assert.NotEqual(billNo, copied);
                // The copy keeps the head, group, line and quantity 6.0, but not HDeleteMan.
                Assert.Equal(new object[] { parentID, groupID, childID, 6.0, "" }, new[] { "HMaterID", "HParentID", "SubMater", "SubQty", "HDeleteMan" }.Select(c => copy[c]));
                // The material made from the bill form has the picked unit and HErpclsID 2, read
                // back as a long.
                Assert.Equal(new object[] { "新物料", unitID, 2L }, Db.Table("select HName,HUnitID,HErpclsID from K3_Material where HNumber=@p0", item).Rows[0].ItemArray);
            }
        }
}
}
