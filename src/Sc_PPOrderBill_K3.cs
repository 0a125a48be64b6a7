/*
 * Runs the edit form for a forecast document: a header of bill number and date, a grid of detail
 * rows, and a panel of audit labels. BillOld holds the document on screen and its omodel.HInterID
 * keys every load, edit, delete and status change. Navigation, check, close and void go through
 * BillOld and then call Sub_OperStatus, which sets the toolbar from BillStatus and the audit label
 * texts. Saving builds a fresh BillNew from the grid and sends it as an add or a modify, depending
 * on BillStatus. timer1 fires once after loading to show the first document or start a new one,
 * and ClsPub.sExeReturnInfo carries the error text of each failed call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using DAL;
using DBUtility;
using Model;
using Pub_Class;
using SQLHelper;

namespace PlanM
{
    public partial class Sc_PPOrderBill_K3 : Form
    {
        #region << 成 员 变 量 声 明 >>

        /// <summary>
        /// Column indexes of grdMain. initGrid creates 21 columns (0 to 20) in this order, and
        /// Sub_SaveBill, Sub_GridKey and IsNullRow use the same numbers as literals, so any change
        /// to the layout has to be made in all of those places.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HCusIDCol = 2;
        public const short HCusNumberCol = 3;
        public const short HCusNameCol = 4;
        public const short HMaterIDCol = 5;
        public const short HMaterNumberCol = 6;
        public const short HMaterNameCol = 7;
        public const short HUnitIDCol = 8;
        public const short HUnitNumberCol = 9;
        public const short HUnitNameCol = 10;
        /// <summary>
        /// Column 11 (quantity) is also the column initGrid passes to initGridLast as the total
        /// column.
        /// </summary>
        public const short HQtyCol = 11;
        public const short HBeginDateCol = 12;
        public const short HEndDateCol = 13;
        public const short HRemarkCol = 14;
        public const short HSourceInterIDCol = 15;
        public const short HSourceEntryIDCol = 16;
        public const short HSourceBillNoCol = 17;
        public const short HSourceBillTypeCol = 18;
        public const short HRelationQtyCol = 19;
        public const short HRelationMoneyCol = 20;

        /// <summary>
        /// BillNew is replaced by a fresh instance at the start of every save and after a
        /// successful AddBill its HInterID is copied into BillOld; BillOld is the document the
        /// other operations act on.
        /// </summary>
        public ClsSc_PPOrderBill_K3 BillNew = new ClsSc_PPOrderBill_K3();
        public ClsSc_PPOrderBill_K3 BillOld = new ClsSc_PPOrderBill_K3();
        /// <summary>
        /// Joins grdMain to the summary grid grdSum; Load wires both grids into it before the first
        /// SetSumGrid call from timer1_Tick.
        /// </summary>
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        /// <summary>
        /// Set to true after each successful save and each successful check, close, void or reverse
        /// action, so a caller holding this public form can tell that stored data changed.
        /// </summary>
        public bool BillChange;
        /// <summary>
        /// Drives Sub_OperStatus; navigation methods set BillShow before fetching, and Sub_AddBill,
        /// Sub_CopyBill and Sub_EditBill set BillNew or BillEdit before calling it.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        public long KeyID;
        public string ModName = "87";
        public string ModCaption = "预测单";
        /// <summary>
        /// True only after Sub_OperStatus has run for BillNew or BillEdit; it blocks Sub_GridKey
        /// and the row checks in show mode and is passed to AllowEdit.
        /// </summary>
        public bool grdStatus;
        /// <summary>
        /// The grid's current text editor, hooked in grdMain_EditingControlShowing and unhooked in
        /// grdMain_CellEndEdit so each edit has exactly one KeyDown subscription.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Prepared by Sub_SetReport from the chosen template in yl_Click and then previewed;
        /// ReportFetchRecordByDataTable copies grid rows into it.
        /// </summary>
        private gregn6Lib.GridppReport Report;
        #endregion

        public Sc_PPOrderBill_K3()
        {
            InitializeComponent();
        }
        #region << 成 员 方 法 定 义 >>
        /// <summary>
        /// Resets the form to a blank document: the shared helper handles the controls in gbUp, the
        /// maker label shows the current user, every other audit label is emptied, and initGrid
        /// rebuilds the grid layout.
        /// </summary>
        public void Sub_ClearBill()
        {
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(this.gbUp);
            this.txtHMaker.Text = ClsPub.CurUserName;
            this.txtHMakeDate.Text = "";
            this.txtHChecker.Text = "";
            this.txtHCheckDate.Text = "";
            this.txtHCloseMan.Text = "";
            this.txtHCloseDate.Text = "";
            this.txtHDeleteMan.Text = "";
            this.txtHDeleteDate.Text = "";
            this.txtHUpDater.Text = "";
            this.txtHUpDateDate.Text = "";
            this.initGrid();
        }
        //编辑单据
        private void Sub_EditBill()
        {
            string sSql = "";
            // Reloads BillOld from storage by its HInterID before entering edit mode, so editing
            // starts from the stored record; if the load fails, the form stays in its current
            // mode.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sSql))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            BillStatus = ClsPub.Enum_BillStatus.BillEdit;
            Sub_OperStatus();
            //编辑状态下，不能更改单据号
            this.txtHBillNo.Enabled = false;
        }
        //删除单据
        private void Sub_DeleteBill()
        {
            string sSql = "";
            // Reloads the stored record first so the checker test below sees the current stored
            // status rather than what the labels show.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sSql))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            // A document with a non-empty HChecker cannot be deleted.
            if (BillOld.omodel.HChecker.Trim() != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }
            if (
                MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) ==
                DialogResult.OK)
            {
                if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                    return;
                }
                this.BillChange = true;
                MessageBox.Show("删除成功", "提示");
                // A fresh BillOld has HInterID 0, so the checks below tell whether Sub_Next or
                // Sub_Prev loaded a neighbour. Both search from the deleted number still shown in
                // txtHBillNo. Deleting the last document moves to the previous one; deleting the
                // only document leaves HInterID at 0 and the form blank.
                this.BillOld = new ClsSc_PPOrderBill_K3();
                Sub_Next();
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_Prev();
                }
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_ClearBill();
                }
                BillStatus = ClsPub.Enum_BillStatus.BillShow;
                Sub_OperStatus();
            }
        }
        //保存列宽
        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores the grid's column layout under the form's Name; mrlk_Click and FormClosing
            // use the same key.
            Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }

        //增行
        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row insertion and removal go through oSumGrid so the summary grid stays in step;
            // Sub_OperStatus enables both buttons only in new and edit modes.
            Xt_BaseBillFun.AddRow(oSumGrid);
        }
        //删行
        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }
        
        //默认列宽
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, Name);
        }
        //LeaveCell事件
        private void grdMain_LeaveCell(object sender, EventArgs e)
        {
            oSumGrid.LeaveCell();
        }
        //单元格改变事件
        private void grdMain_RowColChange(object sender, EventArgs e)
        {
            // Does nothing in show mode; otherwise it realigns the summary grid and then checks
            // the row that oSumGrid recorded as the previous cell.
            if (!grdStatus) return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (CheckGridRow(oSumGrid.OldCell.Row) == false)//检查grd当前行
            {
            }
        }
        //显示单据
        private void Sub_ShowBill()
        {
            ClsK3_Customer_View oCus = new ClsK3_Customer_View();
            ClsK3_Material_View oMater = new ClsK3_Material_View();
            ClsK3_Unit_View oUnit = new ClsK3_Unit_View();
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            Sub_ClearBill();
            this.txtHBillNo.Text = BillOld.omodel.HBillNo;
            this.dtpHDate.Value = BillOld.omodel.HDate;
            this.txtHMaker.Text = BillOld.omodel.HMaker;
            this.txtHMakeDate.Text = BillOld.omodel.HMakeDate;
            this.txtHChecker.Text = BillOld.omodel.HChecker;
            this.txtHCheckDate.Text = BillOld.omodel.HCheckDate;
            this.txtHCloseMan.Text = BillOld.omodel.HCloseMan;
            this.txtHCloseDate.Text = BillOld.omodel.HCloseDate;
            this.txtHDeleteMan.Text = BillOld.omodel.HDeleteMan;
            this.txtHDeleteDate.Text = BillOld.omodel.HDeleteDate;
            this.txtHUpDater.Text = BillOld.omodel.HUpDater;
            this.txtHUpDateDate.Text = BillOld.omodel.HUpDateDate;
            if (grdMain.RowCount < BillOld.DetailColl.Count)
                grdMain.RowCount = BillOld.DetailColl.Count;
            for (int i = 0; i < BillOld.DetailColl.Count; i++)
            {
                ClsSc_PPOrderBillSub_K3 oSub = BillOld.DetailColl[i];
                DataGridViewCellCollection cells = grdMain.Rows[i].Cells;
                cells[2].Value = oSub.HCusID.ToString();
                if (oCus.GetInfoByID(oSub.HCusID))
                {
                    cells[3].Value = oCus.omodel.HNumber;
                    cells[4].Value = oCus.omodel.HName;
                }
                cells[5].Value = oSub.HMaterID.ToString();
                if (oMater.GetInfoByID(oSub.HMaterID))
                {
                    cells[6].Value = oMater.omodel.HNumber;
                    cells[7].Value = oMater.omodel.HName;
                }
                cells[8].Value = oSub.HUnitID.ToString();
                if (oUnit.GetInfoByID(oSub.HUnitID))
                {
                    cells[9].Value = oUnit.omodel.HNumber;
                    cells[10].Value = oUnit.omodel.HName;
                }
                cells[11].Value = oSub.HQty;
                cells[12].Value = oSub.HBeginDate.ToString("yyyy-MM-dd");
                cells[13].Value = oSub.HEndDate.ToString("yyyy-MM-dd");
                cells[14].Value = oSub.HRemark;
                cells[15].Value = oSub.HSourceInterID;
                cells[16].Value = oSub.HSourceEntryID;
                cells[17].Value = oSub.HSourceBillNo;
                cells[18].Value = oSub.HSourceBillType;
                cells[19].Value = oSub.HRelationQty;
                cells[20].Value = oSub.HRelationMoney;
            }
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_OperStatus();
        }
        //放弃单据
        private void Sub_AbandonBill()
        {
            // Acts only while a document is being created or edited. Confirming discards the
            // unsaved grid by reloading the first document, or by starting a new one when none
            // exist.
            if ((BillStatus == ClsPub.Enum_BillStatus.BillNew) || (BillStatus == ClsPub.Enum_BillStatus.BillEdit))
            {
                if (
                    MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) ==
                    DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }
        //重绘事件
        private void Sc_PPOrderBill_K3_Paint(object sender, PaintEventArgs e)
        {
            // Draws a grey underline along the bottom edge of each audit label on panel2, from
            // Left to Left+Width at Top+Height. For example, txtHMaker at (71,13) with size 98x15
            // gets a line from (71,28) to (169,28). The lines are redrawn every time the form
            // paints.
            Graphics gp = this.panel2.CreateGraphics();
            Pen l = new Pen(Color.Gray);
            l.Width = 1;
            //制单人
            gp.DrawLine(l,
                new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height),
                new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            //制单日期
            gp.DrawLine(l,
                new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height),
                new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            //审核人
            gp.DrawLine(l,
                new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height),
                new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            //审核日期
            gp.DrawLine(l,
                new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height),
                new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            //关闭人
            gp.DrawLine(l,
                new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height),
                new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            //关闭日期
            gp.DrawLine(l,
                new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height),
                new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            //作废人
            gp.DrawLine(l,
                new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height),
                new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            //作废日期
            gp.DrawLine(l,
                new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height),
                new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            //上次修改人
            gp.DrawLine(l,
                new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height),
                new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            //上次修改日期
            gp.DrawLine(l,
                new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height),
                new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));

            l.Dispose();
            gp.Dispose();
        }
        //调整控件布局
        private void Sub_ControlLocation()
        {
        }
        //加载事件
        private void Sc_PPOrderBill_K3_Load(object sender, EventArgs e)
        {
            // Runs before the first timer1 tick. NoCol 1 points oSumGrid at the row-number column
            // (HSnoCol), and linking grdMain and grdSum here is what later SetSumGrid calls rely
            // on.
            this.dtpHDate.Value = System.DateTime.Today;
            this.oSumGrid.NoCol = 1;
            this.oSumGrid.ogrdMain = this.grdMain;
            this.oSumGrid.oGridsum = this.grdSum;
            this.Text = this.ModCaption;
            this.lblCaption.Text = this.ModCaption;
        }
        //第一张单据
        private void Sub_First()
        {
            // Starts from an empty BillOld. When no document exists at all, the form drops into
            // new-document mode instead of showing nothing.
            BillStatus = ClsPub.Enum_BillStatus.BillShow;
            BillOld = new ClsSc_PPOrderBill_K3();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }
        //上一张单据
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.BillShow;
            // Uses the bill number shown in txtHBillNo as the position. When no earlier document
            // exists, no new document is shown and the current one stays on screen.
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        //下一张单据
        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.BillShow;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }
        //末张单据
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.BillShow;
            // Resets BillOld before the fetch, as Sub_First does, so the result does not depend on
            // the current document.
            BillOld = new ClsSc_PPOrderBill_K3();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }
        //审核单据
        private void Sub_CheckBill()
        {
            // On success, only the audit labels are updated and nothing is reloaded.
            // Sub_OperStatus decides the button states from txtHChecker's text, so the label must
            // be filled before it is called.
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.txtHChecker.Text = ClsPub.CurUserName;
                // Shows whatever BillOld.omodel.HCheckDate holds once CheckBill returns.
                this.txtHCheckDate.Text = this.BillOld.omodel.HCheckDate;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        //反审核
        private void Sub_AbandonCheck()
        {
            // Emptying the checker labels before Sub_OperStatus returns the toolbar to the
            // unchecked set, in which check is allowed and edit and delete are enabled again.
            if (BillOld.AbandonCheck(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.txtHChecker.Text = "";
                this.txtHCheckDate.Text = "";
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        //关闭
        private void Sub_CloseBill()
        {
            // Filling txtHCloseMan is what makes Sub_OperStatus pick its closed branch, which
            // enables only restore among the status buttons and shows Closed.jpg.
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.txtHCloseMan.Text = ClsPub.CurUserName;
                this.txtHCloseDate.Text = this.BillOld.omodel.HCloseDate;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        //恢复
        private void Sub_Cancel()
        {
            // Emptying the close labels while the checker is still set sends Sub_OperStatus back
            // to its checked branch.
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.txtHCloseMan.Text = "";
                this.txtHCloseDate.Text = "";
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        //作废单据
        private void Sub_Cancelltion()
        {
            // A non-empty txtHDeleteMan makes Sub_OperStatus disable editing, saving and every
            // status button except zc, whatever the check and close state.
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.txtHDeleteMan.Text = ClsPub.CurUserName;
                this.txtHDeleteDate.Text = this.BillOld.omodel.HDeleteDate;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        //反作废
        private void Sub_AbandonCancelltion()
        {
            // Emptying the void labels lets Sub_OperStatus fall back to the check and close state
            // alone.
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.txtHDeleteMan.Text = "";
                this.txtHDeleteDate.Text = "";
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("反作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        //新增
        private void xz_Click(object sender, EventArgs e)
        {
            // The toolbar handlers below only forward to the matching Sub_ methods. sh, qsh, gb,
            // hf, zf and zc start hidden in the designer, and Sub_OperStatus only changes their
            // Enabled state.
            Sub_AddBill();
        }
        //修改
        private void xg_Click(object sender, EventArgs e)
        {
            Sub_EditBill();
        }
        //删除
        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }
        //保存
        private void bc_Click(object sender, EventArgs e)
        {
            Sub_SaveBill();
        }
        //放弃
        private void fq_Click(object sender, EventArgs e)
        {
            Sub_AbandonBill();
        }
        //审核
        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        //反审
        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }
        //关闭
        private void gb_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }
        //恢复
        private void hf_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }
        //作废
        private void zf_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }
        //正常
        private void zc_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }
        //首张
        private void sz_Click(object sender, EventArgs e)
        {
            Sub_First();
        }
        //上张
        private void syz_Click(object sender, EventArgs e)
        {
            Sub_Prev();
        }
        //下张
        private void xyz_Click(object sender, EventArgs e)
        {
            Sub_Next();
        }
        //末张
        private void mz_Click(object sender, EventArgs e)
        {
            Sub_Last();
        }
        //退出
        private void tc_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which saves the grid layout.
            this.Close();
        }
        //改变窗口大小时调用
        private void Sc_PPOrderBill_K3_Resize(object sender, EventArgs e)
        {
        }
        //设置编辑功能是否可用
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            // Enables the header group box and colours the grid with ClsPub.EditColor in edit
            // modes, or disables it and uses ClsPub.ViewColor in show mode.
            if (TextEnabled == true)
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

        //复制单据
        private void Sub_CopyBill()
        {
            // Starts a new document from the one on screen. The header date and grid rows are kept
            // because neither Sub_ClearBill nor initGrid is called. Only the bill number and the
            // audit labels are replaced, and since BillStatus becomes BillNew, the next save calls
            // AddBill.
            ClsCNK3 oDb = new ClsCNK3();
            BillStatus = ClsPub.Enum_BillStatus.BillNew; //设置单据状态
            Sub_OperStatus();
            //生成单据编码
            DataSet dsData = oDb.RunProcReturn("exec HX_GetICBillNo 1," + ClsPub.isLong(this.ModName).ToString(), "t_billcodeby");
            txtHBillNo.Text = dsData.Tables[0].Rows[0][0].ToString().Trim();
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            txtHMaker.Text = ClsPub.CurUserName;
            // The make date comes from ClsPub.GetServerDate(-1).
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
        //复制单据
        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }
        //显示时调用
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disables itself first so it runs only once. The designer enables timer1, so the tick
            // comes after Load has run.
            timer1.Enabled = false;
            Sub_ControlLocation();

            // The value BillStatus holds at this first tick decides the start: BillShow displays
            // the current BillOld, and any other value starts a new document.
            if (BillStatus == ClsPub.Enum_BillStatus.BillShow)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
            // Realigns the summary grid after the first content is in place.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        //退出时保存grd
        private void Sc_PPOrderBill_K3_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.BillNew;
            // Saves the column layout on every close, under the same key bclk_Click uses.
            Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }
        private void Sub_AddBill()
        {
            // Fresh BillNew and BillOld give HInterID 0, so the save goes through AddBill. The
            // number is requested after Sub_ClearBill has processed gbUp, the box that holds
            // txtHBillNo.
            ClsCNK3 oDb = new ClsCNK3();
            BillNew = new ClsSc_PPOrderBill_K3();
            BillOld = new ClsSc_PPOrderBill_K3();
            BillStatus = ClsPub.Enum_BillStatus.BillNew; //设置单据状态
            Sub_OperStatus();
            Sub_ClearBill();
            //生成单据编码
            DataSet dsData = oDb.RunProcReturn("exec HX_GetICBillNo 1," + ClsPub.isLong(this.ModName).ToString(), "t_billcodeby");
            txtHBillNo.Text = dsData.Tables[0].Rows[0][0].ToString().Trim();
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }
        ///<summary>
        /// 新增，修改，审核，已审核，删除，已删除，关闭，已关闭，反审核按钮根据条件设置状态
        /// 修改1：如果是审核状态，删除不可用保存不可用放弃不可用反审核可用
        /// </summary>
        public void Sub_OperStatus()
        {
            // In show mode the buttons follow the audit label texts. An empty checker allows
            // check, edit and delete. A set checker with an empty closer allows reverse-check and
            // close and shows Checked.jpg. A set closer allows only restore and shows Closed.jpg.
            // A set void label then overrides all of these. New and edit modes share one fixed
            // set: row and save buttons on, navigation, copy and status buttons off.
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.BillShow:
                    {
                        this.yl.Enabled = true;
                        this.xz.Enabled = true;
                        this.xg.Enabled = true;
                        this.sc.Enabled = true;
                        this.AddRow.Enabled = false;
                        this.DelRow.Enabled = false;
                        this.bc.Enabled = false;
                        this.fq.Enabled = false;
                        this.sz.Enabled = true;
                        this.syz.Enabled = true;
                        this.xyz.Enabled = true;
                        this.mz.Enabled = true;
                        this.tc.Enabled = true;
                        this.fz.Enabled = true;
                        //是否已经审核，制单人有审核权力
                        if (txtHChecker.Text.Trim() == "")
                        {
                            this.sh.Enabled = true;
                            this.qsh.Enabled = false;
                            this.gb.Enabled = false;
                            this.hf.Enabled = false;
                            this.xg.Enabled = true;
                            this.sc.Enabled = true;
                            this.pic1.Visible = false;
                            this.pic1.Image = null;
                        }
                        else
                        {
                            if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                            {
                                this.sh.Enabled = false;
                                this.qsh.Enabled = true;
                                this.gb.Enabled = true;
                                this.hf.Enabled = false;
                                this.xg.Enabled = false;
                                this.sc.Enabled = false;
                                this.pic1.Visible = true;
                                // The stamp image is read from the Pic folder under ClsPub.AppPath
                                // each time this branch runs.
                                if (this.pic1.Image != null) this.pic1.Image.Dispose();
                                this.pic1.Image = Image.FromFile(ClsPub.AppPath + @"/Pic/Checked.jpg");
                            }
                            else
                            {
                                this.sh.Enabled = false;
                                this.qsh.Enabled = false;
                                this.gb.Enabled = false;
                                this.hf.Enabled = true;
                                this.xg.Enabled = false;
                                this.sc.Enabled = false;
                                this.pic1.Visible = true;
                                if (this.pic1.Image != null) this.pic1.Image.Dispose();
                                this.pic1.Image = Image.FromFile(ClsPub.AppPath + @"/Pic/Closed.jpg");
                            }
                        }
                        //是否已经作废
                        if (txtHDeleteMan.Text.Trim() == "")
                        {
                            this.zf.Enabled = true;
                            this.zc.Enabled = false;
                        }
                        else
                        {
                            this.zf.Enabled = false;
                            this.zc.Enabled = true;
                            this.xg.Enabled = false;
                            this.sc.Enabled = false;
                            this.AddRow.Enabled = false;
                            this.DelRow.Enabled = false;
                            this.bc.Enabled = false;
                            this.fq.Enabled = false;
                            this.sh.Enabled = false;
                            this.qsh.Enabled = false;
                            this.gb.Enabled = false;
                            this.hf.Enabled = false;
                            this.pic1.Visible = true;
                            if (this.pic1.Image != null) this.pic1.Image.Dispose();
                            this.pic1.Image = Image.FromFile(ClsPub.AppPath + @"/Pic/Deleted.jpg");
                        }
                        // Show mode always locks the header and marks the grid as not editable.
                        Sub_LrtextStatus(false);
                        grdStatus = false;
                    }
                    break;
                case ClsPub.Enum_BillStatus.BillNew:
                    {
                        this.yl.Enabled = false;
                        this.xz.Enabled = false;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        this.AddRow.Enabled = true;
                        this.DelRow.Enabled = true;
                        this.bc.Enabled = true;
                        this.fq.Enabled = true;
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
                        this.gb.Enabled = false;
                        this.hf.Enabled = false;
                        this.zf.Enabled = false;
                        this.zc.Enabled = false;
                        this.sz.Enabled = false;
                        this.syz.Enabled = false;
                        this.xyz.Enabled = false;
                        this.mz.Enabled = false;
                        this.tc.Enabled = true;
                        this.Sub_LrtextStatus(true);
                        this.grdStatus = true;
                        this.fz.Enabled = false;
                        this.pic1.Visible = false;
                        this.pic1.Image = null;
                    }
                    break;
                case ClsPub.Enum_BillStatus.BillEdit:
                    {
                        this.yl.Enabled = false;
                        this.xz.Enabled = false;
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        this.AddRow.Enabled = true;
                        this.DelRow.Enabled = true;
                        this.bc.Enabled = true;
                        this.fq.Enabled = true;
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
                        this.gb.Enabled = false;
                        this.hf.Enabled = false;
                        this.zf.Enabled = false;
                        this.zc.Enabled = false;
                        this.sz.Enabled = false;
                        this.syz.Enabled = false;
                        this.xyz.Enabled = false;
                        this.mz.Enabled = false;
                        this.tc.Enabled = true;
                        this.Sub_LrtextStatus(true);
                        this.grdStatus = true;
                        this.fz.Enabled = false;
                        this.pic1.Visible = false;
                        this.pic1.Image = null;
                    }
                    break;
            }
        }

        //检查是否可以保存
        private bool Sub_AllowSave()
        {
            // Passes the current status and BillOld's HInterID with the trimmed number, so the
            // lookup has what it needs to tell the document's own record from another one using
            // the same number.
            if (!BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo,
                this.txtHBillNo.Text.Trim(), this.BillStatus, this.BillOld.omodel.HInterID))
            {
                System.Windows.Forms.MessageBox.Show("单据号重复！", "提示");
                return false;
            }
            //检查有无明细
            bool IsExtsDetail = false;
            int i;
            // A single row whose material ID column counts as non-empty is enough; the loop stops
            // at the first one.
            for (i = 0; i < grdMain.RowCount; i++)
            {
                if (IsNullRow(i) == false)
                {
                    IsExtsDetail = true;
                    break;
                }
            }
            if (IsExtsDetail == false)
            {
                System.Windows.Forms.MessageBox.Show("明细行不存在！", "提示");
                return false;
            }

            return true;
        }
        //保存单据
        private bool Sub_SaveBill()
        {
            // A fresh BillNew on each attempt keeps detail rows from an earlier failed save out of
            // this one.
            BillNew = new ClsSc_PPOrderBill_K3();
            if (!Sub_AllowSave()) return false;
            // Only edit mode carries the existing HInterID; a new document keeps the value of the
            // fresh instance.
            if (BillStatus == ClsPub.Enum_BillStatus.BillEdit)
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;

            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = this.dtpHDate.Value;
            BillNew.DetailColl = new List<ClsSc_PPOrderBillSub_K3>();
            // Rows whose material ID converts to 0 are skipped. HEntryID is the grid position plus
            // one, so numbers can have gaps. For example, filled rows 0 and 2 with an empty row 1
            // are saved as entries 1 and 3.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[5].Value) != 0)
                {
                    ClsSc_PPOrderBillSub_K3 oLineItem = new ClsSc_PPOrderBillSub_K3();
                    oLineItem.HEntryID = i + 1;
                    oLineItem.HCusID = ClsPub.isLong(grdMain.Rows[i].Cells[2].Value);
                    oLineItem.HMaterID = ClsPub.isLong(grdMain.Rows[i].Cells[5].Value);
                    oLineItem.HUnitID = ClsPub.isLong(grdMain.Rows[i].Cells[8].Value);
                    oLineItem.HQty = ClsPub.isDoule(grdMain.Rows[i].Cells[11].Value);
                    oLineItem.HBeginDate = ClsPub.isDate(grdMain.Rows[i].Cells[12].Value);
                    // A begin date earlier than the header date stops the whole save before
                    // anything is sent. For example, a document dated the 10th with a row starting
                    // on the 9th saves nothing.
                    if (oLineItem.HBeginDate < BillNew.omodel.HDate)
                    {
                        MessageBox.Show("预测开始日期不能小于单据日期！", "提示");
                        return false;
                    }
                    oLineItem.HEndDate = ClsPub.isDate(grdMain.Rows[i].Cells[13].Value);
                    oLineItem.HRemark = ClsPub.isStrNull(grdMain.Rows[i].Cells[14].Value);
                    oLineItem.HSourceInterID = ClsPub.isLong(grdMain.Rows[i].Cells[15].Value);
                    oLineItem.HSourceEntryID = ClsPub.isLong(grdMain.Rows[i].Cells[16].Value);
                    oLineItem.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[i].Cells[18].Value);
                    oLineItem.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[i].Cells[17].Value);
                    oLineItem.HRelationQty = ClsPub.isDoule(grdMain.Rows[i].Cells[19].Value);
                    oLineItem.HRelationMoney = ClsPub.isDoule(grdMain.Rows[i].Cells[20].Value);

                    BillNew.DetailColl.Add(oLineItem);
                }
            }
            bool iResult;
            // The status chosen before the save decides between inserting a new record and
            // modifying the one with BillNew's HInterID.
            if (BillStatus == ClsPub.Enum_BillStatus.BillNew)
            {
                iResult = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                iResult = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (iResult == false)
            {
                MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return false;
            }
            BillChange = true;
            MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
            // After an add, the new HInterID is copied into BillOld so Sub_ShowBill shows the
            // stored document. After a modify, only the mode changes and the grid keeps the rows
            // as entered.
            if (BillStatus == ClsPub.Enum_BillStatus.BillNew)
            {
                BillStatus = ClsPub.Enum_BillStatus.BillShow;
                BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                Sub_ShowBill();
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.BillEdit)
            {
                BillStatus = ClsPub.Enum_BillStatus.BillShow;
            }
            Sub_OperStatus();
            return true;
        }
        #region<<表格设置>>
        //初始化grd
        private void initGrid()
        {
            //主表格
            this.grdMain.ColumnCount = 21; 
            // The 21 columns line up with the H...Col constants. Column 0 (the "*" change mark)
            // and the ID columns 2, 5 and 8 are hidden, while their code and name columns stay
            // visible.
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            this.grdMain.Columns[2].HeaderText = "客户ID";
            this.grdMain.Columns[3].HeaderText = "客户代码";
            this.grdMain.Columns[4].HeaderText = "客户名称";
            this.grdMain.Columns[5].HeaderText = "物料ID";
            this.grdMain.Columns[6].HeaderText = "物料代码";
            this.grdMain.Columns[7].HeaderText = "物料名称";
            this.grdMain.Columns[8].HeaderText = "单位ID";
            this.grdMain.Columns[9].HeaderText = "单位代码";
            this.grdMain.Columns[10].HeaderText = "单位名称";
            this.grdMain.Columns[11].HeaderText = "数量";
            this.grdMain.Columns[12].HeaderText = "预测开始日期";
            this.grdMain.Columns[13].HeaderText = "预测截至日期";
            this.grdMain.Columns[14].HeaderText = "备注";
            this.grdMain.Columns[1].HeaderText = "序号";
            this.grdMain.Columns[15].HeaderText = "源单主内码";
            this.grdMain.Columns[17].HeaderText = "源单单号";
            this.grdMain.Columns[16].HeaderText = "源单子内码";
            this.grdMain.Columns[18].HeaderText = "源单类型";
            this.grdMain.Columns[19].HeaderText = "关联数量";
            this.grdMain.Columns[20].HeaderText = "关联金额";
            this.grdMain.Columns[0].Visible = false;
            this.grdMain.Columns[5].Visible = false;
            this.grdMain.Columns[8].Visible = false;
            this.grdMain.Columns[2].Visible = false;
            //开始调整表格
            string sColNumber = "11," +
                                "6," +
                                "14," +
                                "12," +
                                "13," +
                                "3";
            string sTotalCol = (11).ToString();
            Xt_BaseBillFun.initGridLast(sColNumber, sTotalCol, oSumGrid);
        }
        //单元格行数事件
        private void RowCount(int sRow, int sTag)
        {
        }
        //检查表格单元格
        public bool CheckGridCell(Cell oCell)
        {
            // Returns false for column 6 (material code) and column 8 (unit ID). For any other
            // column it puts "*" in hidden column 0 of that row and clears oSumGrid.EditStatus.
            int iRowIndex = oCell.Row;
            int iColIndex = oCell.Col;
            if (iColIndex == 6) //校验物料
            {
                return false;
            }
            else if (iColIndex == 8) //校验单位
            {
                return false;
            }

            grdMain.Rows[iRowIndex].Cells[0].Value = "*";
            oSumGrid.EditStatus = false;
            return true;
        }
        //判断当前行是否是空行
        private bool IsNullRow(int Row)
        {
            // A row counts as empty by looking at column 5, the material ID; the same column
            // decides which rows Sub_SaveBill stores.
            return Xt_BaseBillFun.IsNullRow(Row, 5, grdMain);
        }
        //检查表格行
        private bool CheckGridRow(int Row)
        {
            Cell oCell = new Cell();
            for (int k = 0; k < grdMain.ColumnCount; k++)
            {
                oCell.Row = Row;
                oCell.Col = k;
            }
            return true;
        }
        //grid按键处理
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            // Runs only in edit modes and marks oSumGrid as editing. F7 (key value 118) opens the
            // picker that matches the current column: material on column 6, unit on column 9,
            // customer on column 3. F6 (117) and other keys do nothing.
            ClsK3_Material_View ClsMaterial = new ClsK3_Material_View();
            ClsK3_Unit_View ClsUnit = new ClsK3_Unit_View();
            ClsK3_Customer_View ClsCustomer = new ClsK3_Customer_View();
            if (!grdStatus) return;
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case 118: //F7
                    switch (sCol)
                    {
                        case 6: //物料代码

                            ClsMaterial.WherePart = "";
                            // The material picker fills ID, code and name in columns 5 to 7. It
                            // then looks up the material's unit by HUnitID to fill columns 8 to
                            // 10, and blanks them when that lookup fails.
                            if (ClsMaterial.RefreshView())
                            {
                                if (ClsMaterial.GetInfoByID(ClsMaterial.omodel.HItemID))
                                {
                                    this.grdMain.Rows[sRow].Cells[5].Value = ClsMaterial.omodel.HItemID.ToString();
                                    this.grdMain.Rows[sRow].Cells[6].Value = ClsMaterial.omodel.HNumber;
                                    this.grdMain.Rows[sRow].Cells[7].Value = ClsMaterial.omodel.HName;
                                    // Both forecast dates default to the value of
                                    // ClsPub.GetServerDate(0). A freshly picked row therefore
                                    // passes the begin-date check at save whenever the header date
                                    // is not later than that date.
                                    this.grdMain.Rows[sRow].Cells[12].Value = ClsPub.GetServerDate(0);
                                    this.grdMain.Rows[sRow].Cells[13].Value = ClsPub.GetServerDate(0);

                                    if (ClsUnit.GetInfoByID(ClsMaterial.omodel.HUnitID))
                                    {
                                        this.grdMain.Rows[sRow].Cells[8].Value = ClsUnit.omodel.HItemID.ToString();
                                        this.grdMain.Rows[sRow].Cells[9].Value = ClsUnit.omodel.HNumber;
                                        this.grdMain.Rows[sRow].Cells[10].Value = ClsUnit.omodel.HName;
                                    }
                                    else
                                    {
                                        this.grdMain.Rows[sRow].Cells[8].Value = "";
                                        this.grdMain.Rows[sRow].Cells[9].Value = "";
                                        this.grdMain.Rows[sRow].Cells[10].Value = "";
                                    }
                                }
                                else
                                {
                                    // When the picked material cannot be read back, its ID and
                                    // unit ID are reset to 0, so the row counts as empty and is
                                    // skipped at save.
                                    this.grdMain.Rows[sRow].Cells[5].Value = 0;
                                    this.grdMain.Rows[sRow].Cells[6].Value = "";
                                    this.grdMain.Rows[sRow].Cells[7].Value = "";
                                    this.grdMain.Rows[sRow].Cells[8].Value = 0;
                                    this.grdMain.Rows[sRow].Cells[9].Value = "";
                                    this.grdMain.Rows[sRow].Cells[10].Value = "";
                                }
                            }
                            else
                            {
                                // Leaving the picker without a choice clears the material columns
                                // and the unit ID.
                                this.grdMain.Rows[sRow].Cells[5].Value = 0;
                                this.grdMain.Rows[sRow].Cells[6].Value = "";
                                this.grdMain.Rows[sRow].Cells[7].Value = "";
                                this.grdMain.Rows[sRow].Cells[8].Value = 0;
                            }
                            break;
                        case 9://单位代码

                            ClsUnit.WherePart = "";
                            if (ClsUnit.RefreshView())
                            {
                                // The unit picker writes only the unit columns 8 to 10; the
                                // material columns are left as they are.
                                this.grdMain.Rows[sRow].Cells[8].Value = ClsUnit.oModel.HItemID.ToString();
                                this.grdMain.Rows[sRow].Cells[9].Value = ClsUnit.oModel.HNumber;
                                this.grdMain.Rows[sRow].Cells[10].Value = ClsUnit.oModel.HName;
                            }
                            else
                            {
                                this.grdMain.Rows[sRow].Cells[8].Value = 0;
                                this.grdMain.Rows[sRow].Cells[9].Value = "";
                                this.grdMain.Rows[sRow].Cells[10].Value = "";
                            }
                            break;
                        case 3://客户代码

                            ClsCustomer.WherePart = "";
                            if (ClsCustomer.RefreshView())
                            {
                                // The customer picker fills ID, code and name in columns 2 to 4; a
                                // cancelled pick resets the ID to 0 and blanks the text.
                                this.grdMain.Rows[sRow].Cells[2].Value = ClsCustomer.oModel.HItemID.ToString();
                                this.grdMain.Rows[sRow].Cells[3].Value = ClsCustomer.oModel.HNumber;
                                this.grdMain.Rows[sRow].Cells[4].Value = ClsCustomer.oModel.HName;
                            }
                            else
                            {
                                this.grdMain.Rows[sRow].Cells[2].Value = 0;
                                this.grdMain.Rows[sRow].Cells[3].Value = "";
                                this.grdMain.Rows[sRow].Cells[4].Value = "";
                            }
                            break;

                    }
                    break;
                case 117: //F6
                    break;
            }
        }

        #endregion
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The edit is cancelled when Xt_BaseBillFun.AllowEdit returns true, so a true result
            // from that helper refuses editing here.
            int iColIndex = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iColIndex))
            {
                e.Cancel = true;
            }

        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Unhooks the KeyDown handler added in grdMain_EditingControlShowing. Without this, a
            // reused editor would gain another handler on each edit and run Sub_GridKey several
            // times per key.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= EditingControl_KeyDown;
                EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Same steps as grdMain_RowColChange: skipped in show mode, otherwise the summary grid
            // is realigned and the previous row is checked.
            if (!grdStatus) return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (CheckGridRow(oSumGrid.OldCell.Row) == false)//检查grd当前行
            {
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text box editors are hooked, so F7 lookups work in text cells only.
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = ((DataGridViewTextBoxEditingControl)(e.Control));
                    EditingControl.KeyDown += EditingControl_KeyDown;
                }
            }
        }

        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Passes the raw key value together with the grid's current row and column, which
            // Sub_GridKey uses to pick the lookup and the target cells.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RoCuseadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Scrolling moves grdMain's columns, so the summary grid is realigned and the current
            // row display refreshed.
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }
        #endregion

        #region << 打印模块模块 >>

        private void yl_Click(object sender, EventArgs e)
        {
            // Opens the template chooser for this module using ModName and ModCaption. Only an OK
            // result builds Report from the chosen template and opens the preview.
            Gy_OpenTmp SelectPrint = new Gy_OpenTmp();
            SelectPrint.sBillName = ModName;
            SelectPrint.sBillModel = ModCaption;
            SelectPrint.ShowDialog();
            if (SelectPrint.OKTag == ClsPub.Enum_OKTag.OKTag_OK)
            {
                Sub_SetReport(SelectPrint.sOpenTmp);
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
            // Copies grid rows into the report through grdPrint, passing 5, the same material ID
            // column IsNullRow uses to detect empty rows.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 5);
        }
        #endregion
    }
}
