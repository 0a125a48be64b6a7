using gregn6Lib;
using BLL;
using DBUtility;
using DAL;
using Pub_Class;
using System;
using System.Data;
using System.Windows.Forms;

namespace PlanM
{
    public partial class Gy_ICBomBillList : Form
    {
        /// <summary>
        /// Template key passed to the preview dialog. The names below are the rights checked by
        /// Security_Log.
        /// </summary>
        public const string ModName = "3302";
        public const string ModRightName = "Gy_ICBomBill";//权限名
        public const string ModRightNameEdit = "Gy_ICBomBill_Edit";//修改权限
        public const string ModRightNameCheck = "Gy_ICBomBill_Check";//审核权限
        public const string ModRightNameClose = "Gy_ICBomBill_Close";//关闭权限
        public const string ModRightNameDelete = "Gy_ICBomBill_Delete";//删除权限

        #region declare
        public string ViewName = "h_v_Gy_ICBomBillList";
        public string ModCaption = "生产BOM单列表";
        public frmBillQueryCondition_New frmCondition; //查询窗口
        public Gy_ICBomBill_Tmp oFrm;
        private GridppReport Report;

        private ClsGy_ICBomBill_Tmp oBill = new ClsGy_ICBomBill_Tmp();
        ClsGridListSum oSumGrid = new ClsGridListSum();

        #endregion

        public Gy_ICBomBillList()
        {
            InitializeComponent();
        }
        
        #region functions
        private void initGrid()//初始化表格
        {
            Xt_BaseBillFun.initGridList(this.grdMain, this.Name);
        }
        private void Display()//显示不指定ID的单据
        {
            SQLHelper.ClsCN cls = new SQLHelper.ClsCN();
            DataSet ds;
            string strSql = "";
            string sDel = "";

            //获取查询条件
            if (frmCondition.SqlStr.Trim().Length == 0)
                return;

            // Sorting by bill number, then hsubid, keeps all rows of one bill together and orders
            // the rows within it.
            strSql = frmCondition.SqlStr + sDel + " order by 单据号 desc,hsubid ";
            ds = cls.RunProcReturn(strSql, ViewName, ref ClsPub.sExeReturnInfo);
            // On a null result the current grid contents stay on screen.
            if (ds == null) { MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo); return; }

            // Frozen columns are cleared before rebinding. DisplayGrid then freezes the number of
            // columns entered in the query dialog.
            Xt_BaseBillFun.CancelFrozenCol(grdMain);
            grdMain.DataSource = ds.Tables[0].DefaultView;
            string sCols = "";
            sCols = Gy_BaseFun.GetTotalCols(ds);
            // An empty column list still splits into one empty name.
            string[] s = sCols.Split(Convert.ToChar(","));

            oSumGrid.BuildTotalCols(s);

            int iFrozenCol;
            string sWS;
            iFrozenCol = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            sWS = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, sWS, iFrozenCol);
            // GraphLine fills the bill and row counts, and Total refreshes the sum row. Both need
            // the new data bound first.
            GraphLine();
            Total();
        }
        /// <summary>
        /// Deferred reload. It is disabled first so each enable gives exactly one grid rebuild,
        /// whether it comes from refresh, the startup query or a changed bill.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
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
        #endregion

        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        private void Sub_ShowBill()
        {
            Int64 HMainID=0;
           
            // Every action on a bill needs a current row whose hmainid is nonzero. Otherwise it
            // silently does nothing.
            if (grdMain.CurrentRow == null) return;
            HMainID=ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;

            ClsGy_ICBomBill_Tmp obill = new ClsGy_ICBomBill_Tmp();
            if (obill.ShowBill(HMainID, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new Gy_ICBomBill_Tmp();                
                oFrm.BillStatus=ClsPub.Enum_BillStatus.Editing;
                oFrm.BillOld = obill;
                oFrm.ShowDialog();
                // The list is refreshed only if the editor reports a change and the user agrees.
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
                MessageBox.Show("单据未找到","提示"); 
            }
            obill=null;
        }

        private int Fun_GetCol(string sCol)//找到需要设置相关属性的列
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        /// <summary>
        /// frmCondition is created here so a refresh before the first query has an object to read.
        /// Its empty SqlStr makes Display return early. The sum grid is wired before any Total
        /// call.
        /// </summary>
        private void Gy_ICBomBillList_Load(object sender, EventArgs e)
        {
            frmCondition = new frmBillQueryCondition_New();
            this.Text = ModCaption;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            
            this.lblCaption.Text = ModCaption;
            this.initGrid();          
        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// A new dialog each time. SetCondition resets Tag, so closing it any way other than OK
        /// leaves the list unchanged.
        /// </summary>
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
        public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }
        #region 新增编辑流程

        private void xz_Click(object sender, EventArgs e)
        {
            oFrm = new Gy_ICBomBill_Tmp();
            oFrm.ShowDialog();
        }

        #endregion

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        private void Sub_DeleteBill()
        {
            Int64 HMainID;
           
            //验证权限
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            HMainID = 0;
            if (grdMain.CurrentRow == null) return;
            HMainID=ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;

            ClsGy_ICBomBill_Tmp obill = new ClsGy_ICBomBill_Tmp();
            if (obill.ShowBill(HMainID, ref ClsPub.sExeReturnInfo))
            {
                // The approval check comes after the user confirms. An approved bill (nonempty
                // HChecker) is never deleted.
                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    if (obill.omodel.HChecker.Trim() != "")
                    {
                        MessageBox.Show("单据已经审核,不能删除！", "提示");
                        return;
                    }

                    // Deletes by the HInterID of the freshly loaded bill. On success the query is
                    // rerun directly, without rebuilding the grid layout.
                    if (obill.DeleteBill(obill.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                    {
                        Display();
                    }
                    else 
                    { 
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示"); 
                    }

                }
            }
            else 
            { 
                MessageBox.Show("单据未找到","提示"); 
            }
        }

        /// <summary>
        /// Runs once, when the form opens: the designer enables timer2, and it is switched off
        /// before the modal query dialog so the dialog never stacks. A confirmed query is handed to
        /// timer1 rather than loaded here.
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
            Xt_BaseBillFun.DefaultGridView(grdMain,this.Name);
        }

        private void GraphLine()
        {
            int iMainID, iSubID;
            string sWS;
            Int64 iCount=0;


            iMainID = Fun_GetCol("hmainid");
            iSubID = Fun_GetCol("hsubid");
            sWS = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.GraphLine(grdMain, iMainID, iSubID, sWS, ref iCount);
            lbldj.Text = "查询出 " + iCount.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        private void Sub_CheckBill()
        {
            Int64 HMainID;

            //验证权限
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            HMainID = 0;
            if (grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;

            ClsGy_ICBomBill_Tmp obill = new ClsGy_ICBomBill_Tmp();
            // Approval is refused when the bill is missing or HChecker is already set. Revoking
            // (Sub_AbandonCheck) is refused when HChecker is blank.
            if (obill.ShowBill(HMainID, ref ClsPub.sExeReturnInfo))
            {
                if (obill.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核","提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo,"提示");
                return;
            }

            if (obill.CheckBill(HMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!","提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo,"提示");
            }
        }

        private void Sub_AbandonCheck()
        {
            Int64 HMainID;

            //验证权限
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            HMainID = 0;
            if (grdMain.CurrentRow == null) return;
            HMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (HMainID == 0) return;

            ClsGy_ICBomBill_Tmp obill = new ClsGy_ICBomBill_Tmp();
            if (obill.ShowBill(HMainID, ref ClsPub.sExeReturnInfo))
            {
                if (obill.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!","提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }

            if (obill.AbandonCheck(HMainID, ref ClsPub.sExeReturnInfo))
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
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();

            if (oFrm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                // Sub_SetReport loads the chosen template into Report, so preview happens only
                // after a template is picked with OK.
                Sub_SetReport(oFrm.sOpenTmp);
                ((IGridppReport)Report).PrintPreview(true);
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
            // Rows go from grdMain into the report through the hidden grdPrint, keyed by the
            // HMaterID column.
            Utility.FillRecordToReport((IGridppReport)Report, grdMain, grdPrint, Fun_GetCol("HMaterID"));

        }

        /// <summary>
        /// Runs on every repaint of the main grid, so anything added to GraphicsGrid runs that
        /// often.
        /// </summary>
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }

        private void Total()
        {
            // Skipped for an empty grid or one with no columns.
            if (grdMain.Rows.Count <= 0 || grdMain.ColumnCount <= 0) return;
            oSumGrid.SetGridsum();
            oSumGrid.Total();

        }

        /// <summary>
        /// Totals are recomputed after a column resize and after each mouse release on a cell.
        /// </summary>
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


    }
}
