using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Pub_Control;

namespace PlanM
{
    /// <date>2016.12.12</date>
    /// <Description>列表页面</Description>
    public partial class K3_RoutingBillList : Form
    {
        public const String ModName = "3301";                                            //功能模块编码
        public const String ModRightName = "K3_RoutingBill";                             //功能模块代码
        public const string ModRightNameEdit = "K3_RoutingBill_Edit";                    //编辑权   
        public const string ModRightNameCheck = "K3_RoutingBill_Check";                  //审核权
        public const string ModRightNameClose = "K3_RoutingBill_Close";                  //反写
        public const string ModRightNameDelete = "K3_RoutingBill_Delete";                //删除

        #region 变量定义
        public DBUtility.frmBillQueryCondition_New frmCondition;    //过滤窗体         
        public K3_RoutingBill oFrm;                                 //单据
        public String ViewName = "h_v_K3_RoutingList";             //视图名
        public String ModCaption = "工艺路线列表";        //功能模块名
        DAL.ClsK3_RoutingBill oBill = new DAL.ClsK3_RoutingBill();  //单据对象
        Pub_Class.ClsGridListSum oSumGrid = new Pub_Class.ClsGridListSum(); //合计对象


        #endregion

        /// <summary>
        /// 初始化
        /// </summary>
        public K3_RoutingBillList()
        {
            InitializeComponent();
          
         
        }

        #region 初始化控件
        //初始化Grid
        private void initGrid()
        {
            DBUtility.Xt_BaseBillFun.initGridList(grdMain, this.Name);

        }
        #endregion

        #region 显示页面数据
        /// <summary>
        /// 页面显示
        /// </summary>
        private void Display()
        {
            SQLHelper.ClsCN DBCon = new SQLHelper.ClsCN();
            DataSet MyData;
            string sSql = "";
            string sOrder = "";
            // With an empty filter SQL nothing is queried and the grid keeps its previous rows.
            if (((frmBillQueryCondition_Base)frmCondition).SqlStr.Trim().Length != 0)
            {
                // Sorting by document number then hsubid keeps all detail lines of one document
                // together, newest documents first.
                sSql = ((frmBillQueryCondition_Base)frmCondition).SqlStr + sOrder + " order by 单据号 desc,hsubid ";
                MyData = DBCon.RunProcReturn(sSql, ViewName, ref Pub_Class.ClsPub.sExeReturnInfo);

                // A null result means the query failed. The reason stays in sExeReturnInfo and is
                // shown with the message.
                if (MyData == null)
                {
                    MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + Pub_Class.ClsPub.sExeReturnInfo);
                    return;
                }

                DBUtility.Xt_BaseBillFun.CancelFrozenCol(grdMain);
                grdMain.DataSource = MyData.Tables[0].DefaultView;


                //合计
                string Temp_Total;
                Temp_Total = "";
                Temp_Total = DBUtility.Gy_BaseFun.GetTotalCols(MyData);
                // An empty total-column list splits into one empty string, not an empty array.
                string[] SS = Temp_Total.Split(Convert.ToChar(","));
                oSumGrid.BuildTotalCols(SS);


                #region 布局显示
                //布局                
                int maxrowNumberPerCol = Pub_Class.ClsPub.isInt(((frmBillQueryCondition_Base)frmCondition).txtFrozenCol.Text);//分页参数     
                string IsHComplete = ((frmBillQueryCondition_Base)frmCondition).cmbHComplete.Text; //关闭
                DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, IsHComplete, maxrowNumberPerCol);
                #endregion

                #region 显示批注
                // Must run after DataSource is set, because it reads hmainid and hsubid positions
                // and the row count from the bound grid.
                GraphLine();
                #endregion

                #region 合计
                // Runs last so the sum row reflects the final layout from DisplayGrid.
                Total();
                #endregion



            }

        }
        #endregion


        /// <summary>
        /// Disables itself first so one Enable gives exactly one reload. Refresh and post-edit
        /// refresh both go through here and reload on the next tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            initGrid();
            Display();
        }
     
        //退出
        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }
        //刷新
        private void sx_Click(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        //单据
        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        #region 打开新的单据窗体
        private void Sub_ShowBill()
        {
            long lPkID = 0;
            if (grdMain.CurrentRow == null) return;
            // Reads the hmainid cell of the current row. Zero means no usable id, and nothing is
            // opened.
            lPkID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lPkID == 0) return;

            // This local instance hides the class field, so each open starts from a fresh load of
            // the document.
            DAL.ClsK3_RoutingBill oBill = new DAL.ClsK3_RoutingBill(); //单据对象

            if (oBill.ShowBill(lPkID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                oFrm = new K3_RoutingBill();
                // The edit form gets the loaded document through BillOld, with status TmpNew.
                oFrm.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.TmpNew;
                oFrm.BillOld = oBill;
                oFrm.ShowDialog();
                // The list reloads only if the edit form reports a change and the user agrees.
                if (oFrm.BillChange)//单据发生了变化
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
        #endregion

        #region 根据列名得到列的位置
        /// <summary>
        /// 根据列名得到列的位置
        /// </summary>
        /// <param name="sCol">列名</param>
        /// <returns></returns>
        private int Fun_GetCol(string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }


        #endregion

        private void K3_RoutingBillList_Load(object sender, EventArgs e)
        {
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            this.Text = ModCaption;
            // The sum helper must be linked to both grids before any call to Total.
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
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();

            // Tag is "OK" only when the filter was confirmed. Here the reload runs at once instead
            // of through timer1.
            if ((frmCondition).Tag.ToString() == "OK")
            {
                Display();
            }
        }
        //过滤框显示设置
        public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {


            // Cleared so that closing the dialog without confirming leaves the Tag as something
            // other than "OK", which callers read as cancel.
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;

        }



        #region 处理细节功能
        //新增
        private void xz_Click(object sender, EventArgs e)
        {
            oFrm = new K3_RoutingBill();
            oFrm.ShowDialog();
        }
        //删除
        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }
        #region 删除单据
        private void Sub_DeleteBill()
        {
            // The edit right is checked before anything is read from the grid.
            if (Pub_Class.ClsPub.Security_Log(ModRightNameEdit, 1, true, Pub_Class.ClsPub.CurUserName) == false) return;
            long lPkID = 0;
            if (grdMain.CurrentRow == null) return;
            lPkID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lPkID == 0) return;


            DAL.ClsK3_RoutingBill oBill = new DAL.ClsK3_RoutingBill();

            if (oBill.ShowBill(lPkID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // Approved documents cannot be deleted. HChecker holds the approver and is
                    // empty while unapproved.
                    if (oBill.omodel.HChecker.Trim() != "")
                    {
                        MessageBox.Show("单据已经审核,不能删除！", "提示");
                        return;
                    }

                        // Deletes by HInterID of the freshly loaded document. The grid is reloaded
                        // only on success.
                        if (oBill.DeleteBill(oBill.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == false)
                        {
                            MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
                            return;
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
        #endregion


        #endregion

        /// <summary>
        /// timer2 starts enabled, so this runs once after Load has created frmCondition and the
        /// form is shown. The filter dialog opens over the list, and the first load is handed to
        /// timer1 only when the user confirms.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();

            if ((frmCondition).Tag.ToString() == "OK")
            {
                timer1.Enabled = true;
            }

        }

        /// <summary>
        /// 保存列宽
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);

        }
        #region //单据列表动态添加批注内容
        /// <summary>
        /// 单据状态
        /// </summary>
        void GraphLine()
        {
            int hmainid = Fun_GetCol("hmainid");
            int hsubid = Fun_GetCol("hsubid");
            string ishcomplete = ((frmBillQueryCondition_Base)frmCondition).cmbHComplete.Text;
            long FidCount = 0;
            DBUtility.Xt_BaseBillFun.GraphLine(grdMain, hmainid, hsubid, ishcomplete, ref FidCount);

            // FidCount comes from GraphLine and counts documents, while RowCount counts detail
            // lines. For example, 3 documents with 2 lines each show 3 and 6.
            lbldj.Text = "查询出 " + FidCount.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }

        #endregion

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        #region 处理细节功能
        //审核
        private void Sub_CheckBill()
        {
            if (Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName) == false) return;

            long lPkID = 0;
            if (grdMain.CurrentRow == null) return;
            lPkID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lPkID == 0) return;


            DAL.ClsK3_RoutingBill oBill = new DAL.ClsK3_RoutingBill();
            // The approval state is re-read from the database, not taken from the grid, so a stale
            // row cannot be approved twice.
            if (oBill.ShowBill(lPkID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                if (oBill.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }

            if (oBill.CheckBill(lPkID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }


        }
        private void Sub_AbandonCheck()
        {
            if (Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName) == false) return;

            long lPkID = 0;
            if (grdMain.CurrentRow == null) return;
            lPkID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lPkID == 0) return;


            DAL.ClsK3_RoutingBill oBill = new DAL.ClsK3_RoutingBill();
            // Revoking is allowed only when the stored HChecker is non-blank. It uses the same
            // right as approval.
            if (oBill.ShowBill(lPkID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                if (oBill.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }

            if (oBill.AbandonCheck(lPkID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        #endregion

        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        private void GraphicsGrid()
        {

            DBUtility.Xt_BaseBillFun.GraphicsGrid(grdMain);

            return;
        }

        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oOpenTmp = new BLL.Gy_OpenTmp();
            // The module code selects which print templates are offered. Preview happens only when
            // a template is confirmed.
            oOpenTmp.sBillName = ModName;
            oOpenTmp.sBillModel = ModCaption;
            oOpenTmp.ShowDialog();
            if (oOpenTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oOpenTmp.sOpenTmp);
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

        }
        //重绘
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }



        #region 合计
        private void Total()
        {
            // With no rows or no columns there is nothing to total, and the sum grid is left as it
            // was.
            if (grdMain.Rows.Count <= 0 || grdMain.ColumnCount <= 0) return;
            oSumGrid.SetGridsum();
            oSumGrid.Total();
        }
        #endregion

        /// <summary>
        /// Recomputed after every width change so the sum grid follows the main grid's columns.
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
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }
    }
}
