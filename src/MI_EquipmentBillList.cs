using System;
using System.Data;
using System.Windows.Forms;
using DBUtility;
using Pub_Class;
using gregn6Lib;
using SQLHelper;
using Model;
using DAL;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using Kanban;

namespace PlanM
{
    public partial class MI_EquipmentBillList : Form
    {        
        public const string ModName = "3613";
        public const string ModRightName = "MI_EquipmentBill";
        public const string ModRightNameEdit = "MI_EquipmentBill_Edit";
        public const string ModRightNameCheck = "MI_EquipmentBill_Check";
        public const string ModRightNameClose = "MI_EquipmentBill_Close";
        public const string ModRightNameDelete = "MI_EquipmentBill_Delete";
        public string ViewName = "h_v_MI_EquipmentBillList";
        public string ModCaption="设备清单列表";
        public string HInnerBillNo = "";


        public frmBillQueryCondition_New frmCondition;//查询窗体

        public MI_EquipmentBill oFrm;

        private ClsMI_EquipmentBill oBill = new ClsMI_EquipmentBill();
        private ClsGridListSum oSumGrid = new ClsGridListSum();

        private GridppReport Report = null;

        public MI_EquipmentBillList()
        {
            InitializeComponent();
        }

        private void initGrid()
        {
            Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }

        private void Display()
        {
            ClsCN oCN = new ClsCN();
            DataSet ds;
            string sSql = "";
            string sHaving = "";
            string[] arrary;
            int iFrozenCol;
            string sCmbHComplete;

            // An empty SqlStr means no query has been confirmed yet, so nothing is run and the
            // grid is left as it is.
            if (frmCondition.SqlStr.Trim().Length == 0)
            {
                return;
            }

            // Sorting by bill number keeps all detail rows of one bill together, with hsubid
            // ordering them inside the bill.
            sSql = frmCondition.SqlStr + sHaving + " order by 单据号 desc,hsubid ";

            ds = oCN.RunProcReturn(sSql, ViewName, ref ClsPub.sExeReturnInfo);
            if (ds == null)
            {
                // A null DataSet means the query failed. ClsPub.sExeReturnInfo carries the reason
                // into the message.
                System.Windows.Forms.MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
            }
            else
            {
                grdMain.DataSource = ds.Tables[0].DefaultView;

                //加载已生成的列名---------------------
                string sSumCols = "";
                sSumCols = Gy_BaseFun.GetTotalCols(ds);
                // The total-column list is comma separated. For example, "数量,金额" becomes two
                // entries for the sum grid.
                arrary = sSumCols.Split(System.Convert.ToChar(","));
                oSumGrid.BuildTotalCols(arrary);
                //个数自动生成-----end---------------

                //过滤框中的列表冻结列数-----等于中的过滤框中的冻结列数---------
                iFrozenCol = ClsPub.isInt(frmCondition.txtFrozenCol.Text);

                //曾经是否完结不完结-----用于设计数据表格的列-----------
                sCmbHComplete = frmCondition.cmbHComplete.Text;
                // The frozen-column count and the completion choice both come from the condition
                // form, so the layout follows the last confirmed filter.
                Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, sCmbHComplete, iFrozenCol);
                //------end----------------

                GraphLine();
                // This runs after GraphLine so the totals are built on the grid as it is finally
                // laid out.
                Total();

              
            }

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // This is turned off before loading because Display can show a MessageBox, which pumps
            // messages and would let the tick re-enter while the first load is still running.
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
            // Refresh does not load here. It re-arms timer1, which rebuilds the grid layout and
            // reruns the last confirmed query.
            timer1.Enabled = true;
        }

        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        private void Sub_ShowBill()
        {
            long lBillID = 0;

            if (grdMain.CurrentRow == null) return;
            // hmainid identifies the bill behind the current row. A row whose id reads as 0 is
            // ignored.
            lBillID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lBillID == 0) return;

            // This local instance shadows the oBill field, so every open works on a freshly loaded
            // bill.
            ClsMI_EquipmentBill oBill = new ClsMI_EquipmentBill();
            if (oBill.ShowBill(lBillID, ref ClsPub.sExeReturnInfo))
            {
               oFrm = new MI_EquipmentBill();
               oFrm.BillStatus = ClsPub.Enum_BillStatus.Update;
                oFrm.BillOld = oBill;
               oFrm.HInnerBillNo = HInnerBillNo;
                oFrm.ShowDialog();
                // The list is refreshed only if the bill form reports a change and the user
                // agrees. The refresh itself goes through timer1.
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

            oBill = null;
        }

        private int Fun_GetCol(string sCol)
        {
            return  Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        private void MI_EquipmentBillList_Load(object sender, EventArgs e)
        {
            // This form is created here so frmCondition is not null once the form has loaded. Each
            // query dialog replaces it.
            frmCondition = new frmBillQueryCondition_New();

            this.Text = ModCaption;
            lblCaption.Text = ModCaption;

            // The sum helper must be wired to both grids before Total runs.
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            initGrid();


        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        private void cx_Click(object sender, EventArgs e)
        {
            frmCondition = new frmBillQueryCondition_New();
            Xt_BaseBillFun.SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            // Only a dialog closed with Tag "OK" runs the query. Unlike the timer path, this
            // reloads without calling initGrid.
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }


        private void xz_Click(object sender, EventArgs e)
        {
            oFrm = new MI_EquipmentBill();
            oFrm.ShowDialog();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        private void Sub_DeleteBill()
        {
            long lBillID = 0;

            // The rights check comes before any row is read, so a user without the right sees no
            // other prompt.
            if (ClsPub.Security_Log(ModRightNameEdit, ClsPub.Security_Log_Operation.Edit, true, ClsPub.CurUserName) == false) return;

            if (grdMain.CurrentRow == null) return;
            lBillID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lBillID == 0) return;

            ClsMI_EquipmentBill oBill = new ClsMI_EquipmentBill();
            if (oBill.ShowBill(lBillID, ref ClsPub.sExeReturnInfo))
            {
                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // A non-empty HChecker means the bill is approved, and approved bills are
                    // never deleted from here. The check runs after the user confirms.
                    if(oBill.omodel.HChecker.Trim()!="")
                    {
                        MessageBox.Show("单据已经审核,不能删除！", "提示");
                        return;
                    }

                    if (oBill.DeleteBill(oBill.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                    {
                        // On success the list reloads with the same condition, so the deleted rows
                        // disappear.
                        Display();
                    }
                    else
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                        return;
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
            timer2.Enabled = false;
            // timer2 starts enabled, so this runs once after the form opens. It is switched off
            // first because ShowDialog keeps pumping messages, and a live timer would open the
            // condition dialog again on every tick.
            frmCondition = new frmBillQueryCondition_New();
            Xt_BaseBillFun.SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString() == "OK")
            {
                timer1.Enabled = true;
            }
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        private void GraphLine()
        {
            int iMainIDCol = 0;
            int iSubIDCol = 0;
            string sCmbHComplete;
            long lCount = 0;

            iMainIDCol = Fun_GetCol("hmainid");
            iSubIDCol = Fun_GetCol("hsubid");
            sCmbHComplete = frmCondition.cmbHComplete.Text;

            DBUtility.Xt_BaseBillFun.GraphLine(grdMain, iMainIDCol, iSubIDCol, sCmbHComplete, ref lCount);
            // lCount is the number of distinct bills that GraphLine found. RowCount counts detail
            // rows, so one bill with three lines gives 1 and 3.
            lbldj.Text = "查询出 " + lCount.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        private void Sub_CheckBill()
        {
            long lBillID = 0;

            if (ClsPub.Security_Log(ModRightNameCheck, ClsPub.Security_Log_Operation.Edit, true, ClsPub.CurUserName) == false) return;

            if (grdMain.CurrentRow == null) return;
            lBillID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lBillID == 0) return;

            ClsMI_EquipmentBill oBill = new ClsMI_EquipmentBill();

            // The bill is loaded first to reject one that is already approved. A non-blank
            // HChecker counts as approved.
            if (oBill.ShowBill(lBillID, ref ClsPub.sExeReturnInfo))
            {
                if (oBill.omodel.HChecker.Trim() != "")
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

            if (oBill.CheckBill(lBillID, ref ClsPub.sExeReturnInfo) == true)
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
            //反审核
            long lBillID = 0;

            if (ClsPub.Security_Log(ModRightNameCheck, ClsPub.Security_Log_Operation.Edit, true, ClsPub.CurUserName) == false) return;

            if (grdMain.CurrentRow == null) return;
            lBillID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lBillID == 0) return;

            ClsMI_EquipmentBill oBill = new ClsMI_EquipmentBill();

            if (oBill.ShowBill(lBillID, ref ClsPub.sExeReturnInfo))
            {
                // A blank HChecker means the bill was never approved, so there is nothing to
                // revoke.
                if (oBill.omodel.HChecker.Trim() == "")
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

            if (oBill.AbandonCheck(lBillID, ref ClsPub.sExeReturnInfo) == true)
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

        private void Sub_CloseBill()
        {
            //关闭
            long lBillID = 0;

            // Closing and reopening share ModRightNameClose. There is no client-side status check,
            // so CloseBill decides whether the action is allowed.
            if (ClsPub.Security_Log(ModRightNameClose, ClsPub.Security_Log_Operation.Edit, true, ClsPub.CurUserName) == false) return;

            if (grdMain.CurrentRow == null) return;
            lBillID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lBillID == 0) return;

            ClsMI_EquipmentBill oBill = new ClsMI_EquipmentBill();

            if (oBill.CloseBill(lBillID, ref ClsPub.sExeReturnInfo) == true)
            {
                MessageBox.Show("关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void Sub_Cancel()
        {
            //反关闭
            long lBillID = 0;

            if (ClsPub.Security_Log(ModRightNameClose, ClsPub.Security_Log_Operation.Edit, true, ClsPub.CurUserName) == false) return;

            if (grdMain.CurrentRow == null) return;
            lBillID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lBillID == 0) return;

            ClsMI_EquipmentBill oBill = new ClsMI_EquipmentBill();

            if (oBill.CancelClose(lBillID, ref ClsPub.sExeReturnInfo) == true)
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
            long lBillID = 0;

            // Voiding and restoring are both gated by ModRightNameDelete, not by a right of their
            // own.
            if (ClsPub.Security_Log(ModRightNameDelete, ClsPub.Security_Log_Operation.Edit, true, ClsPub.CurUserName) == false) return;

            if (grdMain.CurrentRow == null) return;
            lBillID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lBillID == 0) return;

            ClsMI_EquipmentBill oBill = new ClsMI_EquipmentBill();

            if (oBill.Cancelltion(lBillID, ref ClsPub.sExeReturnInfo) == true)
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
            long lBillID = 0;

            if (ClsPub.Security_Log(ModRightNameDelete, ClsPub.Security_Log_Operation.Edit, true, ClsPub.CurUserName) == false) return;

            if (grdMain.CurrentRow == null) return;
            lBillID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lBillID == 0) return;

            ClsMI_EquipmentBill oBill = new ClsMI_EquipmentBill();

            if (oBill.AbandonCancelltion(lBillID, ref ClsPub.sExeReturnInfo) == true)
            {
                MessageBox.Show("反作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("反作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void GraphicsGrid()
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain);
        }

        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp OTmp = new BLL.Gy_OpenTmp();
            // ModName and ModCaption tell the template dialog which bill type to list templates
            // for.
            OTmp.sBillName = ModName;
            OTmp.sBillModel = ModCaption;
            OTmp.ShowDialog();
            if (OTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                // Report is null until it is set, so Sub_SetReport must come before PrintPreview.
                Sub_SetReport(OTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, Fun_GetCol("hmainid"));
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            // GraphicsGrid is called on every repaint, so any work it does is repeated on each
            // paint.
            GraphicsGrid();
        }

        private void Total()
        {
            // With no rows or no columns there is nothing to sum, and the sum grid is left
            // untouched.
            if (grdMain.Rows.Count <= 0 || grdMain.ColumnCount <= 0) return;

            oSumGrid.SetGridsum();
            oSumGrid.Total();
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // The totals are rebuilt after a column resize so the sum grid follows the new widths.
            Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

       


        private void dc_Click(object sender, EventArgs e)
        {
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        private void shc_Click(object sender, EventArgs e)
        {
            //上查
            BLL.ClsPub_BLL.UpBillShow(grdMain, true, MdiParent);
        }

        private void xc_Click(object sender, EventArgs e)
        {
            //下查
            BLL.ClsPub_BLL.UpBillShow(grdMain, false, MdiParent);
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

       
        
    }
}
