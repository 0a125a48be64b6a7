using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DBUtility;
using BLL;
using Pub_Class;
using DAL;
using Model;
using gregn6Lib;


namespace PlanM
{
    public partial class Gy_ICBomBill_Tmp : System.Windows.Forms.Form
    {
        #region 定义常量
        /// <summary>
        /// ModName is passed as the bill name to the preview dialog and, parsed as a number, to
        /// HX_GetICBillNo.
        /// </summary>
        public string ModName = "3302";
        public string ModCaption = "生产BOM";
        //定义表头列
        public const short HTagCol = 0;
        public const short HSnoCol = 1;

        /// <summary>
        /// Column indices into grdMain. They must stay unique and within 0 to 33, because initGrid
        /// creates 34 columns. HTagCol (0) holds the "*" edit mark.
        /// </summary>
        public const short HMaterIDCol = 2;
        public const short HMaterNumberCol = 3;
        public const short HMaterNameCol = 4;
        public const short HMaterModelCol = 5;
        public const short HChartNumberCol = 6;
        public const short HParentNumberCol = 7;
        public const short HParentNameCol = 8;
        public const short HUnitGroupIDCol = 9;
        public const short HUnitGroupNumberCol = 10;
        public const short HUnitGroupNameCol = 11;
        public const short HUnitIDCol = 12;
        public const short HUnitNumberCol = 13;
        public const short HUnitNameCol = 14;
        public const short HAuxQtyCol = 15;
        public const short HScrapCol = 16;
        public const short HMaterTypeIDCol = 17;
        public const short HMaterTypeCol = 18;
        public const short HNoteCol = 19;

        public const short HWHIDCol = 20;
        public const short HWHNumberCol = 21;
        public const short HWHNameCol = 22;

        public const short HSPIDCol = 23;
        public const short HSPNumberCol = 24;
        public const short HSPNameCol = 25;

        public const short HRemarkCol = 26;

        public const short HSourceInterIDCol = 27;
        public const short HSourceEntryIDCol = 28;
        public const short HSourceBillNoCol = 29;
        public const short HSourceBillTypeCol = 30;
        public const short HRelationQtyCol = 31;
        public const short HRelationMoneyCol = 32;

        public const short HParentIDCol = 33;
        #endregion

        #region 定义变量
        /// <summary>
        /// Set to true after any successful save, delete, check, close or void.
        /// </summary>
        public bool BillChange = false;
        public string ExcelPath;
        public string sSheetName;
        #endregion

        #region 定义类
        /// <summary>
        /// BillOld holds the bill on screen and its id. BillNew is rebuilt on every save.
        /// </summary>
        public DAL.ClsGy_ICBomBill_Tmp BillNew = new DAL.ClsGy_ICBomBill_Tmp();
        public DAL.ClsGy_ICBomBill_Tmp BillOld = new DAL.ClsGy_ICBomBill_Tmp();
        #endregion
        /// <summary>
        /// MRow is the grdExcel row holding the parent item. The sheet needs at least MRow + 1 = 2
        /// rows, or the import throws.
        /// </summary>
        public int MRow = 1;

        /// <summary>
        /// Column indices into grdExcel rows. EMaterNameCol and EMainMaterNumberCol share index 2:
        /// the parent is read from row MRow, and components from row BRow onward.
        /// </summary>
        public int ENoCol = 0;
        public int EMaterNumberCol = 1;
        public int EMaterNameCol = 2;

        public int EQtyCol = 4;
        public int EMainMaterNumberCol = 2;
        public int EMainMaterNameCol = 3;
        public int EVersionCol = 8;

        /// <summary>
        /// First grdExcel row scanned for component lines.
        /// </summary>
        public int BRow = 3;


        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;

        public long KeyID;

        /// <summary>
        /// True only in the new and edit states.
        /// </summary>
        public bool grdStatus;

        /// <summary>
        /// Set while a grdMain cell is in text edit, and null otherwise.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;

        private GridppReport Report;

        Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();

        public Gy_ICBomBill_Tmp()
        {
            InitializeComponent();
        }

        #region 清空单据

        public void Sub_ClearBill()
        {
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(gbUp);

            // A cleared bill starts with the current user as maker and every audit label blank.
            // Sub_OperStatus reads that as unchecked, open and not void.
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

            // initGrid resets the detail grid to 50 empty rows.
            initGrid();
        }

        #endregion

        #region 修改单据
        void Sub_EditBill()
        {
            string sReturn = "";
            // The bill is reloaded before switching to edit; if the load fails, the status stays
            // as it was.
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref sReturn) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }


            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.billEdit;
            Sub_OperStatus();
            // The bill number stays locked in edit mode.
            txtHBillNo.Enabled = false;
        }
        #endregion

        #region 删除单据
        void Sub_DeleteBill()
        {
            string sReturn = "";
            // The bill is reloaded so the check and the delete work on stored state, not on what
            // the screen shows.
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref sReturn) == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            if (BillOld.omodel.HChecker.Trim() != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }

            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (BillOld.DeleteBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == false)
                {
                    MessageBox.Show("删除失败,原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    this.BillChange = true;
                    MessageBox.Show("删除成功", "提示");

                    BillOld = new DAL.ClsGy_ICBomBill_Tmp();

                    // txtHBillNo still shows the deleted bill's number, which Sub_Next and
                    // Sub_Prev use as their reference point.
                    Sub_Next();

                    // An id still at 0 means no next bill was loaded. The previous one is tried
                    // next, and if that also fails the screen is cleared.
                    if (BillOld.omodel.HInterID == 0)
                        Sub_Prev();
                    if (BillOld.omodel.HInterID == 0)
                        Sub_ClearBill();

                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.billShow;
                    Sub_OperStatus();
                }
            }
        }
        #endregion

        #region 保存表格列宽
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        #endregion

        #region 增行
        private void AddRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.AddRow(oSumGrid);
        }
        #endregion

        #region 删行
        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }
        #endregion

        #region 默认列宽
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        #endregion

        private void grdMain_LeaveCell(object sender, EventArgs e)
        {
            oSumGrid.LeaveCell();
        }
        private void grdMain_RowColChange(object sender, EventArgs e)
        {

            if (grdStatus == false)
                return;

            Xt_BaseBillFun.SetSumGrid(oSumGrid);

            if (CheckGridRow(oSumGrid.OldCell.Row) == false)
            {
                ;
            }

        }


        #region 显示单据
        /// <summary>(Re)loads BillOld by its HInterID and shows its header, audit labels and lines.</summary>
        private void Sub_ShowBill()
        {
            DAL.ClsK3_MaterGroup_View oMaterGroup = new DAL.ClsK3_MaterGroup_View();
            DAL.ClsK3_UnitGroup_View oUnitGroup = new DAL.ClsK3_UnitGroup_View();
            DAL.ClsK3_ICBOMGroup_View oBomGroup = new DAL.ClsK3_ICBOMGroup_View();
            DAL.ClsIF_Unit_View oUnit = new DAL.ClsIF_Unit_View();
            DAL.ClsK3_Warehouse_View oWH = new DAL.ClsK3_Warehouse_View();
            DAL.ClsK3_StockPlace_View oSP = new DAL.ClsK3_StockPlace_View();
            if (BillOld.ShowBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == false)
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            Sub_ClearBill();
            Model.ClsGy_ICBomBill_Tmp oMain = BillOld.omodel;
            txtHBillNo.Text = oMain.HBillNo;
            dtpHDate.Value = oMain.HDate;
            txtHMaterID.Text = oMain.HMaterNumber;
            txtHMaterID.Tag = oMain.HMaterID.ToString();
            txtHMaterName.Text = oMain.HMaterName;
            txtHMaterModel.Text = oMain.HMaterModel;
            txtHChartNumber.Text = oMain.HChartNumber;
            txtHUnitID.Text = oMain.HUnitName;
            txtHUnitID.Tag = oMain.HUnitID.ToString();
            txtHUnitGroupID.Text = oUnitGroup.GetInfoByID(oMain.HUnitGroupID) ? oUnitGroup.omodel.HName : "";
            txtHUnitGroupID.Tag = oMain.HUnitGroupID.ToString();
            txtHMaterGroupID.Text = oMaterGroup.GetInfoByID(oMain.HMaterGroupID) ? oMaterGroup.omodel.HNumber : "";
            txtHMaterGroupID.Tag = oMain.HMaterGroupID.ToString();
            txtHParentID.Text = oBomGroup.GetInfoByID(oMain.HParentID) ? oBomGroup.omodel.HName : "";
            txtHParentID.Tag = oMain.HParentID.ToString();
            txtHQty.Text = oMain.HQty.ToString();
            txtHProdRate.Text = oMain.HYield.ToString();
            txtHVersion.Text = oMain.HVersion;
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
                Model.ClsGy_ICBomBillSub_Tmp oSub = BillOld.DetailColl[i];
                DataGridViewCellCollection cells = grdMain.Rows[i].Cells;
                cells[HMaterIDCol].Value = oSub.HMaterID.ToString();
                cells[HMaterNumberCol].Value = oSub.HMaterNumber;
                cells[HMaterNameCol].Value = oSub.HMaterName;
                cells[HMaterModelCol].Value = oSub.HMaterModel;
                cells[HChartNumberCol].Value = oSub.HChartNumber;
                cells[HParentIDCol].Value = oSub.HMaterGroupID.ToString();
                if (oMaterGroup.GetInfoByID(oSub.HMaterGroupID))
                {
                    cells[HParentNumberCol].Value = oMaterGroup.omodel.HNumber;
                    cells[HParentNameCol].Value = oMaterGroup.omodel.HName;
                }
                cells[HUnitGroupIDCol].Value = oSub.HUnitGroupID.ToString();
                if (oUnitGroup.GetInfoByID(oSub.HUnitGroupID))
                {
                    cells[HUnitGroupNumberCol].Value = oUnitGroup.omodel.HNumber;
                    cells[HUnitGroupNameCol].Value = oUnitGroup.omodel.HName;
                }
                cells[HUnitIDCol].Value = oSub.HUnitID.ToString();
                if (oUnit.GetInfoByID(oSub.HUnitID))
                    cells[HUnitNumberCol].Value = oUnit.omodel.HNumber;
                cells[HUnitNameCol].Value = oSub.HUnitName;
                cells[HAuxQtyCol].Value = oSub.HAuxQty;
                cells[HScrapCol].Value = oSub.HScrap;
                cells[HMaterTypeIDCol].Value = oSub.HMaterType.ToString();
                cells[HNoteCol].Value = oSub.HNote;
                cells[HWHIDCol].Value = oSub.HWHID.ToString();
                if (oWH.GetInfoByID(oSub.HWHID))
                {
                    cells[HWHNumberCol].Value = oWH.omodel.HNumber;
                    cells[HWHNameCol].Value = oWH.omodel.HName;
                }
                cells[HSPIDCol].Value = oSub.HSPID.ToString();
                if (oSP.GetInfoByID(oSub.HSPID))
                {
                    cells[HSPNumberCol].Value = oSP.omodel.HNumber;
                    cells[HSPNameCol].Value = oSP.omodel.HName;
                }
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
        #endregion

        #region 放弃单据

        /// <summary>
        /// The prompt appears only in the new and edit states. OK discards by loading the first
        /// bill, and Sub_First starts a new bill when none exists.
        /// </summary>
        void Sub_AbandonBill()
        {
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.billNew || BillStatus == Pub_Class.ClsPub.Enum_BillStatus.billEdit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }

            }
        }
        #endregion

        private void Gy_ICBomBill_Tmp_Paint(object sender, PaintEventArgs e)
        {
            // Draws a gray underline beneath each audit label in panel2.
            Graphics g = panel2.CreateGraphics();
            Pen p = new Pen(Color.Gray);
            p.Width = 1;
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
            p.Dispose();
            g.Dispose();
        }

        #region 调整控件位置

        void Sub_ControlLocation()
        {
        }
        #endregion

        private void Gy_ICBomBill_Tmp_Load(object sender, EventArgs e)
        {
            this.dtpHDate.Value = DateTime.Today;

            // oSumGrid must have its grids before initGrid calls initGridLast, which first happens
            // on the timer tick.
            oSumGrid.NoCol = Gy_ICBomBill_Tmp.HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        #region 首张单据
        void Sub_First()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.billShow;

            // BillOld is replaced before fetching, unlike Sub_Prev and Sub_Next, which reuse it.
            BillOld = new DAL.ClsGy_ICBomBill_Tmp();

            if (BillOld.GetFirstBill(ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                //显示单据内容
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }
        #endregion

        #region 上张单据
        void Sub_Prev()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.billShow;

            // Moves relative to the bill number on screen, so txtHBillNo must still show the
            // current bill.
            if (BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text) == true)
            {
                //显示单据内容
                Sub_ShowBill();
            }
        }
        #endregion

        #region 下张单据
        void Sub_Next()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.billShow;

            if (BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text) == true)
            {
                //显示单据内容
                Sub_ShowBill();
            }
        }
        #endregion

        #region 末张单据
        void Sub_Last()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.billShow;

            BillOld = new DAL.ClsGy_ICBomBill_Tmp();

            if (BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                //显示单据内容
                Sub_ShowBill();
            }
        }
        #endregion

        #region 审核单据
        void Sub_CheckBill()
        {
            //审核单据
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                // On success the labels are set from the current user and BillOld's date without
                // reloading. Sub_OperStatus then recomputes the buttons from those labels.
                this.BillChange = true;
                txtHChecker.Text = Pub_Class.ClsPub.CurUserName;
                txtHCheckDate.Text = BillOld.omodel.HCheckDate;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region 反审单据
        void Sub_AbandonCheck()
        {
            //反审单据
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                this.BillChange = true;
                // Clearing the labels is what lets Sub_OperStatus offer checking and editing
                // again.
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

        #region 关闭单据
        void Sub_CloseBill()
        {
            //关闭单据
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                this.BillChange = true;
                txtHCloseMan.Text = Pub_Class.ClsPub.CurUserName;
                txtHCloseDate.Text = BillOld.omodel.HCloseDate;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region 恢复单据
        void Sub_Cancel()
        {
            //恢复单据
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                this.BillChange = true;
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

        #region 作废单据
        void Sub_Cancelltion()
        {
            //作废单据
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                this.BillChange = true;
                txtHDeleteMan.Text = Pub_Class.ClsPub.CurUserName;
                txtHDeleteDate.Text = BillOld.omodel.HDeleteDate;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region 恢复作废单据
        void Sub_AbandonCancelltion()
        {
            //恢复作废单据
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo) == true)
            {
                this.BillChange = true;
                txtHDeleteMan.Text = "";
                txtHDeleteDate.Text = "";
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("反作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        #endregion

        #region 工具栏事件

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

        private void Gy_ICBomBill_Tmp_Resize(object sender, EventArgs e)
        {
        }
        #region 锁定文本
        /// <summary>
        /// gbUp's enabled state covers every header input. The grid only changes colour here;
        /// whether it accepts keys depends on grdStatus.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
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
        #endregion

        /// <summary>
        /// Keeps the header and lines on screen and gives them only a fresh number, maker and make
        /// date, so the next save adds a new bill with the same content.
        /// </summary>
        private void Sub_CopyBill()
        {
            SQLHelper.ClsCNK3 oSql = new SQLHelper.ClsCNK3();

            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.billNew;
            Sub_OperStatus();
            // The procedure must return at least one row, or Rows[0] throws.
            System.Data.DataSet ods = oSql.RunProcReturn("exec HX_GetICBillNo 1," + Pub_Class.ClsPub.isLong(ModName).ToString(), "t_billcodeby");
            this.txtHBillNo.Text = ods.Tables[0].Rows[0][0].ToString().Trim();
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();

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
        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }

        #region 计时器事件
        private void timer1_Tick(object sender, EventArgs e)
        {
            // timer1 starts enabled from the designer and is switched off first, so this setup
            // runs only once, after Load has wired oSumGrid.
            timer1.Enabled = false;
            Sub_ControlLocation();
            // A status of billShow at the first tick shows a bill; any other status starts a new
            // one.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.billShow)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }


            Xt_BaseBillFun.SetSumGrid(oSumGrid);

        }
        #endregion
        private void Gy_ICBomBill_Tmp_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.billNew;
            // Column widths are saved on every close.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        #region 新增单据
        /// <summary>
        /// Both objects are replaced so the next save takes the add path with no old id.
        /// </summary>
        void Sub_AddBill()
        {
            BillNew = new DAL.ClsGy_ICBomBill_Tmp();
            BillOld = new DAL.ClsGy_ICBomBill_Tmp();

            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.billNew;
            // Sub_OperStatus enables gbUp first; Focus has no effect on a disabled control.
            Sub_OperStatus();
            // Sub_ClearBill is given gbUp, which holds txtHBillNo, so the new number is written
            // only after it.
            Sub_ClearBill();
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }
        #endregion

        #region 单据状态
        /// <summary>
        /// Buttons follow BillStatus. In the show state they also depend on the checker, close and
        /// void labels, so those must be filled before this runs.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case Pub_Class.ClsPub.Enum_BillStatus.billShow:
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



                    // Unchecked: check, edit and delete are allowed. Checked and open: uncheck or
                    // close, but no edit. Otherwise (closed): only restore.
                    if (this.txtHChecker.Text.Trim() == "")
                    {
                        //审核
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        gb.Enabled = false;
                        hf.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if (this.txtHCloseMan.Text.Trim() == "" //关闭
                          && this.txtHChecker.Text.Trim() != "") //反审
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        gb.Enabled = true;
                        hf.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        // Image.FromFile throws if the picture under AppPath/Pic is missing.
                        if (pic1.Image != null) pic1.Image.Dispose();
                        pic1.Image = System.Drawing.Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg");
                    }
                    else
                    {
                        //恢复
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        gb.Enabled = false;
                        hf.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        if (pic1.Image != null) pic1.Image.Dispose();
                        pic1.Image = System.Drawing.Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg");
                    }

                    // This runs after the checked/closed block and overrides it. A voided bill
                    // disables edit, delete, check and close, whatever its check state.
                    if (this.txtHDeleteMan.Text.Trim() == "")
                    {
                        //作废
                        zf.Enabled = true;
                        zc.Enabled = false;
                    }
                    else
                    {
                        //正常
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
                        if (pic1.Image != null) pic1.Image.Dispose();
                        pic1.Image = System.Drawing.Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }

                    //文本框锁定
                    Sub_LrtextStatus(false);

                    // With grdStatus false, Sub_GridKey and grdMain_RowColChange return at once.
                    this.grdStatus = false;
                    break;
                case Pub_Class.ClsPub.Enum_BillStatus.billEdit:
                    yl.Enabled = false;
                    xz.Enabled = false;
                    xg.Enabled = false;
                    sc.Enabled = false;
                    AddRow.Enabled = true;
                    DelRow.Enabled = true;
                    bc.Enabled = true;
                    fq.Enabled = true;
                    //审核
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
                    //文本框锁定
                    Sub_LrtextStatus(true);

                    this.grdStatus = true;
                    fz.Enabled = false;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
                // Same button set as billEdit.
                case Pub_Class.ClsPub.Enum_BillStatus.billNew:
                    yl.Enabled = false;
                    xz.Enabled = false;
                    xg.Enabled = false;
                    sc.Enabled = false;
                    AddRow.Enabled = true;
                    DelRow.Enabled = true;
                    bc.Enabled = true;
                    fq.Enabled = true;
                    //审核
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
                    //文本框锁定
                    Sub_LrtextStatus(true);

                    this.grdStatus = true;
                    fz.Enabled = false;
                    pic1.Visible = false;
                    pic1.Image = null;
                    break;
            }
        }

        #endregion



        #region 允许存盘
        /// <summary>
        /// Header checks run in this order and stop at the first failure with a message. Ids are
        /// kept as strings in the text boxes' Tag, and "0", the designer default, means nothing
        /// chosen.
        /// </summary>
        bool Sub_AllowSave()
        {
            //取出字段

            if (Pub_Class.ClsPub.isLong(txtHParentID.Tag) == 0)
            {
                MessageBox.Show("BOM组别不存在！", "提示");
                return false;
            }
            if (Pub_Class.ClsPub.isLong(txtHUnitGroupID.Tag) == 0)
            {
                MessageBox.Show("计量单位组不存在！", "提示");
                return false;
            }
            if (Pub_Class.ClsPub.isLong(txtHUnitID.Tag) == 0)
            {
                MessageBox.Show("计量单位不存在！", "提示");
                return false;
            }

            if (Pub_Class.ClsPub.isLong(txtHMaterGroupID.Tag) == 0)
            {
                MessageBox.Show("物料上级组不存在！", "提示");
                return false;
            }

            if (Pub_Class.ClsPub.isStrNull(txtHChartNumber.Text) == "")
            {
                MessageBox.Show("图号不存在！", "提示");
                return false;
            }
            DAL.ClsIF_Material_View oMaterial = new DAL.ClsIF_Material_View();

            // The same '.' rule is applied to each detail row's chart number when saving.
            if (oMaterial.AllowNumber(txtHChartNumber.Text) == false)
            {
                MessageBox.Show("物料短代码中存在【.】符号！不能保存", "提示");
                return false;
            }

            if (BillNew.IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID) == true)
            {
                //存在重复单据
                MessageBox.Show("单据号重复！", "提示");
                return false;
            }
            return true;
        }
        #endregion
        #region 保存单据
        bool Sub_SaveBill()
        {
            // Moving focus off grdMain ends any open cell edit, so the value being typed is in its
            // cell before the rows are read.
            lblCaption.Focus();

            Model.ClsGy_ICBomBillSub_Tmp oSubModel = new Model.ClsGy_ICBomBillSub_Tmp();
            DAL.ClsIF_Material_View oItem = new DAL.ClsIF_Material_View();

            bool vBool;

            // A fresh BillNew per attempt keeps header values and DetailColl from an earlier
            // failed save out of this one.
            BillNew = new DAL.ClsGy_ICBomBill_Tmp();


            if (Sub_AllowSave() == false) return false;

            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.billEdit)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;

            BillNew.omodel.HYear = 2011;
            BillNew.omodel.HPeriod = 1;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HRemark = txtHRemark.Text.Trim();
            // HBomNumber and HBillNo both come from txtHBillNo; only HBillNo is trimmed.
            BillNew.omodel.HBomNumber = Pub_Class.ClsPub.isStrNull(txtHBillNo.Text);


            #region  表头

            BillNew.omodel.HDataInStatus = "";
            BillNew.omodel.HVersion = Pub_Class.ClsPub.isStrNull(txtHVersion.Text);


            BillNew.omodel.HMaterID = Pub_Class.ClsPub.isLong(txtHMaterID.Tag);
            BillNew.omodel.HMaterNumber = Pub_Class.ClsPub.isStrNull(txtHMaterID.Text);
            BillNew.omodel.HMaterName = Pub_Class.ClsPub.isStrNull(txtHMaterName.Text);
            BillNew.omodel.HMaterModel = Pub_Class.ClsPub.isStrNull(txtHMaterModel.Text);

            BillNew.omodel.HUnitID = Pub_Class.ClsPub.isLong(txtHUnitID.Tag);
            BillNew.omodel.HUnitName = Pub_Class.ClsPub.isStrNull(txtHUnitID.Text);

            BillNew.omodel.HQty = Pub_Class.ClsPub.isDoule(txtHQty.Text);
            BillNew.omodel.HYield = Pub_Class.ClsPub.isDoule(txtHProdRate.Text);
            BillNew.omodel.HChartNumber = Pub_Class.ClsPub.isStrNull(txtHChartNumber.Text);
            BillNew.omodel.HMaterGroupID = Pub_Class.ClsPub.isLong(txtHMaterGroupID.Tag);
            BillNew.omodel.HParentID = Pub_Class.ClsPub.isLong(txtHParentID.Tag);
            BillNew.omodel.HUnitGroupID = Pub_Class.ClsPub.isLong(txtHUnitGroupID.Tag);

            #endregion
            #region 存储明细


            //取出表身字段
            BillNew.DetailColl = new List<Model.ClsGy_ICBomBillSub_Tmp>();

            for (int I = 0; I <= grdMain.RowCount - 1; I++)
            {
                // Rows with a blank material number are skipped. Every other row must pass each
                // check below, or nothing is saved.
                if (Pub_Class.ClsPub.isStrNull(grdMain.Rows[I].Cells[HMaterNumberCol].Value) != "")
                {
                    oSubModel = new Model.ClsGy_ICBomBillSub_Tmp();

                    // HEntryID is the grid row position plus one, so skipped blank rows leave
                    // gaps. Materials in rows 0 and 2 give entries 1 and 3.
                    oSubModel.HEntryID = I + 1;
                    oSubModel.HMaterID = Pub_Class.ClsPub.isLong(grdMain.Rows[I].Cells[HMaterIDCol].Value);
                    oSubModel.HMaterNumber = Pub_Class.ClsPub.isStrNull(grdMain.Rows[I].Cells[HMaterNumberCol].Value);
                    oSubModel.HMaterName = Pub_Class.ClsPub.isStrNull(grdMain.Rows[I].Cells[HMaterNameCol].Value);
                    oSubModel.HMaterModel = Pub_Class.ClsPub.isStrNull(grdMain.Rows[I].Cells[HMaterModelCol].Value);

                    oSubModel.HUnitID = Pub_Class.ClsPub.isLong(grdMain.Rows[I].Cells[HUnitIDCol].Value);
                    // Imported rows whose material was not found carry unit id "0", so saving
                    // stops here until a unit is chosen for them.
                    if (oSubModel.HUnitID == 0)
                    {
                        MessageBox.Show("第" + Pub_Class.ClsPub.isStrNull(I + 1) + "行，计量单位没有选择！");
                        return false;
                    }

                    oSubModel.HUnitName = Pub_Class.ClsPub.isStrNull(grdMain.Rows[I].Cells[HUnitNameCol].Value);

                    oSubModel.HUnitGroupID = Pub_Class.ClsPub.isLong(grdMain.Rows[I].Cells[HUnitGroupIDCol].Value);
                    if (oSubModel.HUnitGroupID == 0)
                    {
                        MessageBox.Show("第" + Pub_Class.ClsPub.isStrNull(I + 1) + "行，计量单位组没有选择！");
                        return false;
                    }

                    oSubModel.HAuxQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[I].Cells[HAuxQtyCol].Value);
                    oSubModel.HScrap = Pub_Class.ClsPub.isDoule(grdMain.Rows[I].Cells[HScrapCol].Value);

                    oSubModel.HMaterType = Pub_Class.ClsPub.isLong(grdMain.Rows[I].Cells[HMaterTypeIDCol].Value);

                    oSubModel.HMaterGroupID = Pub_Class.ClsPub.isLong(grdMain.Rows[I].Cells[HParentIDCol].Value);

                    if (oSubModel.HMaterGroupID == 0)
                    {
                        MessageBox.Show("第" + Pub_Class.ClsPub.isStrNull(I + 1) + "行，物料上级组没有选择！");
                        return false;
                    }

                    oSubModel.HChartNumber = Pub_Class.ClsPub.isStrNull(grdMain.Rows[I].Cells[HChartNumberCol].Value);
                    vBool = oItem.AllowNumber(oSubModel.HChartNumber);

                    if (vBool == false)
                    {
                        MessageBox.Show("第" + Pub_Class.ClsPub.isStrNull(I + 1) + "行，图号中存在【.】！");
                        return false;
                    }

                    oSubModel.HWHID = Pub_Class.ClsPub.isLong(grdMain.Rows[I].Cells[HWHIDCol].Value);

                    oSubModel.HSPID = Pub_Class.ClsPub.isLong(grdMain.Rows[I].Cells[HSPIDCol].Value);
                    oSubModel.HNote = Pub_Class.ClsPub.isStrNull(grdMain.Rows[I].Cells[HNoteCol].Value);

                    oSubModel.HRemark = Pub_Class.ClsPub.isStrNull(grdMain.Rows[I].Cells[HRemarkCol].Value);
                    oSubModel.HSourceInterID = Pub_Class.ClsPub.isLong(grdMain.Rows[I].Cells[HSourceInterIDCol].Value);
                    oSubModel.HSourceEntryID = Pub_Class.ClsPub.isLong(grdMain.Rows[I].Cells[HSourceEntryIDCol].Value);
                    oSubModel.HSourceBillType = Pub_Class.ClsPub.isStrNull(grdMain.Rows[I].Cells[HSourceBillTypeCol].Value);
                    oSubModel.HSourceBillNo = Pub_Class.ClsPub.isStrNull(grdMain.Rows[I].Cells[HSourceBillNoCol].Value);
                    oSubModel.HRelationQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[I].Cells[HRelationQtyCol].Value);
                    oSubModel.HRelationMoney = Pub_Class.ClsPub.isDoule(grdMain.Rows[I].Cells[HRelationMoneyCol].Value);

                    BillNew.DetailColl.Add(oSubModel);
                }
            }
            #endregion
            // The add path runs only for billNew; any other status modifies the bill by the id set
            // above.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.billNew)
            {
                vBool = BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
            }
            else
            {
                vBool = BillNew.ModifyBill(BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
            }

            if (vBool == true)
            {
                this.BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.billNew)
                {
                    //如果是新生成单据则进入单据内容显示，是修改单据则保持不变
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.billShow;
                    // BillOld takes the new bill's id so the form now refers to the saved record.
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.billEdit)
                {
                    // After an edit only the status changes; the screen keeps what was typed.
                    BillStatus = Pub_Class.ClsPub.Enum_BillStatus.billShow;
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
        #endregion

        #region 格式化单据
        void initGrid()
        {
            //设置默认宽度
            grdMain.ColumnCount = 34;

            // ColumnCount is set before initGridFst and equals HParentIDCol + 1: 33 + 1 = 34.
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);

            //设置行数
            grdMain.RowCount = 50;

            #region 设置标题

            grdMain.Columns[Gy_ICBomBill_Tmp.HMaterIDCol].HeaderText = "物料ID";
            grdMain.Columns[Gy_ICBomBill_Tmp.HMaterNumberCol].HeaderText = "物料代码";
            grdMain.Columns[Gy_ICBomBill_Tmp.HMaterNameCol].HeaderText = "物料名称";
            grdMain.Columns[Gy_ICBomBill_Tmp.HMaterModelCol].HeaderText = "规格型号";

            grdMain.Columns[Gy_ICBomBill_Tmp.HParentIDCol].HeaderText = "上级组ID";
            grdMain.Columns[Gy_ICBomBill_Tmp.HParentNumberCol].HeaderText = "上级组";

            grdMain.Columns[Gy_ICBomBill_Tmp.HChartNumberCol].HeaderText = "图号";
            grdMain.Columns[Gy_ICBomBill_Tmp.HUnitGroupIDCol].HeaderText = "单位组ID";
            grdMain.Columns[Gy_ICBomBill_Tmp.HUnitGroupNumberCol].HeaderText = "单位组代码";
            grdMain.Columns[Gy_ICBomBill_Tmp.HUnitGroupNameCol].HeaderText = "单位组名称";

            grdMain.Columns[Gy_ICBomBill_Tmp.HUnitIDCol].HeaderText = "单位ID";
            grdMain.Columns[Gy_ICBomBill_Tmp.HUnitNumberCol].HeaderText = "单位代码";
            grdMain.Columns[Gy_ICBomBill_Tmp.HUnitNameCol].HeaderText = "单位名称";
            grdMain.Columns[Gy_ICBomBill_Tmp.HAuxQtyCol].HeaderText = "用量";
            grdMain.Columns[Gy_ICBomBill_Tmp.HScrapCol].HeaderText = "损耗率";

            grdMain.Columns[Gy_ICBomBill_Tmp.HMaterTypeIDCol].HeaderText = "物料类型ID";
            grdMain.Columns[Gy_ICBomBill_Tmp.HMaterTypeCol].HeaderText = "物料类型";
            grdMain.Columns[Gy_ICBomBill_Tmp.HNoteCol].HeaderText = "描述";



            grdMain.Columns[Gy_ICBomBill_Tmp.HParentNameCol].HeaderText = "上级组名称";

            grdMain.Columns[Gy_ICBomBill_Tmp.HWHNumberCol].HeaderText = "仓库代码";

            grdMain.Columns[Gy_ICBomBill_Tmp.HWHNameCol].HeaderText = "仓库名称";

            grdMain.Columns[Gy_ICBomBill_Tmp.HSPNumberCol].HeaderText = "仓位代码";

            grdMain.Columns[Gy_ICBomBill_Tmp.HSPNameCol].HeaderText = "仓位名称";

            grdMain.Columns[Gy_ICBomBill_Tmp.HSnoCol].HeaderText = "序号";

            grdMain.Columns[Gy_ICBomBill_Tmp.HRemarkCol].HeaderText = "备注";

            grdMain.Columns[Gy_ICBomBill_Tmp.HSourceInterIDCol].HeaderText = "源单主内码";
            grdMain.Columns[Gy_ICBomBill_Tmp.HSourceBillNoCol].HeaderText = "源单单号";
            grdMain.Columns[Gy_ICBomBill_Tmp.HSourceEntryIDCol].HeaderText = "源单子内码";
            grdMain.Columns[Gy_ICBomBill_Tmp.HSourceBillTypeCol].HeaderText = "源单类型";
            grdMain.Columns[Gy_ICBomBill_Tmp.HRelationQtyCol].HeaderText = "关联数量";
            grdMain.Columns[Gy_ICBomBill_Tmp.HRelationMoneyCol].HeaderText = "关联金额";



            #endregion

            //隐藏不显示
            grdMain.Columns[Gy_ICBomBill_Tmp.HTagCol].Visible = false;
            grdMain.Columns[Gy_ICBomBill_Tmp.HMaterIDCol].Visible = false;
            grdMain.Columns[Gy_ICBomBill_Tmp.HUnitIDCol].Visible = false;
            grdMain.Columns[Gy_ICBomBill_Tmp.HSPIDCol].Visible = false;
            grdMain.Columns[Gy_ICBomBill_Tmp.HWHIDCol].Visible = false;
            grdMain.Columns[Gy_ICBomBill_Tmp.HUnitNumberCol].Visible = false;
            //隐藏单位组
            grdMain.Columns[Gy_ICBomBill_Tmp.HUnitGroupIDCol].Visible = false;
            grdMain.Columns[Gy_ICBomBill_Tmp.HUnitGroupNumberCol].Visible = false;

            grdMain.Columns[Gy_ICBomBill_Tmp.HMaterTypeIDCol].Visible = false;
            grdMain.Columns[Gy_ICBomBill_Tmp.HMaterTypeCol].Visible = false;

            //隐藏上级组
            grdMain.Columns[Gy_ICBomBill_Tmp.HParentIDCol].Visible = false;

            //隐藏其他
            grdMain.Columns[Gy_ICBomBill_Tmp.HSourceInterIDCol].Visible = false;
            grdMain.Columns[Gy_ICBomBill_Tmp.HSourceEntryIDCol].Visible = false;
            grdMain.Columns[Gy_ICBomBill_Tmp.HSourceBillTypeCol].Visible = false;
            grdMain.Columns[Gy_ICBomBill_Tmp.HRelationQtyCol].Visible = false;
            grdMain.Columns[Gy_ICBomBill_Tmp.HRelationMoneyCol].Visible = false;
            grdMain.Columns[Gy_ICBomBill_Tmp.HSourceBillNoCol].Visible = false;

            #region 设置表格属性
            string sAllowCols, sSumCols;
            // Only these columns take input; with the constants the list is
            // "15,3,5,14,11,18,7,24,21,16,19,26".
            sAllowCols = Gy_ICBomBill_Tmp.HAuxQtyCol.ToString() + "," + Gy_ICBomBill_Tmp.HMaterNumberCol.ToString() + ","
                + Gy_ICBomBill_Tmp.HMaterModelCol.ToString() + "," + Gy_ICBomBill_Tmp.HUnitNameCol.ToString() + ","
                + Gy_ICBomBill_Tmp.HUnitGroupNameCol.ToString() + "," + Gy_ICBomBill_Tmp.HMaterTypeCol.ToString() + ","
                + Gy_ICBomBill_Tmp.HParentNumberCol.ToString() + "," + Gy_ICBomBill_Tmp.HSPNumberCol.ToString() + ","
                + Gy_ICBomBill_Tmp.HWHNumberCol.ToString() + "," + Gy_ICBomBill_Tmp.HScrapCol.ToString() + ","
                + Gy_ICBomBill_Tmp.HNoteCol.ToString() + "," + Gy_ICBomBill_Tmp.HRemarkCol.ToString();
            // Only HAuxQtyCol, "15", is summed.
            sSumCols = Gy_ICBomBill_Tmp.HAuxQtyCol.ToString();

            Xt_BaseBillFun.initGridLast(sAllowCols, sSumCols, oSumGrid);
            #endregion

            //显示导入的Excel表格
            Xt_BaseBillFun.initGridList(grdExcel, this.Name + "1");
        }

        #endregion

        #region 获取当前对象的单元值
        void RowCount(int sRow,int sTag)
        {

        }
        #endregion

        #region 校验单元格
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            int vRow = oCell.Row;
            int vCol = oCell.Col;

            if (vCol == Gy_ICBomBill_Tmp.HMaterNumberCol)
            {
                return false;
            }

            if (vCol == Gy_ICBomBill_Tmp.HUnitIDCol)
            {
                return false;
            }


            //打 * 号
            grdMain.Rows[vRow].Cells[Gy_ICBomBill_Tmp.HTagCol].Value = "*";

            oSumGrid.EditStatus = false;
            return true;
        }
        #endregion

        #region 校验单元行是否空行
        bool IsNullRow(int Row)
        {
            return Xt_BaseBillFun.IsNullRow(Row, Gy_ICBomBill_Tmp.HMaterIDCol, grdMain);
        }
        #endregion

        #region 校验单元格
        bool CheckGridRow(int Row)
        {
            //取出行中的所有字段
            Pub_Class.Cell vCell = new Pub_Class.Cell();
            int I;
            for (I = 0; I <= grdMain.ColumnCount - 1; I++)
            {
                vCell.Row = Row;
                vCell.Col = I;
            }

            return true;
        }
        #endregion

        #region 处理单元格事件

        void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {


            DAL.ClsIF_Material_View oMaterial = new DAL.ClsIF_Material_View();
            DAL.ClsIF_Unit_View oUnit = new DAL.ClsIF_Unit_View();
            DAL.ClsK3_UnitGroup_View oUnitGroup = new DAL.ClsK3_UnitGroup_View();
            DAL.ClsK3_MaterGroup_View oMaterGroup = new DAL.ClsK3_MaterGroup_View();
            DAL.ClsK3_MaterType_View oMaterType = new DAL.ClsK3_MaterType_View();
            DAL.ClsK3_Warehouse_View oWH = new DAL.ClsK3_Warehouse_View();
            DAL.ClsK3_StockPlace_View oSP = new DAL.ClsK3_StockPlace_View();
            bool vBool;
            int I;
            // Keys do nothing while grdStatus is false, which is the show state.
            if (grdStatus == false)
                return;

            oSumGrid.EditStatus = true;

            switch (sKeyCode)
            {
                case 118://F7的键值是118

                    switch (sCol)
                    {
                        case HMaterNumberCol:

                            // Typed text is copied into the cell first so the lookup filters on
                            // it. An empty editor keeps the cell's previous value as the filter.
                            if (oEdit.Text.Trim() != "")
                            {
                                grdMain.Rows[sRow].Cells[HMaterNumberCol].Value = oEdit.Text;
                            }

                            oMaterial.WherePart = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HMaterNumberCol].Value);

                            vBool = oMaterial.RefreshView();
                            if (vBool == true)
                            {
                                vBool = oMaterial.GetInfoByID(oMaterial.omodel.HItemID);
                                if (vBool == true)
                                {
                                    grdMain.Rows[sRow].Cells[HMaterIDCol].Value = oMaterial.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HMaterNumberCol].Value = oMaterial.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HMaterNameCol].Value = oMaterial.omodel.HName;
                                    grdMain.Rows[sRow].Cells[HMaterModelCol].Value = oMaterial.omodel.HModel;


                                    //单位
                                    vBool = oUnit.GetInfoByID(oMaterial.omodel.HUnitID);
                                    if (vBool == true)
                                    {
                                        grdMain.Rows[sRow].Cells[HUnitIDCol].Value = oUnit.omodel.HItemID.ToString();
                                        grdMain.Rows[sRow].Cells[HUnitNumberCol].Value = oUnit.omodel.HNumber;
                                        grdMain.Rows[sRow].Cells[HUnitNameCol].Value = oUnit.omodel.HName;

                                    }
                                    else
                                    {
                                        grdMain.Rows[sRow].Cells[HUnitIDCol].Value = "";
                                        grdMain.Rows[sRow].Cells[HUnitNumberCol].Value = "";
                                        grdMain.Rows[sRow].Cells[HUnitNameCol].Value = "";
                                    }

                                    //单位组
                                    vBool = oUnitGroup.GetInfoByID(oMaterial.omodel.HUnitGroupID);
                                    if (vBool == true)
                                    {
                                        grdMain.Rows[sRow].Cells[HUnitGroupIDCol].Value = oUnitGroup.omodel.HItemID.ToString();
                                        grdMain.Rows[sRow].Cells[HUnitGroupNumberCol].Value = oUnitGroup.omodel.HNumber;
                                        grdMain.Rows[sRow].Cells[HUnitGroupNameCol].Value = oUnitGroup.omodel.HName;
                                    }
                                    else
                                    {
                                        grdMain.Rows[sRow].Cells[HUnitGroupIDCol].Value = "0";
                                        grdMain.Rows[sRow].Cells[HUnitGroupNumberCol].Value = "";
                                        grdMain.Rows[sRow].Cells[HUnitGroupNameCol].Value = "";
                                    }

                                    //上级组
                                    vBool = oMaterGroup.GetInfoByID(oMaterial.omodel.HParentID);
                                    if (vBool == true)
                                    {
                                        grdMain.Rows[sRow].Cells[HParentIDCol].Value = oMaterGroup.omodel.HItemID.ToString();
                                        grdMain.Rows[sRow].Cells[HParentNumberCol].Value = oMaterGroup.omodel.HNumber;
                                        grdMain.Rows[sRow].Cells[HParentNameCol].Value = oMaterGroup.omodel.HName;
                                    }
                                    else
                                    {
                                        grdMain.Rows[sRow].Cells[HParentIDCol].Value = "0";
                                        grdMain.Rows[sRow].Cells[HParentNumberCol].Value = "";
                                        grdMain.Rows[sRow].Cells[HParentNameCol].Value = "";
                                    }
                                }
                            }

                            // Ending the edit writes the editing control's text back into the
                            // cell. The control is set to the looked-up value so what was typed
                            // does not overwrite the pick.
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HMaterNumberCol].Value);

                            break;
                        case Gy_ICBomBill_Tmp.HUnitNameCol:
                            oUnit.WherePart = "";
                            vBool = oUnit.RefreshView();
                            if (vBool == true)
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
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HUnitNameCol].Value);
                            break;
                        case Gy_ICBomBill_Tmp.HMaterTypeCol:

                            ClsBaseSelect_K3.SetGridByErpCls_K3(grdMain, sRow, HMaterTypeIDCol, HMaterTypeCol);
                            break;
                        case Gy_ICBomBill_Tmp.HParentNumberCol:

                            oMaterGroup.WherePart = "";
                            ClsBaseSelect_K3.SetGridByMaterGroup_K3(grdMain, sRow, HParentIDCol, HParentNumberCol, HParentNameCol);
                            if (Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HMaterNumberCol].Value) != ""
                                && Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HParentNumberCol].Value) != "")
                            {
                                // The material number is rebuilt as group number, '.', chart
                                // number, but only when both the material number and the new group
                                // number are non-empty. Group "01.02" with chart "A。12" gives
                                // "01.02.A。12".
                                grdMain.Rows[sRow].Cells[HMaterNumberCol].Value = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HParentNumberCol].Value)
                                                                                + "." + Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HChartNumberCol].Value);

                            }

                            oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HParentNumberCol].Value);

                            break;
                        case Gy_ICBomBill_Tmp.HUnitGroupNameCol:
                            vBool = oUnitGroup.RefreshView();
                            if (vBool == true)
                            {
                                vBool = oUnitGroup.GetInfoByID(oUnitGroup.oModel.HItemID);
                                if (vBool == true)
                                {
                                    grdMain.Rows[sRow].Cells[HUnitGroupIDCol].Value = oUnitGroup.omodel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HUnitGroupNumberCol].Value = oUnitGroup.omodel.HNumber;
                                    grdMain.Rows[sRow].Cells[HUnitGroupNameCol].Value = oUnitGroup.omodel.HName;
                                    grdMain.Rows[sRow].Cells[HUnitIDCol].Value = oUnitGroup.omodel.HUnitID.ToString();
                                    grdMain.Rows[sRow].Cells[HUnitNameCol].Value = oUnitGroup.omodel.HUnitName;

                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HUnitGroupIDCol].Value = "0";
                                    grdMain.Rows[sRow].Cells[HUnitGroupNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HUnitGroupNameCol].Value = "";

                                    grdMain.Rows[sRow].Cells[HUnitIDCol].Value = "0";
                                    grdMain.Rows[sRow].Cells[HUnitNameCol].Value = "";
                                }
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HUnitGroupIDCol].Value = "0";
                                grdMain.Rows[sRow].Cells[HUnitGroupNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HUnitGroupNameCol].Value = "";

                                grdMain.Rows[sRow].Cells[HUnitIDCol].Value = "0";
                                grdMain.Rows[sRow].Cells[HUnitNameCol].Value = "";
                            }
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HUnitGroupNameCol].Value);
                            break;
                        case Gy_ICBomBill_Tmp.HWHNumberCol:
                            oWH.WherePart = "";
                            vBool = oWH.RefreshView();
                            if (vBool == true)
                            {
                                grdMain.Rows[sRow].Cells[HWHIDCol].Value = oWH.oModel.HItemID.ToString();
                                grdMain.Rows[sRow].Cells[HWHNumberCol].Value = oWH.oModel.HNumber;
                                grdMain.Rows[sRow].Cells[HWHNameCol].Value = oWH.oModel.HName;
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HWHIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HWHNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HWHNameCol].Value = "";
                            }
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HWHNumberCol].Value);
                            break;
                        case Gy_ICBomBill_Tmp.HSPNumberCol:

                            // Stock places are looked up for the warehouse id already in the row,
                            // so the warehouse is chosen first.
                            ClsBaseSelect_K3.SetGridByStockPlaceToWH_K3(grdMain, sRow, Pub_Class.ClsPub.isLong(grdMain.Rows[sRow].Cells[HWHIDCol].Value), HSPIDCol, HSPNumberCol, HSPNameCol);
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HSPNumberCol].Value);

                            break;
                    }
                    break;
                // 117 is the key value of F6.
                case 117://F6选择单位组
                    switch (sCol)
                    {
                        case HUnitGroupNameCol:
                            vBool = oUnitGroup.RefreshView();
                            if (vBool == true)
                            {
                                vBool = oUnitGroup.GetInfoByID(oUnitGroup.oModel.HItemID);

                                if (vBool == true)
                                {
                                    //赋值后面相同编码的也一起赋值
                                    for (I = 0; I <= grdMain.Rows.Count - 1; I++)
                                    {
                                        // F6 fills the chosen unit group and its unit into every
                                        // row that has a material number and no unit group yet.
                                        // Rows that already have a group keep it. A failed lookup
                                        // clears only the current row.
                                        if (Pub_Class.ClsPub.isStrNull(grdMain.Rows[I].Cells[HMaterNumberCol].Value).Trim() != "" && Pub_Class.ClsPub.isLong(grdMain.Rows[I].Cells[HUnitGroupIDCol].Value) == 0)
                                        {
                                            grdMain.Rows[I].Cells[HUnitGroupIDCol].Value = oUnitGroup.omodel.HItemID.ToString();
                                            grdMain.Rows[I].Cells[HUnitGroupNumberCol].Value = oUnitGroup.omodel.HNumber;
                                            grdMain.Rows[I].Cells[HUnitGroupNameCol].Value = oUnitGroup.omodel.HName;

                                            grdMain.Rows[I].Cells[HUnitIDCol].Value = oUnitGroup.omodel.HUnitID.ToString();
                                            grdMain.Rows[I].Cells[HUnitNameCol].Value = oUnitGroup.omodel.HUnitName;

                                        }
                                    }

                                }
                                else
                                {
                                    grdMain.Rows[sRow].Cells[HUnitGroupIDCol].Value = "0";
                                    grdMain.Rows[sRow].Cells[HUnitGroupNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HUnitGroupNameCol].Value = "";

                                    grdMain.Rows[sRow].Cells[HUnitIDCol].Value = "0";
                                    grdMain.Rows[sRow].Cells[HUnitNameCol].Value = "";
                                }
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HUnitGroupIDCol].Value = "0";
                                grdMain.Rows[sRow].Cells[HUnitGroupNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HUnitGroupNameCol].Value = "";

                                grdMain.Rows[sRow].Cells[HUnitIDCol].Value = "0";
                                grdMain.Rows[sRow].Cells[HUnitNameCol].Value = "";
                            }
                            oEdit.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[sRow].Cells[HUnitGroupNameCol].Value);
                            break;
                    }

                    break;
            }
        }

        #endregion

        #region 单元格事件



        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            //检查列是否允许编辑
            int vCol = grdMain.CurrentCell.ColumnIndex;

            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, vCol))
            {
                e.Cancel = true;
            }
        }




        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

            Xt_BaseBillFun.SetSumGrid(oSumGrid);


            DAL.ClsK3_MaterGroup_View oMaterGroup = new DAL.ClsK3_MaterGroup_View();
            if (e.ColumnIndex == Gy_ICBomBill_Tmp.HParentNumberCol)
            {
                //上级组
                if (oMaterGroup.GetInfoByNumber(this.EditingControl.Text) == true)
                {
                    grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[Gy_ICBomBill_Tmp.HParentNumberCol].Value = oMaterGroup.omodel.HNumber;
                    grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[Gy_ICBomBill_Tmp.HParentNameCol].Value = oMaterGroup.omodel.HName;
                    grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[Gy_ICBomBill_Tmp.HParentIDCol].Value = oMaterGroup.omodel.HItemID;

                    if (Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[Gy_ICBomBill_Tmp.HMaterNumberCol].Value) != ""
                                && Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[Gy_ICBomBill_Tmp.HParentNumberCol].Value) != "")
                    {
                        // This is the same rebuild as the F7 group pick, so typing a group number
                        // gives the same material number as picking it.
                        grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[Gy_ICBomBill_Tmp.HMaterNumberCol].Value = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[Gy_ICBomBill_Tmp.HParentNumberCol].Value)
                                                                                                                  + "." + Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[Gy_ICBomBill_Tmp.HChartNumberCol].Value);

                    }
                }
                else
                {
                    grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[Gy_ICBomBill_Tmp.HParentNameCol].Value = "";
                    grdMain.Rows[grdMain.CurrentCell.RowIndex].Cells[Gy_ICBomBill_Tmp.HParentIDCol].Value = "";

                }
            }


            //正在编辑;
            if (EditingControl != null)
            {
                // DataGridView reuses one text-box editing control across edits, so the handler is
                // removed here. Otherwise each new edit would add another subscription, and one
                // key press would run Sub_GridKey several times.
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }

        }



        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (grdStatus == false)
                return;

            Xt_BaseBillFun.SetSumGrid(oSumGrid);


            if (CheckGridRow(oSumGrid.OldCell.Row) == false)
            {
                ;
            }

        }


        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // SetSumGrid is rerun on every event that moves or resizes grdMain's columns.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    // Only text-box editors get the key handler; other cell types get no F6 or F7
                    // lookups.
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }

        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }


        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();

        }

        #endregion

        #region 预览单据
        private void yl_Click(object sender, System.EventArgs e)
        {
            BLL.Gy_OpenTmp oForm = new BLL.Gy_OpenTmp();

            oForm.sBillName = ModName;
            oForm.sBillModel = ModCaption;
            oForm.ShowDialog();

            if (oForm.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                //启动预览

                Sub_SetReport(oForm.sOpenTmp);

                // Preview starts only when the template dialog ends with OK.
                Report.PrintPreview(true);
            }
        }


        #endregion

        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        #region  注册表格数据集的回调函数


        //支持动态赋表格数据回调函数
        //支持动态赋图片函数、打印完成通知函数

        private void ReportBeforePostRecord()
        {

        }
        void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 2);
        }

        #endregion

        #region 选择单据物料

        private void cmdHMaterID_Click(object sender, EventArgs e)
        {
            DAL.ClsIF_Material_View mSearch = new DAL.ClsIF_Material_View();
            DAL.ClsIF_Unit_View oUnit = new DAL.ClsIF_Unit_View();
            if (mSearch.RefreshView() == true)
            {
                txtHMaterID.Tag = mSearch.omodel.HItemID.ToString();
                if (mSearch.GetInfoByID(mSearch.omodel.HItemID) == true)
                {
                    txtHMaterID.Text = mSearch.omodel.HNumber;
                    txtHMaterName.Text = mSearch.omodel.HName;
                    txtHMaterModel.Text = mSearch.omodel.HModel;
                    // The chart number comes from the material's HPicNo. txtHChartNumber is
                    // read-only, so pickers and the import are its only sources.
                    txtHChartNumber.Text = mSearch.omodel.HPicNo;


                    if (oUnit.GetInfoByID(mSearch.omodel.HUnitID) == true)
                    {
                        txtHUnitID.Tag = (oUnit.omodel.HItemID).ToString();
                        txtHUnitID.Text = oUnit.omodel.HName;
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
                    txtHChartNumber.Text = "";
                }
            }
            else
            {
                txtHMaterID.Text = "";
                txtHMaterName.Text = "";
                txtHMaterModel.Text = "";
                txtHChartNumber.Text = "";


            }
        }
        #endregion
        private void cmdHUnitID_Click(object sender, EventArgs e)
        {
            DAL.ClsIF_Unit_View oUnit = new DAL.ClsIF_Unit_View();
            if (oUnit.RefreshView() == true)
            {
                this.txtHUnitID.Text = oUnit.oModel.HName;
                this.txtHUnitID.Tag = oUnit.oModel.HItemID.ToString();

            }
            else
            {
                this.txtHUnitID.Text = "";
            }

        }
        private void cmdHMaterTypeID_Click(object sender, EventArgs e)
        {

        }

        #region txtHParentID_TextChanged
        private void cmdHParentID_Click(object sender, EventArgs e)
        {
            DAL.ClsK3_ICBOMGroup_View oMatGroup = new DAL.ClsK3_ICBOMGroup_View();

            if (oMatGroup.RefreshView() == true)
            {
                this.txtHParentID.Text = oMatGroup.oModel.HName;
                this.txtHParentID.Tag = oMatGroup.oModel.HItemID.ToString();
            }
            else
            {
                this.txtHParentID.Text = "";
            }
        }
        #endregion
        private void cmdHPropertyID_Click(object sender, EventArgs e)
        {

        }

        private void txtHParentID_TextChanged(object sender, EventArgs e)
        {
            // Clearing the text resets Tag to "0", so Sub_AllowSave rejects a BOM group erased by
            // hand.
            if (txtHParentID.Text.Trim() == "")
            {
                txtHParentID.Tag = "0";
            }
        }

        #region 选择要导入的EXcel表格
        private void dr_Click(object sender, EventArgs e)
        {
            ExcelToGrid();

            // A cancelled dialog or an unreadable sheet leaves ExcelPath empty: nothing to load.
            if (ExcelPath != "")
                LoadExcelTogrdMain();

        }
        #endregion
        #region cmdHMaterGroupID_Click物料组
        private void cmdHMaterGroupID_Click(object sender, EventArgs e)
        {
            DAL.ClsK3_MaterGroup_View oMater = new DAL.ClsK3_MaterGroup_View();

            if (oMater.RefreshViewForBig() == true)
            {
                this.txtHMaterGroupID.Text = oMater.oModel.HNumber;
                this.txtHMaterGroupID.Tag = oMater.oModel.HItemID.ToString();
                if (txtHMaterID.Text.Trim() != "")
                {
                    // The material number is rebuilt as group, '.', chart number when one is
                    // present: "01" and "A。12" give "01.A。12".
                    txtHMaterID.Text = txtHMaterGroupID.Text.Trim() + "." + txtHChartNumber.Text.Trim();
                }
            }
            else
            {
                this.txtHMaterGroupID.Text = "";
            }
        }
        #endregion
        private void ExcelToGrid()
        {
            OpenExcelFile.Title = "Open Excel File  ";

            // FileName is cleared so a cancelled dialog leaves it empty, which sets ExcelPath to
            // "". Only .xls files are offered.
            OpenExcelFile.FileName = "";
            //打开以方式
            OpenExcelFile.Filter = "Microsoft Office Excel Files(*.xls)|*.xls";

            OpenExcelFile.ShowDialog();

            if (OpenExcelFile.FileName != "")
            {
                ExcelPath = OpenExcelFile.FileName;

                // The sheet read is always the one named "Sheet1".
                sSheetName = "Sheet1";

                if (OpenExcelData() == false)
                    ExcelPath = "";
            }
            else
            {
                ExcelPath = "";
            }

        }
        #region 把Excel表格数据读入grdExcel表格
        public virtual bool OpenExcelData()
        {
            if (ExcelPath.Trim() == "")
            {
                System.Windows.Forms.MessageBox.Show("错误的路径！");
                return false;
            }

            if (sSheetName.Trim() == "")
            {
                System.Windows.Forms.MessageBox.Show("错误的工作簿！");
                return false;
            }

            // The two checks above stop before the reader is called with an empty path or sheet
            // name.
            return DBUtility.Gy_BaseFun.OpenExcelData(ExcelPath, sSheetName, this.grdExcel);

        }
        #endregion

        #region 把Excel表格数据读入主界面表格

        /// <summary>
        /// initGrid runs first, so lines from before the import are dropped.
        /// </summary>
        private void LoadExcelTogrdMain()
        {
            DAL.ClsIF_Material_View oMater = new DAL.ClsIF_Material_View();

            DAL.ClsK3_MaterGroup_View oMGroup = new DAL.ClsK3_MaterGroup_View();

            DAL.ClsK3_UnitGroup_View oUGroup = new DAL.ClsK3_UnitGroup_View();

            string sStr = "";


            //清空明细
            initGrid();
            //初始化行
            int sTempRow = 0;

            // Quantity and rate are reset to the designer defaults on every import.
            txtHQty.Text = "1";
            txtHProdRate.Text = "100";

            // DoEvents lets the form repaint between the lookups.
            Application.DoEvents();
            //处理母件信息
            if (oMater.GetInfoByChartNum(Pub_Class.ClsPub.isStrNull(grdExcel.Rows[MRow].Cells[EMainMaterNumberCol].Value).ToString()) == true)
            {
                Application.DoEvents();
                txtHMaterID.Tag = oMater.omodel.HItemID.ToString();
                txtHMaterID.Text = oMater.omodel.HNumber;
                txtHMaterName.Text = oMater.omodel.HName;
                txtHMaterModel.Text = oMater.omodel.HModel;
                txtHUnitID.Tag = oMater.omodel.HUnitID.ToString();
                txtHUnitID.Text = oMater.omodel.HUnitName;

                sStr = "";
                sStr = Pub_Class.ClsPub.isStrNull(grdExcel.Rows[MRow].Cells[EMainMaterNumberCol].Value).ToString();
                // Every '.' is swapped for the full-width '。' because AllowNumber refuses a chart
                // number that contains '.'. The chart number later becomes the last segment after
                // a '.' in the material number. For example, sheet value "A.12" is stored as
                // "A。12".
                sStr = sStr.Replace(Convert.ToChar("."), Convert.ToChar("。"));
                txtHChartNumber.Text = sStr;

                // Version and parent name come from the header text of grdExcel columns, not from
                // a data row.
                txtHVersion.Text = Pub_Class.ClsPub.isStrNull(grdExcel.Columns[EVersionCol].HeaderText);

                if (oMGroup.GetInfoByID(oMater.omodel.HParentID) == true)
                {
                    txtHMaterGroupID.Tag = oMGroup.omodel.HItemID.ToString();
                    txtHMaterGroupID.Text = oMGroup.omodel.HNumber;
                }
                else
                {
                    txtHMaterGroupID.Tag = "0";
                    txtHMaterGroupID.Text = "";
                }


                //单位组
                if (oUGroup.GetInfoByID(oMater.omodel.HUnitGroupID) == true)
                {
                    txtHUnitGroupID.Tag = oUGroup.omodel.HItemID.ToString();
                    txtHUnitGroupID.Text = oUGroup.omodel.HNumber;
                }
                else
                {
                    txtHUnitGroupID.Tag = "0";
                    txtHUnitGroupID.Text = "";
                }

            }
            else
            {
                //无母件信息
                txtHMaterID.Tag = "0";

                sStr = "";
                sStr = Pub_Class.ClsPub.isStrNull(grdExcel.Rows[MRow].Cells[EMainMaterNumberCol].Value).ToString();
                sStr = sStr.Replace(Convert.ToChar("."), Convert.ToChar("。"));
                txtHMaterID.Text = sStr;


                txtHMaterName.Text = Pub_Class.ClsPub.isStrNull(grdExcel.Columns[EMainMaterNameCol].HeaderText);

                txtHMaterModel.Text = sStr;
                txtHUnitID.Tag = "0";
                txtHUnitID.Text = "";
                txtHChartNumber.Text = sStr;
                txtHVersion.Text = Pub_Class.ClsPub.isStrNull(grdExcel.Columns[EVersionCol].HeaderText);
                txtHMaterGroupID.Tag = "0";
                txtHMaterGroupID.Text = "";

            }
            //处理明细信息

            for (int I = BRow; I <= grdExcel.Rows.Count - 1; I++)
            {
                // Only sheet rows whose ENoCol value parses above 0 become lines. sTempRow counts
                // separately, so skipped rows leave no gaps: valid sheet rows 3, 4 and 6 fill grid
                // rows 0, 1 and 2.
                if (Pub_Class.ClsPub.isLong(grdExcel.Rows[I].Cells[ENoCol].Value) > 0)
                {
                    // Rows are added once the 50 that initGrid creates are used up.
                    if (sTempRow > grdMain.Rows.Count - 1)
                    {
                        grdMain.Rows.Add(1);
                    }

                    Application.DoEvents();
                    //如果物料已经存在则带出物料信息

                    if (oMater.GetInfoByChartNum(Pub_Class.ClsPub.isStrNull(grdExcel.Rows[I].Cells[EMaterNumberCol].Value)) == true)
                    {
                        Application.DoEvents();
                        grdMain.Rows[sTempRow].Cells[HMaterIDCol].Value = oMater.omodel.HItemID.ToString();
                        grdMain.Rows[sTempRow].Cells[HMaterNumberCol].Value = oMater.omodel.HNumber;
                        grdMain.Rows[sTempRow].Cells[HMaterNameCol].Value = oMater.omodel.HName;
                        grdMain.Rows[sTempRow].Cells[HMaterModelCol].Value = oMater.omodel.HModel;

                        grdMain.Rows[sTempRow].Cells[HUnitIDCol].Value = oMater.omodel.HUnitID.ToString();
                        grdMain.Rows[sTempRow].Cells[HUnitNumberCol].Value = oMater.omodel.HUnitNumber;
                        grdMain.Rows[sTempRow].Cells[HUnitNameCol].Value = oMater.omodel.HUnitName;

                        //上级组
                        if (oMGroup.GetInfoByID(oMater.omodel.HParentID) == true)
                        {
                            grdMain.Rows[sTempRow].Cells[HParentIDCol].Value = oMGroup.omodel.HItemID.ToString();
                            grdMain.Rows[sTempRow].Cells[HParentNumberCol].Value = oMGroup.omodel.HNumber;
                            grdMain.Rows[sTempRow].Cells[HParentNameCol].Value = oMGroup.omodel.HName;
                        }
                        else
                        {
                            grdMain.Rows[sTempRow].Cells[HParentIDCol].Value = "0";
                            grdMain.Rows[sTempRow].Cells[HParentNumberCol].Value = "";
                            grdMain.Rows[sTempRow].Cells[HParentNameCol].Value = "";
                        }
                        //单位组
                        if (oUGroup.GetInfoByID(oMater.omodel.HUnitGroupID) == true)
                        {
                            grdMain.Rows[sTempRow].Cells[HUnitGroupIDCol].Value = oUGroup.omodel.HItemID.ToString();
                            grdMain.Rows[sTempRow].Cells[HUnitGroupNumberCol].Value = oUGroup.omodel.HNumber;
                            grdMain.Rows[sTempRow].Cells[HUnitGroupNameCol].Value = oUGroup.omodel.HName;
                        }
                        else
                        {
                            grdMain.Rows[sTempRow].Cells[HUnitGroupIDCol].Value = 0;
                            grdMain.Rows[sTempRow].Cells[HUnitGroupNumberCol].Value = "";
                            grdMain.Rows[sTempRow].Cells[HUnitGroupNameCol].Value = "";
                        }

                        sStr = "";
                        sStr = Pub_Class.ClsPub.isStrNull(grdExcel.Rows[I].Cells[EMaterNumberCol].Value);

                        sStr = sStr.Replace(Convert.ToChar("."), Convert.ToChar("。"));

                        grdMain.Rows[sTempRow].Cells[HChartNumberCol].Value = sStr;

                        grdMain.Rows[sTempRow].Cells[HAuxQtyCol].Value = Pub_Class.ClsPub.isDoule(grdExcel.Rows[I].Cells[EQtyCol].Value);

                    }
                    else
                    {
                        sStr = "";
                        sStr = Pub_Class.ClsPub.isStrNull(grdExcel.Rows[I].Cells[EMaterNumberCol].Value);

                        sStr = sStr.Replace(Convert.ToChar("."), Convert.ToChar("。"));

                        // An unknown component gets id "0", no unit and no group, with the
                        // converted sheet value as number, model and chart number.
                        grdMain.Rows[sTempRow].Cells[HMaterIDCol].Value = "0";
                        grdMain.Rows[sTempRow].Cells[HMaterNumberCol].Value = sStr;
                        grdMain.Rows[sTempRow].Cells[HMaterNameCol].Value = Pub_Class.ClsPub.isStrNull(grdExcel.Rows[I].Cells[EMaterNameCol].Value);
                        grdMain.Rows[sTempRow].Cells[HMaterModelCol].Value = sStr;

                        grdMain.Rows[sTempRow].Cells[HUnitIDCol].Value = "0";
                        grdMain.Rows[sTempRow].Cells[HUnitNumberCol].Value = "";
                        grdMain.Rows[sTempRow].Cells[HUnitNameCol].Value = "";

                        //上级组
                        grdMain.Rows[sTempRow].Cells[HParentIDCol].Value = "0";
                        grdMain.Rows[sTempRow].Cells[HParentNumberCol].Value = "";
                        grdMain.Rows[sTempRow].Cells[HParentNameCol].Value = "";

                        grdMain.Rows[sTempRow].Cells[HChartNumberCol].Value = sStr;

                        grdMain.Rows[sTempRow].Cells[HAuxQtyCol].Value = Pub_Class.ClsPub.isDoule(grdExcel.Rows[I].Cells[EQtyCol].Value);

                    }



                    sTempRow = sTempRow + 1;
                }
            }




        }
        #endregion
        private void cmdHUnitGroupID_Click(object sender, EventArgs e)
        {
            DAL.ClsK3_UnitGroup_View oUnitGroup = new DAL.ClsK3_UnitGroup_View();
            if (oUnitGroup.RefreshView() == true)
            {
                // Picking a unit group also sets the header unit to that group's unit.
                if (oUnitGroup.GetInfoByID(oUnitGroup.oModel.HItemID) == true)
                {
                    this.txtHUnitGroupID.Text = oUnitGroup.omodel.HName;
                    this.txtHUnitGroupID.Tag = oUnitGroup.omodel.HItemID.ToString();
                    this.txtHUnitID.Text = oUnitGroup.omodel.HUnitName;
                    this.txtHUnitID.Tag = oUnitGroup.omodel.HUnitID.ToString();

                }
            }
            else
            {
                this.txtHUnitGroupID.Text = "";
                this.txtHUnitID.Text = "";
            }
        }

        private void txtHUnitID_TextChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.Sub_ClearText(txtHUnitID);
        }

        private void txtHUnitGroupID_TextChanged(object sender, EventArgs e)
        {
            ClsPub_BLL.Sub_ClearText(this.txtHUnitGroupID);

        }
    }
}
