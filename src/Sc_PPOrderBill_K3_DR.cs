/*
 * Lets a user pick an Excel workbook, reads it with NPOI into a DataTable whose columns come from
 * the sheet's first row, and shows it in grdmain; the import button then turns every grid row into
 * one detail line of a single new bill and saves it. WriteClass gets a new bill number from the K3
 * database, checks that today's year and period are open, finds grid columns by header text, and
 * looks up customer, item and unit IDs by code before saving. The file must be loaded first,
 * because WriteClass reads only what grdmain currently shows. The ExcelPath and d fields, and the
 * designer's workbook and fs fields, hold state between these steps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace PlanM
{
    public partial class Sc_PPOrderBill_K3_DR : Form
    {
        private bool disposed;
        /// <summary>
        /// Set to the chosen file path by button1_Click_1, or to an empty string when the dialog
        /// returns no file.
        /// </summary>
        public string ExcelPath;
        /// <summary>
        /// Last table read from Excel; null when reading failed. The grid is bound to its
        /// DefaultView.
        /// </summary>
        private DataTable d;

        public Sc_PPOrderBill_K3_DR()
        {
            InitializeComponent();
        }
        private void initHeadCaption()
        {
            
        }

        /// <summary>
        /// Imports whatever the grid holds right now; it does not reread the file.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            WriteClass();
      
        }
        /// <summary>
        ///  有数据时导入预测单据
        /// </summary>
        public void WriteClass()
        {
            DAL.ClsSc_PPOrderBill_K3 omodel = new DAL.ClsSc_PPOrderBill_K3();
            SQLHelper.ClsCNK3 clscn = new SQLHelper.ClsCNK3();
            // The bill number is the first cell of the first table returned by HX_GetICBillNo,
            // which is called with fixed arguments.
            DataSet ds = clscn.RunProcReturn("exec HX_GetICBillNo " + 1 + ", '" + 87 + "'", "t_billcodeby");
     
            string HMsg="";
            int HYear=0;
            int HPeriod=0;
                     
          
            // Fills HYear and HPeriod from today's date, or fills HMsg with the reason when the
            // period is not allowed; in that case no bill is built.
            if (!DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod(DateTime.Now, ref HYear, ref HPeriod, ref HMsg))
            {
                System.Windows.Forms.MessageBox.Show(HMsg, "提示");
                return;
            }
            omodel.omodel.HYear = HYear;
            omodel.omodel.HPeriod = HPeriod;
            omodel.omodel.HDate = DateTime.Now;
            omodel.omodel.HBillNo = ds.Tables[0].Rows[0][0].ToString().Trim();
            omodel.omodel.HRemark = "EXCEL导入";

            // Columns are found by the header text taken from the Excel first row, so the sheet
            // must use exactly these headers. TempYear holds the index of the end-date column.
            int TempCus = DBUtility.Gy_BaseFun.Fun_GetCol("客户代码", grdmain);
            int TempMater = DBUtility.Gy_BaseFun.Fun_GetCol("物料代码", grdmain);
            int Tempunit = DBUtility.Gy_BaseFun.Fun_GetCol("计量单位代码", grdmain);
            int TempQty = DBUtility.Gy_BaseFun.Fun_GetCol("数量", grdmain);
            int TempSrcDate = DBUtility.Gy_BaseFun.Fun_GetCol("预测开始日期", grdmain);
            int TempYear = DBUtility.Gy_BaseFun.Fun_GetCol("预测截至日期", grdmain);


            // Each branch below sets these IDs again, so no row keeps an ID from the row before.
            long HCusID = 0, HMaterID = 0, HUnitID = 0;
            omodel.DetailColl = new List<Model.ClsSc_PPOrderBillSub_K3>();
            // HEntryID is the grid row plus one.
            for (int row = 0; row <= grdmain.Rows.Count - 1; row++)
            {
                Model.ClsSc_PPOrderBillSub_K3 Submodel = new Model.ClsSc_PPOrderBillSub_K3();
                Submodel.HEntryID = row + 1;
                Submodel.HRemark = "EXCEL导入";
                Submodel.HSourceInterID = 0;
                Submodel.HSourceEntryID = 0;
                Submodel.HSourceBillType = "";
                Submodel.HSourceBillNo = "";
                Submodel.HRelationQty = 0;
                Submodel.HRelationMoney = 0;
                Submodel.HCloseMan = "";
                Submodel.HEntryCloseDate = Pub_Class.ClsPub.isDate("");
                Submodel.HCloseType = false;


                // A customer code that is not found gives 0 and the row is still imported, unlike
                // item and unit.
                if (oCus.GetInfoByNumber(Pub_Class.ClsPub.isStrNull(grdmain.Rows[row].Cells[TempCus].Value)))
                {
                    // GetInfoByNumber fills the shared oCus.omodel on success; the same lookup
                    // objects are reused for every row.
                    HCusID = oCus.omodel.HItemID;
                }
                else
                {
                    HCusID = 0;

                }
                if (oMater.GetInfoByNumber(Pub_Class.ClsPub.isStrNull(grdmain.Rows[row].Cells[TempMater].Value)))
                {
                    HMaterID = oMater.omodel.HItemID;
                }
                else
                {
                    HMaterID = 0;

                }
                if (oUnit.GetInfoByNumber(Pub_Class.ClsPub.isStrNull(grdmain.Rows[row].Cells[Tempunit].Value)))
                {
                    HUnitID = oUnit.omodel.HItemID;
                }
                else
                {
                    HUnitID = 0;
                }

                // A row whose item or unit code is not found stops the import; nothing is saved.
                if (HMaterID == 0 || HUnitID == 0)
                {
                    // The row number shown counts from 1, so grid row index 2 is reported as row
                    // 3.
                    MessageBox.Show("第" + (row + 1).ToString() + "行，物料或计量单位不存在！", "提示");
                    return;
                }
                Submodel.HMaterID = HMaterID;
                Submodel.HUnitID = HUnitID;
                Submodel.HCusID = HCusID;
                // The quantity is converted by isDoule and not checked further.
                Submodel.HQty = Pub_Class.ClsPub.isDoule(grdmain.Rows[row].Cells[TempQty].Value);
                Submodel.HBeginDate = Pub_Class.ClsPub.isDate(grdmain.Rows[row].Cells[TempSrcDate].Value);
                // Only the date part of HDate is compared, so a start date of today is accepted.
                // The first earlier row cancels the whole import, and earlier rows are not saved
                // either.
                if (Submodel.HBeginDate < omodel.omodel.HDate.Date)
                {
                    System.Windows.Forms.MessageBox.Show("预测开始日期不能小于单据日期！", "提示");
                    return;

                }
                // The end date is not compared with the start date.
                Submodel.HEndDate = Pub_Class.ClsPub.isDate(grdmain.Rows[row].Cells[TempYear].Value);
                      
                omodel.DetailColl.Add(Submodel);
            }

            // A sheet without rows saves no bill. AddBill's message goes into the shared
            // sExeReturnInfo, which is shown when saving fails.
            if (omodel.DetailColl.Count == 0)
            {
                MessageBox.Show("没有可导入的数据", "提示");
                return;
            }
            // All lines go to AddBill at once with the header; true means the bill was saved.
            bool flag = omodel.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);

            if (flag)
            {
                MessageBox.Show("保存完毕！");
            }
            else
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
             
      
           
        }

        private bool Mater_WriteClass(int row)
        {
            return true;
        }

        /// <summary>
        /// Closes the form.
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void K3_OutMachFeeDataIn_Load(object sender, EventArgs e)
        {
            initHeadCaption();
        }
        /// <summary>
        /// 将Excel导入Datatabel
        /// </summary>
        /// <param name="fileName">Excel文件绝对路径</param>
        /// <param name="sheetName">excel工作表名或者null</param>
        /// <param name="isFirstRowColumn">第一行是否是DataTable的列名</param>
        /// <returns>返回DataTable</returns>
        public DataTable ExcelToDataTable(string fileName, string sheetName, bool isFirstRowColumn)
        {
            
            NPOI.SS.UserModel.ISheet sheet = null;
            DataTable data = new DataTable();
            int startRow = 0;

            
                try
                {
                    // The stream is held in the fs field while reading and is closed afterwards.
                    fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    // ".xlsx" is tested first because ".xls" is also found inside ".xlsx"; IndexOf
                    // > 0 means the text occurs after the first character, e.g. "a.xlsx" gives 1.
                    if (fileName.ToLower().IndexOf(".xlsx") > 0)
                        // 2007版本
                        workbook = new NPOI.XSSF.UserModel.XSSFWorkbook(fs);
                    else if (fileName.ToLower().IndexOf(".xls") > 0)
                        // 2003版本
                        workbook = new NPOI.HSSF.UserModel.HSSFWorkbook(fs);

                    if (sheetName != null)
                    {
                        sheet = workbook.GetSheet(sheetName);
                        if (sheet == null) //如果没有找到指定的sheetName对应的sheet，则尝试获取第一个sheet
                        {
                            sheet = workbook.GetSheetAt(0);
                        }
                    }
                    else
                    {
                        sheet = workbook.GetSheetAt(0);
                    }
                    if (sheet != null)
                    {
                        NPOI.SS.UserModel.IRow firstRow = sheet.GetRow(0);
                        // LastCellNum is one past the last cell index, so a header filling columns
                        // A to F gives 6.
                        int cellCount = firstRow.LastCellNum; //一行最后一个cell的编号 即总的列数




                        //Excel第一行为标题时
                        if (isFirstRowColumn)
                        {
                            // Header cells that are missing add a column with a default name, so
                            // every column index matches the cell index used by dataRow[j].
                            for (int j = 0; j < cellCount; ++j)
                            {
                                NPOI.SS.UserModel.ICell cell = firstRow.GetCell(j);
                                if (cell == null)
                                {
                                    data.Columns.Add(new DataColumn());
                                }
                                else
                                {
                                    // Header cells are read as text. A duplicate header name makes
                                    // Columns.Add throw, which lands in the catch below and
                                    // returns null.
                                    string cellValue = cell.StringCellValue;
                                    DataColumn column = new DataColumn(cellValue);
                                    data.Columns.Add(column);
                                }
                            }
                            //第一行列名 因此读取 sheet.FirstRowNum+1 开始的行
                            startRow = sheet.FirstRowNum + 1;

                        }
                        else
                        {
                            startRow = sheet.FirstRowNum;
                        }
                        //最后一行的标号
                        int rowCount = sheet.LastRowNum;

                        for (int i = startRow; i <= rowCount; ++i)
                        {
                            NPOI.SS.UserModel.IRow row = sheet.GetRow(i);
                            if (row == null) continue; //没有数据的行默认是null　　　　　　　
                            DataRow dataRow = data.NewRow();

                            // Only cells below cellCount are copied; with headers A to F, data in
                            // G or H is dropped. ToString gives the cell's text.
                            for (int j = row.FirstCellNum; j < cellCount; ++j)
                            {

                                if (row.GetCell(j) != null)
                                    //同理 没有数据的单元格都默认是null
                                    dataRow[j] = row.GetCell(j).ToString();
                            }
                            data.Rows.Add(dataRow);
                        }
                    }




                    return data;
                }

                catch (Exception ex)
                {
                    // Any failure is reported with the exception text and returns null, which
                    // button1_Click_1 turns into an empty grid.
                    MessageBox.Show("导入失败：" + ex.Message, "提示");
                    return null;
                }
                finally
                {
                    // Runs on both the return and the failure path, so the file is closed in
                    // either case.
                    if (fs != null)
                        fs.Close();
                }

        }

        /// <summary>
        /// 设置文件地址的按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click_1(object sender, EventArgs e)
        {
            // An empty sheet name box becomes "1", which is passed as the sheet name; if no sheet
            // has that name the first sheet is read.
            if (txtHRemark.Text.Trim() == "")
            {
                txtHRemark.Text = "1";
            }
            OpenExcelFile.Title = "Open Excel File  ";
            // Clearing FileName first means a cancelled dialog leaves it empty, which the check
            // below relies on, as the result of ShowDialog is not read.
            OpenExcelFile.FileName = "";
            // Both .xls and .xlsx files are offered, as ExcelToDataTable reads both.
            OpenExcelFile.Filter = "Microsoft Office Excel Files(*.xls;*.xlsx)|*.xls;*.xlsx";
            OpenExcelFile.ShowDialog();

            if (OpenExcelFile.FileName != "")
            {
                

                ExcelPath = OpenExcelFile.FileName;
                d = ExcelToDataTable(ExcelPath, txtHRemark.Text.Trim(), true);
             
               
                // A failed read unbinds the grid instead of leaving the previous file's rows on
                // screen.
                grdmain.DataSource = d == null ? null : d.DefaultView;
               
            }
            else
            {
                ExcelPath = "";
               

            }

        }

        /// <summary>
        /// Private helper that asks Xt_BaseBillFun.Fun_GetCol for a column index in grdmain;
        /// WriteClass calls Gy_BaseFun.Fun_GetCol directly instead.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            //思路 找出表头等于sCol的列
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdmain);
        }
    }
}
