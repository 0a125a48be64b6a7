/*
 * A list form for KD production BOM bills: it loads bill header rows from a database view into
 * grdMain, and when a row is clicked it loads that bill's entry lines into grdSub, with a totals
 * row in grdSum. Queries come from two places: the condition dialog (its SqlStr) or the quick
 * filter bar, whose where fragment Sub_FastQuery passes to Display through the sDlgWhere field and
 * clears afterwards. timer1 acts as the refresh trigger: each tick disables it, reloads grid
 * layouts and reruns the quick query, so handlers refresh by setting it enabled again. Load must
 * create frmCondition before any query runs, because Display, DisplayEntry and GraphLine read its
 * controls.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using DBUtility;
using SQLHelper;
using DAL;
using Model;
namespace PlanM
{
    /// <summary>
    /// K3BOM
    /// </summary>
    public partial class Gy_ICBomBillQuery_K3 : Form
    {
        //KD生产BOM
        #region 窗体变量
        private const string ViewName = "h_v_Gy_ICBomBillQuery_K3";
        /// <summary>
        /// Passed to RunProcReturn as the result table name for entry queries; the SQL in
        /// DisplayEntry names the same view literally, so both must change together.
        /// </summary>
        private const string ViewNameSub = "h_v_Gy_ICBomBillQuerySub_K3";
        private const string ModCaption = "KD生产BOM";
        /// <summary>
        /// Passed as sBillName to the print template dialog by set_Click, dy_Click and yl_Click.
        /// </summary>
        public const string ModName = "50";
        public const string ModRightName = "Gy_ICBomBill_K3";
        public const string ModRightNameEdit = "Gy_ICBomBill_K3_Edit";
        /// <summary>
        /// Both Sub_CheckBill and Sub_AbandonCheck pass this key to ClsPub.Security_Log, so
        /// checking and unchecking need the same right.
        /// </summary>
        public const string ModRightNameCheck = "Gy_ICBomBill_K3_Check";
        public const string ModRightNameLastCheck = "Gy_ICBomBill_K3_LastCheck";
        /// <summary>
        /// Shared by Sub_CloseBill and Sub_Cancel, so closing and reopening need the same right.
        /// </summary>
        public const string ModRightNameClose = "Gy_ICBomBill_K3_Close";
        /// <summary>
        /// Shared by Sub_Cancelltion and Sub_AbandonCancelltion for voiding and unvoiding.
        /// </summary>
        public const string ModRightNameDelete = "Gy_ICBomBill_K3_Delete";
        public const string ModRightNameMoney = "Gy_ICBomBill_K3_Money";
        public const string ModRightNameQty = "Gy_ICBomBill_K3_Qty";

        /// <summary>
        /// Each bill action below creates its own local ClsGy_ICBomBill_K3, so no loaded bill state
        /// is carried from one action to the next.
        /// </summary>
        private DAL.ClsGy_ICBomBill_K3 oBill = new DAL.ClsGy_ICBomBill_K3();
        /// <summary>
        /// Non-empty only while Sub_FastQuery is calling Display; while it is set, Display ignores
        /// the dialog's SQL and queries the header view directly with this fragment.
        /// </summary>
        public string sDlgWhere = "";
        /// <summary>
        /// Wired in Load to sum grdSub into grdSum; DisplayEntry must call BuildTotalCols before
        /// Total can sum anything.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();

        #endregion
        #region 初始化
        public Gy_ICBomBillQuery_K3()
        {
            InitializeComponent();
        }
        private void initGrid()
        {
            // The sub grid's layout key is the form name plus "grdSub", the same key that
            // bclk_Click and mrlk_Click use, so all three must stay in step.
            Xt_BaseBillFun.initGridList(grdMain, this.Name);
            Xt_BaseBillFun.initGridList(grdSub, this.Name + "grdSub");
        }

        /// <summary>
        /// 生成列表结构，并显示数据
        /// </summary>
        private void Display()
        {
            ClsCN oCN = new ClsCN();
            DataSet dsData;

            string strSql = "";
            string fd = "";

            // Sub_SQLWhere fills fd with an extra where fragment that is appended to both query
            // forms below.
            Xt_BaseBillFun.Sub_SQLWhere(ref fd);
            if (sDlgWhere == "")
            {
                // With no quick filter and no SQL from the condition dialog, nothing is queried
                // and grdMain keeps its current rows.
                if (frmCondition.SqlStr.Trim().Length == 0) return;
                // Sorting by bill number descending, then hsubid, keeps each bill's rows adjacent
                // with the newest bill numbers first.
                strSql = frmCondition.SqlStr + fd + " order by BOM单号 desc,hsubid ";
            }
            else
            {
                // "Where 1=1" lets every fragment begin with " and ", e.g. status 未审核 and bill
                // number A1 give "Where 1=1 <fd> and 审核人=''  and BOM单号 like '%A1%' order by …".
                strSql = "Select * from h_v_Gy_ICBomBillQuery_K3 Where 1=1 " + fd + sDlgWhere + " order by BOM单号 desc,hsubid ";
            }
            // A null DataSet counts as failure; the reason text left in ClsPub.sExeReturnInfo is
            // appended to the message.
            dsData = oCN.RunProcReturn(strSql, ViewName, ref ClsPub.sExeReturnInfo);
            if (dsData == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }

            // Column freezing is removed before rebinding and reapplied by DisplayGrid, using the
            // dialog's frozen column count.
            Xt_BaseBillFun.CancelFrozenCol(grdMain);

            int iRow = 0;
            // 当前行不为空时，才执行此段代码
            if (grdMain.CurrentRow != null)
            {
                iRow = ClsPub.isInt(grdMain.CurrentRow.Index);
            }

            grdMain.DataSource = dsData.Tables[0].DefaultView;
            //跳转行
            if (grdMain.Rows.Count > _ScrollValue)
            {
                // _ScrollValue is the last vertical offset recorded by grdMain_Scroll; it is
                // restored only when the new result is longer than it, e.g. offset 120 with 80
                // rows leaves the grid at the top.
                grdMain.FirstDisplayedScrollingRowIndex = _ScrollValue;
            }

            // These dialog fields are read even on the quick query path, so the dialog created in
            // Load supplies their values until the user opens the condition dialog.
            int iFCol = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            string stAll = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, stAll, iFCol);
            // Refreshes the bill count and row count labels for the new result.
            GraphLine();
        }

        private void DisplayEntry(long HMainID)
        {
            ClsCN oCN = new ClsCN();
            DataSet dsData;

            string strSql = "";
            string fd = "";
            // HMainID is a long, so it is formatted directly into the SQL; entry rows come back in
            // hsubid order.
            strSql = "Select * from h_v_Gy_ICBomBillQuerySub_K3 Where HMainID=" + HMainID.ToString() + " order by HMainID desc,hsubid ";
            dsData = oCN.RunProcReturn(strSql, ViewNameSub, ref ClsPub.sExeReturnInfo);
            if (dsData == null)
            {
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }

            Xt_BaseBillFun.CancelFrozenCol(grdSub);

            grdSub.DataSource = dsData.Tables[0].DefaultView;
            string sTotalCol = "";
            // GetTotalCols returns a comma-separated list of column names; splitting it tells
            // oSumGrid which grdSub columns to sum.
            sTotalCol = Gy_BaseFun.GetTotalCols(dsData);

            string os = sTotalCol;
            string[] Cols = os.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(Cols);
            // The sub grid always freezes one column, unlike the main grid, which takes the count
            // from the dialog.
            int iFCol = 1;
            string stAll = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.DisplayGrid(grdSub, this.Name + "grdSub", stAll, iFCol);
            // GraphLine recounts grdMain, so the header labels are refreshed again here.
            GraphLine();
            Total();

        }




        #endregion

        #region 工具栏按钮单击事件

        // 单据刷新，调用显示方法
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Disabled first so each enable gives exactly one refresh; sx_Click, Alt+F and a
            // changed bill in Sub_ShowBill enable it again.
            timer1.Enabled = false;
            initGrid();
            // Refresh reruns the quick filter bar, not the dialog query; with Load's defaults
            // (start 30 days back, end today) the first tick lists bills dated within that range.
            Sub_FastQuery();
        }

        // 窗口关闭
        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }

        // 刷新数据
        private void sx_Click(object sender, EventArgs e)
        {
            // The reload happens on the next timer1 tick, not inside this handler.
            timer1.Enabled = true;
        }

        // 单据打开
        private void dj_Click(object sender, EventArgs e)
        {

            Sub_ShowBill();
        }


        private void Sub_ShowBill()
        {
            Int64 id = 0;
            // The bill id is read from the current row's hmainid column; with no current row or a
            // zero id, nothing is opened.
            if (grdMain.CurrentRow == null) return;
            id = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (id == 0) return;
            DAL.ClsGy_ICBomBill_K3 oBill = new DAL.ClsGy_ICBomBill_K3();
            // ShowBill loads the bill by id; on success the editor opens in Show mode with that
            // loaded bill.
            if (oBill.ShowBill(id, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new Gy_ICBomBill_K3();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.Show;
                oFrm.BillOld = oBill;
                oFrm.ShowDialog();
                // The list is reloaded only when the editor reports that the bill changed.
                if (oFrm.BillChange)
                {
                    timer1.Enabled = true;
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
            oBill = null;
        }
        private int Fun_GetCol(string sCol)
        {
            // Looks up a grdMain column index by column name; all the id reads in this form go
            // through it.
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        private void Gy_ICBomBillQuery_K3_Load(object sender, EventArgs e)
        {
            // Created here so Display, DisplayEntry and GraphLine can read its controls before the
            // user ever opens the condition dialog.
            frmCondition = new frmBillQueryCondition_New();
            Text = ModCaption;
            lblCaption.Text = ModCaption;
            // oSumGrid sums grdSub into grdSum; both grids must be set before Total runs.
            oSumGrid.ogrdMain = grdSub;
            oSumGrid.oGridsum = grdSum;
            initGrid();
            // These defaults feed the first quick query run by timer1.
            dtpHBDate.Value = DateTime.Today.AddDays(-30);
            dtpHEDate.Value = DateTime.Today;
            cmbHStatus.Text = "全部";

        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        private void cx_Click(object sender, EventArgs e)
        {
            // A fresh dialog is made each time, and SetCondition clears its Tag, so closing it
            // without confirming leaves Tag empty and skips Display.
            frmCondition = new frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }
        /// <summary>
        /// Resets Tag to empty and tells the dialog which view and module name to build its query
        /// for.
        /// </summary>
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }
        private void xz_Click(object sender, EventArgs e)
        {

            oFrm = new Gy_ICBomBill_K3();
            oFrm.ShowDialog();
        }
        // 单据删除
        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        private void Sub_DeleteBill()
        {

        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // timer2 switches itself off on its first tick and does nothing else.
            timer2.Enabled = false;
        }
        //保存列宽
        private void bclk_Click(object sender, EventArgs e)
        {
            // Saves under the same keys that initGrid loads from.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
            Xt_BaseBillFun.SaveGrid(grdSub, this.Name + "grdSub");
        }
        //默认列宽
        private void mrlk_Click(object sender, EventArgs e)
        {
            // Restores the default layouts for both grids under the same keys.
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
            Xt_BaseBillFun.DefaultGridView(grdSub, this.Name + "grdSub");
        }

        #endregion
        #region 自定义函数
        private void GraphLine()
        {
            // The hmainid and hsubid column indexes let Xt_BaseBillFun.GraphLine group rows by
            // bill; it returns the number of bills through icount.
            int i = Fun_GetCol("hmainid");
            int j = Fun_GetCol("hsubid");
            string stAll = frmCondition.cmbHComplete.Text;
            long icount = 0;
            Xt_BaseBillFun.GraphLine(grdMain, i, j, stAll, ref icount);
            // lbldj shows the bill count and lbljl the row count, e.g. 3 bills with 12 entry rows
            // show 3 and 12.
            lbldj.Text = "查询出 " + icount.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }
        private void GraphLineSub()
        {
            int i = Fun_GetCol("hmainid");
            int j = Fun_GetCol("hsubid");
            string stAll = frmCondition.cmbHComplete.Text;
            long icount = 0;
            Xt_BaseBillFun.GraphLine(grdSub, i, j, stAll, ref icount);

        }
        // 单据审核
        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();

        }

        private void Sub_CheckBill()
        {
            // The right check comes first; without the right the method returns before reading any
            // row.
            if (!ClsPub.Security_Log(Gy_ICBomBillQuery_K3.ModRightNameCheck, 1, true, ClsPub.CurUserName)) return;
            Int64 id = 0;
            if (grdMain.CurrentRow == null) return;
            id = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (id == 0) return;
            DAL.ClsGy_ICBomBill_K3 oBill = new DAL.ClsGy_ICBomBill_K3();
            if (oBill.ShowBill(id, ref ClsPub.sExeReturnInfo))
            {
                // A state field counts as set when its trimmed text is non-empty; checked, closed
                // and voided bills are each refused with their own message before CheckBill runs.
                if (oBill.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }
                if (oBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (oBill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }
            }
            else
            {
                // When the bill cannot be loaded, the reason from ClsPub.sExeReturnInfo is shown
                // and no check is attempted.
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            //准备审核
            if (oBill.CheckBill(id, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void Sub_AbandonCheck()
        {
            if (!ClsPub.Security_Log(Gy_ICBomBillQuery_K3.ModRightNameCheck, 1, true, ClsPub.CurUserName)) return;
            Int64 id = 0;
            if (grdMain.CurrentRow == null) return;
            id = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (id == 0) return;
            DAL.ClsGy_ICBomBill_K3 oBill = new DAL.ClsGy_ICBomBill_K3();
            if (oBill.ShowBill(id, ref ClsPub.sExeReturnInfo))
            {
                // Unchecking needs a checker to be set, and closed or voided bills are refused, in
                // the same order as in Sub_CheckBill.
                if (oBill.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
                if (oBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (oBill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            //准备反审核
            if (oBill.AbandonCheck(id, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        private void GraphicsGrid()
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain);

            // Each repaint processes only the rows from the top visible row to 50 rows below it,
            // grouped by the hmainid column.
            Xt_BaseBillFun.GraphicsRowGrid(grdMain, iTopRow, iTopRow + 50, Fun_GetCol("hmainid"));
        }


        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            // Runs on every repaint of grdMain, so iTopRow must be current before the grid
            // redraws.
            GraphicsGrid();
        }



        private void Total()
        {
            // With no rows or no columns in grdSub there is nothing to sum, and grdSum is left
            // unchanged.
            if (grdSub.Rows.Count <= 0 || grdSub.ColumnCount <= 0) return;
            oSumGrid.SetGridsum();
            oSumGrid.Total();
        }

        /// <summary>
        /// Set together with _ScrollValue in grdMain_Scroll; GraphicsGrid uses it as the start of
        /// its painting window.
        /// </summary>
        public int iTopRow = 0;
        private int _ScrollValue = 0;
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Int64 id = 0;
            if (grdMain.CurrentRow == null) return;
            // A mouse-up on any cell loads the entries of the current row's bill into grdSub.
            id = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);

            DisplayEntry(id);
            Total();
        }

        private void dc_Click(object sender, EventArgs e)
        {
            // Exports the rows in grdMain, using the window title as the export name.
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }


        private void set_Click(object sender, EventArgs e)
        {
            // Only opens the template dialog; nothing is printed from here.
            BLL.Gy_OpenTmp frmtmp = new BLL.Gy_OpenTmp();
            frmtmp.sBillName = Gy_ICBomBillQuery_K3.ModName;
            frmtmp.sBillModel = Gy_ICBomBillQuery_K3.ModCaption;
            frmtmp.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp frmtmp = new BLL.Gy_OpenTmp();
            frmtmp.sBillName = Gy_ICBomBillQuery_K3.ModName;
            frmtmp.sBillModel = Gy_ICBomBillQuery_K3.ModCaption;
            frmtmp.ShowDialog();
            // The report is loaded and printed only if the user confirms a template in the dialog.
            if (frmtmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frmtmp.sOpenTmp);
                Report.Print(true);
            }
        }

        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp frmtmp = new BLL.Gy_OpenTmp();
            frmtmp.sBillName = Gy_ICBomBillQuery_K3.ModName;
            frmtmp.sBillModel = Gy_ICBomBillQuery_K3.ModCaption;
            frmtmp.ShowDialog();
            if (frmtmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frmtmp.sOpenTmp);
                // Same flow as dy_Click, but opens a preview instead of printing.
                Report.PrintPreview(true);
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object per call means each one carries exactly one FetchRecord handler.
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        private void ReportFetchRecordByDataTable()
        {
            // Report records are filled from grdMain, with the hidden grdPrint grid passed in as a
            // working grid.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
        }
        //关闭
        private void Sub_CloseBill()
        {
            // Unlike checking, closing does not load the bill to test its state first; CloseBill's
            // result and reason are shown directly.
            if (!ClsPub.Security_Log(Gy_ICBomBillQuery_K3.ModRightNameClose, 1, true, ClsPub.CurUserName)) return;
            Int64 id = 0;
            if (grdMain.CurrentRow == null) return;
            id = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (id == 0) return;
            DAL.ClsGy_ICBomBill_K3 oBill = new DAL.ClsGy_ICBomBill_K3();
            if (oBill.CloseBill(id, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        //反关闭
        private void Sub_Cancel()
        {
            if (!ClsPub.Security_Log(Gy_ICBomBillQuery_K3.ModRightNameClose, 1, true, ClsPub.CurUserName)) return;
            Int64 id = 0;
            if (grdMain.CurrentRow == null) return;
            id = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (id == 0) return;
            DAL.ClsGy_ICBomBill_K3 oBill = new DAL.ClsGy_ICBomBill_K3();
            if (oBill.CancelClose(id, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        //作废
        private void Sub_Cancelltion()
        {
            // Void and unvoid use the delete right and pass the current row's bill id straight to
            // the data layer.
            if (!ClsPub.Security_Log(Gy_ICBomBillQuery_K3.ModRightNameDelete, 1, true, ClsPub.CurUserName)) return;
            Int64 id = 0;
            if (grdMain.CurrentRow == null) return;
            id = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (id == 0) return;
            DAL.ClsGy_ICBomBill_K3 oBill = new DAL.ClsGy_ICBomBill_K3();
            if (oBill.Cancelltion(id, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        //反作废
        private void Sub_AbandonCancelltion()
        {
            if (!ClsPub.Security_Log(Gy_ICBomBillQuery_K3.ModRightNameDelete, 1, true, ClsPub.CurUserName)) return;
            Int64 id = 0;
            if (grdMain.CurrentRow == null) return;
            id = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (id == 0) return;
            DAL.ClsGy_ICBomBill_K3 oBill = new DAL.ClsGy_ICBomBill_K3();
            if (oBill.AbandonCancelltion(id, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("反作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void shc_Click(object sender, EventArgs e)
        {


        }
        //下查
        private void xc_Click(object sender, EventArgs e)
        {
        }

        private void yc_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide frmHind = new BLL.Gy_GridView_Hide();
            frmHind.KeyItem = this.Name;
            frmHind.oGrd = grdMain;
            frmHind.ShowDialog();
            // After the hide dialog closes, the saved hidden column settings from the application
            // path are applied to grdMain.
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);

        }
        #endregion

        #region 右键菜单单击事件
        // 关闭
        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Context menu handlers only forward to the matching Sub_ methods, which do their own
            // right checks.
            Sub_CloseBill();
        }
        // 反关闭
        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }
        // 审核
        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        // 反审核
        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }
        // 作废
        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }
        // 撤销作废
        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {

            // Only vertical scrolling is recorded; horizontal scrolling leaves both the paint
            // window and the restore offset unchanged.
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                iTopRow = e.NewValue;
                _ScrollValue = e.NewValue;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Sub_FastQuery();
        }
        private void Sub_FastQuery()
        {
            string fd = "";
            // Each status maps to one condition on 审核人 or 关闭人, where an empty string means not
            // set; 全部 adds nothing.
            if (cmbHStatus.Text != "全部"
                && cmbHStatus.Text != "")
            {
                if (cmbHStatus.Text == "未审核")
                {
                    fd = fd + " and 审核人='' ";
                }
                if (cmbHStatus.Text == "已审核")
                {
                    fd = fd + " and 审核人<>'' ";
                }
                if (cmbHStatus.Text == "未关闭")
                {
                    fd = fd + " and 关闭人='' ";
                }
                if (cmbHStatus.Text == "已关闭")
                {
                    fd = fd + " and 关闭人<>'' ";
                }
            }

            if (dtpHBDate.Checked == true)
            {
                // Each checked date adds an inclusive bound, formatted with the current culture's
                // short date pattern and quoted as a string.
                fd = fd + " and 日期>='" + dtpHBDate.Value.ToShortDateString() + "'";
            }

            if (dtpHEDate.Checked == true)
            {
                fd = fd + " and 日期<='" + dtpHEDate.Value.ToShortDateString() + "'";
            }
          
            if (txtHBillNo.Text.Trim() != "")
            {
                // Single quotes are doubled so the text stays inside the SQL literal, e.g. A'1
                // becomes like '%A''1%'.
                fd = fd + " and BOM单号 like '%" + txtHBillNo.Text.Replace("'", "''") + "%'";
            }
            // With status 全部, both dates unchecked and no bill number, no query runs and the user
            // sees a message.
            if (fd.Trim() == "")
            {
                MessageBox.Show("没有输入条件!");
                return;
            }
            sDlgWhere = fd;
            Display();
            // Cleared after the query so a later Display call from the condition dialog uses the
            // dialog's SQL again.
            sDlgWhere = "";
        }
        #endregion

        private void fsh_Click(object sender, EventArgs e)
        {

        }

        private void grdSub_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Recomputes grdSum from the current grdSub rows.
            Total();
        }

        private void Gy_ICBomBillQuery_K3_KeyDown(object sender, KeyEventArgs e)
        {

            // KeyPreview lets the form catch these Alt shortcuts before child controls: A opens a
            // new bill, F refreshes through timer1, C opens the current bill, S checks it and
            // requeries, X closes the form.
            if (e.Alt == true)
            {
                if (e.KeyCode == Keys.A)
                {
                    oFrm = new Gy_ICBomBill_K3();
                    oFrm.ShowDialog();
                }
                if (e.KeyCode == Keys.F)
                {
                    timer1.Enabled = true;
                }
                if (e.KeyCode == Keys.C)
                {
                    Sub_ShowBill();
                }
                //审核
                if (e.KeyCode == Keys.S)
                {
                    Sub_CheckBill();
                    Sub_FastQuery();
                }
                if (e.KeyCode == Keys.X)
                {
                    Close();
                }

            }
        }
        // 单据审核
        private void sh_Click_1(object sender, EventArgs e)
        {
            Sub_CheckBill();
            // The quick query is rerun right away so the list shows the new check state, whether
            // or not the check succeeded.
            Sub_FastQuery();
        }
        //反审
        private void fsh_Click_1(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
            // Like sh_Click_1, the list is requeried after every uncheck attempt.
            Sub_FastQuery();
        }
    }
}
