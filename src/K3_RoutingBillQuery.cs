/*
 * Lists routing bills from a database view in the upper grid and shows the entry rows of the
 * clicked bill in the lower grid, with column totals in the strip beneath it. Display picks the
 * list query from one of three sources: the quick filter that Sub_FastQuery builds into sDlgWhere,
 * the SQL of the condition dialog, or the whole view. Refreshes are deferred through timer1, whose
 * tick reloads grid layouts and reruns the quick filter. Bill actions read hmainid from the
 * current upper-grid row, reload the bill through ClsK3_RoutingBill, check its state fields and
 * call the matching business method, which reports back through ClsPub.sExeReturnInfo.
 * frmCondition is created in Load and read by Display, DisplayEntry and GraphLine, so none of them
 * may run before Load.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Pub_Class;
using Pub_Control;
using BLL;
using DAL;
using DBUtility;
using SQLHelper;
using System.Data.SqlClient;
namespace PlanM
{
    public partial class K3_RoutingBillQuery : Form
    {
        //视图名
        private const string ViewName = "h_v_K3_RoutingBillQuery";
        /// <summary>
        /// View for entry rows. The SQL text in Display and DisplayEntry repeats both view names as
        /// literals, so changing these constants only changes the table name passed to
        /// RunProcReturn, not the query.
        /// </summary>
        private const string ViewNameSub = "h_v_K3_RoutingBillQuerySub";
        
        private ClsK3_RoutingBill oBill = new ClsK3_RoutingBill();//单据业务类
        /// <summary>
        /// Replaced by a new instance on every query click before the dialog is shown. Display,
        /// DisplayEntry and GraphLine then read SqlStr, txtFrozenCol and cmbHComplete from that new
        /// instance, even when the dialog was cancelled.
        /// </summary>
        public frmBillQueryCondition_New frmCondition;
        /// <summary>
        /// Set only inside Sub_FastQuery and cleared right after its Display call. Other callers of
        /// Display, such as the delete path, therefore fall back to the dialog SQL or to the whole
        /// view.
        /// </summary>
        public string sDlgWhere = "";//临时变量，用来输入from后where条件
        /// <summary>
        /// Holds the last bill form opened here; Sub_ShowBill reads its BillChange after the modal
        /// dialog closes.
        /// </summary>
        public K3_RoutingBill oFrm;

        //------------------------------------------
        private const string ModCaption = "KD工艺路线";
        /// <summary>
        /// Passed as sBillName to the template picker used by the set, print and preview buttons.
        /// </summary>
        public const string ModName = "3301";
        /// <summary>
        /// Right names checked through ClsPub.Security_Log. The Check name guards both check and
        /// uncheck, Close guards close and reopen, and Delete guards voiding and un-voiding.
        /// </summary>
        public const string ModRightName = "K3_RoutingBill";
        public const string ModRightNameEdit = "K3_RoutingBill_Edit";
        public const string ModRightNameCheck = "K3_RoutingBill_Check";
        public const string ModRightNameLastCheck = "K3_RoutingBill_LastCheck";
        public const string ModRightNameClose = "K3_RoutingBill_Close";
        public const string ModRightNameDelete = "K3_RoutingBill_Delete";
        public const string ModRightNameMoney = "K3_RoutingBill_Money";
        public const string ModRightNameQty = "K3_RoutingBill_Qty";
        /// <summary>
        /// Load points this at grdSub as the source and grdSum as the totals strip, and Total
        /// relies on that wiring.
        /// </summary>
        private ClsGridListSum oSumGrid = new ClsGridListSum();
        /// <summary>
        /// First visible row of the upper grid, updated on vertical scroll; GraphicsGrid colours
        /// rows from here to 50 rows further down.
        /// </summary>
        public int iTopRow = 0;
        /// <summary>
        /// Scroll position restored by Display after it rebinds the upper grid, so a refresh does
        /// not jump back to the top.
        /// </summary>
        private Int32 _ScrollValue = 0;


        /// <summary>
        /// Created anew by Sub_SetReport on each print or preview; it stays null until the first of
        /// them.
        /// </summary>
        private gregn6Lib.GridppReport Report;
        public K3_RoutingBillQuery()
        {
            InitializeComponent();
        }

        private void initGrid()
        {
            // Layouts are keyed by form name, and by form name plus "grdSub" for the lower grid.
            // The save and default column-width handlers use the same keys, so all three must stay
            // in step.
            Xt_BaseBillFun.initGridList(grdMain,this.Name);
            Xt_BaseBillFun.initGridList(grdSub, this.Name + "grdSub");
        }


        #region 显示数据

        /// <summary>
        /// 显示数据列表，根据filter的设置来显示
        /// </summary>
        private void Display()
        {
            ClsCN oclscn = new ClsCN();
            System.Data.DataSet ods=null;
            string sSQL = "";//sql临时变量
            string sWhere = "";

            Boolean b;
            // The quick filter (sDlgWhere) comes first, then a query built in the filter dialog.
            // With neither the whole view is listed.
            b = (((frmBillQueryCondition_Base)frmCondition).SqlStr.Trim().Length == 0);
            if (sDlgWhere != "")
            {
                // Quick-query path: sDlgWhere starts with " and ".
                sSQL = "Select * from h_v_K3_RoutingBillQuery Where 1=1 " + sDlgWhere + " order by 单据号 desc,hsubid ";
            }
            else if (!b)
            {
                // The dialog SQL is used as it stands; sWhere is empty at this point, so only the
                // ordering is appended, and SqlStr must end where an order by clause can follow.
                sSQL = ((frmBillQueryCondition_Base)frmCondition).SqlStr + sWhere +" order by 单据号 desc,hsubid ";
            }
            else
            {
                sSQL = "Select * from h_v_K3_RoutingBillQuery order by 单据号 desc,hsubid ";
            }

            // A null result means the call failed, and the reason is in ClsPub.sExeReturnInfo.
            ods = oclscn.RunProcReturn(sSQL,
                    ViewName, ref ClsPub.sExeReturnInfo);
            if (ods == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
            }
            else
            {
                // Frozen columns are cleared before rebinding; DisplayGrid freezes them again from
                // the dialog's frozen-column setting.
                Xt_BaseBillFun.CancelFrozenCol(grdMain);

                Int32 iiRow = 0;
                if (grdMain.CurrentRow != null)
                {
                    iiRow = ClsPub.isInt(grdMain.CurrentRow.Index);
                }
                grdMain.DataSource = ods.Tables[0].DefaultView;
                // FirstDisplayedScrollingRowIndex must be below the row count. For example, a
                // saved position of 120 with 80 returned rows skips the restore instead of
                // failing.
                if (grdMain.Rows.Count > _ScrollValue)
                {
                    grdMain.FirstDisplayedScrollingRowIndex = _ScrollValue;
                }

                // The frozen-column count is typed into a text box on the dialog and converted by
                // ClsPub.isInt.
                Int32 iFrozenCol = ClsPub.isInt(((frmBillQueryCondition_Base)frmCondition).txtFrozenCol.Text);
                string sComplete = ((frmBillQueryCondition_Base)frmCondition).cmbHComplete.Text;

                Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, sComplete, iFrozenCol);

                // Refreshes the bill and record counters in the caption panel from the newly bound
                // rows.
                GraphLine();
            }
        }

        /// <summary>
        /// Loads the entry rows of one bill into the lower grid and retotals them. HMainID comes
        /// from the clicked row; an id of 0 still runs the query.
        /// </summary>
        private void DisplayEntry(Int64 HMainID)
        {
            ClsCN oclscn = new ClsCN();
            System.Data.DataSet ods = null;
            string sSQL = "";//sql临时变量

            // The id is a number, so it is concatenated into the SQL without quoting.
            sSQL = "Select * from h_v_K3_RoutingBillQuerySub Where HMainID=" + HMainID.ToString() + " order by HMainID desc,hsubid ";

            ods = oclscn.RunProcReturn(sSQL,
                    ViewNameSub, ref ClsPub.sExeReturnInfo);
            if (ods == null)
            {
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + ClsPub.sExeReturnInfo);
            }
            else
            {
                Xt_BaseBillFun.CancelFrozenCol(grdSub);

                grdSub.DataSource = ods.Tables[0].DefaultView;


                string sCols = "";
                // GetTotalCols returns a comma-separated list of column names derived from the
                // dataset. For example, "a,b" splits into two names that the sum grid totals.
                sCols = Gy_BaseFun.GetTotalCols(ods);
                string[] ssCols = sCols.Split(Convert.ToChar(","));
                oSumGrid.BuildTotalCols(ssCols);

                // The lower grid always freezes one column, unlike the upper grid, whose count
                // comes from the dialog.
                Int32 iFrozenCol = 1;
                string sComplete = ((frmBillQueryCondition_Base)frmCondition).cmbHComplete.Text;

                Xt_BaseBillFun.DisplayGrid(grdSub, this.Name + "grdSub", sComplete, iFrozenCol);

                // Recounts the upper grid, so the caption counters stay in step after a row click.
                GraphLine();

                Total();
            }
        }

        #endregion

        #region 查询

        //查询
        private void cx_Click(object sender, EventArgs e)
        {
            // A fresh dialog is created for each query, so earlier dialog settings are not carried
            // over.
            frmCondition = new frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();

            // SetCondition resets Tag to an empty string, so the list reloads only when the dialog
            // sets Tag to "OK".
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }


        /// <summary>
        /// Prepares a condition dialog: it clears its result tag and tells it which view and module
        /// name to build the query for.
        /// </summary>
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName,string Name)
        {
            frmCondition.Tag = "";
            ((frmBillQueryCondition_Base)frmCondition).ViewName = ViewName;
            ((frmBillQueryCondition_Base)frmCondition).ModName = Name;
        }

        #endregion

        #region 基类方法

        private void K3_RoutingBillQuery_Load(object sender, EventArgs e)
        {
            frmCondition = new frmBillQueryCondition_New();
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;

            // The totals helper must be wired to the lower grid and the totals strip before the
            // first Total call.
            oSumGrid.ogrdMain = grdSub;
            oSumGrid.oGridsum = grdSum;

            initGrid();

            // The default quick-filter range is the last 30 days; the pickers only add to the
            // filter when their check boxes are ticked.
            dtpHBDate.Value = System.DateTime.Today.AddDays(-30);
            dtpHEDate.Value = System.DateTime.Today;
            // "全部" (all) adds no status clause in Sub_FastQuery.
            cmbHStatus.Text = "全部";
        }

        //退出
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //刷新
        private void sx_Click(object sender, EventArgs e)
        {
            // Refresh is deferred to timer1. Its tick turns the timer off again, so each refresh
            // runs once.
            timer1.Enabled = true;
        }

        //单据
        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        //单据显示
        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        //显示单据
        private void Sub_ShowBill()
        {
            Int64 iInterID = 0;
            if (grdMain.CurrentRow == null) return;
            // The bill id is read from the hmainid column of the current row; an empty or
            // non-numeric cell converts to 0 and nothing opens.
            iInterID = ClsPub.isLong(
                             grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iInterID == 0) return;

            ClsK3_RoutingBill oFind;
            oFind = new ClsK3_RoutingBill();
            // ShowBill loads the bill into oFind.omodel and returns false when no bill has that
            // id.
            if (oFind.ShowBill(iInterID, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new K3_RoutingBill();
                // The bill form opens in display mode with the loaded bill as its old state.
                oFrm.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Show;//单据状态
                oFrm.BillOld = oFind;
                oFrm.ShowDialog();

                // The list is refreshed only when the bill form reports a change.
                if (oFrm.BillChange)
                {
                    timer1.Enabled = true;
                }
            }
            else
            {
                MessageBox.Show(@"单据未找到", @"提示");
            }
            oFind = null;
        }

        /// <summary>
        /// Looks up a column index by name in the upper grid. GraphicsGrid and GraphLine use it for
        /// the hmainid and hsubid columns.
        /// </summary>
        private Int32 Fun_GetCol(string sCol)
        {
            Int32 iRResult = 0;

            iRResult = Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
            return iRResult;
        }

        //新增单据
        private void xz_Click(object sender, EventArgs e)
        {
            // A new bill form is opened with no refresh afterwards; the list changes only after
            // Refresh or a new query.
            oFrm = new K3_RoutingBill();
            oFrm.ShowDialog();
        }

        //删除单据
        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        //删除
        private void Sub_DeleteBill()
        {
            Int64 iInterID = 0;
            if (grdMain.CurrentRow == null) return;
            iInterID = ClsPub.isLong(
                grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iInterID == 0) return;

            ClsK3_RoutingBill oFind;
            oFind = new ClsK3_RoutingBill();
            if (oFind.ShowBill(iInterID, ref ClsPub.sExeReturnInfo))
            {
                // A bill whose status value is above 1 cannot be deleted, whoever checked it.
                if (oFind.omodel.HBillStatus > 1)
                {
                    MessageBox.Show(@"单据当前处于不能删除状态,不能删除！", @"提示"); return;
                }

                // A non-blank checker name means the bill is checked, which also blocks deletion.
                if (oFind.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show(@"单据已经审核,不能删除！", @"提示"); return;
                }

                if (MessageBox.Show(@"确定要删除当前单据？",
                                    @"提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // Deletes by the HInterID of the reloaded model rather than the grid value.
                    if (!oFind.DeleteBill(oFind.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, @"提示");
                    }
                    else
                    {
                        // sDlgWhere is empty here, so the list reloads from the dialog SQL or from
                        // the whole view, not from the quick filter.
                        Display();
                    }
                }
            }
            else
            {
                MessageBox.Show(@"单据未找到", @"提示");
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is switched off first, so one enable gives exactly one reload.
            timer1.Enabled = false;
            // Layouts are reloaded before the query, so any column widths saved since are applied.
            initGrid();
            Sub_FastQuery();
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
        }

        //保存列宽
        private void bclk_Click(object sender, EventArgs e)
        {
            // Saves widths of both grids under the same keys that initGrid reads.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
            Xt_BaseBillFun.SaveGrid(grdSub, this.Name + "grdSub");
        }

        //默认列宽
        private void mrlk_Click(object sender, EventArgs e)
        {
            // Resets both grids to their default layout under the same keys.
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
            Xt_BaseBillFun.DefaultGridView(grdSub, this.Name + "grdSub");
        }

        /// <summary>
        /// 底部计数
        /// </summary>
        private void GraphLine()
        {
            Int32 iiMainID = Fun_GetCol("hmainid");
            Int32 iiSubID = Fun_GetCol("hsubid");
            string sComplete = ((frmBillQueryCondition_Base)frmCondition).cmbHComplete.Text;

            Int64 iRecord = 0;

            // GraphLine fills iRecord by reference with the bill count; the record label counts
            // grid rows directly.
            Xt_BaseBillFun.GraphLine(grdMain, iiMainID, iiSubID, sComplete, ref iRecord);
            lbldj.Text = @"查询出 " + iRecord + @" 张单据";
            lbljl.Text = @"共有 " + grdMain.RowCount.ToString() + @" 条记录";
        }

        private void GraphLineSub()
        {
            Int32 iiMainID = Fun_GetCol("hmainid");
            Int32 iiSubID = Fun_GetCol("hsubid");
            string sComplete = ((frmBillQueryCondition_Base)frmCondition).cmbHComplete.Text;

            Int64 iRecord = 0;


            Xt_BaseBillFun.GraphLine(grdSub, iiMainID, iiSubID, sComplete, ref iRecord);
        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        private void sh_Click_1(object sender, EventArgs e)
        {
            // Reruns the quick filter after checking so that the check status shows. With no quick
            // conditions set, this shows the no-condition message instead.
            Sub_CheckBill();
            Sub_FastQuery();
        }

        //审核
        private void Sub_CheckBill()
        {
            //检查权限情况
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }

            Int64 iInterID = 0;
          
            if (grdMain.CurrentRow == null) return;
            iInterID = ClsPub.isLong(
                grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iInterID == 0) return;

            ClsK3_RoutingBill oFind;
            oFind = new ClsK3_RoutingBill();
            // Refuses bills that are already checked, closed or voided, tested in that order on
            // the trimmed name fields of the reloaded model.
            if (oFind.ShowBill(iInterID, ref ClsPub.sExeReturnInfo))
            {
                if (oFind.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }
                else if (oFind.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                else if (oFind.omodel.HDeleteMan.Trim() != "")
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
            // The check runs by id only after the reloaded bill has passed the state tests.
            if (oFind.CheckBill(iInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        //反审核
        private void Sub_AbandonCheck()
        {
            //检查权限情况
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }

            Int64 iInterID = 0;
            if (grdMain.CurrentRow == null) return;
            iInterID = ClsPub.isLong(
                grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iInterID == 0) return;

            ClsK3_RoutingBill oFind;
            oFind = new ClsK3_RoutingBill();
            if (oFind.ShowBill(iInterID, ref ClsPub.sExeReturnInfo))
            {
                // The inverse of the check rules: a bill must already be checked, and must not be
                // closed or voided.
                if (oFind.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
                else if (oFind.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                else if (oFind.omodel.HDeleteMan.Trim() != "")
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
            if (oFind.AbandonCheck(iInterID, ref ClsPub.sExeReturnInfo))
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

        private void fsh_Click(object sender, EventArgs e)
        {
        }

        private void fsh_Click_1(object sender, EventArgs e)
        {
            // Reruns the quick filter so that the uncheck shows in the list.
            Sub_AbandonCheck();
            Sub_FastQuery();
        }


        //colors
        private void GraphicsGrid()
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain);
            // Runs on every paint of the upper grid and colours at most a 50-row window from the
            // top visible row. For example, with the top row at 120, rows 120 to 170 are coloured.
            Xt_BaseBillFun.GraphicsRowGrid(grdMain, iTopRow, iTopRow + 50, this.Fun_GetCol("hmainid"));
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }

        private void Total()
        {
            // Nothing is totalled when the lower grid has no rows or no columns.
            if (grdSub.Rows.Count <= 0 || grdSub.ColumnCount <= 0)
            { return; }

            // SetGridsum lays out the totals strip before Total fills it.
            oSumGrid.SetGridsum();
            oSumGrid.Total();
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Int64 iInterID = 0;
            if (grdMain.CurrentRow == null) return;
            // Loads the entries of the bill under the current row. A row with an empty id converts
            // to 0, and the entry query still runs.
            iInterID = ClsPub.isLong(
                grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            DisplayEntry(iInterID);

            Total();
        }

        //引出
        private void dc_Click(object sender, EventArgs e)
        {
            // Exports the upper grid, named after the window title.
            Gy_BaseFun.DataToExcel(this.Text, this.grdMain);
        }

        private void set_Click(object sender, EventArgs e)
        {
            // Opens the print template picker for this module; the chosen template is not used
            // here.
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
        }

        //打印单据
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();

            // The report is built only when the picker returns OK. Sub_SetReport must run before
            // Print, since Report is null until then.
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oFrm.sOpenTmp);
                Report.Print(true);
            }
        }

        //打印预览
        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();

            if (oFrm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oFrm.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object is created for each print, and its FetchRecord handler fills
            // rows when the report asks for data.
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        private void ReportFetchRecordByDataTable()
        {
            // Copies the upper grid's rows into the report, with the hidden grdPrint as an
            // intermediate grid.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
        }

        /// <summary>
        /// 关闭单据
        /// </summary>
        private void Sub_CloseBill()
        {
            //检查权限情况
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }

            Int64 iInterID = 0;

            if (grdMain.CurrentRow == null) return;
            iInterID = ClsPub.isLong(
                grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iInterID == 0) return;

            ClsK3_RoutingBill oFind;
            oFind = new ClsK3_RoutingBill();
            // Unlike check and uncheck, closing does not reload the bill first; CloseBill decides
            // whether the state allows it. The list is not refreshed afterwards.
            if (oFind.CloseBill(iInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// 反关闭单据
        /// </summary>
        private void Sub_Cancel()
        {
            //检查权限情况
            if (ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }

            Int64 iInterID = 0;

            if (grdMain.CurrentRow == null) return;
            iInterID = ClsPub.isLong(
                grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iInterID == 0) return;

            ClsK3_RoutingBill oFind;
            oFind = new ClsK3_RoutingBill();
            // Reopening uses the Close right and leaves the state rules to CancelClose.
            if (oFind.CancelClose(iInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }


        /// <summary>
        /// 作废单据
        /// </summary>
        private void Sub_Cancelltion()
        {
            //检查权限情况
            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }

            Int64 iInterID = 0;

            if (grdMain.CurrentRow == null) return;
            iInterID = ClsPub.isLong(
                grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iInterID == 0) return;

            ClsK3_RoutingBill oFind;
            oFind = new ClsK3_RoutingBill();
            // Voiding uses the Delete right and leaves the state rules to Cancelltion.
            if (oFind.Cancelltion(iInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// 反作废
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            //检查权限情况
            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }

            Int64 iInterID = 0;

            if (grdMain.CurrentRow == null) return;
            iInterID = ClsPub.isLong(
                grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iInterID == 0) return;

            ClsK3_RoutingBill oFind;
            oFind = new ClsK3_RoutingBill();
            // Un-voiding also uses the Delete right and relies on AbandonCancelltion for the state
            // rules.
            if (oFind.AbandonCancelltion(iInterID, ref ClsPub.sExeReturnInfo))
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

        private void xc_Click(object sender, EventArgs e)
        {
        }

        private void yc_Click(object sender, EventArgs e)
        {
            // Lets the user pick hidden columns for the upper grid, then applies the stored
            // hidden-column settings from the application path.
            Gy_GridView_Hide oFrm = new Gy_GridView_Hide();
            oFrm.KeyItem = this.Name;
            oFrm.oGrd = grdMain;
            oFrm.ShowDialog();

            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
        }


        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }

        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }

        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }

        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Only vertical scrolling matters: the new value drives both the colouring window and
            // the scroll restore in Display.
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                // Update the iTopRow variable when the grid is scrolled.  
                iTopRow = e.NewValue;

                _ScrollValue = e.NewValue;
            }
        }


        //查询=fromcondition中where条件
        private void btnOK_Click(object sender, EventArgs e)
        {
            Sub_FastQuery();
        }

        /// <summary>
        /// Builds " and ..." clauses from the filter controls. For example, status "已审核" (checked)
        /// with bill number AB gives " and 审核人&lt;&gt;'' and 单据号 like '%AB%'". Text values have
        /// single quotes doubled, and dates are written with ToShortDateString in the current
        /// culture.
        /// </summary>
        private void Sub_FastQuery()
        {
            string sFilter = "";
            if (cmbHStatus.Text != "全部" && cmbHStatus.Text != "")
            {
                if (cmbHStatus.Text == "未审核")
                {
                    sFilter = sFilter + " and 审核人='' ";
                }
                if (cmbHStatus.Text == "已审核")
                {
                    sFilter = sFilter + " and 审核人<>'' ";
                }
                if (cmbHStatus.Text == "未关闭")
                {
                    sFilter = sFilter + " and 关闭人='' ";
                }
                if (cmbHStatus.Text == "已关闭")
                {
                    sFilter = sFilter + " and 关闭人<>'' ";
                }
            }
            if (dtpHBDate.Checked)
            {
                sFilter = sFilter + " and 日期>='" + dtpHBDate.Value.ToShortDateString() + "'";
            }
            if (dtpHEDate.Checked)
            {
                sFilter = sFilter + " and 日期<='" + dtpHEDate.Value.ToShortDateString() + "'";
            }
            if (txtHBillNo.Text.Trim() != "")
            {
                sFilter = sFilter + " and 单据号 like '%" + txtHBillNo.Text.Replace("'", "''") + "%'";
            }
            if (txtHDeptID.Text.Trim() != "")
            {
                sFilter = sFilter + " and 部门 like '%" + txtHDeptID.Text.Replace("'", "''") + "%'";
            }
            // With no condition at all, a message is shown and the list is left unchanged.
            if (sFilter.Trim() == "")
            {
                MessageBox.Show(@"没有输入条件!"); return;
            }

            // sDlgWhere is set only for this one Display call and cleared afterwards, so later
            // Display calls ignore it.
            sDlgWhere = sFilter;
            Display();
            sDlgWhere = "";
        }


        private void grdSub_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Recomputes the totals strip after a click in the lower grid.
            Total();
        }

        private void K3_RoutingBillQuery_KeyDown(object sender, KeyEventArgs e)
        {

            // KeyPreview is on, so the form sees these keys before the focused control. Alt+A
            // opens a new bill, Alt+F refreshes, Alt+C shows the current bill, Alt+S checks it and
            // requeries, and Alt+X closes the form.
            if (e.Alt == true)
            {
                //新增
                if (e.KeyCode == Keys.A)
                {
                    oFrm = new K3_RoutingBill();
                    oFrm.ShowDialog();
                }

                //刷新
                if (e.KeyCode == Keys.F)
                {
                    timer1.Enabled = true;
                }

                //单据
                if (e.KeyCode == Keys.C)
                {
                    Sub_ShowBill();
                }

                //审核
                if (e.KeyCode == Keys.S)
                {
                    // Alt+S checks the bill even though the check button is hidden.
                    Sub_CheckBill();
                    Sub_FastQuery();
                }

                //退出
                if (e.KeyCode == Keys.X)
                {
                    this.Close();
                }
            }
        }




        #endregion 基类方法






    }
}
