/*
 * Edits one work-instruction bill at a time: a header of product, unit, customer, material
 * category and start fields, plus a grid of process-file lines, loaded and saved through
 * ClsMI_SOPBill. BillOld holds the bill on screen, and navigation, delete, audit, close and void
 * all act on its HInterID; BillNew is rebuilt from the controls at each save. BillStatus (browse,
 * add or edit) is the shared mode: each action sets it or the audit labels, then calls
 * Sub_OperStatus to enable buttons and unlock the header and grid to match. A one-shot timer after
 * load shows a bill or starts a new one. Grid events send cell edits and F7 lookups through
 * oSumGrid and Xt_BaseBillFun, and data-layer error text comes back in ClsPub.sExeReturnInfo.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using System.Collections.Generic;
using Pub_Class;
using gregn6Lib;
using SQLHelper;
using Model;
using DAL;
using DBUtility;
using System.Data.SqlClient;


namespace PlanM
{
    public partial class MI_SOPBill : Form
    {
        //modType
        public string ModName = "3611";
        /// <summary>
        /// Used as the window title and caption label on load, and passed with ModName to the print
        /// template picker.
        /// </summary>
        public string ModCaption = "SOP清单";
        //单据状态
        public string HInnerBillNo = "";

        //单据本身需要的属性
        public bool BillChange;
        /// <summary>
        /// Mode read by Sub_OperStatus to set buttons and editability; Sub_SaveBill uses it to
        /// choose AddBill or ModifyBill, and IsExistBillNo receives it for the duplicate check.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        public long KeyID;
        /// <summary>
        /// Rebuilt from the controls on every save; its BillType also seeds the numbers generated
        /// for new and copied bills.
        /// </summary>
        public ClsMI_SOPBill BillNew = new ClsMI_SOPBill();
        /// <summary>
        /// The bill currently loaded; edit, delete, audit, close and void all pass
        /// BillOld.omodel.HInterID, and the navigation methods move it from bill to bill.
        /// </summary>
        public ClsMI_SOPBill BillOld = new ClsMI_SOPBill();
        //定义主表Grd字段的常数
        public const short HTagCol = 0;
        /// <summary>
        /// Column indexes into grdMain; initGrid sets ColumnCount to 24, so HRemarkCol at 23 is the
        /// last column and column 0 holds the "*" marker written on edited or imported rows.
        /// </summary>
        public const short HSnoCol = 1;
        public const short HFileNumberCol = 2;
        public const short HFileNameCol = 3;
        /// <summary>
        /// Hidden process id; a grid row becomes a detail line on save only when this cell parses
        /// to a nonzero long, and the empty-row check is keyed on this column too.
        /// </summary>
        public const short HProcIDCol = 4;
        public const short HProcNumberCol = 5;
        public const short HProcNameCol = 6;
        public const short HProcID_SCol = 7;
        public const short HProcID_SNumberCol = 8;
        public const short HProcID_SNameCol = 9;
        public const short HFileTypeCol = 10;
        public const short HMakeUserNameCol = 11;
        public const short HSendDateCol = 12;
        public const short HPathCol = 13;
        public const short HVerNumCol = 14;
        public const short HCloseManCol = 15;
        public const short HCloseTypeCol = 16;
        public const short HRelationQtyCol = 17;
        public const short HRelationMoneyCol = 18;
        public const short HSourceInterIDCol = 19;
        public const short HSourceEntryIDCol = 20;
        public const short HSourceBillNoCol = 21;
        public const short HSourceBillTypeCol = 22;
        public const short HRemarkCol = 23;
        /// <summary>
        /// Pairs grdMain with the summary grid grdSum; Load wires both into it, and row add/delete,
        /// cell tracking and edit status all go through it.
        /// </summary>
        ClsGridViewSum oSumGrid = new ClsGridViewSum();

        /// <summary>
        /// True only in add or edit mode; the grid handlers and the F7 lookup return early while it
        /// is false.
        /// </summary>
        public bool grdStatus = false;//=false 不可以修改

        /// <summary>
        /// Grid++Report object that the preview button has Sub_SetReport fill before calling
        /// PrintPreview.
        /// </summary>
        private GridppReport Report;

        public MI_SOPBill()
        {
            InitializeComponent();
        }
        //==============================================
        //函数区
        //==============================================
        public void Sub_ClearBill()
        {
            // The shared helper clears the header group box; the audit labels sit in panel2 rather
            // than gbUp, so they are reset one by one below.
            Xt_BaseBillFun.Sub_ClearBill(this.gbUp);
            //所有主表text,combobox,chkb,dtpdatetimepicker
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
            // Resets the grid columns, headers and summary setup for an empty bill.
            initGrid();

        }
        /// <summary>
        /// Switches the loaded bill into edit mode unless it can't be reloaded or has been audited.
        /// </summary>
        private void Sub_EditBill()
        {
            string tmpSql = "";
            // Re-reads the bill by its HInterID, so the audit check below works on the stored
            // checker; a false result stops before any mode change.
            bool b = BillOld.ShowBill(BillOld.omodel.HInterID, ref tmpSql);
            if (b == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }

            // A nonempty HChecker means the bill is audited, and editing is refused until the
            // audit is reversed.
            if (BillOld.omodel.HChecker.Trim() != "")
            //单据已经审核
            {
                MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                return;
            }

            // The mode is set before Sub_OperStatus so the header and grid unlock; the updater
            // label is then stamped with the current user.
            BillStatus = ClsPub.Enum_BillStatus.bsEdit;
            Sub_OperStatus();

            txtHUpDater.Text = ClsPub.CurUserName;
            //单据号码不允许修改
            txtHBillNo.Enabled = false;

        }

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
                ClsMI_SOPBillSub oSub = BillOld.DetailColl[i];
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
                cells[HVerNumCol].Value = oSub.HVerNum;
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
        /// Deletes the loaded bill after reloading it and asking for confirmation, refusing if it
        /// has been audited; on success it moves to a neighbouring bill or clears the form.
        /// </summary>
        private void Sub_DeleteBill()
        {
            //删除当前单据
            string tmpSql = "";
            bool b = BillOld.ShowBill(BillOld.omodel.HInterID, ref tmpSql);
            if (b == false)
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            if (BillOld.omodel.HChecker.Trim() != "")
            //单据已经审核
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Question) == DialogResult.OK)
            {
                // On failure the reason comes back in ClsPub.sExeReturnInfo and is shown to the
                // user.
                b = BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo);
                if (b == false)
                {
                    MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                }
                else
                {
                    BillChange = true;
                    MessageBox.Show("删除成功", "提示");

                    // BillOld is replaced, so its HInterID check below treats 0 as nothing found.
                    // Sub_Next looks after the number still shown in txtHBillNo; if nothing turns
                    // up, Sub_Prev looks before it, and if both fail the form is cleared.
                    BillOld = new ClsMI_SOPBill();
                    Sub_Next();
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_Prev();
                    }
                    if (BillOld.omodel.HInterID == 0)
                    {
                        Sub_ClearBill();
                    }

                    // Whatever is shown afterwards, the form ends in browse mode.
                    BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
                    Sub_OperStatus();
                }
            }
        }
        /// <summary>
        /// Saves the current grdMain column layout under this form's name; the form's closing
        /// handler does the same.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DelRow(oSumGrid);
        }
        /// <summary>
        /// Restores the default column widths for grdMain under this form's name.
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }

        private void grdMain_LeaveCell(object sender, EventArgs e)
        {
            oSumGrid.LeaveCell();
        }

        /// <summary>
        /// Ignored outside add/edit mode; otherwise the summary grid is realigned with grdMain.
        /// </summary>
        private void grdMain_RowColChange(object sender, EventArgs e)
        {
            if (!grdStatus) return;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
            }
        }

        /// <summary>
        /// Only acts in add or edit mode; after confirmation it drops unsaved input by loading the
        /// first bill, which starts a new bill instead when none exists.
        /// </summary>
        private void Sub_AbandonBill()
        {
            //放弃新增或修改单据
            if (BillStatus == ClsPub.Enum_BillStatus.bsAdd | BillStatus == ClsPub.Enum_BillStatus.bsEdit)
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Question) == DialogResult.OK)
                {
                    //放弃
                    Sub_First();
                }
            }
        }
        /// <summary>
        /// Draws a gray underline beneath each audit label in panel2, from its left edge to its
        /// right edge along its bottom.
        /// </summary>
        private void MI_SOPBill_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = this.panel2.CreateGraphics();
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
            g.DrawLine(p, new Point(txtHBacker.Left, txtHBacker.Top + txtHBacker.Height), new Point(txtHBacker.Left + txtHBacker.Width, txtHBacker.Top + txtHBacker.Height));
            g.DrawLine(p, new Point(txtHBackDate.Left, txtHBackDate.Top + txtHBackDate.Height), new Point(txtHBackDate.Left + txtHBackDate.Width, txtHBackDate.Top + txtHBackDate.Height));
            p.Dispose();
            g.Dispose();
        }

        private void Sub_ControlLocation()
        {

        }

        /// <summary>
        /// Sets the header date to today, binds both grids into oSumGrid and puts ModCaption on the
        /// title and caption label.
        /// </summary>
        private void MI_SOPBill_Load(object sender, EventArgs e)
        {
            dtpHDate.Value = DateTime.Today;
            // NoCol 1 matches HSnoCol, the sequence-number column.
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;

            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
        }

        /// <summary>
        /// Loads a fresh BillOld with the first bill; when there is none it falls into Sub_AddBill,
        /// so an empty table opens straight into a new bill.
        /// </summary>
        private void Sub_First()
        {
            //首张单据
            BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
            BillOld = new ClsMI_SOPBill();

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
        /// Navigates relative to the bill number currently shown in txtHBillNo, not to HInterID;
        /// BillStatus becomes browse even if no bill is found.
        /// </summary>
        private void Sub_Prev()
        {
            //上张单据
            BillStatus = ClsPub.Enum_BillStatus.bsBrowse;

            // When there is no earlier bill, Sub_ShowBill is not called and the form keeps what it
            // showed.
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Next()
        {
            //下张单据
            BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, this.txtHBillNo.Text))
            {
                Sub_ShowBill();
            }

        }
        /// <summary>
        /// Starts from a new BillOld like Sub_First, but if there are no bills it shows nothing and
        /// does not start a new one.
        /// </summary>
        private void Sub_Last()
        {
            //末张单据
            BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
            BillOld = new ClsMI_SOPBill();

            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }
        /// <summary>
        /// Audits by HInterID without reloading. On success the checker label gets the current user
        /// and the date from BillOld.omodel.HCheckDate; in browse mode Sub_OperStatus then sees the
        /// nonempty checker, locks edit and delete and shows the audited picture.
        /// </summary>
        private void Sub_CheckBill()
        {
            //审核单据
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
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
        /// Clearing the checker label is what lets Sub_OperStatus re-enable audit, edit and delete.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            //反审核单据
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
        /// Fills the close labels on success. Sub_OperStatus checks the close label only inside its
        /// audited branch, so the closed picture appears only when the bill is also audited.
        /// </summary>
        private void Sub_CloseBill()
        {
            //关闭单据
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
        /// Clearing the close labels returns an audited bill to the audited view in Sub_OperStatus.
        /// </summary>
        private void Sub_Cancel()
        {
            //恢复关闭的单据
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

        /// <summary>
        /// On success the void labels are filled; in browse mode a nonempty void label overrides
        /// every other state in Sub_OperStatus, turning off edit, delete, save and audit and
        /// showing the void picture.
        /// </summary>
        private void Sub_Cancelltion()
        {
            //作废单据
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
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
        /// Clearing the void labels lets Sub_OperStatus fall back to the audit and close state.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            //恢复被作废的单据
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
        /// <summary>
        /// The toolbar handlers below just forward to the matching Sub_ methods; the drop-down menu
        /// items near the end call the same close, audit and void methods.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            //新增
            Sub_AddBill();
        }

        private void xg_Click(object sender, EventArgs e)
        {
            //修改
            Sub_EditBill();
        }
        private void sc_Click(object sender, EventArgs e)
        {
            //删除
            Sub_DeleteBill();
        }
        private void bc_Click(object sender, EventArgs e)
        {
            //保存
            Sub_SaveBill();
        }

        private void fq_Click(object sender, EventArgs e)
        {
            //放弃
            Sub_AbandonBill();
        }

        private void sh_Click(object sender, EventArgs e)
        {
            //审核
            Sub_CheckBill();
        }

        private void qsh_Click(object sender, EventArgs e)
        {
            //反审核
            Sub_AbandonCheck();
        }

        private void gb_Click(object sender, EventArgs e)
        {
            //关闭
            Sub_CloseBill();
        }
        private void hf_Click(object sender, EventArgs e)
        {
            //关闭反关闭
            Sub_Cancel();
        }
        private void zf_Click(object sender, EventArgs e)
        {
            //作废
            Sub_Cancelltion();
        }
        private void zc_Click(object sender, EventArgs e)
        {
            //作废反作废
            Sub_AbandonCancelltion();
        }

        private void sz_Click(object sender, EventArgs e)
        {
            //首张
            Sub_First();
        }

        private void syz_Click(object sender, EventArgs e)
        {
            //上张
            Sub_Prev();
        }

        private void xyz_Click(object sender, EventArgs e)
        {
            //下张
            Sub_Next();
        }

        private void mz_Click(object sender, EventArgs e)
        {
            //末张
            Sub_Last();
        }

        private void tc_Click(object sender, EventArgs e)
        {
            //退出
            this.Close();
        }

        private void MI_SOPBill_Resize(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Turns the whole header group on or off and recolors grdMain; whether grid cells can be
        /// edited is governed separately by grdStatus.
        /// </summary>
        private void Sub_LrtextStatus(bool TextEnabled)
        {
            //用来设置录入组合控件状态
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
        /// Keeps the shown header fields and grid rows but switches to add mode, assigns a new
        /// number and resets the audit labels, so saving stores the copied content as a new bill.
        /// </summary>
        private void Sub_CopyBill()
        {
            //复制单据
            BillStatus = ClsPub.Enum_BillStatus.bsAdd;
            Sub_OperStatus();

            // The number box stays enabled and focused, so the generated number can be overwritten
            // before saving; Sub_AllowSave still checks it for duplicates.
            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
            txtHMaker.Text = ClsPub.CurUserName;
            // The make date comes from ClsPub.GetServerDate rather than the local clock.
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
        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }

        /// <summary>
        /// The designer enables timer1, so this runs once after the form opens. It shows a bill if
        /// BillStatus is browse when it fires, otherwise starts a new one, then aligns the summary
        /// grid.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled first so that later ticks don't reload or reset the bill.
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.bsBrowse)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }

            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Saves the grid column layout under the form's name as the form closes.
        /// </summary>
        private void MI_SOPBill_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.bsAdd;

            Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);

        }
        /// <summary>
        /// Starts an empty bill in add mode with a freshly generated number.
        /// </summary>
        private void Sub_AddBill()
        {
            //增加单据
            BillNew = new ClsMI_SOPBill();
            // Both bill objects are replaced, so BillOld.omodel.HInterID no longer refers to the
            // previous bill when save and the duplicate check read it.
            BillOld = new ClsMI_SOPBill();

            BillStatus = ClsPub.Enum_BillStatus.bsAdd;
            Sub_OperStatus();
            // Clearing comes after Sub_OperStatus has unlocked the header, and it also rebuilds
            // the grid.
            Sub_ClearBill();

            txtHBillNo.Text = ClsPub.CreateBillCode(BillNew.BillType, ref ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        /// <summary>
        /// The one place that maps BillStatus and the audit labels to button states and
        /// editability; callers change the mode or the labels and then call this.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                // Browse turns on navigation, new, copy and preview, and turns off save, abandon
                // and row buttons. The labels then refine this: empty checker is unaudited,
                // checker without closer is audited, checker with closer is closed.
                case ClsPub.Enum_BillStatus.bsBrowse:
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
                    //未审核
                    if (this.txtHChecker.Text.Trim() == "")
                    {
                        this.sh.Enabled = true;
                        this.qsh.Enabled = false;
                        this.xg.Enabled = true;
                        this.sc.Enabled = true;
                        this.pic1.Visible = false;
                        if (this.pic1.Image != null) this.pic1.Image.Dispose();
                        this.pic1.Image = null;
                    }
                    else
                    {
                        //已审核未关闭
                        if (this.txtHCloseMan.Text.Trim() == "" && this.txtHChecker.Text.Trim() != "")
                        {
                            this.sh.Enabled = false;
                            this.qsh.Enabled = true;
                            this.xg.Enabled = false;
                            this.sc.Enabled = false;
                            this.pic1.Visible = true;
                            // Status pictures are loaded from the Pic folder under ClsPub.AppPath
                            // each time status is refreshed; Image.FromFile throws if the file is
                            // missing.
                            if (this.pic1.Image != null) this.pic1.Image.Dispose();
                            this.pic1.Image = System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg"); //已审核图片
                        }
                        else
                        {
                            this.sh.Enabled = false;
                            this.qsh.Enabled = false;
                            this.xg.Enabled = false;
                            this.sc.Enabled = false;
                            this.pic1.Visible = true;
                            if (this.pic1.Image != null) this.pic1.Image.Dispose();
                            this.pic1.Image = System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg");  //已关闭图片
                        }
                    }
                    //作废不为空
                    if (this.txtHDeleteMan.Text.Trim() != "")
                    {
                        // Voided overrides the audit branches above, whatever their result.
                        this.xg.Enabled = false;
                        this.sc.Enabled = false;
                        this.AddRow.Enabled = false;
                        this.DelRow.Enabled = false;
                        this.bc.Enabled = false;
                        this.fq.Enabled = false;
                        this.sh.Enabled = false;
                        this.qsh.Enabled = false;
                        this.pic1.Visible = true;
                        if (this.pic1.Image != null) this.pic1.Image.Dispose();
                        this.pic1.Image = System.Drawing.Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg");  //已作废图片
                    }

                    // Browse always locks the header and freezes the grid.
                    Sub_LrtextStatus(false);

                    grdStatus = false; // false 冻结grd控件
                    break;
                // Only save, abandon, row add/delete and exit stay available; the header unlocks,
                // grdStatus allows grid edits and the status picture is hidden.
                case ClsPub.Enum_BillStatus.bsAdd:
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
                    this.sz.Enabled = false;
                    this.syz.Enabled = false;
                    this.xyz.Enabled = false;
                    this.mz.Enabled = false;
                    this.tc.Enabled = true;
                    Sub_LrtextStatus(true);

                    grdStatus = true; //true 允许编辑grd控件
                    this.fz.Enabled = false;
                    this.pic1.Visible = false;
                    if (this.pic1.Image != null) this.pic1.Image.Dispose();
                    this.pic1.Image = null;
                    break;
                // Edit mode sets exactly the same controls as add mode.
                case ClsPub.Enum_BillStatus.bsEdit:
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
                    this.sz.Enabled = false;
                    this.syz.Enabled = false;
                    this.xyz.Enabled = false;
                    this.mz.Enabled = false;
                    this.tc.Enabled = true;
                    Sub_LrtextStatus(true);
                    grdStatus = true; //true 允许编辑grd控件
                    this.fz.Enabled = false;
                    this.pic1.Visible = false;
                    if (this.pic1.Image != null) this.pic1.Image.Dispose();
                    this.pic1.Image = null;
                    break;
            }
        }
        /// <summary>
        /// Checks in order and stops at the first failure with a message: product id, unit id,
        /// bill-number uniqueness, then at least one filled grid row.
        /// </summary>
        private bool Sub_AllowSave()
        {
            //允许保存吗
            //确定单据不重号

            if (ClsPub.isLong(txtHMaterID.Tag) == 0)
            {
                MessageBox.Show("产品不存在！", "提示");
                return false;
            }
            // Like the product, the unit id is read from the Tag set by its picker; the
            // TextChanged handler resets it to "0" when the name box is emptied, which fails this
            // check.
            if (ClsPub.isLong(txtHUnitID.Tag) == 0)
            {
                MessageBox.Show("单位不存在！", "提示");
                return false;
            }
            // A false return from IsExistBillNo is treated as a duplicate number; it gets the mode
            // and the loaded HInterID along with the trimmed number.
            if (!BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！", "提示");
                return false;
            }

            //检查有没有行
            bool b = false;
            // Stops at the first row IsNullRow reports as filled, with fullness judged by the
            // HProcIDCol column passed to the helper.
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                if (IsNullRow(i) == false)
                {
                    b = true;
                    break;
                }
            }
            if (b == false)
            {
                MessageBox.Show("明细行不存在！", "提示");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Validates, builds BillNew from the header and grid, then inserts or updates it; on
        /// success the form returns to browse mode, and it returns whether the save worked.
        /// </summary>
        private bool Sub_SaveBill()
        {
            //保存单据
            lblCaption.Focus();
            ClsMI_SOPBillSub BillDetail = new ClsMI_SOPBillSub();
            // BillNew is rebuilt on each attempt, so nothing from a failed earlier save carries
            // over.
            BillNew = new ClsMI_SOPBill();
            if (Sub_AllowSave() == false) { return false; }

            // In edit mode the loaded bill's id is copied so ModifyBill updates that record; in
            // add mode it stays as the new object's default.
            if (BillStatus == ClsPub.Enum_BillStatus.bsEdit) { BillNew.omodel.HInterID = BillOld.omodel.HInterID; }

            //表头
            BillNew.omodel.HYear = 2011;
            BillNew.omodel.HPeriod = 1;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = this.dtpHDate.Value;
            // Ids come from the Tag each picker sets, parsed with ClsPub.isLong; codes and names
            // come from the box text.
            BillNew.omodel.HMaterID = ClsPub.isLong(this.txtHMaterID.Tag);
            BillNew.omodel.HMaterNumber = this.txtHMaterNumber.Text.Trim();
            BillNew.omodel.HMaterTypeID = ClsPub.isLong(this.txtHMaterTypeID.Tag);
            BillNew.omodel.HUnitID = ClsPub.isLong(this.txtHUnitID.Tag);
            BillNew.omodel.HUnitNumber = this.txtHUnitNumber.Text.Trim();
            BillNew.omodel.HCusID = ClsPub.isLong(this.txtHCusID.Tag);
            BillNew.omodel.HMaterNumberByCus = this.txtHMaterNumberByCus.Text.Trim();
            BillNew.omodel.HName = this.txtHName.Text.Trim();
            BillNew.omodel.HStandard = this.chkHStandard.Checked;
            BillNew.omodel.HUseFlag = this.txtHUseFlag.Text.Trim();
            BillNew.omodel.HUseMan = this.txtHUseMan.Text.Trim();
            // HUseDate takes the picker's display text, not its Value.
            BillNew.omodel.HUseDate = this.dtpHUseDate.Text.Trim();
            BillNew.omodel.HRemark = this.txtHRemark.Text.Trim();

            //表身
            BillNew.DetailColl = new List<ClsMI_SOPBillSub>();
            // Only rows whose hidden process id is nonzero become detail lines, so a row with file
            // data but no picked process is dropped.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {
                if (ClsPub.isLong(grdMain.Rows[i].Cells[HProcIDCol].Value) != 0)
                {
                    BillDetail = new ClsMI_SOPBillSub();
                    // The entry id is the grid row index, so skipped rows leave gaps: with rows 0
                    // and 2 filled and row 1 empty, the lines get entry ids 0 and 2.
                    BillDetail.HEntryID = i;
                    BillDetail.HRemark = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[HRemarkCol].Value);
                    
                    BillDetail.HSourceInterID = ClsPub.isLong(this.grdMain.Rows[i].Cells[HSourceInterIDCol].Value);
                    BillDetail.HSourceEntryID = ClsPub.isLong(this.grdMain.Rows[i].Cells[HSourceEntryIDCol].Value);
                    BillDetail.HSourceBillType = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[HSourceBillTypeCol].Value);
                    BillDetail.HSourceBillNo = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[HSourceBillNoCol].Value);

                    BillDetail.HRelationQty = ClsPub.isDoule(this.grdMain.Rows[i].Cells[HRelationQtyCol].Value);
                    BillDetail.HRelationMoney = ClsPub.isDoule(this.grdMain.Rows[i].Cells[HRelationMoneyCol].Value);
                    BillDetail.HFileNumber = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[HFileNumberCol].Value);
                    BillDetail.HFileName = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[HFileNameCol].Value);
                    BillDetail.HProcID = ClsPub.isLong(this.grdMain.Rows[i].Cells[HProcIDCol].Value);
                    BillDetail.HProcID_S = ClsPub.isLong(this.grdMain.Rows[i].Cells[HProcID_SCol].Value);
                    BillDetail.HFileType = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[HFileTypeCol].Value);
                    BillDetail.HMakeUserName = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[HMakeUserNameCol].Value);
                    BillDetail.HSendDate = ClsPub.isDate(this.grdMain.Rows[i].Cells[HSendDateCol].Value);
                    BillDetail.HPath = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[HPathCol].Value);
                    BillDetail.HVerNum = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[HVerNumCol].Value);
                    BillNew.DetailColl.Add(BillDetail);
                }
            }
            bool b;
            // Add mode inserts; edit mode updates by the id copied from BillOld above.
            if (BillStatus == ClsPub.Enum_BillStatus.bsAdd)
            {
                b = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                b = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }

            if (b)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");

                // After an insert, BillOld takes BillNew's id so Sub_ShowBill works on the saved
                // bill in browse mode.
                if (BillStatus == ClsPub.Enum_BillStatus.bsAdd)
                {
                    BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.bsEdit)
                {
                    // After an edit the form stays as typed and only the mode changes back to
                    // browse.
                    BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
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
        /// <summary>
        /// Fixes the grid at 24 columns, one per column constant, before the helper's first setup
        /// pass; then headers are set and the tag and id columns are hidden.
        /// </summary>
        private void initGrid()
        {
            //Display Form
            grdMain.ColumnCount = 24;
            Xt_BaseBillFun.initGridFst(grdMain, this.Name);

            //设置行表格标题
            grdMain.Columns[HSnoCol].HeaderText = "序号";

            grdMain.Columns[HRemarkCol].HeaderText = "备注";
            grdMain.Columns[HFileNumberCol].HeaderText = "加工程序编号";
            grdMain.Columns[HFileNameCol].HeaderText = "加工程序名称";
            grdMain.Columns[HProcNameCol].HeaderText = "工序";
            grdMain.Columns[HProcNumberCol].HeaderText = "工序代码";
            grdMain.Columns[HProcID_SNameCol].HeaderText = "工段";
            grdMain.Columns[HProcID_SNumberCol].HeaderText = "工段代码";
            grdMain.Columns[HFileTypeCol].HeaderText = "文件类型";
            grdMain.Columns[HMakeUserNameCol].HeaderText = "编制人";
            grdMain.Columns[HSendDateCol].HeaderText = "发布日期";
            grdMain.Columns[HPathCol].HeaderText = "文件存放路径";
            grdMain.Columns[HVerNumCol].HeaderText = "文件版本号";
            grdMain.Columns[HCloseManCol].HeaderText = "行关闭";
            grdMain.Columns[HCloseTypeCol].HeaderText = "关闭类型";
            grdMain.Columns[HSourceInterIDCol].HeaderText = "源单主内码";
            grdMain.Columns[HSourceEntryIDCol].HeaderText = "源单子内码";
            grdMain.Columns[HSourceBillNoCol].HeaderText = "源单单号";
            grdMain.Columns[HSourceBillTypeCol].HeaderText = "源单类型";
            grdMain.Columns[HRelationQtyCol].HeaderText = "关联数量";
            grdMain.Columns[HRelationMoneyCol].HeaderText = "关联金额";

            //设置列是否可见
            grdMain.Columns[HProcIDCol].Visible = false;
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HProcID_SCol].Visible = false;
            //设置可编辑列
            string s1 = HFileNumberCol + "," + HFileNameCol + "," + HProcNameCol + "," + HProcNumberCol + ","
                        + HProcID_SNameCol + "," + HProcID_SNumberCol + "," + HFileTypeCol + "," + HMakeUserNameCol + ","
                        + HSendDateCol + "," + HVerNumCol + "," + HPathCol;
            // s1, the columns the user may edit (typing, and F7 on 5 and 8), becomes "2,3,6,5,9,8,10,11,12,14,13" from the constants above, in the order
            // listed; s2 is "0". Both go to initGridLast with oSumGrid.
            string s2 = "0";
            Xt_BaseBillFun.initGridLast(s1, s2, oSumGrid);
        }
        private void RowCount(int sRow, int sTag)
        {
        }
        //验证 
        public bool CheckGridCell(Pub_Class.Cell oCell)
        {
            //oCell.Row = 行数
            //oCell.Col = 列数
            //oSumGrid代表是表格类型

            int i = oCell.Row;
            int j = oCell.Col;

            // An edit in the hidden process-id column returns false; any other column marks the
            // row with "*" and clears oSumGrid.EditStatus before returning true.
            switch (j)
            {

                case HProcIDCol:
                    return false;
                default:
                    grdMain.Rows[i].Cells[HTagCol].Value = "*";
                    oSumGrid.EditStatus = false;
                    break;

            }
            return true;
        }
        /// <summary>
        /// Delegates the empty-row test to the helper, keyed on the process-id column.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            return Xt_BaseBillFun.IsNullRow(Row, HProcIDCol, grdMain);
        }
        private bool CheckGridRow(int Row)
        {
            //oCell.Row = 行数
            //oCell.Col = 列数

            //检查grdMain 的Row行是否满足保存条件，每列都要逐次检查
            Pub_Class.Cell oCell = new Pub_Class.Cell();            
            for (int i = 0; i < grdMain.ColumnCount; i++)
            {
                oCell.Row = Row;
                oCell.Col = i;
            }
            return true;
        }
        /// <summary>
        /// Handles keys pressed in a grid cell editor. F7 in the process-code or section-code
        /// column opens the matching picker and fills the row's hidden id, code and name; other
        /// keys and columns are ignored.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            //oCell.Row = 行数
            //oCell.Col = 列数
            ClsGy_Material_View oMaterView = new ClsGy_Material_View();           
            ClsGy_Unit_View oUnitView = new ClsGy_Unit_View();
            ClsGy_Customer_View oCustomerView = new ClsGy_Customer_View();
            ClsGy_MaterType_View oMaterTypeView = new ClsGy_MaterType_View();
            ClsGy_Process_View oProcessView = new ClsGy_Process_View();
            ClsGy_ProcMul_View oProcMulView = new ClsGy_ProcMul_View();

            // Outside add/edit mode no lookup happens.
            if (grdStatus == false) return;  //如果是不可编辑状态这是冻结控件
            oSumGrid.EditStatus = true;
            switch (sKeyCode)
            {
                case (int)Keys.F7:
                    switch (sCol)
                    {

                        case HProcNumberCol:
                            //工序代码
                            oProcessView.WherePart = "";
                            // On a confirmed pick the editor's text is set as well as the cell,
                            // because the active editing control's text is what gets committed
                            // when editing ends.
                            if (oProcessView.RefreshView())
                            {
                                grdMain.Rows[sRow].Cells[HProcIDCol].Value = oProcessView.oModel.HItemID.ToString();
                                grdMain.Rows[sRow].Cells[HProcNumberCol].Value = oProcessView.oModel.HNumber;
                                grdMain.Rows[sRow].Cells[HProcNameCol].Value = oProcessView.oModel.HName;
                                EditingControl.Text = oProcessView.oModel.HNumber;
                            }
                            else
                            {
                                // Cancelling the picker clears the id to 0, so on save the row no
                                // longer counts as a detail line.
                                grdMain.Rows[sRow].Cells[HProcIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HProcNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HProcNameCol].Value = "";
                            }
                            break;
                        case HProcID_SNumberCol:
                            //工段代码
                            oProcMulView.WherePart = "";
                            if (oProcMulView.RefreshView())
                            {
                                grdMain.Rows[sRow].Cells[HProcID_SCol].Value = oProcMulView.oModel.HItemID.ToString();
                                grdMain.Rows[sRow].Cells[HProcID_SNumberCol].Value = oProcMulView.oModel.HNumber;
                                grdMain.Rows[sRow].Cells[HProcID_SNameCol].Value = oProcMulView.oModel.HName;
                                EditingControl.Text = oProcMulView.oModel.HNumber;
                            }
                            else
                            {
                                // Cancelling clears the section id too, but section id is not what
                                // decides whether a row is saved.
                                grdMain.Rows[sRow].Cells[HProcID_SCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HProcID_SNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HProcID_SNameCol].Value = "";
                            }
                            break;

                        default:
                            break;
                    }
                    break;
                case (int)Keys.F6:
                    break;
                default:
                    break;
            }
        }
        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Rebuilds the grid from selected source entries. Only entries whose BillType is "3710"
        /// add a row, each filled from the view record for its main and sub ids, and the header is
        /// filled from the same records.
        /// </summary>
        private void FillSelectData(List<BillSelect> oList)
        {
            //填充oList
            DataSet ods;
            ClsCN oCN = new ClsCN();
            // Changelock stays true during the fill and is released before the summary grid is
            // realigned.
            oSumGrid.Changelock = true;
            initGrid();

            int i = -1;
            foreach (BillSelect oBill in oList)
            {
                // Other bill types are skipped, and the row counter i advances only for added rows.
                if (oBill.BillType == "3710")
                {
                    i++;
                    grdMain.Rows.Add();
                    grdMain.Rows[i].Cells[HTagCol].Value = "*";
                    ods = oCN.RunProcReturn("select * from h_v_K3_ICMOProcByMaterType where hmainid=" + oBill.BillMainID + " and hsubid=" + oBill.BillSubID,
                  "h_v_K3_ICMOProcByMaterType");
                    Sub_WriteInForm(ods.Tables[0], i);
                }
            }
            oSumGrid.Changelock = false;
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Copies the first record of oTable into the header and into grid row i. It expects at
        /// least one record, and since every call overwrites the product, unit, spec and start
        /// date, the last record written sets the header.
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

        /// <summary>
        /// Product picker: confirming fills the name, id Tag and product number. Cancelling blanks
        /// the name, and txtHMaterID_TextChanged then resets the Tag to "0", so Sub_AllowSave
        /// rejects the bill.
        /// </summary>
        private void cmdHMaterID_Click(object sender, EventArgs e)
        {
            ClsGy_Material_View oView = new ClsGy_Material_View();
            if (oView.RefreshView())
            {
                txtHMaterID.Text = oView.oModel.HName;
                txtHMaterID.Tag = oView.oModel.HItemID.ToString();
                txtHMaterNumber.Text = oView.oModel.HNumber;
            }
            else
            {
                // Blanking the text is enough, since the TextChanged handler then resets the Tag.
                txtHMaterID.Text = "";
                txtHMaterNumber.Text = "";
            }
        }

        /// <summary>
        /// Unit picker, with the same confirm and cancel flow as the product picker; cancelling
        /// leaves the Tag for txtHUnitID_TextChanged to reset.
        /// </summary>
        private void cmdHUnitID_Click(object sender, EventArgs e)
        {
            ClsGy_Unit_View oView = new ClsGy_Unit_View();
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
            //检查列是否可以编辑
            int sCol = grdMain.CurrentCell.ColumnIndex;
            if (Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, sCol))
            {
                e.Cancel = true;
            }
        }


        /// <summary>
        /// Realigns the summary grid and unhooks the KeyDown handler added in
        /// EditingControlShowing; because the grid reuses its editing control, leaving it hooked
        /// would fire Sub_GridKey more than once per key.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            //解除绑定
            if (EditingControl != null)
            {
                // The handler removed here is the one added in grdMain_EditingControlShowing, and
                // the field is cleared so Sub_GridKey's picks have no editor left to write into.
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }


        /// <summary>
        /// Same guard and summary realignment as the row/column change handler.
        /// </summary>
        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!grdStatus) return;  //如果是不可编辑状态这是冻结控件
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
            {
            }
        }



        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }


        /// <summary>
        /// Hooks KeyDown on the text editor so F7 reaches Sub_GridKey; grdMain_CellEndEdit removes
        /// it again.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is DataGridViewTextBoxEditingControl)
                {
                    //绑定
                    EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
                }
            }

        }

        /// <summary>
        /// The editor currently hooked, or null when no cell is being edited; Sub_GridKey writes
        /// picked codes into it.
        /// </summary>
        private DataGridViewTextBoxEditingControl EditingControl = null;
        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // The raw KeyValue is compared against (int)Keys.F7 in Sub_GridKey.
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Keeps the summary grid in step with horizontal scrolling and the current row shown.
        /// </summary>
        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        /// <summary>
        /// Lets the user pick a print template registered under ModName and ModCaption; only an OK
        /// result builds the report and opens the preview.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            //打印
            BLL.Gy_OpenTmp frmOpen = new BLL.Gy_OpenTmp();
            frmOpen.sBillName = ModName;
            frmOpen.sBillModel = ModCaption;
            frmOpen.ShowDialog();
            // Cancelling the template dialog leaves Report untouched and shows nothing.
            if (frmOpen.OKTag == Pub_Class.ClsPub.Enum_OKTag.ok)
            {
                Sub_SetReport(frmOpen.sOpenTmp);
                Report.PrintPreview(true);
            }
        }
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        /// <summary>
        /// Writes header values from the form into named report fields, so the chosen template must
        /// define these field names.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            //打印
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = this.dtpHDate.Value.ToString();
            Report.FieldByName("业务员").AsString = this.txtHMaterID.Text;
            Report.FieldByName("表头备注").AsString = this.txtHRemark.Text;
        }
        private void ReportFetchRecordByDataTable()
        {
            //打印
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, HProcIDCol);
        }


        /// <summary>
        /// Emptying the product name resets its id Tag to "0" and blanks the number. Typing a name
        /// by hand leaves the old Tag in place, so only the picker changes the saved id.
        /// </summary>
        private void txtHMaterID_TextChanged(object sender, EventArgs e)
        {
            if (txtHMaterID.Text.Trim() == "")
            {
                txtHMaterID.Tag = "0";
                txtHMaterNumber.Text = "";
            }
        }

        /// <summary>
        /// Same rule for the unit: an empty name zeroes the id Tag and blanks the unit number.
        /// </summary>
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

        /// <summary>
        /// The drop-down menu items reuse the toolbar's close, audit and void methods unchanged.
        /// </summary>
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
        /// Opens the column-hiding dialog for grdMain, keyed by this form's name, then reapplies
        /// the hidden-column settings stored under ClsPub.AppPath.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Gy_GridView_Hide oHide = new Gy_GridView_Hide();
            oHide.KeyItem = this.Name;
            oHide.oGrd = this.grdMain;
            oHide.ShowDialog();
            // Runs after the modal dialog closes, so the choices just made take effect at once.
            ClsPub.HideGridView(this.grdMain, this.Name, ClsPub.AppPath);
        }

        /// <summary>
        /// Material category picker; there is no code box for it, so cancelling only blanks the
        /// name and txtHMaterTypeID_TextChanged zeroes the Tag.
        /// </summary>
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

        /// <summary>
        /// Customer picker; confirming fills the name, id Tag and the customer-code box.
        /// </summary>
        private void cmdHCusID_Click(object sender, EventArgs e)
        {
            ClsGy_Customer_View oView = new ClsGy_Customer_View();
            if (oView.RefreshView())
            {
                txtHCusID.Text = oView.oModel.HName;
                txtHCusID.Tag = oView.oModel.HItemID.ToString();
                // txtHMaterNumberByCus takes the customer's own HNumber from the picked record.
                txtHMaterNumberByCus.Text = oView.oModel.HNumber;
            }
            else
            {
                txtHCusID.Text = "";
                txtHMaterNumberByCus.Text = "";
            }
        }

        /// <summary>
        /// An empty category name means no category, saved as id 0.
        /// </summary>
        private void txtHMaterTypeID_TextChanged(object sender, EventArgs e)
        {
            if (txtHMaterTypeID.Text.Trim() == "")
            {
                txtHMaterTypeID.Tag = "0";
            }
        }

        /// <summary>
        /// An empty customer name zeroes the id Tag and blanks the customer-code box.
        /// </summary>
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
