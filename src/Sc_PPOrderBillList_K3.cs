/*
 * Lists production forecast order lines from a database view and lets the user act on the selected
 * rows. A condition dialog supplies the query text, and Display runs it against ViewName, binds
 * the result to grdMain, then updates the document counts and the totals grid. Most reloads go
 * through timer1, whose tick rebuilds the grid and calls Display. timer2 fires once after loading
 * to ask for the first query. Single-document actions read hmainid from the current row and reload
 * the bill through the data class before acting, while line actions loop over the selected rows
 * using hmainid and hsubid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;

namespace PlanM
{
    public partial class Sc_PPOrderBillList_K3 : Form
    {
        /// <summary>
        /// Passed to the print template dialog as the bill name, used as it stands.
        /// </summary>
        public const string ModName = "87";
        /// <summary>
        /// Permission names handed to ClsPub.Security_Log together with the current user before
        /// deleting, auditing or undoing an audit.
        /// </summary>
        public const string ModRightName = "Sc_PPOrderBill_K3";
        public const string ModRightNameEdit = "Sc_PPOrderBill_K3_Edit";
        public const string ModRightNameCheck = "Sc_PPOrderBill_K3_Check";
        public const string ModRightNameClose = "Sc_PPOrderBill_K3_Close";
        public const string ModRightNameDelete = "Sc_PPOrderBill_K3_Delete";

        /// <summary>
        /// Given both to the condition dialog and to RunProcReturn in Display.
        /// </summary>
        public string ViewName = "h_v_Sc_PPOrderBillList_K3";
        public string ModCaption = "预测单列表";
        DAL.ClsSc_PPOrderBill_K3 oBill = new DAL.ClsSc_PPOrderBill_K3();
        /// <summary>
        /// Writes column totals of grdMain into grdSum. The two grids are attached to it in the
        /// Load handler, which must happen before Total runs.
        /// </summary>
        Pub_Class.ClsGridListSum oSumGrid = new Pub_Class.ClsGridListSum();
        /// <summary>
        /// One dialog instance is reused by every date change, and gg_Click reads its IsOk flag and
        /// date picker after it closes.
        /// </summary>
        Sc_PPOrderBill_K3_Extend oExtend = new Sc_PPOrderBill_K3_Extend();

        /// <summary>
        /// Holds the latest query conditions. Display and GraphLine read its SQL, frozen-column
        /// count and completion filter, so replacing this instance changes what the next reload
        /// uses.
        /// </summary>
        public DBUtility.frmBillQueryCondition_New frmCondition;
        public Sc_PPOrderBill_K3 oFrm;
        private gregn6Lib.GridppReport Report;

        public Sc_PPOrderBillList_K3()
        {
            InitializeComponent();
        }

        private void initGrid()
        {
            DBUtility.Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }

        private void Display()
        {
            SQLHelper.ClsCN oExec = new SQLHelper.ClsCN();

            DataSet oDs;
            string sSql1 = "";
            string sSql2 = "";

            // An empty condition means no query text is available, so nothing is loaded and the
            // grid keeps its current rows.
            if (frmCondition.SqlStr.Trim().Length == 0)
            {
                return;
            }
            // sSql2 stays empty, so the query is the dialog's text plus this ordering: highest
            // document numbers first, then lines ordered by hsubid.
            sSql1 = frmCondition.SqlStr + sSql2 + " order by 单据号 desc,hsubid ";

            oDs = oExec.RunProcReturn(sSql1, ViewName, ref ClsPub.sExeReturnInfo);

            // A null DataSet means the query failed, and the message appends the error text that
            // RunProcReturn left in ClsPub.sExeReturnInfo through the ref argument.
            if (oDs == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }

            grdMain.DataSource = oDs.Tables[0].DefaultView;

            string[] TotalCols;
            string CanTotal = "";

            // GetTotalCols returns a comma-separated list of columns to total. For example, "A,B"
            // splits into a two-element array for BuildTotalCols.
            CanTotal = DBUtility.Gy_BaseFun.GetTotalCols(oDs);

            TotalCols = CanTotal.Split(Convert.ToChar(","));

            oSumGrid.BuildTotalCols(TotalCols);

            int iFrozen = 0;
            string sComplete = "";

            iFrozen = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            sComplete = frmCondition.cmbHComplete.Text;

            // Applies the saved layout, the completion filter text and the frozen-column count
            // from the dialog. GraphLine and Total then run on the shaped grid.
            DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, sComplete, iFrozen);
            GraphLine();
            Total();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled first so each enable causes exactly one reload. Other handlers enable
            // timer1 to request a refresh after a dialog closes.
            timer1.Enabled = false;

            initGrid();
            Display();
        }

        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void sx_Click(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        private void Sub_ShowBill()
        {
            long lMainID = 0;
            DAL.ClsSc_PPOrderBill_K3 oBillTmp;
            if (grdMain.CurrentRow == null)
                return;

            // Reads the header id of the current row. A zero id ends the action without a message.
            lMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);

            if (lMainID == 0)
                return;
            oBillTmp = new DAL.ClsSc_PPOrderBill_K3();

            // The bill is loaded from the database by id, and the loaded object is handed to the
            // form as BillOld so it opens in show mode on that data.
            if (oBillTmp.ShowBill(lMainID, ref ClsPub.sExeReturnInfo) == true)
            {
                oFrm = new Sc_PPOrderBill_K3();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.Enum_BillStatus_Show;
                oFrm.BillOld = oBillTmp;
                oFrm.ShowDialog();
                // BillChange is read after the modal dialog closes. A confirmed refresh goes
                // through timer1 and reruns the current query.
                if (oFrm.BillChange == true)
                {
                    if (MessageBox.Show("单据列表已经发生变化,是否刷新", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        timer1.Enabled = true;
                    }
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
            oBillTmp = null;
        }

        private int Fun_GetCol(string sCol)
        {
            return (DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain));
        }

        private void Sc_PPOrderBillList_K3_Load(object sender, EventArgs e)
        {
            // Created here so Display and GraphLine have a dialog to read even if a refresh runs
            // before the first query dialog.
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            this.Text = ModCaption;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            lblCaption.Text = ModCaption;
            initGrid();
        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        private void cx_Click(object sender, EventArgs e)
        {
            // A new dialog is created each time, so earlier conditions do not carry over.
            // SetCondition clears Tag, so closing without OK leaves it empty and Display is
            // skipped.
            this.frmCondition = new DBUtility.frmBillQueryCondition_New();

            SetCondition(this.frmCondition, ViewName, this.Name);

            frmCondition.ShowDialog();

            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }

        public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition,
            string ViewName, string Name)
        {
            // Tag is the OK signal read by cx_Click and timer2_Tick. Resetting it to an empty
            // string also keeps their Tag.ToString() calls from meeting null.
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        private void xz_Click(object sender, EventArgs e)
        {
            oFrm = new Sc_PPOrderBill_K3();
            oFrm.ShowDialog();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        private void Sub_DeleteBill()
        {
            // Permission is checked before anything else, so a user without it never reaches the
            // row lookup.
            bool OK = ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName);
            if (OK == false)
            {
                return;
            }

            long lMainID = 0;

            DAL.ClsSc_PPOrderBill_K3 oBillTmp;
            if (grdMain.CurrentRow == null)
                return;

            lMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);

            if (lMainID == 0)
                return;

            oBillTmp = new DAL.ClsSc_PPOrderBill_K3();

            // Reloads the bill so the audit test uses the stored HChecker rather than what the
            // grid shows. An audited bill is refused only after the confirmation prompt.
            if (oBillTmp.ShowBill(lMainID, ref ClsPub.sExeReturnInfo) == true)
            {
                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    if (oBillTmp.omodel.HChecker.Trim() != "")
                    {
                        MessageBox.Show("单据已经审核,不能删除！", "提示");
                        return;
                    }
                    // Deletes by the loaded HInterID. On success the list is reloaded directly,
                    // and on failure the error text from the data class is shown.
                    if (oBillTmp.DeleteBill(oBillTmp.omodel.HInterID, ref ClsPub.sExeReturnInfo) == false)
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                    }
                    else
                    {
                        Display();
                    }
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // Enabled at design time, so this fires once after the form opens and asks for the
            // first query. An OK result hands the load to timer1.
            timer2.Enabled = false;
            this.frmCondition = new DBUtility.frmBillQueryCondition_New();

            SetCondition(this.frmCondition, ViewName, this.Name);

            frmCondition.ShowDialog();

            if (frmCondition.Tag.ToString() == "OK")
            {
                timer1.Enabled = true;
            }
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        private void GraphLine()
        {
            // GraphLine gets the header and line id column indexes and returns in iRows the
            // document count shown in lbldj, while lbljl shows the raw row count, e.g. 3 documents
            // over 10 lines.
            int iMainID_Index = Fun_GetCol("hmainid");

            int iSubID_Index = Fun_GetCol("hsubid");

            string sComplete = frmCondition.cmbHComplete.Text;

            long iRows = 0;
            DBUtility.Xt_BaseBillFun.GraphLine(grdMain, iMainID_Index, iSubID_Index, sComplete, ref iRows);

            lbldj.Text = "查询出 " + iRows.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        private void Sub_CheckBill()
        {
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }

            long lMainID = 0;

            DAL.ClsSc_PPOrderBill_K3 oBillTmp;
            if (grdMain.CurrentRow == null)
                return;

            lMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);

            if (lMainID == 0)
                return;

            oBillTmp = new DAL.ClsSc_PPOrderBill_K3();

            // A bill with a non-blank HChecker is already audited. CheckBill is reached only for a
            // bill that loaded and is unaudited, and its outcome text comes from
            // ClsPub.sExeReturnInfo.
            if (oBillTmp.ShowBill(lMainID, ref ClsPub.sExeReturnInfo) == true)
            {
                if (oBillTmp.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }

            if (oBillTmp.CheckBill(lMainID, ref ClsPub.sExeReturnInfo) == true)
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
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }

            long lMainID = 0;

            DAL.ClsSc_PPOrderBill_K3 oBillTmp;
            if (grdMain.CurrentRow == null)
                return;

            lMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);

            if (lMainID == 0)
                return;

            oBillTmp = new DAL.ClsSc_PPOrderBill_K3();

            if (oBillTmp.ShowBill(lMainID, ref ClsPub.sExeReturnInfo) == true)
            {
                // Mirrors Sub_CheckBill with the test reversed: only a bill with a non-blank
                // HChecker can have its audit undone.
                if (oBillTmp.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }

            if (oBillTmp.AbandonCheck(lMainID, ref ClsPub.sExeReturnInfo) == true)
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
            DBUtility.Xt_BaseBillFun.GraphicsGrid(grdMain);
        }

        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp GyOpntmp = new BLL.Gy_OpenTmp();
            GyOpntmp.sBillName = ModName;
            GyOpntmp.sBillModel = ModCaption;
            GyOpntmp.ShowDialog();

            // The report is set up and previewed only when the template dialog returns OK, using
            // the template it chose in sOpenTmp.
            if (GyOpntmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(GyOpntmp.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, Fun_GetCol("HMaterID"));
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            // Runs on every repaint of grdMain, including those caused by scrolling and resizing.
            GraphicsGrid();
        }

        private void Total()
        {
            // Skipped when the grid has no rows or columns, so an empty result leaves grdSum as it
            // was.
            if (grdMain.Rows.Count <= 0 || grdMain.ColumnCount <= 0)
                return;

            oSumGrid.SetGridsum();
            oSumGrid.Total();
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Column resizing and cell mouse-ups both recompute totals so grdSum follows grdMain.
            Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        private void dc_Click(object sender, EventArgs e)
        {
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        private void qr_Click(object sender, EventArgs e)
        {
            DAL.ClsSc_PPOrderBill_K3 oBillTmp = new DAL.ClsSc_PPOrderBill_K3();

            long lMainID = 0;
            long lSubID = 0;
            // Confirmation passes a fixed 1900-01-01 date and mode 1, while gg_Click calls the
            // same ConFirmBill with mode 2 and the chosen date.
            DateTime dtNew = ClsPub.isDate("1900-01-01");
            bool bFirstRun = false;
            if (grdMain.CurrentRow == null)
                return;
            // bFirstRun turns true after a failed ConFirmBill. With three selected rows where the
            // second fails, row one is confirmed and row two sets the flag. At row three the loop
            // shows row two's error from ClsPub.sExeReturnInfo and returns without processing row
            // three.
            for (int i = 0; i <= grdMain.SelectedRows.Count - 1; i++)
            {
                lMainID = ClsPub.isLong(grdMain.SelectedRows[i].Cells[Fun_GetCol("hmainid")].Value);

                lSubID = ClsPub.isLong(grdMain.SelectedRows[i].Cells[Fun_GetCol("hsubid")].Value);

                // A row with a zero header or line id ends the loop silently, and rows already
                // confirmed stay confirmed.
                if (lMainID == 0 || lSubID == 0)
                    return;

                if (bFirstRun == false)
                {
                    if (oBillTmp.ConFirmBill(lMainID, lSubID, dtNew, 1,
                        ref ClsPub.sExeReturnInfo) == true)
                    {
                        bFirstRun = false;
                    }
                    else
                    {
                        bFirstRun = true;
                    }
                }
                else
                {
                    MessageBox.Show("确认失败!原因:" +
                        ClsPub.sExeReturnInfo, "提示");
                    return;
                }
            }
            // The success message appears only when no call failed.
            if (bFirstRun == false)
            {
                MessageBox.Show("确认成功!", "提示");
            }
            else
            {
                MessageBox.Show("确认失败!原因:" +
                    ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void gg_Click(object sender, EventArgs e)
        {
            DAL.ClsSc_PPOrderBill_K3 oBillTmp = new DAL.ClsSc_PPOrderBill_K3();

            long lMainID = 0;
            long lSubID = 0;
            bool bFirstRun = false;
            DateTime dtNew = ClsPub.isDate("1900-01-01");
            if (grdMain.CurrentRow == null)
                return;

            // Nothing changes unless the dialog sets IsOk to 1. The new date then applies to every
            // selected line.
            oExtend.ShowDialog();

            if (oExtend.IsOk == 1)
            {
                dtNew = oExtend.dtpHBDate.Value;
                for (int i = 0; i <= grdMain.SelectedRows.Count - 1; i++)
                {
                    lMainID = ClsPub.isLong(grdMain.SelectedRows[i].Cells[Fun_GetCol("hmainid")].Value);

                    lSubID = ClsPub.isLong(grdMain.SelectedRows[i].Cells[Fun_GetCol("hsubid")].Value);

                    if (lMainID == 0 || lSubID == 0)
                        return;

                    // Same failure handling as qr_Click: a failed call sets bFirstRun, and the
                    // next selected row shows that error and stops the loop.
                    if (bFirstRun == false)
                    {
                        if (oBillTmp.ConFirmBill(lMainID, lSubID, dtNew, 2,
                            ref ClsPub.sExeReturnInfo) == true)
                        {
                            bFirstRun = false;
                        }
                        else
                        {
                            bFirstRun = true;
                        }
                    }
                    else
                    {
                        MessageBox.Show("更改失败!原因:" +
                            ClsPub.sExeReturnInfo, "提示");
                        return;
                    }
                }

                if (bFirstRun == false)
                {
                    MessageBox.Show("更改成功!", "提示");
                }
                else
                {
                    MessageBox.Show("更改失败!原因:" +
                        ClsPub.sExeReturnInfo, "提示");
                }
            }
        }
    }
}
