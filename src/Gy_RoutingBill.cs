using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using gregn6Lib;
using Pub_Class;
using Model;
using DAL;
using BLL;
using DBUtility;

namespace PlanM
{
    public partial class Gy_RoutingBill : Form
    {
        public string ModName = "3301";
        public string ModCaption = "工艺路线";
        /// <summary>
        /// BillOld holds the document on screen. Its HInterID drives edit, delete, approval, close,
        /// void and activation. BillNew is rebuilt on every add and save.
        /// </summary>
        public ClsGy_RoutingBill BillNew = new ClsGy_RoutingBill();
        public ClsGy_RoutingBill BillOld = new ClsGy_RoutingBill();
        ClsGridViewSum oSumGrid = new ClsGridViewSum();


        //单据行索引
        public const short HTagCol = 0;
        public const short HSnoCol = 1;

        /// <summary>
        /// The _S columns 2 to 17 come before the main columns 18 to 50. These values are the
        /// grid's column order.
        /// </summary>
        public const short HProcNoCol = 2;
        public const short HProcID_SCol = 3;
        public const short HProcName_SCol = 4;
        public const short HProcTypeCol = 5;
        public const short HCenterID_SCol = 6;
        public const short HCenterNumber_SCol = 7;
        public const short HCenterName_SCol = 8;
        public const short HWorkQty_SCol = 9;
        public const short HSubStdEmpQty_SCol = 10;
        public const short HMouldNoCol = 11;
        public const short HChangeMouldCol = 12;
        public const short HPackStdCol = 13;
        public const short HPackCol = 14;
        public const short HPutAreaCol = 15;
        public const short HMyWorkDaysCol = 16;
        public const short HMyFixWorkDaysCol = 17;

        /// <summary>
        /// HProcIDCol is the key column. A row with no process ID counts as empty and is not saved.
        /// </summary>
        public const short HProcIDCol = 18;
        public const short HProcNameCol = 19;
        public const short HCenterIDCol = 20;
        public const short HCenterNumberCol = 21;
        public const short HCenterNameCol = 22;
        public const short HTimeUnitCol = 23;
        public const short HUnitTimeCol = 24;
        public const short HWorkQtyCol = 25;
        public const short HReadyTimeCol = 26;
        public const short HQueueTimeCol = 27;
        public const short HMoveTimeCol = 28;
        public const short HDayMoneyCol = 29;
        public const short HSubStdEmpQtyCol = 30;
        public const short HSubCanUseSourceQtyCol = 31;
        public const short HFixPriceCol = 32;
        public const short HProcPriceCol = 33;
        public const short HBadPriceCol = 34;
        public const short HWasterPriceCol = 35;
        public const short HStdFlagCol = 36;
        public const short HBeginDayQtyCol = 37;
        public const short HBeginFixQtyCol = 38;
        public const short HFixWorkDaysCol = 39;
        public const short HTrunWorkDaysCol = 40;
        public const short HReadyTimesCol = 41;
        public const short HICMOReadyTimesCol = 42;
        public const short HAutoTrunFlagCol = 43;
        public const short HRemarkCol = 44;
        public const short HSourceInterIDCol = 45;
        public const short HSourceEntryIDCol = 46;
        public const short HSourceBillNoCol = 47;
        public const short HSourceBillTypeCol = 48;
        public const short HRelationQtyCol = 49;
        public const short HRelationMoneyCol = 50;

        public bool BillChange;
        public ClsPub.Enum_BillStatus BillStatus;
        public Int64 KeyID;
        /// <summary>
        /// Set by Sub_OperStatus: true only in new and edit mode.
        /// </summary>
        public bool grdStatus;
        private GridppReport Report;

        public Gy_RoutingBill()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resets the header and audit labels. The maker is pre-filled with the current user and
        /// every other audit label is emptied, so Sub_OperStatus sees the form as unapproved, open
        /// and not voided.
        /// </summary>
        public void Sub_ClearBill()
        {
            //单据内容写开始(除委托,子结构,日期,商店和仓库文本框)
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

            //单据内容写完
            //清除列表数据
            initGrid();
        }

        private void Sub_EditBill()
        {
            string ErrInfo = "";
            // The document is reloaded from storage before the checks, so an approval made since
            // it was displayed is seen. A non-empty HChecker blocks editing.
            bool BRet = BillOld.ShowBill(BillOld.omodel.HInterID, ref ErrInfo);
            if (!BRet)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            BRet = (BillOld.omodel.HChecker.Trim() != "");
            if (BRet)
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            BillStatus = ClsPub.Enum_BillStatus.bsEdit;
            Sub_OperStatus();
            txtHUpDater.Text = ClsPub.CurUserName;
            txtHBillNo.Enabled = false;
        }


        private void Sub_DeleteBill()
        {
            string ErrInfo = "";
            // Reloaded first for the same reason as editing: an approved document cannot be
            // deleted, and the user must confirm before anything is removed.
            bool BRet = BillOld.ShowBill(BillOld.omodel.HInterID, ref ErrInfo);
            if (!BRet)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            BRet = (BillOld.omodel.HChecker.Trim() != "");
            if (BRet)
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }
            BRet = (MessageBox.Show("确定要删除当前单据？", "提示",
                       MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK);
            if (!BRet)
            {
                return;
            }
            BRet = BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            if (!BRet)
            {
                MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
            }
            else
            {
                BillChange = true;
                MessageBox.Show("删除成功", "提示");
                // BillOld is replaced, so its HInterID is 0. Any move below that still leaves it
                // at 0 is read as no neighbour found.
                BillOld = new ClsGy_RoutingBill();
                // The search is anchored on txtHBillNo.Text, which still holds the deleted
                // document's number. The next document is tried first, then the previous one, and
                // the form is cleared only when neither exists.
                Sub_Next();
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_Prev();
                }
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_ClearBill();
                }
                BillStatus = ClsPub.Enum_BillStatus.bsShow;
                Sub_OperStatus();
            }
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        //添加
        private void AddRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.AddRow(oSumGrid);

        }
        //删除
        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        //编辑时候出现快捷菜单
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            //扩充件键盘行为
            if (grdMain.CurrentCell == null)
            {
                return;
            }

            // DataGridView reuses its editing control, so KeyDown is hooked here and unhooked in
            // grdMain_CellEndEdit. Without the unhook the handler would run once more after every
            // edit.
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
            }
        }
        private System.Windows.Forms.DataGridViewTextBoxEditingControl EditingControl = null;

        private void grdMain_LeaveCell(object sender, EventArgs e)
        {
            oSumGrid.LeaveCell();
        }
        private void grdMain_RowColChange(object sender, EventArgs e)
        {
            // grdStatus is false in browse mode, so sums are not recalculated for a locked
            // document.
            if (grdStatus == false)
                return;
            //更新合计
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            //检查明细行是否为空
            if (!CheckGridRow(oSumGrid.OldCell.Row))
                return;
        }




        /// <summary>
        /// Asks only in new or edit mode. On OK it shows the first document, and Sub_First itself
        /// falls back to a new one when none exist.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if ((BillStatus == ClsPub.Enum_BillStatus.bsNew || BillStatus == ClsPub.Enum_BillStatus.bsEdit))
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示",
                         MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }


        /// <summary>
        /// Draws a gray line under each audit label so it looks like an entry field.
        /// </summary>
        private void Gy_RoutingBill_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Graphics g = this.panel2.CreateGraphics();
            Pen myPen = new Pen(System.Drawing.Color.Gray);
            myPen.Width = 1;
            g.DrawLine(myPen, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(myPen, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g.DrawLine(myPen, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(myPen, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g.DrawLine(myPen, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(myPen, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g.DrawLine(myPen, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(myPen, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));

            g.DrawLine(myPen, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(myPen, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            myPen.Dispose();
            g.Dispose();
        }


        private void Sub_ControlLocation()
        {

        }

        private void Gy_RoutingBill_Load(object sender, EventArgs e)
        {
            dtpHDate.Value = System.DateTime.Today;
            //设置单元格合计显示
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        //显示单据
        private void Sub_ShowBill()
        {
            ClsK3_Material_View oMater = new ClsK3_Material_View();
            ClsK3_Unit_View oUnit = new ClsK3_Unit_View();
            ClsGy_RoutingGroup_View oRoutingGroup = new ClsGy_RoutingGroup_View();
            ClsGy_Group_View oGroup = new ClsGy_Group_View();
            ClsGy_Process_View oProc = new ClsGy_Process_View();
            ClsGy_WorkCenter_View oCenter = new ClsGy_WorkCenter_View();
            ClsGy_ProcMul_View oProcMul = new ClsGy_ProcMul_View();
            ClsGy_LineCenter_View oLineCenter = new ClsGy_LineCenter_View();
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            Sub_ClearBill();
            ClsGy_RoutingBillMain oMain = BillOld.omodel;
            txtHBillNo.Text = oMain.HBillNo;
            dtpHDate.Value = oMain.HDate;
            txtHName.Text = oMain.HName;
            txtHMaterID.Text = oMain.HMaterNumber;
            if (oMater.GetInfoByID(oMain.HMaterID))
            {
                txtHMaterID.Text = oMater.omodel.HNumber;
                txtHMaterName.Text = oMater.omodel.HName;
                txtHMaterModel.Text = oMater.omodel.HModel;
            }
            txtHMaterID.Tag = oMain.HMaterID.ToString();
            if (oUnit.GetInfoByID(oMain.HUnitID))
                txtHUnitID.Text = oUnit.omodel.HName;
            txtHUnitID.Tag = oMain.HUnitID.ToString();
            if (oRoutingGroup.GetInfoByID(oMain.HRoutingGroupID))
                txtHRoutingGroupID.Text = oRoutingGroup.omodel.HName;
            txtHRoutingGroupID.Tag = oMain.HRoutingGroupID.ToString();
            if (oGroup.GetInfoByID(oMain.HMainGroupID))
                txtHGroupID.Text = oGroup.omodel.HName;
            txtHGroupID.Tag = oMain.HMainGroupID.ToString();
            if (oProc.GetInfoByID(oMain.HMainProcID))
                txtHMainProcID.Text = oProc.omodel.HName;
            txtHMainProcID.Tag = oMain.HMainProcID.ToString();
            if (oCenter.GetInfoByID(oMain.HMainCenterID))
                txtHMainCenterID.Text = oCenter.omodel.HName;
            txtHMainCenterID.Tag = oMain.HMainCenterID.ToString();
            chkHStandard.Checked = oMain.HStandard;
            txtHRemark.Text = oMain.HRemark;
            cmbHMainTimeUnit.Text = oMain.HMainTimeUnit;
            txtHMainUnitTime.Text = oMain.HMainUnitTime.ToString();
            txtHMainWorkQty.Text = oMain.HMainWorkQty.ToString();
            txtHMainPrice.Text = oMain.HMainPrice.ToString();
            txtHStdSourceQty.Text = oMain.HStdSourceQty.ToString();
            txtHAddSourceRate.Text = oMain.HAddSourceRate.ToString();
            txtHDelSourceRate.Text = oMain.HDelSourceRate.ToString();
            chkHUseFlag.Checked = oMain.HUseFlag;
            txtHUseMan.Text = oMain.HUseMan;
            txtHUseDate.Text = oMain.HUseDate;
            txtHMaker.Text = oMain.HMaker;
            txtHMakeDate.Text = oMain.HMakeDate;
            txtHChecker.Text = oMain.HChecker;
            txtHCheckDate.Text = oMain.HCheckDate;
            txtHCloseMan.Text = oMain.HCloseMan;
            txtHCloseDate.Text = oMain.HCloseDate;
            txtHDeleteMan.Text = oMain.HDeleteMan;
            txtHDeleteDate.Text = oMain.HDeleteDate;
            txtHUpDater.Text = oMain.HUpDater;
            txtHUpDateDate.Text = oMain.HUpDateDate;
            if (grdMain.RowCount < BillOld.DetailColl.Count)
                grdMain.RowCount = BillOld.DetailColl.Count;
            for (int i = 0; i < BillOld.DetailColl.Count; i++)
            {
                ClsGy_RoutingBillSub oSub = BillOld.DetailColl[i];
                DataGridViewCellCollection cells = grdMain.Rows[i].Cells;
                cells[HProcNoCol].Value = oSub.HProcNo;
                cells[HProcID_SCol].Value = oSub.HProcID_S.ToString();
                if (oProcMul.GetInfoByID(oSub.HProcID_S))
                    cells[HProcName_SCol].Value = oProcMul.omodel.HName;
                // the combo holds " ", 主工序 and 辅助工序: a blank type stays unchosen
                if (oSub.HProcType.Trim() != "")
                    cells[HProcTypeCol].Value = oSub.HProcType;
                cells[HCenterID_SCol].Value = oSub.HCenterID_S.ToString();
                if (oLineCenter.GetInfoByID(oSub.HCenterID_S))
                {
                    cells[HCenterNumber_SCol].Value = oLineCenter.omodel.HNumber;
                    cells[HCenterName_SCol].Value = oLineCenter.omodel.HName;
                }
                cells[HWorkQty_SCol].Value = oSub.HWorkQty_S;
                cells[HSubStdEmpQty_SCol].Value = oSub.HSubStdEmpQty_S;
                cells[HMouldNoCol].Value = oSub.HMouldNo;
                cells[HChangeMouldCol].Value = oSub.HChangeMould;
                cells[HPackStdCol].Value = oSub.HPackStd;
                cells[HPackCol].Value = oSub.HPack;
                cells[HPutAreaCol].Value = oSub.HPutArea;
                cells[HMyWorkDaysCol].Value = oSub.HMyWorkDays;
                cells[HMyFixWorkDaysCol].Value = oSub.HMyFixWorkDays;
                cells[HProcIDCol].Value = oSub.HProcID.ToString();
                if (oProc.GetInfoByID(oSub.HProcID))
                    cells[HProcNameCol].Value = oProc.omodel.HName;
                cells[HCenterIDCol].Value = oSub.HCenterID.ToString();
                if (oCenter.GetInfoByID(oSub.HCenterID))
                {
                    cells[HCenterNumberCol].Value = oCenter.omodel.HNumber;
                    cells[HCenterNameCol].Value = oCenter.omodel.HName;
                }
                cells[HTimeUnitCol].Value = oSub.HTimeUnit;
                cells[HUnitTimeCol].Value = oSub.HUnitTime;
                cells[HWorkQtyCol].Value = oSub.HWorkQty;
                cells[HReadyTimeCol].Value = oSub.HReadyTime;
                cells[HQueueTimeCol].Value = oSub.HQueueTime;
                cells[HMoveTimeCol].Value = oSub.HMoveTime;
                cells[HSubStdEmpQtyCol].Value = oSub.HSubStdEmpQty;
                cells[HSubCanUseSourceQtyCol].Value = oSub.HSubCanUseSourceQty;
                cells[HFixPriceCol].Value = oSub.HFixPrice;
                cells[HProcPriceCol].Value = oSub.HProcPrice;
                cells[HBadPriceCol].Value = oSub.HBadPrice;
                cells[HWasterPriceCol].Value = oSub.HWasterPrice;
                cells[HStdFlagCol].Value = oSub.HStdFlag;
                cells[HBeginDayQtyCol].Value = oSub.HBeginDayQty;
                cells[HBeginFixQtyCol].Value = oSub.HBeginFixQty;
                cells[HFixWorkDaysCol].Value = oSub.HFixWorkDays;
                cells[HTrunWorkDaysCol].Value = oSub.HTrunWorkDays;
                cells[HReadyTimesCol].Value = oSub.HReadyTimes;
                cells[HICMOReadyTimesCol].Value = oSub.HICMOReadyTimes;
                cells[HAutoTrunFlagCol].Value = oSub.HAutoTrunFlag;
                cells[HRemarkCol].Value = oSub.HRemark;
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
        //显示第一张单据
        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsShow;
            // A fresh object is used for the search. With no documents at all, the form switches
            // to a blank new one.
            BillOld = new ClsGy_RoutingBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }

        }
        //显示上一张单据
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsShow;
            // BillOld is not replaced and the current number is the anchor. When no earlier
            // document exists, the screen is left as it was.
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        //显示下一张单据
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsShow;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        //显示末一张单据
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.bsShow;
            BillOld = new ClsGy_RoutingBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// Approves the loaded document by its HInterID. On failure the screen is left unchanged
        /// and the reason from ClsPub.sExeReturnInfo is shown.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                // The footer labels are set before Sub_OperStatus, because it reads them to enable
                // buttons and pick the status picture.
                txtHChecker.Text = ClsPub.CurUserName;
                txtHCheckDate.Text = BillOld.omodel.HCheckDate;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }

        }

        private void Sub_AbandonCheck()
        {

            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                // Clearing both labels first lets Sub_OperStatus treat the document as unapproved
                // and re-enable edit and delete.
                txtHChecker.Text = "";
                txtHCheckDate.Text = "";
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        private void Sub_CloseBill()
        {
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                // The closer label must be filled before Sub_OperStatus so the closed picture and
                // locked buttons are chosen.
                txtHCloseMan.Text = ClsPub.CurUserName;
                txtHCloseDate.Text = BillOld.omodel.HCloseDate;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        private void Sub_Cancel()
        {
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHCloseMan.Text = "";
                txtHCloseDate.Text = "";
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        private void Sub_Cancelltion()
        {
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                // The voider label must be set first, because a non-empty value is what makes
                // Sub_OperStatus disable editing and approval.
                txtHDeleteMan.Text = ClsPub.CurUserName;
                txtHDeleteDate.Text = BillOld.omodel.HDeleteDate;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        private void Sub_AbandonCancelltion()
        {
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHDeleteMan.Text = "";
                txtHDeleteDate.Text = "";
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("反作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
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
            this.Close();
        }


        //w文本框是否允许修改
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled)
            {
                this.gbUp.Enabled = true;
                this.grdMain.BackColor = ClsPub.EditColor;
            }
            else
            {
                this.gbUp.Enabled = false;
                this.grdMain.BackColor = ClsPub.ViewColor;
            }
        }

        private void Gy_RoutingBill_Resize(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Copy keeps the header and grid on screen and gives them only a new bill number and blank
        /// audit labels. BillOld is not replaced.
        /// </summary>
        private void Sub_CopyBill()
        {
            //复制的时候
            //单据内容写开始
            BillStatus = ClsPub.Enum_BillStatus.bsNew;
            // Sub_OperStatus enables the header group box. That has to happen before the
            // bill-number box can take focus.
            Sub_OperStatus();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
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
            // timer1 is enabled in the designer, so this runs once after the form starts.
            // Disabling it first stops later ticks from reloading the document. BillStatus decides
            // whether the form opens on BillOld or on a new document.
            this.timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.bsShow)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void Gy_RoutingBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.bsNew;
            //关闭之前保存列宽
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);


        }

        private void Sub_AddBill()
        {
            // Both bill objects are replaced, so nothing from the previously shown document
            // remains.
            BillNew = new ClsGy_RoutingBill();
            BillOld = new ClsGy_RoutingBill();
            //单据内容写开始
            BillStatus = ClsPub.Enum_BillStatus.bsNew;
            Sub_OperStatus();
            Sub_ClearBill();
            // txtHBillNo sits in gbUp, which Sub_ClearBill empties, so the new number is written
            // only after the clear.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }
        private void Sub_SetPicImage(System.Drawing.Image oImage)
        {
            System.Drawing.Image oOld = this.pic1.Image;
            this.pic1.Image = oImage;
            if (oOld != null)
                oOld.Dispose();
        }
        /// <summary>
        /// 状态是否允许可操作
        /// </summary>
        public void Sub_OperStatus()
        {
            Sub_SetPicImage(null);
            switch (BillStatus)
            {
                //浏览状态
                case ClsPub.Enum_BillStatus.bsShow:
                    {
                        this.yl.Enabled = true;
                        this.xz.Enabled = true;
                        this.xg.Enabled = true;
                        this.sc.Enabled = true;
                        AddRow.Enabled = false;
                        DelRow.Enabled = false;
                        this.bc.Enabled = false;
                        this.fq.Enabled = false;
                        this.sz.Enabled = true;
                        this.syz.Enabled = true;
                        this.xyz.Enabled = true;
                        this.mz.Enabled = true;
                        this.tc.Enabled = true;

                        this.fz.Enabled = true;
                        // In browse mode the footer labels decide what is allowed. Every action
                        // that changes approval, closing or voiding must update those labels
                        // before calling this method.
                        if (this.txtHChecker.Text.Trim() == "")
                        {
                            this.sh.Enabled = true;
                            this.qsh.Enabled = false;
                            this.xg.Enabled = true;
                            this.sc.Enabled = true;
                            this.pic1.Visible = false;
                            this.pic1.Image = null;
                        }
                        else
                        {
                            // The closer label is only consulted once the document is approved.
                            // Approved and open allows un-approval only. Approved and closed
                            // disables approval, un-approval, edit and delete.
                            if (this.txtHCloseMan.Text.Trim() == "" && (this.txtHChecker.Text.Trim() != ""))
                            {
                                this.sh.Enabled = false;
                                this.qsh.Enabled = true;
                                this.xg.Enabled = false;
                                this.sc.Enabled = false;
                                this.pic1.Visible = true;
                                // Image.FromFile throws when the file is missing, so Checked.jpg,
                                // Closed.jpg and Deleted.jpg must exist in the Pic folder under
                                // ClsPub.AppPath.
                                Sub_SetPicImage(System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg"));
                            }
                            else
                            {
                                this.sh.Enabled = false;
                                this.qsh.Enabled = false;
                                this.xg.Enabled = false;
                                this.sc.Enabled = false;
                                this.pic1.Visible = true;
                                Sub_SetPicImage(System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg"));
                            }
                        }
                        // A voided document overrides everything set above. All editing and
                        // approval buttons are disabled, whatever its approval or closing state.
                        if (this.txtHDeleteMan.Text.Trim() != "")
                        {
                            this.xg.Enabled = false;
                            this.sc.Enabled = false;
                            this.AddRow.Enabled = false;
                            this.DelRow.Enabled = false;
                            this.bc.Enabled = false;
                            this.fq.Enabled = false;
                            this.sh.Enabled = false;
                            this.qsh.Enabled = false;
                            this.pic1.Visible = true;
                            Sub_SetPicImage(System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg"));
                        }

                        // Browse mode locks the header group box and clears grdStatus, which the
                        // grid key and cell handlers check before doing anything.
                        Sub_LrtextStatus(false);
                        grdStatus = false;
                    }
                    break;
                //编辑状态
                case ClsPub.Enum_BillStatus.bsNew:
                    {
                        this.yl.Enabled = false;
                        this.xz.Enabled = false;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        AddRow.Enabled = true;
                        DelRow.Enabled = true;
                        this.bc.Enabled = true;
                        this.fq.Enabled = true;
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
                        this.sz.Enabled = false;
                        this.syz.Enabled = false;
                        this.xyz.Enabled = false;
                        this.mz.Enabled = false;
                        this.tc.Enabled = true;
                        Sub_LrtextStatus(true);
                        grdStatus = true;
                        this.fz.Enabled = false;
                        this.pic1.Visible = false;
                        this.pic1.Image = null;
                    }
                    break;
                case ClsPub.Enum_BillStatus.bsEdit:
                    {
                        this.yl.Enabled = false;
                        this.xz.Enabled = false;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        AddRow.Enabled = true;
                        DelRow.Enabled = true;
                        this.bc.Enabled = true;
                        this.fq.Enabled = true;
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
                        this.sz.Enabled = false;
                        this.syz.Enabled = false;
                        this.xyz.Enabled = false;
                        this.mz.Enabled = false;
                        this.tc.Enabled = true;
                        Sub_LrtextStatus(true);
                        grdStatus = true;
                        this.fz.Enabled = false;
                        this.pic1.Visible = false;
                        this.pic1.Image = null;
                    }
                    break;
            }
        }

        private bool Sub_AllowSave()
        {
            //产品有效
            if (Pub_Class.ClsPub.isLong(txtHMaterID.Tag) == 0)
            {
                MessageBox.Show("产品没有选择！", "提示");
                return false;
            }
            //单位有效
            if (Pub_Class.ClsPub.isLong(txtHUnitID.Tag) == 0)
            {
                MessageBox.Show("单位没有选择！", "提示");
                return false;
            }

            // The mode and the loaded document's ID are passed along with the number, so the
            // duplicate check knows which document is being saved.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！", "提示");
                return false;
            }
            // At least one row must have a process ID. Rows without one count as empty, the same
            // rows Sub_SaveBill skips.
            bool IsNotNull = false;
            int I = 0;
            for (I = 0; I < grdMain.RowCount; I++)
            {
                if (IsNullRow(I) == false)
                {
                    IsNotNull = true;
                    break;
                }
            }
            if (IsNotNull == false)
            {
                MessageBox.Show("明细行不存在！", "提示");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Validates the form, builds BillNew from the header and grid, then inserts or updates it
        /// and returns to browse mode. Returns false on any failed check or save.
        /// </summary>
        private bool Sub_SaveBill()
        {
            Model.ClsGy_RoutingBillSub oModelSub = new Model.ClsGy_RoutingBillSub();
            // BillNew is rebuilt on every attempt, so no header or detail from an earlier failed
            // save is carried into this one.
            BillNew = new DAL.ClsGy_RoutingBill();
            // Moving focus to the caption label takes it off the grid and header boxes, so a cell
            // still being edited is ended before its value is read below.
            this.lblCaption.Focus();
            if (!Sub_AllowSave()) { return false; }
            // Only edit mode carries the loaded document's HInterID across. In new mode it stays
            // unset, which is why a copied document is inserted as a new record and does not
            // overwrite its source.
            if (BillStatus == ClsPub.Enum_BillStatus.bsEdit)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            BillNew.omodel.HYear = 2011;
            BillNew.omodel.HPeriod = 1;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HName = txtHName.Text.Trim();
            BillNew.omodel.HMaterID = ClsPub.isLong(txtHMaterID.Tag);
            BillNew.omodel.HMaterNumber = ClsPub.isStrNull(txtHMaterID.Text);
            BillNew.omodel.HUnitID = ClsPub.isLong(txtHUnitID.Tag);
            BillNew.omodel.HUnitNumber = ClsPub.isStrNull(txtHUnitID.Tag);
            BillNew.omodel.HRoutingGroupID = ClsPub.isLong(txtHRoutingGroupID.Tag);
            BillNew.omodel.HStandard = chkHStandard.Checked;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            BillNew.omodel.HMainGroupID = ClsPub.isLong(txtHGroupID.Tag);

            BillNew.omodel.HMainProcID = ClsPub.isLong(txtHMainProcID.Tag);
            BillNew.omodel.HMainCenterID = ClsPub.isLong(txtHMainCenterID.Tag);
            BillNew.omodel.HMainTimeUnit = ClsPub.isStrNull (cmbHMainTimeUnit.Text);
            BillNew.omodel.HMainUnitTime = ClsPub.isLong (txtHMainUnitTime.Text);
            BillNew.omodel.HMainWorkQty =ClsPub.isSingle (txtHMainWorkQty.Text);
            BillNew.omodel.HMainPrice = ClsPub.isSingle (txtHMainPrice.Text);
            BillNew.omodel.HStdSourceQty = ClsPub.isSingle (txtHStdSourceQty.Text);
            BillNew.omodel.HAddSourceRate = ClsPub.isSingle (txtHAddSourceRate.Text);
            BillNew.omodel.HDelSourceRate = ClsPub.isSingle (txtHDelSourceRate.Text);

            BillNew.DetailColl = new System.Collections.Generic.List<ClsGy_RoutingBillSub>();
            for (int I = 0; I <= grdMain.RowCount - 1; I++)
            {
                // Only rows with a process ID at index 18 (HProcIDCol) are saved. The literal
                // indices in this loop must stay equal to the column constants, e.g. 25 is
                // HWorkQtyCol and 20 is HCenterIDCol.
                if (Pub_Class.ClsPub.isLong(grdMain.Rows[I].Cells[18].Value) != 0)
                {
                    oModelSub = new Model.ClsGy_RoutingBillSub();
                    // HEntryID is the grid position plus one, not a running count, so skipped
                    // empty rows leave gaps. With rows 0 and 2 filled and row 1 empty, the entry
                    // IDs are 1 and 3.
                    oModelSub.HEntryID = I + 1;
                    oModelSub.HWorkQty = Pub_Class.ClsPub.isSingle(grdMain.Rows[I].Cells[25].Value);
                    // One bad row aborts the whole save before anything is written. The message
                    // gives the row number counted from 1.
                    if (oModelSub.HWorkQty <= 0)
                    {
                        MessageBox.Show("第" + Pub_Class.ClsPub.isStrNull(I + 1) + "行，加工数量不能为0或者小于0");
                        return false;
                    }
                    oModelSub.HProcNo = Pub_Class.ClsPub.isInt(grdMain.Rows[I].Cells[2].Value);
                    oModelSub.HProcID = Pub_Class.ClsPub.isLong(grdMain.Rows[I].Cells[18].Value);
                    oModelSub.HCenterID = Pub_Class.ClsPub.isLong(grdMain.Rows[I].Cells[20].Value);
                    if (oModelSub.HCenterID == 0)
                    {
                        MessageBox.Show("第" + Pub_Class.ClsPub.isStrNull(I + 1) + "行，工作中心不能为空");
                        return false;
                    }
                    oModelSub.HProcID_S = Pub_Class.ClsPub.isLong(grdMain.Rows[I].Cells[3].Value);
                    
                    oModelSub.HCenterID_S = Pub_Class.ClsPub.isLong(grdMain.Rows[I].Cells[6].Value);
                    
                    oModelSub.HMouldNo = Pub_Class.ClsPub.isStrNull(grdMain.Rows[I].Cells[11].Value);
                    oModelSub.HPackStd = Pub_Class.ClsPub.isStrNull(grdMain.Rows[I].Cells[13].Value);
                    oModelSub.HPack = Pub_Class.ClsPub.isStrNull(grdMain.Rows[I].Cells[14].Value);
                    oModelSub.HPutArea = Pub_Class.ClsPub.isStrNull(grdMain.Rows[I].Cells[15].Value);
                    oModelSub.HWorkQty_S = Pub_Class.ClsPub.isDoule(grdMain.Rows[I].Cells[9].Value);
                    oModelSub.HSubStdEmpQty_S = Pub_Class.ClsPub.isDoule(grdMain.Rows[I].Cells[10].Value);
                    oModelSub.HChangeMould = Pub_Class.ClsPub.isDoule(grdMain.Rows[I].Cells[12].Value);
                    oModelSub.HMyWorkDays = Pub_Class.ClsPub.isDoule(grdMain.Rows[I].Cells[16].Value);
                    oModelSub.HMyFixWorkDays = Pub_Class.ClsPub.isDoule(grdMain.Rows[I].Cells[17].Value);
                    oModelSub.HTimeUnit = Pub_Class.ClsPub.isStrNull(grdMain.Rows[I].Cells[23].Value);
                    oModelSub.HUnitTime = Pub_Class.ClsPub.isLong(grdMain.Rows[I].Cells[24].Value);
                    oModelSub.HReadyTime = Pub_Class.ClsPub.isSingle(grdMain.Rows[I].Cells[26].Value);
                    oModelSub.HQueueTime = Pub_Class.ClsPub.isSingle(grdMain.Rows[I].Cells[27].Value);
                    oModelSub.HMoveTime = Pub_Class.ClsPub.isSingle(grdMain.Rows[I].Cells[28].Value);
                    oModelSub.HSubStdEmpQty = Pub_Class.ClsPub.isSingle(grdMain.Rows[I].Cells[30].Value);
                    oModelSub.HSubCanUseSourceQty = Pub_Class.ClsPub.isSingle(grdMain.Rows[I].Cells[31].Value);
                    oModelSub.HRemark = Pub_Class.ClsPub.isStrNull(grdMain.Rows[I].Cells[44].Value);
                    oModelSub.HSourceInterID = Pub_Class.ClsPub.isLong(grdMain.Rows[I].Cells[45].Value);
                    oModelSub.HSourceEntryID = Pub_Class.ClsPub.isLong(grdMain.Rows[I].Cells[46].Value);
                    oModelSub.HSourceBillType = Pub_Class.ClsPub.isStrNull(grdMain.Rows[I].Cells[48].Value);
                    oModelSub.HSourceBillNo = Pub_Class.ClsPub.isStrNull(grdMain.Rows[I].Cells[47].Value);
                    oModelSub.HRelationQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[I].Cells[49].Value);
                    oModelSub.HRelationMoney = Pub_Class.ClsPub.isDoule(grdMain.Rows[I].Cells[50].Value);
                    oModelSub.HFixPrice = Pub_Class.ClsPub.isSingle(grdMain.Rows[I].Cells[32].Value);
                    oModelSub.HProcPrice = Pub_Class.ClsPub.isSingle(grdMain.Rows[I].Cells[33].Value);
                    oModelSub.HBadPrice = Pub_Class.ClsPub.isSingle(grdMain.Rows[I].Cells[34].Value);
                    oModelSub.HWasterPrice = Pub_Class.ClsPub.isSingle(grdMain.Rows[I].Cells[35].Value);
                    
                    oModelSub.HBeginDayQty = Pub_Class.ClsPub.isSingle(grdMain.Rows[I].Cells[37].Value);
                    oModelSub.HBeginFixQty = Pub_Class.ClsPub.isSingle(grdMain.Rows[I].Cells[38].Value);
                    oModelSub.HFixWorkDays = Pub_Class.ClsPub.isSingle(grdMain.Rows[I].Cells[39].Value);
                    oModelSub.HTrunWorkDays = Pub_Class.ClsPub.isSingle(grdMain.Rows[I].Cells[40].Value);
                    oModelSub.HReadyTimes = Pub_Class.ClsPub.isSingle(grdMain.Rows[I].Cells[41].Value);
                    oModelSub.HICMOReadyTimes = Pub_Class.ClsPub.isSingle(grdMain.Rows[I].Cells[42].Value);
                    oModelSub.HStdFlag = Pub_Class.ClsPub.isBool(grdMain.Rows[I].Cells[36].Value);
                    oModelSub.HAutoTrunFlag = Pub_Class.ClsPub.isBool(grdMain.Rows[I].Cells[43].Value);
                    oModelSub.HProcType = Pub_Class.ClsPub.isStrNull(grdMain.Rows[I].Cells[5].Value);
                    BillNew.DetailColl.Add(oModelSub);
                }
            }
            bool BRet = false;
            // Exceptions from AddBill or ModifyBill are shown and reported as a failed save. A
            // plain false return shows the reason left in ClsPub.sExeReturnInfo instead.
            try
            {
                if (BillStatus == ClsPub.Enum_BillStatus.bsNew)
                {
                    BRet = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
                }
                else
                {
                    BRet = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("保存失败!原因:" + ex.Message, "提示");
                return false;
            }
            if (BRet)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                if (BillStatus == ClsPub.Enum_BillStatus.bsNew)
                {
                    BillStatus = ClsPub.Enum_BillStatus.bsShow;
                    // After an insert, BillOld takes its ID from BillNew. The redisplay and any
                    // later edit, delete, approve or close then act on the newly saved document.
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else
                    if (BillStatus == ClsPub.Enum_BillStatus.bsEdit)
                    {
                        BillStatus = ClsPub.Enum_BillStatus.bsShow;
                    }


                Sub_OperStatus();
                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }
        //初始化列表
        private void initGrid()
        {
            //生成列宽
            grdMain.ColumnCount = 51;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            //标题设置
            grdMain.Columns[HProcIDCol].HeaderText = "工序ID";
            grdMain.Columns[HProcNoCol].HeaderText = "流水号";
            grdMain.Columns[HProcNameCol].HeaderText = "工序";
            grdMain.Columns[HProcTypeCol].HeaderText = "工序类型";
            grdMain.Columns[HCenterIDCol].HeaderText = "工作中心ID";
            grdMain.Columns[HCenterNameCol].HeaderText = "工作中心";
            grdMain.Columns[HCenterNumberCol].HeaderText = "工作中心代码";
            grdMain.Columns[HTimeUnitCol].HeaderText = "时间单位";
            grdMain.Columns[HUnitTimeCol].HeaderText = "运行时间";
            grdMain.Columns[HWorkQtyCol].HeaderText = "加工数量";
            grdMain.Columns[HReadyTimeCol].HeaderText = "准备时间";
            grdMain.Columns[HQueueTimeCol].HeaderText = "排队时间";
            grdMain.Columns[HMoveTimeCol].HeaderText = "转移时间";
            grdMain.Columns[HDayMoneyCol].HeaderText = "行业标准";
            grdMain.Columns[HSubStdEmpQtyCol].HeaderText = "标准人数";
            grdMain.Columns[HSubCanUseSourceQtyCol].HeaderText = "可操作设备数";
            grdMain.Columns[HProcID_SCol].HeaderText = "工段ID";
            grdMain.Columns[HProcName_SCol].HeaderText = "工段";
            grdMain.Columns[HCenterID_SCol].HeaderText = "产线中心ID";
            grdMain.Columns[HCenterName_SCol].HeaderText = "产线中心";
            grdMain.Columns[HCenterNumber_SCol].HeaderText = "产线中心代码";
            grdMain.Columns[HWorkQty_SCol].HeaderText = "产线产能";
            grdMain.Columns[HSubStdEmpQty_SCol].HeaderText = "产线人数";
            grdMain.Columns[HMouldNoCol].HeaderText = "模具编号";
            grdMain.Columns[HChangeMouldCol].HeaderText = "换模时间/换刀时间";
            grdMain.Columns[HPackStdCol].HeaderText = "周转箱标准";
            grdMain.Columns[HPackCol].HeaderText = "周转箱";
            grdMain.Columns[HPutAreaCol].HeaderText = "暂放区";
            grdMain.Columns[HMyWorkDaysCol].HeaderText = "生产周期";
            grdMain.Columns[HMyFixWorkDaysCol].HeaderText = "固定生产天数";
            grdMain.Columns[HFixPriceCol].HeaderText = "班产定额";
            grdMain.Columns[HProcPriceCol].HeaderText = "工序工价";
            grdMain.Columns[HBadPriceCol].HeaderText = "不合格单价";
            grdMain.Columns[HWasterPriceCol].HeaderText = "报废单价";
            grdMain.Columns[HBeginDayQtyCol].HeaderText = "开工余量（天数）";
            grdMain.Columns[HBeginFixQtyCol].HeaderText = "开工余量（固数）";
            grdMain.Columns[HFixWorkDaysCol].HeaderText = "上道固定天数";
            grdMain.Columns[HTrunWorkDaysCol].HeaderText = "上道循环周期";
            grdMain.Columns[HReadyTimesCol].HeaderText = "本道准备时间";
            grdMain.Columns[HICMOReadyTimesCol].HeaderText = "换单准备时间";
            grdMain.Columns[HStdFlagCol].HeaderText = "标准定额";
            grdMain.Columns[HAutoTrunFlagCol].HeaderText = "自动移转";
            grdMain.Columns[HSnoCol].HeaderText = "序号";
            grdMain.Columns[HRemarkCol].HeaderText = "备注";
            grdMain.Columns[HSourceInterIDCol].HeaderText = "源单主内码";
            grdMain.Columns[HSourceBillNoCol].HeaderText = "源单单号";
            grdMain.Columns[HSourceEntryIDCol].HeaderText = "源单子内码";
            grdMain.Columns[HSourceBillTypeCol].HeaderText = "源单类型";
            grdMain.Columns[HRelationQtyCol].HeaderText = "关联数量";
            grdMain.Columns[HRelationMoneyCol].HeaderText = "关联金额";

            // Column 0 holds the "*" row marker set by CheckGridCell. The ID and centre-code
            // columns are hidden and are filled only by lookups.
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HProcIDCol].Visible = false;
            grdMain.Columns[HCenterIDCol].Visible = false;
            grdMain.Columns[HCenterID_SCol].Visible = false;
            grdMain.Columns[HProcID_SCol].Visible = false;
            grdMain.Columns[HCenterNumber_SCol].Visible = false;
            //初始化其他列
            string Col = HTimeUnitCol.ToString() + "," +
                           HProcNameCol.ToString() + "," +
                           HProcTypeCol.ToString() + "," +
                           HCenterNameCol.ToString() + "," +
                           HUnitTimeCol.ToString() + "," +
                           HWorkQtyCol.ToString() + "," +
                           HReadyTimeCol.ToString() + "," +
                           HQueueTimeCol.ToString() + "," +
                           HMoveTimeCol.ToString() + "," +
                           HSubStdEmpQtyCol.ToString() + "," +
                           HSubCanUseSourceQtyCol.ToString() + "," +
                           HAutoTrunFlagCol.ToString() + "," +
                           HStdFlagCol.ToString() + "," +
                           HProcNoCol.ToString() + "," +
                           HFixPriceCol.ToString() + "," +
                           HProcPriceCol.ToString() + "," +
                           HBadPriceCol.ToString() + "," +
                           HWasterPriceCol.ToString() + "," +
                           HBeginDayQtyCol.ToString() + "," +
                           HBeginFixQtyCol.ToString() + "," +
                           HFixWorkDaysCol.ToString() + "," +
                           HTrunWorkDaysCol.ToString() + "," +
                           HReadyTimesCol.ToString() + "," +
                           HICMOReadyTimesCol.ToString() + "," +
                           HProcName_SCol.ToString() + "," +
                           HCenterName_SCol.ToString() + "," +
                           HWorkQty_SCol.ToString() + "," +
                           HSubStdEmpQty_SCol.ToString() + "," +
                           HMouldNoCol.ToString() + "," +
                           HChangeMouldCol.ToString() + "," +
                           HPackStdCol.ToString() + "," +
                           HPackCol.ToString() + "," +
                           HPutAreaCol.ToString() + "," +
                           HMyWorkDaysCol.ToString() + "," +
                           HMyFixWorkDaysCol.ToString() + "," +
                           HRemarkCol.ToString();
            // Col is a comma-separated list of column indices, starting "23,19,5,22,24". It is
            // handed to initGridLast together with Mod, the work-quantity column that the totals row sums.
            string Mod = HWorkQtyCol.ToString();
            DataGridViewCheckBoxCell cCell;
            DataGridViewCheckBoxCell cCell1;
            DataGridViewComboBoxCell cCell2;
            // Check-box and combo cells are swapped in row by row, but only for the rows that
            // exist after initGridFst.
            for (int I = 0; I < grdMain.Rows.Count; I++)
            {
                cCell = new DataGridViewCheckBoxCell();
                cCell.ThreeState = false;
                cCell.Value = 0;
                cCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                grdMain.Rows[I].Cells[HAutoTrunFlagCol] = cCell;
                cCell1 = new DataGridViewCheckBoxCell();
                cCell1.ThreeState = false;
                cCell1.Value = 0;
                cCell1.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                grdMain.Rows[I].Cells[HStdFlagCol] = cCell1;
                cCell2 = new DataGridViewComboBoxCell();
                // The leading " " entry gives the process-type combo a blank choice next to 主工序
                // and 辅助工序.
                cCell2.Items.Add(" ");
                cCell2.Items.Add("主工序");
                cCell2.Items.Add("辅助工序");
                grdMain.Rows[I].Cells[HProcTypeCol] = cCell2;
            }
            Xt_BaseBillFun.initGridLast(Col, Mod, oSumGrid);
        }
        /// <summary>
        /// Called on every cell end edit with tag 0. It passes the work quantity through isDoule
        /// with 2 and the four price columns with 4. Any other tag does nothing.
        /// </summary>
        private void RowCount(int sRow, int sTag)
        {
            if (sTag == 0)
            {
                grdMain.Rows[sRow].Cells[HWorkQtyCol].Value = Pub_Class.ClsPub.isDoule(grdMain.Rows[sRow].Cells[HWorkQtyCol].Value, 2);
                grdMain.Rows[sRow].Cells[HFixPriceCol].Value = Pub_Class.ClsPub.isDoule(grdMain.Rows[sRow].Cells[HFixPriceCol].Value, 4);
                grdMain.Rows[sRow].Cells[HProcPriceCol].Value = Pub_Class.ClsPub.isDoule(grdMain.Rows[sRow].Cells[HProcPriceCol].Value, 4);
                grdMain.Rows[sRow].Cells[HBadPriceCol].Value = Pub_Class.ClsPub.isDoule(grdMain.Rows[sRow].Cells[HBadPriceCol].Value, 4);
                grdMain.Rows[sRow].Cells[HWasterPriceCol].Value = Pub_Class.ClsPub.isDoule(grdMain.Rows[sRow].Cells[HWasterPriceCol].Value, 4);
            }

        }
        /// <summary>
        /// The process and work-centre name columns return false because they are filled by F7
        /// lookups. Any other cell marks its row with "*" in the hidden column 0.
        /// </summary>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            int I = oCell.Row;
            int J = oCell.Col;
            if (J == HProcNameCol)
            {
                return false;
            }
            if (J == HCenterNameCol)
            {
                return false;
            }
            grdMain.Rows[I].Cells[0].Value = "*";
            oSumGrid.EditStatus = false;
            return true;
        }

        private bool IsNullRow(int Row)
        {
            return Xt_BaseBillFun.IsNullRow(Row, HProcIDCol, grdMain);
        }
        private bool CheckGridRow(int Row)
        {
            //检查行，数据是否完整
            Pub_Class.Cell oCell = new Pub_Class.Cell();
            int I = 0;
            for (I = 0; I < grdMain.ColumnCount; I++)
            {
                oCell.Row = Row;
                oCell.Col = I;
            }
            return true;
        }


        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            DAL.ClsGy_Process_View oProcView = new ClsGy_Process_View();
            DAL.ClsGy_ProcMul_View oProcMulView = new ClsGy_ProcMul_View();
            DAL.ClsGy_LineCenter_View oLineCenter = new ClsGy_LineCenter_View();
            DAL.ClsGy_WorkCenter_View oCenter = new ClsGy_WorkCenter_View();

            // Lookups run only in new or edit mode.
            if (grdStatus == false)
                return;
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case (int)System.Windows.Forms.Keys.F7:
                    switch (sCol)
                    {
                        case HProcNameCol://"工序";
                            oProcView.WherePart = "";
                            if (oProcView.RefreshView())
                            {
                                grdMain.Rows[sRow].Cells[HProcIDCol].Value = oProcView.oModel.HItemID.ToString();
                                grdMain.Rows[sRow].Cells[HProcNameCol].Value = oProcView.oModel.HName;
                                // Choosing a process also defaults the time unit to 小时 and the run
                                // time to 1.
                                grdMain.Rows[sRow].Cells[HTimeUnitCol].Value = "小时";
                                grdMain.Rows[sRow].Cells[HUnitTimeCol].Value = "1";
                                // The editing text box is set as well, because ending the edit
                                // writes the box's text back into the cell and would otherwise
                                // overwrite the looked-up name.
                                oEdit.Text = oProcView.oModel.HName;
                            }
                            else
                            {
                                // A cancelled lookup sets the ID to 0. The row then counts as
                                // empty and is skipped on save.
                                grdMain.Rows[sRow].Cells[HProcIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HProcNameCol].Value = "";
                            }

                            break;
                        case HCenterNameCol://"工作中心";
                            oCenter.WherePart = "";
                            if (oCenter.RefreshView())
                            {
                                grdMain.Rows[sRow].Cells[HCenterIDCol].Value = oCenter.oModel.HItemID.ToString();
                                grdMain.Rows[sRow].Cells[HCenterNumberCol].Value = oCenter.oModel.HNumber;
                                grdMain.Rows[sRow].Cells[HCenterNameCol].Value = oCenter.oModel.HName;
                                oEdit.Text = oCenter.oModel.HName;
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HCenterIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HCenterNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HCenterNameCol].Value = "";
                            }
                            break;
                        case HProcName_SCol://"工段";
                            oProcMulView.WherePart = "";
                            if (oProcMulView.RefreshView())
                            {
                                grdMain.Rows[sRow].Cells[HProcID_SCol].Value = oProcMulView.oModel.HItemID.ToString();
                                grdMain.Rows[sRow].Cells[HProcName_SCol].Value = oProcMulView.oModel.HName;
                                oEdit.Text = oProcMulView.oModel.HName;
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HProcID_SCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HProcName_SCol].Value = "";
                            }
                            break;
                        case HCenterName_SCol://"产线中心";
                            oLineCenter.WherePart = "";
                            if (oLineCenter.RefreshView())
                            {
                                grdMain.Rows[sRow].Cells[HCenterID_SCol].Value = oLineCenter.oModel.HItemID.ToString();
                                grdMain.Rows[sRow].Cells[HCenterNumber_SCol].Value = oLineCenter.oModel.HNumber;
                                grdMain.Rows[sRow].Cells[HCenterName_SCol].Value = oLineCenter.oModel.HName;
                                oEdit.Text = oLineCenter.oModel.HName;
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HCenterID_SCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HCenterNumber_SCol].Value = "";
                                grdMain.Rows[sRow].Cells[HCenterName_SCol].Value = "";
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case (int)System.Windows.Forms.Keys.F6:
                    break;
            }
        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            //当前列，编辑状态，允许编辑的列
            int CurCol = this.grdMain.CurrentCell.ColumnIndex;
            //检查单元格是否允许编辑
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, CurCol))
            {
                e.Cancel = true;
            }

        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (this.EditingControl != null)
            {
                // Detaching here pairs with the hook in grdMain_EditingControlShowing. Nulling the
                // field keeps a stale control from being used by the key handler.
                this.EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                this.EditingControl = null;
            }
        }
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (grdStatus == false)
                return;
            //更新合计
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            //检查明细行是否为空
            if (!CheckGridRow(oSumGrid.OldCell.Row))
                return;
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);

        }

        //列宽改变事件
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        //滚动条滚动
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
        }

        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oOpen = new BLL.Gy_OpenTmp();
            oOpen.sBillName = ModName;
            oOpen.sBillModel = ModCaption;
            oOpen.ShowDialog();
            // The report is built and previewed only when a template was chosen with OK.
            if (oOpen.OKTag == ClsPub.Enum_OKTag.OKTagOK)
            {
                Sub_SetReport(oOpen.sOpenTmp);
                Report.PrintPreview(true);
            }
        }
        private void ReportBeforePostRecord()
        {
            // The quoted names must match field names in the chosen report template.
            Report.FieldByName("单据号").AsString = this.txtHBillNo.Text;
            Report.FieldByName("日期").AsString = this.dtpHDate.Value.ToString();
            Report.FieldByName("内部单据号").AsString = this.txtHName.Text;
            Report.FieldByName("表头备注").AsString = this.txtHRemark.Text;
        }

        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, HProcIDCol);
        }

        private void cmdHMaterID_Click(object sender, EventArgs e)
        {
            DAL.ClsK3_Material_View oView = new ClsK3_Material_View();
            DAL.ClsK3_Unit_View oViewUnit = new ClsK3_Unit_View();
            if (oView.RefreshView())
            {
                // Tag is set before the details lookup. If that lookup fails, clearing the text
                // resets Tag to "0" through txtHMaterID_TextChanged.
                txtHMaterID.Tag = oView.omodel.HItemID.ToString();
                if (oView.GetInfoByID(oView.omodel.HItemID))
                {
                    txtHMaterID.Text = oView.omodel.HNumber;
                    txtHMaterName.Text = oView.omodel.HName;
                    txtHMaterModel.Text = oView.omodel.HModel;
                    // The unit comes from the product's own HUnitID, so choosing a product also
                    // chooses its unit.
                    if (oViewUnit.GetInfoByID(oView.omodel.HUnitID))
                    {
                        txtHUnitID.Tag = oViewUnit.omodel.HItemID.ToString();
                        txtHUnitID.Text = oViewUnit.omodel.HName;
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
                // Cancelling the picker clears the product text, and the TextChanged handler then
                // resets its Tag.
                txtHMaterID.Text = "";
                txtHMaterName.Text = "";
                txtHMaterModel.Text = "";
            }
        }

        /// <summary>
        /// Keeps Tag in step with the text: an empty box means ID "0", which Sub_AllowSave rejects.
        /// </summary>
        private void txtHMaterID_TextChanged(object sender, EventArgs e)
        {
            if (txtHMaterID.Text.Trim() == "")
            {
                txtHMaterID.Tag = "0";
            }
        }

        private void cmdHUnitID_Click(object sender, EventArgs e)
        {
            DAL.ClsK3_Unit_View oView = new DAL.ClsK3_Unit_View();
            if (oView.RefreshView())
            {
                txtHUnitID.Text = oView.oModel.HName;
                txtHUnitID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                txtHUnitID.Tag = "0";
                txtHUnitID.Text = "";
            }

        }

        private void txtHUnitID_TextChanged(object sender, EventArgs e)
        {
            if (txtHUnitID.Text.Trim() == "")
            {
                txtHUnitID.Tag = "0";
            }
        }

        private void cmdHRoutingGroupID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_RoutingGroup_View oView = new ClsGy_RoutingGroup_View();

            if (oView.RefreshView())
            {
                txtHRoutingGroupID.Text = oView.oModel.HName;
                txtHRoutingGroupID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                txtHRoutingGroupID.Tag = "0";
                txtHRoutingGroupID.Text = "";
            }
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

        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide oShow = new BLL.Gy_GridView_Hide();
            oShow.KeyItem = this.Name;
            oShow.oGrd = grdMain;
            oShow.ShowDialog();
            // Reapplies the hidden-column settings once the dialog closes, so the changes show at
            // once.
            ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
        }

        private void cmdHMainProcID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Process_View oView = new ClsGy_Process_View();
            if (oView.RefreshView())
            {
                txtHMainProcID.Text = oView.oModel.HName;
                txtHMainProcID.Tag = oView.oModel.HItemID.ToString();
                // Choosing a main process defaults its run time to 1, the same as the grid lookup
                // does.
                txtHMainUnitTime.Text = "1";
            }
            else
            {
                txtHMainProcID.Tag = "0";
                txtHMainProcID.Text = "";
                txtHMainUnitTime.Text = "";
            }

        }

        private void cmdHMainCenterID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_WorkCenter_View oView = new ClsGy_WorkCenter_View();
            if (oView.RefreshView())
            {
                txtHMainCenterID.Text = oView.oModel.HName;
                txtHMainCenterID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                txtHMainCenterID.Tag = "0";
                txtHMainCenterID.Text = "";
            }
        }

        private void cmdHGroupID_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_Group_View oView = new ClsGy_Group_View();

            if (oView.RefreshView())
            {
                txtHGroupID.Text = oView.oModel.HName;
                txtHGroupID.Tag = oView.oModel.HItemID.ToString();
            }
            else
            {
                txtHGroupID.Tag = "0";
                txtHGroupID.Text = "";
            }
        }

        private void txtHGroupID_TextChanged(object sender, EventArgs e)
        {
            if (txtHGroupID.Text.Trim() == "")
            {
                txtHGroupID.Tag = "0";
            }
        }

        private void txtHMainCenterID_TextChanged(object sender, EventArgs e)
        {
            if (txtHMainCenterID.Text.Trim() == "")
            {
                txtHMainCenterID.Tag = "0";
            }
        }

        private void txtHMainProcID_TextChanged(object sender, EventArgs e)
        {
            if (txtHMainProcID.Text.Trim() == "")
            {
                txtHMainProcID.Tag = "0";
            }
        }

        private void sy_Click(object sender, EventArgs e)
        {
            // HInterID is 0 while a new unsaved document is on screen or after the last one was
            // deleted, so nothing is sent.
            if (BillOld.omodel.HInterID == 0)
            {
                MessageBox.Show("使用失败!当前工艺路线不是浏览状态!");
                return;
            }

            if (BillOld.Sub_RoutingCheckAndUsed(BillOld.omodel.HInterID))
            {
                MessageBox.Show("使用成功！");
                return;
            }
            else
            {
                MessageBox.Show("使用失败！");
                return;
            }
        }

        private void fsy_Click(object sender, EventArgs e)
        {
            if (BillOld.omodel.HInterID == 0)
            {
                MessageBox.Show("反使用失败!当前工艺路线不是浏览状态!");
                return;
            }

            if (BillOld.Sub_RoutingUsed_Back(BillOld.omodel.HInterID))
            {
                MessageBox.Show("反使用成功！");
                return;
            }
            else
            {
                MessageBox.Show("反使用失败！");
                return;
            }
        }
    }

}
