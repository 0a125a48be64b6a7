using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using Pub_Class;
using DBUtility;
using BLL;
using DAL;
using Model;
using Pub_Control;
using SQLHelper;
using gregn6Lib;

namespace PlanM
{
	///<summary>
	///摘要：
	///方法名列表（函数、过程）
	///
	///函数名           用途
	///Sub_AddBill()	新增单据
	///Sub_Prev()		上一张单据
	///Sub_Next()		下一张单据
	///Sub_Last()		最后一张单据
	///Sub_First()		第一张单据
	///Sub_CheckBill()	审核单据
	///Sub_AbandonCheck() 弃审单据
	///Sub_CloseBill()	关闭单据
	///Sub_Cancel()		恢复单据
	///Sub_Cancelltion()	作废单据
	///Sub_AbandonCancelltion()	弃作废单据
	///Sub_EditBill()	修改单据
	///Sub_DeleteBill() 删除单据
	///Sub_OperStatus()	设置操作状态
	///Sub_ShowBill()	显示单据
	///Sub_AbandonBill()
	///Sub_AllowSave()
	///Sub_SaveBill()	保存单据
	///FillSelectData(oList)	带出上游单据
	///CheckGridCell(oCell)
	///CheckGridRow(Row)
	///IsNullRow()
	///</summary>
	public partial class MI_WorkToolBill : System.Windows.Forms.Form
	{
		/// <summary>
		/// Column indexes into grdMain. initGrid creates 27 columns, so these must stay within
		/// 0..26 and in this order. Sub_SaveBill reads cells by these indexes, and HTagCol holds
		/// the "*" mark for rows that were filled or edited.
		/// </summary>
		public const short HTagCol = 0;
		public const short HSnoCol = 1;
		public const short HWorkToolNumberCol = 2;
		public const short HWorkToolNameCol = 3;
		public const short HWorkToolModelCol = 4;
		public const short HVNumCol = 5;
		public const short HProcIDCol = 6;
		public const short HProcNumberCol = 7;
		public const short HProcNameCol = 8;
		public const short HProcID_SCol = 9;
		public const short HProcID_SNumberCol = 10;
		public const short HProcID_SNameCol = 11;
		public const short HEquipmentIDCol = 12;
		public const short HEquipmentNumberCol = 13;
		public const short HEquipmentNameCol = 14;
		public const short HBomIDCol = 15;
		public const short HBomNumberCol = 16;
		public const short HBomNameCol = 17;
        public const short HCloseManCol = 18;
		public const short HCloseTypeCol = 19;
		public const short HRelationQtyCol = 20;
		public const short HRelationMoneyCol = 21;
		public const short HSourceInterIDCol = 22;
		public const short HSourceEntryIDCol = 23;
		public const short HSourceBillNoCol = 24;
		public const short HSourceBillTypeCol = 25;
		public const short HRemarkCol = 26;
		
		/// <summary>
		/// Set to true after save, delete, check, close, void and their reversals complete on the
		/// server.
		/// </summary>
		public bool BillChange;
		/// <summary>
		/// Drives Sub_OperStatus and decides whether Sub_SaveBill adds or modifies. Only View, Add
		/// and Edit have a button layout.
		/// </summary>
		public Pub_Class.ClsPub.Enum_BillStatus BillStatus;
		/// <summary>
		/// Passed as sBillName to the print template chooser. ModCaption becomes the form caption
		/// and sBillModel.
		/// </summary>
		public string ModName="3614";
		public string ModCaption="治夹具清单";
		public long KeyID;
		public string HInnerBillNo="";
		/// <summary>
		/// Replaced by a new instance at the start of every save, so no header or lines carry over
		/// from an earlier save. It also supplies BillType for new bill numbers.
		/// </summary>
		public ClsMI_WorkToolBill BillNew = new ClsMI_WorkToolBill();
		/// <summary>
		/// The bill on screen. Navigation, check, close, void and delete all act on
		/// BillOld.omodel.HInterID, and an HInterID of 0 is read as "no bill loaded".
		/// </summary>
		public ClsMI_WorkToolBill BillOld = new ClsMI_WorkToolBill();
        /// <summary>
        /// True only in Add and Edit. Grid key handling and row checks return at once while it is
        /// false.
        /// </summary>
        public bool grdStatus = false;
		private ClsGridViewSum oSumGrid = new ClsGridViewSum();
		/// <summary>
		/// Text box of the cell being edited. Its KeyDown is hooked when the editor appears and
		/// unhooked when the edit ends.
		/// </summary>
		private DataGridViewTextBoxEditingControl EditingControl;

        public MI_WorkToolBill()
        {
            InitializeComponent();
        }
       
        #region 函数

        /// <summary>
        /// Clears the header group through the shared helper, blanks every audit label and rebuilds
        /// the grid columns and rows. Maker is preset to the current user because clearing is
        /// followed by a new bill.
        /// </summary>
        public void Sub_ClearBill()
        {
            Xt_BaseBillFun.Sub_ClearBill(this.gbUp);
            this.txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            this.txtHMakeDate.Text = "";
            this.txtHChecker.Text = "";
            this.txtHCheckDate.Text = "";
            this.txtHCloseMan.Text = "";
            this.txtHCloseDate.Text = "";
            this.txtHDeleteMan.Text = "";
            this.txtHDeleteDate.Text = "";
            this.txtHUpDater.Text = "";
            this.txtHUpDateDate.Text = "";
            this.txtHBacker.Text = "";
            this.txtHBackDate.Text = "";
            initGrid();
        }

        /// <summary>
        /// Reloads BillOld by its HInterID before testing, so the checked test uses the stored bill
        /// rather than the labels on screen.
        /// </summary>
        private void Sub_EditBill()
        {
            string sTmpStr = "";
            bool ReturnValue = BillOld.ShowBill(BillOld.omodel.HInterID, ref sTmpStr);
            if (!ReturnValue)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            // A bill with any checker name cannot be edited. The test reads the reloaded model,
            // not txtHChecker.
            ReturnValue = !(BillOld.omodel.HChecker.Trim() != "");
            if (!ReturnValue)
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            this.BillStatus = ClsPub.Enum_BillStatus.Bill_Edit;
            Sub_OperStatus();
            this.txtHUpDater.Text = ClsPub.CurUserName;
            // The bill number can be typed only while adding or copying. An edited bill keeps its
            // number.
            this.txtHBillNo.Enabled = false;
        }

        /// <summary>
        /// Same reload and checked test as Sub_EditBill, then asks for confirmation. Cancel leaves
        /// everything unchanged.
        /// </summary>
        private void Sub_DeleteBill()
        {
            string sTmpStr = "";
            bool ReturnValue = BillOld.ShowBill(BillOld.omodel.HInterID, ref sTmpStr);
            if (!ReturnValue)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            ReturnValue = !(BillOld.omodel.HChecker.Trim() != "");
            if (!ReturnValue)
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }
            // ReturnValue is false when the user pressed OK, so the block below runs only on
            // confirmation.
            ReturnValue = !(MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK);
            if (!ReturnValue)
            {
                ReturnValue = BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo);
                if (!ReturnValue)
                {
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                BillChange = true;
                MessageBox.Show("删除成功", "提示");
                // The fresh BillOld must not be replaced before the neighbour lookup. Sub_Next and
                // Sub_Prev locate the next bill from the number still shown in txtHBillNo, which
                // is the deleted one.
                BillOld = new ClsMI_WorkToolBill();
                Sub_Next();
                // Still 0 means no later bill was found, so the earlier one is tried next.
                ReturnValue = !(BillOld.omodel.HInterID == 0);
                if (!ReturnValue)
                {
                    Sub_Prev();
                }
                // Neither neighbour exists, so the form is emptied and left in view mode.
                ReturnValue = !(BillOld.omodel.HInterID == 0);
                if (!ReturnValue)
                {
                    Sub_ClearBill();
                }
                this.BillStatus = ClsPub.Enum_BillStatus.Bill_View;
                Sub_OperStatus();
            }
        }
        //保存列宽
        private void bclk_Click(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);

        }

        //新增行
        private void AddRow_Click(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.AddRow(oSumGrid);

        }
        //删除行
        private void DelRow_Click(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);

        }
        //默认列宽
        private void mrlk_Click(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        private void grdMain_LeaveCell(object sender, System.EventArgs e)
        {
            oSumGrid.LeaveCell();
        }

        private void grdMain_RowColChange(object sender, System.EventArgs e)
        {
            bool ReturnValue;
            if (!grdStatus)
            {
                return;
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            ReturnValue = CheckGridRow(oSumGrid.OldCell.Row);
            if (!ReturnValue)
            {
            }
        }

        /// <summary>
        /// Does nothing in view mode. In Add or Edit, OK discards the input and shows the first
        /// bill, not the one viewed before editing.
        /// </summary>
        private void Sub_AbandonBill()																	//放弃当前单据
        {
            bool ReturnValue = !(BillStatus == ClsPub.Enum_BillStatus.Bill_Add || BillStatus == ClsPub.Enum_BillStatus.Bill_Edit);
            if (!ReturnValue)
            {
                ReturnValue = !(MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK);
                if (!ReturnValue) Sub_First();
            }
        }

        /// <summary>
        /// 显示单据: reloads BillOld and shows it, the names of its product, unit, category,
        /// customer, processes, sections and equipment looked up by their ids.
        /// </summary>
        private void Sub_ShowBill()
        {
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            Sub_ClearBill();
            ClsMI_WorkToolBillMain oMain = BillOld.omodel;
            ClsGy_Material_View oMater = new ClsGy_Material_View();
            ClsGy_Unit_View oUnit = new ClsGy_Unit_View();
            ClsGy_MaterType_View oMaterType = new ClsGy_MaterType_View();
            ClsGy_Customer_View oCus = new ClsGy_Customer_View();
            ClsGy_Process_View oProc = new ClsGy_Process_View();
            ClsGy_ProcMul_View oProc_S = new ClsGy_ProcMul_View();
            ClsGy_WorkEquipment_View oEquipment = new ClsGy_WorkEquipment_View();
            txtHBillNo.Text = oMain.HBillNo;
            dtpHDate.Value = oMain.HDate;
            txtHMaterID.Text = oMater.GetInfoByID(oMain.HMaterID) ? oMater.omodel.HName : "";
            txtHMaterID.Tag = oMain.HMaterID.ToString();
            txtHMaterNumber.Text = oMain.HMaterNumber;
            txtHUnitID.Text = oUnit.GetInfoByID(oMain.HUnitID) ? oUnit.omodel.HName : "";
            txtHUnitID.Tag = oMain.HUnitID.ToString();
            txtHUnitNumber.Text = oMain.HUnitNumber;
            txtHMaterTypeID.Text = oMaterType.GetInfoByID(oMain.HMaterTypeID) ? oMaterType.omodel.HName : "";
            txtHMaterTypeID.Tag = oMain.HMaterTypeID.ToString();
            txtHCusID.Text = oCus.GetInfoByID(oMain.HCusID) ? oCus.omodel.HName : "";
            txtHCusID.Tag = oMain.HCusID.ToString();
            txtHMaterNumberByCus.Text = oMain.HMaterNumberByCus;
            txtHName.Text = oMain.HName;
            chkHStandard.Checked = oMain.HStandard;
            txtHUseFlag.Text = oMain.HUseFlag;
            txtHUseMan.Text = oMain.HUseMan;
            dtpHUseDate.Value = ClsPub.isDate(oMain.HUseDate);
            txtHRemark.Text = oMain.HRemark;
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
                ClsMI_WorkToolBillSub oSub = BillOld.DetailColl[i];
                DataGridViewCellCollection cells = grdMain.Rows[i].Cells;
                cells[HWorkToolNumberCol].Value = oSub.HWorkToolNumber;
                cells[HWorkToolNameCol].Value = oSub.HWorkToolName;
                cells[HWorkToolModelCol].Value = oSub.HWorkToolModel;
                cells[HVNumCol].Value = oSub.HVNum;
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
                cells[HEquipmentIDCol].Value = oSub.HEquipmentID.ToString();
                if (oEquipment.GetInfoByID(oSub.HEquipmentID))
                {
                    cells[HEquipmentNumberCol].Value = oEquipment.omodel.HNumber;
                    cells[HEquipmentNameCol].Value = oEquipment.omodel.HName;
                }
                cells[HBomIDCol].Value = oSub.HBom.ToString();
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

        private void MI_WorkToolBill_Paint(object sender, PaintEventArgs e)
        {
            // Draws a 1-pixel gray underline under each audit label. The points are in panel2's
            // coordinates because the labels are children of panel2.
            Graphics formGraphics = panel2.CreateGraphics();
            Pen myPen = new Pen(Color.Gray);
            myPen.Width = 1;
            formGraphics.DrawLine(myPen, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            formGraphics.DrawLine(myPen, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            formGraphics.DrawLine(myPen, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            formGraphics.DrawLine(myPen, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            formGraphics.DrawLine(myPen, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            formGraphics.DrawLine(myPen, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            formGraphics.DrawLine(myPen, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            formGraphics.DrawLine(myPen, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            formGraphics.DrawLine(myPen, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            formGraphics.DrawLine(myPen, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            formGraphics.DrawLine(myPen, new Point(txtHBacker.Left, txtHBacker.Top + txtHBacker.Height), new Point(txtHBacker.Left + txtHBacker.Width, txtHBacker.Top + txtHBacker.Height));
            formGraphics.DrawLine(myPen, new Point(txtHBackDate.Left, txtHBackDate.Top + txtHBackDate.Height), new Point(txtHBackDate.Left + txtHBackDate.Width, txtHBackDate.Top + txtHBackDate.Height));
            myPen.Dispose();
            formGraphics.Dispose();
        }

        private void Sub_ControlLocation()
        {
        }
        /// <summary>
        /// Only wires the grids and captions. The first bill is shown later by timer1, after the
        /// form has appeared.
        /// </summary>
        private void MI_WorkToolBill_Load(object sender, System.EventArgs e)
        {
            dtpHDate.Value = DateTime.Today;
            // Must equal HSnoCol (1).
            oSumGrid.NoCol = 1;  //序号列
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        /// <summary>
        /// Always starts from a new BillOld. With no stored bills the form switches to adding one
        /// instead of showing an empty view.
        /// </summary>
        private void Sub_First()																		//第一张单据
        {
            BillStatus = ClsPub.Enum_BillStatus.Bill_View;
            BillOld = new ClsMI_WorkToolBill();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                // An empty bill list leads straight into Add mode.
                Sub_AddBill();
            }
        }

        private void Sub_Prev()																			//上一张单据
        {
            BillStatus = ClsPub.Enum_BillStatus.Bill_View;
            // The position is taken from the bill number in txtHBillNo. When there is no earlier
            // bill nothing is redrawn, but BillStatus is still set to View.
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Next()																			//下一张单据
        {
            BillStatus = ClsPub.Enum_BillStatus.Bill_View;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Last()																			//最后一张单据
        {
            BillStatus = ClsPub.Enum_BillStatus.Bill_View;
            BillOld = new ClsMI_WorkToolBill();
            // Unlike Sub_First, finding no bill leaves the form as it was.
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// On success, the labels are set before Sub_OperStatus because that method picks the
        /// buttons and stamp from the label text, not from the model.
        /// </summary>
        private void Sub_CheckBill()																	//审核单据
        {
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                // The check date comes from BillOld.omodel after CheckBill returns.
                this.txtHChecker.Text = ClsPub.CurUserName;
                this.txtHCheckDate.Text = BillOld.omodel.HCheckDate;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void Sub_AbandonCheck()																	//弃审单据
        {
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                // Clearing the checker label makes Sub_OperStatus enable check, edit and delete
                // again.
                this.txtHChecker.Text = "";
                this.txtHCheckDate.Text = "";
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void Sub_CloseBill()																	//关闭单据
        {
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                // A non-empty close label with a checker present selects the closed stamp in
                // Sub_OperStatus.
                this.txtHCloseMan.Text = ClsPub.CurUserName;
                this.txtHCloseDate.Text = BillOld.omodel.HCloseDate;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void Sub_Cancel()																		//恢复单据
        {
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                this.txtHCloseMan.Text = "";
                this.txtHCloseDate.Text = "";
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void Sub_Cancelltion()																	//作废单据
        {
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                // A non-empty void label overrides every other state in Sub_OperStatus and shows
                // the deleted stamp.
                this.txtHDeleteMan.Text = ClsPub.CurUserName;
                this.txtHDeleteDate.Text = BillOld.omodel.HDeleteDate;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void Sub_AbandonCancelltion()															//弃作废单据
        {
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                this.txtHDeleteMan.Text = "";
                this.txtHDeleteDate.Text = "";
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("撤销作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion
        #region 事件
        private void xz_Click(object sender, System.EventArgs e)
        {
            Sub_AddBill();
        }

        private void xg_Click(object sender, System.EventArgs e)
        {
            Sub_EditBill();
        }

        private void sc_Click(object sender, System.EventArgs e)
        {
            Sub_DeleteBill();
        }

        private void bc_Click(object sender, System.EventArgs e)
        {
            Sub_SaveBill();
        }

        private void fq_Click(object sender, System.EventArgs e)
        {
            Sub_AbandonBill();
        }

        private void sh_Click(object sender, System.EventArgs e)
        {
            Sub_CheckBill();
        }

        private void qsh_Click(object sender, System.EventArgs e)
        {
            Sub_AbandonCheck();
        }

        private void gb_Click(object sender, System.EventArgs e)
        {
            Sub_CloseBill();
        }

        private void hf_Click(object sender, System.EventArgs e)
        {
            Sub_Cancel();
        }

        private void zf_Click(object sender, System.EventArgs e)
        {
            Sub_Cancelltion();
        }

        private void zc_Click(object sender, System.EventArgs e)
        {
            Sub_AbandonCancelltion();
        }

        private void sz_Click(object sender, System.EventArgs e)
        {
            Sub_First();
        }

        private void syz_Click(object sender, System.EventArgs e)
        {
            Sub_Prev();
        }

        private void xyz_Click(object sender, System.EventArgs e)
        {
            Sub_Next();
        }

        private void mz_Click(object sender, System.EventArgs e)
        {
            Sub_Last();
        }

        private void tc_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        private void MI_WorkToolBill_Resize(object sender, System.EventArgs e)
        {		
        }

        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled == true)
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
        /// Keeps the header and grid lines of the bill on screen and switches to Add with a new
        /// number and blank audit fields. Sub_SaveBill copies HInterID only in Edit, so the copy is
        /// stored as a new bill.
        /// </summary>
        private void Sub_CopyBill()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.Bill_Add;
            Sub_OperStatus();
            // Uses BillNew's BillType, the same one Sub_AddBill uses.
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
            txtHBacker.Text = "";
            txtHBackDate.Text = "";
        }

        private void fz_Click(object sender, System.EventArgs e)
        {
            Sub_CopyBill();
        }

        /// <summary>
        /// timer1 starts enabled, so this runs once after the form is shown. Disabling it first
        /// keeps later ticks from repeating the load while a message box is open.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();
            // A caller can preset BillStatus and BillOld before showing the form. View shows that
            // bill, and any other status starts a new one.
            if (BillStatus == ClsPub.Enum_BillStatus.Bill_View)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void MI_WorkToolBill_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.Bill_Add;
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }
        #endregion

        /// <summary>
        /// The status is set before Sub_ClearBill, so the grid is rebuilt while the form is already
        /// in Add mode. The new number is generated after clearing, so the clear does not wipe it.
        /// </summary>
        private void Sub_AddBill()																		//新增单据
        {
            BillNew = new ClsMI_WorkToolBill();
            BillOld = new ClsMI_WorkToolBill();
            this.BillStatus = ClsPub.Enum_BillStatus.Bill_Add;
            Sub_OperStatus();
            Sub_ClearBill();
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        /// <summary>
        /// Enables toolbar buttons for the current BillStatus. In View the choice depends on the
        /// audit label text, so callers update those labels first.
        /// </summary>
        public void Sub_OperStatus()																	//设置操作状态
        {
            switch (this.BillStatus)
            {
                case ClsPub.Enum_BillStatus.Bill_View:	//浏览状态
                    {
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
                        // An empty checker wins even if the close label has text. A checked bill
                        // that is not closed may be unchecked. A checked and closed bill allows
                        // neither.
                        if (this.txtHChecker.Text.Trim() == "")
                        {
                            sh.Enabled = true;
                            qsh.Enabled = false;
                            xg.Enabled = true;
                            sc.Enabled = true;
                            pic1.Visible = false;
                            if (pic1.Image != null) pic1.Image.Dispose();
                            pic1.Image = null;
                        }
                        else if (this.txtHCloseMan.Text.Trim() == "" && this.txtHChecker.Text.Trim() != "")
                        {
                            sh.Enabled = false;
                            qsh.Enabled = true;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            // FromFile throws if the image is missing under ClsPub.AppPath +
                            // "/Pic".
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

                        // Tested after the checked and closed states so a voided bill always ends
                        // with editing, saving and checking disabled.
                        if (this.txtHDeleteMan.Text.Trim() == "")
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

                        // View mode locks the header group and turns off grid key handling.
                        Sub_LrtextStatus(false);
                        grdStatus = false;
                        break;
                    }
                // Add and Edit share one layout. Navigation and copy are disabled so BillOld
                // cannot change under unsaved input.
                case ClsPub.Enum_BillStatus.Bill_Add:	//新增状态
                    {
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
                        grdStatus = true;
                        fz.Enabled = false;
                        pic1.Visible = false;
                        pic1.Image = null;
                        break;
                    }
                case ClsPub.Enum_BillStatus.Bill_Edit:	//修改状态
                    {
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
                        grdStatus = true;
                        fz.Enabled = false;
                        pic1.Visible = false;
                        pic1.Image = null;
                        break;
                    }
                default:								//缺省状态
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Save rules: the product and unit Tags must parse to a non-zero id, the trimmed bill
        /// number must not already exist for this status and HInterID, and at least one row must
        /// carry a process id. Customer and material type are optional.
        /// </summary>
        private bool Sub_AllowSave()																	//存盘前数据检查
        {
            bool AllowRowIsNull;
            int i;

            //检查产品是否正确
            if (ClsPub.isLong(this.txtHMaterID.Tag) == 0)
            {
                MessageBox.Show("产品不存在！", "提示");
                return false;
            }
            //检查单位是否正确
            if (ClsPub.isLong(this.txtHUnitID.Tag) == 0)
            {
                MessageBox.Show("单位不存在！", "提示");
                return false;
            }

            //检查单据号是否重复
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID) == true)
            {
                MessageBox.Show("单据号重复！", "提示");
                return false;
            }

            AllowRowIsNull = false;
            // IsNullRow looks only at HProcIDCol, so a row with tool data but no process counts as
            // empty. Sub_SaveBill skips such rows by the same column.
            for (i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (!IsNullRow(i))
                {
                    AllowRowIsNull = true;
                    break;
                }
            }
            if (AllowRowIsNull == false)
            {
                MessageBox.Show("明细行不存在！", "提示");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a fresh BillNew from the form, then adds or modifies depending on BillStatus.
        /// Returns false on a failed check or save, and the form stays in Add or Edit.
        /// </summary>
        private bool Sub_SaveBill()																				//保存单据	
        {
            ClsMI_WorkToolBillSub oMI_WorkToolBillEntry = new ClsMI_WorkToolBillSub();
            BillNew = new ClsMI_WorkToolBill();
           
            //先把焦点移动上去
            lblCaption.Focus();
            if (Sub_AllowSave() == false)
            {
                return false;
            }

            //单据头									
            if (BillStatus == ClsPub.Enum_BillStatus.Bill_Edit)
            {
                // Only Edit carries the key over. In Add, AddBill works with an unset HInterID,
                // and the value is read back into BillOld afterwards.
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            BillNew.omodel.HYear=2011;
            BillNew.omodel.HPeriod = 1;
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

            //单据体
            BillNew.DetailColl = new System.Collections.Generic.List<ClsMI_WorkToolBillSub>();

            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                // Rows whose process id parses to 0 are left out of the detail list.
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HProcIDCol].Value) != 0)
                {
                    ClsMI_WorkToolBillSub oModel = new ClsMI_WorkToolBillSub();
                    // The entry id is the grid row index, so skipped rows leave gaps. For example,
                    // rows 0 and 2 are saved as entries 0 and 2 when row 1 has no process.
                    oModel.HEntryID = i;
                    oModel.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[HRemarkCol].Value);
                    oModel.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    oModel.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    oModel.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    oModel.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[HSourceBillNoCol].Value);
                    oModel.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    oModel.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    oModel.HWorkToolNumber = ClsPub.isStrNull(grdMain.Rows[i].Cells[HWorkToolNumberCol].Value);
                    oModel.HWorkToolName = ClsPub.isStrNull(grdMain.Rows[i].Cells[HWorkToolNameCol].Value);
                    oModel.HWorkToolModel = ClsPub.isStrNull(grdMain.Rows[i].Cells[HWorkToolModelCol].Value);
                    oModel.HVNum = ClsPub.isStrNull(grdMain.Rows[i].Cells[HVNumCol].Value);
                    oModel.HProcID = ClsPub.isLong(grdMain.Rows[i].Cells[HProcIDCol].Value);
                    oModel.HProcID_S = ClsPub.isLong(grdMain.Rows[i].Cells[HProcID_SCol].Value);
                    oModel.HEquipmentID = ClsPub.isLong(grdMain.Rows[i].Cells[HEquipmentIDCol].Value);
                    oModel.HBom = ClsPub.isLong(grdMain.Rows[i].Cells[HBomIDCol].Value);
                    BillNew.DetailColl.Add(oModel);
                }
            }

            //开始写入数据到服务器
            bool ReturnValue;
            if (BillStatus == ClsPub.Enum_BillStatus.Bill_Add)
            {
                ReturnValue = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                ReturnValue = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (ReturnValue)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // A new bill is reloaded by the HInterID read back from BillNew. An edited bill
                // only returns to view without reloading.
                if (BillStatus == ClsPub.Enum_BillStatus.Bill_Add)
                {
                    BillStatus = ClsPub.Enum_BillStatus.Bill_View;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.Bill_Edit)
                    BillStatus = ClsPub.Enum_BillStatus.Bill_View;
                // Runs after the status change so the buttons match View.
                Sub_OperStatus();
                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
            
        }

        #region 表格处理
        /// <summary>
        /// Resets the grid to 27 columns before the shared first-stage setup, then sets headers,
        /// hides the id and tag columns and sets the sum columns.
        /// </summary>
        private void initGrid()
        {
            // Must be at least HRemarkCol + 1.
            grdMain.ColumnCount =27;

            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            //设置中文信息
            grdMain.Columns[HSnoCol].HeaderText = "序号";
            grdMain.Columns[HRemarkCol].HeaderText = "备注";
            grdMain.Columns[HWorkToolNumberCol].HeaderText = "设备编号";
            grdMain.Columns[HWorkToolNameCol].HeaderText = "设备名称";
            grdMain.Columns[HWorkToolModelCol].HeaderText = "设备型号";
            grdMain.Columns[HVNumCol].HeaderText = "版本号";
            grdMain.Columns[HProcNameCol].HeaderText = "工序";
            grdMain.Columns[HProcNumberCol].HeaderText = "工序代码";
            grdMain.Columns[HProcID_SNameCol].HeaderText = "工段";
            grdMain.Columns[HProcID_SNumberCol].HeaderText = "工段代码";
            grdMain.Columns[HEquipmentNameCol].HeaderText = "对应加工设备";
            grdMain.Columns[HEquipmentNumberCol].HeaderText = "对应加工设备代码";
            grdMain.Columns[HBomNameCol].HeaderText = "配件BOM";
            grdMain.Columns[HBomNumberCol].HeaderText = "配件BOM代码";
            grdMain.Columns[HCloseManCol].HeaderText = "行关闭";
            grdMain.Columns[HCloseTypeCol].HeaderText = "关闭类型";
            grdMain.Columns[HSourceInterIDCol].HeaderText = "源单主内码";
            grdMain.Columns[HSourceEntryIDCol].HeaderText = "源单子内码";
            grdMain.Columns[HSourceBillNoCol].HeaderText = "源单单号";
            grdMain.Columns[HSourceBillTypeCol].HeaderText = "源单类型";
            grdMain.Columns[HRelationQtyCol].HeaderText = "关联数量";
            grdMain.Columns[HRelationMoneyCol].HeaderText = "关联金额";
            //设置列是否隐藏
            grdMain.Columns[HProcIDCol].Visible = false;
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HProcID_SCol].Visible = false;
            grdMain.Columns[HEquipmentIDCol].Visible = false;
            grdMain.Columns[HBomIDCol].Visible = false;
            //设置小计行

            string HSumColStr = ClsPub.isStrNull(HWorkToolNumberCol) + "," + ClsPub.isStrNull(HWorkToolNameCol) + "," +
                                 ClsPub.isStrNull(HWorkToolModelCol) + "," + ClsPub.isStrNull(HVNumCol) + ","
                                 + ClsPub.isStrNull(HProcNameCol) + "," + ClsPub.isStrNull(HProcNumberCol) + "," +
                                 ClsPub.isStrNull(HProcID_SNameCol) + "," + ClsPub.isStrNull(HProcID_SNumberCol) + "," + ClsPub.isStrNull(HEquipmentNameCol)
                                 + "," + ClsPub.isStrNull(HEquipmentNumberCol) + "," +
                                 ClsPub.isStrNull(HBomNameCol) + "," + ClsPub.isStrNull(HBomNumberCol);
            string HSumTextColStr = "0";
            // HSumColStr is the comma list of the visible tool, process, section, equipment and
            // BOM column indexes, the columns the user may edit: "2,3,4,5,8,7,11,10,14,13,17,16".
            Xt_BaseBillFun.initGridLast(HSumColStr, HSumTextColStr, oSumGrid);
        }

        private void RowCount(int sRow, int sTag)
        {

        }

        /// <summary>
        /// Returns false for the hidden process-id column. For any other cell it marks the row with
        /// "*" and clears EditStatus.
        /// </summary>
        public bool CheckGridCell(Pub_Class.Cell oCell)//只检查是否为数字类型
        {
            int Rows = oCell.Row;
            int Cols = oCell.Col;
            if (Cols == HProcIDCol)
            {
                return false;
            }

            grdMain.Rows[Rows].Cells[HTagCol].Value = "*";
            oSumGrid.EditStatus = false;
            return true;
        }

        /// <summary>
        /// A row counts as empty by its process id alone.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            return Xt_BaseBillFun.IsNullRow(Row, HProcIDCol, grdMain);
        }

        private bool CheckGridRow(int Row)																//检查当前行
        {
            Cell oCell = new Cell();
            int i = 0;

            for (i = 0; i <= grdMain.ColumnCount - 1; i++)
            {
                oCell.Row = Row;
                oCell.Col = i;
            }
            return true;
        }
        /// <summary>
        /// Runs on every key in a grid cell editor while grdStatus is true. F7 on a number column
        /// opens the matching picker and writes the id, number and name into the row.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, System.Windows.Forms.DataGridViewTextBoxEditingControl oEdit)
        {
            ClsGy_Material_View oMaterSelect = new ClsGy_Material_View();
            ClsGy_Unit_View oUnitSelect = new ClsGy_Unit_View();
            ClsGy_Customer_View oCusSelect = new ClsGy_Customer_View();
            ClsGy_MaterType_View oMaterTypeSelect = new ClsGy_MaterType_View();
            ClsGy_Process_View oProcessSelect = new ClsGy_Process_View();
            ClsGy_ProcMul_View oProcMulSelect = new ClsGy_ProcMul_View();
            ClsGy_WorkEquipment_View oWorkEquipmentSelect = new ClsGy_WorkEquipment_View();
            ClsGy_WorkProce_View oWorkProceSelect = new ClsGy_WorkProce_View();
            //校验是否可以修改
            if (!grdStatus)
            {
                return; ;
            }
            // Set before the key test, so every key pressed while editing sets EditStatus, not
            // only the handled ones.
            oSumGrid.EditStatus = true;
            // 118 is the Keys.F7 value and 117 is Keys.F6. F6 is accepted but does nothing.
            switch (sKeyCode)
            {
                // F7
                case 118:
                    {
                        switch (sCol)
                        {
                            //工序
                            case HProcNumberCol:
                                {
                                    oProcessSelect.WherePart = "";
                                    if (oProcessSelect.RefreshView())
                                    {
                                        grdMain.Rows[sRow].Cells[HProcIDCol].Value = oProcessSelect.oModel.HItemID.ToString();
                                        grdMain.Rows[sRow].Cells[HProcNumberCol].Value = oProcessSelect.oModel.HNumber;
                                        grdMain.Rows[sRow].Cells[HProcNameCol].Value = oProcessSelect.oModel.HName;
                                        // The editor text is set as well because the editor
                                        // commits its own text to the cell when the edit ends,
                                        // which would otherwise replace the picked number.
                                        EditingControl.Text = oProcessSelect.oModel.HNumber;
                                    }
                                    else
                                    {
                                        // Cancelling the picker resets the process id to 0, so
                                        // this row is treated as empty and is not saved.
                                        grdMain.Rows[sRow].Cells[HProcIDCol].Value = 0;
                                        grdMain.Rows[sRow].Cells[HProcNumberCol].Value = "";
                                        grdMain.Rows[sRow].Cells[HProcNameCol].Value = "";
                                    }
                                    break;
                                }
                            //工段
                            case HProcID_SNumberCol:
                                {
                                    oProcMulSelect.WherePart = "";
                                    if (oProcMulSelect.RefreshView())
                                    {
                                        grdMain.Rows[sRow].Cells[HProcID_SCol].Value = oProcMulSelect.oModel.HItemID.ToString();
                                        grdMain.Rows[sRow].Cells[HProcID_SNumberCol].Value = oProcMulSelect.oModel.HNumber;
                                        grdMain.Rows[sRow].Cells[HProcID_SNameCol].Value = oProcMulSelect.oModel.HName;
                                        EditingControl.Text = oProcMulSelect.oModel.HNumber;
                                    }
                                    else
                                    {
                                        grdMain.Rows[sRow].Cells[HProcID_SCol].Value = 0;
                                        grdMain.Rows[sRow].Cells[HProcID_SNumberCol].Value = "";
                                        grdMain.Rows[sRow].Cells[HProcID_SNameCol].Value = "";
                                    }
                                    break;
                                }
                              
                            //设备
                            case HEquipmentNumberCol:
                                {
                                    oWorkEquipmentSelect.WherePart = "";
                                    if (oWorkEquipmentSelect.RefreshView())
                                    {
                                        grdMain.Rows[sRow].Cells[HEquipmentIDCol].Value = oWorkEquipmentSelect.oModel.HItemID.ToString();
                                        grdMain.Rows[sRow].Cells[HEquipmentNumberCol].Value = oWorkEquipmentSelect.oModel.HNumber;
                                        grdMain.Rows[sRow].Cells[HEquipmentNameCol].Value = oWorkEquipmentSelect.oModel.HName;
                                        EditingControl.Text = oWorkEquipmentSelect.oModel.HNumber;
                                    }
                                    else
                                    {
                                        grdMain.Rows[sRow].Cells[HEquipmentIDCol].Value = 0;
                                        grdMain.Rows[sRow].Cells[HEquipmentNumberCol].Value = "";
                                        grdMain.Rows[sRow].Cells[HEquipmentNameCol].Value = "";
                                    }
                                    break;
                                }
                        }
                        break;
                    }
                // F6
                case 117:

                    break;
                default:
                    {
                        break;
                    }
            }
        }
        private void cmdSourceBillNo_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the grid from the selected upstream lines. Changelock stays on while rows are
        /// written and is released before the sum grid is refreshed. Only items of BillType "3710"
        /// add a row.
        /// </summary>
        private void FillSelectData(List<BillSelect> oList)										//带出上游单据
        {
            DataSet SelectDataSet;
            ClsCN CN = new ClsCN();
            oSumGrid.Changelock = true;
            // initGrid discards any existing lines before filling.
            initGrid();
            int i = -1;
            foreach (BillSelect oModel in oList)
            {
                if (oModel.BillType == "3710")
                {
                    i = i + 1;
                    grdMain.Rows.Add();
                    grdMain.Rows[i].Cells[HTagCol].Value = "*";
                    SelectDataSet = CN.RunProcReturn("select * from h_v_K3_ICMOProcByMaterType where hmainid=" + oModel.BillMainID.ToString() + " and hsubid=" + oModel.BillSubID.ToString()
                        , "h_v_K3_ICMOProcByMaterType");
                    // Each item also overwrites the header fields, so the header shows the values
                    // of the last item filled.
                    Sub_WriteInForm(SelectDataSet.Tables[0], i);
                }
            }

            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Reads only the first row of oTable, which must hold at least one row. It writes the
        /// product, unit and planned start date into the header and the process and source keys
        /// into grid row i.
        /// </summary>
        private void Sub_WriteInForm(DataTable oTable, int i)									
        {
            txtHMaterID.Tag = ClsPub.isInt(oTable.Rows[0]["HMaterID"].ToString());
            txtHMaterID.Text = oTable.Rows[0]["物料名称"].ToString();
            txtHMaterNumber.Text = oTable.Rows[0]["物料代码"].ToString();
            txtHName.Text = oTable.Rows[0]["规格型号"].ToString();
            txtHUnitID.Tag = ClsPub.isInt(oTable.Rows[0]["HUnitID"].ToString());
            txtHUnitID.Text = oTable.Rows[0]["计量单位"].ToString();
            txtHUnitNumber.Text = oTable.Rows[0]["计量单位代码"].ToString();
            dtpHUseDate.Value = ClsPub.isDate(oTable.Rows[0]["计划开工日期"].ToString());
            grdMain.Rows[i].Cells[HTagCol].Value = "*";
            grdMain.Rows[i].Cells[HProcIDCol].Value = oTable.Rows[0]["hprocid"].ToString();
            grdMain.Rows[i].Cells[HProcNumberCol].Value = oTable.Rows[0]["工序代码"].ToString();
            grdMain.Rows[i].Cells[HProcNameCol].Value = oTable.Rows[0]["工序名称"].ToString();
            grdMain.Rows[i].Cells[HSourceInterIDCol].Value = oTable.Rows[0]["hmainid"].ToString();
            grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = oTable.Rows[0]["hsubid"].ToString();
            grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = oTable.Rows[0]["hbilltype"].ToString();
            grdMain.Rows[i].Cells[HSourceBillNoCol].Value = oTable.Rows[0]["单据号"].ToString();
        }
        #region 选择事件

        /// <summary>
        /// Only this picker sets the product Tag. On cancel, the text is cleared, and
        /// txtHMaterID_TextChanged then resets the Tag to "0".
        /// </summary>
        private void cmdHMaterID_Click(object sender, System.EventArgs e)
        {
            ClsGy_Material_View MaterSelect = new ClsGy_Material_View();
            if (MaterSelect.RefreshView())
            {
                txtHMaterID.Text = MaterSelect.oModel.HName;
                txtHMaterID.Tag = MaterSelect.oModel.HItemID.ToString();
                txtHMaterNumber.Text = MaterSelect.oModel.HNumber;
            }
            else
            {
                txtHMaterID.Text = "";
                txtHMaterNumber.Text = "";
            }
        }

        
        private void cmdHUnitID_Click(object sender, System.EventArgs e)								//选择单位
        {
            ClsGy_Unit_View oUnitSelect = new ClsGy_Unit_View();
            if (oUnitSelect.RefreshView())
            {
                txtHUnitID.Text = oUnitSelect.oModel.HName;
                txtHUnitID.Tag = oUnitSelect.oModel.HItemID.ToString();
                txtHUnitNumber.Text = oUnitSelect.oModel.HNumber;
            }
            else
            {
                txtHUnitID.Text = "";
                txtHUnitNumber.Text = "";
            }
        }       
        #endregion
        #region 网格事件
        private void grdMain_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            int Col;
            Col = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, Col))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// DataGridView reuses one editing control across cells, so the KeyDown handler is removed
        /// here. Otherwise each new edit would add another handler and F7 would open the picker
        /// several times.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            bool ReturnValue;
            if (!grdStatus)
            {
                return;
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            ReturnValue = CheckGridRow(oSumGrid.OldCell.Row);
            if (!ReturnValue)
            {
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Only text box editors get the key hook.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }

        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Uses the grid's current row and column, which are the cell being edited.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// The sum grid is realigned with the main grid on every scroll.
        /// </summary>
        private void grdMain_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }
        #endregion
        #endregion

        #region 报表打印
        /// <summary>
        /// The report is loaded and previewed only when a template was chosen with OK.
        /// </summary>
        private void yl_Click(object sender, System.EventArgs e)
        {
            Gy_OpenTmp frmInputTmp=new Gy_OpenTmp();
            frmInputTmp.sBillName = this.ModName;
            frmInputTmp.sBillModel = this.ModCaption;
            frmInputTmp.ShowDialog();
            if (frmInputTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frmInputTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
        }
        /// <summary>
        /// Field names must exist in the chosen Grid++Report template, because FieldByName finds
        /// fields by name.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("业务员").AsString = txtHMaterID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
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
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, HProcIDCol);
        }
        #endregion
        #region 自动修改
        /// <summary>
        /// Emptying the product text resets the Tag to "0" and clears the product number, so
        /// Sub_AllowSave rejects the bill until a product is picked again.
        /// </summary>
        private void txtHMaterID_TextChanged(object sender, System.EventArgs e)
        {
            if (txtHMaterID.Text.Trim() == "")
            {
                txtHMaterID.Tag = "0";
                txtHMaterNumber.Text = "";
            }
        }

        private void txtHUnitID_TextChanged(object sender, System.EventArgs e)
        {
            if (txtHUnitID.Text.Trim() == "")
            {
                txtHUnitID.Tag = "0";
                txtHUnitNumber.Text = "";
            }
        }
        #endregion

        private void cmdHICMO_Click(object sender, EventArgs e)
        {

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

        /// <summary>
        /// After the dialog closes, the stored hide settings for this form's Name are applied to
        /// grdMain.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide hide = new BLL.Gy_GridView_Hide();
            hide.KeyItem = this.Name;
            hide.oGrd = grdMain;
            hide.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
        }

        private void cmdHMaterTypeID_Click(object sender, EventArgs e)
        {
            ClsGy_MaterType_View oMaterTypeSelect = new ClsGy_MaterType_View();
            if (oMaterTypeSelect.RefreshView())
            {
                txtHMaterTypeID.Text = oMaterTypeSelect.oModel.HName;
                txtHMaterTypeID.Tag = oMaterTypeSelect.oModel.HItemID.ToString();
            }
            else
            {
                txtHMaterTypeID.Text = "";
            }
        }

        /// <summary>
        /// The customer picker also fills the read-only customer code box with the customer's
        /// HNumber. Cancel clears both, and txtHCusID_TextChanged resets the Tag.
        /// </summary>
        private void cmdHCusID_Click(object sender, EventArgs e)
        {
            ClsGy_Customer_View oCusSelect = new ClsGy_Customer_View();
            if (oCusSelect.RefreshView())
            {
                txtHCusID.Text = oCusSelect.oModel.HName;
                txtHCusID.Tag = oCusSelect.oModel.HItemID.ToString();
                txtHMaterNumberByCus.Text = oCusSelect.oModel.HNumber;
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

        #region 窗体设计器生成的代码

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MI_WorkToolBill));
            this.Tool = new System.Windows.Forms.ToolStrip();
            this.yl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.xz = new System.Windows.Forms.ToolStripButton();
            this.xg = new System.Windows.Forms.ToolStripButton();
            this.sc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.AddRow = new System.Windows.Forms.ToolStripButton();
            this.DelRow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.bc = new System.Windows.Forms.ToolStripButton();
            this.fq = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.sh = new System.Windows.Forms.ToolStripButton();
            this.qsh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.sz = new System.Windows.Forms.ToolStripButton();
            this.syz = new System.Windows.Forms.ToolStripButton();
            this.xyz = new System.Windows.Forms.ToolStripButton();
            this.mz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.fz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.qt = new System.Windows.Forms.ToolStripDropDownButton();
            this.关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.撤销作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.隐藏列设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mrlk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.bclk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.lblCaption = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.gbUp = new System.Windows.Forms.GroupBox();
            this.chkHStandard = new System.Windows.Forms.CheckBox();
            this.txtHUseFlag = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmdHCusID = new System.Windows.Forms.Button();
            this.txtHMaterNumberByCus = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtHCusID = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmdHMaterTypeID = new System.Windows.Forms.Button();
            this.txtHMaterTypeID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpHUseDate = new System.Windows.Forms.DateTimePicker();
            this.cmdHUnitID = new System.Windows.Forms.Button();
            this.txtHName = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtHUnitNumber = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtHUnitID = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtHUseMan = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtHMaterNumber = new System.Windows.Forms.TextBox();
            this.cmdHMaterID = new System.Windows.Forms.Button();
            this.txtHRemark = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtHMaterID = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.dtpHDate = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHBillNo = new System.Windows.Forms.TextBox();
            this.pic1 = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtHBackDate = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.txtHBacker = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.txtHDeleteDate = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txtHDeleteMan = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txtHUpDateDate = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.txtHUpDater = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtHCloseDate = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.txtHCloseMan = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txtHCheckDate = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtHChecker = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtHMakeDate = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtHMaker = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.grdMain = new System.Windows.Forms.DataGridView();
            this.grdSum = new System.Windows.Forms.DataGridView();
            this.grdPrint = new System.Windows.Forms.DataGridView();
            this.Tool.SuspendLayout();
            this.P1.SuspendLayout();
            this.gbUp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).BeginInit();
            this.SuspendLayout();
            // 
            // Tool
            // 
            this.Tool.AutoSize = false;
            this.Tool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Tool.BackgroundImage")));
            this.Tool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Tool.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.yl,
            this.toolStripSeparator2,
            this.xz,
            this.xg,
            this.sc,
            this.toolStripSeparator8,
            this.AddRow,
            this.DelRow,
            this.toolStripSeparator4,
            this.bc,
            this.fq,
            this.toolStripSeparator5,
            this.sh,
            this.qsh,
            this.toolStripSeparator1,
            this.sz,
            this.syz,
            this.xyz,
            this.mz,
            this.toolStripSeparator3,
            this.fz,
            this.toolStripSeparator9,
            this.qt,
            this.toolStripSeparator6,
            this.tc,
            this.toolStripSeparator12,
            this.mrlk,
            this.toolStripSeparator11,
            this.bclk,
            this.toolStripSeparator10});
            this.Tool.Location = new System.Drawing.Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Padding = new System.Windows.Forms.Padding(0);
            this.Tool.Size = new System.Drawing.Size(1017, 50);
            this.Tool.Stretch = true;
            this.Tool.TabIndex = 17;
            this.Tool.Text = "toolStrip1";
            // 
            // yl
            // 
            this.yl.AutoSize = false;
            this.yl.Image = ((System.Drawing.Image)(resources.GetObject("yl.Image")));
            this.yl.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.yl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.yl.Name = "yl";
            this.yl.Size = new System.Drawing.Size(35, 47);
            this.yl.Text = "预览";
            this.yl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.yl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.yl.Click += new System.EventHandler(this.yl_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 50);
            // 
            // xz
            // 
            this.xz.AutoSize = false;
            this.xz.Image = ((System.Drawing.Image)(resources.GetObject("xz.Image")));
            this.xz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xz.ImageTransparentColor = System.Drawing.Color.White;
            this.xz.Name = "xz";
            this.xz.Size = new System.Drawing.Size(35, 47);
            this.xz.Text = "新增";
            this.xz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xz.Click += new System.EventHandler(this.xz_Click);
            // 
            // xg
            // 
            this.xg.AutoSize = false;
            this.xg.Image = ((System.Drawing.Image)(resources.GetObject("xg.Image")));
            this.xg.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xg.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.xg.Name = "xg";
            this.xg.Size = new System.Drawing.Size(35, 47);
            this.xg.Text = "修改";
            this.xg.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xg.Click += new System.EventHandler(this.xg_Click);
            // 
            // sc
            // 
            this.sc.AutoSize = false;
            this.sc.Image = ((System.Drawing.Image)(resources.GetObject("sc.Image")));
            this.sc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sc.Name = "sc";
            this.sc.Size = new System.Drawing.Size(35, 47);
            this.sc.Text = "删除";
            this.sc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sc.Click += new System.EventHandler(this.sc_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 50);
            // 
            // AddRow
            // 
            this.AddRow.AutoSize = false;
            this.AddRow.Image = ((System.Drawing.Image)(resources.GetObject("AddRow.Image")));
            this.AddRow.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.AddRow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AddRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddRow.Name = "AddRow";
            this.AddRow.Size = new System.Drawing.Size(35, 47);
            this.AddRow.Text = "增行";
            this.AddRow.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.AddRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.AddRow.Click += new System.EventHandler(this.AddRow_Click);
            // 
            // DelRow
            // 
            this.DelRow.AutoSize = false;
            this.DelRow.Image = ((System.Drawing.Image)(resources.GetObject("DelRow.Image")));
            this.DelRow.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DelRow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.DelRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DelRow.Name = "DelRow";
            this.DelRow.Size = new System.Drawing.Size(35, 47);
            this.DelRow.Text = "删行";
            this.DelRow.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.DelRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.DelRow.Click += new System.EventHandler(this.DelRow_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 50);
            // 
            // bc
            // 
            this.bc.AutoSize = false;
            this.bc.Image = ((System.Drawing.Image)(resources.GetObject("bc.Image")));
            this.bc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bc.Name = "bc";
            this.bc.Size = new System.Drawing.Size(35, 47);
            this.bc.Text = "保存";
            this.bc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bc.Click += new System.EventHandler(this.bc_Click);
            // 
            // fq
            // 
            this.fq.AutoSize = false;
            this.fq.Image = ((System.Drawing.Image)(resources.GetObject("fq.Image")));
            this.fq.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fq.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.fq.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fq.Name = "fq";
            this.fq.Size = new System.Drawing.Size(35, 47);
            this.fq.Text = "放弃";
            this.fq.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fq.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.fq.Click += new System.EventHandler(this.fq_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 50);
            // 
            // sh
            // 
            this.sh.AutoSize = false;
            this.sh.Image = ((System.Drawing.Image)(resources.GetObject("sh.Image")));
            this.sh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sh.Name = "sh";
            this.sh.Size = new System.Drawing.Size(35, 47);
            this.sh.Text = "审核";
            this.sh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sh.Click += new System.EventHandler(this.sh_Click);
            // 
            // qsh
            // 
            this.qsh.AutoSize = false;
            this.qsh.Image = ((System.Drawing.Image)(resources.GetObject("qsh.Image")));
            this.qsh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qsh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.qsh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.qsh.Name = "qsh";
            this.qsh.Size = new System.Drawing.Size(35, 47);
            this.qsh.Text = "反审";
            this.qsh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qsh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.qsh.Click += new System.EventHandler(this.qsh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 50);
            // 
            // sz
            // 
            this.sz.AutoSize = false;
            this.sz.Image = ((System.Drawing.Image)(resources.GetObject("sz.Image")));
            this.sz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sz.ImageTransparentColor = System.Drawing.Color.White;
            this.sz.Name = "sz";
            this.sz.Size = new System.Drawing.Size(35, 47);
            this.sz.Text = "首张";
            this.sz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.sz.Click += new System.EventHandler(this.sz_Click);
            // 
            // syz
            // 
            this.syz.AutoSize = false;
            this.syz.Image = ((System.Drawing.Image)(resources.GetObject("syz.Image")));
            this.syz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.syz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.syz.ImageTransparentColor = System.Drawing.Color.White;
            this.syz.Name = "syz";
            this.syz.Size = new System.Drawing.Size(35, 47);
            this.syz.Text = "上张";
            this.syz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.syz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.syz.Click += new System.EventHandler(this.syz_Click);
            // 
            // xyz
            // 
            this.xyz.AutoSize = false;
            this.xyz.Image = ((System.Drawing.Image)(resources.GetObject("xyz.Image")));
            this.xyz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xyz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xyz.ImageTransparentColor = System.Drawing.Color.White;
            this.xyz.Name = "xyz";
            this.xyz.Size = new System.Drawing.Size(35, 47);
            this.xyz.Text = "下张";
            this.xyz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xyz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xyz.Click += new System.EventHandler(this.xyz_Click);
            // 
            // mz
            // 
            this.mz.AutoSize = false;
            this.mz.Image = ((System.Drawing.Image)(resources.GetObject("mz.Image")));
            this.mz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mz.ImageTransparentColor = System.Drawing.Color.White;
            this.mz.Name = "mz";
            this.mz.Size = new System.Drawing.Size(35, 47);
            this.mz.Text = "末张";
            this.mz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mz.Click += new System.EventHandler(this.mz_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
            // 
            // fz
            // 
            this.fz.AutoSize = false;
            this.fz.Image = ((System.Drawing.Image)(resources.GetObject("fz.Image")));
            this.fz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.fz.ImageTransparentColor = System.Drawing.Color.White;
            this.fz.Name = "fz";
            this.fz.Size = new System.Drawing.Size(35, 47);
            this.fz.Text = "复制";
            this.fz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.fz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.fz.Click += new System.EventHandler(this.fz_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 50);
            // 
            // qt
            // 
            this.qt.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.关闭ToolStripMenuItem,
            this.反关闭ToolStripMenuItem,
            this.toolStripSeparator15,
            this.审核ToolStripMenuItem,
            this.反审核ToolStripMenuItem,
            this.toolStripSeparator14,
            this.作废ToolStripMenuItem,
            this.撤销作废ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.隐藏列设置ToolStripMenuItem});
            this.qt.Image = ((System.Drawing.Image)(resources.GetObject("qt.Image")));
            this.qt.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.qt.ImageTransparentColor = System.Drawing.Color.White;
            this.qt.Name = "qt";
            this.qt.Size = new System.Drawing.Size(45, 47);
            this.qt.Text = "其他";
            this.qt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.qt.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // 关闭ToolStripMenuItem
            // 
            this.关闭ToolStripMenuItem.Name = "关闭ToolStripMenuItem";
            this.关闭ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.关闭ToolStripMenuItem.Text = "关闭";
            this.关闭ToolStripMenuItem.Click += new System.EventHandler(this.关闭ToolStripMenuItem_Click);
            // 
            // 反关闭ToolStripMenuItem
            // 
            this.反关闭ToolStripMenuItem.Name = "反关闭ToolStripMenuItem";
            this.反关闭ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.反关闭ToolStripMenuItem.Text = "反关闭";
            this.反关闭ToolStripMenuItem.Click += new System.EventHandler(this.反关闭ToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(133, 6);
            // 
            // 审核ToolStripMenuItem
            // 
            this.审核ToolStripMenuItem.Name = "审核ToolStripMenuItem";
            this.审核ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.审核ToolStripMenuItem.Text = "审核";
            this.审核ToolStripMenuItem.Click += new System.EventHandler(this.审核ToolStripMenuItem_Click);
            // 
            // 反审核ToolStripMenuItem
            // 
            this.反审核ToolStripMenuItem.Name = "反审核ToolStripMenuItem";
            this.反审核ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.反审核ToolStripMenuItem.Text = "反审核";
            this.反审核ToolStripMenuItem.Click += new System.EventHandler(this.反审核ToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(133, 6);
            // 
            // 作废ToolStripMenuItem
            // 
            this.作废ToolStripMenuItem.Name = "作废ToolStripMenuItem";
            this.作废ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.作废ToolStripMenuItem.Text = "作废";
            this.作废ToolStripMenuItem.Click += new System.EventHandler(this.作废ToolStripMenuItem_Click);
            // 
            // 撤销作废ToolStripMenuItem
            // 
            this.撤销作废ToolStripMenuItem.Name = "撤销作废ToolStripMenuItem";
            this.撤销作废ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.撤销作废ToolStripMenuItem.Text = "撤销作废";
            this.撤销作废ToolStripMenuItem.Click += new System.EventHandler(this.撤销作废ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(133, 6);
            // 
            // 隐藏列设置ToolStripMenuItem
            // 
            this.隐藏列设置ToolStripMenuItem.Name = "隐藏列设置ToolStripMenuItem";
            this.隐藏列设置ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.隐藏列设置ToolStripMenuItem.Text = "隐藏列设置";
            this.隐藏列设置ToolStripMenuItem.Click += new System.EventHandler(this.隐藏列设置ToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 50);
            // 
            // tc
            // 
            this.tc.AutoSize = false;
            this.tc.Image = ((System.Drawing.Image)(resources.GetObject("tc.Image")));
            this.tc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tc.ImageTransparentColor = System.Drawing.Color.White;
            this.tc.Name = "tc";
            this.tc.Size = new System.Drawing.Size(35, 47);
            this.tc.Text = "退出";
            this.tc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tc.Click += new System.EventHandler(this.tc_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 50);
            // 
            // mrlk
            // 
            this.mrlk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mrlk.Image = ((System.Drawing.Image)(resources.GetObject("mrlk.Image")));
            this.mrlk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mrlk.ImageTransparentColor = System.Drawing.Color.White;
            this.mrlk.Name = "mrlk";
            this.mrlk.Size = new System.Drawing.Size(60, 47);
            this.mrlk.Text = "默认列宽";
            this.mrlk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mrlk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mrlk.Click += new System.EventHandler(this.mrlk_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 50);
            // 
            // bclk
            // 
            this.bclk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.bclk.Image = ((System.Drawing.Image)(resources.GetObject("bclk.Image")));
            this.bclk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bclk.ImageTransparentColor = System.Drawing.Color.White;
            this.bclk.Name = "bclk";
            this.bclk.Size = new System.Drawing.Size(60, 47);
            this.bclk.Text = "保存列宽";
            this.bclk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bclk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.bclk.Click += new System.EventHandler(this.bclk_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 50);
            // 
            // lblCaption
            // 
            this.lblCaption.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(501, 12);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(118, 24);
            this.lblCaption.TabIndex = 18;
            this.lblCaption.Text = "单据编辑";
            // 
            // P1
            // 
            this.P1.BackColor = System.Drawing.Color.Lavender;
            this.P1.Controls.Add(this.gbUp);
            this.P1.Controls.Add(this.pic1);
            this.P1.Controls.Add(this.lblCaption);
            this.P1.Dock = System.Windows.Forms.DockStyle.Top;
            this.P1.Location = new System.Drawing.Point(41, 50);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(937, 260);
            this.P1.TabIndex = 31;
            // 
            // gbUp
            // 
            this.gbUp.BackColor = System.Drawing.Color.Transparent;
            this.gbUp.Controls.Add(this.chkHStandard);
            this.gbUp.Controls.Add(this.txtHUseFlag);
            this.gbUp.Controls.Add(this.label6);
            this.gbUp.Controls.Add(this.cmdHCusID);
            this.gbUp.Controls.Add(this.txtHMaterNumberByCus);
            this.gbUp.Controls.Add(this.label4);
            this.gbUp.Controls.Add(this.txtHCusID);
            this.gbUp.Controls.Add(this.label5);
            this.gbUp.Controls.Add(this.cmdHMaterTypeID);
            this.gbUp.Controls.Add(this.txtHMaterTypeID);
            this.gbUp.Controls.Add(this.label3);
            this.gbUp.Controls.Add(this.dtpHUseDate);
            this.gbUp.Controls.Add(this.cmdHUnitID);
            this.gbUp.Controls.Add(this.txtHName);
            this.gbUp.Controls.Add(this.label10);
            this.gbUp.Controls.Add(this.txtHUnitNumber);
            this.gbUp.Controls.Add(this.label31);
            this.gbUp.Controls.Add(this.txtHUnitID);
            this.gbUp.Controls.Add(this.label30);
            this.gbUp.Controls.Add(this.label12);
            this.gbUp.Controls.Add(this.txtHUseMan);
            this.gbUp.Controls.Add(this.label7);
            this.gbUp.Controls.Add(this.label1);
            this.gbUp.Controls.Add(this.txtHMaterNumber);
            this.gbUp.Controls.Add(this.cmdHMaterID);
            this.gbUp.Controls.Add(this.txtHRemark);
            this.gbUp.Controls.Add(this.label20);
            this.gbUp.Controls.Add(this.txtHMaterID);
            this.gbUp.Controls.Add(this.label16);
            this.gbUp.Controls.Add(this.dtpHDate);
            this.gbUp.Controls.Add(this.label9);
            this.gbUp.Controls.Add(this.label2);
            this.gbUp.Controls.Add(this.txtHBillNo);
            this.gbUp.Location = new System.Drawing.Point(22, 34);
            this.gbUp.Name = "gbUp";
            this.gbUp.Size = new System.Drawing.Size(892, 216);
            this.gbUp.TabIndex = 37;
            this.gbUp.TabStop = false;
            // 
            // chkHStandard
            // 
            this.chkHStandard.AutoSize = true;
            this.chkHStandard.Location = new System.Drawing.Point(671, 113);
            this.chkHStandard.Name = "chkHStandard";
            this.chkHStandard.Size = new System.Drawing.Size(108, 16);
            this.chkHStandard.TabIndex = 119;
            this.chkHStandard.Text = "默认治夹具清单";
            this.chkHStandard.UseVisualStyleBackColor = true;
            // 
            // txtHUseFlag
            // 
            this.txtHUseFlag.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHUseFlag.Location = new System.Drawing.Point(671, 142);
            this.txtHUseFlag.Name = "txtHUseFlag";
            this.txtHUseFlag.Size = new System.Drawing.Size(187, 21);
            this.txtHUseFlag.TabIndex = 118;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(603, 146);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 117;
            this.label6.Text = "使用标记";
            // 
            // cmdHCusID
            // 
            this.cmdHCusID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHCusID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHCusID.Image")));
            this.cmdHCusID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHCusID.Location = new System.Drawing.Point(555, 109);
            this.cmdHCusID.Name = "cmdHCusID";
            this.cmdHCusID.Size = new System.Drawing.Size(22, 22);
            this.cmdHCusID.TabIndex = 116;
            this.cmdHCusID.UseVisualStyleBackColor = false;
            this.cmdHCusID.Click += new System.EventHandler(this.cmdHCusID_Click);
            // 
            // txtHMaterNumberByCus
            // 
            this.txtHMaterNumberByCus.BackColor = System.Drawing.SystemColors.Control;
            this.txtHMaterNumberByCus.Enabled = false;
            this.txtHMaterNumberByCus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHMaterNumberByCus.Location = new System.Drawing.Point(113, 111);
            this.txtHMaterNumberByCus.Name = "txtHMaterNumberByCus";
            this.txtHMaterNumberByCus.ReadOnly = true;
            this.txtHMaterNumberByCus.Size = new System.Drawing.Size(187, 21);
            this.txtHMaterNumberByCus.TabIndex = 115;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(28, 115);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 114;
            this.label4.Text = "客户对应代码";
            // 
            // txtHCusID
            // 
            this.txtHCusID.BackColor = System.Drawing.Color.Beige;
            this.txtHCusID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHCusID.Location = new System.Drawing.Point(387, 111);
            this.txtHCusID.Name = "txtHCusID";
            this.txtHCusID.Size = new System.Drawing.Size(165, 21);
            this.txtHCusID.TabIndex = 113;
            this.txtHCusID.TextChanged += new System.EventHandler(this.txtHCusID_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(317, 115);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 112;
            this.label5.Text = "客    户";
            // 
            // cmdHMaterTypeID
            // 
            this.cmdHMaterTypeID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHMaterTypeID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHMaterTypeID.Image")));
            this.cmdHMaterTypeID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHMaterTypeID.Location = new System.Drawing.Point(840, 47);
            this.cmdHMaterTypeID.Name = "cmdHMaterTypeID";
            this.cmdHMaterTypeID.Size = new System.Drawing.Size(22, 22);
            this.cmdHMaterTypeID.TabIndex = 111;
            this.cmdHMaterTypeID.UseVisualStyleBackColor = false;
            this.cmdHMaterTypeID.Click += new System.EventHandler(this.cmdHMaterTypeID_Click);
            // 
            // txtHMaterTypeID
            // 
            this.txtHMaterTypeID.BackColor = System.Drawing.Color.Beige;
            this.txtHMaterTypeID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHMaterTypeID.Location = new System.Drawing.Point(671, 49);
            this.txtHMaterTypeID.Name = "txtHMaterTypeID";
            this.txtHMaterTypeID.Size = new System.Drawing.Size(166, 21);
            this.txtHMaterTypeID.TabIndex = 110;
            this.txtHMaterTypeID.Tag = "";
            this.txtHMaterTypeID.TextChanged += new System.EventHandler(this.txtHMaterTypeID_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(603, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 109;
            this.label3.Text = "物料分类";
            // 
            // dtpHUseDate
            // 
            this.dtpHUseDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHUseDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHUseDate.Location = new System.Drawing.Point(113, 142);
            this.dtpHUseDate.Name = "dtpHUseDate";
            this.dtpHUseDate.Size = new System.Drawing.Size(188, 21);
            this.dtpHUseDate.TabIndex = 108;
            // 
            // cmdHUnitID
            // 
            this.cmdHUnitID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHUnitID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHUnitID.Image")));
            this.cmdHUnitID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHUnitID.Location = new System.Drawing.Point(555, 78);
            this.cmdHUnitID.Name = "cmdHUnitID";
            this.cmdHUnitID.Size = new System.Drawing.Size(22, 22);
            this.cmdHUnitID.TabIndex = 106;
            this.cmdHUnitID.UseVisualStyleBackColor = false;
            this.cmdHUnitID.Click += new System.EventHandler(this.cmdHUnitID_Click);
            // 
            // txtHName
            // 
            this.txtHName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHName.Location = new System.Drawing.Point(671, 80);
            this.txtHName.Name = "txtHName";
            this.txtHName.Size = new System.Drawing.Size(187, 21);
            this.txtHName.TabIndex = 105;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(581, 84);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(89, 12);
            this.label10.TabIndex = 104;
            this.label10.Text = "治夹具清单名称";
            // 
            // txtHUnitNumber
            // 
            this.txtHUnitNumber.BackColor = System.Drawing.SystemColors.Control;
            this.txtHUnitNumber.Enabled = false;
            this.txtHUnitNumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHUnitNumber.Location = new System.Drawing.Point(113, 80);
            this.txtHUnitNumber.Name = "txtHUnitNumber";
            this.txtHUnitNumber.ReadOnly = true;
            this.txtHUnitNumber.Size = new System.Drawing.Size(187, 21);
            this.txtHUnitNumber.TabIndex = 103;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.ForeColor = System.Drawing.Color.Black;
            this.label31.Location = new System.Drawing.Point(40, 84);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(53, 12);
            this.label31.TabIndex = 102;
            this.label31.Text = "单位代码";
            // 
            // txtHUnitID
            // 
            this.txtHUnitID.BackColor = System.Drawing.Color.Beige;
            this.txtHUnitID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHUnitID.Location = new System.Drawing.Point(387, 80);
            this.txtHUnitID.Name = "txtHUnitID";
            this.txtHUnitID.Size = new System.Drawing.Size(165, 21);
            this.txtHUnitID.TabIndex = 101;
            this.txtHUnitID.TextChanged += new System.EventHandler(this.txtHUnitID_TextChanged);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.ForeColor = System.Drawing.Color.Black;
            this.label30.Location = new System.Drawing.Point(317, 84);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(53, 12);
            this.label30.TabIndex = 100;
            this.label30.Text = "单    位";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(40, 146);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 88;
            this.label12.Text = "启用日期";
            // 
            // txtHUseMan
            // 
            this.txtHUseMan.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHUseMan.Location = new System.Drawing.Point(387, 142);
            this.txtHUseMan.Name = "txtHUseMan";
            this.txtHUseMan.Size = new System.Drawing.Size(187, 21);
            this.txtHUseMan.TabIndex = 87;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(317, 146);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 86;
            this.label7.Text = "启 用 人";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(40, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 80;
            this.label1.Text = "产品代码";
            // 
            // txtHMaterNumber
            // 
            this.txtHMaterNumber.BackColor = System.Drawing.SystemColors.Control;
            this.txtHMaterNumber.Enabled = false;
            this.txtHMaterNumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHMaterNumber.Location = new System.Drawing.Point(113, 49);
            this.txtHMaterNumber.Name = "txtHMaterNumber";
            this.txtHMaterNumber.ReadOnly = true;
            this.txtHMaterNumber.Size = new System.Drawing.Size(188, 21);
            this.txtHMaterNumber.TabIndex = 81;
            // 
            // cmdHMaterID
            // 
            this.cmdHMaterID.BackColor = System.Drawing.Color.Transparent;
            this.cmdHMaterID.Image = ((System.Drawing.Image)(resources.GetObject("cmdHMaterID.Image")));
            this.cmdHMaterID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.cmdHMaterID.Location = new System.Drawing.Point(555, 47);
            this.cmdHMaterID.Name = "cmdHMaterID";
            this.cmdHMaterID.Size = new System.Drawing.Size(22, 22);
            this.cmdHMaterID.TabIndex = 79;
            this.cmdHMaterID.UseVisualStyleBackColor = false;
            this.cmdHMaterID.Click += new System.EventHandler(this.cmdHMaterID_Click);
            // 
            // txtHRemark
            // 
            this.txtHRemark.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHRemark.Location = new System.Drawing.Point(113, 173);
            this.txtHRemark.Name = "txtHRemark";
            this.txtHRemark.Size = new System.Drawing.Size(760, 21);
            this.txtHRemark.TabIndex = 57;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(40, 177);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 56;
            this.label20.Text = "备    注";
            // 
            // txtHMaterID
            // 
            this.txtHMaterID.BackColor = System.Drawing.Color.Beige;
            this.txtHMaterID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHMaterID.Location = new System.Drawing.Point(387, 49);
            this.txtHMaterID.Name = "txtHMaterID";
            this.txtHMaterID.Size = new System.Drawing.Size(166, 21);
            this.txtHMaterID.TabIndex = 44;
            this.txtHMaterID.Tag = "";
            this.txtHMaterID.TextChanged += new System.EventHandler(this.txtHMaterID_TextChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(317, 53);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 43;
            this.label16.Text = "产    品";
            // 
            // dtpHDate
            // 
            this.dtpHDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpHDate.Location = new System.Drawing.Point(387, 18);
            this.dtpHDate.Name = "dtpHDate";
            this.dtpHDate.Size = new System.Drawing.Size(188, 21);
            this.dtpHDate.TabIndex = 32;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(317, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 31;
            this.label9.Text = "日    期";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(40, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "单 据 号";
            // 
            // txtHBillNo
            // 
            this.txtHBillNo.BackColor = System.Drawing.Color.Beige;
            this.txtHBillNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHBillNo.Location = new System.Drawing.Point(113, 18);
            this.txtHBillNo.Name = "txtHBillNo";
            this.txtHBillNo.Size = new System.Drawing.Size(188, 21);
            this.txtHBillNo.TabIndex = 20;
            // 
            // pic1
            // 
            this.pic1.Location = new System.Drawing.Point(313, 3);
            this.pic1.Name = "pic1";
            this.pic1.Size = new System.Drawing.Size(78, 41);
            this.pic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic1.TabIndex = 36;
            this.pic1.TabStop = false;
            this.pic1.Visible = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Lavender;
            this.panel2.Controls.Add(this.txtHBackDate);
            this.panel2.Controls.Add(this.label33);
            this.panel2.Controls.Add(this.txtHBacker);
            this.panel2.Controls.Add(this.label35);
            this.panel2.Controls.Add(this.txtHDeleteDate);
            this.panel2.Controls.Add(this.label25);
            this.panel2.Controls.Add(this.txtHDeleteMan);
            this.panel2.Controls.Add(this.label27);
            this.panel2.Controls.Add(this.txtHUpDateDate);
            this.panel2.Controls.Add(this.label23);
            this.panel2.Controls.Add(this.txtHUpDater);
            this.panel2.Controls.Add(this.label21);
            this.panel2.Controls.Add(this.txtHCloseDate);
            this.panel2.Controls.Add(this.label19);
            this.panel2.Controls.Add(this.txtHCloseMan);
            this.panel2.Controls.Add(this.label17);
            this.panel2.Controls.Add(this.txtHCheckDate);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.txtHChecker);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.txtHMakeDate);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.txtHMaker);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(41, 649);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(937, 93);
            this.panel2.TabIndex = 32;
            // 
            // txtHBackDate
            // 
            this.txtHBackDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHBackDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHBackDate.Location = new System.Drawing.Point(905, 48);
            this.txtHBackDate.Name = "txtHBackDate";
            this.txtHBackDate.Size = new System.Drawing.Size(98, 15);
            this.txtHBackDate.TabIndex = 23;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.BackColor = System.Drawing.Color.Transparent;
            this.label33.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label33.Location = new System.Drawing.Point(846, 51);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(53, 12);
            this.label33.TabIndex = 22;
            this.label33.Text = "退回日期";
            // 
            // txtHBacker
            // 
            this.txtHBacker.BackColor = System.Drawing.Color.Transparent;
            this.txtHBacker.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHBacker.Location = new System.Drawing.Point(905, 13);
            this.txtHBacker.Name = "txtHBacker";
            this.txtHBacker.Size = new System.Drawing.Size(98, 15);
            this.txtHBacker.TabIndex = 21;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.BackColor = System.Drawing.Color.Transparent;
            this.label35.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label35.Location = new System.Drawing.Point(846, 13);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(41, 12);
            this.label35.TabIndex = 20;
            this.label35.Text = "退回人";
            // 
            // txtHDeleteDate
            // 
            this.txtHDeleteDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHDeleteDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHDeleteDate.Location = new System.Drawing.Point(725, 47);
            this.txtHDeleteDate.Name = "txtHDeleteDate";
            this.txtHDeleteDate.Size = new System.Drawing.Size(98, 15);
            this.txtHDeleteDate.TabIndex = 19;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label25.Location = new System.Drawing.Point(666, 50);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 12);
            this.label25.TabIndex = 18;
            this.label25.Text = "作废日期";
            // 
            // txtHDeleteMan
            // 
            this.txtHDeleteMan.BackColor = System.Drawing.Color.Transparent;
            this.txtHDeleteMan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHDeleteMan.Location = new System.Drawing.Point(725, 12);
            this.txtHDeleteMan.Name = "txtHDeleteMan";
            this.txtHDeleteMan.Size = new System.Drawing.Size(98, 15);
            this.txtHDeleteMan.TabIndex = 17;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label27.Location = new System.Drawing.Point(666, 12);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(41, 12);
            this.label27.TabIndex = 16;
            this.label27.Text = "作废人";
            // 
            // txtHUpDateDate
            // 
            this.txtHUpDateDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHUpDateDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHUpDateDate.Location = new System.Drawing.Point(562, 47);
            this.txtHUpDateDate.Name = "txtHUpDateDate";
            this.txtHUpDateDate.Size = new System.Drawing.Size(98, 15);
            this.txtHUpDateDate.TabIndex = 15;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label23.Location = new System.Drawing.Point(503, 47);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 12);
            this.label23.TabIndex = 14;
            this.label23.Text = "修改日期";
            // 
            // txtHUpDater
            // 
            this.txtHUpDater.BackColor = System.Drawing.Color.Transparent;
            this.txtHUpDater.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHUpDater.Location = new System.Drawing.Point(562, 12);
            this.txtHUpDater.Name = "txtHUpDater";
            this.txtHUpDater.Size = new System.Drawing.Size(98, 15);
            this.txtHUpDater.TabIndex = 13;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label21.Location = new System.Drawing.Point(503, 12);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(41, 12);
            this.label21.TabIndex = 12;
            this.label21.Text = "修改人";
            // 
            // txtHCloseDate
            // 
            this.txtHCloseDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHCloseDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCloseDate.Location = new System.Drawing.Point(397, 47);
            this.txtHCloseDate.Name = "txtHCloseDate";
            this.txtHCloseDate.Size = new System.Drawing.Size(98, 15);
            this.txtHCloseDate.TabIndex = 11;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label19.Location = new System.Drawing.Point(338, 50);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 10;
            this.label19.Text = "关闭日期";
            // 
            // txtHCloseMan
            // 
            this.txtHCloseMan.BackColor = System.Drawing.Color.Transparent;
            this.txtHCloseMan.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCloseMan.Location = new System.Drawing.Point(396, 13);
            this.txtHCloseMan.Name = "txtHCloseMan";
            this.txtHCloseMan.Size = new System.Drawing.Size(98, 15);
            this.txtHCloseMan.TabIndex = 9;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label17.Location = new System.Drawing.Point(338, 16);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(41, 12);
            this.label17.TabIndex = 8;
            this.label17.Text = "关闭人";
            // 
            // txtHCheckDate
            // 
            this.txtHCheckDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHCheckDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHCheckDate.Location = new System.Drawing.Point(234, 47);
            this.txtHCheckDate.Name = "txtHCheckDate";
            this.txtHCheckDate.Size = new System.Drawing.Size(98, 15);
            this.txtHCheckDate.TabIndex = 7;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label15.Location = new System.Drawing.Point(175, 50);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 6;
            this.label15.Text = "审核日期";
            // 
            // txtHChecker
            // 
            this.txtHChecker.BackColor = System.Drawing.Color.Transparent;
            this.txtHChecker.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHChecker.Location = new System.Drawing.Point(234, 13);
            this.txtHChecker.Name = "txtHChecker";
            this.txtHChecker.Size = new System.Drawing.Size(98, 15);
            this.txtHChecker.TabIndex = 5;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label13.Location = new System.Drawing.Point(175, 16);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 4;
            this.label13.Text = "审核人";
            // 
            // txtHMakeDate
            // 
            this.txtHMakeDate.BackColor = System.Drawing.Color.Transparent;
            this.txtHMakeDate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHMakeDate.Location = new System.Drawing.Point(71, 47);
            this.txtHMakeDate.Name = "txtHMakeDate";
            this.txtHMakeDate.Size = new System.Drawing.Size(98, 15);
            this.txtHMakeDate.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label11.Location = new System.Drawing.Point(12, 50);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 2;
            this.label11.Text = "制单日期";
            // 
            // txtHMaker
            // 
            this.txtHMaker.BackColor = System.Drawing.Color.Transparent;
            this.txtHMaker.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtHMaker.Location = new System.Drawing.Point(71, 13);
            this.txtHMaker.Name = "txtHMaker";
            this.txtHMaker.Size = new System.Drawing.Size(98, 15);
            this.txtHMaker.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label8.Location = new System.Drawing.Point(12, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "制单人";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(41, 692);
            this.panel1.TabIndex = 33;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(978, 50);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(39, 692);
            this.panel3.TabIndex = 34;
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.grdMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.grdMain.Location = new System.Drawing.Point(41, 310);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowHeadersWidth = 30;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(937, 320);
            this.grdMain.TabIndex = 44;
            this.grdMain.Scroll += new System.Windows.Forms.ScrollEventHandler(this.grdMain_Scroll);
            this.grdMain.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.grdMain_CellBeginEdit);
            this.grdMain.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellLeave);
            this.grdMain.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellEndEdit);
            this.grdMain.RowHeadersWidthChanged += new System.EventHandler(this.grdMain_RowHeadersWidthChanged);
            this.grdMain.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.grdMain_EditingControlShowing);
            this.grdMain.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.grdMain_ColumnWidthChanged);
            // 
            // grdSum
            // 
            this.grdSum.AllowUserToAddRows = false;
            this.grdSum.AllowUserToDeleteRows = false;
            this.grdSum.BackgroundColor = System.Drawing.Color.Khaki;
            this.grdSum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSum.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grdSum.Location = new System.Drawing.Point(41, 630);
            this.grdSum.Name = "grdSum";
            this.grdSum.ReadOnly = true;
            this.grdSum.RowTemplate.Height = 23;
            this.grdSum.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdSum.Size = new System.Drawing.Size(937, 19);
            this.grdSum.TabIndex = 45;
            // 
            // grdPrint
            // 
            this.grdPrint.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdPrint.Location = new System.Drawing.Point(809, 543);
            this.grdPrint.Name = "grdPrint";
            this.grdPrint.RowTemplate.Height = 23;
            this.grdPrint.Size = new System.Drawing.Size(25, 24);
            this.grdPrint.TabIndex = 46;
            this.grdPrint.Visible = false;
            // 
            // MI_WorkToolBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(1017, 742);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.grdSum);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.P1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.Tool);
            this.Controls.Add(this.grdPrint);
            this.ForeColor = System.Drawing.Color.Black;
            this.KeyPreview = true;
            this.Name = "MI_WorkToolBill";
            this.Text = "单据编辑";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MI_WorkToolBill_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MI_WorkToolBill_Paint);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MI_WorkToolBill_FormClosing);
            this.Resize += new System.EventHandler(this.MI_WorkToolBill_Resize);
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.P1.ResumeLayout(false);
            this.gbUp.ResumeLayout(false);
            this.gbUp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private gregn6Lib.GridppReport Report;
        private System.Windows.Forms.ToolStrip Tool;
        private System.Windows.Forms.ToolStripButton yl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton xz;
        private System.Windows.Forms.ToolStripButton xg;
        private System.Windows.Forms.ToolStripButton sc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton bc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton fq;
        private System.Windows.Forms.ToolStripButton sh;
        private System.Windows.Forms.ToolStripButton qsh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton sz;
        private System.Windows.Forms.ToolStripButton syz;
        private System.Windows.Forms.ToolStripButton xyz;
        private System.Windows.Forms.ToolStripButton mz;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label txtHMaker;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label txtHUpDateDate;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label txtHUpDater;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label txtHCloseDate;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label txtHCloseMan;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label txtHCheckDate;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label txtHChecker;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label txtHMakeDate;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label txtHDeleteDate;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label txtHDeleteMan;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripButton AddRow;
        private System.Windows.Forms.ToolStripButton DelRow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton fz;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton tc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton mrlk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripButton bclk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.PictureBox pic1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.DataGridView grdMain;
        private System.Windows.Forms.DataGridView grdSum;
        private System.Windows.Forms.DataGridView grdPrint;
        private System.Windows.Forms.Label txtHBackDate;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label txtHBacker;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.GroupBox gbUp;
        private System.Windows.Forms.Button cmdHUnitID;
        private System.Windows.Forms.TextBox txtHName;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtHUnitNumber;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtHUnitID;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtHUseMan;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtHMaterNumber;
        private System.Windows.Forms.Button cmdHMaterID;
        private System.Windows.Forms.TextBox txtHRemark;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtHMaterID;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.DateTimePicker dtpHDate;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtHBillNo;
        private System.Windows.Forms.DateTimePicker dtpHUseDate;
        private System.Windows.Forms.ToolStripDropDownButton qt;
        private System.Windows.Forms.ToolStripMenuItem 关闭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 反关闭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem 审核ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 反审核ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem 作废ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 撤销作废ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 隐藏列设置ToolStripMenuItem;
        private System.Windows.Forms.Button cmdHMaterTypeID;
        private System.Windows.Forms.TextBox txtHMaterTypeID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtHUseFlag;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button cmdHCusID;
        private System.Windows.Forms.TextBox txtHMaterNumberByCus;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtHCusID;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkHStandard;

    }
}
