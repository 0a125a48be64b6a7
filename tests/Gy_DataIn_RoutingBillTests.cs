/*
 * Drives the two routing-import forms end to end: each test writes .xls sheets with NPOI into the
 * temp folder, hands one to the form's path button, clicks the import button, then reads
 * Gy_RoutingBillMain and Gy_RoutingBillSub back through Db. The constructor gives each test a
 * fresh unit, two materials carrying that unit, two processes, a work centre, a Gy_ProcMul row and
 * a Gy_LineCenter row. Sheet rows name the product by its number, and the other rows by the
 * "测试"+id names Db.Item gives them.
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
    /// <summary>工艺路线导入 and 工艺路线导入（新）: an .xls of several products' steps becomes one approved routing per product.</summary>
    public class Gy_DataIn_RoutingBillTests
    {
        /// <summary>
        /// Head holds the eight titles of 工艺路线导入 in the order Row lays out its values. HeadNew
        /// appends the thirteen titles of 工艺路线导入（新）, giving 21 columns, one for each value of Row;
        /// the last test renames one of them so that the sheet is turned away.
        /// </summary>
        private static readonly string[] Head = { "产品代码", "工序", "工作中心", "产能", "开工余量", "开工固天", "小时工资", "单个工价" };
        private static readonly string[] HeadNew = Head.Concat(new[] { "工段", "产线", "人数", "产线产能", "产线人数", "模具编号", "换模时间",
            "周转箱标准", "周转箱", "暂放区", "生产周期", "固定生产天数", "工序类型" }).ToArray();
        /// <summary>
        /// Filled by the constructor. xUnit builds a new instance for each [Fact], so every test
        /// gets its own materials, processes and centres.
        /// </summary>
        private readonly string materA, materB, unit;
        private readonly long materAID, materBID, unitID, proc1ID, proc2ID, centerID, sectID, lineID;

        public Gy_DataIn_RoutingBillTests()
        {
            string s;
            unitID = Db.Item("K3_Unit", out unit);
            materAID = Db.Item("K3_Material", out materA);
            materBID = Db.Item("K3_Material", out materB);
            // Both materials get the unit because the routing head is expected to carry the
            // product's HUnitID and HUnitNumber, which the first test checks.
            Db.Run("update K3_Material set HUnitID=@p0,HUnitNumber=@p1 where HItemID in (@p2,@p3)", unitID, unit, materAID, materBID);
            // The numbers of these rows are thrown away: the sheets refer to processes, centres,
            // sections and lines only through their names.
            proc1ID = Db.Item("Gy_Process", out s);
            proc2ID = Db.Item("Gy_Process", out s);
            centerID = Db.Item("Gy_WorkCenter", out s);
            sectID = Db.Item("Gy_ProcMul", out s);
            lineID = Db.Item("Gy_LineCenter", out s);
        }

        /// <summary>A sheet row: product, process, centre (by name), capacity, then the new import's section, line and the rest.</summary>
        private static object[] Row(string mater, long proc, long center, double qty, string sect = "", string line = "")
        {
            // The 21 values follow HeadNew: qty goes under 产能, then 开工余量 2, 开工固天 3, 小时工资 1.5 and
            // 单个工价 0.5. After sect and line come 人数 4, 产线产能 50, 产线人数 5, 模具编号 "M1" at index 13,
            // 换模时间 0.25, and so on up to 工序类型 "主工序". Sheet writes only head.Length cells, so with
            // Head the last 13 values are dropped. Passing -1 for proc gives the name "测试-1",
            // which matches no process.
            return new object[] { mater, "测试" + proc, "测试" + center, qty, 2, 3, 1.5, 0.5, sect, line, 4, 50, 5, "M1", 0.25, "S", "箱", "A区", 1, 2, "主工序" };
        }

        /// <summary>Writes Sheet1 of a new .xls with the given titles.</summary>
        private static string Sheet(string[] head, params object[][] rows)
        {
            // A new Guid for each file keeps every sheet distinct, so an import never reads a file
            // left by an earlier run.
            string path = Path.Combine(Path.GetTempPath(), "gyrouting" + Guid.NewGuid().ToString("N") + ".xls");
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            IRow r = sheet.CreateRow(0);
            for (int c = 0; c < head.Length; c++) r.CreateCell(c).SetCellValue(head[c]);
            for (int i = 0; i < rows.Length; i++)
            {
                r = sheet.CreateRow(i + 1);
                // Every value goes in as a string cell through ToString, so numbers such as 1.5
                // reach the import as text. Row i of rows lands on sheet row i+1, under the
                // titles.
                for (int c = 0; c < head.Length; c++) r.CreateCell(c).SetCellValue(rows[i][c].ToString());
            }
            // The workbook is written and its stream closed before the path is returned, so the
            // file is complete when the form opens it.
            using (FileStream fs = File.Create(path)) book.Write(fs);
            return path;
        }

        /// <summary>Chooses the file with the path button and presses 导入.</summary>
        private static void Run(Ui ui, Form form, string path)
        {
            // ui.FileName is set before the path button is clicked so that the button takes this
            // sheet's path.
            ui.FileName = path;
            Ui.Click(form, "cmdHPath");
            Ui.Click(form, "dr");
        }

        private static DataTable Routings(long materID)
        {
            return Db.Table("select * from Gy_RoutingBillMain where HMaterID=@p0", materID);
        }

        private static DataTable Lines(long materID)
        {
            // Returns the lines of every routing of the material, joined through HInterID and
            // ordered by HEntryID. When a product has two routings, their lines come back
            // together, which is why the later asserts sort the quantities.
            return Db.Table("select s.* from Gy_RoutingBillSub s join Gy_RoutingBillMain m on m.HInterID=s.HInterID where m.HMaterID=@p0 order by s.HEntryID", materID);
        }

        /// <summary>
        /// The first two runs have 追加 (checkadd) off. The second sheet's A block replaces A's
        /// earlier routing, so A keeps a single routing of two lines (entries 0 and 1, quantities
        /// 10 and 20), and B gets one line of 30. The completion message counts routings rather
        /// than rows: three rows for two products give 共2个.
        /// </summary>
        [Fact]
        public void ImportSavesAnApprovedRoutingPerProductReplacingItsOldOnesOrBesideThemWhenAppending()
        {
            using (Ui ui = new Ui())
            {
                Form form = Ui.OpenFromMenu("工艺路线", "工艺路线导入");
                CheckBox append = (CheckBox)Ui.Field(form, "checkadd");
                append.Checked = false;
                Run(ui, form, Sheet(Head, Row(materA, proc1ID, centerID, 5)));
                Run(ui, form, Sheet(Head, Row(materA, proc1ID, centerID, 10), Row(materA, proc2ID, centerID, 20), Row(materB, proc2ID, centerID, 30)));
                Assert.Equal(new[] { "导入完毕:共1个工艺路线", "导入完毕:共2个工艺路线" }, ui.Messages);
                string op = Pub_Class.ClsPub.CurUserName;
                DataRow a = Routings(materAID).Rows.Cast<DataRow>().Single();
                // HChecker equals the current user's name, which shows that the routing is saved
                // already approved.
                Assert.Equal(new object[] { materA, unitID, unit, op }, new[] { "HMaterNumber", "HUnitID", "HUnitNumber", "HChecker" }.Select(c => a[c]));
                DataTable lines = Lines(materAID);
                // Each line is checked as entry:process:centre:产能:开工余量:开工固天:HFixPrice, for example
                // "0:"+proc1ID+":"+centerID+":10:2:3:1.5". So Row's 小时工资 value of 1.5 is expected
                // in HFixPrice.
                Assert.Equal(new[] { "0:" + proc1ID + ":" + centerID + ":10:2:3:1.5", "1:" + proc2ID + ":" + centerID + ":20:2:3:1.5" },
                    lines.Rows.Cast<DataRow>().Select(r => string.Join(":", new[] { "HEntryID", "HProcID", "HCenterID", "HWorkQty", "HBeginFixQty", "HBeginDayQty", "HFixPrice" }.Select(c => r[c]))));
                Assert.Equal(op, Routings(materBID).Rows.Cast<DataRow>().Single()["HChecker"]);
                // B's line is compared with 30f, so HWorkQty comes back as a float.
                Assert.Equal(new object[] { 0, 30f }, new[] { "HEntryID", "HWorkQty" }.Select(c => Lines(materBID).Rows[0][c]));
                // grdMain holds no rows once the import is done.
                Assert.Equal(0, Grid(form, "grdMain").RowCount);
                // A product met again further down is not deleted by its own later block; with 追加 the old routings stay.
                Run(ui, form, Sheet(Head, Row(materB, proc1ID, centerID, 40), Row(materA, proc1ID, centerID, 50), Row(materB, proc2ID, centerID, 60)));
                append.Checked = true;
                Run(ui, form, Sheet(Head, Row(materA, proc2ID, centerID, 70)));
                // The B, A, B sheet runs with 追加 off: B's old line of 30 is gone and both B blocks
                // survive as 40 and 60. A's 50 survives the later run with 追加 on, which adds 70
                // beside it.
                Assert.Equal(new[] { "40", "60" }, Lines(materBID).Rows.Cast<DataRow>().Select(r => r["HWorkQty"].ToString()).OrderBy(q => q));
                Assert.Equal(new[] { "50", "70" }, Lines(materAID).Rows.Cast<DataRow>().Select(r => r["HWorkQty"].ToString()).OrderBy(q => q));
            }
        }

        /// <summary>
        /// Same flow for 工艺路线导入（新）, which also fills the section, the line and the other extra
        /// columns. It records HUseMan as well as HChecker, and both equal the current user on
        /// every bill.
        /// </summary>
        [Fact]
        public void NewImportKeepsSectionLineAndUserOfEveryBillRestartsEntriesOnEachRunAndAppendsOrReplaces()
        {
            using (Ui ui = new Ui())
            {
                Form form = Ui.OpenFromMenu("工艺路线", "工艺路线导入（新）");
                ((CheckBox)Ui.Field(form, "checkadd")).Checked = false;
                Run(ui, form, Sheet(HeadNew, Row(materA, proc1ID, centerID, 5, "测试" + sectID, "测试" + lineID), Row(materB, proc1ID, centerID, 6)));
                object firstUser = Routings(materAID).Rows[0]["HUseMan"];
                Run(ui, form, Sheet(HeadNew, Row(materA, proc1ID, centerID, 10, "测试" + sectID, "测试" + lineID), Row(materA, proc2ID, centerID, 20),
                    Row(materB, proc2ID, centerID, 30)));
                Assert.Equal(new[] { "导入完毕:共2个工艺路线", "导入完毕:共2个工艺路线" }, ui.Messages);
                string op = Pub_Class.ClsPub.CurUserName;
                Assert.Equal(op, firstUser);
                Assert.Equal(new[] { op + "," + op, op + "," + op }, new[] { materAID, materBID }.Select(m =>
                    string.Join(",", Routings(m).Rows.Cast<DataRow>().Single()["HUseMan"], Routings(m).Rows[0]["HChecker"])));
                DataTable lines = Lines(materAID);
                Assert.Equal(new object[] { 0, sectID, lineID, "M1", "主工序", 4.0, 50.0, 5.0, 0.25, 1.0, 2.0, 1, 0L, 0L },
                    new[] { "HEntryID", "HProcID_S", "HCenterID_S", "HMouldNo", "HProcType", "HSubStdEmpQty", "HWorkQty_S", "HSubStdEmpQty_S",
                        "HChangeMould", "HMyWorkDays", "HMyFixWorkDays" }.Select(c => lines.Rows[0][c])
                        .Concat(new[] { "HEntryID", "HProcID_S", "HCenterID_S" }.Select(c => lines.Rows[1][c])));
                // B's only line also starts at entry 0, so numbering restarts for each bill.
                Assert.Equal(0, Lines(materBID).Rows[0]["HEntryID"]);
                Run(ui, form, Sheet(HeadNew, Row(materB, proc1ID, centerID, 40), Row(materA, proc1ID, centerID, 50), Row(materB, proc2ID, centerID, 60)));
                ((CheckBox)Ui.Field(form, "checkadd")).Checked = true;
                Run(ui, form, Sheet(HeadNew, Row(materA, proc2ID, centerID, 70)));
                // As in the first test, B, A, B without 追加 leaves B with two routings and A with
                // one, and the appended run gives A its second.
                Assert.Equal(new[] { 2, 2 }, new[] { materAID, materBID }.Select(m => Routings(m).Rows.Count));
                // A bill that fails to save (its 模具编号 is longer than the column) leaves the product's routings in place.
                ((CheckBox)Ui.Field(form, "checkadd")).Checked = false;
                object[] tooLong = Row(materA, proc1ID, centerID, 80);
                // Index 13 of Row is 模具编号, and 81 characters are written there.
                tooLong[13] = new string('M', 81);
                Run(ui, form, Sheet(HeadNew, tooLong, Row(materB, proc1ID, centerID, 90)));
                // After the failing run, both products still have two routings.
                Assert.Equal(new[] { 2, 2 }, new[] { materAID, materBID }.Select(m => Routings(m).Rows.Count));
            }
        }

        /// <summary>
        /// Names that match no row are reported in an ErrMsgBox and no routing is saved. A sheet
        /// missing one of the new import's titles is turned away with a message naming that title.
        /// </summary>
        [Fact]
        public void RowsWithUnknownProcessCentreSectionOrLineOrAMissingTitleAreReportedAndNothingIsSaved()
        {
            using (Ui ui = new Ui())
            {
                string[] errors = new string[2];
                // Each run's handler writes to its own slot of errors and closes the box.
                ui.On("ErrMsgBox", f => { errors[0] = ((Pub_Control.ErrMsgBox)f).txtHErrMsg.Text; f.Close(); });
                Run(ui, Ui.OpenFromMenu("工艺路线", "工艺路线导入"), Sheet(Head, Row(materA, proc1ID, centerID, 5), Row(materA, -1, -2, 5), Row(materB, -1, centerID, 5)));
                ui.On("ErrMsgBox", f => { errors[1] = ((Pub_Control.ErrMsgBox)f).txtHErrMsg.Text; f.Close(); });
                Run(ui, Ui.OpenFromMenu("工艺路线", "工艺路线导入（新）"), Sheet(HeadNew, Row(materA, proc1ID, centerID, 5, "无此工段", "无此产线"),
                    Row(materB, proc1ID, -2, 5)));
                // Three rows give two lines: row 2's unknown process and centre. Row 3's unknown
                // process 测试-1 repeats a name already reported and adds no line. In the second
                // sheet, the blank section and line of B's row are not reported.
                Assert.Equal("[测试-1]工序不存在\r\n[测试-2]工作中心不存在\r\n", errors[0]);
                Assert.Equal("[无此工段]工段不存在\r\n[无此产线]产线不存在\r\n[测试-2]工作中心不存在\r\n", errors[1]);
                // No completion message is shown for either run.
                Assert.Empty(ui.Messages);
                // 生产周期 is renamed 周期 so that exactly one expected title is missing.
                Run(ui, Ui.OpenFromMenu("工艺路线", "工艺路线导入（新）"), Sheet(HeadNew.Select(h => h == "生产周期" ? "周期" : h).ToArray(),
                    Row(materA, proc1ID, centerID, 5)));
                Assert.Equal(new[] { "没有找到【生产周期】的标题" }, ui.Messages);
                // Neither product has a routing after all three runs.
                Assert.Equal(0, Routings(materAID).Rows.Count + Routings(materBID).Rows.Count);
            }
        }
    }
}
