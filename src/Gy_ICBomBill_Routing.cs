using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
namespace PlanM
{
    public partial class Gy_ICBomBill_Routing : Form
    {

        public Gy_ICBomBill_Routing()
        {
            InitializeComponent();
        }
        #region 清除单据

        /// <summary>
        /// Clears the header box, resets the audit labels except the maker, and rebuilds the grid,
        /// which drops all ticks.
        /// </summary>
        public void Sub_ClearBill()
        {
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(gbUp);

            txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            txtHMakeDate.Text = "";
            txtHChecker.Text = "";
            txtHCheckDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = "";
            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";
            initGrid();
        }
        #endregion

        #region 单据编辑

        private void Sub_EditBill()
        {
            string sRet = "";
            // Reloads the bill before switching to edit state, so an unreadable bill never becomes
            // editable.
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref sRet) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsEdit;
            Sub_OperStatus();

        }
        #endregion

        #region 删除单据

        private void Sub_DeleteBill()
        {
            string sRet = "";
            Boolean bOK;
            bOK = BillOld.ShowBill(BillOld.omodel.HInterID, ref sRet);
            if (bOK == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            bOK = BillOld.omodel.HChecker.Trim() != "";
            if (bOK == true)
            {
                MessageBox.Show("此单据已经被审核，不允许审核", "提示");
                return;
            }

            bOK = MessageBox.Show("确定要删除当前单据？", "提示",
                                                           MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
            if (bOK == false)
                return;


            bOK = BillOld.DeleteBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
            if (bOK == false)
            {
                BillChange = true;
                MessageBox.Show("删除失败,原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            MessageBox.Show("删除成功", "提示");
            BillOld = new DAL.ClsGy_ICBomBill_K3();
            Sub_Next();

            // Sub_Next and Sub_Prev return without loading anything, so these checks depend only
            // on the fresh BillOld created above.
            if (BillOld.omodel.HInterID == 0)
            {
                Sub_Prev();
            }

            if (BillOld.omodel.HInterID == 0)
            {
                Sub_ClearBill();
            }
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsEdit;
            Sub_OperStatus();


        }
        #endregion

        #region 存当前单据的格式

        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);

        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);

        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        
        }
        #endregion

        private void grdMain_LeaveCell(object sender, EventArgs e)
        {
            oSumGrid.LeaveCell();
        }

        private void grdMain_RowColChange(object sender, EventArgs e)
        {
            if (!grdStatus)
                return;
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
                return;
            }
        }

        #region 放弃单据

        private void Sub_AbandonBill()
        {
            // Only new or edit state asks for confirmation. Confirming reloads the first bill, and
            // in any other state nothing happens.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsNew || BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsEdit)
            {

                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }

                else
                    return;
            }

        }


        #endregion

        private void Gy_ICBomBill_Routing_Paint(object sender, PaintEventArgs e)
        {
            // Draws a grey underline below each audit label in panel2 on every repaint of the
            // form.
            Graphics g = this.panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1;
            g.DrawLine(p, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height),
                     new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(p, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height),
                   new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));

            g.DrawLine(p, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height),
                    new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(p, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height),
                   new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));

            g.DrawLine(p, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height),
            new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(p, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height),
                   new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));

            g.DrawLine(p, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height),
       new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(p, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height),
                   new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));

            g.DrawLine(p, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height),
         new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(p, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height),
                   new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            p.Dispose();
            g.Dispose();
        }

        private void Sub_ControlLocation()
        {

        }

        private void Gy_ICBomBill_Routing_Load(object sender, EventArgs e)
        {
            // NoCol 1 is the same index as HSnoCol, the 序号 column.
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        #region  第一张，上一张,下一张,最后一张



        private void Sub_First()
        {

            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsOpen;
            BillOld = new DAL.ClsGy_ICBomBill_K3();
            // When there is no first bill, the form drops into a new empty bill instead.
            if (BillOld.GetFirstBill(ref Pub_Class.ClsPub.sExeReturnInfo))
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
            return;

        }

        private void Sub_Next()
        {
            return;
        }

        private void Sub_Last()
        {

            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsOpen;
            BillOld = new DAL.ClsGy_ICBomBill_K3();
            if (BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }

        }

        #endregion



        #region 审核操作

        private void Sub_CheckBill()
        {
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                txtHChecker.Text = Pub_Class.ClsPub.CurUserName;
                txtHCheckDate.Text = BillOld.omodel.HCheckDate;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void Sub_AbandonCheck()
        {
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                txtHChecker.Text = "";
                txtHCheckDate.Text = "";
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        #endregion

        #region 关闭开启操作

        private void Sub_CloseBill()
        {
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                txtHCloseMan.Text = Pub_Class.ClsPub.CurUserName;
                txtHCloseDate.Text = BillOld.omodel.HCloseDate;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void Sub_Cancel()
        {
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                txtHCloseMan.Text = "";
                txtHCloseDate.Text = "";
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        #endregion

        #region 作废/取消作废

        private void Sub_Cancelltion()
        {
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                txtHDeleteMan.Text = Pub_Class.ClsPub.CurUserName;
                txtHDeleteDate.Text = BillOld.omodel.HDeleteDate;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void Sub_AbandonCancelltion()
        {
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                BillChange = true;
                txtHDeleteMan.Text = "";
                txtHDeleteDate.Text = "";
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        #endregion

        #region 工具栏控制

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
            this.Close();
        }
        #endregion

        private void Sub_SetPic(string sFile)
        {
            Image oOld = pic1.Image;
            pic1.Image = Image.FromFile(sFile);
            if (oOld != null)
                oOld.Dispose();
        }

        private void Gy_ICBomBill_Routing_Resize(object sender, EventArgs e)
        {

        }

        private void Sub_LrtextStatus(Boolean TextEnabled)
        {
            if (TextEnabled == true)
            {
                gbUp.Enabled = true;
                grdMain.BackColor = Pub_Class.ClsPub.EditColor;
            }
            else
            {
                gbUp.Enabled = false;
                grdMain.BackColor = Pub_Class.ClsPub.ViewColor;
            }
        }

        #region 复制单据

        private void Sub_CopyBill()
        {
            DataSet xds;
            SQLHelper.ClsCNK3 CnK3 = new SQLHelper.ClsCNK3();
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsNew;
            Sub_OperStatus();
            txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            txtHMakeDate.Text = Pub_Class.ClsPub.GetServerDate(-1);
            txtHChecker.Text = "";

            txtHCheckDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = "";

            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";


        }

        #endregion

        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }

        /// <summary>
        /// This is a one-shot start-up step. The timer is turned off first so the load below runs
        /// once, after the form is shown. Any state other than bsOpen starts a new bill and fills
        /// it from sHMaterID.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsOpen)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
                // Must follow Sub_AddBill, because Sub_ClearBill inside it rebuilds the grid and
                // would wipe the rows filled here.
                Sub_ShowBillByID();
            }
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void Gy_ICBomBill_Routing_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The state is set before the column layout is saved as the form closes.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsNew;
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        #region  增加单据

        private void Sub_AddBill()
        {
            DataSet xds;
            SQLHelper.ClsCNK3 CnK3 = new SQLHelper.ClsCNK3();
            BillNew  = new DAL.ClsGy_ICBomBill_K3();
            BillOld = new DAL.ClsGy_ICBomBill_K3();
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsNew;
            Sub_OperStatus();
            Sub_ClearBill();
        }

        #endregion

        #region  控制操作按钮文本框的状态

        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case Pub_Class.ClsPub.Enum_BillStatus.bsOpen:
                    #region 执行中的状态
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

                    if (txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        gb.Enabled = false;
                        hf.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        gb.Enabled = true;
                        hf.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        // Image.FromFile throws if the picture file is missing under AppPath/Pic.
                        Sub_SetPic(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg");
                    }
                    else
                    {
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        gb.Enabled = false;
                        hf.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        Sub_SetPic(Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg");
                    }

                    // Applied after the check and close branches so that a voided bill overrides
                    // them. Editing, deleting, checking, closing and saving are all turned off,
                    // and only 正常 stays available.
                    if (txtHDeleteMan.Text.Trim() == "")
                    {
                        zf.Enabled = true;
                        zc.Enabled = false;
                    }
                    else
                    {
                        zf.Enabled = false;
                        zc.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        AddRow.Enabled = false;
                        DelRow.Enabled = false;
                        bc.Enabled = false;
                        fq.Enabled = false;

                        sh.Enabled = false;
                        qsh.Enabled = false;
                        gb.Enabled = false;
                        hf.Enabled = false;
                        pic1.Visible = true;
                        Sub_SetPic(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }

                    // In bsOpen the header box is disabled and grid edits are refused through
                    // grdStatus. New and edit states turn both back on.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                #endregion
                case Pub_Class.ClsPub.Enum_BillStatus.bsNew:
                    #region 增加状态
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
                    gb.Enabled = false;
                    hf.Enabled = false;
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
                case Pub_Class.ClsPub.Enum_BillStatus.bsEdit:
                    #region 编辑状态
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
                    gb.Enabled = false;
                    hf.Enabled = false;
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

        #endregion

        #region 显示单据(当前单据)

        public void Sub_ShowBill()
        {
        }



        #endregion

        #region  显示单据(指定ID)


        public void Sub_ShowBillByID()
        {
            DAL.ClsGy_RoutingFlow_View ClsGyRF = new DAL.ClsGy_RoutingFlow_View();
            DAL.ClsIF_Material_View ClsIF = new DAL.ClsIF_Material_View();
            DataSet ds = new DataSet();
           
            // An unknown or zero sHMaterID clears the header and sets the Tags to "0", which
            // Sub_AllowSave later rejects.
            if (ClsIF.GetInfoByID(sHMaterID))
            {
                txtHMaterID.Tag = ClsIF.omodel.HItemID;
                txtHMaterID.Text = ClsIF.omodel.HNumber;
                txtHMaterName.Text = ClsIF.omodel.HName;
                txtHMaterModel.Text = ClsIF.omodel.HModel;
                txtHUnitID.Tag = ClsIF.omodel.HUnitID;
                txtHUnitID.Text = ClsIF.omodel.HUnitName;
            }
            else
            {
                txtHMaterID.Tag = "0";
                txtHMaterID.Text = "";
                txtHMaterName.Text = "";
                txtHMaterModel.Text = "";
                txtHUnitID.Tag = "0";
                txtHUnitID.Text = "";
             }

           
         
            ds = ClsGyRF.GetList();
            if (ds == null || (ds.Tables[0].Rows.Count == 0))
            {
                MessageBox.Show("获取工艺流基础资料失败！");
                return;
            }

            // Writes one routing flow per grid row by index, so the grid must already have at
            // least as many rows as the list returns. No rows are added here.
            for (int i1 = 0; i1 <= ds.Tables[0].Rows.Count - 1; i1++)
            {                                                    
                grdMain.Rows[i1].Cells[HRoutingFlowCol].Value = Pub_Class.ClsPub.isStrNull(ds.Tables[0].Rows[i1]["HNumber"]);
                grdMain.Rows[i1].Cells[HRoutingFlowNameCol].Value = Pub_Class.ClsPub.isStrNull(ds.Tables[0].Rows[i1]["HName"]);
            }
            Sub_OperStatus();
        }

        #endregion

        #region 保存单据
        /// <summary>
        /// Checks run in order: item, unit, BOM group, then item type. The first check that fails
        /// shows its message and stops the save.
        /// </summary>
        private bool Sub_AllowSave()
        {
            if (Pub_Class.ClsPub.isLong(txtHMaterID.Tag) == 0)
            {
                MessageBox.Show("物料没有选择！", "提示");
                return false;
            }

            if (Pub_Class.ClsPub.isLong(txtHUnitID.Tag) == 0)
            {
                MessageBox.Show("计量单位没有选择！", "提示");
                return false;
            }

            if (Pub_Class.ClsPub.isLong(txtHParentID.Tag) == 0)
            {
                MessageBox.Show("BOM组别没有选择！", "提示");
                return false;
            }


            DAL.ClsIF_Material_View myMaterial = new DAL.ClsIF_Material_View();
            Int64 ErpidMat = 0;

            if (myMaterial.GetInfoByID(Pub_Class.ClsPub.isLong(txtHMaterID.Tag)))
            {
                ErpidMat = myMaterial.omodel.HErpclsID;
            }
            // Only HErpclsID 2 passes; the message treats any other value as not made in-house. If
            // the item lookup fails, ErpidMat stays 0 and the save is refused.
            if (ErpidMat != 2)
            {
                MessageBox.Show("所选物料不是自制件，不能生成！", "提示");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Saves in two passes over grdMain. The first pass creates one derived item for each
        /// ticked step. The second pass writes one bill for each ticked step, chaining them in grid
        /// order. The picked item is the parent of the first step's item, and each later step's
        /// item is the child of the item from the ticked step before it. For ticked rows 1, 3 and
        /// 4, this gives the bills item→step1, step1→step3 and step3→step4.
        /// </summary>
        private Boolean Sub_SaveBill()
        {
            Boolean bOK;
            DAL.ClsK3_Material_Ctl myContrl = new DAL.ClsK3_Material_Ctl();
            bool SaveFlag = false;

            BillNew = new DAL.ClsGy_ICBomBill_K3();

            if (!Sub_AllowSave())
                return false;
           
            // Moving focus off the grid ends any cell edit still open in grdMain, so a tick the
            // user has just made is in the cell value before the loops read HCheckCol.
            lblCaption.Focus();

            for (int n1 = 0, loopTo = grdMain.RowCount - 1; n1 <= loopTo; n1++)
            {
                if (Pub_Class.ClsPub.isBool(grdMain.Rows[n1].Cells[HCheckCol].Value))
                {
                    Application.DoEvents();
                  
                    // The derived item's number is the picked item's number followed by the step's
                    // routing-flow number. For example, item "A01" and flow "GY1" give "A01GY1".
                    // WriteClass and WriteClass1 look the item up by this same joined text, so the
                    // two places must build it identically.
                    bOK = myContrl.AddMaterial(Pub_Class.ClsPub.isStrNull(txtHMaterID.Text), Pub_Class.ClsPub.isStrNull(grdMain.Rows[n1].Cells[HRoutingFlowCol].Value), ref Pub_Class.ClsPub.sExeReturnInfo);
                    if (!bOK)
                    {
                        // A failure stops the whole save with no message here. Items already added
                        // for earlier ticked rows are not removed by this method.
                        return false;
                    }
                    Application.DoEvents();
                }

            }

            // isMerge turns true after the first ticked row. From then on every ticked row is
            // written by WriteClass, which always finds an earlier ticked row to use as its
            // parent.
            bool isMerge = false;

            for (int n1 = 0, loopTo1 = grdMain.RowCount - 1; n1 <= loopTo1; n1++)
            {
                if (Pub_Class.ClsPub.isBool(grdMain.Rows[n1].Cells[HCheckCol].Value))
                {
                    if (!isMerge)
                    {
                        bOK = WriteClass1(n1);
                        if (!bOK)
                        {
                            MessageBox.Show("第" + Pub_Class.ClsPub.isStrNull(n1 + 1) + "行，BOM新增失败!原因:信息写入失败！", "提示");
                            return false;
                        }
                        isMerge = true;
                    }
                    else
                    {
                        bOK = WriteClass(n1);
                        if (!bOK)
                        {
                            MessageBox.Show("第" + Pub_Class.ClsPub.isStrNull(n1 + 1) + "行，BOM新增失败!原因:信息写入失败2！", "提示");
                            return false;
                        }
                    }
                    Application.DoEvents();

                    // BillNew is reused for every row. WriteClass and WriteClass1 overwrite its
                    // header and replace DetailColl before each AddBill. Each AddBill stands on
                    // its own, so bills saved for earlier rows stay saved if a later row fails.
                    bOK = BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
                    if (bOK == false)
                    {
                        MessageBox.Show("第" + Pub_Class.ClsPub.isStrNull(n1 + 1) + "行，BOM新增失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                        return false;
                    }
                    SaveFlag = true;

                    Application.DoEvents();
                }
            }



            // SaveFlag stays false when no row is ticked. In that case the failure message shows
            // whatever sExeReturnInfo last held.
            if (SaveFlag)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!", "提示");
                if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsNew)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsOpen;
                }
                else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.bsEdit)
                {
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsOpen;
                }
                Sub_OperStatus();

                return true;

            }
            else
            {
                MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return false;
            }


        }
      

        private Boolean WriteClass(int row)
        {
            DAL.ClsIF_Material_View myMaterial = new DAL.ClsIF_Material_View();
            SQLHelper.ClsCNK3 CnK3 = new SQLHelper.ClsCNK3();
            DataSet xds;

            string HBillNo="";

            // Each bill draws its own number from this procedure. An empty result fails the row
            // before any field of BillNew is changed.
            xds = CnK3.RunProcReturn("exec HX_GetICBillNo 1,50", "t_billcodeby");
            if ((xds == null) || (xds.Tables[0].Rows.Count == 0))
            {
                return false;
            }

            HBillNo = Pub_Class.ClsPub.isStrNull(xds.Tables[0].Rows[0][0]);

            BillNew.omodel.HYear = 2011;
            BillNew.omodel.HPeriod = 1;
            BillNew.omodel.HBillNo = HBillNo;
            BillNew.omodel.HDate = DateTime.Today;
            BillNew.omodel.HRemark = "BOM导入";

            BillNew.omodel.HParentID = Pub_Class.ClsPub.isLong(txtHParentID.Tag);
            BillNew.omodel.HVersion = txtHVersion.Text;
            BillNew.omodel.HStatus = "";
            BillNew.omodel.HPicNo =  "";
            
            int n = 0; 
          
            // Walks back to the nearest ticked row above this one; that row's derived item becomes
            // this bill's parent. The caller only reaches here after a ticked row has been seen,
            // so the search always finds one. The starting value 0 is never used as a fallback.
            for (int j = row - 1; j >= 0; j-- )
            { 
               if (Pub_Class.ClsPub.isBool(grdMain.Rows[j].Cells[HCheckCol].Value)==true )
               {
                   n = j;
                   break;
               }
            }

            // The parent is looked up by item number plus the earlier step's flow number. If that
            // item was not created in the first pass, the row fails and the save stops.
            if(myMaterial.GetInfoByNumber( Pub_Class.ClsPub.isStrNull(txtHMaterID.Text)+Pub_Class.ClsPub.isStrNull(grdMain.Rows[n].Cells[HRoutingFlowCol].Value)))
            {
                BillNew.omodel.HMaterID = myMaterial.omodel.HItemID;
                BillNew.omodel.HUnitID = myMaterial.omodel.HUnitID;

            }
            else
            {
                BillNew.omodel.HMaterID = 0;
                BillNew.omodel.HUnitID = 0;
                return (false);
            }

            BillNew.omodel.HMaterTypeID = 0;
            BillNew.omodel.HPropertyID = 0;

            BillNew.omodel.HQty = 1;
            BillNew.omodel.HProdRate = 100;
            BillNew.omodel.HJump = "1059" ;


            BillNew.DetailColl = new List<Model.ClsGy_ICBomBillSub_K3>();
            Model.ClsGy_ICBomBillSub_K3 omodelE = new Model.ClsGy_ICBomBillSub_K3();
            omodelE.HEntryID = 1;
            // The child is the derived item for this row's own step, so each bill holds exactly
            // one entry: one of the earlier step's item made from one of this step's item.
            if (myMaterial.GetInfoByNumber(Pub_Class.ClsPub.isStrNull(txtHMaterID.Text) + Pub_Class.ClsPub.isStrNull(grdMain.Rows[row].Cells[HRoutingFlowCol].Value)))
            {
                omodelE.HMaterID = myMaterial.omodel.HItemID;
                omodelE.HUnitID = myMaterial.omodel.HUnitID;
            }
            else
            {
                omodelE.HMaterID = 0;
                omodelE.HUnitID = 0;
                return (false);
            }

            omodelE.HChildType = "";
            omodelE.HQty = 1;
            omodelE.HRelQty = 1;
            omodelE.HWasteRate = 0;
            omodelE.HWhID = 0;
            omodelE.HProcID = 0;
            omodelE.HRemark2 = "";
            omodelE.HRemark3 = "";
            omodelE.HRemark4 = "";
            omodelE.HRemark = "";
            omodelE.HSourceInterID = 0;
            omodelE.HSourceEntryID = 0;
            omodelE.HSourceBillType = "";
            omodelE.HSourceBillNo = "";
            omodelE.HRelationQty = 0;
            omodelE.HRelationMoney = 0;
            BillNew.DetailColl.Add(omodelE);

            return true;
        }

        /// <summary>
        /// Writes the first bill in the chain. The parent is the picked item and its unit taken
        /// from the header Tags, not a derived item, and the one entry is the first ticked step's
        /// derived item.
        /// </summary>
        private Boolean WriteClass1(int row)
        {      
            DAL.ClsIF_Material_View myMaterial = new DAL.ClsIF_Material_View();
            SQLHelper.ClsCNK3 CnK3 = new SQLHelper.ClsCNK3();
            DataSet xds;




            string HBillNo = "";

            xds = CnK3.RunProcReturn("exec HX_GetICBillNo 1,50", "t_billcodeby");
            if ((xds == null) || (xds.Tables[0].Rows.Count == 0))
            {
                return false;
            }

            HBillNo = Pub_Class.ClsPub.isStrNull(xds.Tables[0].Rows[0][0]);

            BillNew.omodel.HYear = 2011;
            BillNew.omodel.HPeriod = 1;
            BillNew.omodel.HBillNo = HBillNo;
            BillNew.omodel.HDate = DateTime.Today;
            BillNew.omodel.HRemark = "BOM导入";

            BillNew.omodel.HParentID = Pub_Class.ClsPub.isLong(txtHParentID.Tag);
            BillNew.omodel.HVersion = txtHVersion.Text;
            BillNew.omodel.HStatus = "" ;
            BillNew.omodel.HPicNo = "";

            BillNew.omodel.HMaterID = Pub_Class.ClsPub.isLong(txtHMaterID.Tag);
            BillNew.omodel.HUnitID = Pub_Class.ClsPub.isLong(txtHUnitID.Tag);

            BillNew.omodel.HMaterTypeID = 0;
            BillNew.omodel.HPropertyID = 0;

            BillNew.omodel.HQty = 1;
            BillNew.omodel.HProdRate = 100;
            BillNew.omodel.HJump = "1059";


            BillNew.DetailColl = new List<Model.ClsGy_ICBomBillSub_K3>();
            // Callers pass only ticked rows, so this branch always runs and DetailColl gets its
            // single entry.
            if (Pub_Class.ClsPub.isBool(grdMain.Rows[row].Cells[HCheckCol].Value))
            {
                Model.ClsGy_ICBomBillSub_K3 omodelE = new Model.ClsGy_ICBomBillSub_K3();
                omodelE.HEntryID = 1;
                if (myMaterial.GetInfoByNumber(Pub_Class.ClsPub.isStrNull(txtHMaterID.Text) + Pub_Class.ClsPub.isStrNull(grdMain.Rows[row].Cells[HRoutingFlowCol].Value)))
                {
                    omodelE.HMaterID = myMaterial.omodel.HItemID;
                    omodelE.HUnitID = myMaterial.omodel.HUnitID;
                }
                else
                {
                    omodelE.HMaterID = 0;
                    omodelE.HUnitID = 0;
                    return (false);
                }

                omodelE.HChildType = "";
                omodelE.HQty = 1;
                omodelE.HRelQty = 1;
                omodelE.HWasteRate = 0;
                omodelE.HWhID = 0;
                omodelE.HProcID = 0;
                omodelE.HRemark2 = "";
                omodelE.HRemark3 = "";
                omodelE.HRemark4 = "";
                omodelE.HRemark = "";
                omodelE.HSourceInterID = 0;
                omodelE.HSourceEntryID = 0;
                omodelE.HSourceBillType = "";
                omodelE.HSourceBillNo = "";
                omodelE.HRelationQty = 0;
                omodelE.HRelationMoney = 0;
                BillNew.DetailColl.Add(omodelE);

            }

            return true;
        }


        #endregion

        #region  初始化网格

        private void initGrid()
        {
                
            // Five columns match the index constants HTagCol to HCheckCol. Reordering either side
            // breaks every cell access by index.
            grdMain.ColumnCount = 5;
            DBUtility.Xt_BaseBillFun.initGridFst(grdMain,this.Name);

            grdMain.Columns[HRoutingFlowCol].HeaderText = "工艺流";
            grdMain.Columns[HRoutingFlowNameCol].HeaderText = "工艺流描述";
            grdMain.Columns[HCheckCol].HeaderText = "选择";
            grdMain.Columns[HSnoCol].HeaderText = "序号";

            // The hidden first column only holds the "*" that CheckGridCell puts on a touched row.
            grdMain.Columns[HTagCol].Visible = false;
            short nBillArea = 4;
            string HEditStyle = nBillArea.ToString();

            short nBillFormat = 0;
            string HFormat = nBillFormat.ToString();

            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                // Each row gets a two-state checkbox. Value 0 means not ticked, and the save loops
                // read it back through isBool.
                DataGridViewCheckBoxCell GridViewCheckBoxCell = new DataGridViewCheckBoxCell();
                GridViewCheckBoxCell.ThreeState = false;
                GridViewCheckBoxCell.Value = 0;
                GridViewCheckBoxCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                grdMain.Rows[i].Cells[HCheckCol] = GridViewCheckBoxCell;
 
            }

            DBUtility.Xt_BaseBillFun.initGridLast(HEditStyle, HFormat, oSumGrid);
        }


        #endregion


        #region  11 表格控制

        private void RowCount(int sRow, int sTag)
        {
            return;
        }

        public Boolean CheckGridCell(Pub_Class.Cell oCell)
        {


            int sRow = oCell.Row;
            int sCol = oCell.Col;

  
            // Marks the edited row and ends the sum grid's edit state.
            grdMain.Rows[sRow].Cells[HTagCol].Value = "*";
            oSumGrid.EditStatus = false;

            return true;
        }


        private Boolean IsNullRow(int Row)
        {
            return DBUtility.Xt_BaseBillFun.IsNullRow(Row, HRoutingFlowCol, grdMain);
        }
        private Boolean CheckGridRow(int Row)
        {

            Pub_Class.Cell oCell = new Pub_Class.Cell();
            int n = 0;
            for (n = 0; n < grdMain.ColumnCount; n++)
            {

                oCell.Row = Row;
                oCell.Col = n;
            }
            return true;
        }

        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {                                                  
            // Keys are ignored unless the grid is in an editable state.
            if (!grdStatus)
                return;
            oSumGrid.EditStatus = true;

            switch (sKeyCode)
            {
                case 118:
                    //F7帮助
                    break;

                case 117:
                    //F6运算符
                    break;
            }
        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int sCol = grdMain.CurrentCell.ColumnIndex;
            if (DBUtility.Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, sCol))
                e.Cancel = true;



        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            // The KeyDown handler is removed when an edit ends. Each edit attaches it again, so
            // without this the handlers would stack up.
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus)
                return;
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
                return;
            }
        }
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The editing control is only hooked while a current cell exists. Sub_GridKey reads
            // the current row and column.
            if (grdMain.CurrentCell == null)
                return;
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
            }
        }
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);

        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);


        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();

        }

        #endregion



        #region  打印控制

        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp frmOpenTmp = new BLL.Gy_OpenTmp();
            // ModName and ModCaption choose the print template offered in the dialog.
            frmOpenTmp.sBillName = ModName;
            frmOpenTmp.sBillModel = ModCaption;
            frmOpenTmp.ShowDialog();
            if (frmOpenTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.oFormOK)
            {
                Sub_SetReport(frmOpenTmp.sOpenTmp);
                Report.PrintPreview(true);
            }

        }

        private void ReportBeforePostRecord()
        {


        }

        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        private void ReportFetchRecordByDataTable()
        {



        }

        #endregion

        #region  7 通用F7物料

        //物料
        private void cmdHMaterID_Click(object sender, EventArgs e)
        {
            DAL.ClsIF_Material_View myMaterial = new DAL.ClsIF_Material_View();
            DAL.ClsIF_Unit_View myUnit = new DAL.ClsIF_Unit_View();
            if (myMaterial.RefreshView())
            {
                // The Tag is set before the detail lookup. If the lookup then fails, only the
                // texts are cleared.
                txtHMaterID.Tag = myMaterial.omodel.HItemID.ToString();
                if (myMaterial.GetInfoByID(myMaterial.omodel.HItemID))
                {
                    txtHMaterID.Text = myMaterial.omodel.HNumber;
                    txtHMaterName.Text = myMaterial.omodel.HName;
                    txtHMaterModel.Text = myMaterial.omodel.HModel;
                    if (myUnit.GetInfoByID(myMaterial.omodel.HUnitID))
                    {
                        txtHUnitID.Tag = myUnit.omodel.HItemID.ToString();
                        txtHUnitID.Text = myUnit.omodel.HName;
                    }
                    else
                    {
                        txtHUnitID.Text = "";
                    }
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
        //计量单位
        private void cmdHUnitID_Click(object sender, EventArgs e)
        {
            DAL.ClsIF_Unit_View myUnit = new DAL.ClsIF_Unit_View();
            if (myUnit.RefreshView())
            {
                txtHUnitID.Text = myUnit.oModel.HNumber;
                txtHUnitID.Tag = myUnit.oModel.HItemID.ToString();
            }
            else
            {
                txtHUnitID.Text = "";
            }

        }
        //BOM分类
        private void cmdHMaterTypeID_Click(object sender, EventArgs e)
        {
        }
        //BOM分组
        private void cmdHParentID_Click(object sender, EventArgs e)
        {
            DAL.ClsK3_ICBOMGroup_View myView = new DAL.ClsK3_ICBOMGroup_View();
            if (myView.RefreshView())
            {
                txtHParentID.Text = myView.oModel.HName;
                // Sub_AllowSave and both bill writers read the group from this Tag, not from the
                // text.
                txtHParentID.Tag = myView.oModel.HItemID.ToString();

            }
            else
            {
                txtHParentID.Text = "";
            }
        }
        //属性
        private void cmdHPropertyID_Click(object sender, EventArgs e)
        {
        }
        #endregion

        private void up_Click(object sender, EventArgs e)
        {
            if (grdMain.CurrentRow == null) return;
            if (grdMain.CurrentRow.Index == 0) return;

            // A spare row is appended as scratch space for the swap and removed again afterwards.
            // ChangeGridItemUp always uses the last row as the temporary holder.
            grdMain.RowCount = grdMain.RowCount + 1;
            ChangeGridItemUp(grdMain, grdMain.CurrentRow.Index);
            grdMain.RowCount = grdMain.RowCount - 1;
        }

        private void down_Click(object sender, EventArgs e)
        {
            if (grdMain.CurrentRow == null) return;
            // The last real row cannot move down. Checking before the scratch row is added keeps
            // that row from being swapped with the scratch row.
            if (grdMain.CurrentRow.Index == grdMain.RowCount - 1) return;

            grdMain.RowCount = grdMain.RowCount + 1;
            ChangeGridItem(grdMain, grdMain.CurrentRow.Index);
            grdMain.RowCount = grdMain.RowCount - 1;
        }

        /// <summary>
        /// Swaps row j with row j+1 through the last row. For example, with rows 0–4 plus the
        /// scratch row 5 and j = 2: row 2 is copied to 5, row 3 to 2, and row 5 to 3. j+1 must be
        /// below the scratch row.
        /// </summary>
        public static void ChangeGridItem(DataGridView grd, int j)
        {
            int n;
            for (n = 0; n < grd.ColumnCount; n++)
            {

                grd.Rows[grd.RowCount - 1].Cells[n].Value = grd.Rows[j].Cells[n].Value;

            }
            for (n = 0; n < grd.ColumnCount; n++)
            {

                grd.Rows[j ].Cells[n].Value = grd.Rows[j +1].Cells[n].Value;

            }
            for (n = 0; n < grd.ColumnCount; n++)
            {

                grd.Rows[j +1] .Cells[n].Value =  grd.Rows[grd.RowCount - 1].Cells[n].Value;

            }
        }
        //向上 
        public static void ChangeGridItemUp(DataGridView grd, int j)
        {

            int n;
            for (n = 0; n < grd.ColumnCount; n++)
            {

                grd.Rows[grd.RowCount - 1].Cells[n].Value = grd.Rows[j].Cells[n].Value;

            }
            for (n = 0; n < grd.ColumnCount; n++)
            {

                grd.Rows[j].Cells[n].Value = grd.Rows[j - 1].Cells[n].Value;

            }
            for (n = 0; n < grd.ColumnCount; n++)
            {

                grd.Rows[j - 1].Cells[n].Value = grd.Rows[grd.RowCount - 1].Cells[n].Value;

            }
        }

        private void txtHParentID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHParentID);
        }

        private void txtHUnitID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHUnitID);
        }

        private void txtHMaterID_TextChanged(object sender, EventArgs e)
        {
            BLL.ClsPub_BLL.Sub_ClearText(txtHMaterID);
        }


        #region 变量
        public string ModName = "50";
        public string ModCaption = "工艺BOM";
        /// <summary>
        /// Read by Sub_ShowBillByID at start-up. 0 or an unknown ID leaves the item fields empty.
        /// </summary>
        public Int64 sHMaterID = 0;
        #endregion

        #region  定义对象
        /// <summary>
        /// BillNew is rebuilt at the start of each save and refilled for every ticked row.
        /// </summary>
        public DAL.ClsGy_ICBomBill_K3 BillNew = new DAL.ClsGy_ICBomBill_K3();
        public DAL.ClsGy_ICBomBill_K3 BillOld = new DAL.ClsGy_ICBomBill_K3();
        Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();
        #endregion

    }
}
