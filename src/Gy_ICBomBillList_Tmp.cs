using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using SQLHelper;
using DBUtility;
using DAL;
using Pub_Class;
using BLL;

namespace PlanM
{
    public partial class Gy_ICBomBillList_Tmp : Form
    {


        public Gy_ICBomBillList_Tmp()
        {
            InitializeComponent();

        }


        #region 初始化
        public const string ModName = "3302";
        public const string ModRightName = "Gy_ICBomBill_Tmp";
        public const string ModRightNameEdit = "Gy_ICBomBill_Tmp_Edit";
        public const string ModRightNameCheck = "Gy_ICBomBill_Tmp_Check";
        public const string ModRightNameClose = "Gy_ICBomBill_Tmp_Close";
        public const string ModRightNameDelete = "Gy_ICBomBill_Tmp_Delete";

        public string ViewName = "h_v_Gy_ICBomBillList_Tmp";//单据列表视图名称
        public string ModCaption = "临时BOM单列表";

        private ClsGy_ICBomBill_Tmp oBill = new ClsGy_ICBomBill_Tmp();
        private ClsGridListSum oSumGrid = new ClsGridListSum();


        public frmBillQueryCondition_New frmCondition;
        public Gy_ICBomBill_Tmp oFrm;
        //*********************************************
        //修改list格式
        //*********************************************
        private void initGrid()
        {
            Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }
        //*********************************************
        //显示记录
        //*********************************************
        private void Display()
        {
            //*******************************************
            //根据用户输入的过滤条件显示记录
            //*******************************************




            ClsCN CN = new ClsCN();
            DataSet oDataSet;

            string vSql = "";
            string sWhere = "";

            //根据用户输入的过滤条件构造查询条件
            if (frmCondition.SqlStr.Trim().Length == 0)
                return;


               // Sorting by bill number and then hsubid keeps all entry rows of one bill next to
               // each other.
               vSql = frmCondition.SqlStr + sWhere + " order by 单据号 desc,hsubid ";
            
            oDataSet = CN.RunProcReturn(vSql, ViewName, ref ClsPub.sExeReturnInfo);
            if (oDataSet == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);

                return;
            }

            grdMain.DataSource = oDataSet.Tables[0].DefaultView;


            string sTotalCols = "";
            sTotalCols = Gy_BaseFun.GetTotalCols(oDataSet);
            string[] TotalColsTemp=sTotalCols.Split(System.Convert.ToChar(","));

            // Total columns must be built from this result set before Total runs at the end of
            // Display.
            oSumGrid.BuildTotalCols(TotalColsTemp);

            //*******************************************
            int iFrozenCols = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            string sHComplete = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, sHComplete, iFrozenCols);

            //*******************************************
            GraphLine();
            Total();



        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Turned off before doing the work, so each enable gives exactly one rebuild.
            // sx_Click, timer2 and the refresh prompt in Sub_ShowBill all reload the list only by
            // setting timer1.Enabled.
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

        //*********************************************
        //单据
        //*********************************************
        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
 

        }
        private void Sub_ShowBill()
        {
            long lKeyID = 0;

            // With no current row, or a row whose hmainid is 0, nothing opens.
            if (grdMain.CurrentRow == null)
                return;

            lKeyID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);

            if (lKeyID == 0) return;


            ClsGy_ICBomBill_Tmp oBill = new ClsGy_ICBomBill_Tmp();

            if (oBill.ShowBill(lKeyID, ref ClsPub.sExeReturnInfo) == true)
            {
                oFrm = new Gy_ICBomBill_Tmp();
                // Opened modally in browse mode, so BillChange is read only after the bill form
                // closes.
                oFrm.BillStatus = ClsPub.Enum_BillStatus.Browse;
                oFrm.BillOld = oBill;
                oFrm.ShowDialog();
                
                // The user is asked about a reload only if the bill form reports a change. The
                // reload is left to timer1.
                if(oFrm.BillChange)
                {
                    if(MessageBox.Show("单据列表已经发生变化,是否刷新","提示",MessageBoxButtons.OKCancel,MessageBoxIcon.Question)==DialogResult.OK)
                    {
                        timer1.Enabled=true;                        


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
        /// Returns the index of the named grid column. Every row lookup here goes through it.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        private void Gy_ICBomBillList_Tmp_Load(object sender, EventArgs e)
        {

            // Created here so that Display and GraphLine can read frmCondition's SQL,
            // frozen-column and completion fields before any query dialog has run.
            frmCondition = new frmBillQueryCondition_New();

            this.Text = ModCaption;
            // The sum grid must be linked to grdMain and grdSum before Total runs, and Total first
            // runs from Display.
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

        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName,string Name)
        {
            // Tag is cleared before the dialog opens, so only an OK from this showing can pass the
            // "OK" check. A new dialog is also built for each query, so no earlier result carries
            // over.
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;

        }

        private void xz_Click(object sender, EventArgs e)
        {
            oFrm = new Gy_ICBomBill_Tmp();

            oFrm.ShowDialog();
        }

        //*********************************************
        //删除
        //*********************************************
        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();


        }
        private void Sub_DeleteBill()
        {

            // Deletion is gated by the edit right, and the check runs before any row is read.
            if (ClsPub.Security_Log(ModRightNameEdit, (int)ClsPub.Security_Log_Oper_Type.pt_Edit, true, ClsPub.CurUserName) == false)
            { return; }

            long lKeyID = 0;

            if (grdMain.CurrentRow == null)
                return;

            lKeyID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);

            if (lKeyID == 0) return;

            ClsGy_ICBomBill_Tmp oBill = new ClsGy_ICBomBill_Tmp();

            if (oBill.ShowBill(lKeyID, ref ClsPub.sExeReturnInfo) == true)
            {
                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // A bill that has a checker is approved and cannot be deleted. The bill is
                    // reloaded from the database rather than read from the grid, so the state
                    // checked is the current one.
                    if (oBill.omodel.HChecker.Trim() != "")
                    {
                        MessageBox.Show("单据已经审核,不能删除！", "提示");
                    }
                    else {

                        // The delete uses HInterID from the reloaded bill. On success the list is
                        // rebuilt directly.
                        if (oBill.DeleteBill(oBill.omodel.HInterID, ref ClsPub.sExeReturnInfo) == false)
                        {
                            MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                        }
                        else
                        {
                            Display();
                        }

                    }  
                }

                
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }

            
        
        }

        /// <summary>
        /// Runs once after the form opens, because the designer enables this timer and it turns
        /// itself off at once. The query dialog therefore appears over a form that is already
        /// shown. The list loads only when the user confirms with OK, which hands the work to
        /// timer1.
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
            //显示行数
            int iHMainID = Fun_GetCol("hmainid");
            int iHSubID = Fun_GetCol("hsubid");
            string sHComplete=frmCondition.cmbHComplete.Text;
            long lCount=0;
            Xt_BaseBillFun.GraphLine(grdMain, iHMainID, iHSubID, sHComplete,ref lCount);


            // lCount is the number of bills and RowCount the number of entry rows. For example, 3
            // bills with 4 entries each give 3 and 12.
            lbldj.Text = "查询出 " + lCount.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        
        }
        //审核
        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
 
        }
        private void Sub_CheckBill()
        {
            if (ClsPub.Security_Log(ModRightNameCheck, (int)ClsPub.Security_Log_Oper_Type.pt_Edit, true, ClsPub.CurUserName) == false)
            { return; }

            long lKeyID = 0;

            if (grdMain.CurrentRow == null)
                return;

            lKeyID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);

            if (lKeyID == 0) return;

            ClsGy_ICBomBill_Tmp oBill = new ClsGy_ICBomBill_Tmp();

            // The checker is reread from the stored bill. A blank or all-space HChecker counts as
            // not yet approved.
            if (oBill.ShowBill(lKeyID, ref ClsPub.sExeReturnInfo) == true)
            {
               
                if (oBill.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }          

            }
            else
            {
                 MessageBox.Show("单据不存在!原因:"+ClsPub.sExeReturnInfo, "提示");
                return;
            }


            if (oBill.CheckBill(lKeyID, ref ClsPub.sExeReturnInfo) == true)
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:"+ClsPub.sExeReturnInfo, "提示");
            }

 
 
        }

        private void Sub_AbandonCheck()
        {
            if (ClsPub.Security_Log(ModRightNameCheck, (int)ClsPub.Security_Log_Oper_Type.pt_Edit, true, ClsPub.CurUserName) == false)
            { return; }

            long lKeyID = 0;

            if (grdMain.CurrentRow == null)
                return;

            lKeyID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);

            if (lKeyID == 0) return;

            ClsGy_ICBomBill_Tmp oBill = new ClsGy_ICBomBill_Tmp();

            // Revoking approval needs the same check right as approving, and is allowed only when
            // a checker is set.
            if (oBill.ShowBill(lKeyID, ref ClsPub.sExeReturnInfo) == true)
            {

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


            if (oBill.AbandonCheck(lKeyID, ref ClsPub.sExeReturnInfo) == true)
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
            Gy_OpenTmp ofrm = new Gy_OpenTmp();
            // ModName is passed to the template picker as the bill name, and ModCaption as the
            // model.
            ofrm.sBillName = ModName;
            ofrm.sBillModel = ModCaption;
            ofrm.ShowDialog();
            // A template is applied and previewed only when the picker returns OK.
            if (ofrm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(ofrm.sOpenTmp);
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
              // The grid rows are copied into Report, with grdPrint as a hidden helper grid and
              // the HMaterID column index passed along.
              Utility.FillRecordToReport(Report, grdMain, grdPrint, Fun_GetCol("HMaterID"));
            
        }




        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }

        private void Total()
        {
            // With no rows or no columns there is nothing to sum, and the sum grid is left as it
            // is.
            if (grdMain.Rows.Count <= 0 || grdMain.ColumnCount <= 0)
            {
                return;
            }
            oSumGrid.SetGridsum();
            oSumGrid.Total();

        }

        /// <summary>
        /// Re-run after a column resize so the sum row is recalculated against the new layout.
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
        private void dc_Click(object sender, EventArgs e)
        {
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        private void Bom_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否确定生成金蝶BOM？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                AddBom();

            }
        }
        private void AddBom()
        {
            ClsGy_ICBomBill_K3 ofrm = new ClsGy_ICBomBill_K3();
            Int64 hinterid = 0;
            if (grdMain.CurrentRow == null)
            {
                MessageBox.Show("请至少选中一条记录！");
                return;
            }
            hinterid =ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[Fun_GetCol("hmainid")].Value);

            //判断物料是否存在
            if (ofrm.CheckBomMater(hinterid, ref ClsPub.sExeReturnInfo) == false)
            {
                MessageBox.Show("导入BOM失败，原因：" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            //增加BOM
            if (ofrm.AddBomBill(hinterid, ref ClsPub.sExeReturnInfo) == false)
            {
                MessageBox.Show("导入BOM失败，原因：" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            else
            {
                MessageBox.Show("导入BOM成功！", "提示");
                // The list is reloaded so it reflects the import.
                Display();
            }
        }

        private void wl_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否确定生成金蝶物料？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                AddMaterial();

            }
        }
        private void AddMaterial()
        {
            Int64 hinterid = 0;
            if (grdMain.CurrentRow == null)
            {
                MessageBox.Show("请至少选中一条记录！");
                return;
            }
            hinterid=ClsPub.isLong(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[Fun_GetCol("hmainid")].Value);
            // A zero key returns without a message.
            if (hinterid == 0) return;
            BaseSet.K3_Material_EditList ofrm1 = new BaseSet.K3_Material_EditList();
            // The material list opens without blocking, in InsertTmp mode, keyed by this bill's
            // hmainid.
            ofrm1.BillStatus = ClsPub.Enum_BillStatus.InsertTmp;
            ofrm1.KeyID = hinterid;
            ofrm1.Show();
        }

        private void cxbom_Click(object sender, EventArgs e)
        {
            Int64 hid = 0;
            if (grdMain.CurrentRow == null)
            {
                MessageBox.Show("请至少选中一条记录！");
                return;
            }
            // HK3BomInterID is 0 until the bill's BOM has been imported. The multi-level view is
            // refused in that case.
            hid = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("HK3BomInterID")].Value);
            if (hid == 0)
            {
                MessageBox.Show("BOM未导入K3，不允许多级查询！");
                return;
            }
            Sc_ICBomBillMuiList_K3 ofrm = new Sc_ICBomBillMuiList_K3();
            ofrm.HBomID = hid;
            ofrm.Show();
        }
     
    }
}
