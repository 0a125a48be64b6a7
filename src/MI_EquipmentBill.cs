using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using Model;
using DAL;
using DBUtility;
using SQLHelper;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;

namespace PlanM
{
    public partial class MI_EquipmentBill : Form
    {
        /// <summary>
        /// Equipment list form. The shown bill lives in BillOld, saves build BillNew from the
        /// controls, and BillStatus (Show, Add, Edit) decides which buttons and inputs are usable.
        /// </summary>
        public MI_EquipmentBill()
        {
            InitializeComponent();
        }

        #region === Constant  常数 ===
        // == 内部常数 ==
       
        public const short HTagCol = 0;//标记列
        /// <summary>
        /// Grid column indices. initGrid sets ColumnCount to 26, so they must stay within 0 to 25.
        /// Sub_SaveBill reads the same positions by literal number.
        /// </summary>
        public const short HSnoCol = 1;
        public const short HEquipmentNumberCol = 2;
        public const short HEquipmentNameCol = 3;
        public const short HEquipmentModelCol = 4;
        public const short HProcIDCol = 5;
        public const short HProcNumberCol = 6;
        public const short HProcNameCol = 7;
        public const short HProcID_SCol = 8;
        public const short HProcID_SNumberCol = 9;
        public const short HProcID_SNameCol = 10;
        public const short HWorkToolIDCol = 11;
        public const short HWorkToolNumberCol = 12;
        public const short HWorkToolNameCol = 13;
        public const short HWorkProceIDCol = 14;
        public const short HWorkProceNumberCol = 15;
        public const short HWorkProceNameCol = 16;
        public const short HCloseManCol = 17;
        public const short HCloseTypeCol = 18;
        public const short HRelationQtyCol = 19;
        public const short HRelationMoneyCol = 20;
        public const short HSourceInterIDCol = 21;
        public const short HSourceEntryIDCol = 22;
        public const short HSourceBillNoCol = 23;
        public const short HSourceBillTypeCol = 24;
        public const short HRemarkCol = 25;
        // == 内部变量 ==

        public string ModName = "3613";
        /// <summary>
        /// Used as the window title, the caption and the model name handed to the template dialog.
        /// </summary>
        public string ModCaption = "设备清单";
        public string HInnerBillNo = "";

        /// <summary>
        /// Rebuilt from the form's controls on every save.
        /// </summary>
        public ClsMI_EquipmentBill BillNew = new ClsMI_EquipmentBill();//存盘时用到
        /// <summary>
        /// The bill currently shown. Its HInterID is the key for edit, delete, approve, close and
        /// void.
        /// </summary>
        public ClsMI_EquipmentBill BillOld = new ClsMI_EquipmentBill();//初始的单据值
        public bool BillChange;
        public ClsPub.Enum_BillStatus BillStatus;
        public Int64 KeyID;
        /// <summary>
        /// true only in Add or Edit, as set by Sub_OperStatus; grid handlers return early when it
        /// is false.
        /// </summary>
        public bool grdStatus;//界面编辑状态标志
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        #endregion
        #region === DataDisplay 数据显示器 ===

        /// <summary>
        /// DataDisplay Clear 清除显示
        /// </summary>
        public void Sub_ClearBill()
        {
            Xt_BaseBillFun.Sub_ClearBill(gbUp);

            // A cleared form still shows the current user as maker.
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
            txtHBacker.Text = "";
            txtHBackDate.Text = "";
            initGrid();
        }
        #endregion

        #region === 功能菜单 Menu ===
        
        /// <summary>
        /// Menu Edit 编辑功能
        /// </summary>
        private void Sub_EditBill()
        {
            string ls_ReturnInfo = "";
            // ShowBill runs before the approval test. A false result stops here, before the status
            // moves to Edit.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ls_ReturnInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            // A non-empty HChecker means approved. Approved bills cannot be edited or deleted,
            // matching the buttons Sub_OperStatus disables.
            if (BillOld.omodel.HChecker.Trim() != "")
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }

            BillStatus = ClsPub.Enum_BillStatus.Edit;
            Sub_OperStatus();

            txtHUpDater.Text = ClsPub.CurUserName;
            // The bill number stays fixed while editing; only Add and Copy leave it enabled.
            txtHBillNo.Enabled = false;
        }
       
        /// <summary>
        /// Menu Delete 删除
        /// </summary>
        private void Sub_DeleteBill()
        {
            string ls_ReturnInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ls_ReturnInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker.Trim() != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }

            DialogResult result = System.Windows.Forms.MessageBox.Show("确定要删除当前单据？", "提示", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
            if (result == DialogResult.OK)
            {
                bool bResult = BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo);
                if (!bResult)
                {
                    System.Windows.Forms.MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                else
                {
                    BillChange = true;
                    System.Windows.Forms.MessageBox.Show("删除成功", "提示");
                    // An empty BillOld has HInterID 0, which the checks below use to tell whether
                    // a neighbouring bill was found.
                    BillOld = new ClsMI_EquipmentBill();
                    
                    // Sub_Next and Sub_Prev search from the number still shown in txtHBillNo. The
                    // next bill is tried first, then the previous one. The form is cleared only
                    // when both leave HInterID at 0.
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }
                    BillStatus = ClsPub.Enum_BillStatus.Show;
                    Sub_OperStatus();

                }
            }
        }




        /// <summary>
        /// Menu RetainLK 保存列宽
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Menu AddRow 增行
        /// </summary>
        private void AddRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.AddRow(oSumGrid);
        }
        /// <summary>
        /// Menu DelRow 删行
        /// </summary>
        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }
        /// <summary>
        /// Menu DefVLK 默认列宽
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        /// <summary>
        /// grdBaseList LeaveCell 事件
        /// </summary>
        private void grdMain_LeaveCell(object sender, EventArgs e)
        {
            oSumGrid.LeaveCell();
        }

        /// <summary>
        /// grdBaseList RowColChange 事件
        /// </summary>
        private void grdMain_RowColChange(object sender, EventArgs e)
        {
            // In Show, grid navigation skips the sum refresh and the row check.
            if (!grdStatus) return;
            
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            CheckGridRow(oSumGrid.OldCell.Row);
        }
        #endregion
        #region === 动作方法 ===

        /// <summary>
        /// DataDisplay ShowBill 显示单据: BillOld's bill, read again, in the header, the audit labels and the grid
        /// </summary>
        private void Sub_ShowBill()
        {
            ClsGy_Material_View oMaterial = new ClsGy_Material_View();
            ClsGy_Unit_View oUnit = new ClsGy_Unit_View();
            ClsGy_MaterType_View oMaterType = new ClsGy_MaterType_View();
            ClsGy_Customer_View oCustomer = new ClsGy_Customer_View();
            ClsGy_Process_View oProc = new ClsGy_Process_View();
            ClsGy_ProcMul_View oProc_S = new ClsGy_ProcMul_View();
            ClsGy_WorkTool_View oWorkTool = new ClsGy_WorkTool_View();
            ClsGy_WorkProce_View oWorkProc = new ClsGy_WorkProce_View();
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            Sub_ClearBill();
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            dtpHDate.Value = BillOld.omodel.HDate;
            txtHMaterID.Text = oMaterial.GetInfoByID(BillOld.omodel.HMaterID) ? oMaterial.omodel.HName : "";
            txtHMaterID.Tag = BillOld.omodel.HMaterID.ToString();
            txtHMaterNumber.Text = BillOld.omodel.HMaterNumber;
            txtHMaterTypeID.Text = oMaterType.GetInfoByID(BillOld.omodel.HMaterTypeID) ? oMaterType.omodel.HName : "";
            txtHMaterTypeID.Tag = BillOld.omodel.HMaterTypeID.ToString();
            txtHUnitID.Text = oUnit.GetInfoByID(BillOld.omodel.HUnitID) ? oUnit.omodel.HName : "";
            txtHUnitID.Tag = BillOld.omodel.HUnitID.ToString();
            txtHUnitNumber.Text = BillOld.omodel.HUnitNumber;
            txtHCusID.Text = oCustomer.GetInfoByID(BillOld.omodel.HCusID) ? oCustomer.omodel.HName : "";
            txtHCusID.Tag = BillOld.omodel.HCusID.ToString();
            txtHMaterNumberByCus.Text = BillOld.omodel.HMaterNumberByCus;
            txtHName.Text = BillOld.omodel.HName;
            chkHStandard.Checked = BillOld.omodel.HStandard;
            dtpHUseDate.Value = ClsPub.isDate(BillOld.omodel.HUseDate);
            txtHUseMan.Text = BillOld.omodel.HUseMan;
            txtHUseFlag.Text = BillOld.omodel.HUseFlag;
            txtHRemark.Text = BillOld.omodel.HRemark;
            txtHMaker.Text = BillOld.omodel.HMaker;
            txtHMakeDate.Text = BillOld.omodel.HMakeDate;
            txtHChecker.Text = BillOld.omodel.HChecker;
            txtHCheckDate.Text = BillOld.omodel.HCheckDate;
            txtHCloseMan.Text = BillOld.omodel.HCloseMan;
            txtHCloseDate.Text = BillOld.omodel.HCloseDate;
            txtHDeleteMan.Text = BillOld.omodel.HDeleteMan;
            txtHDeleteDate.Text = BillOld.omodel.HDeleteDate;
            txtHUpDater.Text = BillOld.omodel.HUpDater;
            txtHUpDateDate.Text = BillOld.omodel.HUpDateDate;
            if (grdMain.RowCount < BillOld.DetailColl.Count)
                grdMain.RowCount = BillOld.DetailColl.Count;
            for (int i = 0; i < BillOld.DetailColl.Count; i++)
            {
                ClsMI_EquipmentBillSub oSub = BillOld.DetailColl[i];
                DataGridViewCellCollection cells = grdMain.Rows[i].Cells;
                cells[HEquipmentNumberCol].Value = oSub.HEquipmentNumber;
                cells[HEquipmentNameCol].Value = oSub.HEquipmentName;
                cells[HEquipmentModelCol].Value = oSub.HEquipmentModel;
                cells[HProcIDCol].Value = oSub.HProcID.ToString();
                if (oProc.GetInfoByID(oSub.HProcID))
                {
                    cells[HProcNumberCol].Value = oProc.omodel.HNumber;
                    cells[HProcNameCol].Value = oProc.omodel.HName;
                }
                cells[HProcID_SCol].Value = oSub.HProcID_S.ToString();
                if (oProc_S.GetInfoByID(oSub.HProcID_S))
                {
                    cells[HProcID_SNumberCol].Value = oProc_S.omodel.HNumber;
                    cells[HProcID_SNameCol].Value = oProc_S.omodel.HName;
                }
                cells[HWorkToolIDCol].Value = oSub.HWorkToolID.ToString();
                if (oWorkTool.GetInfoByID(oSub.HWorkToolID))
                {
                    cells[HWorkToolNumberCol].Value = oWorkTool.omodel.HNumber;
                    cells[HWorkToolNameCol].Value = oWorkTool.omodel.HName;
                }
                cells[HWorkProceIDCol].Value = oSub.HWorkProceID.ToString();
                if (oWorkProc.GetInfoByID(oSub.HWorkProceID))
                {
                    cells[HWorkProceNumberCol].Value = oWorkProc.omodel.HNumber;
                    cells[HWorkProceNameCol].Value = oWorkProc.omodel.HName;
                }
                cells[HRelationQtyCol].Value = oSub.HRelationQty;
                cells[HRelationMoneyCol].Value = oSub.HRelationMoney;
                cells[HSourceInterIDCol].Value = oSub.HSourceInterID;
                cells[HSourceEntryIDCol].Value = oSub.HSourceEntryID;
                cells[HSourceBillNoCol].Value = oSub.HSourceBillNo;
                cells[HSourceBillTypeCol].Value = oSub.HSourceBillType;
                cells[HRemarkCol].Value = oSub.HRemark;
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_OperStatus();
        }

        /// <summary>
        /// 放弃新增、修改
        /// </summary>
        private void Sub_AbandonBill()
        {
            // Only Add or Edit asks for confirmation; in Show this does nothing. On OK the first
            // bill is shown. If no bill exists, Sub_First starts a new one, so the unsaved data is
            // never brought back.
            if (BillStatus == ClsPub.Enum_BillStatus.Add || BillStatus == ClsPub.Enum_BillStatus.Edit)
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show("单据尚未保存,是否放弃？", "提示", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
                if (result == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }

        #endregion

        #region === 界面代码 ===

        private void MI_EquipmentBill_Paint(object sender, PaintEventArgs e)
        {
            // Draws an underline under each audit label. The labels are children of panel2, so
            // their Left and Top are panel2 coordinates, and the lines are drawn on panel2's
            // graphics. For example, txtHMaker at (71,13) with size 98×15 gives a line from
            // (71,28) to (169,28).
            Graphics g = panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);   //选择笔的颜色
            p.Width = 1.0f;       //笔的宽度
            g.DrawLine(p, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            g.DrawLine(p, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            g.DrawLine(p, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            g.DrawLine(p, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            g.DrawLine(p, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            g.DrawLine(p, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            g.DrawLine(p, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            g.DrawLine(p, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            g.DrawLine(p, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            g.DrawLine(p, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            g.DrawLine(p, new Point(txtHBacker.Left, txtHBacker.Top + txtHBacker.Height), new Point(txtHBacker.Left + txtHBacker.Width, txtHBacker.Top + txtHBacker.Height));
            g.DrawLine(p, new Point(txtHBackDate.Left, txtHBackDate.Top + txtHBackDate.Height), new Point(txtHBackDate.Left + txtHBackDate.Width, txtHBackDate.Top + txtHBackDate.Height));
            p.Dispose();
            g.Dispose();
        }
        /// <summary>
        /// ControlLocation 控件布局
        /// </summary>
        private void Sub_ControlLocation()
        {

        }

        /// <summary>
        /// 窗体 Load 事件
        /// </summary>
        private void MI_EquipmentBill_Load(object sender, EventArgs e)
        {
            dtpHDate.Value = DateTime.Today;
            // timer1_Tick calls SetSumGrid on oSumGrid, so these links must be set before the
            // first tick.
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }
        /// <summary>
        /// First 第一张
        /// </summary>
        private void Sub_First()
        {
            // With no saved bills at all, the form goes straight to Add with a new number.
            BillStatus = ClsPub.Enum_BillStatus.Show;
            BillOld = new ClsMI_EquipmentBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }
        /// <summary>
        /// Prev 上一张
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.Show;
            // Moves relative to the number shown. When no previous bill exists the display is left
            // as is, though BillStatus is still set to Show.
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// Next 下一张
        /// </summary>
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.Show;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// last 末单
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.Show;
            // Like Sub_First, this starts from a fresh object rather than from the current bill.
            BillOld = new ClsMI_EquipmentBill();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
                
            }
        }

        /// <summary>
        /// CheckBill 审核
        /// </summary>
        private void Sub_CheckBill()
        {
            // Sub_OperStatus reads approval, close and void state from the audit labels, not from
            // BillOld. So each of these actions sets its labels before calling it.
            if (BillOld.CheckBill(BillOld.omodel.HInterID,ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHChecker.Text = ClsPub.CurUserName;
                txtHCheckDate.Text = BillOld.omodel.HCheckDate;
                Sub_OperStatus();

            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// AbandonCheck 反审核
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHChecker.Text = "";
                txtHCheckDate.Text = "";
                Sub_OperStatus();

            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// CloseBill 关闭
        /// </summary>
        private void Sub_CloseBill()
        {
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHCloseMan.Text = ClsPub.CurUserName;
                txtHCloseDate.Text = BillOld.omodel.HCloseDate;

                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Cancel 反关闭
        /// </summary>
        private void Sub_Cancel()
        {
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                // Clearing the close labels lets Sub_OperStatus see the bill as approved but open
                // again.
                txtHCloseMan.Text = "";
                txtHCloseDate.Text = "";

                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Cancelltion 作废
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                // A non-empty txtHDeleteMan makes Sub_OperStatus lock every edit and approval
                // button and show the Deleted image.
                txtHDeleteMan.Text = ClsPub.CurUserName;
                txtHDeleteDate.Text = BillOld.omodel.HDeleteDate;

                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// AbandonCancelltion 反作废
        /// </summary>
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
        #endregion

        #region === 界面事件 ===
        /// <summary>
        /// 新增 Click 事件
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            Sub_AddBill();

        }
        /// <summary>
        /// 修改 Click 事件
        /// </summary>
        private void xg_Click(object sender, EventArgs e)
        {
            Sub_EditBill();
        }
        /// <summary>
        /// 删除 Click 事件
        /// </summary>
        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }


      
        /// <summary>
        /// 保存 Click 事件
        /// </summary>
        private void bc_Click(object sender, EventArgs e)
        {
            Sub_SaveBill();
        }
        /// <summary>
        /// 放弃 Click 事件
        /// </summary>
        private void fq_Click(object sender, EventArgs e)
        {
            Sub_AbandonBill();
        }
        /// <summary>
        /// 审核 Click 事件
        /// </summary>
        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        /// <summary>
        /// 未审核 Click 事件
        /// </summary>
        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        /// <summary>
        /// 关闭 Click 事件
        /// </summary>
        private void gb_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }
        /// <summary>
        /// 还原 Click 事件
        /// </summary>
        private void hf_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }
        /// <summary>
        /// 作废 Click 事件
        /// </summary>
        private void zf_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }
        /// <summary>
        /// 恢复 Click 事件
        /// </summary>
        private void zc_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }
        /// <summary>
        /// 首张 Click 事件
        /// </summary>
        private void sz_Click(object sender, EventArgs e)
        {
            Sub_First();
        }
        /// <summary>
        /// 上张 Click 事件
        /// </summary>
        private void syz_Click(object sender, EventArgs e)
        {
            Sub_Prev();
        }
        /// <summary>
        /// 下张 Click 事件
        /// </summary>
        private void xyz_Click(object sender, EventArgs e)
        {
            Sub_Next();
        }
        /// <summary>
        /// 末张 Click 事件
        /// </summary>
        private void mz_Click(object sender, EventArgs e)
        {
            Sub_Last();
        }


        /// <summary>
        /// 退出 Click 事件
        /// </summary>
        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 窗体 Resize 事件
        /// </summary>
        private void MI_EquipmentBill_Resize(object sender, EventArgs e)
        {

        }

        #endregion

        #region === 界面编辑状态 ===

        /// <summary>
        ///   LrtextStatus 控件可编辑状态
        /// </summary>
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
        /// 拷贝新增单据,主要新增时单据编号的处理
        /// </summary>
        private void Sub_CopyBill()
        {
            // Copy keeps the header and grid as shown; it only issues a new number and clears the
            // audit fields. BillOld is left as is, but the Add status sends the save through
            // AddBill without the old HInterID. This is reachable only from Show, since fz is
            // disabled in Add and Edit.
            BillStatus = ClsPub.Enum_BillStatus.Add;
            Sub_OperStatus();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            txtHMaker.Text = ClsPub.CurUserName;
            txtHMakeDate.Text = ClsPub.GetServerDate();
            txtHChecker.Text = "";
            txtHCheckDate.Text = "";
            txtHCloseMan.Text = "";
            txtHCloseDate.Text = "";
            txtHDeleteMan.Text = "";
            txtHDeleteDate.Text = "";
            txtHUpDater.Text = "";
            txtHUpDateDate.Text = "";
            txtHBacker.Text = "";
            txtHBackDate.Text = "";
        }

        /// <summary>
        /// 复制单据
        /// </summary>
        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is disabled first so the startup work runs once. It is enabled in the
            // designer with no Interval set, so it uses the 100 ms default.
            timer1.Enabled = false;
            Sub_ControlLocation();//控件布局
            // Code that opens the form can set the public BillStatus to Show before the first tick
            // to display a bill. Any other status starts a new one.
            if (BillStatus == ClsPub.Enum_BillStatus.Show)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void MI_EquipmentBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Column widths are saved under this.Name on every close, whatever the state.
            BillStatus = ClsPub.Enum_BillStatus.Add;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        /// <summary>
        /// DataDisplay AddBill 显示初始界面并置状态为初始状态
        /// </summary>
        private void Sub_AddBill()
        {
            // Both bill objects are replaced, so nothing from the previous display reaches the
            // save.
            BillNew = new ClsMI_EquipmentBill();
            BillOld = new ClsMI_EquipmentBill();
            BillStatus = ClsPub.Enum_BillStatus.Add;
            Sub_OperStatus();
            Sub_ClearBill();
            // The number is set after Sub_ClearBill has run over gbUp, which contains txtHBillNo.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }
        #endregion
        #region === 动态方法 ===
        /// <summary>
        /// OperStatus 动态设置按钮
        /// </summary>
        public void Sub_OperStatus()
        {
            // Buttons follow BillStatus, and Add and Edit set identical states. In Show, the
            // approved, closed and void state is taken from the audit label texts.
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.Show:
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

                    // Not approved: approve, edit and delete are open and no stamp is shown.
                    if (txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        if (pic1.Image != null) pic1.Image.Dispose();
                        pic1.Image = null;
                    }
                    else
                    {
                        // Approved and open: only reverse approval is offered. The closed branch
                        // is reached only once approved and locks both approval buttons.
                        if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                        {
                            sh.Enabled = false;
                            qsh.Enabled = true;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            // Image.FromFile throws if the file is missing, so Pic/Checked.jpg,
                            // Closed.jpg and Deleted.jpg must exist under ClsPub.AppPath. Each
                            // file stays locked while its image is in use.
                            if (pic1.Image != null) pic1.Image.Dispose();
                            pic1.Image = System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg");

                        }
                        else
                        {
                            sh.Enabled = false;
                            qsh.Enabled = false;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            if (pic1.Image != null) pic1.Image.Dispose();
                            pic1.Image = System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg");
                            
                        }
                    }
                    // This is checked last so that a voided bill overrides whatever the approval
                    // branch enabled.
                    if (txtHDeleteMan.Text.Trim() == "")
                    {

                    }
                    else
                    {
                        xg.Enabled = false;
                        sc.Enabled = false;
                        AddRow.Enabled = false;
                        DelRow.Enabled = false;
                        bc.Enabled = false;
                        fq.Enabled = false;
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        pic1.Visible = true;
                        if (pic1.Image != null) pic1.Image.Dispose();
                        pic1.Image = System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }
                    // In Show, the header group is disabled and the grid takes ViewColor.
                    // grdStatus false makes the grid key and row-check handlers return early.
                    Sub_LrtextStatus(false);
                    this.grdStatus = false;
                    break;
                case ClsPub.Enum_BillStatus.Add:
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
                    sz.Enabled = false;
                    syz.Enabled = false;
                    xyz.Enabled = false;
                    mz.Enabled = false;
                    tc.Enabled = true;
                    Sub_LrtextStatus(true);
                    this.grdStatus = true;
                    fz.Enabled = false;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
                case ClsPub.Enum_BillStatus.Edit:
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
                    sz.Enabled = false;
                    syz.Enabled = false;
                    xyz.Enabled = false;
                    mz.Enabled = false;
                    tc.Enabled = true;
                    Sub_LrtextStatus(true);
                    this.grdStatus = true;
                    fz.Enabled = false;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
            }
        }
        /// <summary>
        /// 判断单据问题是否允许保存
        /// </summary>
        private bool Sub_AllowSave()
        {
            // 1.判断表头是否有问题
            if (ClsPub.isLong(txtHMaterID.Tag) == 0)
            {
                MessageBox.Show("产品不存在！", "提示");
                return false;
            }
            // isLong of the Tag is 0 when no lookup was made or the text was cleared, because the
            // TextChanged handlers reset Tag to "0". Product and unit are required; customer and
            // product type are not.
            if (ClsPub.isLong(  txtHUnitID.Tag) == 0)
            {
                MessageBox.Show("单位不存在！", "提示");
                return false;
            }
            // This runs before the row check, so a duplicate number is reported even when the grid
            // is empty.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo,txtHBillNo.Text.Trim(),BillStatus,BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！","提示");
                return false;
            }
            bool isExist = false;
            // At least one row must carry a process; IsNullRow is keyed on HProcIDCol.
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    isExist = true;
                    break;
                }
            }
            if (!isExist)
            {
                MessageBox.Show("明细行不存在！", "提示");
                return false;
            }
            return true;
        }
        /// <summary>
        /// SaveBill 保存单据,返回真保存成功，返回假保存失败
        /// </summary>
        private bool Sub_SaveBill()
        {
            ClsMI_EquipmentBillSub odtl = new ClsMI_EquipmentBillSub(); //for循环中用 
            BillNew = new ClsMI_EquipmentBill();
            // Taking focus off grdMain ends any open cell edit, so the value being typed is in its
            // cell before the rows are read below.
            lblCaption.Focus();//使上面grid失去焦点

            //1.存盘前检查能否存盘
            if (!Sub_AllowSave()) return false;
            
            
            //2.赋值
            //判断是否是单据修改
            if (BillStatus == ClsPub.Enum_BillStatus.Edit) BillNew.omodel.HInterID = BillOld.omodel.HInterID;

            //表头赋值
            BillNew.omodel.HYear= 2011;
            BillNew.omodel.HPeriod= 1;

            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HMaterID = ClsPub.isLong(txtHMaterID.Tag);
            BillNew.omodel.HMaterNumber = txtHMaterNumber.Text.Trim();
            BillNew.omodel.HMaterTypeID = ClsPub.isLong(txtHMaterTypeID.Tag);
            BillNew.omodel.HUnitID = ClsPub.isLong(txtHUnitID.Tag);
            BillNew.omodel.HUnitNumber = txtHUnitNumber.Text.Trim();
            BillNew.omodel.HCusID = ClsPub.isLong(txtHCusID.Tag);
            BillNew.omodel.HMaterNumberByCus = txtHMaterNumberByCus.Text.Trim();
            BillNew.omodel.HName = txtHName.Text.Trim();
            BillNew.omodel.HStandard = chkHStandard.Checked;
            BillNew.omodel.HUseFlag = txtHUseFlag.Text.Trim();
            BillNew.omodel.HUseMan = txtHUseMan.Text.Trim();
            BillNew.omodel.HUseDate = dtpHUseDate.Text.Trim();

            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            //表体赋值、有几行数据就循环几次
            BillNew.DetailColl = new List<Model.ClsMI_EquipmentBillSub>();
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                // A row is saved only when its hidden process ID (column 5, HProcIDCol) is
                // non-zero. Sub_AllowSave's IsNullRow is given the same column, so a row with
                // equipment text but no process is skipped.
                if (ClsPub.isLong(grdMain.Rows[i].Cells[5].Value) != 0)//空行不赋值
                {
                    //通过循环赋值
                    odtl = new Model.ClsMI_EquipmentBillSub();
                    // HEntryID is the grid row index, not a running count, so skipped rows leave
                    // gaps. For example, with rows 0 and 2 filled and row 1 empty, the entries get
                    // 0 and 2.
                    odtl.HEntryID = i;
                    // These literal indices must match the column constants: 25 HRemarkCol, 21 to
                    // 24 the source columns, 19 and 20 relation qty and money, 2 to 4 equipment, 5
                    // HProcIDCol, 8 HProcID_SCol, 11 HWorkToolIDCol, 14 HWorkProceIDCol.
                    // Renumbering a constant means changing these too.
                    odtl.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[25].Value);
                    odtl.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[21].Value);
                    odtl.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[22].Value);
                    odtl.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[24].Value);
                    odtl.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[23].Value);
                    odtl.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[19].Value);
                    odtl.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[20].Value);
                    odtl.HEquipmentNumber = ClsPub.isStrNull(grdMain.Rows[i].Cells[2].Value);
                    odtl.HEquipmentName = ClsPub.isStrNull(grdMain.Rows[i].Cells[3].Value);
                    odtl.HEquipmentModel = ClsPub.isStrNull(grdMain.Rows[i].Cells[4].Value);                 
                    odtl.HProcID = ClsPub.isLong(grdMain.Rows[i].Cells[5].Value);
                    odtl.HProcID_S = ClsPub.isLong(grdMain.Rows[i].Cells[8].Value);
                    odtl.HWorkToolID = ClsPub.isLong(grdMain.Rows[i].Cells[11].Value);
                    odtl.HWorkProceID = ClsPub.isLong(grdMain.Rows[i].Cells[14].Value);
                    BillNew.DetailColl.Add(odtl);
                }
            }

            //3.存盘，有插入和修改没有删除
            bool bResult;
            if (BillStatus == ClsPub.Enum_BillStatus.Add)
            {
                bResult = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                bResult = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (bResult)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");

                if (BillStatus == ClsPub.Enum_BillStatus.Add)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Show;
                    // Edit, delete, approve, close and void all use BillOld.omodel.HInterID, so
                    // the new bill's ID is copied across before redisplaying.
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.Edit)
                {
                    // An edited bill is not reloaded; the form keeps the values as typed.
                    BillStatus = ClsPub.Enum_BillStatus.Show;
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

        #endregion
        #region === 表格代码 ===

        /// <summary>
        /// 表格格式设置
        /// </summary>
        private void initGrid()
        {
            // 26 columns cover indices 0 to 25, and HRemarkCol (25) is the last. A new column
            // constant needs a larger count here.
            grdMain.ColumnCount = 26;//根据需求定义列数

            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            grdMain.Columns[HSnoCol].HeaderText = "序号";
            grdMain.Columns[HRemarkCol].HeaderText = "备注";
            grdMain.Columns[HEquipmentNumberCol].HeaderText = "设备编号";
            grdMain.Columns[HEquipmentNameCol].HeaderText = "设备名称";
            grdMain.Columns[HEquipmentModelCol].HeaderText = "设备型号";
            grdMain.Columns[HProcNameCol].HeaderText = "工序";
            grdMain.Columns[HProcNumberCol].HeaderText = "工序代码";
            grdMain.Columns[HProcID_SNameCol].HeaderText = "工段";
            grdMain.Columns[HProcID_SNumberCol].HeaderText = "工段代码";
            grdMain.Columns[HWorkToolNameCol].HeaderText = "对应治夹具";
            grdMain.Columns[HWorkToolNumberCol].HeaderText = "对应治夹具代码";
            grdMain.Columns[HWorkProceNameCol].HeaderText = "加工程序";
            grdMain.Columns[HWorkProceNumberCol].HeaderText = "加工程序代码";

            grdMain.Columns[HCloseManCol].HeaderText = "行关闭";
            grdMain.Columns[HCloseTypeCol].HeaderText = "关闭类型";
            grdMain.Columns[HSourceInterIDCol].HeaderText = "源单主内码";
            grdMain.Columns[HSourceEntryIDCol].HeaderText = "源单子内码";
            grdMain.Columns[HSourceBillNoCol].HeaderText = "源单单号";
            grdMain.Columns[HSourceBillTypeCol].HeaderText = "源单类型";
            grdMain.Columns[HRelationQtyCol].HeaderText = "关联数量";
            grdMain.Columns[HRelationMoneyCol].HeaderText = "关联金额";
            //隐藏列
            grdMain.Columns[HProcIDCol].Visible = false;
            grdMain.Columns[HTagCol ].Visible = false;
            grdMain.Columns[HProcID_SCol].Visible = false;
            grdMain.Columns[HWorkToolIDCol].Visible = false;
            grdMain.Columns[HWorkProceIDCol].Visible = false;

            // The columns the user may edit (typing, and F7 on 6, 9, 12 and 15).
            string sumCol = HEquipmentNumberCol.ToString () + "," + HEquipmentNameCol.ToString () + "," 
                + HEquipmentModelCol.ToString () + "," + HProcNameCol.ToString () + "," + HProcNumberCol.ToString () + "," 
                + HWorkToolNameCol.ToString () + "," + HWorkToolNumberCol.ToString() + "," 
                + HWorkProceNameCol.ToString() + "," + HWorkProceNumberCol.ToString() + "," 
                + HProcID_SNameCol.ToString () + "," + HProcID_SNumberCol.ToString ();
            string HiddenCol = "0";//这里跟汇总列顺序一致，1为合计，2为平均，3为最大，4为最小，0为空
            Xt_BaseBillFun.initGridLast(sumCol, HiddenCol, oSumGrid);

        }

        /// <summary>
        /// 对自动增行的控制
        /// </summary>
        private void RowCount(int sRow, int sTag)
        {
        }

        /// <summary>
        /// CheckGridCell 列校验
        /// </summary>
        /// <param name="oCell">检验的单元格</param>
        /// <returns>通过检查返回真，否则返回假</returns>
        public bool CheckGridCell(Cell oCell)//
        {
            int iRow = oCell.Row;
            int iCol = oCell.Col;

            switch (iCol)
            {
                // The hidden process ID column cannot be changed directly; only the F7 lookup or
                // FillSelectData sets it.
                case HProcIDCol:

                    return false;

                default:
                    break;
            }
            // Any accepted change marks the row with "*" in the hidden HTagCol.
            grdMain.Rows[iRow].Cells[HTagCol].Value = "*";//某行数据修改时标识变化

            oSumGrid.EditStatus = false;//修改状态 
            return true;
        }

        /// <summary>
        /// 检查表体中某行是否录入  给Sub_AllowSave使用
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private bool IsNullRow(int Row)
        {
            // A row is judged by its HProcIDCol value only, the same column Sub_SaveBill tests.
            return Xt_BaseBillFun.IsNullRow(Row, HProcIDCol, grdMain);
        }

        /// <summary>
        /// 检查某一行的数据是否录入
        /// </summary>
        /// <returns>通过检查返回真，否则返回假</returns>
        private bool CheckGridRow(int Row)
        {
            Cell oCell = new Cell();

            for (int iCol = 0; iCol < grdMain.ColumnCount; iCol++)
            {            //每一格判断
                oCell.Row = Row;
                oCell.Col = iCol;
            }
            return true;
        }
        /// <summary>
        /// Grid Key 编辑键盘事件
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)//DataGridViewEditingControlShowingEventArgs e
        {
            ClsGy_Material_View oMaterial = new ClsGy_Material_View();
            ClsGy_Unit_View oUnit = new ClsGy_Unit_View();
            ClsGy_Customer_View oCustomer = new ClsGy_Customer_View();
            ClsGy_MaterType_View oMaterType = new ClsGy_MaterType_View();
            ClsGy_Process_View oProc = new ClsGy_Process_View();
            ClsGy_ProcMul_View oProc_S = new ClsGy_ProcMul_View();
            ClsGy_WorkTool_View oWorkTool = new ClsGy_WorkTool_View();
            ClsGy_WorkProce_View oWorkProc = new ClsGy_WorkProce_View();
            if (!grdStatus) return;

            oSumGrid.EditStatus = true;//修改单据时标记
            switch (sKeyCode)
            {
                case 118://F7;
                    switch (sCol)
                    {
                        // Lookups run only from the number columns; F7 in a name or ID column does
                        // nothing. Each pick fills the hidden ID column plus the number and name.
                        case HProcNumberCol://工序
                            oProc.WherePart = "";
                            if (oProc.RefreshView())
                            {
                                grdMain.Rows[sRow].Cells[HProcIDCol].Value = oProc.oModel.HItemID.ToString();
                                grdMain.Rows[sRow].Cells[HProcNumberCol].Value = oProc.oModel.HNumber;
                                grdMain.Rows[sRow].Cells[HProcNameCol].Value = oProc.oModel.HName;

                                // When the edit ends, the editing control's text is written into
                                // the current cell. Setting it to the picked number stops the
                                // typed text from overwriting HProcNumberCol after the lookup.
                                oEdit.Text  = oProc.oModel.HNumber;
                            }
                            else
                            {
                                // A cancelled lookup clears ID, number and name together, so any
                                // earlier pick for this row is dropped.
                                grdMain.Rows[sRow].Cells[HProcIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HProcNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HProcNameCol].Value = "";
                            }
                            break;
                        case HProcID_SNumberCol://工段
                            oProc_S.WherePart = "";
                            if (oProc_S.RefreshView())
                            {
                                grdMain.Rows[sRow].Cells[HProcID_SCol].Value = oProc_S.oModel.HItemID.ToString();
                                grdMain.Rows[sRow].Cells[HProcID_SNumberCol].Value = oProc_S.oModel.HNumber;
                                grdMain.Rows[sRow].Cells[HProcID_SNameCol].Value = oProc_S.oModel.HName;

                                oEdit.Text = oProc_S.oModel.HNumber;
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HProcID_SCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HProcID_SNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HProcID_SNameCol].Value = "";
                            }
                            break;
                        case HWorkToolNumberCol://治夹具
                            oWorkTool.WherePart = "";
                            if (oWorkTool.RefreshView())
                            {
                                grdMain.Rows[sRow].Cells[HWorkToolIDCol].Value = oWorkTool.oModel.HItemID.ToString();
                                grdMain.Rows[sRow].Cells[HWorkToolNumberCol].Value = oWorkTool.oModel.HNumber;
                                grdMain.Rows[sRow].Cells[HWorkToolNameCol].Value = oWorkTool.oModel.HName;

                                oEdit.Text = oWorkTool.oModel.HNumber;
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HWorkToolIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HWorkToolNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HWorkToolNameCol].Value = "";
                            }
                            break;
                        case HWorkProceNumberCol://加工程序
                            oWorkProc.WherePart = "";
                            if (oWorkProc.RefreshView())
                            {
                                grdMain.Rows[sRow].Cells[HWorkProceIDCol].Value = oWorkProc.oModel.HItemID.ToString();
                                grdMain.Rows[sRow].Cells[HWorkProceNumberCol].Value = oWorkProc.oModel.HNumber;
                                grdMain.Rows[sRow].Cells[HWorkProceNameCol].Value = oWorkProc.oModel.HName;

                                oEdit.Text = oWorkProc.oModel.HNumber;
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HWorkProceIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HWorkProceNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HWorkProceNameCol].Value = "";
                            }
                            break;

                        default: break;

                    }
                    break;
                case 117://F6;
                    break;
                default:
                    break;

            }
        }
        #endregion

        #region === 表体表单数据交互 ===
        /// <summary>
        /// SourceBillNo_Click
        /// </summary>
        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
         /// FillSelectData 关联单据中data到gird
         /// </summary>
        private void FillSelectData(List<BillSelect> oList)
        {
            DataSet oSet;
            ClsCN oCn = new ClsCN();
            // oSumGrid is locked while rows are filled in bulk, and the total row is refreshed
            // once afterwards.
            oSumGrid.Changelock = true;
            // initGrid rebuilds the columns, and rows are then added starting from index 0.
            initGrid();
            int i=-1;
            foreach (BillSelect om in oList)
            {
                // Only selections whose BillType is "3710" produce a row.
                if(om.BillType =="3710")
                 {
                     i++;
                     grdMain.Rows.Add();
                     grdMain.Rows[i].Cells[HTagCol ].Value = "*";
                     oSet=oCn.RunProcReturn("select * from h_v_K3_ICMOProcByMaterType where hmainid=" + om.BillMainID.ToString ()  +" and hsubid=" + om.BillSubID.ToString () ,"h_v_K3_ICMOProcByMaterType");
                      Sub_WriteInForm(oSet.Tables[0], i);
                 }
            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        /// <summary>
        /// 写入数据
        /// </summary>
        private void Sub_WriteInForm(System.Data.DataTable oTable, int i)
        {

            // oTable must hold at least one row, and only row 0 is read. The header fields are
            // overwritten for each selection, so the last one filled wins.
            txtHMaterID.Tag = ClsPub.isInt(oTable.Rows[0]["HMaterID"].ToString());
            txtHMaterID.Text =oTable.Rows[0]["物料名称"].ToString();
            txtHMaterNumber.Text =oTable.Rows[0]["物料代码"].ToString();
            txtHName.Text =oTable.Rows[0]["规格型号"].ToString();
            txtHUnitID.Tag = ClsPub.isInt(oTable.Rows[0]["HUnitID"].ToString());
            txtHUnitID.Text = oTable.Rows[0]["计量单位"].ToString();
            txtHUnitNumber.Text = oTable.Rows[0]["计量单位代码"].ToString();

            dtpHUseDate.Value = ClsPub.isDate (oTable.Rows[0]["计划开工日期"].ToString());


            grdMain.Rows[i].Cells[HTagCol].Value = "*";
            grdMain.Rows[i].Cells[HProcIDCol].Value = oTable.Rows[0]["hprocid"].ToString();
            grdMain.Rows[i].Cells[HProcNumberCol].Value = oTable.Rows[0]["工序代码"].ToString();
            grdMain.Rows[i].Cells[HProcNameCol].Value = oTable.Rows[0]["工序名称"].ToString();
            grdMain.Rows[i].Cells[HSourceInterIDCol].Value = oTable.Rows[0]["hmainid"].ToString();
            grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = oTable.Rows[0]["hsubid"].ToString();
            grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = oTable.Rows[0]["hbilltype"].ToString();
            grdMain.Rows[i].Cells[HSourceBillNoCol].Value = oTable.Rows[0]["单据号"].ToString();
        }



        #endregion
        #region === 基础数据查询 ===

        /// <summary>
        /// cmdMaterID_Click
        /// </summary>
        private void cmdHMaterID_Click(object sender, EventArgs e)
        {
            ClsGy_Material_View oMaterial = new ClsGy_Material_View();

            // On cancel the text is cleared, and txtHMaterID_TextChanged then resets Tag to "0",
            // which Sub_AllowSave rejects.
            if (oMaterial.RefreshView ())
            {
                txtHMaterID.Text = oMaterial.oModel.HName;
                txtHMaterID.Tag = oMaterial.oModel.HItemID.ToString();
                txtHMaterNumber.Text = oMaterial.oModel.HNumber;
            }
            else
            {
                txtHMaterID.Text = "";
                txtHMaterNumber.Text = "";
            }
        }
        /// <summary>
        /// cmdUnitID_Click
        /// </summary>
        private void cmdHUnitID_Click(object sender, EventArgs e)
        {
            ClsGy_Unit_View oUnit = new ClsGy_Unit_View();

            if (oUnit.RefreshView())
            {
                txtHUnitID.Text = oUnit.oModel.HName;
                txtHUnitID.Tag = oUnit.oModel.HItemID.ToString();
                txtHUnitNumber.Text = oUnit.oModel.HNumber;
            }
            else
            {
                txtHUnitID.Text = "";
                txtHUnitNumber.Text = "";
            }
        }


        /// <summary>
        /// grdMain_CellBeginEdit
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The edit is cancelled when AllowEdit returns true, so a true result blocks editing.
            int sNow = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, sNow))
            { e.Cancel = true; };
        }
        /// <summary>
        /// grdMain_CellEndEdit
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                // DataGridView reuses the editing control, and EditingControlShowing adds a
                // KeyDown handler at every edit start. Removing it here keeps one handler per
                // edit. Without this, F7 would open the lookup once for every earlier edit.
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        /// <summary>
        /// grdMain_Leavecell
        /// </summary>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus) return;

            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            CheckGridRow(oSumGrid.OldCell.Row);
        }
        /// <summary>
        /// grdMain_ColumnWidthChanged
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        /// <summary>
        /// The editing control of the current cell edit, kept so CellEndEdit can unhook its
        /// KeyDown.
        /// </summary>
        DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// grdMain_EditingControlShowing
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    // A handler is added for every edit; grdMain_CellEndEdit removes it again.
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                   
                 }


            }
        }
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyValue is the numeric key code, so F7 arrives as 118.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }


        /// <summary>
        /// grdMain_RowHeadersWidthChanged
        /// </summary>
        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {

            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        /// <summary>
        /// grdMain_Scroll
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }
        #endregion


        #region ===== 打印模板 =====
        private gregn6Lib.GridppReport Report;

        /// <summary>
        /// Print 打印模板设置
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp opentmp = new BLL.Gy_OpenTmp();

            opentmp.sBillName = ModName;
            opentmp.sBillModel = ModCaption;
            opentmp.ShowDialog();

            
            // Preview only when the template dialog returns OKTag_OK.
            if (opentmp.OKTag != ClsPub.Enum_OKTag.OKTag_OK) return;
            
            Sub_SetReport(opentmp.sOpenTmp);
            Report.PrintPreview(true);


        }

      
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        /// <summary>
        /// 报表前端处理
        /// </summary>
        private void ReportBeforePostRecord()
        {
            // These field names must match those in the chosen Grid++Report template.
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString ();
            Report.FieldByName("业务员").AsString = txtHMaterID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
        }
        /// <summary>
        /// 报表拉取记录集
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, HProcIDCol);
        }
     
        #endregion
        private void txtHMaterID_TextChanged(object sender, EventArgs e)
        {
            // Tag "0" marks that nothing is chosen; clearing the name also clears the shown code.
            if (txtHMaterID.Text.Trim() == "")
            {
                txtHMaterID.Tag = "0";
                txtHMaterNumber.Text = "";
            }
        }

        private void txtHUnitID_TextChanged(object sender, EventArgs e)
        {
            if (txtHUnitID.Text.Trim() == "")
            {
                txtHUnitID.Tag = "0";
                txtHUnitNumber.Text = "";
            }
        }

        private void cmdHICMO_Click(object sender, EventArgs e)
        {
            
        }
        #region ===== 其他菜单 =====
        /// <summary>
        /// 关闭
        /// </summary>
        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }
        /// <summary>
        /// 反关闭
        /// </summary>
        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }
        /// <summary>
        /// 审核
        /// </summary>
        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        /// <summary>
        /// 反审核
        /// </summary>
        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }
        /// <summary>
        /// 作废
        /// </summary>
        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }
        /// <summary>
        /// 撤消作废
        /// </summary>
        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }
        /// <summary>
        /// 隐藏列设置
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide gridset = new BLL.Gy_GridView_Hide();
            gridset.KeyItem = this.Name;
            gridset.oGrd = grdMain;
            gridset.ShowDialog();
            // Reapply the hidden-column settings from ClsPub.AppPath after the dialog closes.
            ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
        }
        #endregion

        private void cmdHMaterTypeID_Click(object sender, EventArgs e)
        {
            ClsGy_MaterType_View oView = new ClsGy_MaterType_View();

            if (oView.RefreshView())
            {
                txtHMaterTypeID.Text = oView.oModel.HName;
                txtHMaterTypeID.Tag = oView.oModel.HItemID.ToString();
    
            }
            else
            {
                txtHMaterTypeID.Text = "";
             }
        }

        private void cmdHCusID_Click(object sender, EventArgs e)
        {
            ClsGy_Customer_View oView = new ClsGy_Customer_View();

            if (oView.RefreshView())
            {
                txtHCusID.Text = oView.oModel.HName;
                txtHCusID.Tag = oView.oModel.HItemID.ToString();
                // The customer's own number goes into the customer code box.
                txtHMaterNumberByCus.Text = oView.oModel.HNumber;

            }
            else
            {
                txtHCusID.Text = "";
                txtHMaterNumberByCus.Text = "";
            }
        }

        private void txtHMaterTypeID_TextChanged(object sender, EventArgs e)
        {
            if (txtHMaterTypeID.Text.Trim() == "")
            {
                txtHMaterTypeID.Tag = "0";
            }
        }

        private void txtHCusID_TextChanged(object sender, EventArgs e)
        {
            if (txtHCusID.Text.Trim() == "")
            {
                txtHCusID.Tag = "0";
                txtHMaterNumberByCus.Text = "";
            }
        }

      
    
    }
}
