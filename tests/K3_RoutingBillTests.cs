/*
 * Exercises the K3 routing import, the K3 routing list, the KD routing query form and the viewer
 * they open. Import writes an .xls with NPOI whose target sheet follows a decoy sheet. It then
 * opens the import form, names the sheet in txtHRemark, loads it with button1 and clicks yl, which
 * these tests show ends in 保存完毕！ or a refusal. NewRouting builds on Import and finds the saved
 * bill by its unique name, and the later tests open that bill through the list (dj) or the KD
 * form. Invoke calls the KD form's private event handlers through reflection, passing the form as
 * sender, to stand in for a mouse-up or a key press.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;
using static PlanM.Tests.Ui;

namespace PlanM.Tests
{
    /// <summary>K3 routings: 金蝶工艺路线导入, K3工艺路线列表, KD工艺路线 and the routing viewer they open.</summary>
    public class K3_RoutingBillTests
    {
        /// <summary>
        /// The sheet's header row; Step fills its 14 values in this same order, so the two must
        /// change together.
        /// </summary>
        private static readonly string[] Head = { "工艺路线名称", "产品代码", "计量单位代码", "是否默认工艺", "工序代码", "工作中心代码",
            "时间单位", "运行时间", "加工数量", "工价", "标准资源数", "加资源增量", "减资源减量", "工序号" };
        private readonly string mater, unit, proc1, proc2, center;
        private readonly long materID, unitID, proc1ID, proc2ID, centerID;

        public K3_RoutingBillTests()
        {
            unitID = Db.Item("K3_Unit", out unit);
            materID = Db.Item("K3_Material", out mater);
            proc1ID = Db.Item("Gy_Process", out proc1);
            proc2ID = Db.Item("Gy_Process", out proc2);
            centerID = Db.Item("Gy_WorkCenter", out center);
        }

        /// <summary>A sheet row of a routing step.</summary>
        private object[] Step(string name, string proc, string centerNo, double qty, int procNo)
        {
            // Fixed values are the default flag 1, time unit 小时, run time 2, price 1.5, resources
            // 3, +1 and -1; only name, process, centre, quantity and step number vary.
            return new object[] { name, mater, unit, "1", proc, centerNo, "小时", 2, qty, 1.5, 3, 1, 1, procNo };
        }

        /// <summary>Writes the rows into sheet sSheet (a decoy sheet "1" before it), imports it from the menu, returns the messages.</summary>
        private static Ui Import(string sSheet, params object[][] rows)
        {
            // A unique temp file per call, so repeated imports never share a workbook.
            string path = Path.Combine(Path.GetTempPath(), "routing" + Guid.NewGuid().ToString("N") + ".xls");
            HSSFWorkbook book = new HSSFWorkbook();
            // Sheet 1 comes first with unrelated content, so a passing import shows that the form
            // reads the sheet named in txtHRemark rather than the first one.
            book.CreateSheet("1").CreateRow(0).CreateCell(0).SetCellValue("别的");
            ISheet sheet = book.CreateSheet(sSheet);
            IRow r = sheet.CreateRow(0);
            for (int c = 0; c < Head.Length; c++) r.CreateCell(c).SetCellValue(Head[c]);
            for (int i = 0; i < rows.Length; i++)
            {
                r = sheet.CreateRow(i + 1);
                // Every cell is written as text through ToString, numbers included: 4 becomes "4".
                for (int c = 0; c < rows[i].Length; c++) r.CreateCell(c).SetCellValue(rows[i][c].ToString());
            }
            using (FileStream fs = File.Create(path)) book.Write(fs);

            // The form is opened before the Ui exists; the Ui then carries the workbook path as
            // FileName, the same property the export test uses to choose where dc writes.
            Form form = Ui.OpenFromMenu("工艺路线", "金蝶工艺路线导入");
            Ui ui = new Ui { FileName = path };
            // The Ui is disposed when the block ends yet is still returned; callers read only its
            // Messages.
            using (ui)
            {
                ((TextBox)Ui.Field(form, "txtHRemark")).Text = sSheet;
                ((Button)Ui.Field(form, "button1")).PerformClick();
                // Every sheet row is loaded into grdmain, including rows that later fail
                // validation.
                Assert.Equal(rows.Length, Grid(form, "grdmain").Rows.Count);
                Ui.Click(form, "yl");
            }
            form.Close();
            return ui;
        }

        /// <summary>A routing of two steps (quantities 4 and 6) imported through the form; returns its number.</summary>
        private string NewRouting(out string name)
        {
            name = "路线" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Import("路线", Step(name, proc1, center, 4, 10), Step(name, proc2, center, 6, 20));
            // The name is random, so this lookup finds only this bill.
            return (string)Db.Value("select HBillNo from K3_RoutingBillMain where HName=@p0", name);
        }

        /// <summary>Opens K3工艺路线列表 from the menu; its query dialog is answered with 单据号 = billNo.</summary>
        private static Form OpenList(Ui ui, string billNo)
        {
            return ui.OpenList("工艺路线", "K3工艺路线列表", "单据号", billNo);
        }

        private static void Invoke(Form f, string method, object args)
        {
            // Finds a private instance method by name and invokes it as an event handler with the
            // form as sender.
            f.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new[] { f, args });
        }

        [Fact]
        public void ImportSavesTheChosenSheetAsOneRoutingWithItsSteps()
        {
            string name = "路线" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The second step names a process that does not exist; the import still saves that
            // step with HProcID 0, as asserted below.
            Ui ui = Import("路线", Step(name, proc1, center, 4, 10), Step(name, "NO-SUCH", center, 6, 20));
            Assert.Equal(new[] { "保存完毕！" }, ui.Messages);
            DataRow main = Db.Table("select * from K3_RoutingBillMain where HName=@p0", name).Rows[0];
            Assert.StartsWith("GYLX", (string)main["HBillNo"]);
            // Header values come from the first step (its process, centre and quantity 4.0),
            // together with HStandard true and the current year and period.
            Assert.Equal(new object[] { materID, unitID, proc1ID, centerID, true, 4.0, DateTime.Today.Year, DateTime.Today.Month },
                new[] { "HMaterID", "HUnitID", "HMainProcID", "HMainCenterID", "HStandard", "HMainWorkQty", "HYear", "HPeriod" }.Select(c => main[c]));
            DataTable lines = Db.Table("select * from K3_RoutingBillSub where HInterID=@p0 order by HEntryID", main["HInterID"]);
            Assert.Equal(new object[] { 1, proc1ID, centerID, 4f, 10, 2, 0L, 6f, 20 },
                new object[] { lines.Rows[0]["HEntryID"], lines.Rows[0]["HProcID"], lines.Rows[0]["HCenterID"], lines.Rows[0]["HWorkQty"],
                    lines.Rows[0]["HProcNo"], lines.Rows[1]["HEntryID"], lines.Rows[1]["HProcID"], lines.Rows[1]["HWorkQty"], lines.Rows[1]["HProcNo"] });
        }

        [Fact]
        public void AnUnknownCentreABadQuantityOrAClosedPeriodStopsTheImport()
        {
            string name = "路线" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Validation names the failing sheet row, counted from 1 after the header; here that
            // is the second step with its unknown centre.
            Assert.Equal(new[] { "第2行，工作中心不能为空" }, Import("路线", Step(name, proc1, center, 4, 10), Step(name, proc1, "NO-SUCH", 4, 20)).Messages);
            Assert.Equal(new[] { "第1行，加工数量不能为0或者小于0" }, Import("路线", Step(name, proc1, center, 0, 10)).Messages);
            // Closes the current period; the finally block reopens it even if the import throws,
            // so other tests can still save.
            Db.Run("update Xt_YearPeriod set HClosed=true where HYear=@p0 and HPeriod=@p1", DateTime.Today.Year, DateTime.Today.Month);
            Ui ui;
            try
            {
                ui = Import("路线", Step(name, proc1, center, 4, 10));
            }
            finally
            {
                Db.Run("update Xt_YearPeriod set HClosed=false where HYear=@p0 and HPeriod=@p1", DateTime.Today.Year, DateTime.Today.Month);
            }
            Assert.Equal(new[] { DateTime.Today.Year + "年" + DateTime.Today.Month + "期已结账，不能录入单据！" }, ui.Messages);
            // None of the three refused imports stored a routing under this name.
            Assert.Equal(0L, Db.Value("select count(*) from K3_RoutingBillMain where HName=@p0", name));
        }

        [Fact]
        public void ListQueriesRefreshesAndOpensTheSavedRoutingInTheViewer()
        {
            string name, other;
            string billNo = NewRouting(out name), otherNo = NewRouting(out other);
            using (Ui ui = new Ui())
            {
                Form list = OpenList(ui, billNo);
                // Two rows for one bill, because the list shows one row per step.
                Assert.Equal(2, Grid(list).RowCount);
                // ui.Query sets the answer for the query dialog that cx opens, so the list
                // switches to the other bill's two steps.
                ui.Query("单据号", otherNo);
                Ui.Click(list, "cx");
                Assert.Equal(new[] { otherNo, otherNo }, Grid(list).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["单据号"].Value));
                Ui.Click(list, "sx");
                // The refresh runs on timer1; once the timer stops, the reload is done and the
                // list again has two rows.
                Ui.Wait(() => !((Timer)Ui.Field(list, "timer1")).Enabled);
                Assert.Equal(2, Grid(list).RowCount);

                string shown = null;
                // Set directly in the database to check that the viewer shows the stored checker.
                Db.Run("update K3_RoutingBillMain set HChecker='审核员' where HBillNo=@p0", otherNo);
                ui.On("K3_RoutingBill", f =>
                {
                    DataGridView g = Grid(f);
                    // Cells 2, 5, 8 and 13 of the second step: step number 20, process, centre and
                    // quantity 6.
                    shown = string.Join("|", new[] { "txtHBillNo", "txtHName", "txtHMaterID", "txtHChecker" }.Select(c => Text(f, c))
                        .Concat(new[] { 2, 5, 8, 13 }.Select(c => Convert.ToString(g.Rows[1].Cells[c].Value))));
                    f.Close();
                });
                Ui.Click(list, "dj");
                Assert.Equal(otherNo + "|" + other + "|" + mater + "|审核员|20|测试" + proc2ID + "|测试" + centerID + "|6", shown);
                Assert.Empty(ui.Messages);
            }
        }

        [Fact]
        public void ViewerSetsUpPrintsAndPreviewsTheRouting()
        {
            string name;
            string billNo = NewRouting(out name);
            // Printing writes this text file; it is deleted first so that its contents come from
            // this run.
            string print = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print", "工艺路线.txt");
            File.Delete(print);
            using (Ui ui = new Ui())
            {
                Form list = OpenList(ui, billNo);
                string preview = null;
                Action<Form> pickTemplate = f => ((BLL.Gy_OpenTmp)f).cmdOK.PerformClick();
                ui.On("K3_RoutingBill", f =>
                {
                    Ui.Click(f, "set");
                    Ui.Click(f, "dy");
                    Ui.Click(f, "yl");
                    f.Close();
                });
                // One template handler for each of set, dy and yl, then the preview capture.
                ui.On("Gy_OpenTmp", pickTemplate).On("Gy_OpenTmp", pickTemplate).On("Gy_OpenTmp", pickTemplate)
                    .On("frmPreview", f => { preview = f.Controls[0].Text; f.Close(); });
                Ui.Click(list, "dj");
                string[] printed = File.ReadAllLines(print);
                // The printed file equals the preview line for line once carriage returns are
                // trimmed, and it has three lines: a header and the two steps.
                Assert.Equal(preview.Split('\n').Select(l => l.TrimEnd('\r')), printed);
                Assert.Equal(3, printed.Length);
                // The first step's record holds bill number, name, product, step number 10,
                // process and quantity 4, in that order.
                Assert.Equal(new[] { billNo, name, mater, "10", "测试" + proc1ID, "4" },
                    printed[1].Split('\t').Where(v => v == billNo || v == name || v == mater || v == "10" || v == "测试" + proc1ID || v == "4"));
            }
        }

        [Fact]
        public void KdRoutingsListTheLast30DaysFilterQuicklyAndShowTheStepsOfABill()
        {
            string name;
            string billNo = NewRouting(out name);
            using (Ui ui = new Ui())
            {
                Form q = Ui.OpenFromMenu("工艺路线", "KD工艺路线");
                // The form loads on timer1 when it opens; rows are checked only after the timer
                // stops.
                Ui.Wait(() => !((Timer)Ui.Field(q, "timer1")).Enabled);
                DataGridView g = Grid(q);
                Assert.Contains(billNo, g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["单据号"].Value));
                // The first load holds only bills dated within the last 30 days.
                Assert.All(g.Rows.Cast<DataGridViewRow>(), r => Assert.True((DateTime)r.Cells["日期"].Value >= DateTime.Today.AddDays(-30)));

                ComboBox status = (ComboBox)Ui.Field(q, "cmbHStatus");
                DateTimePicker from = (DateTimePicker)Ui.Field(q, "dtpHBDate"), to = (DateTimePicker)Ui.Field(q, "dtpHEDate");
                TextBox bill = (TextBox)Ui.Field(q, "txtHBillNo"), dept = (TextBox)Ui.Field(q, "txtHDeptID");
                Func<string> rows = () => string.Join(",", g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["单据号"].Value));
                bill.Text = billNo;
                string found = "";
                // A new routing is neither checked nor closed, so it appears under 全部, 未审核 and 未关闭
                // but not under 已审核 or 已关闭.
                foreach (string s in new[] { "全部", "未审核", "已审核", "未关闭", "已关闭" })
                {
                    status.Text = s;
                    Ui.Click(q, "btnOK");
                    found += s + ":" + rows() + ";";
                }
                Assert.Equal("全部:" + billNo + ";未审核:" + billNo + ";已审核:;未关闭:" + billNo + ";已关闭:;", found);

                status.Text = "全部";
                // A future date range and an unknown department each give no rows. With the dates
                // unticked and both text boxes empty, the form refuses with 没有输入条件!.
                from.Value = DateTime.Today.AddDays(1);
                to.Value = DateTime.Today.AddDays(2);
                Ui.Click(q, "btnOK");
                Assert.Equal("", rows());
                from.Value = DateTime.Today.AddDays(-1);
                to.Value = DateTime.Today;
                dept.Text = "没有的部门";
                Ui.Click(q, "btnOK");
                Assert.Equal("", rows());
                dept.Text = "";
                from.Checked = to.Checked = false;
                bill.Text = "";
                Ui.Click(q, "btnOK");
                Assert.Equal(new[] { "没有输入条件!" }, ui.Messages);

                bill.Text = billNo;
                from.Checked = to.Checked = true;
                Ui.Click(q, "btnOK");
                Assert.Equal(billNo, rows());
                g.CurrentCell = g.Rows[0].Cells["单据号"];
                // A left mouse-up on the bill's row loads its steps into grdSub; grdSum then
                // totals 4 + 6 = 10 in the 加工数量 column.
                Invoke(q, "grdMain_CellMouseUp", new DataGridViewCellMouseEventArgs(0, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                DataGridView sub = Grid(q, "grdSub");
                Assert.Equal(new object[] { "测试" + proc1ID, "测试" + proc2ID }, sub.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["工序"].Value));
                Assert.Equal(10.0, Convert.ToDouble(Grid(q, "grdSum").Rows[0].Cells[sub.Columns["加工数量"].Index].Value));

                // Alt+S checks the current bill and stamps the current user as HChecker, so the
                // 已审核 filter now finds it.
                Invoke(q, "K3_RoutingBillQuery_KeyDown", new KeyEventArgs(Keys.Alt | Keys.S));
                status.Text = "已审核";
                Ui.Click(q, "btnOK");
                Assert.Equal(billNo, rows());
                Assert.Equal(Pub_Class.ClsPub.CurUserName, Db.Value("select HChecker from K3_RoutingBillMain where HBillNo=@p0", billNo));
            }
        }

        [Fact]
        public void KdRoutingsOpenNewAndSavedBillsExportAndPreview()
        {
            string name;
            string billNo = NewRouting(out name);
            using (Ui ui = new Ui())
            {
                Form q = Ui.OpenFromMenu("工艺路线", "KD工艺路线");
                Ui.Wait(() => !((Timer)Ui.Field(q, "timer1")).Enabled);
                ((TextBox)Ui.Field(q, "txtHBillNo")).Text = billNo;
                Ui.Click(q, "btnOK");
                string shown = "";
                // Records the opened bill number and row 0's cell 5, the first step's process.
                Action<Form> show = f => { shown += ((TextBox)Ui.Field(f, "txtHBillNo")).Text + "|" + Grid(f).Rows[0].Cells[5].Value + ";"; f.Close(); };
                // One handler per opening: dj and Alt+C both open the selected bill, and xz opens
                // a new one with a fresh GYLX number.
                ui.On("K3_RoutingBill", show).On("K3_RoutingBill", show).On("K3_RoutingBill", show);
                Ui.Click(q, "dj");
                Invoke(q, "K3_RoutingBillQuery_KeyDown", new KeyEventArgs(Keys.Alt | Keys.C));
                Ui.Click(q, "xz");
                string[] opened = shown.Split(';');
                Assert.Equal(billNo + "|测试" + proc1ID, opened[0]);
                Assert.Equal(opened[0], opened[1]);
                Assert.StartsWith("GYLX", opened[2]);
                Assert.NotEqual(billNo, opened[2].Split('|')[0]);

                string preview = null;
                ui.On("Gy_OpenTmp", f => ((BLL.Gy_OpenTmp)f).cmdOK.PerformClick()).On("frmPreview", f => { preview = f.Controls[0].Text; f.Close(); });
                Ui.Click(q, "yl");
                string[] record = preview.Split('\n')[1].Split('\t');
                Assert.Equal(new[] { billNo, name, mater }, record.Where(v => v == billNo || v == name || v == mater));

                // Export (dc) writes to ui.FileName. Row 0 is the header, so row 1 holds the
                // bill's first step, and VisibleIndex turns a column into its position among the
                // visible columns.
                ui.FileName = Path.Combine(Path.GetTempPath(), "kdrouting" + Guid.NewGuid().ToString("N") + ".xls");
                Ui.Click(q, "dc");
                using (FileStream fs = File.OpenRead(ui.FileName))
                {
                    ISheet sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                    Assert.Equal(billNo, sheet.GetRow(1).GetCell(Ui.VisibleIndex(Grid(q), "单据号")).StringCellValue);
                    Assert.Equal(name, sheet.GetRow(1).GetCell(Ui.VisibleIndex(Grid(q), "工艺路线名称")).StringCellValue);
                }
                // No message appeared during any of these steps.
                Assert.Empty(ui.Messages);
            }
        }
    }
}
