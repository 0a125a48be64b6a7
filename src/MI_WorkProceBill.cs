/*
 * Keeps a product's list of machining program files in one form: header fields for product, unit,
 * material category, customer and usage, plus a 23-column detail grid keyed by process and
 * section. Every action sets BillStatus (View, Add or Edit) and then calls Sub_OperStatus. That
 * method decides which buttons are enabled, locks or unlocks the header and grid, and picks the
 * checked, closed or voided stamp from the signature labels. BillOld holds the bill on screen and
 * supplies HInterID to show, edit, delete, audit, close and void calls. Sub_SaveBill rebuilds
 * BillNew from the controls on every save. The grid helper oSumGrid is wired in Load. A one-shot
 * timer then chooses the first screen, and the column layout is saved when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DAL;
using DBUtility;
using Model;
namespace PlanM
{
    public partial class MI_WorkProceBill : Form
    {
        /// <summary>
        /// Column indexes into grdMain, valid from 0 to 22 because initGrid sets ColumnCount to 23.
        /// Sub_SaveBill and Sub_WriteInForm read the same cells by literal numbers such as 4, 18
        /// and 22, so renumbering a constant means changing those literals too.
        /// </summary>
        public const short HTagCol = 0;
        /// <summary>
        /// Sequence-number column; Load sets oSumGrid.NoCol to the same value, 1.
        /// </summary>
        public const short HSnoCol = 1;
        public const short HFileNumberCol = 2;
        public const short HFileNameCol = 3;
        /// <summary>
        /// Hidden process ID column. The save loop keeps a row only when this cell is non-zero, and
        /// IsNullRow also judges rows by this column.
        /// </summary>
        public const short HProcIDCol = 4;
        public const short HProcNumberCol = 5;
        public const short HProcNameCol = 6;
        /// <summary>
        /// Hidden section ID column, filled by the F7 picker on the section code column and saved
        /// as HProcID_S; it is not required for a row to be saved.
        /// </summary>
        public const short HProcID_SCol = 7;
        public const short HProcID_SNumberCol = 8;
        public const short HProcID_SNameCol = 9;
        public const short HFileTypeCol = 10;
        public const short HMakeUserNameCol = 11;
        public const short HSendDateCol = 12;
        public const short HPathCol = 13;
        public const short HCloseManCol = 14;
        public const short HCloseTypeCol = 15;
        public const short HRelationQtyCol = 16;
        public const short HRelationMoneyCol = 17;
        /// <summary>
        /// Source link columns 18 to 21, filled by Sub_WriteInForm from a source bill row and saved
        /// into the detail entry's HSource fields.
        /// </summary>
        public const short HSourceInterIDCol = 18;
        public const short HSourceEntryIDCol = 19;
        public const short HSourceBillNoCol = 20;
        public const short HSourceBillTypeCol = 21;
        /// <summary>
        /// The last index, 22, is why the grid needs exactly 23 columns.
        /// </summary>
        public const short HRemarkCol = 22;

        /// <summary>
        /// ModName is passed to the template chooser in yl_Click as sBillName; ModCaption becomes
        /// the window title and the caption label in Load.
        /// </summary>
        public string ModName = "3612";
        public string ModCaption = "加工程序清单";
        /// <summary>
        /// Set to true after each successful save, delete, audit, close, void or reversal; nothing
        /// in this class reads it back.
        /// </summary>
        public bool BillChange;
        public string HInnerBillNo = "";
        /// <summary>
        /// Current mode. Sub_OperStatus maps it to control states, timer1_Tick uses it to choose
        /// between showing and adding, and Sub_SaveBill uses it to choose between AddBill and
        /// ModifyBill.
        /// </summary>
        public Pub_Class.ClsPub.Enum_BillStatus BillStatus;//单据状态
        public long KeyID;
        /// <summary>
        /// True only in Add and Edit, as set by Sub_OperStatus; the grid key, cell-leave and
        /// row-change handlers return early while it is false.
        /// </summary>
        public bool grdStatus;
        /// <summary>
        /// Text-box editor of the cell being edited. KeyDown is attached to it in
        /// EditingControlShowing and detached in CellEndEdit, so each edit session has exactly one
        /// handler.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Grid++Report object used for the print preview in yl_Click.
        /// </summary>
        private gregn6Lib.GridppReport Report;

        /// <summary>
        /// BillOld mirrors the bill on screen and is the source of HInterID for every action on a
        /// stored bill. BillNew is replaced in Sub_AddBill and Sub_SaveBill to carry the header and
        /// detail rows being written.
        /// </summary>
        public ClsMI_WorkProceBill BillNew = new ClsMI_WorkProceBill();
        public ClsMI_WorkProceBill BillOld = new ClsMI_WorkProceBill();
        /// <summary>
        /// Links grdMain to the totals grid grdSum; its grid references are assigned in Load, and
        /// every SetSumGrid, AddRow and DelRow call goes through it.
        /// </summary>
        private Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();
        public MI_WorkProceBill()
        {
            // Builds the controls and starts timer1, which the designer enables; its first tick
            // picks the bill to show once the form is running.
            InitializeComponent();
        }


        /// <summary>
        /// 清空单据
        /// </summary>
        public void Sub_ClearBill()
        {
            // The shared helper clears the header group gbUp. The signature labels sit in panel2,
            // outside gbUp, so they are reset here one by one.
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(gbUp);

            // The current user appears as maker straight away, while the make date is left blank
            // here.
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
            txtHBacker.Text = "";
            txtHBackDate.Text = "";
            // Reapplies the 23-column layout, the headers, the hidden columns and the no-edit
            // column list.
            initGrid();
        }

        /// <summary>
        /// 修改单据
        /// </summary>
        private void Sub_EditBill()
        {
            string sReturnInfo = "";
            // Reads the bill again by HInterID, so the audit check below uses the loaded model
            // rather than the labels on screen; if the read fails, editing stops with a message.
            bool bRetrun = BillOld.ShowBill(((ClsMI_WorkProceBill)BillOld).omodel.HInterID, ref sReturnInfo);
            if (!bRetrun)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            else if (((ClsMI_WorkProceBill)BillOld).omodel.HChecker.Trim() != "")
            {
                // A non-empty HChecker blocks editing, so an audited bill must have its audit
                // reversed (Sub_AbandonCheck) before it can be changed.
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }
            // Edit mode unlocks gbUp and the grid through Sub_OperStatus. The bill number box is
            // then disabled, so only Add and copy let the user type a number.
            BillStatus =
                Pub_Class.ClsPub.Enum_BillStatus.Edit;
            Sub_OperStatus();

            // The updater label shows the current user as soon as editing starts, before anything
            // is saved.
            txtHUpDater.Text =Pub_Class.ClsPub.CurUserName;

            txtHBillNo.Enabled = false;
        }

        /// <summary>
        /// 删除单据
        /// </summary>
        private void Sub_DeleteBill()
        {
            string sReturnInfo = "";
            // The same reload and audit guard as Sub_EditBill: an unreadable or audited bill is
            // never deleted.
            bool bRetrun = BillOld.ShowBill(((ClsMI_WorkProceBill)BillOld).omodel.HInterID, ref sReturnInfo);
            if (!bRetrun)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            else if (((ClsMI_WorkProceBill)BillOld).omodel.HChecker.Trim() != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }
            else
            {
                // Deletion runs only after the user confirms with OK; Cancel leaves the bill and
                // the mode unchanged.
                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // The failure reason comes back in the shared sExeReturnInfo string, which the
                    // message below appends.
                    bRetrun = BillOld.DeleteBill(((ClsMI_WorkProceBill)BillOld).omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
                    if (!bRetrun)
                    {
                        MessageBox.Show("删除失败,原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                        return;
                    }
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");
                   
                        // BillOld is reset so its HInterID reads 0. Sub_Next and Sub_Prev then
                        // look for neighbours of the number still shown in txtHBillNo, relying on
                        // a found bill having a non-zero HInterID. For example, deleting the only
                        // bill leaves HInterID at 0 after both lookups, and the form is cleared.
                        BillOld = new ClsMI_WorkProceBill();
                        Sub_Next();
                        if (((ClsMI_WorkProceBill)BillOld).omodel.HInterID == 0)
                        {
                            Sub_Prev();
                        }
                        if (((ClsMI_WorkProceBill)BillOld).omodel.HInterID == 0)
                        {
                            Sub_ClearBill();
                        }
               
                    // Whichever branch ran above, the form returns to View.
                    BillStatus =
                        Pub_Class.ClsPub.Enum_BillStatus.View;
                    Sub_OperStatus();
                }
            }
        }
        /// <summary>
        /// Stores grdMain's current column widths under this form's Name; FormClosing makes the
        /// same call.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
        DBUtility.Xt_BaseBillFun.SaveGrid(grdMain,this.Name);
        }


        private void AddRow_Click(object sender, EventArgs e)
        {
            // Row insertion and deletion go through oSumGrid, which holds references to both
            // grids.
            DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
        }

        /// <summary>
        /// Restores the default column layout stored under this form's Name.
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
        DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain,this.Name);

        }

        private void grdMain_LeaveCell(object sender, EventArgs e)
        {
            // Forwards the event to oSumGrid.LeaveCell.
            oSumGrid.LeaveCell();
        }

        /// <summary>
        /// Does nothing in View. In Add and Edit it calls SetSumGrid and runs CheckGridRow on the
        /// row just left, taken from oSumGrid.OldCell.
        /// </summary>
        private void grdMain_RowColChange(object sender, EventArgs e)
        {
            if (!grdStatus)
            {
                return;
            }

            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
            }
        }

        /// <summary>
        /// 显示单据: reloads BillOld and shows it, the names of its product, unit, category,
        /// customer, processes and sections looked up by their ids.
        /// </summary>
        private void Sub_ShowBill()
        {
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
            Sub_ClearBill();
            ClsMI_WorkProceBillMain oMain = BillOld.omodel;
            DAL.ClsGy_Material_View oMater = new DAL.ClsGy_Material_View();
            DAL.ClsGy_Unit_View oUnit = new DAL.ClsGy_Unit_View();
            DAL.ClsGy_MaterType_View oMaterType = new DAL.ClsGy_MaterType_View();
            DAL.ClsGy_Customer_View oCus = new DAL.ClsGy_Customer_View();
            DAL.ClsGy_Process_View oProc = new DAL.ClsGy_Process_View();
            DAL.ClsGy_ProcMul_View oProc_S = new DAL.ClsGy_ProcMul_View();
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
            dtpHUseDate.Value = Pub_Class.ClsPub.isDate(oMain.HUseDate);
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
                ClsMI_WorkProceBillSub oSub = BillOld.DetailColl[i];
                DataGridViewCellCollection cells = grdMain.Rows[i].Cells;
                cells[HFileNumberCol].Value = oSub.HFileNumber;
                cells[HFileNameCol].Value = oSub.HFileName;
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
                cells[HFileTypeCol].Value = oSub.HFileType;
                cells[HMakeUserNameCol].Value = oSub.HMakeUserName;
                cells[HSendDateCol].Value = oSub.HSendDate.ToString("yyyy-MM-dd");
                cells[HPathCol].Value = oSub.HPath;
                cells[HRelationQtyCol].Value = oSub.HRelationQty;
                cells[HRelationMoneyCol].Value = oSub.HRelationMoney;
                cells[HSourceInterIDCol].Value = oSub.HSourceInterID;
                cells[HSourceEntryIDCol].Value = oSub.HSourceEntryID;
                cells[HSourceBillNoCol].Value = oSub.HSourceBillNo;
                cells[HSourceBillTypeCol].Value = oSub.HSourceBillType;
                cells[HRemarkCol].Value = oSub.HRemark;
            }
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_OperStatus();
        }

        /// <summary>
        /// 放弃单据编辑
        /// </summary>
        private void Sub_AbandonBill()
        {
            // Only Add and Edit can hold unsaved work. On OK the edit is dropped by jumping to the
            // first bill, which reloads BillOld in View, or starts a new bill when none exist.
            if
            ((BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Add) ||
              (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Edit))
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                { Sub_First(); }
            }
        }

        /// <summary>
        /// Draws a one-pixel gray line along the bottom edge of each signature label, from Left to
        /// Left plus Width. For example, txtHMaker at (71,13) sized 98x15 gets a line from (71,28)
        /// to (169,28).
        /// </summary>
        private void MI_WorkProceBill_Paint(object sender, PaintEventArgs e)
        {
            // The drawing surface is panel2 because the labels' coordinates are relative to
            // panel2, their parent.
            Graphics oGraphic = panel2.CreateGraphics();

            //签名线

            Pen oPen = new Pen(Color.Gray);
            oPen.Width = 1;

            //制单人
            oGraphic.DrawLine(oPen, new Point(txtHMaker.Left, txtHMaker.Top + txtHMaker.Height), new Point(txtHMaker.Left + txtHMaker.Width, txtHMaker.Top + txtHMaker.Height));
            //制单日期
            oGraphic.DrawLine(oPen, new Point(txtHMakeDate.Left, txtHMakeDate.Top + txtHMakeDate.Height), new Point(txtHMakeDate.Left + txtHMakeDate.Width, txtHMakeDate.Top + txtHMakeDate.Height));
            //审核人
            oGraphic.DrawLine(oPen, new Point(txtHChecker.Left, txtHChecker.Top + txtHChecker.Height), new Point(txtHChecker.Left + txtHChecker.Width, txtHChecker.Top + txtHChecker.Height));
            //审核日期
            oGraphic.DrawLine(oPen, new Point(txtHCheckDate.Left, txtHCheckDate.Top + txtHCheckDate.Height), new Point(txtHCheckDate.Left + txtHCheckDate.Width, txtHCheckDate.Top + txtHCheckDate.Height));
            //关闭人
            oGraphic.DrawLine(oPen, new Point(txtHCloseMan.Left, txtHCloseMan.Top + txtHCloseMan.Height), new Point(txtHCloseMan.Left + txtHCloseMan.Width, txtHCloseMan.Top + txtHCloseMan.Height));
            //关闭日期
            oGraphic.DrawLine(oPen, new Point(txtHCloseDate.Left, txtHCloseDate.Top + txtHCloseDate.Height), new Point(txtHCloseDate.Left + txtHCloseDate.Width, txtHCloseDate.Top + txtHCloseDate.Height));
            //删除人
            oGraphic.DrawLine(oPen, new Point(txtHDeleteMan.Left, txtHDeleteMan.Top + txtHDeleteMan.Height), new Point(txtHDeleteMan.Left + txtHDeleteMan.Width, txtHDeleteMan.Top + txtHDeleteMan.Height));
            //删除日期
            oGraphic.DrawLine(oPen, new Point(txtHDeleteDate.Left, txtHDeleteDate.Top + txtHDeleteDate.Height), new Point(txtHDeleteDate.Left + txtHDeleteDate.Width, txtHDeleteDate.Top + txtHDeleteDate.Height));
            //修改人
            oGraphic.DrawLine(oPen, new Point(txtHUpDater.Left, txtHUpDater.Top + txtHUpDater.Height), new Point(txtHUpDater.Left + txtHUpDater.Width, txtHUpDater.Top + txtHUpDater.Height));
            //修改日期
            oGraphic.DrawLine(oPen, new Point(txtHUpDateDate.Left, txtHUpDateDate.Top + txtHUpDateDate.Height), new Point(txtHUpDateDate.Left + txtHUpDateDate.Width, txtHUpDateDate.Top + txtHUpDateDate.Height));
            //退回人
            oGraphic.DrawLine(oPen, new Point(txtHBacker.Left, txtHBacker.Top + txtHBacker.Height), new Point(txtHBacker.Left + txtHBacker.Width, txtHBacker.Top + txtHBacker.Height));
            //退回日期
            oGraphic.DrawLine(oPen, new Point(txtHBackDate.Left, txtHBackDate.Top + txtHBackDate.Height), new Point(txtHBackDate.Left + txtHBackDate.Width, txtHBackDate.Top + txtHBackDate.Height));
            oPen.Dispose();
            oGraphic.Dispose();

        }

        private void Sub_ControlLocation()
        {
        }

        private void MI_WorkProceBill_Load(object sender, EventArgs e)
        {
            // The bill date starts at today's local date.
            dtpHDate.Value = System.DateTime.Today;


            // NoCol 1 matches HSnoCol. ogrdMain and oGridsum link the helper to the detail and
            // totals grids, and every later SetSumGrid call works on these two.
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;

            // The caption shown comes from ModCaption, replacing the designer text.
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        /// <summary>
        /// 第一张单据
        /// </summary>
        private void Sub_First()
        {
            // A fresh BillOld drops any earlier HInterID before the first bill is fetched. When no
            // bill exists at all, the form goes straight into Add mode.
            BillStatus =
                Pub_Class.ClsPub.Enum_BillStatus.View;
            BillOld = new ClsMI_WorkProceBill();
            if (BillOld.GetFirstBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        /// <summary>
        /// 上一张单据
        /// </summary>
        private void Sub_Prev()
        {
            // Unlike First and Last, BillOld is reused and the lookup is anchored on the number in
            // txtHBillNo. BillStatus becomes View even when no earlier bill is found and
            // Sub_ShowBill does not run.
            BillStatus =
                Pub_Class.ClsPub.Enum_BillStatus.View;
            if (BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo,
                                       txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// 下一张单据
        /// </summary>
        private void Sub_Next()
        {
            // The mirror of Sub_Prev: it steps forward from the bill number currently displayed.
            BillStatus =
                Pub_Class.ClsPub.Enum_BillStatus.View;
            if (BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo,
                                    txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        /// <summary>
        /// 尾张单据
        /// </summary>
        private void Sub_Last()
        {
            // When no bill is found, BillOld stays freshly created and nothing on screen is
            // reloaded.
            BillStatus =
                Pub_Class.ClsPub.Enum_BillStatus.View;
            BillOld = new ClsMI_WorkProceBill();
            if (BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// 审核单据
        /// </summary>
        private void Sub_CheckBill()
        {
            // Audits the bill with BillOld's HInterID. On success the checker label gets the
            // current user and the date held in BillOld's model. A filled checker label is what
            // makes Sub_OperStatus show the checked stamp and disable xg and sc.
            if ((BillOld).CheckBill(((ClsMI_WorkProceBill)BillOld).omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHChecker.Text = Pub_Class.ClsPub.CurUserName;


                txtHCheckDate.Text = ((ClsMI_WorkProceBill )BillOld ).omodel.HCheckDate;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// 反审核单据
        /// </summary>
        private void Sub_AbandonCheck()
        {
            // Clearing both check labels makes Sub_OperStatus treat the bill as unaudited again,
            // so sh, xg and sc are re-enabled.
            if ((BillOld ).AbandonCheck(((ClsMI_WorkProceBill )BillOld ).omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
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


        /// <summary>
        /// 关闭单据
        /// </summary>
        private void Sub_CloseBill()
        {
            // A closed bill shows the closed stamp only when the checker label is also filled. An
            // unaudited bill takes Sub_OperStatus's first branch whatever the close label holds.
            if ((BillOld ).CloseBill(((ClsMI_WorkProceBill )BillOld ).omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHCloseMan.Text = Pub_Class.ClsPub.CurUserName;


                txtHCloseDate.Text = ((ClsMI_WorkProceBill )BillOld ).omodel.HCloseDate;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// 恢复单据
        /// </summary>
        private void Sub_Cancel()
        {
            // Emptying the close labels sends Sub_OperStatus back to the audited-but-open branch
            // when the bill is still checked.
            if ((BillOld ).CancelClose(((ClsMI_WorkProceBill )BillOld ).omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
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

        /// <summary>
        /// 单据作废
        /// </summary>
        private void Sub_Cancelltion()
        {
            // Voiding fills the delete labels. A non-empty txtHDeleteMan makes Sub_OperStatus
            // disable the edit, row, save and audit buttons and show the voided stamp, overriding
            // the audit and close states.
            if ((BillOld ).Cancelltion(((ClsMI_WorkProceBill )BillOld ).omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHDeleteMan.Text = Pub_Class.ClsPub.CurUserName;

                txtHDeleteDate.Text = ((ClsMI_WorkProceBill )BillOld ).omodel.HDeleteDate;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// 撤销作废
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            // Clearing both delete labels lets the audit and close branches of Sub_OperStatus
            // decide the buttons again.
            if ((BillOld).AbandonCancelltion(((ClsMI_WorkProceBill)BillOld).omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHDeleteMan.Text = "";
                txtHDeleteDate.Text = "";
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("撤销作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// The toolbar handlers only forward to the Sub_ methods; which of them can fire is decided
        /// by the Enabled flags that Sub_OperStatus sets.
        /// </summary>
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
            // Close raises FormClosing, which saves the grid layout.
            Close();
        }

        private void MI_WorkProceBill_Resize(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enables or disables the whole header group at once and tints grdMain with the shared
        /// edit or view color. Cell editing in the grid is gated separately by grdStatus.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled)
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

        private void Sub_CopyBill()
        {
            // Copying keeps the header fields and grid rows on screen but switches to Add, so
            // saving inserts a new bill with the copied content. BillOld is not replaced here.
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Add;
            Sub_OperStatus();
            // The code is generated from BillNew's BillType. The box stays editable, and
            // Sub_AllowSave checks whatever number is left in it for duplicates.
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();




            txtHMaker.Text = Pub_Class.ClsPub.CurUserName;
            // The make date comes from GetServerDate rather than the local clock.
            txtHMakeDate.Text = Pub_Class.ClsPub.GetServerDate(-1);
            // Every stamp from the source bill is cleared, because these labels drive the stamps
            // and buttons that Sub_OperStatus shows in View.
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

        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first makes this start-up step run once. If BillStatus is View
            // at that moment, the bill in BillOld is shown; any other status starts a new bill.
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.View)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
            // Called after the first display so the totals grid is set up against the freshly
            // built grdMain.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void MI_WorkProceBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = Pub_Class.ClsPub.Enum_BillStatus.Add;
            // Every close saves the column layout under this form's Name, and no prompt about
            // unsaved changes is shown here.
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain,this.Name);
        }

        /// <summary>
        /// 新增单据
        /// </summary>
        private void Sub_AddBill()
        {

            // Both bill objects are replaced, so BillOld's HInterID is 0 for the duplicate-number
            // check and for the later choice between AddBill and ModifyBill.
            BillNew = new ClsMI_WorkProceBill();
            BillOld = new ClsMI_WorkProceBill();
            BillStatus =
                Pub_Class.ClsPub.Enum_BillStatus.Add;
            // Sub_OperStatus runs before Sub_ClearBill, so gbUp is already enabled and grdStatus
            // is true when the header is cleared and the grid is rebuilt.
            Sub_OperStatus();
            Sub_ClearBill();
            // The new bill number is suggested and the box is focused, so the user can accept it
            // or type another.
            txtHBillNo.Text =
                Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        /// <summary>
        /// The single place that turns BillStatus and the signature labels into control state. Add
        /// and Edit set the same flags: row and save buttons on, header and grid unlocked, and
        /// navigation, preview, copy and audit off.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case Pub_Class.ClsPub.Enum_BillStatus.View:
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
                    // In View, the stamp follows a priority. With no checker the bill is
                    // unaudited; with a checker but no closer it shows Checked; with both it shows
                    // Closed. For example, checker set and closer empty gives sh off, qsh on, xg
                    // and sc off, and Checked.jpg.
                    if (txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else
                    {
                        if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                        {
                            sh.Enabled = false;
                            qsh.Enabled = true;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            // Stamp images load from the Pic folder under AppPath on each change
                            // of status; Image.FromFile throws if the file is absent.
                            if (pic1.Image != null) pic1.Image.Dispose();
                            pic1.Image = System.Drawing.Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg");
                        }
                        else
                        {
                            sh.Enabled = false;
                            qsh.Enabled = false;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            if (pic1.Image != null) pic1.Image.Dispose();
                            pic1.Image = System.Drawing.Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg");
                        }
                    }

                    // Checked after the audit and close branches, so a void overrides both of
                    // them.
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
                        pic1.Image = System.Drawing.Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }
                    // View always locks the header and grid and clears grdStatus, which makes the
                    // grid key and cell handlers return early.
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                // Add and Edit clear the stamp image, whatever the labels say.
                case Pub_Class.ClsPub.Enum_BillStatus.Add:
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
                case Pub_Class.ClsPub.Enum_BillStatus.Edit:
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
        }

        /// <summary>
        /// 是否允许保存
        /// </summary>
        /// <returns></returns>
        private bool Sub_AllowSave()
        {
            // Product and unit are required. They count as missing when isLong of the text box Tag
            // gives 0; the pickers store the chosen ID in Tag, and the TextChanged handlers reset
            // it to "0" when the text is emptied.
            if (Pub_Class.ClsPub.isLong(txtHMaterID.Tag) == 0)
            {
                MessageBox.Show("产品不存在！", "提示");
                return false;
            }
            if (Pub_Class.ClsPub.isLong(txtHUnitID.Tag) == 0)
            {
                MessageBox.Show("单位不存在！", "提示");
                return false;
            }

            // Passes the trimmed number, the current status and BillOld's HInterID to the
            // duplicate check; a true result blocks the save.
            if (((ClsMI_WorkProceBill)BillNew).IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, ((ClsMI_WorkProceBill)BillOld).omodel.HInterID))
            {
                MessageBox.Show("单据号重复！", "提示");
                return false;
            }
            // At least one detail row must be non-empty as judged by IsNullRow on the process ID
            // column.
            bool bHaveRow = false;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (!IsNullRow(i))
                {
                    bHaveRow = true;
                    break;
                }
            }
            if (!bHaveRow)
            {
                MessageBox.Show("明细行不存在！", "提示");
                return false;
            }
            return true;
        }


        /// <summary>
        /// 保存单据
        /// </summary>
        private bool Sub_SaveBill()
        {
            // BillNew is rebuilt from scratch on each attempt, so nothing from an earlier failed
            // save is carried into the records.
            ClsMI_WorkProceBillSub oModelSub = new ClsMI_WorkProceBillSub();
            BillNew = new ClsMI_WorkProceBill();
            // Moves focus off the grid so any cell edit in progress ends before the cells are
            // read.
            lblCaption.Focus();

            if (!Sub_AllowSave()) return false;

            // In Edit, the stored HInterID is copied so ModifyBill updates that record. On the add
            // path, BillNew's HInterID is copied back into BillOld after a successful insert.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Edit)
                ((ClsMI_WorkProceBill)BillNew).omodel.HInterID = ((ClsMI_WorkProceBill)BillOld).omodel.HInterID;
            //单据主表信息

            ((ClsMI_WorkProceBill)BillNew).omodel.HYear = 2011;
            ((ClsMI_WorkProceBill)BillNew).omodel.HPeriod = 1;
            ((ClsMI_WorkProceBill)BillNew).omodel.HBillNo = txtHBillNo.Text.Trim();
            ((ClsMI_WorkProceBill)BillNew).omodel.HDate = dtpHDate.Value;
            ((ClsMI_WorkProceBill)BillNew).omodel.HMaterID = Pub_Class.ClsPub.isLong(txtHMaterID.Tag);
            ((ClsMI_WorkProceBill)BillNew).omodel.HMaterNumber = txtHMaterNumber.Text.Trim();
            ((ClsMI_WorkProceBill)BillNew).omodel.HMaterTypeID = Pub_Class.ClsPub.isLong(txtHMaterTypeID.Tag);
            ((ClsMI_WorkProceBill)BillNew).omodel.HUnitID = Pub_Class.ClsPub.isLong(txtHUnitID.Tag);
            ((ClsMI_WorkProceBill)BillNew).omodel.HUnitNumber = txtHUnitNumber.Text.Trim();
            ((ClsMI_WorkProceBill)BillNew).omodel.HCusID = Pub_Class.ClsPub.isLong(txtHCusID.Tag);
            ((ClsMI_WorkProceBill)BillNew).omodel.HMaterNumberByCus = txtHMaterNumberByCus.Text.Trim();
            ((ClsMI_WorkProceBill)BillNew).omodel.HName = txtHName.Text.Trim();
            ((ClsMI_WorkProceBill)BillNew).omodel.HStandard = chkHStandard.Checked;
            ((ClsMI_WorkProceBill)BillNew).omodel.HUseFlag = txtHUseFlag.Text.Trim();
            ((ClsMI_WorkProceBill)BillNew).omodel.HUseMan = txtHUseMan.Text.Trim();
            ((ClsMI_WorkProceBill)BillNew).omodel.HUseDate = dtpHUseDate.Text.Trim();
            ((ClsMI_WorkProceBill)BillNew).omodel.HRemark = txtHRemark.Text.Trim();




            //单据分录

            BillNew.DetailColl = new List<ClsMI_WorkProceBillSub>();
            // Each row with a non-zero process ID in column 4 becomes one detail entry, and
            // HEntryID is the grid row index. Skipped rows therefore leave gaps: rows 0 and 2
            // filled with row 1 empty give entry IDs 0 and 2.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[4].Value) != 0)
                {
                    oModelSub = new ClsMI_WorkProceBillSub();

                    ((ClsMI_WorkProceBillSub)oModelSub).HEntryID = i;
                    ((ClsMI_WorkProceBillSub)oModelSub).HRemark = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[22].Value); 
                    ((ClsMI_WorkProceBillSub)oModelSub).HSourceInterID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[18].Value);
                    ((ClsMI_WorkProceBillSub)oModelSub).HSourceEntryID =Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[19].Value);
                    ((ClsMI_WorkProceBillSub)oModelSub).HSourceBillType = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[21].Value); 
                    ((ClsMI_WorkProceBillSub)oModelSub).HSourceBillNo = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[20].Value); 
                    ((ClsMI_WorkProceBillSub)oModelSub).HRelationQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[16].Value);
                    ((ClsMI_WorkProceBillSub)oModelSub).HRelationMoney = Pub_Class.ClsPub.isDoule(grdMain.Rows[i].Cells[17].Value);

                    // Reads the file, process, section, file type, maker, send date and path cells
                    // by literal index; these match the H...Col constants.
                    oModelSub.HFileNumber = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[2].Value);
                    oModelSub.HFileName =  Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[3].Value);
                    oModelSub.HProcID = Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[4].Value);
                    oModelSub.HProcID_S =  Pub_Class.ClsPub.isLong(grdMain.Rows[i].Cells[7].Value);
                    oModelSub.HFileType = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[10].Value);
                    oModelSub.HMakeUserName =  Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[11].Value);
                    oModelSub.HSendDate =  Pub_Class.ClsPub.isDate(grdMain.Rows[i].Cells[12].Value) ;
                    oModelSub.HPath=  Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[13].Value);



                    BillNew.DetailColl.Add(oModelSub);
                }
            }

            bool bRetrun;
            // Add inserts; any other status modifies using the HInterID taken from BillOld.
            if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Add)
            {
                bRetrun = BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
            }
            else
            {
                bRetrun = BillNew.ModifyBill(((ClsMI_WorkProceBill)BillNew).omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
            }


            if (bRetrun)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                // After an insert, BillOld takes the new HInterID and Sub_ShowBill reloads it.
                // After an edit only the status returns to View, and the screen keeps what the
                // user typed.
                if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Add)
                {
                    BillStatus =
                        Pub_Class.ClsPub.Enum_BillStatus.View;
                    ((ClsMI_WorkProceBill)BillOld).omodel.HInterID = ((ClsMI_WorkProceBill)BillNew).omodel.HInterID;
                    Sub_ShowBill();
                }
                else
                {
                    if (BillStatus == Pub_Class.ClsPub.Enum_BillStatus.Edit)
                    {
                        BillStatus = Pub_Class.ClsPub.Enum_BillStatus.View;
                    }
                }
                // Re-runs the control mapping for View, locking the header and grid again.
                Sub_OperStatus();

                return true;
            }
            else
            {
                MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return false;
            }
        }
        private void initGrid()
        {


            // Columns 0 to 22 as in the constants. initGridFst is keyed by the form Name, the same
            // key used when widths are saved and restored.
            grdMain.ColumnCount = 23;

            DBUtility.Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            grdMain.Columns[(int)PlanM.MI_WorkProceBill.HSnoCol].HeaderText = "序号";
            grdMain.Columns[(int)PlanM.MI_WorkProceBill.HRemarkCol].HeaderText = "备注";

            grdMain.Columns[(int)PlanM.MI_WorkProceBill.HFileNumberCol].HeaderText = "加工程序编号";
            grdMain.Columns[(int)PlanM.MI_WorkProceBill.HFileNameCol].HeaderText = "加工程序名称";

            grdMain.Columns[(int)PlanM.MI_WorkProceBill.HProcNameCol].HeaderText = "工序";
            grdMain.Columns[(int)PlanM.MI_WorkProceBill.HProcNumberCol].HeaderText = "工序代码";

            grdMain.Columns[(int)PlanM.MI_WorkProceBill.HProcID_SNameCol].HeaderText = "工段";
            grdMain.Columns[(int)PlanM.MI_WorkProceBill.HProcID_SNumberCol].HeaderText = "工段代码";

            grdMain.Columns[(int)PlanM.MI_WorkProceBill.HFileTypeCol].HeaderText = "文件类型";
            grdMain.Columns[(int)PlanM.MI_WorkProceBill.HMakeUserNameCol].HeaderText = "编制人";
            grdMain.Columns[(int)PlanM.MI_WorkProceBill.HSendDateCol].HeaderText = "发布日期";
            grdMain.Columns[(int)PlanM.MI_WorkProceBill.HPathCol].HeaderText = "文件存放路径";

            grdMain.Columns[(int)PlanM.MI_WorkProceBill.HCloseManCol].HeaderText = "行关闭";
            grdMain.Columns[(int)PlanM.MI_WorkProceBill.HCloseTypeCol].HeaderText = "关闭类型";

            grdMain.Columns[(int)PlanM.MI_WorkProceBill.HSourceInterIDCol].HeaderText = "源单主内码";
            grdMain.Columns[(int)PlanM.MI_WorkProceBill.HSourceEntryIDCol].HeaderText = "源单子内码";
            grdMain.Columns[(int)PlanM.MI_WorkProceBill.HSourceBillNoCol].HeaderText = "源单单号";
            grdMain.Columns[(int)PlanM.MI_WorkProceBill.HSourceBillTypeCol].HeaderText = "源单类型";

            grdMain.Columns[(int)PlanM.MI_WorkProceBill.HRelationQtyCol].HeaderText = "关联数量";
            grdMain.Columns[(int)PlanM.MI_WorkProceBill.HRelationMoneyCol].HeaderText = "关联金额";


            // The tag column and the two ID columns are hidden; the IDs are filled by the F7
            // pickers or from a source bill.
            grdMain.Columns[(int)PlanM.MI_WorkProceBill.HProcIDCol].Visible = false;
            grdMain.Columns[(int)PlanM.MI_WorkProceBill.HTagCol].Visible = false;
            grdMain.Columns[(int)PlanM.MI_WorkProceBill.HProcID_SCol].Visible = false;

            // A comma-separated list of column indexes passed to initGridLast as the columns the
            // user may edit (typing, and F7 on 5 and 8). With the constants it reads
            // "2,3,6,5,9,8,10,11,12,13".
            string sNoEdit = (PlanM.MI_WorkProceBill.HFileNumberCol).ToString() + "," + (PlanM.MI_WorkProceBill.HFileNameCol).ToString() + "," +
            (PlanM.MI_WorkProceBill.HProcNameCol).ToString() + "," + (PlanM.MI_WorkProceBill.HProcNumberCol).ToString() + "," + (PlanM.MI_WorkProceBill.HProcID_SNameCol).ToString() + "," +
            (PlanM.MI_WorkProceBill.HProcID_SNumberCol).ToString() + "," + (PlanM.MI_WorkProceBill.HFileTypeCol).ToString() + "," + (PlanM.MI_WorkProceBill.HMakeUserNameCol).ToString() + "," +
            (PlanM.MI_WorkProceBill.HSendDateCol).ToString() + "," + (PlanM.MI_WorkProceBill.HPathCol).ToString();

            DBUtility.Xt_BaseBillFun.initGridLast(sNoEdit, "0", oSumGrid);

        }

        private void RowCount(int sRow, int sTag)
        {

        }

        /// <summary>
        /// Returns false for the process ID column. For any other cell it writes "*" into tag
        /// column 0 of that row and clears oSumGrid.EditStatus.
        /// </summary>
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {

            int sRow = oCell.Row;
            int sCol = oCell.Col;
            if (sCol ==(int)PlanM.MI_WorkProceBill.HProcIDCol )
            {
                return false;
            }

            grdMain.Rows[sRow].Cells[0].Value = "*";
            oSumGrid.EditStatus = false;
            return true;
        }

        private bool IsNullRow(int iRow)
        {
           
            // Delegates the empty-row test to the shared helper, keyed on the process ID column.
            return DBUtility.Xt_BaseBillFun.IsNullRow(iRow, (int)PlanM.MI_WorkProceBill.HProcIDCol , grdMain);
        }
        private bool CheckGridRow(int sRow)
        {

            Pub_Class.Cell oCell = new Pub_Class.Cell();


            for (int i = 0; i <= grdMain.ColumnCount - 1; i++)
            {
                oCell.Row = sRow;
                oCell.Col = i;
            }

            return true;
        }

        /// <summary>
        /// 表格按键
        /// </summary>
        /// <param name="sKeyCode"></param>
        /// <param name="sRow"></param>
        /// <param name="sCol"></param>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol,DataGridViewTextBoxEditingControl oEdit)
        {
            DAL.ClsGy_Material_View oMaterView = new DAL.ClsGy_Material_View();
            DAL.ClsGy_Unit_View oUnitView = new DAL.ClsGy_Unit_View();
            DAL.ClsGy_Customer_View oCusView = new DAL.ClsGy_Customer_View();
            DAL.ClsGy_MaterType_View oMaterTypeView = new DAL .ClsGy_MaterType_View ();


            DAL.ClsGy_Process_View oProcView=new DAL.ClsGy_Process_View ();
            DAL.ClsGy_ProcMul_View oProcView_S=new DAL.ClsGy_ProcMul_View ();
            // Keys are ignored in View. Otherwise oSumGrid.EditStatus is set to true before the
            // key is examined.
            if (!grdStatus)
            {
                return;
            }

            oSumGrid.EditStatus = true;

            switch (sKeyCode)
            {
                // 118 is the Windows key code for F7. On the process code column it opens the
                // process picker, on the section code column the section picker; other columns
                // ignore it.
                case 118: //F7                   
                    switch (sCol)
                    {
                      // A confirmed pick writes the ID, code and name into the row and also puts
                      // the code into the open editor, because ending the edit commits the
                      // editor's text into this cell. A cancelled pick clears all three, leaving
                      // ID 0 so the row is skipped on save.
                      case PlanM.MI_WorkProceBill.HProcNumberCol: //工序代码
                            oProcView.WherePart = "";
                            if (oProcView.RefreshView())
                            {
                                grdMain.Rows[sRow].Cells[PlanM.MI_WorkProceBill.HProcIDCol].Value = oProcView.oModel.HItemID.ToString();
                                grdMain.Rows[sRow].Cells[PlanM.MI_WorkProceBill.HProcNumberCol].Value = oProcView.oModel.HNumber;
                                grdMain.Rows[sRow].Cells[PlanM.MI_WorkProceBill.HProcNameCol].Value = oProcView.oModel.HName;

                                oEdit.Text = oProcView.oModel.HNumber;
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[PlanM.MI_WorkProceBill.HProcIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[PlanM.MI_WorkProceBill.HProcNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[PlanM.MI_WorkProceBill.HProcNameCol].Value = "";
                            }
                            break;
                        // Same pattern for the section: the ID goes to hidden column 7 and the
                        // code and name to columns 8 and 9.
                        case PlanM.MI_WorkProceBill.HProcID_SNumberCol: //工段代码
                            oProcView_S.WherePart = "";
                            if (oProcView_S.RefreshView())
                            {
                                grdMain.Rows[sRow].Cells[PlanM.MI_WorkProceBill.HProcID_SCol].Value = oProcView_S.oModel.HItemID.ToString();
                                grdMain.Rows[sRow].Cells[PlanM.MI_WorkProceBill.HProcID_SNumberCol].Value = oProcView_S.oModel.HNumber;
                                grdMain.Rows[sRow].Cells[PlanM.MI_WorkProceBill.HProcID_SNameCol].Value = oProcView_S.oModel.HName;
                                oEdit.Text = oProcView_S.oModel.HNumber;
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[PlanM.MI_WorkProceBill.HProcID_SCol].Value = 0;
                                grdMain.Rows[sRow].Cells[PlanM.MI_WorkProceBill.HProcID_SNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[PlanM.MI_WorkProceBill.HProcID_SNameCol].Value = "";
                            }
                            break;
                    }
                    break;
                // 117 is F6, which takes no action here.
                case 117: //F6
                    break;
            }
        }

        /// <summary>
        /// 填写单据的上层单据信息
        /// </summary>
        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
        }




        /// <summary>
        /// 填写上层单据信息生成下层单据
        /// </summary>
        /// <param name="oList"></param>
        private void FillSelectData(List<BillSelect> oList)
        {
            // Builds the grid from bills picked in a source selection. Only entries of BillType
            // "3710" add a row, and each is filled from one query on h_v_K3_ICMOProcByMaterType by
            // main and sub ID.
            DataSet oDataSet;

            SQLHelper.ClsCN oCN = new SQLHelper.ClsCN();
            // Changelock is set for the whole fill and cleared before SetSumGrid runs on the
            // finished grid.
            oSumGrid.Changelock = true;
            // Rebuilding the grid first means the source rows replace whatever detail rows were
            // there.
            initGrid();
            int j = -1;
            foreach (BillSelect oBillSelect in oList)
            {
                if (oBillSelect.BillType == "3710")
                {
                    j = j + 1;
                    grdMain.Rows.Add();
                    grdMain.Rows[j].Cells[0].Value = "*";
                    // The query text is built from BillMainID and BillSubID, and only the first
                    // result row is passed on.
                    oDataSet = oCN.RunProcReturn
                       ("select * from h_v_K3_ICMOProcByMaterType where hmainid=" + oBillSelect.BillMainID.ToString() + " and hsubid=" + oBillSelect.BillSubID.ToString(),
                       "h_v_K3_ICMOProcByMaterType");
                    Sub_WriteInForm(oDataSet.Tables[0], j);
                }
            }
            oSumGrid.Changelock = false;
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }


        /// <summary>
        /// 写上层单据数据到表单
        /// </summary>
        /// <param name="oTable"></param>
        /// <param name="i"></param>
        private void Sub_WriteInForm(System.Data.DataTable oTable, int i)
        {

            // Only row 0 of the table is used. Each call overwrites the header product, unit and
            // use date, so with several source bills the header holds the last one's values, while
            // each grid row i keeps its own process and source link.
            txtHMaterID.Tag = Pub_Class.ClsPub.isInt(oTable.Rows[0]["HMaterID"].ToString());
            txtHMaterID.Text = oTable.Rows[0]["物料名称"].ToString();
            txtHMaterNumber.Text = oTable.Rows[0]["物料代码"].ToString();
            txtHName.Text = oTable.Rows[0]["规格型号"].ToString();

            txtHUnitID.Tag = Pub_Class.ClsPub.isInt(oTable.Rows[0]["HUnitID"].ToString());
            txtHUnitID.Text = oTable.Rows[0]["计量单位"].ToString();
            txtHUnitNumber.Text = oTable.Rows[0]["计量单位代码"].ToString();

            // The planned start date from the source becomes the use date.
            dtpHUseDate.Value = Pub_Class.ClsPub.isDate(oTable.Rows[0]["计划开工日期"].ToString());
            
            grdMain.Rows[i].Cells[0].Value = "*";
            // Column 4 gets the process ID, so this row passes the non-zero test in the save loop.
            // Columns 18 to 21 keep the link back to the source entry.
            grdMain.Rows[i].Cells[4].Value = oTable.Rows[0]["hprocid"].ToString();//工序代码
            grdMain.Rows[i].Cells[5].Value = oTable.Rows[0]["工序代码"].ToString();
            grdMain.Rows[i].Cells[6].Value = oTable.Rows[0]["工序名称"].ToString();


            grdMain.Rows[i].Cells[18].Value = oTable.Rows[0]["hmainid"].ToString();
            grdMain.Rows[i].Cells[19].Value = oTable.Rows[0]["hsubid"].ToString();
            grdMain.Rows[i].Cells[21].Value =oTable.Rows[0]["hbilltype"].ToString();
            grdMain.Rows[i].Cells[20].Value = oTable.Rows[0]["单据号"].ToString();
        }


        /// <summary>
        /// 产品选择
        /// </summary>
        private void cmdHMaterID_Click(object sender, EventArgs e)
        {
            // On a pick, the name goes to Text, the ID to Tag and the code to the read-only code
            // box. Text is set before Tag, so the TextChanged handler sees non-empty text and the
            // Tag that follows stays. On cancel, clearing non-empty text makes TextChanged reset
            // Tag to "0", and Sub_AllowSave then rejects the bill.
            DAL.ClsGy_Material_View oView = new DAL.ClsGy_Material_View();
            if (oView.RefreshView())
            {
                txtHMaterID.Text = oView.oModel.HName;
                txtHMaterID.Tag = oView.oModel.HItemID.ToString();
                txtHMaterNumber.Text = oView.oModel.HNumber;
            }
            else
            {
                txtHMaterID.Text = "";
                txtHMaterNumber.Text = "";
            }
        }

        /// <summary>
        /// 单位选择
        /// </summary>
        private void cmdHUnitID_Click(object sender, EventArgs e)
        {
            // The same Text, Tag and code pattern for the unit, which is also required by
            // Sub_AllowSave.
            DAL.ClsGy_Unit_View oView = new DAL.ClsGy_Unit_View();
            if (oView.RefreshView())
            {
                txtHUnitID.Text = oView.oModel.HName;
                txtHUnitID.Tag = oView.oModel.HItemID.ToString();
                txtHUnitNumber.Text = oView.oModel.HNumber;
            }
            else
            {
                txtHUnitID.Text = "";
                txtHUnitNumber.Text = "";
            }
        }
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
           
            // The edit is cancelled when AllowEdit returns true for grdStatus, oSumGrid and the
            // current column.
            int iCol = grdMain.CurrentCell.ColumnIndex;
            if (DBUtility.Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCol))
            {
                e.Cancel = true;
                return;
            }

        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

            // After each cell edit, SetSumGrid runs on oSumGrid before the editor is released.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);

            RowCount(e.RowIndex, 0);

            // DataGridView reuses its editing control. Without removing the handler, every later
            // edit would add another KeyDown subscription, and Sub_GridKey would run once per
            // subscription.
            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new System.Windows.Forms.KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Same guard and row check as grdMain_RowColChange.
            if (!grdStatus)
            {
                return;
            }

            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
            }
        }
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Changes to column widths, row header width and scroll position all call SetSumGrid
            // on the helper that holds both grids.
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {

            if (grdMain.CurrentCell != null)
            {
                // Only text-box editors are hooked, so key handling in Sub_GridKey applies only to
                // text cells.
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }

        void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Passes the raw KeyValue, so the 118 and 117 cases in Sub_GridKey match F7 and F6,
            // together with the current row and column.
            Sub_GridKey(e.KeyValue,  grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            // After scrolling, the helper is also asked to show the current row.
            oSumGrid.DisplayCurRow();
        }

        private void yl_Click(object sender, EventArgs e)
        {
            // The template chooser lists templates stored under ModName. Only an OK result loads
            // the chosen one and opens Grid++Report's print preview.
            BLL.Gy_OpenTmp frmModal = new BLL.Gy_OpenTmp();
            frmModal.sBillName = ModName;
            frmModal.sBillModel = ModCaption;
            frmModal.ShowDialog();
            if (frmModal.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(frmModal.sOpenTmp);
                Report.PrintPreview(true);
            }
        }

        private void ReportBeforePostRecord()
        {

            // Copies header values into the template's named fields; the date uses the
            // DateTimePicker value in its default ToString format.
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

        private void txtHMaterID_TextChanged(object sender, EventArgs e)
        {
            // Emptying the product text resets Tag to "0" and clears the code box, keeping Tag and
            // text in step for Sub_AllowSave's zero check.
            if (txtHMaterID.Text.Trim() == "")
            {
                txtHMaterID.Tag = "0";
                txtHMaterNumber.Text = "";
            }
        }

       
        private void txtHUnitID_TextChanged(object sender, EventArgs e)
        {
            // The same reset for the unit, whose Tag is also checked in Sub_AllowSave.
            if (txtHUnitID.Text.Trim() == "")
            {
                txtHUnitID.Tag = "0";
                txtHUnitNumber.Text = "";
            }
        }

        #region 其他功能

        private void cmdHICMO_Click(object sender, EventArgs e)
        {
        }

        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu items call the same Sub_ methods as the toolbar, but Sub_OperStatus never
            // changes their Enabled state, so they can be chosen in any mode.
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
            // The hide dialog edits settings for grdMain under this form's Name; HideGridView then
            // reapplies them from AppPath once the dialog closes.
            BLL.Gy_GridView_Hide FrmModal = new BLL.Gy_GridView_Hide();
            FrmModal.KeyItem = this.Name;
            FrmModal.oGrd = grdMain;
            FrmModal.ShowDialog();

            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, Pub_Class.ClsPub.AppPath);
        }

        #endregion

        private void cmdHMaterTypeID_Click(object sender, EventArgs e)
        {
            // The same Text and Tag pattern as the product picker, but it stores only the name and
            // ID. The category is not checked by Sub_AllowSave.
            DAL.ClsGy_MaterType_View oView = new DAL.ClsGy_MaterType_View();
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
            // A customer pick also writes the customer's HNumber into the read-only
            // txtHMaterNumberByCus box.
            DAL.ClsGy_Customer_View oView = new DAL.ClsGy_Customer_View();
            if (oView.RefreshView())
            {
                txtHCusID.Text = oView.oModel.HName;
                txtHCusID.Tag = oView.oModel.HItemID.ToString();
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
            // Keeps the category Tag at "0" whenever its text is emptied, so an empty box saves an
            // HMaterTypeID of 0.
            if (txtHMaterTypeID.Text.Trim() == "")
            {
                txtHMaterTypeID.Tag = "0";
            }
        }

        private void txtHCusID_TextChanged(object sender, EventArgs e)
        {
            // Clears both the customer Tag and the customer code box when the customer text is
            // emptied.
            if (txtHCusID.Text.Trim() == "")
            {
                txtHCusID.Tag = "0";
                txtHMaterNumberByCus.Text = "";
            }
        }
    }
}
