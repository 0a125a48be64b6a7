/*
 * Imports one production BOM from an Excel sheet into a single bill. The picker button reads a
 * chosen worksheet with NPOI into a DataTable, naming its columns from the sheet's first row, and
 * binds it to the read-only grid. The import toolbar button then reads grid row 0 as the header
 * (BOM group, version, parent material, quantity and so on) and every later row as a detail line.
 * Codes are turned into IDs through the lookup objects held as fields. A detail line whose
 * warehouse, material or unit is not found, or whose usage is zero, stops the import before
 * anything is saved; otherwise AddBill writes the bill and its result is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using NPOI.SS.UserModel;
using System.Data;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
namespace PlanM
{
    public partial class Gy_ICBomBill_K3_DR : Form
    {
        private bool disposed;
        /// <summary>
        /// Set to the picked path once a file is chosen, and to empty when the dialog returns no
        /// file name.
        /// </summary>
        public string ExcelPath;//记录Excel文件路径
        /// <summary>
        /// Last table read from Excel; the grid shows its DefaultView, so WriteClass reads these
        /// same rows through grdmain.
        /// </summary>
        private DataTable d;
        /// <summary>
        /// Lookup objects shared by the header and every detail row. When GetInfoByNumber returns
        /// true, the matching record sits in omodel and its HItemID is read straight after, so each
        /// lookup must be read before the next call on the same object.
        /// </summary>
        private DAL.ClsK3_Material_View oMater = new DAL.ClsK3_Material_View();
        private DAL.ClsK3_Unit_View oUnit = new DAL.ClsK3_Unit_View();
        private DAL.ClsK3_Warehouse_View oWh = new DAL.ClsK3_Warehouse_View();
        private DAL.ClsK3_StockPlace_View oSP = new DAL.ClsK3_StockPlace_View();
        private DAL.ClsGy_Process_View oProc = new DAL.ClsGy_Process_View();
        private DAL.ClsK3_ICBOMGroup_View oICBOMGroup = new DAL.ClsK3_ICBOMGroup_View();
        string fileName = null;
        /// <summary>
        /// Set afresh on each ExcelToDataTable call; fs is closed in that method's finally block.
        /// </summary>
        IWorkbook workbook = null;
        FileStream fs = null;
        private System.ComponentModel.IContainer components = null;
        public Gy_ICBomBill_K3_DR()
        {
            InitializeComponent();
        }
        private void initHeadCaption()
        {
           
        }

         private void yl_Click(object sender, EventArgs e)
        {
                WriteClass();
        }

         //写入数据
         public void WriteClass()
         {   
             // o collects the header in omodel and the lines in DetailColl; nothing reaches the
             // database until AddBill at the end.
             DAL.ClsGy_ICBomBill_K3 o = new DAL.ClsGy_ICBomBill_K3();
             SQLHelper.ClsCNK3 oK3 = new SQLHelper.ClsCNK3();
             // The bill number is fetched first, before the period and empty-grid checks; the
             // first cell of the first returned row becomes HBillNo.
             DataSet oRet = oK3.RunProcReturn("exec HX_GetICBillNo 1, '50'", "t_billcodeby");

             string HDate = "";
             int theYear = 0, thePeriod = 0;

             // Fills year and period for today's date; when it refuses, HDate holds the text shown
             // to the user instead of a date.
             bool tf = DBUtility.Xt_BaseBillFun.Fun_AllowYearPeriod(System.DateTime.Now, ref theYear, ref thePeriod, ref HDate);
             if (!tf)
             {
                 MessageBox.Show(HDate, "提示");
                 return;
             }
             // With no rows loaded there is no header row 0 to read, so the import quits without a
             // message.
             if (grdmain.Rows.Count == 0)
             {
                 return;
             }
             int BOMGroup, Version, HStatus, Pic, Mater, Unit, Qty, rate, jump;
             // Each column index is looked up once by its header caption and then reused for every
             // row; the captions are those of the Excel header row, since the grid columns were
             // named from it.
             BOMGroup = DBUtility.Gy_BaseFun.Fun_GetCol("BOM组别代码", grdmain);
             Version = DBUtility.Gy_BaseFun.Fun_GetCol("版本号", grdmain);
             HStatus = DBUtility.Gy_BaseFun.Fun_GetCol("状态", grdmain);
             Pic = DBUtility.Gy_BaseFun.Fun_GetCol("图号", grdmain);
             Mater = DBUtility.Gy_BaseFun.Fun_GetCol("物料代码", grdmain);
             Unit = DBUtility.Gy_BaseFun.Fun_GetCol("计量单位代码", grdmain);
             Qty = DBUtility.Gy_BaseFun.Fun_GetCol("数量", grdmain);
             rate = DBUtility.Gy_BaseFun.Fun_GetCol("成品率", grdmain);
             jump = DBUtility.Gy_BaseFun.Fun_GetCol("跳层", grdmain);

             // Year and period come from the check above, and the bill date is the current time,
             // not any date in the sheet.
             o.omodel.HYear = theYear;
             o.omodel.HPeriod = thePeriod;
             o.omodel.HDate = System.DateTime.Now;
             o.omodel.HBillNo = oRet.Tables[0].Rows[0][0].ToString().Trim();

             // Header codes come only from grid row 0. An unknown BOM group, material or unit
             // leaves its ID at 0 and the save goes on, unlike the detail lines below.
             if (oICBOMGroup.GetInfoByNumber(Pub_Class.ClsPub.isStrNull(grdmain.Rows[0].Cells[BOMGroup].Value)))
             {
                 o.omodel.HParentID = oICBOMGroup.omodel.HItemID;
             }
             else
             {
                 o.omodel.HParentID = 0;
             }
             if (oMater.GetInfoByNumber(Pub_Class.ClsPub.isStrNull(grdmain.Rows[0].Cells[Mater].Value)))
             {
                 o.omodel.HMaterID = oMater.omodel.HItemID;
             }
             else
             {
                 o.omodel.HMaterID =0;
             }
             if (oUnit.GetInfoByNumber(Pub_Class.ClsPub.isStrNull(grdmain.Rows[0].Cells[Unit].Value)))
             {
                 o.omodel.HUnitID = oUnit.omodel.HItemID;
             }
             else
             {
                 o.omodel.HUnitID = 0;
             }
             o.omodel.HVersion = Pub_Class.ClsPub.isStrNull(grdmain.Rows[0].Cells[Version].Value);
             o.omodel.HStatus = Pub_Class.ClsPub.isStrNull(grdmain.Rows[0].Cells[HStatus].Value);
             o.omodel.HPicNo = Pub_Class.ClsPub.isStrNull(grdmain.Rows[0].Cells[Pic].Value);
             o.omodel.HQty = Pub_Class.ClsPub.isDoule(grdmain.Rows[0].Cells[Qty].Value);
             o.omodel.HProdRate = Pub_Class.ClsPub.isSingle(grdmain.Rows[0].Cells[rate].Value);
             o.omodel.HJump = Pub_Class.ClsPub.isStrNull(grdmain.Rows[0].Cells[jump].Value);
             o.omodel.HRemark = "EXCEL导入";
             //明细
             int HICItemID, HUnitID, HWhID, HSPID, HProcID, HChildType, HQty, HRelQty, HWasteRate, HRemark2, HRemark3, HRemark4;
             // These are the same columns as the header's material and unit. Row 0 supplies
             // the parent material and the detail lines start at row 1.
             HICItemID = DBUtility.Gy_BaseFun.Fun_GetCol("物料代码", grdmain);
             HUnitID = DBUtility.Gy_BaseFun.Fun_GetCol("计量单位代码", grdmain);
             HChildType = DBUtility.Gy_BaseFun.Fun_GetCol("子项目类型", grdmain);
             HQty = DBUtility.Gy_BaseFun.Fun_GetCol("用量", grdmain);
             HRelQty = DBUtility.Gy_BaseFun.Fun_GetCol("常用单位用量", grdmain);
             HWasteRate = DBUtility.Gy_BaseFun.Fun_GetCol("损耗率", grdmain);
             HWhID = DBUtility.Gy_BaseFun.Fun_GetCol("仓库代码", grdmain);
             HSPID = DBUtility.Gy_BaseFun.Fun_GetCol("仓位代码", grdmain);
             HProcID = DBUtility.Gy_BaseFun.Fun_GetCol("工序代码", grdmain);
             HRemark2 = DBUtility.Gy_BaseFun.Fun_GetCol("备注1", grdmain);
             HRemark3 = DBUtility.Gy_BaseFun.Fun_GetCol("备注2", grdmain);
             HRemark4 = DBUtility.Gy_BaseFun.Fun_GetCol("备注3", grdmain);
             // Declared once outside the loop, but every branch below assigns them, so no value
             // carries over from an earlier row.
             long v1 = 0, v2 = 0, v3 = 0, v4 = 0, v5 = 0;

            o.DetailColl = new List<Model.ClsGy_ICBomBillSub_K3>();
             for (int i = 1; i <= grdmain.Rows.Count - 1; i++)
             {
                 
                 Model.ClsGy_ICBomBillSub_K3 oICBomBillSub = new Model.ClsGy_ICBomBillSub_K3();
                 // The entry number follows the grid position, not the count of lines kept. If
                 // grid row 2 is skipped, rows 1 and 3 are saved as entries 1 and 3.
                 oICBomBillSub.HEntryID = i;
                 oICBomBillSub.HRemark = "EXCEL导入";
                 // Lines from Excel have no source bill, so the source and relation fields are set
                 // to zero or empty and the line is left open.
                 oICBomBillSub.HSourceInterID = 0;
                 oICBomBillSub.HSourceEntryID = 0;
                 oICBomBillSub.HSourceBillType = "";
                 oICBomBillSub.HSourceBillNo = "";
                 oICBomBillSub.HRelationQty = 0;
                 oICBomBillSub.HRelationMoney = 0;
                 oICBomBillSub.HCloseMan = "";
                 oICBomBillSub.HEntryCloseDate = Pub_Class.ClsPub.isDate("");
                 oICBomBillSub.HCloseType = false;
                 
                 if (oMater.GetInfoByNumber(Pub_Class.ClsPub.isStrNull(grdmain.Rows[i].Cells[HICItemID].Value)))
                 {
                     v1 = oMater.omodel.HItemID;
                 }
                 else
                 {
                     v1 = 0;
                 }
                 if (oUnit.GetInfoByNumber(Pub_Class.ClsPub.isStrNull(grdmain.Rows[i].Cells[HUnitID].Value)))
                 {
                     v2 = oUnit.omodel.HItemID;
                 }
                 else
                 {
                     v2 = 0;
                 }
                 if (oWh.GetInfoByNumber(Pub_Class.ClsPub.isStrNull(grdmain.Rows[i].Cells[HWhID].Value)))
                 {
                     v3 = oWh.omodel.HItemID;
                 }
                 else
                 {
                     v3 = 0;
                     // A missing warehouse stops the whole save before AddBill, so nothing is
                     // written. The number shown is the grid index, which is the line number.
                     MessageBox.Show("第" + i.ToString() + "行，仓库不能为空！");
                     return;
                 }
                 // Stock place and process may be unknown: their IDs stay 0 and the line is still
                 // kept.
                 if (oSP.GetInfoByNumber(Pub_Class.ClsPub.isStrNull(grdmain.Rows[i].Cells[HSPID].Value)))
                 {
                     v4 = oSP.omodel.HItemID;
                 }
                 else
                 {
                     v4 = 0;
                 }

                 if (oProc.GetInfoByNumber(Pub_Class.ClsPub.isStrNull(grdmain.Rows[i].Cells[HProcID].Value)))
                 {
                     v5 = oProc.omodel.HItemID;
                 }
                 else
                 {
                     v5 = 0;
                 }
                 // Rows whose material or unit code is not found stop the whole save.
                 // The warehouse check runs first, so its message is shown when both are bad.
                 if (v1 == 0 || v2 == 0 )
                 {
                     MessageBox.Show("第" + i.ToString() + "行，物料或计量单位不存在！");
                     return;
                 }
                 oICBomBillSub.HMaterID = v1;
                 oICBomBillSub.HUnitID = v2;
                 oICBomBillSub.HWhID = v3;
                 oICBomBillSub.HSPID = v4;
                 oICBomBillSub.HProcID = v5;
                 oICBomBillSub.HChildType = Pub_Class.ClsPub.isStrNull(grdmain.Rows[i].Cells[HChildType].Value);
                 oICBomBillSub.HQty = Pub_Class.ClsPub.isDoule(grdmain.Rows[i].Cells[HQty].Value);
                 // A usage of 0 stops the whole save with the row number, in the same way as the
                 // failed lookups above.
                 if (oICBomBillSub.HQty == 0)
                 {
                     MessageBox.Show("第" + i.ToString() + "行，用量不能为空！");
                     return;
                 }
                 // Common-unit usage and waste rate are taken as they are; 0 is accepted for both.
                 oICBomBillSub.HRelQty = Pub_Class.ClsPub.isDoule(grdmain.Rows[i].Cells[HRelQty].Value);
                 oICBomBillSub.HWasteRate = Pub_Class.ClsPub.isSingle(grdmain.Rows[i].Cells[HWasteRate].Value);
                 oICBomBillSub.HRemark2 = Pub_Class.ClsPub.isStrNull(grdmain.Rows[i].Cells[HRemark2].Value);
                 oICBomBillSub.HRemark3 = Pub_Class.ClsPub.isStrNull(grdmain.Rows[i].Cells[HRemark3].Value);
                 oICBomBillSub.HRemark4 = Pub_Class.ClsPub.isStrNull(grdmain.Rows[i].Cells[HRemark4].Value);

                 o.DetailColl.Add(oICBomBillSub);
             }
             
                 // On failure the return info in sExeReturnInfo is shown.
                 bool tf1 = o.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
                 if (tf1)
                 {
                     MessageBox.Show("保存完毕！");
                 }
                 else
                 {
                     MessageBox.Show("保存失败！" + Pub_Class.ClsPub.sExeReturnInfo);
                 }
             

         }
         /// <summary>
         /// Returns true for any row without reading the grid.
         /// </summary>
         private bool Mater_WriteClass(int row)
         {
             return true;
         }
        /// <summary>
        /// Closes the form without saving; whatever is in the grid is not written.
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        
        /// <summary>
        /// Calls initHeadCaption, whose body is empty, so loading the form sets no captions.
        /// </summary>
        private void K3_OutMachFeeDataIn_Load(object sender, EventArgs e)
        {
            initHeadCaption();
        }
        /// <summary>
        /// 将Excel转成datatable
        /// </summary>
        /// <param name="fileName">文件路径</param>
        /// <param name="sheetName">表名称</param>
        /// <param name="isFirstRowColumn">第一行是否是列名</param>
        /// <returns>DataTable</returns>
        public DataTable ExcelToDataTable(string fileName, string sheetName, bool isFirstRowColumn)
        {
            ISheet sheet = null;
            DataTable data = new DataTable();
            // Becomes the row after the header when isFirstRowColumn is true, so header text is
            // never copied in as data.
            int startRow = 0;
            try
            {
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                // The .xlsx test comes first because ".xls" is also found inside ".xlsx", so
                // book.xlsx would otherwise reach the older HSSF reader. IndexOf > 0 also needs at
                // least one character before the extension.
                if (fileName.ToLower().IndexOf(".xlsx") > 0)  //Excel 2007 以上版本
                    workbook = new XSSFWorkbook(fs);
                else if (fileName.ToLower().IndexOf(".xls") > 0) // Excel 2007版本之前
                    workbook = new HSSFWorkbook(fs);

                // A sheet name that is not found falls back to the first sheet, so the default
                // name "1" from the picker still reads sheet 0 when no sheet has that name.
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
                    IRow firstRow = sheet.GetRow(0);
                    // LastCellNum is one past the last cell index, so a header filling A to E
                    // gives 5 and columns 0 to 4. Cells to the right of the header's last cell are
                    // dropped from every data row.
                    int cellCount = firstRow.LastCellNum; //一行最后一个cell的编号 即总的列数

                    if (isFirstRowColumn)
                    {
                        for (int i = 0; i < cellCount; ++i)
                        {
                            ICell cell = firstRow.GetCell(i);
                            if (cell != null)
                            {
                                // Header cells are read as text; two headers with the same text
                                // make Columns.Add throw, which ends in the catch below with a
                                // null result.
                                string cellValue = cell.StringCellValue;
                                if (cellValue != null)
                                {
                                    DataColumn column = new DataColumn(cellValue);
                                    data.Columns.Add(column);
                                }
                            }
                            else
                            {
                                // An unnamed column gets a generated default name, so its data is
                                // kept but no caption used in WriteClass refers to it.
                                data.Columns.Add();
                            }
                        }
                        startRow = sheet.FirstRowNum + 1;
                    }
                    else
                    {
                        startRow = sheet.FirstRowNum;
                    }

                    //最后一行的标号
                    int rowCount = sheet.LastRowNum;
                    // LastRowNum is the last row index itself, hence <=. Rows never created come
                    // back null and are skipped, so a blank sheet line does not become a grid row.
                    for (int i = startRow; i <= rowCount; ++i)
                    {
                        IRow row = sheet.GetRow(i);
                        if (row == null) continue; //没有数据的行默认是null　　　　　　　
                        DataRow dataRow = data.NewRow();
                        // Each cell is stored by position j, so column j must exist in the table.
                        // Every header index up to cellCount gets a column, named or not.
                        for (int j = row.FirstCellNum; j < cellCount; ++j)
                        {
                            if (row.GetCell(j) != null) //同理，没有数据的单元格都默认是null
                                dataRow[j] = row.GetCell(j).ToString();
                        }
                        data.Rows.Add(dataRow);
                    }
                }

                return data;
            }
            catch (Exception ex)
            {
                // Any failure while opening or reading is shown to the user and gives null; the
                // caller then leaves the grid as it was.
                Console.WriteLine("Exception: " + ex.Message);
                MessageBox.Show("Exception: " + ex.Message);
                return null;
            }
            finally
            {
                // Runs on success and failure alike, so the file is released after each read.
                if (fs != null)
                    fs.Close();
            }
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            // An empty sheet box is filled with "1" before reading, and that text is passed on as
            // the sheet name.
            if (txtHRemark.Text.Trim() == "")
            {
                txtHRemark.Text = "1";
            }
            OpenExcelFile.Title = "Open Excel File  ";
            // FileName is cleared first, so an empty name after ShowDialog means no file was
            // picked.
            OpenExcelFile.FileName = "";
            // Both .xls and .xlsx appear in the dialog filter, as the reader accepts both.
            OpenExcelFile.Filter = "Microsoft Office Excel Files(*.xls;*.xlsx)|*.xls;*.xlsx";
            OpenExcelFile.ShowDialog();
            if (OpenExcelFile.FileName != "")
            {
                ExcelPath = OpenExcelFile.FileName;
                d = ExcelToDataTable(ExcelPath, txtHRemark.Text.Trim(), true);
                if (d != null)
                {
                    // Binding replaces the grid's rows and columns with the new table; a null
                    // result skips this and keeps the previous contents.
                    grdmain.DataSource = d.DefaultView;
                }
            }
            else
                ExcelPath = "";
        }
        /// <summary>
        /// Looks up a grid column by caption through Xt_BaseBillFun; WriteClass calls
        /// Gy_BaseFun.Fun_GetCol directly instead.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdmain);
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal, and the base form then
            // disposes its own controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Gy_ICBomBill_K3_DR));
            this.OpenExcelFile = new System.Windows.Forms.OpenFileDialog();
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.yl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mrlk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.bclk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.pPic = new System.Windows.Forms.Panel();
            this.cmbHPeriod = new System.Windows.Forms.ComboBox();
            this.cmbHYear = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtHRemark = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.txtHPath = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblCaption = new System.Windows.Forms.Label();
            this.grdmain = new System.Windows.Forms.DataGridView();
            this.Tool.SuspendLayout();
            this.pPic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdmain)).BeginInit();
            this.SuspendLayout();
            // 
            // OpenExcelFile
            // 
            this.OpenExcelFile.FileName = "openFileDialog1";
            // 
            // Tool
            // 
            this.Tool.AutoSize = false;
            this.Tool.BackColor = System.Drawing.SystemColors.Control;
            this.Tool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Tool.BackgroundImage")));
            this.Tool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Tool.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.yl,
            this.toolStripSeparator4,
            this.tc,
            this.toolStripSeparator3,
            this.toolStripSeparator8,
            this.mrlk,
            this.toolStripSeparator7,
            this.bclk,
            this.toolStripSeparator9});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Padding = new System.Windows.Forms.Padding(0);
            this.Tool.Size = new System.Drawing.Size(1095, 47);
            this.Tool.Stretch = true;
            this.Tool.TabIndex = 17;
            this.Tool.Text = "toolStrip1";
            // 
            // yl
            // 
            this.yl.AutoSize = false;
            this.yl.Image = ((System.Drawing.Image)(resources.GetObject("yl.Image")));
            this.yl.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.yl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.yl.Name = "yl";
            this.yl.Size = new System.Drawing.Size(35, 42);
            this.yl.Text = "导入";
            this.yl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.yl.Click += new System.EventHandler(this.yl_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 47);
            // 
            // tc
            // 
            this.tc.AutoSize = false;
            this.tc.Image = ((System.Drawing.Image)(resources.GetObject("tc.Image")));
            this.tc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tc.ImageTransparentColor = System.Drawing.Color.White;
            this.tc.Name = "tc";
            this.tc.Size = new System.Drawing.Size(35, 42);
            this.tc.Text = "退出";
            this.tc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tc.Click += new System.EventHandler(this.tc_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 47);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 47);
            // 
            // mrlk
            // 
            this.mrlk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mrlk.Image = ((System.Drawing.Image)(resources.GetObject("mrlk.Image")));
            this.mrlk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mrlk.ImageTransparentColor = System.Drawing.Color.White;
            this.mrlk.Name = "mrlk";
            this.mrlk.Size = new System.Drawing.Size(57, 44);
            this.mrlk.Text = "默认列宽";
            this.mrlk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 47);
            // 
            // bclk
            // 
            this.bclk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.bclk.Image = ((System.Drawing.Image)(resources.GetObject("bclk.Image")));
            this.bclk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bclk.ImageTransparentColor = System.Drawing.Color.White;
            this.bclk.Name = "bclk";
            this.bclk.Size = new System.Drawing.Size(57, 44);
            this.bclk.Text = "保存列宽";
            this.bclk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 47);
            // 
            // pPic
            // 
            this.pPic.BackColor = System.Drawing.Color.White;
            this.pPic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pPic.BackgroundImage")));
            this.pPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pPic.Controls.Add(this.cmbHPeriod);
            this.pPic.Controls.Add(this.cmbHYear);
            this.pPic.Controls.Add(this.label3);
            this.pPic.Controls.Add(this.label2);
            this.pPic.Controls.Add(this.label1);
            this.pPic.Controls.Add(this.txtHRemark);
            this.pPic.Controls.Add(this.label5);
            this.pPic.Controls.Add(this.button1);
            this.pPic.Controls.Add(this.txtHPath);
            this.pPic.Controls.Add(this.label4);
            this.pPic.Controls.Add(this.lblCaption);
            this.pPic.Dock = System.Windows.Forms.DockStyle.Top;
            this.pPic.Location = new System.Drawing.Point(0, 47);
            this.pPic.Name = "pPic";
            this.pPic.Size = new System.Drawing.Size(1095, 56);
            this.pPic.TabIndex = 18;
            // 
            // cmbHPeriod
            // 
            this.cmbHPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHPeriod.Enabled = false;
            this.cmbHPeriod.FormattingEnabled = true;
            this.cmbHPeriod.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12"});
            this.cmbHPeriod.Location = new System.Drawing.Point(669, 29);
            this.cmbHPeriod.Name = "cmbHPeriod";
            this.cmbHPeriod.Size = new System.Drawing.Size(122, 20);
            this.cmbHPeriod.TabIndex = 156;
            // 
            // cmbHYear
            // 
            this.cmbHYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHYear.Enabled = false;
            this.cmbHYear.FormattingEnabled = true;
            this.cmbHYear.Location = new System.Drawing.Point(669, 6);
            this.cmbHYear.Name = "cmbHYear";
            this.cmbHYear.Size = new System.Drawing.Size(122, 20);
            this.cmbHYear.TabIndex = 157;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(607, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 154;
            this.label3.Text = "年    份";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(607, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 155;
            this.label2.Text = "月    份";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(797, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(197, 12);
            this.label1.TabIndex = 37;
            this.label1.Text = "* 选择Excel前，请务必关闭Excel！";
            // 
            // txtHRemark
            // 
            this.txtHRemark.Location = new System.Drawing.Point(461, 15);
            this.txtHRemark.Name = "txtHRemark";
            this.txtHRemark.Size = new System.Drawing.Size(131, 21);
            this.txtHRemark.TabIndex = 36;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(406, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 35;
            this.label5.Text = "工作薄：";
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button1.Location = new System.Drawing.Point(376, 14);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(22, 22);
            this.button1.TabIndex = 34;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // txtHPath
            // 
            this.txtHPath.Location = new System.Drawing.Point(257, 15);
            this.txtHPath.Name = "txtHPath";
            this.txtHPath.Size = new System.Drawing.Size(120, 21);
            this.txtHPath.TabIndex = 33;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(184, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 12);
            this.label4.TabIndex = 32;
            this.label4.Text = "Excel路径：";
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblCaption.Cursor = System.Windows.Forms.Cursors.No;
            this.lblCaption.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(12, 16);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(169, 19);
            this.lblCaption.TabIndex = 4;
            this.lblCaption.Text = "金蝶生产BOM导入";
            // 
            // grdmain
            // 
            this.grdmain.AllowUserToAddRows = false;
            this.grdmain.AllowUserToDeleteRows = false;
            this.grdmain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdmain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdmain.Location = new System.Drawing.Point(0, 103);
            this.grdmain.Name = "grdmain";
            this.grdmain.ReadOnly = true;
            this.grdmain.RowTemplate.Height = 23;
            this.grdmain.Size = new System.Drawing.Size(1095, 528);
            this.grdmain.TabIndex = 19;
            // 
            // Gy_ICBomBill_K3_DR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1095, 631);
            this.Controls.Add(this.grdmain);
            this.Controls.Add(this.pPic);
            this.Controls.Add(this.Tool);
            this.Name = "Gy_ICBomBill_K3_DR";
            this.Text = "金蝶生产BOM导入";
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.pPic.ResumeLayout(false);
            this.pPic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdmain)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private OpenFileDialog OpenExcelFile;
        private ToolStrip Tool;
        /// <summary>
        /// Toolbar import button; its Click runs WriteClass through yl_Click.
        /// </summary>
        private ToolStripButton yl;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tc;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton mrlk;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton bclk;
        private ToolStripSeparator toolStripSeparator9;
        private Panel pPic;
        private Label lblCaption;
        /// <summary>
        /// Read-only, with user add and delete turned off, so its rows are exactly the loaded sheet
        /// rows that WriteClass walks.
        /// </summary>
        private DataGridView grdmain;
        /// <summary>
        /// Opens the file picker and loads the chosen sheet into the grid.
        /// </summary>
        private Button button1;
        private TextBox txtHPath;
        private Label label4;
        private Label label5;
        /// <summary>
        /// Holds the worksheet name passed to ExcelToDataTable; it is set to "1" when left blank.
        /// </summary>
        private TextBox txtHRemark;
        private Label label1;
        /// <summary>
        /// Both lists are disabled, and WriteClass takes year and period from Fun_AllowYearPeriod
        /// rather than from them.
        /// </summary>
        public ComboBox cmbHPeriod;
        public ComboBox cmbHYear;
        private Label label3;
        private Label label2;
       
    }
}
