using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;
using DAL;
using Model;
using DBUtility;
using BLL;
using SQLHelper;
using Pub_Control;
using BaseSet;


namespace PlanM
{
    public partial class Gy_ICBomBill_K3 : Form
    {
        public Gy_ICBomBill_K3()
        {
            InitializeComponent();
        }

        #region  //界面管理
        /// <summary>
        /// This resets the header and audit labels to the defaults of a new bill and rebuilds the
        /// grid through initGrid.
        /// </summary>
        public void Sub_ClearBill()
        {
            Xt_BaseBillFun.Sub_ClearBill(gbUp);
            txtHMaker.Text = ClsPub.CurUserName;
            txtHMakeDate.Text = "";
            txtHChecker.Text = "";
            txtHCheckDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = "";
            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";
            // Quantity and rate are read-only but are saved, so their defaults of 1 and 100 are
            // restored here.
            txtHQty.Text = "1";
            txtHProdRate.Text = "100";

            initGrid();
        }

        #endregion
        #region //单据管理
        private void Sub_EditBill()
        {
            string sReturnInfo = "";
            // The bill is reloaded by HInterID. If that fails, edit mode is not entered.
            Boolean bReturn = BillOld.ShowBill(((Model.ClsGy_ICBomBill_K3)BillOld.omodel).HInterID, ref sReturnInfo);
            if (!bReturn)
            { 
                MessageBox.Show("此单据有错误！", "提示"); 
                return; 
            }

            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsEdit;
            Sub_OperStatus();
            // The bill number stays fixed while editing. Sub_AllowSave checks it for duplicates
            // using the current status and HInterID.
            txtHBillNo.Enabled = false;
         
        }
        /// <summary>
        ///  取消当前单据
        /// </summary>
        private void Sub_DeleteBill()
        {
            Boolean IsSuccess = false;
            string sReturnInfo = "";
            // The bill is reloaded so the approval test uses the stored state, not what is on
            // screen.
            IsSuccess = BillOld.ShowBill(((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID, ref sReturnInfo);
            if (!IsSuccess)
            {
                MessageBox.Show("此单据有错误！", "提示"); return;
            }
            // Deletion is allowed only while HChecker is empty, that is, before the bill is
            // approved.
            IsSuccess = ((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HChecker.Trim()== "";
            if (!IsSuccess)
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示"); return;
            }
            IsSuccess = System.Windows.Forms.MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
            if (!IsSuccess) return;
            IsSuccess = BillOld.DeleteBill(((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
            if (!IsSuccess)
            {
                MessageBox.Show("删除失败," + "原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            BillChange = true;
            MessageBox.Show("删除成功", "提示");
            // A fresh BillOld has HInterID 0. Sub_Next and Sub_Prev move relative to the number
            // still in txtHBillNo, which is the number of the deleted bill. The two checks below
            // rely on HInterID staying 0 when no neighbour is found. If no bill is left at all,
            // the form is cleared.
            BillOld = new DAL.ClsGy_ICBomBill_K3();
            Sub_Next();
            if (((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID == 0) Sub_Prev();
            if (((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID == 0) Sub_ClearBill();
            BillStatus = ClsPub.Enum_BillStatus.bsShow;
            Sub_OperStatus();
 

        }

        #endregion
        #region //操作界面

        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain,this.Name);
        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain,this.Name);
        }


      
        private void grdMain_LeaveCell(object sender, EventArgs e)
        {
            oSumGrid.LeaveCell();
        }

        private void grdMain_RowColChange(object sender, EventArgs e)
        {
            // Grid checks run only in new or edit state.
            if (!grdStatus) return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Boolean bIsSuccess = CheckGridRow(oSumGrid.OldCell.Row);
            if (!bIsSuccess) { };
        }
        private void Sub_AbandonBill()
        {
            // Abandoning only applies in new or edit state. In show state the method returns
            // without asking.
            Boolean bo = BillStatus != ClsPub.Enum_BillStatus.bsNew && BillStatus != ClsPub.Enum_BillStatus.bsEdit;
            if (bo) return;
            bo = System.Windows.Forms.MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
            if (!bo) return;
            // The discard works by reloading the first bill. When no bill exists, Sub_First starts
            // a new one instead.
            Sub_First();

        }
        #endregion
        //-------------------------  界面显示 --------------------------
        #region  //界面显示


        private void Gy_ICBomBill_K3_Paint(object sender, PaintEventArgs e)
        {
            // Underlines are drawn beneath the audit labels. The label positions are relative to
            // panel2, so the drawing uses panel2's surface.
            Graphics myGraphics = panel2.CreateGraphics();
            Pen myPen = new Pen(Color.Gray);
            myPen.Width = 1;
            myGraphics.DrawLine(myPen, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            myGraphics.DrawLine(myPen, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            myGraphics.DrawLine(myPen, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            myGraphics.DrawLine(myPen, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            myGraphics.DrawLine(myPen, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            myGraphics.DrawLine(myPen, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            myGraphics.DrawLine(myPen, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            myGraphics.DrawLine(myPen, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            myGraphics.DrawLine(myPen, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            myGraphics.DrawLine(myPen, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));

            myPen.Dispose();
            myGraphics.Dispose();
        }
        private void Sub_ControlLocation()
        { }
        private void Gy_ICBomBill_K3_Load(object sender, EventArgs e)
        {
            // Load only wires oSumGrid to grdMain and grdSum; the bill content is loaded later by
            // timer1.
            dtpHDate.Value = DateTime.Today;
            // NoCol 1 matches HSnoCol, the row number column.
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }
        private void Sub_First()
        {
            // If no bill exists, the form switches to adding a new one instead of sitting in show
            // state with nothing loaded.
            BillStatus = ClsPub.Enum_BillStatus.bsShow;
            BillOld = new DAL.ClsGy_ICBomBill_K3();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsShow;
            // Prev and Next move relative to the bill number in txtHBillNo, so the box must hold
            // the current bill's number. If the move fails, the screen is left as it was, but
            // BillStatus is already bsShow.
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsShow;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Last()
        {
            
            BillStatus = ClsPub.Enum_BillStatus.bsShow;
            // BillOld is recreated before the fetch, as in Sub_First.
            BillOld = new DAL.ClsGy_ICBomBill_K3();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }
      
        private void Sub_CheckBill()
        {
            // On success the screen takes the current user name and the approval date held in
            // omodel.
            if (BillOld.CheckBill(((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHChecker.Text = Pub_Class.ClsPub.CurUserName;
                txtHCheckDate.Text = ((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HCheckDate;
                Sub_OperStatus();
          
            }
            else
            {
                MessageBox.Show("审核失败!" + "原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        private void Sub_AbandonCheck()
        {
            // On success the approver and approval date are blanked to match the bill's state.
            if (BillOld.AbandonCheck(((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHChecker.Text = "";
                txtHCheckDate.Text = "";
                Sub_OperStatus();
           
            }
            else
            {
                MessageBox.Show("反审核失败!" + "原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        private void Sub_Cancelltion()
        {
            if (BillOld.Cancelltion(((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHDeleteMan.Text = Pub_Class.ClsPub.CurUserName;
                txtHDeleteDate.Text = ((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HDeleteDate;
                Sub_OperStatus();
            }
            else { MessageBox.Show("作废失败!" + "原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示"); }
        }
        private void Sub_AbandonCancelltion()
        {
            if (BillOld.AbandonCancelltion(((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHDeleteMan.Text = "";
                txtHDeleteDate.Text = "";
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("反作废失败!" + "原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        //使用
        private void Sub_CloseBill()
        {
            if (BillOld.CloseBill(((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHCloseMan.Text = Pub_Class.ClsPub.CurUserName;
                txtHCloseDate.Text = ((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HCloseDate;
                Sub_OperStatus();
            }
            else { MessageBox.Show("使用失败!" + "原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示"); }
        }
        //取消使用
        private void Sub_Cancel()
        {
            if (BillOld.CancelClose(((DBUtility.ClsXt_BaseBillMain)BillOld.omodel).HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHCloseMan.Text = "";
                txtHCloseDate.Text = "";
                Sub_OperStatus();
            }
            else { MessageBox.Show("取消失败!" + "原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示"); }
        }
        //显示单据
        private void Sub_ShowBill()
        {
            ClsK3_Material_View oMater = new ClsK3_Material_View();
            ClsK3_Unit_View oUnit = new ClsK3_Unit_View();
            ClsK3_ICBOMGroup_View oGroup = new ClsK3_ICBOMGroup_View();
            ClsK3_Warehouse_View oWh = new ClsK3_Warehouse_View();
            ClsK3_StockPlace_View oSP = new ClsK3_StockPlace_View();
            ClsGy_Process_View oProc = new ClsGy_Process_View();
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            Model.ClsGy_ICBomBill_K3 o = BillOld.omodel;
            Sub_ClearBill();
            txtHBillNo.Text = o.HBillNo;
            dtpHDate.Value = o.HDate;
            txtHMaterID.Tag = o.HMaterID.ToString();
            if (oMater.GetInfoByID(o.HMaterID))
            {
                txtHMaterID.Text = oMater.omodel.HNumber;
                txtHMaterName.Text = oMater.omodel.HName;
                txtHMaterModel.Text = oMater.omodel.HModel;
            }
            txtHUnitID.Tag = o.HUnitID.ToString();
            txtHUnitID.Text = oUnit.GetInfoByID(o.HUnitID) ? oUnit.omodel.HName : "";
            txtHParentID.Tag = o.HParentID.ToString();
            txtHParentID.Text = oGroup.GetInfoByID(o.HParentID) ? oGroup.omodel.HName : "";
            txtHMaterTypeID.Tag = o.HMaterTypeID.ToString();
            txtHPropertyID.Tag = o.HPropertyID.ToString();
            txtHQty.Text = o.HQty.ToString();
            txtHProdRate.Text = o.HProdRate.ToString();
            txtHVersion.Text = o.HVersion;
            txtHStatus.Text = o.HStatus;
            txtHPicNo.Text = o.HPicNo;
            txtHRemark.Text = o.HRemark;
            txtHMaker.Text = o.HMaker;
            txtHMakeDate.Text = o.HMakeDate;
            txtHChecker.Text = o.HChecker;
            txtHCheckDate.Text = o.HCheckDate;
            txtHCloseMan.Text = o.HCloseMan;
            txtHCloseDate.Text = o.HCloseDate;
            txtHDeleteMan.Text = o.HDeleteMan;
            txtHDeleteDate.Text = o.HDeleteDate;
            txtHUpDater.Text = o.HUpDater;
            txtHUpDateDate.Text = o.HUpDateDate;
            if (grdMain.RowCount < BillOld.DetailColl.Count)
                grdMain.RowCount = BillOld.DetailColl.Count;
            for (int i = 0; i < BillOld.DetailColl.Count; i++)
            {
                Model.ClsGy_ICBomBillSub_K3 oSub = BillOld.DetailColl[i];
                DataGridViewCellCollection cells = grdMain.Rows[i].Cells;
                cells[HMaterIDCol].Value = oSub.HMaterID.ToString();
                if (oMater.GetInfoByID(oSub.HMaterID))
                {
                    cells[HMaterNumberCol].Value = oMater.omodel.HNumber;
                    cells[HMaterNameCol].Value = oMater.omodel.HName;
                    cells[HMaterModelCol].Value = oMater.omodel.HModel;
                }
                cells[HUnitIDCol].Value = oSub.HUnitID.ToString();
                if (oUnit.GetInfoByID(oSub.HUnitID))
                {
                    cells[HUnitNumberCol].Value = oUnit.omodel.HNumber;
                    cells[HUnitNameCol].Value = oUnit.omodel.HName;
                }
                cells[HWhIDCol].Value = oSub.HWhID.ToString();
                if (oWh.GetInfoByID(oSub.HWhID))
                {
                    cells[HWhNumberCol].Value = oWh.omodel.HNumber;
                    cells[HWhNameCol].Value = oWh.omodel.HName;
                }
                cells[HSPIDCol].Value = oSub.HSPID.ToString();
                if (oSP.GetInfoByID(oSub.HSPID))
                {
                    cells[HSPNumberCol].Value = oSP.omodel.HNumber;
                    cells[HSPNameCol].Value = oSP.omodel.HName;
                }
                cells[HProcIDCol].Value = oSub.HProcID.ToString();
                if (oProc.GetInfoByID(oSub.HProcID))
                {
                    cells[HProcNumberCol].Value = oProc.omodel.HNumber;
                    cells[HProcNameCol].Value = oProc.omodel.HName;
                }
                cells[HRelQtyCol].Value = oSub.HRelQty;
                cells[HQtyCol].Value = oSub.HQty;
                cells[HWasteRateCol].Value = oSub.HWasteRate;
                cells[HChildTypeCol].Value = oSub.HChildType;
                cells[HRemarkCol].Value = oSub.HRemark;
                cells[HRemark2Col].Value = oSub.HRemark2;
                cells[HRemark3Col].Value = oSub.HRemark3;
                cells[HRemark4Col].Value = oSub.HRemark4;
                cells[HSourceInterIDCol].Value = oSub.HSourceInterID;
                cells[HSourceEntryIDCol].Value = oSub.HSourceEntryID;
                cells[HSourceBillNoCol].Value = oSub.HSourceBillNo;
                cells[HSourceBillTypeCol].Value = oSub.HSourceBillType;
                cells[HRelationQtyCol].Value = oSub.HRelationQty;
                cells[HRelationMoneyCol].Value = oSub.HRelationMoney;
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_OperStatus();
        }

        private void xz_Click(object sender, EventArgs e)
        {
            Sub_AddBill();
        }

        private void xg_Click(object sender, EventArgs e)
        {
            Sub_EditBill();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        private void bc_Click(object sender, EventArgs e)
        {
            Sub_SaveBill();

        }

        private void fq_Click(object sender, EventArgs e)
        {
            Sub_AbandonBill();
        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        private void gb_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }

        private void hf_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }
        private void zf_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }

        private void zc_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }

        private void sz_Click(object sender, EventArgs e)
        {
            Sub_First();
        }

        private void syz_Click(object sender, EventArgs e)
        {
            Sub_Prev();
        }

        private void xyz_Click(object sender, EventArgs e)
        {
            Sub_Next();
        }

        private void mz_Click(object sender, EventArgs e)
        {
            Sub_Last();
        }

        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }

       

        private void Gy_ICBomBill_K3_Resize(object sender, EventArgs e)
        {

        }

        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled)
            {
                gbUp.Enabled = true;
                grdMain.BackColor = ClsPub.EditColor;
            }
            else
            {
                gbUp.Enabled = false;
                grdMain.BackColor = ClsPub.ViewColor;
            }
        }
        /// <summary>
        /// The copy keeps the header and grid as shown and switches to new state with a fresh
        /// number. BillOld still refers to the source bill, but the save path in new state never
        /// copies its HInterID.
        /// </summary>
        private void Sub_CopyBill()
        {
            ClsCNK3 oCon = new ClsCNK3();
            BillStatus = ClsPub.Enum_BillStatus.bsNew;
            Sub_OperStatus();
            // HX_GetICBillNo is called with 1 and ModName as a number ("50" gives 50). The first
            // column of the first row is taken as the bill number, so the call must return at
            // least one row.
            DataSet ds = oCon.RunProcReturn("exec HX_GetICBillNo 1," + ClsPub.isLong(ModName).ToString(), "t_billcodeby");
            txtHBillNo.Text = ds.Tables[0].Rows[0][0].ToString().Trim();
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            // The audit labels are reset so the copy appears as made now and not approved.
            txtHMaker.Text = ClsPub.CurUserName;
            txtHMakeDate.Text = ClsPub.GetServerDate(-1);
            txtHChecker.Text = "";
            txtHCheckDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = "";
            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";
        }

        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer runs only once. It is enabled in the designer with the default 100 ms
            // interval and turns itself off first, so the bill is loaded after the form is shown
            // rather than inside Load.
            timer1.Enabled = false;
            Sub_ControlLocation();
            // The caller sets BillStatus before showing the form. bsShow displays a stored bill;
            // any other state starts a new bill, prefilled from sHMaterID when that is non-zero.
            if (BillStatus == ClsPub.Enum_BillStatus.bsShow)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                Sub_ShowBillByID();
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);

        }

        private void Gy_ICBomBill_K3_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.bsNew;
            // The column layout is saved every time the form closes.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        #endregion

        //-------------------------  各种函数 --------------------------
        #region  //函数

        /// <summary>
        /// 新增单据
        /// </summary>
        private void Sub_AddBill()
        {
            ClsCNK3 oCon = new ClsCNK3();
            // Both bills are replaced, so HInterID is 0 for the whole new-bill path.
            BillNew = new DAL.ClsGy_ICBomBill_K3();
            BillOld = new DAL.ClsGy_ICBomBill_K3();

            BillStatus = ClsPub.Enum_BillStatus.bsNew;
            Sub_OperStatus();
            Sub_ClearBill();
            // The number is fetched after Sub_ClearBill, which is given gbUp, the group that holds
            // txtHBillNo.
            DataSet ds = oCon.RunProcReturn("exec HX_GetICBillNo 1," + ClsPub.isLong(ModName).ToString(), "t_billcodeby");
            txtHBillNo.Text = ds.Tables[0].Rows[0][0].ToString().Trim();
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }
        /// <summary>
        /// 操作功能状态  
        /// </summary>
        public void Sub_OperStatus()
        {

            // Each state sets every button it uses. Show state makes the header read-only and sets
            // grdStatus to false, which turns off grid lookups and checks.
            switch (BillStatus)
            {
                #region   //初始浏览状态
                case Pub_Class.ClsPub.Enum_BillStatus.bsShow:
                    yl.Enabled = true;
                    xz.Enabled = true;
                    xg.Enabled = true;
                    sc.Enabled = true;
                    AddRow.Enabled = false;
                    DelRow.Enabled = false;
                    bc.Enabled = false;
                    fq.Enabled = false;
                    sz.Enabled = true;
                    syz.Enabled = true;
                    xyz.Enabled = true;
                    mz.Enabled = true;
                    tc.Enabled = true;
                    fz.Enabled = true;
                    sh.Enabled = txtHChecker.Text == "";
                    qsh.Enabled = txtHChecker.Text != "";
                    gb.Enabled = true;
                    hf.Enabled = true;

                    xg.Enabled = true;
                    sc.Enabled = true;
                    pic1.Visible = false;
                    pic1.Image = null;
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                #endregion
                #region   //新增状态
                case Pub_Class.ClsPub.Enum_BillStatus.bsNew:
                    yl.Enabled = false;
                    xz.Enabled = false;
                    xg.Enabled = false;
                    sc.Enabled = false;
                    AddRow.Enabled = true;
                    DelRow.Enabled = true;
                    bc.Enabled = true;
                    fq.Enabled = true;
                    sh.Enabled = false;
                    qsh.Enabled = false;
                    gb.Enabled = true;
                    hf.Enabled = true;
                    zf.Enabled = false;
                    zc.Enabled = false;
                    sz.Enabled = false;
                    syz.Enabled = false;
                    xyz.Enabled = false;
                    mz.Enabled = false;
                    tc.Enabled = true;

                    Sub_LrtextStatus(true);
                    grdStatus = true;
                    fz.Enabled = false;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
                #endregion
                #region  //修改状态
                case Pub_Class.ClsPub.Enum_BillStatus.bsEdit:
                    yl.Enabled = false;
                    xz.Enabled = false;
                    xg.Enabled = false;
                    sc.Enabled = false;
                    AddRow.Enabled = true;
                    DelRow.Enabled = true;
                    bc.Enabled = true;
                    fq.Enabled = true;
                    sh.Enabled = false;
                    qsh.Enabled = false;
                    gb.Enabled = true;
                    hf.Enabled = true;
                    zf.Enabled = false;
                    zc.Enabled = false;
                    sz.Enabled = false;
                    syz.Enabled = false;
                    xyz.Enabled = false;
                    mz.Enabled = false;
                    tc.Enabled = true;

                    Sub_LrtextStatus(true);
                    grdStatus = true;
                    fz.Enabled = false;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
                #endregion
            }

        }
        public void Sub_ShowBillByID()
        {
            // A sHMaterID of 0 means no item was preset, so the new bill stays blank.
            if (sHMaterID == 0) return;

            ClsIF_Material_View ov = new ClsIF_Material_View();
            ClsCNK3 oCon = new ClsCNK3();
            //如果这个物料已经做过BOM则直接显示其BOM，不显示物料
            long aBOMID = 0;
            string aBillNo = "";
            // If the preset item already has a BOM, that BOM is shown as a template. HInterID is
            // set only for the load and then reset to 0, and a new bill number replaces the loaded
            // one, so saving creates a separate bill.
            Boolean bExist = BillNew.Get_BOMIDByMaterID(sHMaterID,ref aBOMID, ref aBillNo);
            if (bExist)
            {
                BillOld.omodel.HInterID = aBOMID;
                Sub_ShowBill();
                BillOld.omodel.HInterID = 0;
                DataSet ds = oCon.RunProcReturn("exec HX_GetICBillNo 1," + ClsPub.isLong(ModName).ToString(), "t_billcodeby");
                txtHBillNo.Text = ds.Tables[0].Rows[0][0].ToString().Trim();
                txtHBillNo.Enabled = true;
                txtHBillNo.Focus();
            }
            else
            {
                // When the item has no BOM yet, the header is filled from the item master, with
                // quantity 1 and rate 100 as in Sub_ClearBill.
                bool bo = ov.GetInfoByID(sHMaterID);
                if (bo)
                {
                    txtHMaterID.Tag = ov.omodel.HItemID.ToString();
                    txtHMaterID.Text = ov.omodel.HNumber;
                    txtHMaterName.Text = ov.omodel.HName;
                    txtHMaterModel.Text = ov.omodel.HModel;
                    txtHUnitID.Tag = ov.omodel.HUnitID;
                    txtHUnitID.Text = ov.omodel.HUnitName;
                    txtHQty.Text = "1";
                    txtHProdRate.Text = "100";
                }
                else
                {
                    txtHMaterID.Tag = "0";
                    txtHMaterID.Text = "";
                    txtHMaterName.Text = "";
                    txtHMaterModel.Text = "";
                    txtHUnitID.Tag = "0";
                    txtHUnitID.Text = "";
                    txtHQty.Text = "1";
                    txtHProdRate.Text = "100";
                }
            }
            // The button states are applied again because Sub_ShowBill may have changed what the
            // form shows.
            Sub_OperStatus();

        }
        /// <summary>
        /// The checks run in this order: the header fields, then bill number uniqueness, then at
        /// least one detail row. A Tag of "0", the designer default, means nothing has been picked.
        /// </summary>
        private Boolean Sub_AllowSave()
        {
            if (txtHBillNo.Text == "")
            {
                MessageBox.Show("单据号不存在！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHMaterID.Tag) == 0)
            {
                MessageBox.Show("物料没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHParentID.Tag) == 0)
            {
                MessageBox.Show("BOM组没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHUnitID.Tag) == 0)
            {
                MessageBox.Show("单位没有选择！", "提示");
                return false;
            }
            //单据号
            if (BillNew.IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo,txtHBillNo.Text.Trim(), this.BillStatus,((ClsXt_BaseBillMain)BillOld.omodel).HInterID))
            {
                MessageBox.Show("单据号重复！", "提示");
                return false;
            }
            

            //检查物料代码/名称
            Boolean Have = false;
            for (int i = 0; i < grdMain.RowCount ; i ++ )
            {
                if (!IsNullRow(i))
                {
                    Have = true;
                    break;
                }
            }
            if (!Have)
            {
                MessageBox.Show("明细行不存在！", "提示");
                return false;
            }

            return true;
        }

        private bool Sub_SaveBill()
        {
            Model.ClsGy_ICBomBillSub_K3 oSub = new Model.ClsGy_ICBomBillSub_K3();
            lblCaption.Focus();
            BillNew = new DAL.ClsGy_ICBomBill_K3();
            //检查数据有效性=====开始
            Boolean SuccessTag;
            if(!Sub_AllowSave())
               return false; 
            //检查数据有效性=====结束
            //写入新建单据=====开始
            if (BillStatus == ClsPub.Enum_BillStatus.bsEdit) BillNew.omodel.HInterID = BillOld.omodel.HInterID;

            BillNew.omodel.HYear = 2011;
            BillNew.omodel.HPeriod = 1;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            //基础资料
            BillNew.omodel.HParentID = ClsPub.isLong(txtHParentID.Tag);
            BillNew.omodel.HVersion = ClsPub.isStrNull(txtHVersion.Text);
            BillNew.omodel.HStatus = ClsPub.isStrNull(txtHStatus.Text);
            BillNew.omodel.HPicNo = ClsPub.isStrNull(txtHPicNo.Text);
            BillNew.omodel.HMaterID = ClsPub.isLong(txtHMaterID.Tag);
            BillNew.omodel.HMaterTypeID = ClsPub.isLong(txtHMaterTypeID.Tag);
            BillNew.omodel.HPropertyID = ClsPub.isLong(txtHPropertyID.Tag);
            BillNew.omodel.HUnitID = ClsPub.isLong(txtHUnitID.Tag);
            BillNew.omodel.HQty = ClsPub.isDoule(txtHQty.Text);
            BillNew.omodel.HProdRate = ClsPub.isSingle(txtHProdRate.Text);
            if (ClsPub.isStrNull(cmbHJump.Text) == "否")
            {
                BillNew.omodel.HJump = "1059";
            }
            else
            {
                BillNew.omodel.HJump = "1059";
            }
            BillNew.omodel.HMaker = ClsPub.isStrNull(txtHMaker.Text);
            BillNew.omodel.HMakeDate = ClsPub.isStrNull(txtHMakeDate.Text);
            BillNew.DetailColl = new List<Model.ClsGy_ICBomBillSub_K3>();
            // Only rows with a non-zero item ID are saved, and HEntryID is the grid row index plus
            // one, so blank rows leave gaps in the numbering. For example, if rows 0 and 2 hold
            // items and row 1 is empty, the saved entries are 1 and 3.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value) != 0)
                {
                    oSub = new Model.ClsGy_ICBomBillSub_K3();
                    ((ClsXt_BaseBillSub)oSub).HEntryID = i + 1;
                    oSub.HMaterID = ClsPub.isLong(grdMain.Rows[i].Cells[HMaterIDCol].Value);
                    oSub.HUnitID = ClsPub.isLong(grdMain.Rows[i].Cells[HUnitIDCol].Value);
                    oSub.HChildType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HChildTypeCol].Value);
                    oSub.HQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                    // A row that has an item but a zero or blank quantity stops the whole save
                    // before AddBill or ModifyBill runs, so nothing is written. The warehouse
                    // check below works the same way. The stock location may stay 0.
                    if (oSub.HQty == 0)
                    {
                        MessageBox.Show("数量不能为空！", "提示");
                        return false;
                    }
                    
                    oSub.HRelQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HQtyCol].Value);
                    oSub.HWasteRate = ClsPub.isSingle(grdMain.Rows[i].Cells[HWasteRateCol].Value);
                    oSub.HWhID = ClsPub.isLong(grdMain.Rows[i].Cells[HWhIDCol].Value);
                    if (oSub.HWhID == 0)
                    {
                        MessageBox.Show("仓库不能为空！", "提示");
                        return false;
                    }
                    oSub.HSPID = ClsPub.isLong(grdMain.Rows[i].Cells[HSPIDCol].Value);
                    oSub.HProcID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcIDCol].Value);
                    oSub.HRemark2 = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemark2Col].Value);
                    oSub.HRemark3 = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemark3Col].Value);
                    oSub.HRemark4 = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemark4Col].Value);
                    oSub.HRemark= ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    ((ClsXt_BaseBillSub)oSub).HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    ((ClsXt_BaseBillSub)oSub).HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    ((ClsXt_BaseBillSub)oSub).HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    ((ClsXt_BaseBillSub)oSub).HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    ((ClsXt_BaseBillSub)oSub).HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    ((ClsXt_BaseBillSub)oSub).HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);

                    BillNew.DetailColl.Add(oSub);
                }
            }
            //写入新建单据=====结束
            if (BillStatus == ClsPub.Enum_BillStatus.bsNew)
            {
                SuccessTag = BillNew.AddBill(ref ClsPub.sExeReturnInfo); //新增单据
            }
            else
            {
                SuccessTag = BillNew.ModifyBill(((ClsXt_BaseBillMain)BillNew.omodel).HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (SuccessTag)
            {
                BillChange = true;
                //提示保存成功，并切换到浏览状态
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
               

                // After a new bill is saved, BillOld takes the HInterID that AddBill left in
                // BillNew.omodel, and the bill is reloaded from there. This relies on AddBill
                // writing the new key back.
                if (BillStatus == ClsPub.Enum_BillStatus.bsNew)
                { //(新增状态保存后进入浏览状态)
                    BillStatus = ClsPub.Enum_BillStatus.bsShow;
                    ((ClsXt_BaseBillMain)BillOld.omodel).HInterID = ((ClsXt_BaseBillMain)BillNew.omodel).HInterID;//(显示当前单据)
                    Sub_ShowBill();
                }
                else 
                    if (BillStatus == ClsPub.Enum_BillStatus.bsEdit)
                {
                     // After an edit is saved the screen already holds the saved values, so only
                     // the state changes and no reload is done.
                     BillStatus = ClsPub.Enum_BillStatus.bsShow;  //(修改状态保存后进入查看状态)
                }
                Sub_OperStatus();
                return true;
            }
            else
            {
                MessageBox.Show("保存失败!" + "原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }

        #endregion
        #region //表格处理
        /// <summary>
        /// The grid has 32 columns, indexes 0 to 31, from HTagCol to HProcNameCol. A new column
        /// constant above 31 needs this count raised.
        /// </summary>
        private void initGrid()
        {
            //初始化表格
            grdMain.ColumnCount = 32;
            Xt_BaseBillFun.initGridFst(grdMain,this.Name);
            grdMain.Columns[Gy_ICBomBill_K3.HMaterIDCol].HeaderText = "物料ID";
            grdMain.Columns[Gy_ICBomBill_K3.HMaterNumberCol].HeaderText = "物料代码";
            grdMain.Columns[Gy_ICBomBill_K3.HMaterNameCol].HeaderText = "物料名称";
            grdMain.Columns[Gy_ICBomBill_K3.HMaterModelCol].HeaderText = "规格型号";
            grdMain.Columns[Gy_ICBomBill_K3.HUnitIDCol].HeaderText = "单位ID";
            grdMain.Columns[Gy_ICBomBill_K3.HUnitNumberCol].HeaderText = "单位代码";
            grdMain.Columns[Gy_ICBomBill_K3.HUnitNameCol].HeaderText = "单位名称";
            grdMain.Columns[Gy_ICBomBill_K3.HProcIDCol].HeaderText = "工序ID";
            grdMain.Columns[Gy_ICBomBill_K3.HProcNumberCol].HeaderText = "工序代码";
            grdMain.Columns[Gy_ICBomBill_K3.HProcNameCol].HeaderText = "工序名称";
            grdMain.Columns[Gy_ICBomBill_K3.HSPNumberCol].HeaderText = "仓位代码";
            grdMain.Columns[Gy_ICBomBill_K3.HSPNameCol].HeaderText = "仓位名称";
            grdMain.Columns[Gy_ICBomBill_K3.HWhNumberCol].HeaderText = "仓库代码";
            grdMain.Columns[Gy_ICBomBill_K3.HWhNameCol].HeaderText = "仓库名称";
            grdMain.Columns[Gy_ICBomBill_K3.HRelQtyCol].HeaderText = "常用单位用量";
            grdMain.Columns[Gy_ICBomBill_K3.HQtyCol].HeaderText = "用量";
            grdMain.Columns[Gy_ICBomBill_K3.HWasteRateCol].HeaderText = "损耗率";
            grdMain.Columns[Gy_ICBomBill_K3.HChildTypeCol].HeaderText = "子项目类型";
            grdMain.Columns[Gy_ICBomBill_K3.HRemark2Col].HeaderText = "备注1";
            grdMain.Columns[Gy_ICBomBill_K3.HRemark3Col].HeaderText = "备注2";
            grdMain.Columns[Gy_ICBomBill_K3.HRemark4Col].HeaderText = "备注3";
            grdMain.Columns[Gy_ICBomBill_K3.HSnoCol].HeaderText = "序号";
            grdMain.Columns[Gy_ICBomBill_K3.HRemarkCol].HeaderText = "备注";
            grdMain.Columns[Gy_ICBomBill_K3.HSourceInterIDCol].HeaderText = "源单主内码";
            grdMain.Columns[Gy_ICBomBill_K3.HSourceBillNoCol].HeaderText = "源单单号";
            grdMain.Columns[Gy_ICBomBill_K3.HSourceEntryIDCol].HeaderText = "源单子内码";
            grdMain.Columns[Gy_ICBomBill_K3.HSourceBillTypeCol].HeaderText = "源单类型";
            grdMain.Columns[Gy_ICBomBill_K3.HRelationQtyCol].HeaderText = "关联数量";
            grdMain.Columns[Gy_ICBomBill_K3.HRelationMoneyCol].HeaderText = "关联金额";
            //隐藏不需要显示的栏
            grdMain.Columns[HTagCol].Visible = false;
            // The hidden ID columns hold the keys read at save time. The visible columns show
            // codes and names.
            grdMain.Columns[HMaterIDCol].Visible = false;
            grdMain.Columns[HUnitIDCol].Visible = false;
            grdMain.Columns[HProcIDCol].Visible = false;
            grdMain.Columns[HWhIDCol].Visible = false;
            grdMain.Columns[HSPIDCol].Visible = false;
            grdMain.Columns[HProcNumberCol].Visible = false;//工序代码
            grdMain.Columns[HProcNameCol].Visible = false;
            grdMain.Columns[HRelQtyCol].Visible = false;//用量
            grdMain.Columns[HSourceInterIDCol].Visible = false;
            grdMain.Columns[HSourceBillNoCol].Visible = false;
            grdMain.Columns[HSourceEntryIDCol].Visible = false;
            grdMain.Columns[HSourceBillTypeCol].Visible = false;//bom没有
            grdMain.Columns[HRelationQtyCol].Visible = false;
            grdMain.Columns[HRelationMoneyCol].Visible = false;
            grdMain.Columns[HChildTypeCol].Visible = false;
            //对相关单元格进行合并
            string MergeStr, SumStr;
            // This builds a comma list of column indexes, "16,3,13,7,15,30,10,20,21,22,17,18,19",
            // passed to initGridLast for merging. SumStr "16" names the quantity column, which is
            // totalled in grdSum.
            MergeStr = Convert.ToInt16(Gy_ICBomBill_K3.HQtyCol).ToString() + ",";
            MergeStr = MergeStr + Convert.ToInt16(Gy_ICBomBill_K3.HMaterNumberCol).ToString() + ",";
            MergeStr = MergeStr + Convert.ToInt16(Gy_ICBomBill_K3.HSPNumberCol).ToString() + ",";
            MergeStr = MergeStr + Convert.ToInt16(Gy_ICBomBill_K3.HUnitNumberCol).ToString() + ",";
            MergeStr = MergeStr + Convert.ToInt16(Gy_ICBomBill_K3.HRelQtyCol).ToString() + ",";
            MergeStr = MergeStr + Convert.ToInt16(Gy_ICBomBill_K3.HProcNumberCol).ToString() + ",";
            MergeStr = MergeStr + Convert.ToInt16(Gy_ICBomBill_K3.HWhNumberCol).ToString() + ",";
            MergeStr = MergeStr + Convert.ToInt16(Gy_ICBomBill_K3.HRemark2Col).ToString() + ",";
            MergeStr = MergeStr + Convert.ToInt16(Gy_ICBomBill_K3.HRemark3Col).ToString() + ",";
            MergeStr = MergeStr + Convert.ToInt16(Gy_ICBomBill_K3.HRemark4Col).ToString() + ",";
            MergeStr = MergeStr + Convert.ToInt16(Gy_ICBomBill_K3.HWasteRateCol).ToString() + ",";
            MergeStr = MergeStr + Convert.ToInt16(Gy_ICBomBill_K3.HChildTypeCol).ToString() + ",";
            MergeStr = MergeStr + Convert.ToInt16(Gy_ICBomBill_K3.HRemarkCol).ToString();
            SumStr = Convert.ToInt16(Gy_ICBomBill_K3.HQtyCol).ToString();
            Xt_BaseBillFun.initGridLast(MergeStr, SumStr, oSumGrid);

        }
        private void RowCount(int sRow, int sTag)
        {
        }
        //cell状态发生变化时触发
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            // The item code column and the unit ID column return false. Any other column marks the
            // row changed with "*" in column 0 and clears EditStatus.
            int Row = oCell.Row; int Col = oCell.Col;
            if (Col == HMaterNumberCol)
                return false;
            if (Col == HUnitIDCol)
                return false;
            grdMain.Rows[Row].Cells[0].Value = "*";
            oSumGrid.EditStatus = false;
            return true;
        }

        //判断整行是否为空
        private bool IsNullRow(int Row)
        {
            // A row counts as empty only by its item ID column. Text in other columns does not
            // make it a detail row.
            return Xt_BaseBillFun.IsNullRow(Row, Gy_ICBomBill_K3.HMaterIDCol, grdMain);
        }
        //检查单元格的内容是否正确
        private Boolean CheckGridRow(int Row)
        {
            Cell Cell = new Cell();
            int i;
            for (i = 0; i < grdMain.ColumnCount; i++)
            {
                Cell.Row = Row;
                Cell.Col = i;
            }
            return true;
        }
        /// <summary>
        /// 代码登录
        /// </summary>
        /// <param name="sKeyCode"></param>
        /// <param name="sRow"></param>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {

            ClsGy_Process_View ovProc = new ClsGy_Process_View();
            ClsK3_Material_View oMaterial = new ClsK3_Material_View();
            ClsK3_Unit_View oUnit = new ClsK3_Unit_View();
            ClsK3_Warehouse_View oWarehouse = new ClsK3_Warehouse_View();
            ClsK3_StockPlace_View oStockPlace = new ClsK3_StockPlace_View();
            int iRef = 0;
            bool bo;
            // Lookup keys are ignored unless the bill is in new or edit state, where grdStatus is
            // true.
            if (!grdStatus) return;
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                // The value 118 is the key value of F7, which is the only key acted on.
                case 118://F7 物料
                    switch (sCol)
                    {
                        case (int)HMaterNumberCol:
                            {
                               // Typed text replaces the cell value and becomes the lookup filter.
                               // An empty box keeps the existing cell value as the filter.
                               if (oEdit.Text.Trim() != "")
                                {
                                    grdMain.Rows[sRow].Cells[HMaterNumberCol].Value = oEdit.Text;
                                }
                                oMaterial.WherePart = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HMaterNumberCol].Value);
                                if (oMaterial.RefreshViewMul())
                                {
                                    // Each picked item fills the next row down from sRow. iRef
                                    // advances only on a successful lookup, so a failed one clears
                                    // a row that the next item then reuses. The grid must already
                                    // have enough rows below sRow.
                                    foreach (ClsK3_Material_Model omodel in oMaterial.omodelList)
                                    {
                                        bo = oMaterial.GetInfoByID(omodel.HItemID);
                                        if (bo)
                                        {
                                            grdMain.Rows[sRow + iRef].Cells[HMaterIDCol].Value = oMaterial.omodel.HItemID.ToString();
                                            grdMain.Rows[sRow + iRef].Cells[HMaterNumberCol].Value = oMaterial.omodel.HNumber;
                                            grdMain.Rows[sRow + iRef].Cells[HMaterNameCol].Value = oMaterial.omodel.HName;
                                            // Each picked item starts with a quantity of 1.
                                            grdMain.Rows[sRow + iRef].Cells[HQtyCol].Value = "1";
                                            grdMain.Rows[sRow + iRef].Cells[HMaterModelCol].Value = oMaterial.omodel.HModel;
                                            
                                            bo = oUnit.GetInfoByID(oMaterial.omodel.HUnitID);
                                            if (bo)
                                            {
                                                grdMain.Rows[sRow + iRef].Cells[HUnitIDCol].Value = oUnit.omodel.HItemID.ToString();
                                                grdMain.Rows[sRow + iRef].Cells[HUnitNumberCol].Value = oUnit.omodel.HNumber;
                                                grdMain.Rows[sRow + iRef].Cells[HUnitNameCol].Value = oUnit.omodel.HName;

                                            }
                                            else
                                            {
                                                grdMain.Rows[sRow + iRef].Cells[HUnitIDCol].Value = "";
                                                grdMain.Rows[sRow + iRef].Cells[HUnitNumberCol].Value = "";
                                                grdMain.Rows[sRow + iRef].Cells[HUnitNameCol].Value = "";
                                            }
                                            iRef++;
                                        }
                                        else
                                        {
                                            grdMain.Rows[sRow + iRef].Cells[HMaterIDCol].Value = 0;
                                            grdMain.Rows[sRow + iRef].Cells[HMaterNumberCol].Value = "";
                                            grdMain.Rows[sRow + iRef].Cells[HMaterNameCol].Value = "";
                                            grdMain.Rows[sRow + iRef].Cells[HMaterModelCol].Value = "";
                                            grdMain.Rows[sRow + iRef].Cells[HUnitIDCol].Value = 0;
                                            grdMain.Rows[sRow + iRef].Cells[HUnitNumberCol].Value = "";
                                            grdMain.Rows[sRow + iRef].Cells[HUnitNameCol].Value = "";

                                        }

                                    }

                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HMaterIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HMaterNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HMaterNameCol].Value = "";
                                    grdMain.Rows[sRow].Cells[Gy_ICBomBill_K3.HMaterModelCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HUnitIDCol].Value = 0;

                                }
                                // The editing box is set back to the cell value. Otherwise its
                                // text would be written back over the looked-up code when the edit
                                // ends.
                                oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[Gy_ICBomBill_K3.HMaterNumberCol].Value);


                                break;
                            }

                        // The unit lookup ignores typed text and always opens unfiltered.
                        case (int)HUnitNumberCol:
                            {
                              
                                    oUnit.WherePart =  "";
                                    if (oUnit.RefreshView())
                                    {
                                        grdMain.Rows[sRow].Cells[HUnitIDCol].Value = oUnit.oModel.HItemID.ToString();
                                        grdMain.Rows[sRow].Cells[HUnitNumberCol].Value = oUnit.oModel.HNumber;
                                        grdMain.Rows[sRow].Cells[HUnitNameCol].Value = oUnit.oModel.HName;

                                    }
                                    else
                                    {
                                        grdMain.Rows[sRow].Cells[HUnitIDCol].Value = 0;
                                        grdMain.Rows[sRow].Cells[HUnitNumberCol].Value = "";
                                        grdMain.Rows[sRow].Cells[HUnitNameCol].Value = "";
                                    }
                                oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[Gy_ICBomBill_K3.HUnitNumberCol].Value);
                                break;
                            }

                        case (int)HProcNumberCol:
                            {
                                ovProc.WherePart = "";
                                if (ovProc.RefreshView())
                                {
                                    grdMain.Rows[sRow].Cells[HProcIDCol].Value = ovProc.oModel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HProcNumberCol].Value = ovProc.oModel.HNumber;
                                    grdMain.Rows[sRow].Cells[HProcNameCol].Value = ovProc.oModel.HName;

                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HProcIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HProcNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HProcNameCol].Value = "";
                                }
                                break;
                            }
                        case (int)HWhNumberCol:
                            {
                                oWarehouse.WherePart = "";
                                if (oWarehouse.RefreshView())
                                {
                                    grdMain.Rows[sRow].Cells[HWhIDCol].Value = oWarehouse.oModel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HWhNumberCol].Value = oWarehouse.oModel.HNumber;
                                    grdMain.Rows[sRow].Cells[HWhNameCol].Value = oWarehouse.oModel.HName;
                                    // EditingControl is the same control passed in as oEdit, since
                                    // EditingControl_KeyDown supplies it.
                                    EditingControl.Text = oWarehouse.oModel.HNumber;

                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HWhIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HWhNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HWhNameCol].Value = "";
                                }
                                break;
                            }
                        case (int)HSPNumberCol:
                            {
                                // Stock locations are limited to the row's warehouse ID, which is
                                // 0 when no warehouse has been picked yet.
                                ClsBaseSelect_K3.SetGridByStockPlaceToWH_K3(grdMain, sRow, ClsPub.isLong( grdMain.Rows[sRow].Cells[HWhIDCol].Value), HSPIDCol, HSPNumberCol, HSPNameCol);
                                 oEdit.Text = ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HSPNumberCol].Value);
                                break;
                            }


                       
                    }
                    break;


            }
        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            Int32 iCol = grdMain.CurrentCell.ColumnIndex;
            // The edit is cancelled when AllowEdit returns true.
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCol))
            {
                e.Cancel = true;
            };
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                // The grid reuses its editing control, so without unhooking here each new edit
                // would add another KeyDown handler and Sub_GridKey would run several times per
                // key.
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus) return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Boolean bIsSuccess = CheckGridRow(oSumGrid.OldCell.Row);
            if (!bIsSuccess) { }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    // This handler is paired with the unhooking in grdMain_CellEndEdit.
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // The row and column come from the current cell, which is the cell being edited.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }



        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // The sum grid is realigned after a scroll so its columns stay under those of grdMain.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }
        #endregion
        #region //报表处理

        /// <summary>
        /// A template is chosen in Gy_OpenTmp, and the preview runs only when that dialog returns
        /// oKYes.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp frm = new Gy_OpenTmp();
            frm.sBillName = ModName;
            frm.sBillModel = ModCaption;
            frm.ShowDialog();
            if (frm.OKTag == ClsPub.Enum_OKTag.oKYes)
            {
                Sub_SetReport(frm.sOpenTmp);
                Report.PrintPreview(true);
            }
        }
        #region gridppReport
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }
        private void ReportBeforePostRecord()
        {
        }
        private void ReportFetchRecordByDataTable()
        {
            Utility.FillRecordToReport(Report, grdMain, grdPrint, 2);
        }
        #endregion
        #endregion

        #region //参照按钮
        private void cmdHMaterID_Click(object sender, EventArgs e)
        {
            ClsK3_Material_View oMaterial = new ClsK3_Material_View();
            ClsK3_Unit_View oUnit = new ClsK3_Unit_View();
        
            if (oMaterial.RefreshView())
            {
                // The Tag takes the picked ID before the item's details are read.
                txtHMaterID.Tag = oMaterial.omodel.HItemID.ToString();
                Boolean bIsSuccess = oMaterial.GetInfoByID(oMaterial.omodel.HItemID);
                if (bIsSuccess)
                {
                    txtHMaterID.Text = oMaterial.omodel.HNumber;
                    txtHMaterName.Text = oMaterial.omodel.HName;
                    txtHMaterModel.Text = oMaterial.omodel.HModel;
                    Boolean bo = oUnit.GetInfoByID(oMaterial.omodel.HUnitID);
                    if (bo)
                    {
                        txtHUnitID.Tag = oUnit.omodel.HItemID.ToString();
                        txtHUnitID.Text = oUnit.omodel.HName; 
                    }
                    else
                        txtHUnitID.Text = ""; 


                }
                else
                {
                    txtHMaterID.Text = "";
                    txtHMaterName.Text = ""; 
                    txtHMaterModel.Text = "";
                    txtHUnitID.Text = "";
                }
            }
            else
            {
                txtHMaterID.Text = "";
                txtHMaterName.Text = ""; 
                txtHMaterModel.Text = "";
            }

        }
        private void cmdHUnitID_Click(object sender, EventArgs e)
        {  

            ClsK3_Unit_View ov = new ClsK3_Unit_View();
            if (ov.RefreshView())
            {
                txtHUnitID.Text = ov.oModel.HNumber;
                txtHUnitID.Tag = ov.oModel.HItemID.ToString();
            }
            else { txtHUnitID.Text = ""; }
        }
        private void cmdHMaterTypeID_Click(object sender, EventArgs e)
        { }
        /// <summary>
        /// A BOM group must be picked here, because Sub_AllowSave rejects a group Tag of 0.
        /// </summary>
        private void cmdHParentID_Click(object sender, EventArgs e)
        {
            ClsK3_ICBOMGroup_View ov = new ClsK3_ICBOMGroup_View();
            if (ov.RefreshView())
            {
                txtHParentID.Text = ov.oModel.HName;
                txtHParentID.Tag = ov.oModel.HItemID.ToString();
            }
            else { txtHParentID.Text = ""; }
        }

        private void cmdHPropertyID_Click(object sender, EventArgs e)
        { }
        #endregion


        private void wl_Click(object sender, EventArgs e)
        {
            // The item editor opens modally, and nothing on this form is refreshed afterwards.
            K3_Material_Edit frm = new K3_Material_Edit();
            frm.ShowDialog();
        }
    }
}
