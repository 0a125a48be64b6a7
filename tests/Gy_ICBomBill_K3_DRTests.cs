/*
 * Drives the K3 BOM import form end to end: Import writes a temporary .xls with the fixed column
 * headers in row 0 and one record per later row, loads it into the form and saves it. It returns
 * the Ui whose Messages hold the dialogs shown. The constructor creates a fresh unit, two
 * materials, a BOM group and a warehouse for each test, and BomOf finds what was saved for a
 * material.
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
    /// <summary>金蝶生产BOM导入: an .xls read by its header names becomes one K3 BOM.</summary>
    public class Gy_ICBomBill_K3_DRTests
    {
        private readonly string parent, child, unit, group, wh;
        private readonly long parentID, childID, unitID, groupID, whID;

        public Gy_ICBomBill_K3_DRTests()
        {
            unitID = Db.Item("K3_Unit", out unit);
            parentID = Db.Item("K3_Material", out parent);
            childID = Db.Item("K3_Material", out child);
            groupID = Db.Item("K3_ICBOMGroup", out group);
            whID = Db.Item("K3_Warehouse", out wh);
        }

        /// <summary>Writes the sheet (header row, then the rows), opens the import from the menu, chooses the file and presses 导入.</summary>
        private static Ui Import(params object[][] rows)
        {
            string path = Path.Combine(Path.GetTempPath(), "bomk3" + Guid.NewGuid().ToString("N") + ".xls");
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("1");
            string[] head = { "BOM组别代码", "物料代码", "计量单位代码", "数量", "成品率", "版本号", "状态", "图号", "跳层", "子项目类型",
                "用量", "常用单位用量", "损耗率", "仓库代码", "仓位代码", "工序代码", "备注1", "备注2", "备注3" };
            // Row 0 is the header, so the loop runs rows.Length + 1 times and sheet row i reads
            // rows[i - 1]. A shorter record gets blank cells: a 14-value record fills the columns
            // through 仓库代码 and leaves 仓位代码 to 备注3 empty.
            for (int i = 0; i <= rows.Length; i++)
            {
                IRow r = sheet.CreateRow(i);
                for (int c = 0; c < head.Length; c++)
                    r.CreateCell(c).SetCellValue(i == 0 ? head[c] : c < rows[i - 1].Length ? rows[i - 1][c].ToString() : "");
            }
            using (FileStream fs = File.Create(path)) book.Write(fs);
            Form form = Ui.OpenFromMenu("BOM", "金蝶生产BOM导入");
            Ui ui = new Ui { FileName = path };
            using (ui)
            {
                Ui.Click(form, "button1");
                // After loading, the grid must hold one row per record, so the rejections the
                // second test expects come from the click on yl, not from reading the file.
                Assert.Equal(rows.Length, Grid(form, "grdmain").Rows.Count);
                Ui.Click(form, "yl");
            }
            form.Close();
            return ui;
        }

        /// <summary>The BOM imported for the item (the test's own).</summary>
        private static long BomOf(long lMaterID)
        {
            // coalesce turns "no BOM" into 0, and max picks the latest when a material has
            // several.
            return Convert.ToInt64(Db.Value("select coalesce(max(HInterID),0) from Gy_ICBomBill_K3 where HMaterID=@p0", lMaterID));
        }

        [Fact]
        public void ImportSavesOneBomOfTheFirstRowsItemWithALinePerRowBelowIt()
        {
            // The first record names the BOM's own item and becomes the header; each later record
            // becomes one line, here child with 用量 3 and 损耗率 0.5.
            Ui ui = Import(new object[] { group, parent, unit, 1, 98, "V1", "", "", "否", "", 0, 0, 0, wh },
                           new object[] { group, child, unit, 1, 98, "V1", "", "", "否", "普通件", 3, 3, 0.5, wh });
            Assert.Equal(new[] { "保存完毕！" }, ui.Messages);
            DataRow main = Db.Table("select * from Gy_ICBomBill_K3 where HInterID=@p0", BomOf(parentID)).Rows[0];
            // The values are boxed and compared with Equals, so each literal's type must match its
            // column's type: 1.0 is a double for HQty and 98f a float for HProdRate. HParentID
            // holds the BOM group's id.
            Assert.Equal(new object[] { "EXCEL导入", groupID, parentID, unitID, 1.0, 98f, "V1", DateTime.Today.Year, DateTime.Today.Month },
                new[] { "HRemark", "HParentID", "HMaterID", "HUnitID", "HQty", "HProdRate", "HVersion", "HYear", "HPeriod" }.Select(c => main[c]));
            Assert.StartsWith("BOM", (string)main["HBillNo"]);
            DataTable lines = Db.Table("select * from Gy_ICBomBillSub_K3 where HInterID=@p0", BomOf(parentID));
            Assert.Single(lines.Rows);
            Assert.Equal(new object[] { childID, unitID, 3.0, 0.5f, whID, "普通件" },
                new[] { "HMaterID", "HUnitID", "HQty", "HWasteRate", "HWhID", "HChildType" }.Select(c => lines.Rows[0][c]));
        }

        [Fact]
        public void UnknownItemOrWarehouseOrAClosedPeriodStopsTheImport()
        {
            Ui ui = Import(new object[] { group, child, unit, 1, 100, "", "", "", "", "", 1, 1, 0, wh },
                           new object[] { group, child, unit, 1, 100, "", "", "", "", "", 1, 1, 0, "NO-SUCH" });
            // An unknown warehouse code is reported as an empty warehouse, and the second record
            // is numbered 第1行.
            Assert.Equal(new[] { "第1行，仓库不能为空！" }, ui.Messages);
            ui = Import(new object[] { group, child, unit, 1, 100, "", "", "", "", "", 1, 1, 0, wh },
                        new object[] { group, "NO-SUCH", unit, 1, 100, "", "", "", "", "", 1, 1, 0, wh });
            Assert.Equal(new[] { "第1行，物料或计量单位不存在！" }, ui.Messages);
            // Closing the current period makes the next import refuse to save. The finally block
            // reopens it even when Import's assertion throws, so later tests can still save.
            Db.Run("update Xt_YearPeriod set HClosed=true where HYear=@p0 and HPeriod=@p1", DateTime.Today.Year, DateTime.Today.Month);
            try
            {
                ui = Import(new object[] { group, child, unit, 1, 100, "", "", "", "", "", 1, 1, 0, wh });
            }
            finally
            {
                Db.Run("update Xt_YearPeriod set HClosed=false where HYear=@p0 and HPeriod=@p1", DateTime.Today.Year, DateTime.Today.Month);
            }
            Assert.Equal(new[] { DateTime.Today.Year + "年" + DateTime.Today.Month + "期已结账，不能录入单据！" }, ui.Messages);
            // All three imports used child as the header item, so a zero count shows that none of
            // them saved a BOM.
            Assert.Equal(0L, Convert.ToInt64(Db.Value("select count(*) from Gy_ICBomBill_K3 where HMaterID=@p0", childID)));
        }
    }
}
