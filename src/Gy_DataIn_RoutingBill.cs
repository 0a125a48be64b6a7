using System;
using System.Data;
using System.Windows.Forms;
using DAL;
using DBUtility;
using Pub_Class;
using Model;
using PlanM;
using Pub_Control;
namespace PlanM
{
    public partial class Gy_DataIn_RoutingBill : BLL.Gy_DataInTmp
    {
        public const int HBeginRow = 2;
        public int HMaterNumberCol = 0;
        public int HProcNameCol = 0;
        public int HWorkCenterNameCol = 0;
        public int HWorkQtyCol = 0;
        public int HBeginDayQtyCol = 6;
        public int HBeginFixQtyCol = 7;
        public int HFixPriceCol = 8;
        public int HProcPriceCol = 9;
        public ClsGy_Process_View oProcHlp = new ClsGy_Process_View();
        private ClsGy_WorkCenter_View oCenHlp = new ClsGy_WorkCenter_View();
        private ClsK3_Material_View oMater = new ClsK3_Material_View();
        private ClsK3_Unit_View oUnit = new ClsK3_Unit_View();
        public ClsGy_RoutingBill BillNew = new ClsGy_RoutingBill();
        private ClsK3_Material_View oMaterHlp = new ClsK3_Material_View();
        /// <summary>
        /// Starts at -1 so the j++ before the first WriteClass gives entry 0.
        /// </summary>
        private long j = -1;
        private int c = 0;
        public Gy_DataIn_RoutingBill()
        {
            InitializeComponent();
        }

        public override bool OpenExcelData()
        {
            // Read on every open, so a sheet name typed after initData still applies.
            sSheetName = txtHSheetName.Text;
            return base.OpenExcelData();
        }

        public override void initData()
        {
            base.initData();
            sSheetName = txtHSheetName.Text;
            ModRightName = "Gy_DataIn_RoutingBill";
            // Each right name is prefixed with this module's name. Running initData again would
            // prefix them twice.
            ModRightNameCheck = ModRightName + ModRightNameCheck;      //进入审核权限
            ModRightNameClose = ModRightName + ModRightNameClose;      //强制关闭权限
            ModRightNameDelete = ModRightName + ModRightNameDelete;    //删除权限
            ModRightNameEdit = ModRightName + ModRightNameEdit;        //修改今天以前的单据权限
            ModRightNameMoney = ModRightName + ModRightNameMoney;       //金额明细权限
            ModRightNameQty = ModRightName + ModRightNameQty;          //数量明细权限
            ModCaption = "工艺路线导入";
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;

            DBUtility.Gy_BaseFun.SetComboxYear(cmbHYear);
            DBUtility.Gy_BaseFun.SetComboxPeriod(cmbHPeriod);

        }

        public override void Sub_DataIn()
        {
            string sno = "";
            string mNo = "";
            int i;
            // Products whose stored routings this run has already replaced (覆盖).
            System.Collections.Generic.HashSet<long> oReplaced = new System.Collections.Generic.HashSet<long>();

            // Header text lookup returns -1 when the title is absent. The defaults set on the
            // fields are always overwritten here.
            HMaterNumberCol = Gy_BaseFun.Fun_GetCol("产品代码", grdMain);
            HProcNameCol = Gy_BaseFun.Fun_GetCol("工序", grdMain);
            HWorkCenterNameCol = Gy_BaseFun.Fun_GetCol("工作中心", grdMain);
            HWorkQtyCol = Gy_BaseFun.Fun_GetCol("产能", grdMain);
            HBeginFixQtyCol = Gy_BaseFun.Fun_GetCol("开工余量", grdMain);
            HBeginDayQtyCol = Gy_BaseFun.Fun_GetCol("开工固天", grdMain);
            HFixPriceCol = Gy_BaseFun.Fun_GetCol("小时工资", grdMain);
            HProcPriceCol = Gy_BaseFun.Fun_GetCol("单个工价", grdMain);

            if (HMaterNumberCol == -1)
            {
                System.Windows.Forms.MessageBox.Show("没有找到【产品代码】的标题", "提示");
                return;
            }
            if (HProcNameCol == -1)
            {
                System.Windows.Forms.MessageBox.Show("没有找到【工序】的标题", "提示");
                return;
            }
            if (HWorkCenterNameCol == -1)
            {
                System.Windows.Forms.MessageBox.Show("没有找到【工作中心】的标题", "提示");
                return;
            }
            if (HWorkQtyCol == -1)
            {
                System.Windows.Forms.MessageBox.Show("没有找到【产能】的标题", "提示");
                return;
            }
            if (HBeginFixQtyCol == -1)
            {
                System.Windows.Forms.MessageBox.Show("没有找到【开工余量】的标题", "提示");
                return;
            }
            if (HBeginDayQtyCol == -1)
            {
                System.Windows.Forms.MessageBox.Show("没有找到【开工固天】的标题", "提示");
                return;
            }
            if (HFixPriceCol == -1)
            {
                System.Windows.Forms.MessageBox.Show("没有找到【小时工资】的标题", "提示");
                return;
            }
            if (HProcPriceCol == -1)
            {
                System.Windows.Forms.MessageBox.Show("没有找到【单个工价】的标题", "提示");
                return;
            }

            // Runs after all columns are found, because Checkdata reads the product, process and
            // centre columns.
            if (Checkdata() == false)
            {
                return;
            }
            // sno starts as the first row's code, so row 0 joins the first bill instead of
            // flushing an empty one.
            if (grdMain.Rows.Count > 0)
            {
                sno = Pub_Class.ClsPub.isStrNull(grdMain.Rows[0].Cells[HMaterNumberCol].Value);

                mNo = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
                // Header fields are set once here. Later bills reuse them and change only HBillNo
                // and the material fields.
                BillNew.omodel.HStandard = false;
                BillNew.omodel.HMainTimeUnit = "小时";

                BillNew.omodel.HYear = 2011;
                BillNew.omodel.HPeriod = 1;
                BillNew.omodel.HBillNo = mNo;
                BillNew.omodel.HDate = DateTime.Today.Date;

                BillNew.DetailColl.Clear();
                // Each run starts its first bill's entries again from 0 (see j).
                j = -1;
            }
            for (i = 0; i <= grdMain.Rows.Count - 1; i++)
            {
                string material = "";
                if (Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HMaterNumberCol].Value) != "")
                {
                    material = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HMaterNumberCol].Value);
                    if (ClsPub.AllowNumber(material) == false)
                    {
                        MessageBox.Show("物料代码中不能出现连续‘.’并且首位末位不能为‘.’！", "提示");
                        return;
                    }
                    // Only consecutive rows with the same code are grouped. If a code reappears
                    // after another code, that later block becomes a separate bill beside the
                    // earlier block's.
                    if (sno == Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HMaterNumberCol].Value))
                    {
                        if (this.oMaterHlp.GetInfoByNumber(material))
                        {
                            // Material fields are copied only when the looked-up item differs from
                            // the one already on the header.
                            if (BillNew.omodel.HMaterID != this.oMaterHlp.omodel.HItemID)
                            {
                                BillNew.omodel.HMaterID = this.oMaterHlp.omodel.HItemID;
                                BillNew.omodel.HMaterNumber = this.oMaterHlp.omodel.HNumber;
                                BillNew.omodel.HUnitID = this.oMaterHlp.omodel.HUnitID;
                                BillNew.omodel.HUnitNumber = this.oMaterHlp.omodel.HUnitNumber;
                            }
                        }
                        else
                        {
                            BillNew.omodel.HMaterID = 0;
                            // i is the zero-based grid index, so the first data row is reported as
                            // row 0.
                            MessageBox.Show("第" + i.ToString() + "行," + material + "没有找到对应的物料！");
                            return;
                        }

                        j++;
                        WriteClass(i);
                    }
                    else
                    {
                        // The bill being flushed is still the previous product's. It must be saved
                        // before the new row's material is loaded into omodel, because
                        // DeleteByMaterID and AddBill use omodel.HMaterID.
                        var connection = new SQLHelper.ClsCN();
                        bool flagUpDate = false;
                        DataSet DtstMain = connection.RunProcReturn("Select HMaterID from Gy_RoutingBillMain Where HMaterID=" + BillNew.omodel.HMaterID.ToString(), "Gy_RoutingBillMain");
                        // 追加 adds the bill beside the routings stored for this HMaterID; 覆盖
                        // deletes those once the bill is saved, once per product in a run.
                        if (checkadd.Checked == true)//追加
                        {
                            flagUpDate = BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
                            // A failed save stops the import. Bills already saved for earlier
                            // products stay saved, and no count message is shown.
                            if (flagUpDate == false)
                            {
                                return;
                            }

                            c++;
                            BillNew.CheckBill(BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
                        }
                        else//覆盖
                        {
                            flagUpDate = BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
                            if (flagUpDate == false)
                            {
                                return;
                            }
                            if (oReplaced.Add(BillNew.omodel.HMaterID))
                                BillNew.DeleteByMaterID(BillNew.omodel.HMaterID, BillNew.omodel.HInterID);

                            c++;
                            BillNew.CheckBill(BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
                        }
                        BillNew.DetailColl.Clear();
                        sno = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HMaterNumberCol].Value);
                        material = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HMaterNumberCol].Value);
                        if (ClsPub.AllowNumber(material) == false)
                        {
                            MessageBox.Show("物料代码中不能出现连续‘.’并且首位末位不能为‘.’！", "提示");
                            return;
                        }
                        if (this.oMaterHlp.GetInfoByNumber(material))
                        {
                            if (BillNew.omodel.HMaterID != this.oMaterHlp.omodel.HItemID)
                            {
                                BillNew.omodel.HMaterID = this.oMaterHlp.omodel.HItemID;
                                BillNew.omodel.HMaterNumber = this.oMaterHlp.omodel.HNumber;
                                BillNew.omodel.HUnitID = this.oMaterHlp.omodel.HUnitID;
                                BillNew.omodel.HUnitNumber = this.oMaterHlp.omodel.HUnitNumber;
                            }
                        }
                        else
                        {
                            BillNew.omodel.HMaterID = 0;
                            MessageBox.Show("第" + i.ToString() + "行," + material + "没有找到对应的物料！");
                            return;
                        }

                        // Set straight to 0, not incremented, so the first row of each new bill
                        // gets HEntryID 0 and later rows 1, 2 and so on.
                        j = 0;
                        // Each bill gets its own number, taken just before its first detail row is
                        // written.
                        mNo = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
                        BillNew.omodel.HBillNo = mNo;
                        WriteClass(i);
                    }
                }
                else
                {
                    // A blank product code stops the import here, even though Checkdata skips
                    // blank rows. Bills already flushed stay saved.
                    System.Windows.Forms.MessageBox.Show("第" + i.ToString() + "行,没有找到对应的物料！");
                    return;
                }
            }
            // The last group never meets a different code, so it is saved after the loop. With an
            // empty grid nothing is saved and no message appears.
            if (BillNew.DetailColl.Count > 0)
            {
                var connection = new SQLHelper.ClsCN();
                bool flagUpDate = false;
                flagUpDate = BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
                if (flagUpDate == false)
                {
                    return;
                }
                if (checkadd.Checked == false && oReplaced.Add(BillNew.omodel.HMaterID))
                    BillNew.DeleteByMaterID(BillNew.omodel.HMaterID, BillNew.omodel.HInterID);

                c++;
                BillNew.CheckBill(BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
                MessageBox.Show("导入完毕" + ":共" + c.ToString() + "个工艺路线");
                grdMain.DataSource = null;
            }
            // Reset so the next import counts from zero.
            c = 0;
        }



        private bool WriteClass(int row)
        {
            string material, proc = "", center = "";
            float quantity;
            float BeginDayQty, BeginFixQty;

            material = Pub_Class.ClsPub.isStrNull(grdMain.Rows[row].Cells[HMaterNumberCol].Value);
            center = Pub_Class.ClsPub.isStrNull(grdMain.Rows[row].Cells[HWorkCenterNameCol].Value);
            proc = Pub_Class.ClsPub.isStrNull(grdMain.Rows[row].Cells[HProcNameCol].Value);
            quantity = Pub_Class.ClsPub.isSingle(grdMain.Rows[row].Cells[HWorkQtyCol].Value);
            BeginDayQty = Pub_Class.ClsPub.isSingle(grdMain.Rows[row].Cells[HBeginDayQtyCol].Value);
            BeginFixQty = Pub_Class.ClsPub.isSingle(grdMain.Rows[row].Cells[HBeginFixQtyCol].Value);

            ClsGy_RoutingBillSub oRouting = new ClsGy_RoutingBillSub();

            // Checkdata has already confirmed both names. If a lookup fails here, the ID keeps the
            // new object's initial value.
            if (this.oProcHlp.GetInfoByName(proc))
            {
                oRouting.HProcID = this.oProcHlp.omodel.HItemID;
            }
            if (this.oCenHlp.GetInfoByName(center))
            {
                oRouting.HCenterID = this.oCenHlp.omodel.HItemID;
            }
            // Entry number within the current bill. See j.
            oRouting.HEntryID = j;
            oRouting.HProcNo = 0;
            oRouting.HUnitTime = 1;
            oRouting.HWorkQty = quantity;
            oRouting.HRemark = "";
            oRouting.HTimeUnit = "小时";
            oRouting.HReadyTime = 0;
            oRouting.HQueueTime = 0;
            oRouting.HMoveTime = 0;
            oRouting.HCloseMan = "";
            oRouting.HCloseType = false;
            oRouting.HSourceInterID = 0;
            oRouting.HSourceEntryID = 0;
            oRouting.HSourceBillType = "";
            oRouting.HSourceBillNo = "";
            oRouting.HRelationQty = 0;
            oRouting.HRelationMoney = 0;
            oRouting.HFixPrice = Pub_Class.ClsPub.isSingle(grdMain.Rows[row].Cells[HFixPriceCol].Value);
            oRouting.HProcPrice = Pub_Class.ClsPub.isSingle(grdMain.Rows[row].Cells[HProcPriceCol].Value);
            oRouting.HBadPrice = 0;
            oRouting.HWasterPrice = 0;
            oRouting.HStdFlag = false;
            oRouting.HBeginDayQty = BeginDayQty;
            oRouting.HBeginFixQty = BeginFixQty;
            BillNew.DetailColl.Add(oRouting);
            return true;
        }
        private bool Checkdata()
        {
            bool Flag = false;
            string msg = "";
            string HMsg = "";
            int i;
            for (i = 0; i <= this.grdMain.Rows.Count - 1; i++)
            {
                string material = "";
                string ProName = "";
                string CenName = "";
                material = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HMaterNumberCol].Value);
                // ProName holds the work-centre cell and CenName the process cell. Each is checked
                // against the matching helper below.
                ProName = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HWorkCenterNameCol].Value);
                CenName = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HProcNameCol].Value);
                // Rows with a blank code are skipped, so their process and centre are not checked.
                if (material != "")
                {
                    // A malformed code aborts at once, without the collected list.
                    if (ClsPub.AllowNumber(material) == false)
                    {
                        MessageBox.Show("物料代码中不能出现连续‘.’并且首位末位不能为‘.’！", "提示");
                        return false;
                    }
                    if (!this.oMaterHlp.GetInfoByNumber(material))
                    {
                        HMsg = "[" + material + "]物料不存在";
                        // Each missing item is listed once, however many rows name it.
                        if (!msg.Contains(HMsg))
                        {
                            msg = msg + "[" + material + "]物料不存在" + "\r\n";
                        }
                        Flag = true;
                    }


                    if (!this.oProcHlp.GetInfoByName(CenName))
                    {
                        HMsg = "[" + CenName + "]工序不存在";
                        if (!msg.Contains(HMsg))
                        {
                            msg = msg + "[" + CenName + "]工序不存在" + "\r\n";
                        }
                        Flag = true;
                    }
                    if (!this.oCenHlp.GetInfoByName(ProName))
                    {
                        HMsg = "[" + ProName + "]工作中心不存在";
                        if (!msg.Contains(HMsg))
                        {
                            msg = msg + "[" + ProName + "]工作中心不存在" + "\r\n";
                        }
                        Flag = true;
                    }

                }
            }
            // All problems are shown together in one dialog, and the import does not start.
            if (Flag)
            {
                ErrMsgBox Err = new ErrMsgBox();
                Err.txtHErrMsg.Text = msg;
                Err.ShowDialog();
                return false;
            }
            return true;
        }
    }
}
