/*
 * Reads one sheet of a chosen Excel workbook into a DataTable shown read-only in grdmain, then
 * turns the grid into a single routing bill and saves it with AddBill. A file must be loaded
 * through button1_Click_1 before the import button does anything, since WriteClass reads only the
 * grid. WriteClass takes the bill number from a stored procedure and the year and period from
 * today's date. It fills the header from grid row 0 and adds one detail entry per grid row. The
 * four lookup objects resolve codes to IDs and are shared by the header and every row, and the
 * first bad row stops the whole import before anything is saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Model;
using DAL;
using Pub_Class;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace PlanM
{
    public partial class K3_RoutingBill_DR : Form
    {
        public K3_RoutingBill_DR()
        {
            InitializeComponent();
        }

        #region  变量声明
        /// <summary>
        /// Dispose in the designer half disposes this only when it is non-null, and nothing here
        /// assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Each GetInfoByNumber call refills that object's omodel, so HItemID is read right after a
        /// successful call and belongs to the last code looked up.
        /// </summary>
        private ClsK3_Material_View oMater = new ClsK3_Material_View();
        private ClsK3_Unit_View oUnit = new ClsK3_Unit_View();
        private ClsGy_Process_View oProc = new ClsGy_Process_View();
        private ClsGy_WorkCenter_View oCenter = new ClsGy_WorkCenter_View();

        private string fileName = null; // 文件名
        /// <summary>
        /// Set by ExcelToDataTable on each read; fs holds the stream only while its using block
        /// runs.
        /// </summary>
        private IWorkbook workbook = null;
        private FileStream fs = null;
        private bool disposed;
        #endregion

        #region 初始化加载
        private void initHeadCaption()
        {
        }
        #endregion

        /// <summary>
        /// 导入按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void yl_Click(object sender, EventArgs e)
        {
            WriteClass();   //开始写入
        }

        /// <summary>
        /// 写入工艺路线单
        /// </summary>
        public void WriteClass()
        {
            ClsK3_RoutingBill ocls = new ClsK3_RoutingBill();
            // Grid rows here are data rows only, since AllowUserToAddRows is false, so 0 means no
            // sheet was loaded or the sheet had no data rows.
            if (grdmain.Rows.Count == 0)
            {
                MessageBox.Show("没有可导入的数据", "提示"); return;
            }
            SQLHelper.ClsCNK3 DContro = new SQLHelper.ClsCNK3();
            // The first column of the first row of the first returned table becomes HBillNo below.
            DataSet objdsa = DContro.RunProcReturn("exec HX_GetICBillNo 1, '3301'", "t_billcodeby");

            string sMsg = ""; int iYear = 0, iPeriod = 0;
            // Year and period come from today's date, and cmbHYear and cmbHPeriod are not read. On
            // false, sMsg carries the reason and nothing is built or saved.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod(DateTime.Now, ref iYear, ref iPeriod, ref sMsg))
            {
                MessageBox.Show(sMsg, "提示"); return;
            }

            #region 表头信息

            //表头-工艺路线名称,产品代码,主计量单位,是否默认工艺,工序代码,工作中心代码,时间单位,运行时间,加工数量,工价,标准资源数,加资源增量,减资源减量
            int iName = DBUtility.Gy_BaseFun.Fun_GetCol("工艺路线名称", this.grdmain);
            // Fun_GetCol finds columns by header text, and the DataTable columns take their names
            // from the sheet's first row, so these texts must match the Excel headers exactly.
            int iMaterNO = DBUtility.Gy_BaseFun.Fun_GetCol("产品代码", this.grdmain);
            // The unit column is looked up by the header 计量单位代码.
            int iUnitNO = DBUtility.Gy_BaseFun.Fun_GetCol("计量单位代码", this.grdmain);
            int iStand = DBUtility.Gy_BaseFun.Fun_GetCol("是否默认工艺", this.grdmain);
            int iHProcNO = DBUtility.Gy_BaseFun.Fun_GetCol("工序代码", this.grdmain);
            int iHCenterNO = DBUtility.Gy_BaseFun.Fun_GetCol("工作中心代码", this.grdmain);
            int iTimeAtom = DBUtility.Gy_BaseFun.Fun_GetCol("时间单位", this.grdmain);
            int iTime = DBUtility.Gy_BaseFun.Fun_GetCol("运行时间", this.grdmain);
            int iPQty = DBUtility.Gy_BaseFun.Fun_GetCol("加工数量", this.grdmain);
            int iPrice = DBUtility.Gy_BaseFun.Fun_GetCol("工价", this.grdmain);
            int iStandR = DBUtility.Gy_BaseFun.Fun_GetCol("标准资源数", this.grdmain);
            int iAddR = DBUtility.Gy_BaseFun.Fun_GetCol("加资源增量", this.grdmain);
            int iLessR = DBUtility.Gy_BaseFun.Fun_GetCol("减资源减量", this.grdmain);

            ocls.omodel.HYear = iYear;
            ocls.omodel.HPeriod = iPeriod;
            ocls.omodel.HDate = DateTime.Now;
            // Header fields come only from grid row 0, so the first Excel data row sets the name,
            // product, unit, default flag and main operation for the whole bill. An empty grid was
            // stopped above.
            ocls.omodel.HBillNo = objdsa.Tables[0].Rows[0][0].ToString().Trim();
            //获取物料信息
            if (oMater.GetInfoByNumber(ClsPub.isStrNull(grdmain.Rows[0].Cells[iMaterNO].Value)))
            {
                // An unknown product code leaves HMaterID at 0 instead of stopping the import.
                ocls.omodel.HMaterID = oMater.omodel.HItemID;
            }
            else
            {
                ocls.omodel.HMaterID = 0;
            }
            //获取计量单位
            if (oUnit.GetInfoByNumber(ClsPub.isStrNull(grdmain.Rows[0].Cells[iUnitNO].Value)))
            {
                ocls.omodel.HUnitID = oUnit.omodel.HItemID;
            }
            else
            {
                ocls.omodel.HUnitID = 0;
            }
            //获取单据第一工序信息
            if (oProc.GetInfoByNumber(ClsPub.isStrNull(grdmain.Rows[0].Cells[iHProcNO].Value)))
            {
                ocls.omodel.HMainProcID = oProc.omodel.HItemID;
            }
            else
            {
                ocls.omodel.HMainProcID = 0;
            }
            //获取单据第一工序的工作中心信息
            if (oCenter.GetInfoByNumber(ClsPub.isStrNull(grdmain.Rows[0].Cells[iHCenterNO].Value)))
            {
                // An unknown center gives 0 here, but the same cell is checked again for detail
                // row 0 below, and that check stops the import.
                ocls.omodel.HMainCenterID = oCenter.omodel.HItemID;
            }
            else
            {
                ocls.omodel.HMainCenterID = 0;
            }

            ocls.omodel.HName = ClsPub.isStrNull(grdmain.Rows[0].Cells[iName].Value);
            // Text cells are converted through the ClsPub helpers into bool, long, double and
            // single fields.
            ocls.omodel.HStandard = ClsPub.isBool(grdmain.Rows[0].Cells[iStand].Value);
            ocls.omodel.HMainTimeUnit = ClsPub.isStrNull(grdmain.Rows[0].Cells[iTimeAtom].Value);
            ocls.omodel.HMainUnitTime = ClsPub.isLong(grdmain.Rows[0].Cells[iTime].Value);
            ocls.omodel.HMainWorkQty = ClsPub.isDoule(grdmain.Rows[0].Cells[iPQty].Value);
            ocls.omodel.HMainPrice = ClsPub.isDoule(grdmain.Rows[0].Cells[iPrice].Value);
            ocls.omodel.HStdSourceQty = ClsPub.isSingle(grdmain.Rows[0].Cells[iStandR].Value);
            ocls.omodel.HAddSourceRate = ClsPub.isSingle(grdmain.Rows[0].Cells[iAddR].Value);
            ocls.omodel.HDelSourceRate = ClsPub.isSingle(grdmain.Rows[0].Cells[iLessR].Value);
            ocls.omodel.HRemark = "EXCEL导入";

            #endregion

            #region 表体信息
            // These find the same columns as the header lookups, so row 0 supplies both the header
            // values and the first detail entry.
            int iPQty_D = DBUtility.Gy_BaseFun.Fun_GetCol("加工数量", this.grdmain);
            int iProcNo_D = DBUtility.Gy_BaseFun.Fun_GetCol("工序号", this.grdmain);
            int iHProcNO_D = DBUtility.Gy_BaseFun.Fun_GetCol("工序代码", this.grdmain);
            int iHCenterNO_D = DBUtility.Gy_BaseFun.Fun_GetCol("工作中心代码", this.grdmain);

            // Declared outside the loop but set on every path of each iteration, so no value
            // carries over between rows.
            long iPorc = 0; long iCenter = 0;
            ocls.DetailColl = new List<ClsK3_RoutingBillSub>();
            for (int j = 0; j <= grdmain.Rows.Count - 1; j++)
            {
                ClsK3_RoutingBillSub ocls_D = new ClsK3_RoutingBillSub();
                // Entry IDs follow grid order from 1, so grid row 0 becomes entry 1.
                ocls_D.HEntryID = j + 1;
                ocls_D.HRemark = "EXCEL导入";
                ocls_D.HSourceInterID = 0;
                ocls_D.HSourceEntryID = 0;
                ocls_D.HSourceBillType = "";
                ocls_D.HSourceBillNo = "";
                ocls_D.HRelationQty = 0;
                ocls_D.HRelationMoney = 0;
                ocls_D.HCloseMan = "";
                ocls_D.HEntryCloseDate = ClsPub.isDate("");
                ocls_D.HCloseType = false;
                //获取工序信息
                if (oProc.GetInfoByNumber(ClsPub.isStrNull(grdmain.Rows[j].Cells[iHProcNO_D].Value)))
                {
                    iPorc = oProc.omodel.HItemID;
                }
                else
                {
                    // An unknown operation code gives 0 and the row is kept, unlike an unknown
                    // work center.
                    iPorc = 0;
                }
                //获取工作中心信息
                if (oCenter.GetInfoByNumber(ClsPub.isStrNull(grdmain.Rows[j].Cells[iHCenterNO_D].Value)))
                {
                    iCenter = oCenter.omodel.HItemID;
                }
                else
                {
                    iCenter = 0;
                    // The row in the message counts data rows from 1. Returning drops the whole
                    // bill, and no rows are saved.
                    MessageBox.Show("第" + (j + 1).ToString() + "行，工作中心不能为空");
                    return;
                }
                ocls_D.HProcID = iPorc;
                ocls_D.HCenterID = iCenter;
                ocls_D.HWorkQty = ClsPub.isSingle(grdmain.Rows[j].Cells[iPQty_D].Value);
                // A quantity of 0 or below, such as -1, stops the import at that row and saves
                // nothing.
                if (ocls_D.HWorkQty <= 0)
                {
                    MessageBox.Show("第" + (j + 1).ToString() + "行，加工数量不能为0或者小于0"); return;
                }
                // HProcNo comes from the 工序号 column and is separate from HEntryID. Its order and
                // duplicates are not checked here.
                ocls_D.HProcNo = ClsPub.isInt(grdmain.Rows[j].Cells[iProcNo_D].Value);
                ocls.DetailColl.Add(ocls_D);
            }

            #endregion

            // Save runs only when every row passed. On failure the detail in
            // ClsPub.sExeReturnInfo is shown.
            bool bResult = ocls.AddBill(ref ClsPub.sExeReturnInfo);
            if (bResult)
            {
                MessageBox.Show("保存完毕！");
            }
            else
            {
                MessageBox.Show("保存失败！" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// 物料信息写入
        /// </summary>
        private bool Mater_WriteClass(int row)
        {
            return true;
        }

        #region 菜单栏-退出
        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        private void K3_OutMachFeeDataIn_Load(object sender, EventArgs e)
        {
            initHeadCaption();
        }

        /// <summary>
        ///  将Excel读取至datatable
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="sheetName"></param>
        /// <param name="isFirstRowColumn"></param>
        /// <returns></returns>
        public DataTable ExcelToDataTable(string fileName, string sheetName, bool isFirstRowColumn)
        {
            // Opens the file read-only and picks the NPOI workbook type by extension. It reads the
            // named sheet, or sheet 0 when that name is missing, and uses the first row as column
            // names. Any exception shows a message and returns null.
            ISheet sheet = null;
            DataTable data = new DataTable();
            int startRow = 0;
            try
            {
                using (fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    #region 初始化excel工作簿
                    // .xlsx is tested first because ".xls" also occurs inside ".xlsx". For
                    // example, "a.xlsx" matches the first test and gets an XSSFWorkbook.
                    if (fileName.ToLower().IndexOf(".xlsx") > 0) // 2007版本
                        workbook = new XSSFWorkbook(fs);
                    else if (fileName.ToLower().IndexOf(".xls") > 0) // 2003版本
                        workbook = new HSSFWorkbook(fs);
                    // The name comes from txtHRemark, which button1_Click_1 sets to "1" when
                    // blank. A name not in the workbook falls back to the first sheet.
                    if (sheetName != null)
                    {
                        sheet = workbook.GetSheet(sheetName);
                        if (sheet == null) //如果没有找到指定的sheetName对应的sheet，则尝试获取第一个sheet
                            sheet = workbook.GetSheetAt(0);
                    }
                    else
                        sheet = workbook.GetSheetAt(0);
                    #endregion

                    if (sheet != null)
                    {
                        IRow firstRow = sheet.GetRow(0);
                        // LastCellNum is one past the last cell index, so header cells A to M give
                        // 13 columns. Data cells beyond that count are ignored.
                        int cellCount = firstRow.LastCellNum; //一行最后一个cell的编号 即总的列数
                        #region 处理表头
                        //考虑表头行
                        if (isFirstRowColumn)
                        {
                            for (int i = 0; i < cellCount; ++i)
                            {
                                ICell cell = firstRow.GetCell(i);
                                if (cell != null)
                                {
                                    string cellValue = cell.StringCellValue;
                                    if (cellValue != null)
                                    {
                                        DataColumn column = new DataColumn(cellValue);
                                        // DataTable refuses duplicate column names, so two
                                        // identical header texts throw, and the method returns
                                        // null through the catch.
                                        data.Columns.Add(column);
                                    }
                                }
                                // Adds a column whenever this header cell made none, which keeps
                                // DataTable column i matched to sheet column i.
                                if (data.Columns.Count < i + 1)
                                    data.Columns.Add(new DataColumn());
                            }
                            startRow = sheet.FirstRowNum + 1;
                        }
                        else
                            startRow = sheet.FirstRowNum;
                        #endregion

                        #region 处理表格数据
                        // LastRowNum is the 0-based index of the last row, so the loop includes
                        // it.
                        int rowCount = sheet.LastRowNum;//最后一行的标号
                        for (int i = startRow; i <= rowCount; ++i)
                        {
                            IRow row = sheet.GetRow(i);
                            // Only missing rows are skipped. A row that exists but has blank cells
                            // still adds an empty DataRow.
                            if (row == null) continue; //没有数据的行默认是null　　　
                            DataRow dataRow = data.NewRow();
                            // Cell j goes to DataTable column j, so header and data columns must
                            // line up from column 0. A header cell left empty gets a default
                            // column name.
                            for (int j = row.FirstCellNum; j < cellCount; ++j)
                                if (row.GetCell(j) != null)
                                    dataRow[j] = row.GetCell(j).ToString();
                            data.Rows.Add(dataRow);
                        }
                        #endregion

                    }
                    // When no sheet is found, an empty table is returned instead of null.
                    return data;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: " + ex.Message);
                MessageBox.Show("读取Excel失败：" + ex.Message, "提示");
                // Returning null leaves the caller's grid bound to whatever it showed before.
                return null;
            }
        }

        //选择ExCel路径
        private void button1_Click_1(object sender, EventArgs e)
        {
            // A blank workbook box becomes "1", which is then used as the sheet name.
            if (txtHRemark.Text.Trim() == "")
            {
                txtHRemark.Text = "1";
            }
            OpenExcelFile.Title = "Open Excel File  ";
            OpenExcelFile.FileName = "";
            // Both .xls and .xlsx are offered, as ExcelToDataTable reads both.
            OpenExcelFile.Filter = "Microsoft Office Excel Files(*.xls;*.xlsx)|*.xls;*.xlsx";
            // FileName was cleared above, so cancelling the dialog leaves it empty and the else
            // branch runs.
            OpenExcelFile.ShowDialog();
            if (OpenExcelFile.FileName != "")
            {
                this.ExcelPath = OpenExcelFile.FileName;
                // The table is kept in d and bound through DefaultView. WriteClass then reads the
                // values from the grid cells.
                d = ExcelToDataTable(ExcelPath, txtHRemark.Text.Trim(), true);
                if (d != null)
                    this.grdmain.DataSource = d.DefaultView;
            }
            else
            {
                // Cancelling clears only the path, and the grid keeps any earlier data.
                ExcelPath = "";
            }
        }

        private DataTable d;
        public string ExcelPath;

        //获取栏位
        private int Fun_GetCol(string sCol)
        {
            // Delegates to Xt_BaseBillFun.Fun_GetCol, while WriteClass calls Gy_BaseFun.Fun_GetCol
            // directly.
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, this.grdmain);
        }
    }
}
