using System;
using System.Windows.Forms;
using DBUtility;
using BLL;
using DAL;
using Pub_Class;
using System.Data;



using SQLHelper;
using System.Data.SqlClient;

namespace PlanM
{
    public partial class Gy_ICBomBillList_K3 : System.Windows.Forms.Form
    {
        public const String ModName = "3302";
        public const string ModRightName = "Gy_ICBomBill_K3";
        public const string ModRightNameEdit = "Gy_ICBomBill_K3_Edit";
        public const string ModRightNameCheck = "Gy_ICBomBill_K3_Check";
        public const string ModRightNameClose = "Gy_ICBomBill_K3_Close";
        public const string ModRightNameDelete = "Gy_ICBomBill_K3_Delete";

        #region 定义变量
        public string ViewName = "h_v_K3_Gy_ICBomBillList";
        public string ModCaption = "生产BOM单列表";
        private ClsGy_ICBomBill_K3 oBill = new ClsGy_ICBomBill_K3();
        private ClsGridListSum oSumGrid = new ClsGridListSum();
        #endregion

        public Gy_ICBomBillList_K3()
        {
            InitializeComponent();
        }
        private void initGrid()
        {
            Xt_BaseBillFun.initGridList(this.grdMain, this.Name);
        }
        private void Display()
        {
            //定义一个SQLHelper.ClsCN类
            ClsCN oCnSql = new ClsCN();

            DataSet dsSet;
            String strWhere = "";
            string vFilter = "";


            // An empty query string means no condition has been confirmed yet, so nothing is
            // loaded and the grid keeps its current rows.
            if (((frmBillQueryCondition_New)this.frmCondition).SqlStr.Trim().Length == 0) return;

            // Sorting by bill number, then by hsubid, keeps each bill's lines next to each other,
            // in line order.
            strWhere = ((frmBillQueryCondition_New)this.frmCondition).SqlStr + vFilter + " order by BOM单号 desc,hsubid ";

            dsSet = oCnSql.RunProcReturn(strWhere, this.ViewName, ref Pub_Class.ClsPub.sExeReturnInfo);

            if (dsSet == null)
            {
                // A null result leaves the previous rows in the grid. The message adds whatever
                // detail the query call put in sExeReturnInfo.
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + Pub_Class.ClsPub.sExeReturnInfo);
                return;
            }

            this.grdMain.DataSource = dsSet.Tables[0].DefaultView;

            String sShowCols;
            sShowCols = DBUtility.Gy_BaseFun.GetTotalCols(dsSet);
            // The column list comes back as one comma-separated string, so it is split before the
            // sum grid builds its total columns.
            this.oSumGrid.BuildTotalCols(sShowCols.Split(System.Convert.ToChar(",")));

            //固定列
            int iFrrozCol = 0;
            // The frozen-column count is read as typed in the condition form and passed through
            // ClsPub.isInt before use.
            iFrrozCol = ClsPub.isInt(((Pub_Control.frmBillQueryCondition_Base)this.frmCondition).txtFrozenCol.Text);

            string shComplete = ((Pub_Control.frmBillQueryCondition_Base)this.frmCondition).cmbHComplete.Text;
            //画表格
            Xt_BaseBillFun.DisplayGrid(this.grdMain, this.Name, shComplete, iFrrozCol);
            // Bill and record counts, then totals, run after DisplayGrid so they work on the rows
            // just drawn.
            GraphLine();
            Total();
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // One-shot load: the timer turns itself off before loading, so each refresh that turns
            // it back on gives exactly one reload.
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
            Int64 HId = 0;
            if (this.grdMain.CurrentRow == null) return;
            // The current row's hmainid gives the bill id. A value that isLong turns into 0 counts
            // as no bill and does nothing.
            HId = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HId == 0) return;
            ClsGy_ICBomBill_K3 oBill = new ClsGy_ICBomBill_K3();

            if (oBill.ShowBill(HId, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new Gy_ICBomBill_K3();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.show;

                oFrm.BillOld = oBill;

                oFrm.ShowDialog();
                // The list only offers a refresh when the bill form reports a change. The reload
                // then goes through timer1.
                if (oFrm.BillChange)
                {
                    if (System.Windows.Forms.MessageBox.Show("单据列表已经发生变化,是否刷新", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) ==
                        System.Windows.Forms.DialogResult.OK)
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
        private int Fun_GetCol(String sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, this.grdMain);
        }

        private void Gy_ICBomBillList_K3_Load(object sender, EventArgs e)
        {
            // GraphLine and Display cast frmCondition, so it is given an instance here before any
            // query runs.
            this.frmCondition = new frmBillQueryCondition_New();
            this.Text = this.ModCaption;
            // Ties the sum grid to both grids so Total can line up its totals with grdMain's
            // columns.
            this.oSumGrid.ogrdMain = this.grdMain;
            this.oSumGrid.oGridsum = this.grdSum;
            this.lblCaption.Text = this.ModCaption;
            this.initGrid();
        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        private void cx_Click(object sender, EventArgs e)
        {
            this.frmCondition = new frmBillQueryCondition_New();
            this.SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            // cx builds a new condition form each time, so no earlier Tag or query string carries
            // over.
            if (this.frmCondition.Tag.ToString() == "OK")
            {
                this.Display();
            }
        }

        public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            // Tag is reset to "" so that closing the dialog without confirming never reads as
            // "OK". This also keeps the Tag.ToString() calls off null.
            frmCondition.Tag = "";
            ((Pub_Control.frmBillQueryCondition_Base)frmCondition).ViewName = ViewName;
            ((Pub_Control.frmBillQueryCondition_Base)frmCondition).ModName = Name;
        }

        private void xz_Click(object sender, EventArgs e)
        {
            oFrm = new Gy_ICBomBill_K3();
            oFrm.ShowDialog();
        }


        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }
        private void Sub_DeleteBill()
        {
            //删除单据.
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName)) return;

            Int64 HId = 0;
            if (this.grdMain.CurrentRow == null) return;
            HId = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HId == 0) return;
            ClsGy_ICBomBill_K3 oBill = new ClsGy_ICBomBill_K3();

            if (oBill.ShowBill(HId, ref ClsPub.sExeReturnInfo))
            {
                if (System.Windows.Forms.MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) ==
                               System.Windows.Forms.DialogResult.OK)
                {
                    // A bill with a non-empty checker is refused only after the user confirms.
                    if (oBill.omodel.HChecker.Trim() != "")
                    {
                        MessageBox.Show("单据已经审核,不能删除！", "提示"); return;
                    }

                    if (!oBill.DeleteBill(oBill.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                    }
                    else
                    {
                        // Reloads at once with the same condition, so the deleted bill leaves the
                        // list.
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
            // Turn the timer off first so the query dialog opens only once, when the form first
            // shows, and not on every tick.
            timer2.Enabled = false;

            this.frmCondition = new frmBillQueryCondition_New();
            this.SetCondition(frmCondition, ViewName, this.Name);

            frmCondition.ShowDialog();
            if (this.frmCondition.Tag.ToString() == "OK")
            {
                timer1.Enabled = true;
            }
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }

        private void GraphLine()
        {
            Int32 col1 = Fun_GetCol("hmainid");
            Int32 col2 = Fun_GetCol("hsubid");
            string sComplete = ((Pub_Control.frmBillQueryCondition_Base)this.frmCondition).cmbHComplete.Text;

            Int64 BillCountLine = 0;
            Xt_BaseBillFun.GraphLine(this.grdMain, col1, col2, sComplete, ref BillCountLine);
            lbldj.Text = "查询出 " + BillCountLine.ToString() + " 张单据";
            lbljl.Text = "共有 " + this.grdMain.RowCount.ToString() + " 条记录";
        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        private void Sub_CheckBill()
        {
            //审核单据.
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) return;
            Int64 HId = 0;
            if (this.grdMain.CurrentRow == null) return;
            HId = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HId == 0) return;
            ClsGy_ICBomBill_K3 oBill = new ClsGy_ICBomBill_K3();

            if (oBill.ShowBill(HId, ref ClsPub.sExeReturnInfo))
            {
                // A checker name that is not blank after trimming means the bill is already
                // checked.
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

            if (oBill.CheckBill(HId, ref ClsPub.sExeReturnInfo))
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
            //反审核单据.
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) return;
            Int64 HId = 0;
            if (this.grdMain.CurrentRow == null) return;
            HId = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HId == 0) return;
            ClsGy_ICBomBill_K3 oBill = new ClsGy_ICBomBill_K3();

            if (oBill.ShowBill(HId, ref ClsPub.sExeReturnInfo))
            {
                // A blank checker means there is nothing to uncheck.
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

            if (oBill.AbandonCheck(HId, ref ClsPub.sExeReturnInfo))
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
        #region 表格控件美化

        private void GraphicsGrid()
        {
            Xt_BaseBillFun.GraphicsGrid(this.grdMain);
        }

        public DBUtility.frmBillQueryCondition_New frmCondition;

        #endregion

        #region 单据打印预览

        public Gy_ICBomBill_K3 oFrm;

        private gregn6Lib.GridppReport Report;

        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp frm = new BLL.Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = this.ModCaption;
            frm.ShowDialog();
            if (frm.OKTag == ClsPub.Enum_OKTag.isOK)
            {
                Sub_SetReport(frm.sOpenTmp);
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
            //打印格式取数填充.

            BLL.Utility.FillRecordToReport(Report, this.grdMain, this.grdPrint, Fun_GetCol("HMaterID"));

        }
        #endregion

        #region 表格控件

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            this.GraphicsGrid();
        }


        private void Total()
        {
            // With no rows or columns there is nothing to total, so the sum grid is left as it
            // was.
            if (grdMain.Rows.Count <= 0 || grdMain.ColumnCount <= 0) return;
            oSumGrid.SetGridsum();
            oSumGrid.Total();
        }

        /// <summary>
        /// Totals are redone when a column width changes, so the sum grid keeps to grdMain's
        /// columns.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }



        #endregion

        #region 引出数据到excel
        private void dc_Click(object sender, EventArgs e)
        {
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, this.grdMain);
        }

        #endregion

        private void Bom_Click(object sender, EventArgs e)
        {
            Int64 HId = 0;
            if (this.grdMain.CurrentRow == null) return;
            HId = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HId == 0) return;
            // The structure view opens non-modal for the selected bill, so the list stays usable
            // while it is open.
            Sc_ICBomBillMuiList_K3 o = new Sc_ICBomBillMuiList_K3();
            o.HBomID = HId;
            o.Show();
        }
    }



}
