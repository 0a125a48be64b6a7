/*
 * Edits one SIP list at a time: a header of product, unit, customer, category and dates, plus a
 * grid of program-file rows tied to processes and sections, stored through ClsMI_SIPBill. BillOld
 * holds the record loaded by the navigation methods. Sub_SaveBill builds a fresh BillNew from the
 * controls and sends it to AddBill or ModifyBill. BillStatus is shared state: every action sets it
 * and then calls Sub_OperStatus, which enables the toolbar, the header group and grid editing from
 * that state and from the checker, closer and voider labels. A one-shot timer does the first
 * display after Load, and oSumGrid binds grdMain to the grdSum footer, whose layout is saved and
 * restored under the form's Name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Pub_Class;
using DBUtility;
using DAL;
using Model;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;

namespace PlanM
{
    public partial class MI_SIPBill : System.Windows.Forms.Form
    {
        /// <summary>
        /// Column indexes of grdMain; initGrid creates 24 columns, so valid positions are 0 to 23.
        /// Several places use bare numbers equal to these constants: 4 for HProcIDCol in IsNullRow,
        /// Sub_SaveBill and CheckGridCell, 5 and 8 for the number columns in Sub_GridKey, and 17 to
        /// 22 in initGrid. Moving a column means changing both the constant and those numbers.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HFileNumberCol = 2;
        public const short HFileNameCol = 3;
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
        /// Becomes true after a successful save, delete, check, close or void, or one of their
        /// reversals; it starts false.
        /// </summary>
        public bool BillChange = false;
        /// <summary>
        /// Drives Sub_OperStatus: classVIEW locks the header and grid, while classADDNEW and
        /// classEDIT open them. Sub_SaveBill also uses it to choose between AddBill and ModifyBill.
        /// </summary>
        public ClsPub.Enum_BillStatus BillStatus;
        public long KeyID = 0;
        /// <summary>
        /// True only in the add and edit states, as set by Sub_OperStatus. Sub_GridKey,
        /// grdMain_CellLeave and the begin-edit check read it, so grid keys and row checks do
        /// nothing while a bill is only being viewed.
        /// </summary>
        public bool grdStatus = false;

        /// <summary>
        /// Passed as the bill name to the print-template chooser in yl_Click.
        /// </summary>
        public string ModName = "3610";
        /// <summary>
        /// Used as the window title, the caption label and the model name given to the template
        /// chooser.
        /// </summary>
        public string ModCaption = "SIP清单";
        public string HInnerBillNo = "";
        /// <summary>
        /// Rebuilt from the controls on each save; Sub_AddBill also replaces it so that its
        /// BillType is at hand for generating a new bill number.
        /// </summary>
        public ClsMI_SIPBill BillNew = new ClsMI_SIPBill();
        /// <summary>
        /// The stored bill last loaded by the navigation methods. Its omodel.HInterID is the key
        /// used by edit, delete, check, close and void, and it is copied into BillNew when an edit
        /// is saved.
        /// </summary>
        public ClsMI_SIPBill BillOld = new ClsMI_SIPBill();
        /// <summary>
        /// Text editor of the cell being edited, kept from EditingControlShowing to CellEndEdit.
        /// This lets its KeyDown handler be removed later and lets Sub_GridKey write a looked-up
        /// number into it.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxEditingControl EditingControl;
        /// <summary>
        /// Links grdMain to the grdSum footer once Load assigns both grids; the add-row,
        /// delete-row, sum and edit-lock helpers all work through it.
        /// </summary>
        private Pub_Class.ClsGridViewSum oSumGrid = new Pub_Class.ClsGridViewSum();
        /// <summary>
        /// Grid++Report object that yl_Click previews after Sub_SetReport loads the chosen
        /// template.
        /// </summary>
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
        /// <summary>
        /// Container that owns timer1, so disposing it in Dispose also releases the timer.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent also starts timer1. Its first tick shows or begins a bill after Load
        /// has wired the grids.
        /// </summary>
        public MI_SIPBill()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Resets the form for a blank bill. The header group goes to the shared clear helper, and
        /// every audit label is emptied except the maker, which takes the current user. initGrid
        /// then rebuilds the 24 detail columns.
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
            txtHBacker.Text = "";
            txtHBackDate.Text = "";
            initGrid();
        }
        /// <summary>
        /// Reloads BillOld from its HInterID before deciding, so the check uses the stored checker
        /// rather than what the form shows. A load failure or an existing checker stops here.
        /// Otherwise the form switches to classEDIT, records the current user as updater and locks
        /// the bill number, because an edit keeps the same record.
        /// </summary>
        private void Sub_EditBill()
        {
            string sErrorInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErrorInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            else
            {
                if (BillOld.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("此单据已经被审核，不允许修改", "提示");
                    return;
                }
                else
                {
                    BillStatus = ClsPub.Enum_BillStatus.classEDIT;
                    Sub_OperStatus();
                    txtHUpDater.Text = ClsPub.CurUserName;
                    txtHBillNo.Enabled = false;
                }
            }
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
                ClsMI_SIPBillSub oSub = BillOld.DetailColl[i];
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
        /// Like editing, deletion reloads the stored bill, refuses once it has a checker, and asks
        /// for confirmation before calling DeleteBill.
        /// </summary>
        private void Sub_DeleteBill()
        {
            string sErrorInfo = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sErrorInfo))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            else
            {
                if (BillOld.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                    return;
                }
                else
                {
                    if (MessageBox.Show("确定要删除当前单据？", "提示", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                        {
                            MessageBox.Show("删除失败,原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                        }
                        else
                        {
                            BillChange = true;
                            MessageBox.Show("删除成功", "提示");
                            // With a fresh BillOld its HInterID is zero, so the two tests below
                            // detect whether a neighbour was found. Sub_Next and Sub_Prev are
                            // keyed on the deleted bill's number, which is still shown in
                            // txtHBillNo. For example, deleting the last bill finds no next one
                            // and falls back to the previous one; only when neither exists is the
                            // form cleared.
                            BillOld = new ClsMI_SIPBill();
                            Sub_Next();
                            if (BillOld.omodel.HInterID == 0)
                                Sub_Prev();
                            if (BillOld.omodel.HInterID == 0)
                                Sub_ClearBill();
                            BillStatus = ClsPub.Enum_BillStatus.classVIEW;
                            Sub_OperStatus();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Stores grdMain's current column layout under this form's Name; FormClosing does the same
        /// on every close.
        /// </summary>
        private void bclk_Click(object sender, System.EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Row add and delete go through oSumGrid, which holds grdMain, so the footer grid stays in
        /// step.
        /// </summary>
        private void AddRow_Click(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
        }

        /// <summary>
        /// Puts grdMain back to the default column layout for this form's Name.
        /// </summary>
        private void mrlk_Click(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        private void grdMain_LeaveCell(object sender, System.EventArgs e)
        {
            oSumGrid.LeaveCell();
        }
        /// <summary>
        /// Runs only in the add and edit states. It realigns the footer grid and checks the row
        /// just left, as recorded in oSumGrid.OldCell.
        /// </summary>
        private void grdMain_RowColChange(object sender, System.EventArgs e)
        {
            if (!grdStatus)
                return;
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
                return;
        }
        /// <summary>
        /// Acts only while adding or editing, and only after the user confirms. It then loads the
        /// first stored bill, or starts a new one when none exists, so the unsaved input is dropped
        /// rather than rolled back to the previous record.
        /// </summary>
        private void Sub_AbandonBill()
        {
            if ((BillStatus == ClsPub.Enum_BillStatus.classADDNEW || BillStatus == ClsPub.Enum_BillStatus.classEDIT))
            {
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }
        /// <summary>
        /// Draws a one-pixel gray underline along the bottom edge of each audit label in panel2,
        /// using panel2's own Graphics on the form's Paint event. For txtHMaker at (71, 13) with
        /// size 98 by 15, the line runs from (71, 28) to (169, 28).
        /// </summary>
        private void MI_SIPBill_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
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
            g.DrawLine(p, new Point(txtHBacker.Left, txtHBacker.Top + txtHBacker.Height), new Point(txtHBacker.Left + txtHBacker.Width, txtHBacker.Top + txtHBacker.Height));
            g.DrawLine(p, new Point(txtHBackDate.Left, txtHBackDate.Top + txtHBackDate.Height), new Point(txtHBackDate.Left + txtHBackDate.Width, txtHBackDate.Top + txtHBackDate.Height));
            p.Dispose();
            g.Dispose();
        }
        private void Sub_ControlLocation()
        {
        }

        /// <summary>
        /// NoCol 1 is HSnoCol, the sequence column. Both grids must be assigned to oSumGrid here,
        /// before timer1's first tick calls SetSumGrid.
        /// </summary>
        private void MI_SIPBill_Load(object sender, System.EventArgs e)
        {
            dtpHDate.Value = System.DateTime.Today;
            oSumGrid.NoCol = 1;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;

        }

        /// <summary>
        /// Always leaves the form in a defined state. It shows the first stored bill in view mode,
        /// or, when GetFirstBill fails (for example with no bills at all), starts a new blank bill
        /// in add mode.
        /// </summary>
        private void Sub_First()
        {
            BillStatus = ClsPub.Enum_BillStatus.classVIEW;
            BillOld = new ClsMI_SIPBill();
            if (BillOld.GetFirstBill(ref Pub_Class.ClsPub.sExeReturnInfo))
                Sub_ShowBill();
            else
                Sub_AddBill();
        }

        /// <summary>
        /// Moves relative to the bill number in txtHBillNo, not the stored id. When no earlier bill
        /// is found, the form and BillOld stay as they were, though BillStatus is already set to
        /// classVIEW.
        /// </summary>
        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.classVIEW;
            if (BillOld.GetPrevousBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
                Sub_ShowBill();
        }

        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.classVIEW;
            if (BillOld.GetNextBill(ref Pub_Class.ClsPub.sExeReturnInfo, txtHBillNo.Text))
                Sub_ShowBill();
        }

        /// <summary>
        /// Starts from a fresh BillOld. When GetLastBill fails nothing is shown, and the form keeps
        /// its current display.
        /// </summary>
        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.classVIEW;
            BillOld = new ClsMI_SIPBill();
            if (BillOld.GetLastBill(ref Pub_Class.ClsPub.sExeReturnInfo))
                Sub_ShowBill();
        }
        /// <summary>
        /// On success the checker and check date labels are filled before Sub_OperStatus runs,
        /// because Sub_OperStatus sets button states and the status stamp from those label texts.
        /// The date comes from BillOld.omodel.HCheckDate after CheckBill returns. On failure the
        /// reason held in ClsPub.sExeReturnInfo is shown and nothing changes.
        /// </summary>
        private void Sub_CheckBill()
        {

            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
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
        /// Clears the checker labels on success, so Sub_OperStatus re-enables check, edit and
        /// delete.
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
        /// Close and reopen follow the same pattern as checking. The close labels are set or
        /// cleared first, and Sub_OperStatus then reads them to choose the Closed stamp and lock or
        /// unlock buttons.
        /// </summary>
        private void Sub_CloseBill()
        {
            if (BillOld.CloseBill(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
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
        /// Clearing the closer label returns the form to the checked state in Sub_OperStatus,
        /// provided a checker is still present.
        /// </summary>
        private void Sub_Cancel()
        {
            if (BillOld.CancelClose(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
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
        /// A voider in txtHDeleteMan makes Sub_OperStatus disable editing, row changes, save, check
        /// and uncheck and show the Deleted stamp, whatever the check and close state.
        /// </summary>
        private void Sub_Cancelltion()
        {
            if (BillOld.Cancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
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
        /// Emptying the voider labels lets Sub_OperStatus fall back to the check and close state.
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            if (BillOld.AbandonCancelltion(BillOld.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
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
        /// The toolbar handlers below only forward to the Sub_ methods; the items under the Other
        /// drop-down reach the same methods.
        /// </summary>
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

        private void MI_SIPBill_Resize(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Enables or disables the whole header group and tints grdMain with the edit or view
        /// colour. Cell editing itself is governed by grdStatus and the begin-edit check.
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


        /// <summary>
        /// Turns the shown bill into a new one without reloading: the header and grid keep their
        /// values, the state becomes classADDNEW and a new bill number is generated. The audit
        /// labels are reset, with the current user and a server date as maker. The save then goes
        /// through AddBill with a fresh BillNew, so the copy gets its own record and the source
        /// bill stays untouched.
        /// </summary>
        private void Sub_CopyBill()
        {
            BillStatus = ClsPub.Enum_BillStatus.classADDNEW;
            Sub_OperStatus();
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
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
        /// Disabling the timer at once makes this a one-time start-up step. BillStatus, as it
        /// stands when the tick fires, chooses between showing the loaded bill and starting a new
        /// one. SetSumGrid then aligns the footer grid with the filled main grid.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.classVIEW)
                Sub_ShowBill();
            else
                Sub_AddBill();
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// The column layout is stored on every close, so width changes persist even when the
        /// layout button was never pressed.
        /// </summary>
        private void MI_SIPBill_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {  
            BillStatus = ClsPub.Enum_BillStatus.classADDNEW;
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        /// <summary>
        /// Both bill objects are replaced, so BillOld is a fresh object rather than the previously
        /// loaded record when the bill number is checked for duplicates at save. Sub_OperStatus
        /// runs before Sub_ClearBill, so the header is already enabled when it is reset. The
        /// generated number is left editable and focused.
        /// </summary>
        private void Sub_AddBill()
        {
            BillNew = new ClsMI_SIPBill();
            BillOld = new ClsMI_SIPBill();
            BillStatus = ClsPub.Enum_BillStatus.classADDNEW;
            Sub_OperStatus();

            Sub_ClearBill();
            txtHBillNo.Text = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
            txtHBillNo.Enabled = true;

            txtHBillNo.Focus();
        }

        /// <summary>
        /// Sets every toolbar button from BillStatus, and in view mode the audit labels refine the
        /// result. The add and edit states enable row editing, save and abandon, disable
        /// navigation, checking and copy, and hide the status stamp.
        /// </summary>
        public void Sub_OperStatus()
        {
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.classVIEW:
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
                    // With no checker, the bill can be checked, edited and deleted, and no stamp
                    // is shown. This branch wins even if a closer is present, so a closed but
                    // unchecked bill is handled as unchecked.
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
                        // A checked bill that is not closed allows only uncheck among the audit
                        // actions; a checked and closed bill allows none. Image.FromFile reads the
                        // stamp from the Pic folder under AppPath and throws if the file is
                        // missing.
                        if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                        {
                            sh.Enabled = false;
                            qsh.Enabled = true;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            if (pic1.Image != null) pic1.Image.Dispose();
                            pic1.Image = Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Checked.jpg");
                        }
                        else
                        {
                            sh.Enabled = false;
                            qsh.Enabled = false;
                            xg.Enabled = false;
                            sc.Enabled = false;
                            pic1.Visible = true;
                            if (pic1.Image != null) pic1.Image.Dispose();
                            pic1.Image = Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Closed.jpg");
                        }
                    }
                    // The void test runs last, so it overrides the check and close results above.
                    if (txtHDeleteMan.Text.Trim() != "")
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
                        pic1.Image = Image.FromFile(Pub_Class.ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                case ClsPub.Enum_BillStatus.classADDNEW:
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
                case ClsPub.Enum_BillStatus.classEDIT:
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
        /// Validates in a fixed order and stops at the first failure with a message: product id,
        /// unit id, duplicate bill number, then at least one filled detail row. Cleared product and
        /// unit boxes get a Tag of "0" from their TextChanged handlers, so they fail the first two
        /// checks.
        /// </summary>
        private bool Sub_AllowSave()
        {
            bool flag;
            int rowIndex;
            if (ClsPub.isLong(txtHMaterID.Tag) == 0)
            {
                MessageBox.Show("产品不存在！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHUnitID.Tag) == 0)
            {
                MessageBox.Show("单位不存在！", "提示");
                return false;
            }
            // BillStatus and BillOld.omodel.HInterID are passed along with the number, so the
            // check knows whether a new bill or the loaded record is being saved.
            if (BillNew.IsExistBillNo(ref Pub_Class.ClsPub.sExeReturnInfo, this.txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！", "提示");
                return false;
            }
            flag = false;
            rowIndex = 0;
            // A row counts as filled by IsNullRow's test on column 4, the process id. This matches
            // the rule Sub_SaveBill uses to pick the rows it stores.
            while (rowIndex < this.grdMain.RowCount)
            {
                if (!this.IsNullRow(rowIndex))
                {
                    flag = true;
                    break;
                }
                rowIndex++;
            }
            if (!flag)
            {
                MessageBox.Show("明细行不存在！", "提示");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds a new BillNew from the form on every save, so nothing from an earlier save or
        /// from a copied bill lingers in it. It then validates, writes, and refreshes the state.
        /// </summary>
        private bool Sub_SaveBill()
        {
            ClsMI_SIPBillSub oNewEntry1 = new ClsMI_SIPBillSub();
            BillNew = new ClsMI_SIPBill();
            // Taking focus away from the grid ends any open cell editor, so the last typed value
            // is in its cell before the rows are read.
            this.lblCaption.Focus();
            int rowIndex;
            if (!this.Sub_AllowSave())
                return false;
            // Only an edit carries the stored id over; a new bill keeps its fresh object's id
            // until AddBill runs.
            if (BillStatus == ClsPub.Enum_BillStatus.classEDIT)
                this.BillNew.omodel.HInterID = this.BillOld.omodel.HInterID;
            this.BillNew.omodel.HYear = 2011;
            this.BillNew.omodel.HPeriod = 1;
            this.BillNew.omodel.HBillNo = this.txtHBillNo.Text.Trim();
            this.BillNew.omodel.HDate = this.dtpHDate.Value;
            this.BillNew.omodel.HMaterID = ClsPub.isLong(this.txtHMaterID.Tag);
            this.BillNew.omodel.HMaterNumber = this.txtHMaterNumber.Text.Trim();
            this.BillNew.omodel.HMaterTypeID = ClsPub.isLong(this.txtHMaterTypeID.Tag);
            this.BillNew.omodel.HUnitID = ClsPub.isLong(this.txtHUnitID.Tag);
            this.BillNew.omodel.HUnitNumber = this.txtHUnitNumber.Text.Trim();
            this.BillNew.omodel.HCusID = ClsPub.isLong(this.txtHCusID.Tag);
            this.BillNew.omodel.HMaterNumberByCus = this.txtHMaterNumberByCus.Text.Trim();
            this.BillNew.omodel.HName = this.txtHName.Text.Trim();
            this.BillNew.omodel.HStandard = this.chkHStandard.Checked;
            this.BillNew.omodel.HUseFlag = this.txtHUseFlag.Text.Trim();
            this.BillNew.omodel.HUseMan = this.txtHUseMan.Text.Trim();
            // The use date is taken from the picker's displayed text, not its DateTime Value, so
            // its form follows the picker's short date format.
            this.BillNew.omodel.HUseDate = this.dtpHUseDate.Text.Trim();

            this.BillNew.omodel.HRemark = this.txtHRemark.Text.Trim();

            this.BillNew.DetailColl = new List<ClsMI_SIPBillSub>();
            rowIndex = 0;
            // Rows whose process id in column 4 is zero are skipped. HEntryID is the grid row
            // index, so skipped rows leave gaps: with processes only on rows 0 and 2, the stored
            // entries get ids 0 and 2.
            while (rowIndex <= grdMain.RowCount - 1)
            {
                if (ClsPub.isLong(grdMain.Rows[rowIndex].Cells[4].Value) != 0)
                {
                    ClsMI_SIPBillSub oNewEntry = new ClsMI_SIPBillSub();
                    oNewEntry.HEntryID = rowIndex;
                    oNewEntry.HRemark = ClsPub.isStrNull(grdMain.Rows[rowIndex].Cells[HRemarkCol].Value);

                    oNewEntry.HSourceInterID = ClsPub.isLong(grdMain.Rows[rowIndex].Cells[HSourceInterIDCol].Value);
                    oNewEntry.HSourceEntryID = ClsPub.isLong(grdMain.Rows[rowIndex].Cells[HSourceEntryIDCol].Value);
                    oNewEntry.HSourceBillType = ClsPub.isStrNull(grdMain.Rows[rowIndex].Cells[HSourceBillTypeCol].Value);
                    oNewEntry.HSourceBillNo = ClsPub.isStrNull(grdMain.Rows[rowIndex].Cells[HSourceBillNoCol].Value);
                    oNewEntry.HRelationQty = ClsPub.isDoule(grdMain.Rows[rowIndex].Cells[HRelationQtyCol].Value);
                    oNewEntry.HRelationMoney = ClsPub.isDoule(grdMain.Rows[rowIndex].Cells[HRelationMoneyCol].Value);
                    oNewEntry.HFileNumber = ClsPub.isStrNull(grdMain.Rows[rowIndex].Cells[HFileNumberCol].Value);
                    oNewEntry.HFileName = ClsPub.isStrNull(grdMain.Rows[rowIndex].Cells[HFileNameCol].Value);
                    // Only the process and section ids are stored; their number and name columns
                    // are display columns filled by lookups.
                    oNewEntry.HProcID = ClsPub.isLong(grdMain.Rows[rowIndex].Cells[HProcIDCol].Value);
                    oNewEntry.HProcID_S= ClsPub.isLong(grdMain.Rows[rowIndex].Cells[HProcID_SCol].Value);
                    oNewEntry.HFileType = ClsPub.isStrNull(grdMain.Rows[rowIndex].Cells[HFileTypeCol].Value);
                    oNewEntry.HMakeUserName = ClsPub.isStrNull(grdMain.Rows[rowIndex].Cells[HMakeUserNameCol].Value);
                    oNewEntry.HSendDate = ClsPub.isDate(grdMain.Rows[rowIndex].Cells[HSendDateCol].Value);
                    oNewEntry.HPath = ClsPub.isStrNull(grdMain.Rows[rowIndex].Cells[HPathCol].Value);
                    oNewEntry.HVerNum = ClsPub.isStrNull(grdMain.Rows[rowIndex].Cells[HVerNumCol].Value);

                    BillNew.DetailColl.Add(oNewEntry);

                }
                rowIndex = rowIndex + 1;
            }
           
            bool flag;
            // The state before saving chooses insert or update; ModifyBill receives the id copied
            // from BillOld above.
            if (BillStatus==ClsPub.Enum_BillStatus.classADDNEW)
            {
                flag = this.BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
            }
            else
            {
                flag = this.BillNew.ModifyBill(this.BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
            }
            if (!flag)
            {
                MessageBox.Show("保存失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return false;
            }
            this.BillChange = true;
            MessageBox.Show("单据存盘完毕!单据号:" + this.txtHBillNo.Text.Trim(), "提示");
            // A new bill takes the id BillNew holds after AddBill and is reloaded through
            // Sub_ShowBill, while an edited bill stays as displayed. Both end in view mode, with
            // Sub_OperStatus recomputing the buttons.
            if (BillStatus == ClsPub.Enum_BillStatus.classADDNEW)
            {
                BillStatus = ClsPub.Enum_BillStatus.classVIEW;
                BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                Sub_ShowBill();
            }
            else if (BillStatus == ClsPub.Enum_BillStatus.classEDIT)
            {
                BillStatus = ClsPub.Enum_BillStatus.classVIEW;
            }
            Sub_OperStatus();
            return true;
        }

        /// <summary>
        /// A column count of 24 must cover the largest constant, HRemarkCol at 23. The helper calls
        /// are keyed by the form's Name. The id columns 0, 4 and 7 are hidden because rows show
        /// numbers and names instead.
        /// </summary>
        private void initGrid()
        {
            grdMain.ColumnCount = 24;
            DBUtility.Xt_BaseBillFun.initGridFst(grdMain, this.Name);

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
            grdMain.Columns[19].HeaderText = "源单主内码";
            grdMain.Columns[20].HeaderText = "源单子内码";
            grdMain.Columns[21].HeaderText = "源单单号";
            grdMain.Columns[22].HeaderText = "源单类型";
            grdMain.Columns[17].HeaderText = "关联数量";
            grdMain.Columns[18].HeaderText = "关联金额";
            grdMain.Columns[HProcIDCol].Visible = false;
            grdMain.Columns[HTagCol].Visible = false;
            grdMain.Columns[HProcID_SCol].Visible = false;
            // The columns the user may edit (typing, and F7 on 5 and 8). The list reads "2,3,6,5,9,8,10,11,12,14,13"
            // and goes with the hidden list "0" to initGridLast.
            string sNoEditCol = HFileNumberCol.ToString() + "," +   //加工程序编号
                                      HFileNameCol.ToString() + "," +    //加工程序名称
                                      HProcNameCol.ToString() + "," +    //工序
                                      HProcNumberCol.ToString() + "," +    //工序代码
                                      HProcID_SNameCol.ToString() + "," +    //工段
                                      HProcID_SNumberCol.ToString() + "," +    //工段代码
                                      HFileTypeCol.ToString() + "," +    //文件类型
                                      HMakeUserNameCol.ToString() + "," +    //编制人
                                      HSendDateCol.ToString() + "," +    //发布日期
                                      HVerNumCol.ToString() + "," +    //文件版本号
                                      HPathCol.ToString(); //文件存放路径

            string sHideCol = "0";
            DBUtility.Xt_BaseBillFun.initGridLast(sNoEditCol, sHideCol, oSumGrid);
        }
        private void RowCount(int sRow, int sTag)
        {
        }
        /// <summary>
        /// Column 4, the process id, returns false at once. Any other cell marks its row with "*"
        /// in the tag column and clears oSumGrid.EditStatus before returning true.
        /// </summary>
        public bool CheckGridCell(Cell oCell)
        {
            int iRow = oCell.Row;
            int iCol = oCell.Col;

            if (iCol == 4 )
            {
                return false;
            }
            grdMain.Rows[iRow].Cells[HTagCol].Value = "*";
            oSumGrid.EditStatus = false;
            return true;
        }
        /// <summary>
        /// Uses column 4, the process id, as the column that decides whether a row is empty.
        /// </summary>
        private bool IsNullRow(int Row)
        {
            return DBUtility.Xt_BaseBillFun.IsNullRow(Row, 4, grdMain);
        }
        private bool CheckGridRow(int Row)
        {
            Cell oCell = new Cell();
            for (int i = 0; i < grdMain.ColumnCount; i++)
            {
                oCell.Row = Row;
                oCell.Col = i;
            }
            return true;
        }
        /// <summary>
        /// Called for each key pressed in a grid cell editor, and does nothing in view mode. Key
        /// value 118 is F7 in the Windows Forms Keys enumeration. It opens a lookup when the cursor
        /// is in column 5 (HProcNumberCol) or column 8 (HProcID_SNumberCol). Value 117, F6, returns
        /// at once, and other keys fall through with EditStatus set.
        /// </summary>
        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, System.Windows.Forms.DataGridViewTextBoxEditingControl oEdit)
        {
            ClsGy_Material_View oMaterial = new ClsGy_Material_View();
            ClsGy_Unit_View oUnit = new ClsGy_Unit_View();
            ClsGy_Customer_View oCustomer = new ClsGy_Customer_View();
            ClsGy_MaterType_View oMaterType = new ClsGy_MaterType_View();
            ClsGy_Process_View oProc = new ClsGy_Process_View();
            ClsGy_ProcMul_View oProcID_S = new ClsGy_ProcMul_View();
            if (!grdStatus)
                return;
            oSumGrid.EditStatus = true;

            switch (sKeyCode)
            {
                case 118://F7弹出帮助
                    switch (sCol)
                    {
                        case 5://工序
                            oProc.WherePart = "";
                            // A chosen process fills the hidden id, number and name. The number is
                            // also written into the open editor, since the editor's text is what
                            // the cell receives when editing ends. A cancelled lookup clears all
                            // three cells and sets the id to 0, so the row counts as empty when
                            // saving.
                            if (oProc.RefreshView())
                            {
                                grdMain.Rows[sRow].Cells[HProcIDCol].Value = oProc.oModel.HItemID.ToString();
                                grdMain.Rows[sRow].Cells[HProcNumberCol].Value = oProc.oModel.HNumber;
                                grdMain.Rows[sRow].Cells[HProcNameCol].Value = oProc.oModel.HName;
                                EditingControl.Text = oProc.oModel.HNumber;
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HProcIDCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HProcNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HProcNameCol].Value = "";
                            }
                            break;
                        case 8://工段
                            oProcID_S.WherePart = "";
                            // Same pattern for the section: id, number and name on success, all
                            // cleared on cancel.
                            if (oProcID_S.RefreshView())
                            {
                                grdMain.Rows[sRow].Cells[HProcID_SCol].Value = oProcID_S.oModel.HItemID.ToString();
                                grdMain.Rows[sRow].Cells[HProcID_SNumberCol].Value = oProcID_S.oModel.HNumber;
                                grdMain.Rows[sRow].Cells[HProcID_SNameCol].Value = oProcID_S.oModel.HName;
                                EditingControl.Text = oProcID_S.oModel.HNumber;
                            }
                            else
                            {
                                grdMain.Rows[sRow].Cells[HProcID_SCol].Value = 0;
                                grdMain.Rows[sRow].Cells[HProcID_SNumberCol].Value = "";
                                grdMain.Rows[sRow].Cells[HProcID_SNameCol].Value = "";
                            }
                            break;

                    }
                    break;

                case 117:
                    return;
            }
        }
        private void cmdSourceBillNo_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Fills the grid from selected source lines. Changelock stays true while rows are written
        /// and is released before SetSumGrid recalculates the footer. Each item with BillType
        /// "3710" adds a row marked "*" and queries the view by its main and sub ids.
        /// Sub_WriteInForm then copies the first result into row k.
        /// </summary>
        private void FillSelectData(List<BillSelect> oList)
        {
            DataSet oDataSet;
            SQLHelper.ClsCN cn = new SQLHelper.ClsCN();

            oSumGrid.Changelock = true;
            initGrid();
            int k = -1;
            foreach (BillSelect oRow in oList)
            {
                if (oRow.BillType == "3710")
                {//生产任务单
                    k++;
                    grdMain.Rows.Add();
                    grdMain.Rows[k].Cells[0].Value = "*";
                    oDataSet = cn.RunProcReturn("select * from h_v_K3_ICMOProcByMaterType where hmainid=" + oRow.BillMainID + " and hsubid=" + oRow.BillSubID, "h_v_K3_ICMOProcByMaterType");
                    
                    Sub_WriteInForm(oDataSet.Tables[0], k);
                }
            }
            oSumGrid.Changelock = false;
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }
        /// <summary>
        /// Only the first row of the table is read, and an empty result throws at the first Rows[0]
        /// access. Header fields are overwritten for every line written, so with several selected
        /// lines the header ends with the product, unit and planned date of the last one. The grid
        /// row gets the process and the source bill id, line id, type and number.
        /// </summary>
        private void Sub_WriteInForm(DataTable oTable,int i)
        {
            txtHMaterID.Tag = ClsPub.isInt(oTable.Rows[0]["HMaterID"].ToString());
            txtHMaterID.Text = oTable.Rows[0]["物料名称"].ToString();
            txtHMaterNumber.Text = oTable.Rows[0]["物料代码"].ToString();
            txtHName.Text = oTable.Rows[0]["规格型号"].ToString();
            txtHUnitID.Tag = ClsPub.isInt(oTable.Rows[0]["HUnitID"].ToString());
            txtHUnitID.Text = oTable.Rows[0]["计量单位"].ToString();
            txtHUnitNumber.Text = oTable.Rows[0]["计量单位代码"].ToString();
            dtpHUseDate.Value = ClsPub.isDate(oTable.Rows[0]["计划开工日期"].ToString());

            grdMain.Rows[i].Cells[0].Value = "*";
            grdMain.Rows[i].Cells[HProcIDCol].Value = oTable.Rows[0]["hprocid"].ToString();
            grdMain.Rows[i].Cells[HProcNumberCol].Value = oTable.Rows[0]["工序代码"].ToString();
            grdMain.Rows[i].Cells[HProcNameCol].Value = oTable.Rows[0]["工序名称"].ToString();

            grdMain.Rows[i].Cells[HSourceInterIDCol].Value = oTable.Rows[0]["hmainid"].ToString();
            grdMain.Rows[i].Cells[HSourceEntryIDCol].Value = oTable.Rows[0]["hsubid"].ToString();
            grdMain.Rows[i].Cells[HSourceBillTypeCol].Value = oTable.Rows[0]["hbilltype"].ToString();
            grdMain.Rows[i].Cells[HSourceBillNoCol].Value = oTable.Rows[0]["单据号"].ToString();
        }

        /// <summary>
        /// On success Text is set before Tag, and since the new name is not empty,
        /// txtHMaterID_TextChanged leaves the Tag alone. On a cancelled lookup only the text and
        /// number are cleared here; the TextChanged handler then sets the Tag to "0", so an earlier
        /// product id does not survive.
        /// </summary>
        private void cmdHMaterID_Click(object sender, EventArgs e)
        {
            ClsGy_Material_View oMaterial = new ClsGy_Material_View();
            if (oMaterial.RefreshView())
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
        /// Same pattern for the unit: the TextChanged handler resets the Tag when a cancelled
        /// lookup empties the name.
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
        /// The edit is cancelled whenever AllowEdit returns true for the current grdStatus,
        /// oSumGrid and column index.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            int iCol = grdMain.CurrentCell.ColumnIndex;
            if (DBUtility.Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, iCol))
                e.Cancel = true;
        }

        /// <summary>
        /// Unhooking KeyDown and dropping the reference matters because the grid can hand back the
        /// same editing control for the next cell. Without it, EditingControlShowing would attach a
        /// second handler and Sub_GridKey would run twice per key.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);

            if (EditingControl != null)
            {
                EditingControl.KeyDown -= new System.Windows.Forms.KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        /// <summary>
        /// Same realignment and row check as the row-change handler, and likewise skipped in view
        /// mode.
        /// </summary>
        private void grdMain_CellLeave(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (!grdStatus)
                return;
           
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            if (!CheckGridRow(oSumGrid.OldCell.Row))
                return;
        }

        /// <summary>
        /// Column width, row header width and scrolling all shift grdMain's columns, so each of
        /// these handlers realigns the footer grid.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        /// <summary>
        /// Only text box editors are hooked, so check box or combo cells never reach Sub_GridKey.
        /// </summary>
        private void grdMain_EditingControlShowing(object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null)
            {
                if (e.Control is System.Windows.Forms.DataGridViewTextBoxEditingControl)
                {
                    EditingControl = (System.Windows.Forms.DataGridViewTextBoxEditingControl)e.Control;
                    EditingControl.KeyDown += new System.Windows.Forms.KeyEventHandler(EditingControl_KeyDown);
                }
            }
        }

        /// <summary>
        /// Passes the raw key value, such as 118 for F7, together with the current row and column
        /// index.
        /// </summary>
        private void EditingControl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        /// <summary>
        /// The template chooser is modal, and the preview runs only when it closes through its OK
        /// button. The chosen template is loaded into Report before PrintPreview.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp ofrmOpenTmp = new BLL.Gy_OpenTmp();
            ofrmOpenTmp.sBillName = ModName;
            ofrmOpenTmp.sBillModel = ModCaption;
            ofrmOpenTmp.ShowDialog();
            if (ofrmOpenTmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OKBtnClick)
            {
                Sub_SetReport(ofrmOpenTmp.sOpenTmp);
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
        /// Copies header values from the form into the report fields. The bill date is written with
        /// DateTime.ToString, so it follows the current culture's default format.
        /// </summary>
        private void ReportBeforePostRecord()
        {
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("业务员").AsString = txtHMaterID.Text;
            Report.FieldByName("表头备注").AsString = txtHRemark.Text;
        }

        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, HProcIDCol);
        }

        /// <summary>
        /// Whitespace counts as empty because of Trim. Resetting the Tag keeps it in step with the
        /// box, so Sub_AllowSave rejects a product whose name was cleared by hand.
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
        /// Same reset for the unit id and unit number.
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
        /// The Other menu's close, reopen, check, uncheck, void and unvoid items call the same
        /// methods as the matching toolbar buttons.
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
        /// The dialog edits which grdMain columns are hidden for this form's Name. ShowDialog
        /// blocks, so HideGridView applies the saved setting from AppPath only after the dialog is
        /// closed.
        /// </summary>
        private void 隐藏列设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BLL.Gy_GridView_Hide ofrmHide = new BLL.Gy_GridView_Hide();
            ofrmHide.KeyItem = this.Name;
            ofrmHide.oGrd = this.grdMain;

            ofrmHide.ShowDialog();

            Pub_Class.ClsPub.HideGridView(grdMain, this.Name, ClsPub.AppPath);
        }

        /// <summary>
        /// A cancelled lookup empties the text, and txtHMaterTypeID_TextChanged then sets the Tag
        /// to "0".
        /// </summary>
        private void cmdHMaterTypeID_Click(object sender, EventArgs e)
        {
            ClsGy_MaterType_View oMaterType = new ClsGy_MaterType_View();
            if (oMaterType.RefreshView())
            {
                txtHMaterTypeID.Text = oMaterType.oModel.HName;
                txtHMaterTypeID.Tag = oMaterType.oModel.HItemID.ToString();
            }
            else
            {
                txtHMaterTypeID.Text = "";
            }
        }

        /// <summary>
        /// The customer's HNumber goes into txtHMaterNumberByCus, the read-only customer code box.
        /// A cancelled lookup clears both boxes, and the TextChanged handler resets the Tag.
        /// </summary>
        private void cmdHCusID_Click(object sender, EventArgs e)
        {
            ClsGy_Customer_View oCus = new ClsGy_Customer_View();
            if (oCus.RefreshView())
            {
                txtHCusID.Text = oCus.oModel.HName;
                txtHCusID.Tag = oCus.oModel.HItemID.ToString();
                txtHMaterNumberByCus.Text = oCus.oModel.HNumber;
            }
            else
            {
                txtHCusID.Text = "";
                txtHMaterNumberByCus.Text = "";
            }
        }

        /// <summary>
        /// Only the Tag is reset here, since the category has no separate number box.
        /// </summary>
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

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is non-null whenever InitializeComponent has run, since it creates the
            // container that timer1 is added to.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MI_SIPBill));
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
            this.chkHStandard.Size = new System.Drawing.Size(66, 16);
            this.chkHStandard.TabIndex = 119;
            this.chkHStandard.Text = "默认SIP";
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
            this.label6.Location = new System.Drawing.Point(609, 146);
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
            this.label3.Location = new System.Drawing.Point(609, 53);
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
            this.label10.Location = new System.Drawing.Point(615, 84);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(47, 12);
            this.label10.TabIndex = 104;
            this.label10.Text = "SIP名称";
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
            // MI_SIPBill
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
            this.Name = "MI_SIPBill";
            this.Text = "单据编辑";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MI_SIPBill_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MI_SIPBill_Paint);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MI_SIPBill_FormClosing);
            this.Resize += new System.EventHandler(this.MI_SIPBill_Resize);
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
    }
}
