using System;
using System.Data;
using System.Windows.Forms;
using DAL;
using BLL;
using Pub_Class;
using DBUtility;
using SQLHelper;

namespace PlanM
{
    public partial class Gy_RoutingBillList : Form
    {

        /// <summary>
        /// Passed to the template dialog as the bill name when choosing print templates.
        /// </summary>
        public const string ModName = "3301";
        public const string ModRightName = "Gy_RoutingBill";
        /// <summary>
        /// Right names are checked through Security_Log before delete, approve and revoke.
        /// </summary>
        public const string ModRightNameEdit = "Gy_RoutingBill_Edit";
        public const string ModRightNameCheck = "Gy_RoutingBill_Check";
        public const string ModRightNameClose = "Gy_RoutingBill_Close";
        public const string ModRightNameDelete = "Gy_RoutingBill_Delete";
        public string ViewName = "h_v_Gy_RoutingBillList";

        public string ModCaption="工艺路线列表";
        public frmBillQueryCondition_New frmCondition;
        public Gy_RoutingBill oFrm;
        private gregn6Lib.GridppReport Report;
        ClsGy_RoutingBill oBill=new ClsGy_RoutingBill();
        ClsGridListSum oSumGrid = new ClsGridListSum();
        public Gy_RoutingBillList()
        {
            InitializeComponent();
        }
        private void initGrid()
        {
            Xt_BaseBillFun.initGridList(grdMain, this.Name);

        }
        private void Display()
        {
            ClsCN cn = new ClsCN();
            DataSet ds;
            String sWhere = "", sAnd = "";
            string[] sTmp;
            int iFrozenCol;
            string strShowType;

            // An empty condition means no query has been accepted yet, so the grid keeps its
            // current contents.
            if (frmCondition.SqlStr.Trim().Length == 0) return;

            // Rows of the same document number stay together, newest number first, then ordered by
            // hsubid.
            sWhere = frmCondition.SqlStr + sAnd + " order by 单据号 desc,hsubid ";

            ds = cn.RunProcReturn(sWhere, ViewName, ref ClsPub.sExeReturnInfo);

            if (ds == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }

            Xt_BaseBillFun.CancelFrozenCol(grdMain);
            grdMain.DataSource = ds.Tables[0].DefaultView;

            string ssTmp = "";
            ssTmp = Gy_BaseFun.GetTotalCols(ds);
            // The total columns come back as one comma-separated list and are split into names for
            // the sum grid.
            sTmp = ssTmp.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(sTmp);
            iFrozenCol = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            strShowType = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, strShowType, iFrozenCol);
            GraphLine();
            Total();



        }

        /// <summary>
        /// One-shot refresh. The timer disables itself first so that each enable runs the grid
        /// setup and the query exactly once.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            initGrid();
            Display();
        }

        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void sx_Click(object sender, EventArgs e)
        {
            timer1.Enabled = true;

        }

        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }
        /// <summary>
        /// Opens the routing under the current row for editing. A missing row or a zero main id
        /// (empty or unparsable cell) does nothing.
        /// </summary>
        private void Sub_ShowBill()
        {
            long lngHmainID = 0;
            ClsGy_RoutingBill oBill;
            if (grdMain.CurrentRow == null) return;
            lngHmainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngHmainID == 0) return;

            oBill = new ClsGy_RoutingBill();

            if (oBill.ShowBill(lngHmainID, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new Gy_RoutingBill();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.IBS_ModifyBill;
                oFrm.BillOld = oBill;
                oFrm.ShowDialog();

                // The list is refreshed only if the edit dialog reports a change and the user
                // confirms. The refresh goes through timer1, which rebuilds the grid and
                // requeries.
                if (oFrm.BillChange)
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
        /// <summary>
        /// Column index in grdMain looked up by column name.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }
        /// <summary>
        /// The condition form is created here so Display and GraphLine have one to read before the
        /// user queries. The sum grid is wired to both grids before any Total call.
        /// </summary>
        private void Gy_RoutingBillList_Load(object sender, EventArgs e)
        {
            frmCondition = new frmBillQueryCondition_New();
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
            frmCondition = new frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }

        }
        /// <summary>
        /// Tag is reset to empty so that only a dialog that explicitly sets "OK" triggers a query.
        /// It also keeps Tag non-null for the ToString checks that follow.
        /// </summary>
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }
        private void xz_Click(object sender, EventArgs e)
        {
            oFrm = new Gy_RoutingBill();
            oFrm.ShowDialog();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        private void Sub_DeleteBill()
        {
            long lngHmainID;
            ClsGy_RoutingBill oBill;
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName)) return;
            lngHmainID = 0;
            if (grdMain.CurrentRow == null) return;
            lngHmainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngHmainID == 0) return;

            oBill = new ClsGy_RoutingBill();

            if (oBill.ShowBill(lngHmainID, ref ClsPub.sExeReturnInfo))
            {
                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // An approved routing cannot be deleted. This check runs after the user has
                    // already confirmed.
                    if (oBill.omodel.HChecker.Trim() != "")
                    {
                        MessageBox.Show("单据已经审核,不能删除！", "提示");
                       return;
                    }
                    if (!oBill.DeleteBill(oBill.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                        return;
                    }
                    else
                    {
                        // A successful delete requeries immediately with the current condition.
                        Display();
                    }
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }

        }



        /// <summary>
        /// timer2 is enabled at design time, so this runs once after the form has loaded. It asks
        /// for the first query condition and hands off to timer1 only if the dialog returns OK.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;

            frmCondition = new frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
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

            int iHMainID = Fun_GetCol("hmainid");
            int iHsubId = Fun_GetCol("hsubid");
            string strShowType = frmCondition.cmbHComplete.Text;
            long lngBillCnt = 0;

            Xt_BaseBillFun.GraphLine(grdMain, iHMainID, iHsubId, strShowType, ref lngBillCnt);
            // A routing can span several rows, so the bill count and the record count can differ.
            lbldj.Text = "查询出 " + lngBillCnt.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        private void Sub_CheckBill()
        {

            long lngHmainID;
            ClsGy_RoutingBill oBill;
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) return;
            lngHmainID = 0;
            if (grdMain.CurrentRow == null) return;
            lngHmainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngHmainID == 0) return;

            oBill = new ClsGy_RoutingBill();
            // The bill is reloaded by id so the approval state is read from storage, not from the
            // grid row.
            if (oBill.ShowBill(lngHmainID, ref ClsPub.sExeReturnInfo))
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

            if (oBill.CheckBill(lngHmainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        private  void Sub_AbandonCheck()
        {
            long lngHmainID;
            ClsGy_RoutingBill oBill;
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName)) return;
            lngHmainID = 0;
            if (grdMain.CurrentRow == null) return;
            lngHmainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngHmainID == 0) return;

            oBill = new ClsGy_RoutingBill();
            if (oBill.ShowBill(lngHmainID, ref ClsPub.sExeReturnInfo))
            {
                // Revoking is refused while the checker is blank, meaning the bill is not
                // approved.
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

            if (oBill.AbandonCheck(lngHmainID, ref ClsPub.sExeReturnInfo))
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
        }

        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oFrmTmp = new Gy_OpenTmp();
            oFrmTmp.sBillName = Gy_RoutingBillList.ModName;
            oFrmTmp.sBillModel = this.ModCaption;
            oFrmTmp.ShowDialog();
            // Preview runs only when a template was chosen. The report is built from that template
            // before previewing.
            if (oFrmTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oFrmTmp.sOpenTmp);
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
            Utility.FillRecordToReport(Report, grdMain, grdPrint, Fun_GetCol("HMaterID"));
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }
        /// <summary>
        /// Nothing to sum without rows and columns. This is rerun after column resizes and cell
        /// clicks to keep the sum grid in step with the main grid.
        /// </summary>
        private void Total()
        {
            if (grdMain.Rows.Count <= 0 | grdMain.ColumnCount <= 0) return;
            oSumGrid.SetGridsum();
            oSumGrid.Total();
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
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

        /// <summary>
        /// Marks every selected routing as in use.
        /// </summary>
        private void sy_Click(object sender, EventArgs e)
        {
            long lngHMainID = 0;

            for (int i = 0; i <= grdMain.SelectedRows.Count - 1; i++)
            {
                long lngCurID = ClsPub.isLong(grdMain.SelectedRows[i].Cells[Fun_GetCol("HMainID")].Value);
                // Zero ids are skipped, and so is an id equal to the last one processed. Only
                // consecutive duplicates are caught; the same id separated by another id is
                // processed again.
                if (lngCurID == 0 || lngCurID == lngHMainID) continue;
                lngHMainID = lngCurID;
                if (!oBill.Sub_RoutingCheckAndUsed(lngCurID)) continue;
            }
            // Shown whatever the per-row results were, including when nothing was selected.
            MessageBox.Show("批量使用完毕！");
        }
    }
}
