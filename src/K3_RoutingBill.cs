using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Data.SqlClient;
using System.Data;
using System.Resources; 
using DBUtility;
using Pub_Class;
using DAL;
using Model;
using BLL;



namespace PlanM
{
    public partial class K3_RoutingBill : Form
    {
        #region 定义
        /// <summary>
        /// Passed as sBillName to the print template dialog.
        /// </summary>
        public string ModName = "3301";//模块名
        public string ModCaption = "工艺路线";//模块名中文名称

        /// <summary>
        /// Column indexes of grdMain. initGrid sets ColumnCount to 15, so the indexes run 0 to 14.
        /// Sub_ShowBill and Sub_SaveBill use the same numbers as literals, so moving a column means
        /// changing those too.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HProcNoCol = 2;
        public const short HProcIDCol = 3;
        public const short HProcNumberCol = 4;
        public const short HProcNameCol = 5;
        public const short HCenterIDCol = 6;
        public const short HCenterNumberCol = 7;
        public const short HCenterNameCol = 8;
        public const short HTimeUnitCol = 9;
        public const short HTimeUnitNumberCol = 10;
        public const short HTimeUnitNameCol = 11;
        public const short HUnitTimeCol = 12;
        public const short HWorkQtyCol = 13;
        public const short HRemarkCol = 14;

        /// <summary>
        /// BillOld holds the document on screen, and its HInterID drives edit, delete, approve,
        /// close and void. BillNew is rebuilt from the screen on each save.
        /// </summary>
        public ClsK3_RoutingBill BillNew = new ClsK3_RoutingBill();
        public ClsK3_RoutingBill BillOld = new ClsK3_RoutingBill();

        /// <summary>
        /// Set true after every successful delete attempt, save, approval, close or void, and their
        /// reversals.
        /// </summary>
        public bool BillChange = false;//等于1表示单据已经被修改或新建或进行了审核等操作
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus = ClsPub.Enum_BillStatus.bsBillNew;

        public long KeyID = 0;
        /// <summary>
        /// True only in new and edit status, as set by Sub_OperStatus. Grid key and cell-leave
        /// handlers check it.
        /// </summary>
        public bool grdStatus = false;
        
        #endregion
        /// <summary>
        /// The grid's current text editor, hooked for F7 while a cell is being edited.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl = null;
        private gregn6Lib.GridppReport Report;
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();
        public K3_RoutingBill()
        {
            InitializeComponent();
        }

        #region 过程
        /// <summary>
        /// 清空单据
        /// </summary>
        public void Sub_ClearBill()
        {
            // Empties the header group and the audit labels. The maker defaults to the current
            // user, and the grid is rebuilt.
            Xt_BaseBillFun.Sub_ClearBill(this.gbUp);//清空抬头信息
            this.txtHMaker.Text = Pub_Class.ClsPub.CurUserName;//制单人
            this.txtHMakeDate.Text = "";//制单日期
            this.txtHChecker.Text = "";//审核人
            this.txtHCheckDate.Text = "";//审核日期
            this.txtHCloseMan.Text = "";//关闭人
            this.txtHCloseDate.Text = "";//关闭日期
            this.txtHDeleteMan.Text = "";//作废人
            this.txtHDeleteDate.Text = "";//作废日期
            this.txtHUpDater.Text = "";//修改人
            this.txtHUpDateDate.Text = "";//修改日期
            this.initGrid();
        }

        /// <summary>
        /// 编辑单据
        /// </summary>
        private void Sub_EditBill()
        {
            string sInfo = "";
            // Reloads the document instead of trusting the screen, so an approval recorded since
            // it was shown still blocks editing.
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref sInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (this.BillOld.omodel.HChecker.Trim() != "")//如果已经被审核，那么提示
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBillEdit;
            this.Sub_OperStatus();//操作状态
            this.txtHUpDater.Text = Pub_Class.ClsPub.CurUserName;//修改人
            // The bill number is fixed while editing. Only Sub_AddBill and Sub_CopyBill enable it.
            this.txtHBillNo.Enabled = false;//单据号

            return;

        }
        /// <summary>
        /// 删除单据
        /// </summary>
        private void Sub_DeleteBill()
        {
            string sInfo = "";
            // Same reload as in Sub_EditBill, so the approval check sees the stored state before
            // anything is deleted.
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref sInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (this.BillOld.omodel.HChecker.Trim() != "")//如果已经被审核，那么提示
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }

            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (!this.BillOld.DeleteBill(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                {

                    this.BillChange = true;
                    MessageBox.Show("删除失败,原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    this.BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                    // Replacing BillOld leaves its HInterID at 0 while txtHBillNo still shows the
                    // deleted number. Sub_Next and Sub_Prev look up neighbours from that text, so
                    // it must not be cleared before they run.
                    this.BillOld = new ClsK3_RoutingBill();
                    this.Sub_Next();
                    // An HInterID still at 0 means the next lookup loaded nothing, so the previous
                    // document is tried. If that also fails, the screen is cleared.
                    if (this.BillOld.omodel.HInterID == 0)
                    {
                        this.Sub_Prev();
                    }
                    if (this.BillOld.omodel.HInterID == 0)
                    {
                        this.Sub_ClearBill();
                    }
                    this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBillBrows;
                    this.Sub_OperStatus();//操作状态
                }

            }

        }



        private void Sub_SetPic(string sFile)
        {
            System.Drawing.Image oldImage = this.pic1.Image;
            this.pic1.Image = System.Drawing.Image.FromFile(ClsPub.AppPath + sFile);
            if (oldImage != null) oldImage.Dispose();
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            // Layout is stored under the form's Name. mrlk restores the default under the same
            // key.
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);

        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.AddRow(this.oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(this.oSumGrid);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }
        private void grdMain_LeaveCell(object sender, EventArgs e)
        {
            oSumGrid.LeaveCell();
        }



        private void grdMain_RowColChange(object sender, EventArgs e)
        {
            // Ignored in browse mode.
            if (!this.grdStatus) return;
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            if (!this.CheckGridRow(this.oSumGrid.OldCell.Row))
            {
                return;
            }
        }
        /// <summary>
        /// 放弃单据
        /// </summary>
        private void Sub_AbandonBill()
        {
            // Only new or edit status asks for confirmation. Discarding returns to the first
            // document, or a new one if none exist.
            if (this.BillStatus == ClsPub.Enum_BillStatus.bsBillNew || this.BillStatus == ClsPub.Enum_BillStatus.bsBillEdit)//新增和修改状态
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    this.Sub_First();
                }
                else
                {
                    return;
                }
            }
        }

        private void K3_RoutingBill_Paint(object sender, PaintEventArgs e)
        {
            // Draws a gray underline beneath each audit label on panel2 at every paint, following
            // each label's current bounds.
            Graphics g = this.panel2.CreateGraphics();//panel2表示底部
            Pen p = new Pen(Color.Gray);
            p.Width = 1;
            g.DrawLine(p, new Point(this.txtHMaker.Left, this.txtHMaker.Top + this.txtHMaker.Height),
                new Point(this.txtHMaker.Left + this.txtHMaker.Width, this.txtHMaker.Top + this.txtHMaker.Height));//制单人
            g.DrawLine(p, new Point(this.txtHMakeDate.Left, this.txtHMakeDate.Top + this.txtHMakeDate.Height),
                new Point(this.txtHMakeDate.Left + this.txtHMakeDate.Width, this.txtHMakeDate.Top + this.txtHMakeDate.Height));//制单日期

            g.DrawLine(p, new Point(this.txtHChecker.Left, this.txtHChecker.Top + this.txtHChecker.Height),
                new Point(this.txtHChecker.Left + this.txtHChecker.Width, this.txtHChecker.Top + this.txtHChecker.Height));//审核人
            g.DrawLine(p, new Point(this.txtHCheckDate.Left, this.txtHCheckDate.Top + this.txtHCheckDate.Height),
                new Point(this.txtHCheckDate.Left + this.txtHCheckDate.Width, this.txtHCheckDate.Top + this.txtHCheckDate.Height));//审核日期

            g.DrawLine(p, new Point(this.txtHCloseMan.Left, this.txtHCloseMan.Top + this.txtHCloseMan.Height),
                new Point(this.txtHCloseMan.Left + this.txtHCloseMan.Width, this.txtHCloseMan.Top + this.txtHCloseMan.Height));//关闭人
            g.DrawLine(p, new Point(this.txtHCloseDate.Left, this.txtHCloseDate.Top + this.txtHCloseDate.Height),
                new Point(this.txtHCloseDate.Left + this.txtHCloseDate.Width, this.txtHCloseDate.Top + this.txtHCloseDate.Height));//关闭日期

            g.DrawLine(p, new Point(this.txtHDeleteMan.Left, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height),
                new Point(this.txtHDeleteMan.Left + this.txtHDeleteMan.Width, this.txtHDeleteMan.Top + this.txtHDeleteMan.Height));//作废人
            g.DrawLine(p, new Point(this.txtHDeleteDate.Left, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height),
                new Point(this.txtHDeleteDate.Left + this.txtHDeleteDate.Width, this.txtHDeleteDate.Top + this.txtHDeleteDate.Height));//作废日期
            g.DrawLine(p, new Point(this.txtHUpDater.Left, this.txtHUpDater.Top + this.txtHUpDater.Height),
                new Point(this.txtHUpDater.Left + this.txtHUpDater.Width, this.txtHUpDater.Top + this.txtHUpDater.Height));//修改人
            g.DrawLine(p, new Point(this.txtHUpDateDate.Left, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height),
                new Point(this.txtHUpDateDate.Left + this.txtHUpDateDate.Width, this.txtHUpDateDate.Top + this.txtHUpDateDate.Height));//修改日期
            p.Dispose();
            g.Dispose();
        }

            
        /// <summary>
        /// 设置界面元素的位置适应本Form的大小
        /// </summary>
        private void Sub_ControlLocation()
        {

        }

        private void K3_RoutingBill_Load(object sender, EventArgs e)
        {
            this.dtpHDate.Value = DateTime.Today;
            // NoCol 1 is HSnoCol. These links must be set before timer1 first fires, because its
            // handler calls SetSumGrid.
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
        }

     

        /// <summary>
        /// With no stored documents, this falls back to a blank new document.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBillBrows;
            this.BillOld = new ClsK3_RoutingBill();
            if (this.BillOld.GetFirstBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                this.Sub_ShowBill();
            }
            else
            {
                this.Sub_AddBill();
            }
        }
        /// <summary>
        /// Moves relative to the number in txtHBillNo, not to BillOld's ID.
        /// </summary>
        private void Sub_Prev()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.bsBillBrows;
            if (this.BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                this.Sub_ShowBill();
            }
        }

        private void Sub_Next()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.bsBillBrows;
            if (this.BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                this.Sub_ShowBill();
            }
        }

        private void Sub_Last()
        {
            this.BillStatus = ClsPub.Enum_BillStatus.bsBillBrows;
            // A fresh object before the lookup, as in Sub_First, so nothing from the previous
            // document carries over.
            this.BillOld = new ClsK3_RoutingBill();
            if (this.BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                this.Sub_ShowBill();
            }
        }

        private void Sub_CheckBill()
        {
            // The labels are set before Sub_OperStatus runs, because it picks the buttons and
            // stamp from txtHChecker, txtHCloseMan and txtHDeleteMan.
            if (this.BillOld.CheckBill(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.txtHChecker.Text = Pub_Class.ClsPub.CurUserName;
                this.txtHCheckDate.Text = this.BillOld.omodel.HCheckDate;
                this.Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void Sub_AbandonCheck()
        {
            if (this.BillOld.AbandonCheck(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.txtHChecker.Text = "";
                this.txtHCheckDate.Text = "";
                this.Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void Sub_CloseBill()
        {
            if (this.BillOld.CloseBill(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.txtHCloseMan.Text = Pub_Class.ClsPub.CurUserName;
                this.txtHCloseDate.Text = this.BillOld.omodel.HCloseDate;
                this.Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void Sub_Cancel()
        {
            if (this.BillOld.CancelClose(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.txtHCloseMan.Text = "";
                this.txtHCloseDate.Text = "";
                this.Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("恢复失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void Sub_Cancelltion()
        {
            if (this.BillOld.Cancelltion(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.txtHDeleteMan.Text = Pub_Class.ClsPub.CurUserName;
                this.txtHDeleteDate.Text = this.BillOld.omodel.HDeleteDate;
                this.Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void Sub_AbandonCancelltion()
        {
            if (this.BillOld.AbandonCancelltion(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                this.BillChange = true;
                this.txtHDeleteMan.Text = "";
                this.txtHDeleteDate.Text = "";
                this.Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }



        private void xz_Click(object sender, EventArgs e)
        {
            this.Sub_AddBill();
        }

        private void xg_Click(object sender, EventArgs e)
        {
            this.Sub_EditBill();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            this.Sub_DeleteBill();
        }

        private void bc_Click(object sender, EventArgs e)
        {
            this.Sub_SaveBill();
        }

        private void fq_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonBill();
        }
        private void sh_Click(object sender, EventArgs e)
        {
            this.Sub_CheckBill();
        }

        private void qsh_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonCheck();
        }

        private void gb_Click(object sender, EventArgs e)
        {
            this.Sub_CloseBill();
        }

        private void hf_Click(object sender, EventArgs e)
        {
            this.Sub_Cancel();
        }

        private void zf_Click(object sender, EventArgs e)
        {
            this.Sub_Cancelltion();
        }

        private void zc_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonCancelltion();
        }

        private void sz_Click(object sender, EventArgs e)
        {
            this.Sub_First();
        }

        private void syz_Click(object sender, EventArgs e)
        {
            this.Sub_Prev();
        }

        private void xyz_Click(object sender, EventArgs e)
        {
            this.Sub_Next();
        }

        private void mz_Click(object sender, EventArgs e)
        {
            this.Sub_Last();
        }

        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void K3_RoutingBill_Resize(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Locks or unlocks the whole header group. The grid colour shows whether the document is
        /// editable.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled)
            {
                this.gbUp.Enabled = true;
                this.grdMain.BackColor = Pub_Class.ClsPub.EditColor;

            }
            else
            {
                this.gbUp.Enabled = false;
                this.grdMain.BackColor = Pub_Class.ClsPub.ViewColor;

            }
        }
        /// <summary>
        /// Keeps the header and grid of the shown document and gives them a fresh number. The new
        /// status makes Sub_SaveBill call AddBill, so the copy is stored as a separate document.
        /// </summary>
        private void Sub_CopyBill()
        {
            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBillNew;
            this.Sub_OperStatus();//操作状态
            this.txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
            this.txtHMaker.Text = Pub_Class.ClsPub.CurUserName;//制单人
            this.txtHMakeDate.Text = Pub_Class.ClsPub.GetServerDate();//制单日期
            this.txtHChecker.Text = "";//审核人
            this.txtHCheckDate.Text = "";//审核日期
            this.txtHCloseMan.Text = "";//关闭人
            this.txtHCloseDate.Text = "";//关闭日期
            this.txtHDeleteMan.Text = "";//作废人
            this.txtHDeleteDate.Text = "";//作废日期
            this.txtHUpDater.Text = "";//修改人
            this.txtHUpDateDate.Text = "";//修改日期


        }

        private void fz_Click(object sender, EventArgs e)
        {
      
                Sub_CopyBill();
            
        }

        /// <summary>
        /// Runs once, since it disables itself first. It defers the first display until the form is
        /// up and Load has wired oSumGrid.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;
            this.Sub_ControlLocation();
            // In browse status this shows whatever BillOld points at. Any other status starts a
            // new document.
            if (this.BillStatus == ClsPub.Enum_BillStatus.bsBillBrows)
            {
                this.Sub_ShowBill();
            }
            else
            {
                this.Sub_AddBill();
            }
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
        }
        #endregion
        #region 检查挂起单据
        private void K3_RoutingBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Grid layout is saved on every close, under the form's Name.
            this.BillStatus = ClsPub.Enum_BillStatus.bsBillNew;

            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);

        }
        #endregion

        #region 公共过程
        /// <summary>
        ///  显示新增单据
        /// </summary>
        private void Sub_AddBill()
        {
            // Both objects start fresh, so HInterID is 0. Sub_SaveBill then calls AddBill, since
            // the status is new.
            this.BillNew = new ClsK3_RoutingBill();
            this.BillOld = new ClsK3_RoutingBill();
            this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBillNew;
            this.Sub_OperStatus();
            this.Sub_ClearBill();
            // The number is generated after Sub_ClearBill, because that call empties gbUp, and
            // txtHBillNo sits inside gbUp.
            this.txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            this.txtHBillNo.Enabled = true;
            this.txtHBillNo.Focus();
            return;
        }

        /// <summary>
        /// Enables toolbar buttons for the current BillStatus. In browse mode the document's state
        /// is read from the audit labels, not from BillOld.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (this.BillStatus)
            {
                case Pub_Class.ClsPub.Enum_BillStatus.bsBillBrows:
                    this.yl.Enabled = true;
                    this.xz.Enabled = true;
                    this.xg.Enabled = true;
                    this.sc.Enabled = true;
                    this.AddRow.Enabled = false;//增行
                    this.DelRow.Enabled = false;//删行
                    this.bc.Enabled = false;
                    this.fq.Enabled = false;
                    this.sz.Enabled = true;
                    this.syz.Enabled = true;
                    this.xyz.Enabled = true;
                    this.mz.Enabled = true;
                    this.tc.Enabled = true;
                    this.fz.Enabled = true;
                    // With no checker, approval is allowed and editing and deleting stay open.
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
                        // Reached only for an approved document. One not yet closed may be
                        // un-approved. A closed one gets the closed stamp and no approval actions.
                        if (this.txtHCloseMan.Text.Trim() == "" && this.txtHChecker.Text.Trim() != "")
                        {
                            this.sh.Enabled = false;
                            this.qsh.Enabled = true;
                            this.xg.Enabled = false;
                            this.sc.Enabled = false;
                            this.pic1.Visible = true;
                            // Image.FromFile throws if the stamp file is missing under
                            // AppPath/Pic.
                            this.Sub_SetPic("/Pic/Checked.jpg");
                            
                        }
                        else 
                        {
                            this.sh.Enabled = false;
                            this.qsh.Enabled = false;
                            this.xg.Enabled = false;
                            this.sc.Enabled = false;
                            this.pic1.Visible = true;
                            this.Sub_SetPic("/Pic/Closed.jpg");
                        }
                       
                        
                    }
                    // Checked after the approval branch so a voided document loses every edit and
                    // approval action whatever its other state.
                    if (this.txtHDeleteMan.Text.Trim()!="")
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
                        this.Sub_SetPic("/Pic/Deleted.jpg");
                    }
                    this.Sub_LrtextStatus(false);//lrtext可编辑性
                    // With grdStatus false, Sub_GridKey, grdMain_CellLeave and
                    // grdMain_RowColChange do nothing, so browse mode offers no F7 lookups.
                    this.grdStatus = false;
                    break;
                case Pub_Class.ClsPub.Enum_BillStatus.bsBillNew:
                    this.yl.Enabled = false;
                    this.xz.Enabled = false;
                    this.xg.Enabled = false;
                    this.sc.Enabled = false;
                    this.AddRow.Enabled = true;//增行
                    this.DelRow.Enabled = true;//删行
                    this.bc.Enabled = true;
                    this.fq.Enabled = true;
                    this.sh.Enabled = false;
                    this.qsh.Enabled = false;
                    this.sz.Enabled = false;
                    this.syz.Enabled = false;
                    this.xyz.Enabled = false;
                    this.mz.Enabled = false;
                    this.tc.Enabled = true;
                    this.Sub_LrtextStatus(true);//lrtext可编辑性
                    this.grdStatus = true;
                    this.fz.Enabled = false;
                    this.pic1.Visible = false;
                    this.pic1.Image = null;
                    break;
                case Pub_Class.ClsPub.Enum_BillStatus.bsBillEdit:
                    this.yl.Enabled = false;
                    this.xz.Enabled = false;
                    this.xg.Enabled = false;
                    this.sc.Enabled = false;
                    this.AddRow.Enabled = true;//增行
                    this.DelRow.Enabled = true;//删行
                    this.bc.Enabled = true;
                    this.fq.Enabled = true;
                    this.sh.Enabled = false;
                    this.qsh.Enabled = false;
                    this.sz.Enabled = false;
                    this.syz.Enabled = false;
                    this.xyz.Enabled = false;
                    this.mz.Enabled = false;
                    this.tc.Enabled = true;
                    this.Sub_LrtextStatus(true);//lrtext可编辑性
                    this.grdStatus = true;
                    this.fz.Enabled = false;
                    this.pic1.Visible = false;
                    this.pic1.Image = null;
                    break;
            }
        }

        /// <summary>
        /// Loads by BillOld's HInterID. On failure it returns before Sub_ClearBill, so the previous
        /// screen content stays.
        /// </summary>
        public void Sub_ShowBill()
        {
            ClsK3_Material_View oMaterial = new ClsK3_Material_View();
            if (!this.BillOld.ShowBill(this.BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))//根据KeyID读出单据中的所有数据
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // Cleared first so rows and header values from the previous document cannot remain.
            this.Sub_ClearBill();
            if (oMaterial.GetInfoByID(this.BillOld.omodel.HMaterID))
            {
                this.txtHMaterID.Tag = oMaterial.omodel.HItemID.ToString();
                this.txtHMaterID.Text = oMaterial.omodel.HNumber;
                this.txtHMaterName.Text = oMaterial.omodel.HName;
                this.txtHMaterModel.Text = oMaterial.omodel.HModel;
            }
            else
            {
                this.txtHMaterID.Text = "";
                this.txtHMaterName.Text = "";
                this.txtHMaterModel.Text = "";
            }
            this.txtHName.Text = this.BillOld.omodel.HName;
            this.txtHBillNo.Text = this.BillOld.omodel.HBillNo;
            this.txtHChecker.Text = this.BillOld.omodel.HChecker;//审核人
            this.txtHCheckDate.Text = this.BillOld.omodel.HCheckDate;//审核日期
            this.txtHCloseMan.Text = this.BillOld.omodel.HCloseMan;//关闭人
            this.txtHCloseDate.Text = this.BillOld.omodel.HCloseDate;//关闭日期
            this.txtHDeleteMan.Text = this.BillOld.omodel.HDeleteMan;//作废人
            this.txtHDeleteDate.Text = this.BillOld.omodel.HDeleteDate;//作废日期
            this.dtpHDate.Value = this.BillOld.omodel.HDate;
            this.txtHRemark.Text = this.BillOld.omodel.HRemark;
            this.chkHStandard.Checked = this.BillOld.omodel.HStandard;
            ClsGy_Unit_View oUnit = new ClsGy_Unit_View();
            if (oUnit.GetInfoByID(this.BillOld.omodel.HUnitID))
            {
                this.txtHUnitID.Text = oUnit.omodel.HName;
            }
            this.txtHUnitID.Tag = this.BillOld.omodel.HUnitID.ToString();
            this.txtHRoutingGroupID.Tag = this.BillOld.omodel.HRoutingGroupID.ToString();
            this.txtHMainProcID.Tag = this.BillOld.omodel.HMainProcID.ToString();
            this.txtHMainCenterID.Tag = this.BillOld.omodel.HMainCenterID.ToString();
            this.cmbHMainTimeUnit.Text = this.BillOld.omodel.HMainTimeUnit;
            this.txtHMainUnitTime.Text = this.BillOld.omodel.HMainUnitTime.ToString();
            this.txtHMainWorkQty.Text = this.BillOld.omodel.HMainWorkQty.ToString();
            this.txtHMainPrice.Text = this.BillOld.omodel.HMainPrice.ToString();
            this.txtHStdSourceQty.Text = this.BillOld.omodel.HStdSourceQty.ToString();
            this.txtHAddSourceRate.Text = this.BillOld.omodel.HAddSourceRate.ToString();
            this.txtHDelSourceRate.Text = this.BillOld.omodel.HDelSourceRate.ToString();

            int i;
            i = 0;
            foreach (ClsK3_RoutingBillSub tmpSub in this.BillOld.DetailColl)
            {
                //如果当前grdMain中的行数超过DetailColl的个数，则添加行
                if (i >= grdMain.RowCount - 1) grdMain.Rows.Add();

                // Column 0 (HTagCol, hidden) gets "*" on each loaded row, the same mark
                // CheckGridCell sets on edited cells.
                grdMain.Rows[i].Cells[0].Value = "*";
                grdMain.Rows[i].Cells[2].Value = tmpSub.HProcNo.ToString();           
                grdMain.Rows[i].Cells[3].Value = tmpSub.HProcID.ToString();//工序
                grdMain.Rows[i].Cells[4].Value = tmpSub.HProcNumber.ToString();//工序代码
                grdMain.Rows[i].Cells[5].Value = tmpSub.HProcName.ToString();//工序名称
                grdMain.Rows[i].Cells[6].Value = tmpSub.HCenterID.ToString();//工作中心
                grdMain.Rows[i].Cells[7].Value = tmpSub.HCenterNumber.ToString();//工作中心代码
                grdMain.Rows[i].Cells[8].Value = tmpSub.HCenterName.ToString();//工作中心名称
                grdMain.Rows[i].Cells[9].Value = tmpSub.HTimeUnit.ToString();//时间单位                        
                grdMain.Rows[i].Cells[10].Value = tmpSub.HTimeUnitNumber.ToString();//时间单位
                grdMain.Rows[i].Cells[11].Value = tmpSub.HTimeUnitName.ToString();//时间单位
                grdMain.Rows[i].Cells[12].Value = tmpSub.HUnitTime.ToString();//单位时间(当前数量日期单位下该工序耗时)
                grdMain.Rows[i].Cells[13].Value = tmpSub.HWorkQty.ToString();//加工数量
                grdMain.Rows[i].Cells[14].Value = tmpSub.HRemark;
                i = i + 1;
            }

            // Totals are refreshed after the rows are filled. The button states are set last.
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            this.Sub_OperStatus();
        }

        /// <summary>
        /// Save needs a product and unit ID in the tags, a bill number not already in use, and at
        /// least one row with a process ID.
        /// </summary>
        private bool Sub_AllowSave()
        {
            bool fg;
            int i;
            // The tag is "0" whenever the product text is blank, through txtHMaterID_TextChanged.
            // Typing a code by hand never sets it.
            if (ClsPub.isLong(txtHMaterID.Tag) == 0)
            {
                MessageBox.Show("产品没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHUnitID.Tag) == 0)
            {
                MessageBox.Show("单位没有选择！", "提示");
                return false;
            }
            if (BillNew.IsExistBillNo
                (ref Pub_Class.ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！", "提示");
                return false;
            }
            //检查单据中至少要有一行非空数据
            fg = false;
            // A row counts only if IsNullRow finds a process ID in HProcIDCol, the same column the
            // save loop tests.
            for (i = 0; i <= this.grdMain.RowCount - 1; i++)
            {
                if (!IsNullRow(i))
                {
                    fg = true;
                    break;
                }
            }

            if (fg == false)
            {
                MessageBox.Show("明细行不存在！", "提示");
                return false;
            }
            return true;
        }

        //保存
        private bool Sub_SaveBill()
        {
            ClsK3_RoutingBillSub tmpSub = new ClsK3_RoutingBillSub();
            BillNew = new ClsK3_RoutingBill();
            this.lblCaption.Focus();//缴出焦点至可以使得最后一个单元格可以进行判断
            int i;
            bool bRetVal;//等于true表示存盘成功
            ClsK3_RoutingBillSub omodelSub;

            if (!this.Sub_AllowSave()) return false;
            // Editing keeps the stored ID so ModifyBill updates the same record. A new document
            // leaves it at 0.
            if (this.BillStatus == ClsPub.Enum_BillStatus.bsBillEdit) BillNew.omodel.HInterID = this.BillOld.omodel.HInterID;
            this.BillNew.omodel.HYear = 2011;
            this.BillNew.omodel.HPeriod = 1;
            this.BillNew.omodel.HBillNo = this.txtHBillNo.Text.Trim();

            this.BillNew.omodel.HDate = this.dtpHDate.Value;
            BillNew.omodel.HName = this.txtHName.Text.Trim();
            BillNew.omodel.HMaterID = ClsPub.isLong(txtHMaterID.Tag);
            BillNew.omodel.HMaterNumber = ClsPub.isStrNull(txtHMaterID.Text); 
            BillNew.omodel.HUnitID = ClsPub.isLong(txtHUnitID.Tag);
            BillNew.omodel.HUnitNumber = ClsPub.isStrNull(txtHUnitID.Tag);
            BillNew.omodel.HRoutingGroupID = ClsPub.isLong(txtHRoutingGroupID.Tag);
            BillNew.omodel.HStandard = chkHStandard.Checked;
            this.BillNew.omodel.HRemark = this.txtHRemark.Text.Trim();

            BillNew.omodel.HMainProcID = ClsPub.isLong(this.txtHMainProcID.Tag);
            BillNew.omodel.HMainCenterID = ClsPub.isLong(this.txtHMainCenterID.Tag);
            BillNew.omodel.HMainTimeUnit = ClsPub.isStrNull(cmbHMainTimeUnit.Text);
            BillNew.omodel.HMainUnitTime = ClsPub.isLong(txtHMainUnitTime.Text);
            BillNew.omodel.HMainWorkQty = ClsPub.isSingle(txtHMainWorkQty.Text);
            BillNew.omodel.HMainPrice = ClsPub.isSingle(this.txtHMainPrice.Text);
            BillNew.omodel.HStdSourceQty = ClsPub.isSingle(this.txtHStdSourceQty.Text);
            BillNew.omodel.HAddSourceRate = ClsPub.isSingle(this.txtHAddSourceRate.Text);
            BillNew.omodel.HDelSourceRate = ClsPub.isSingle(this.txtHDelSourceRate.Text);

            this.BillNew.DetailColl = new List<ClsK3_RoutingBillSub>();
            // Rows without a process ID are skipped silently. A filled row with a bad quantity or
            // no work centre stops the whole save.
            for (i = 0; i <= this.grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(this.grdMain.Rows[i].Cells[3].Value) != 0)
                {
                    omodelSub = new ClsK3_RoutingBillSub();
                    // The grid index is kept even when blank rows are skipped. With rows 0 and 2
                    // filled, the entry IDs are 0 and 2.
                    omodelSub.HEntryID = i;//消除多行数据时无所谓，不会影响到明细自增字段，如果因为gridmain多行之后明细表字段自增ID重复，直接在内部参数设定为i
                    omodelSub.HWorkQty = ClsPub.isSingle(this.grdMain.Rows[i].Cells[13].Value);//加工数量
                    if (omodelSub.HWorkQty <= 0)
                    {
                        // The message counts rows from 1, so grid index 2 is reported as "第3行".
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，加工数量不能为0或者小于0");
                        return false;
                    }
                    omodelSub.HProcNo = ClsPub.isInt(this.grdMain.Rows[i].Cells[2].Value);//工序号
                    omodelSub.HProcID = ClsPub.isLong(this.grdMain.Rows[i].Cells[3].Value);//工序
                    omodelSub.HCenterID = ClsPub.isLong(this.grdMain.Rows[i].Cells[6].Value);//工作中心
                    if (omodelSub.HCenterID == 0)
                    {
                        MessageBox.Show("第" + ClsPub.isStrNull(i + 1) + "行，工作中心不能为空");
                        return false;
                    }
                    omodelSub.HTimeUnit = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[9].Value);//时间单位
                    omodelSub.HUnitTime = ClsPub.isLong(this.grdMain.Rows[i].Cells[12].Value);//运行时间
                    omodelSub.HRemark = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[14].Value);//备注
                    this.BillNew.DetailColl.Add(omodelSub);
                }
            }

            try
            {
                if (this.BillStatus == ClsPub.Enum_BillStatus.bsBillNew)
                {
                    //新增后保存
                    bRetVal = this.BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
                }
                else
                {
                    bRetVal = this.BillNew.ModifyBill(this.BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
                }
            }
            catch (Exception e)//避免Model中的RaisError影响UI的界面逻辑
            {
                MessageBox.Show("保存失败!原因:" + e.Message, "提示");
                return false;
            }

            if (bRetVal)
            {
                this.BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + this.txtHBillNo.Text.Trim(), "提示");
                if (this.BillStatus == ClsPub.Enum_BillStatus.bsBillNew)
                {
                    this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBillBrows;
                    // Moves the ID of the just-added document into BillOld so Sub_ShowBill reloads
                    // it from storage. After an edit nothing is reloaded, and the screen keeps
                    // what was typed.
                    this.BillOld.omodel.HInterID = this.BillNew.omodel.HInterID;
                    this.Sub_ShowBill();
                }
                else
                {
                    if (this.BillStatus == ClsPub.Enum_BillStatus.bsBillEdit)
                    {
                        this.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsBillBrows;
                    }
                }
                this.Sub_OperStatus();//操作状态
                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }


        #endregion
        #region 表格操作
        /// <summary>
        /// initGridFst runs before the headers are set and initGridLast after. The sum columns
        /// string comes out as "13,12": work quantity, then run time.
        /// </summary>
        private void initGrid()
        {
            grdMain.ColumnCount = 15;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            grdMain.Columns[HProcIDCol].HeaderText = "工序ID";
            grdMain.Columns[HProcNoCol].HeaderText = "工序号";
            grdMain.Columns[HProcNumberCol].HeaderText = "工序代码";
            grdMain.Columns[HProcNameCol].HeaderText = "工序";
            grdMain.Columns[HCenterIDCol].HeaderText = "工作中心ID";
            grdMain.Columns[HCenterNameCol].HeaderText = "工作中心";
            grdMain.Columns[HCenterNumberCol].HeaderText = "工作中心代码";
            grdMain.Columns[HTimeUnitCol].HeaderText = "时间单位ID";
            grdMain.Columns[HTimeUnitNumberCol].HeaderText = "时间单位代码";
            grdMain.Columns[HTimeUnitNameCol].HeaderText = "时间单位";
            grdMain.Columns[HUnitTimeCol].HeaderText = "运行时间";
            grdMain.Columns[HWorkQtyCol].HeaderText = "加工数量";
            grdMain.Columns[HSnoCol].HeaderText = "序号";
            grdMain.Columns[HRemarkCol].HeaderText = "备注";
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HProcIDCol].Visible = false;
            grdMain.Columns[HCenterIDCol].Visible = false;
            grdMain.Columns[HTimeUnitCol].Visible = false;

    
            string sHidCol = "";
            string sSumCol = HWorkQtyCol.ToString() + "," + HUnitTimeCol.ToString();//求和列
            Xt_BaseBillFun.initGridLast(sHidCol, sSumCol, oSumGrid);
        }
        private void RowCount(int sRow, int sTag)
        {
            //返回行合计
            if (sTag == 0)
            {
                return;
            }
            double dbTmp = 0;
        }
        /// <summary>
        /// The two name columns are filled only by the F7 pickers and return false. Any other cell
        /// marks its row with "*" and clears EditStatus.
        /// </summary>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            int i = oCell.Row;
            int j = oCell.Col;

            if (j == HProcNameCol) //工序
            {
                return false;
            }

            if (j == HCenterNameCol) //工作中心
            {
                return false;
            }
        
            grdMain.Rows[i].Cells[0].Value = "*";
            oSumGrid.EditStatus = false;
            return true;
        }


        /// <summary>
        /// Emptiness is judged on the hidden process ID, not on any visible text.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            return Xt_BaseBillFun.IsNullRow(Row, HProcIDCol, grdMain);
        }


        private bool CheckGridRow(int Row)
        {
            Pub_Class.Cell oCell = new Pub_Class.Cell();

            for (int j = 0; j < grdMain.ColumnCount; ++j)
            {
                oCell.Row = Row;
                oCell.Col = j;
            }
            return true;
        }

        /// <summary>
        /// F7 opens a picker only on the process-name and work-centre-name columns. The ID, code
        /// and name cells are filled together so they stay consistent.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            ClsGy_Process_View oProc = new ClsGy_Process_View();
            ClsGy_WorkCenter_View oCenter = new ClsGy_WorkCenter_View();
            if (!this.grdStatus) return;
            oSumGrid.EditStatus = true;

                switch (sKeyCode)
                {
                    case (int)Keys.F7:
                        switch (sCol)
                        {                         
                            case HProcNameCol:
                                oProc.WherePart = "";
                                if (oProc.RefreshView())
                                {
                                    grdMain.Rows[sRow].Cells[HProcIDCol].Value = oProc.oModel.HItemID.ToString();
                                    grdMain.Rows[sRow].Cells[HProcNumberCol].Value = oProc.oModel.HNumber;
                                    grdMain.Rows[sRow].Cells[HProcNameCol].Value = oProc.oModel.HName;                                 
                                    // A picked process defaults the hidden time-unit column to
                                    // "小时" and the run time to 1, as cmdHMainProcID_Click does for
                                    // the header.
                                    grdMain.Rows[sRow].Cells[HTimeUnitCol].Value = "小时";
                                    grdMain.Rows[sRow].Cells[HUnitTimeCol].Value = "1";
                                    // Copies the chosen name into the open editor as well.
                                    // Otherwise committing the edit would write the editor's old
                                    // text back over the cell.
                                    oEdit.Text = oProc.oModel.HName;           
                                }
                                else
                                {
                                    // A cancelled process pick sets the ID to 0, so Sub_SaveBill
                                    // skips the row and IsNullRow treats it as empty.
                                    grdMain.Rows[sRow].Cells[HProcIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HProcNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HProcNameCol].Value = "";                                 
                                }
                                break;
                            case HCenterNameCol:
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
                                    // A cancelled centre pick sets the ID to 0. If the row has a
                                    // process, Sub_SaveBill then refuses it with the work centre
                                    // message.
                                    grdMain.Rows[sRow].Cells[HCenterIDCol].Value = 0;
                                    grdMain.Rows[sRow].Cells[HCenterNumberCol].Value = "";
                                    grdMain.Rows[sRow].Cells[HCenterNameCol].Value = "";
                                }
                                break;                     
                        }
                        break;
                    case (int)Keys.F6:
                        break;

                }

        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int nIndex = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, nIndex))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// DataGridView reuses its editing control between edits. Unhooking KeyDown here keeps
        /// handlers from piling up, which would open the F7 picker once per past edit.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            this.RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                this.EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.grdStatus) return;
            Xt_BaseBillFun.SetSumGrid(this.oSumGrid);
            if (!this.CheckGridRow(this.oSumGrid.OldCell.Row))
            {
                return;
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (this.grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    // Hooked on every edit and removed in grdMain_CellEndEdit, so at most one
                    // KeyDown handler is attached at a time.
                    this.EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    this.EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }

        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
                Sub_GridKey(e.KeyValue, this.grdMain.CurrentRow.Index, this.grdMain.CurrentCell.ColumnIndex, this.EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        /// <summary>
        /// Keeps the sum grid aligned with grdMain's horizontal scroll position.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }
        #endregion
        #region 报表部分
        /// <summary>
        /// Only opens the template dialog for this module, keyed by ModName and ModCaption. Nothing
        /// is printed.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oTmp = new Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
        }
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oTmp = new Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
            // Prints only when the template dialog closes with OK. Cancelling does nothing.
            if (oTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                this.Sub_SetReport(oTmp.sOpenTmp);
                Report.Print(true);
            }

        }
        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oTmp = new Gy_OpenTmp();
            oTmp.sBillName = ModName;
            oTmp.sBillModel = ModCaption;
            oTmp.ShowDialog();
            if (oTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                this.Sub_SetReport(oTmp.sOpenTmp);
                // Preview follows the same template choice as printing.
                Report.PrintPreview(true);
            }
        }

        /// <summary>
        /// These strings must match the field names in the chosen print template.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            Report.FieldByName("单据号").AsString = this.txtHBillNo.Text;
            Report.FieldByName("工艺路线名称").AsString = this.txtHName.Text;
            Report.FieldByName("产品代码").AsString = this.txtHMaterID.Text;
            Report.FieldByName("产品名称").AsString = this.txtHMaterName.Text;
            Report.FieldByName("规格型号").AsString = this.txtHMaterModel.Text;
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
            DataTable dt = new DataTable();
            // HProcIDCol is passed as the key column, the same one IsNullRow uses to decide which
            // rows have content.
            Utility.FillRecordToReport(Report, grdMain, dt, HProcIDCol);
        }

        /// <summary>
        /// The tag is set before the detail lookup. If that lookup fails, clearing txtHMaterID
        /// resets the tag to "0" through txtHMaterID_TextChanged, provided the box had text.
        /// </summary>
        private void cmdHMaterID_Click(object sender, EventArgs e)
        {
            ClsGy_Material_View oDsho = new ClsGy_Material_View();//创建模型对象用来放置选择性的结果
            ClsGy_Unit_View oUnit = new ClsGy_Unit_View();
            if (oDsho.RefreshView())
            {
                this.txtHMaterID.Tag = oDsho.omodel.HItemID.ToString();
                if (oDsho.GetInfoByID(oDsho.omodel.HItemID))
                {
                    this.txtHMaterID.Text = oDsho.omodel.HNumber;
                    this.txtHMaterName.Text = oDsho.omodel.HName;
                    this.txtHMaterModel.Text = oDsho.omodel.HModel;
                    // The routing name defaults to the product code and can be overwritten
                    // afterwards.
                    this.txtHName.Text = oDsho.omodel.HNumber;
                    // The unit comes from the material's own unit. With cmdHUnitID hidden, this is
                    // where txtHUnitID gets its ID.
                    if (oUnit.GetInfoByID(oDsho.omodel.HUnitID))
                    {
                        this.txtHUnitID.Tag = oUnit.omodel.HItemID.ToString();
                        this.txtHUnitID.Text = oUnit.omodel.HName;
                    }
                    else
                    {
                        // Clearing text that was not empty resets the unit tag to "0" through
                        // txtHUnitID_TextChanged, so Sub_AllowSave rejects the save.
                        this.txtHUnitID.Text = "";
                    }
                }
                else
                {
                    this.txtHMaterID.Text = "";
                    this.txtHMaterName.Text = "";
                    this.txtHMaterModel.Text = "";
                    this.txtHName.Text = "";
                    this.txtHUnitID.Text = "";
                }
            }
            else
            {
                this.txtHMaterID.Text = "";
                this.txtHMaterName.Text = "";
                this.txtHMaterModel.Text = "";
                this.txtHName.Text = "";
            }
        }

        /// <summary>
        /// Keeps the blank-means-0 rule Sub_AllowSave relies on for the product.
        /// </summary>
        private void txtHMaterID_TextChanged(object sender, EventArgs e)
        {
            if (this.txtHMaterID.Text.Trim() == "")
            {
                this.txtHMaterID.Tag = "0";
            }
        }

        private void cmdHUnitID_Click(object sender, EventArgs e)
        {
            ClsGy_Unit_View oDsho = new ClsGy_Unit_View();//创建模型对象用来放置选择性的结果
            if (oDsho.RefreshView())
            {
                this.txtHUnitID.Text = oDsho.oModel.HName;
                this.txtHUnitID.Tag = oDsho.oModel.HItemID.ToString();
            }
            else
            {
                this.txtHUnitID.Tag = "0";
                this.txtHUnitID.Text = "";
            }
        }

        /// <summary>
        /// Same blank-means-0 rule for the unit tag.
        /// </summary>
        private void txtHUnitID_TextChanged(object sender, EventArgs e)
        {
            if (this.txtHUnitID.Text.Trim() == "")
            {
                this.txtHUnitID.Tag = "0";
            }
        }

        #endregion

        private void cmdHRoutingGroupID_Click(object sender, EventArgs e)
        {

        }


        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_CloseBill();
        }

        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_Cancel();
        }

        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_CheckBill();
        }

        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonCheck();
        }

        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_Cancelltion();
        }

        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Sub_AbandonCancelltion();
        }

        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Gy_GridView_Hide oHide = new Gy_GridView_Hide();
            oHide.KeyItem = this.Name;
            oHide.oGrd = this.grdMain;
            // After the dialog closes, the stored column settings under AppPath are applied again
            // to grdMain.
            oHide.ShowDialog();

            //用存储文件中记录的设置，设置DataGridView当前的行列尺寸
            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
        }

        private void cmdHMainProcID_Click(object sender, EventArgs e)
        {
            ClsGy_Process_View oProc = new ClsGy_Process_View();
            if (oProc.RefreshView())
            {
                this.txtHMainProcID.Text = oProc.oModel.HName;
                this.txtHMainProcID.Tag = oProc.oModel.HItemID.ToString();
                // A picked main process defaults run time to 1. A cancelled pick clears the ID,
                // name and run time together.
                this.txtHMainUnitTime.Text = "1";
            }
            else
            {
                this.txtHMainProcID.Tag = "0";
                this.txtHMainProcID.Text = "";
                this.txtHMainUnitTime.Text = "";
            }
        }

        private void cmdHMainCenterID_Click(object sender, EventArgs e)
        {
            ClsGy_WorkCenter_View oCenter = new ClsGy_WorkCenter_View();
            if (oCenter.RefreshView())
            {
                this.txtHMainCenterID.Text = oCenter.oModel.HName;
                this.txtHMainCenterID.Tag = oCenter.oModel.HItemID.ToString();
            }
            else
            {
                // A cancelled centre pick resets the tag to "0" as well as the text.
                this.txtHMainCenterID.Tag = "0";
                this.txtHMainCenterID.Text = "";
            }
        }




 


    }
}
