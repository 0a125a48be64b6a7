/*
 * Tests for 金蝶预测单导入, which turns an .xls into one forecast order. Import writes a sheet with a
 * fixed header row and one row per object array, then opens the import form. It gives the Ui the
 * file path, presses button1 and checks that grdmain holds one row per data row, then presses yl
 * and returns the Ui so its Messages can be checked. Saved data is found through the test's
 * material, which is why LastBill searches lines by HMaterID.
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
    /// <summary>金蝶预测单导入: an .xls becomes one forecast order.</summary>
    public class Sc_PPOrderBill_K3_DRTests
    {
        private readonly string cus, mater, unit;
        private readonly long cusID, materID, unitID;

        public Sc_PPOrderBill_K3_DRTests()
        {
            cusID = Db.Item("K3_Customer", out cus);
            unitID = Db.Item("K3_Unit", out unit);
            materID = Db.Item("K3_Material", out mater);
        }

        /// <summary>Writes the sheet, opens the import from the menu, chooses the file and presses 导入.</summary>
        private static Ui Import(params object[][] rows)
        {
            // A Guid in the name keeps every import on its own new file.
            string path = Path.Combine(Path.GetTempPath(), "pporder" + Guid.NewGuid().ToString("N") + ".xls");
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("1");
            string[] head = { "客户代码", "物料代码", "计量单位代码", "数量", "预测开始日期", "预测截至日期" };
            IRow r = sheet.CreateRow(0);
            for (int c = 0; c < head.Length; c++) r.CreateCell(c).SetCellValue(head[c]);
            for (int i = 0; i < rows.Length; i++)
            {
                r = sheet.CreateRow(i + 1);
                // Every value, including quantity and dates, is written as text. So the import has
                // to read 25 as the number 25.0 and "yyyy-MM-dd" as a date.
                for (int c = 0; c < rows[i].Length; c++) r.CreateCell(c).SetCellValue(rows[i][c].ToString());
            }
            using (FileStream fs = File.Create(path)) book.Write(fs);

            // The form is opened before the Ui is created. The Ui is then given FileName before
            // button1 is clicked.
            Form form = Ui.OpenFromMenu("生产计划", "金蝶预测单导入");
            Ui ui = new Ui { FileName = path };
            using (ui)
            {
                ((Button)Ui.Field(form, "button1")).PerformClick();
                // grdmain already holds bad rows at this point. The checks that produce the
                // refusal messages only show up after yl.
                Assert.Equal(rows.Length, Grid(form, "grdmain").Rows.Count);
                ((ToolStripButton)Ui.Field(form, "yl")).PerformClick();
            }
            return ui;
        }

        /// <summary>The bill the import made: the one holding this test's material.</summary>
        private long LastBill()
        {
            // coalesce gives 0 when no line with this material exists, which the failure test
            // relies on.
            return Convert.ToInt64(Db.Value("select coalesce(max(HInterID),0) from Sc_PPOrderBillSub_K3 where HMaterID=@p0", materID));
        }

        [Fact]
        public void ImportSavesOneBillWithALineForEachRow()
        {
            string begin = DateTime.Today.ToString("yyyy-MM-dd"), end = DateTime.Today.AddDays(9).ToString("yyyy-MM-dd");
            Ui ui = Import(new object[] { cus, mater, unit, 25, begin, end });

            // A successful import must produce exactly one message.
            Assert.Equal(new[] { "保存完毕！" }, ui.Messages);
            DataRow main = Db.Table("select * from Sc_PPOrderBillMain_K3 where HInterID=@p0", LastBill()).Rows[0];
            Assert.Equal("EXCEL导入", main["HRemark"]);
            Assert.StartsWith("YC", (string)main["HBillNo"]);
            // HYear and HPeriod must be today's year and month, the same pair the closed-period
            // check looks up in Xt_YearPeriod.
            Assert.Equal(DateTime.Today.Year, main["HYear"]);
            Assert.Equal(DateTime.Today.Month, main["HPeriod"]);
            DataTable lines = Db.Table("select * from Sc_PPOrderBillSub_K3 where HInterID=@p0", LastBill());
            Assert.Single(lines.Rows);
            Assert.Equal(new object[] { cusID, materID, unitID, 25.0, DateTime.Today, DateTime.Today.AddDays(9) },
                new[] { "HCusID", "HMaterID", "HUnitID", "HQty", "HBeginDate", "HEndDate" }.Select(c => lines.Rows[0][c]));
        }

        [Fact]
        public void UnknownMaterialOrUnitNoRowsStartDateBeforeTodayOrClosedPeriodStopsTheImport()
        {
            string end = DateTime.Today.AddDays(9).ToString("yyyy-MM-dd");
            // The bad material is in the second data row, sheet row index 2, and is reported as
            // 第2行. The valid first row is not saved either.
            Assert.Equal(new[] { "第2行，物料或计量单位不存在！" }, Import(new object[] { cus, mater, unit, 1, DateTime.Today.AddDays(2).ToString("yyyy-MM-dd"), end },
                new object[] { cus, "NO-SUCH", unit, 5, DateTime.Today.AddDays(2).ToString("yyyy-MM-dd"), end }).Messages);
            // An empty sheet still passes the grdmain row check with zero rows and is refused at
            // yl.
            Assert.Equal(new[] { "没有可导入的数据" }, Import().Messages);
            Ui ui = Import(new object[] { cus, mater, unit, 1, DateTime.Today.AddDays(2).ToString("yyyy-MM-dd"), end },
                           new object[] { cus, mater, unit, 1, DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"), end });
            // One row starting yesterday is enough to refuse the whole sheet.
            Assert.Equal(new[] { "预测开始日期不能小于单据日期！" }, ui.Messages);

            // The current period is closed only for this import. The finally block reopens it even
            // if Import throws, so later tests can still save.
            Db.Run("update Xt_YearPeriod set HClosed=true where HYear=@p0 and HPeriod=@p1", DateTime.Today.Year, DateTime.Today.Month);
            try
            {
                ui = Import(new object[] { cus, mater, unit, 1, DateTime.Today.AddDays(2).ToString("yyyy-MM-dd"), end });
            }
            finally
            {
                Db.Run("update Xt_YearPeriod set HClosed=false where HYear=@p0 and HPeriod=@p1", DateTime.Today.Year, DateTime.Today.Month);
            }
            Assert.Equal(new[] { DateTime.Today.Year + "年" + DateTime.Today.Month + "期已结账，不能录入单据！" }, ui.Messages);
            // None of the four refused imports may leave a line with this material, so each
            // refusal saves nothing.
            Assert.Equal(0, LastBill());
        }
    }
}
