/*
 * Imports product routings from a worksheet that the base form loads into the grid grdMain, and
 * saves them as routing bills. OpenExcelData sets the sheet to read. Sub_DataIn then finds every
 * column by its header text and stops if any header is missing. Before anything is written, it has
 * Checkdata look up each row's material, 工序, 工作中心, 工段 and 产线. WriteClass collects consecutive rows
 * with the same product code into the details of the one reused BillNew entity, which is saved and
 * checked whenever the code changes and once more after the last row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PlanM
{
    /// <summary>
    /// One instance keeps its column indexes, lookup helpers and BillNew between runs, so
    /// Sub_DataIn resets the per-run state (details, j, c) itself instead of relying on
    /// construction.
    /// </summary>
    public class Gy_DataIn_RoutingBill_New : BLL.Gy_DataInTmp
    {
        /// <summary>
        /// excel数据开始行
        /// </summary>
        public const  int HBeginRow=2;
       /// <summary>
       /// 物料代码列
       /// </summary>
        public  int HMaterNumberCol = 0;
        /// <summary>
        /// 工作类型列
        /// </summary>
        public  int HWorkTypeNameCol = 0;
        /// <summary>
        /// 工序列
        /// </summary>
        public  int HProcNameCol = 0;
        /// <summary>
        /// 工作中心列
        /// </summary>
        public  int HWorkCenterNameCol = 0;
        /// <summary>
        /// 工段列
        /// </summary>
        public  int HProcMulNameCol = 0;
        /// <summary>
        /// 产线列
        /// </summary>
        public  int HWorkCenterName_SCol = 0;
        /// <summary>
        /// 产能列
        /// </summary>
        public  int HWorkQtyCol = 0;
       /// <summary>
       /// 标准人数
       /// </summary>
        public  int HSubStdEmpQtyCol = 0;
        /// <summary>
        /// 产线产能
        /// </summary>
        public  int HWorkQty_SCol = 0;
        /// <summary>
        /// 产线标准人数
        /// </summary>
        public  int HSubStdEmpQty_SCol = 0;
        /// <summary>
        /// 模具编号列
        /// </summary>
        public  int HMouldNoCol = 0;
        /// <summary>
        /// 换模时间列
        /// </summary>
        public  int HChangeMouldCol = 0;
        /// <summary>
        /// 周转箱标准列
        /// </summary>
        public  int HPackStdCol = 0;
        /// <summary>
        /// 周转箱列
        /// </summary>
        public  int HPackCol = 0;
        /// <summary>
        /// 暂放区列
        /// </summary>
        public  int HPutAreaCol = 0;
        /// <summary>
        /// 生产周期
        /// </summary>
        public  int HMyWorkDaysCol = 0;
        /// <summary>
        /// 固定生产天数
        /// </summary>
        public  int HMyFixWorkDaysCol = 0;
        ///<summary>
        /// 开工余量列
        /// </summary>
        public int HBeginDayQtyCol = 6;
        ///<summary>
        /// 开工固天列
        /// </summary>
        public int HBeginFixQtyCol = 7;
        /// <summary>
        /// 小时工资
        /// </summary>
        public  int HFixPriceCol = 8;
        /// <summary>
        /// 单个工价
        /// </summary>
        public  int HProcPriceCol = 9;
        /// <summary>
        /// 工序类型
        /// </summary>
        public  int HProcTypeCol = 0;
        /// <summary>
        /// 工序帮助
        /// </summary>
        public DAL.ClsGy_Process_View oProcHlp = new DAL.ClsGy_Process_View();
        /// <summary>
        /// oCenHlp 工作中心帮助
        /// </summary>      
        private DAL.ClsGy_WorkCenter_View oCenHlp = new DAL.ClsGy_WorkCenter_View();
        /// <summary>
        /// oUnit 单位帮助
        /// </summary>       
        private DAL.ClsK3_Unit_View oUnit = new DAL.ClsK3_Unit_View();
        /// <summary>
        /// BillNew 工艺路线实体
        /// </summary>        
        public DAL.ClsGy_RoutingBill BillNew = new DAL.ClsGy_RoutingBill();
        /// <summary>
        /// oMaterHlp 物料帮助
        /// </summary>        
        private DAL.ClsK3_Material_View oMaterHlp = new DAL.ClsK3_Material_View();
        /// <summary>
        ///  工段帮助
        /// </summary>
        DAL.ClsGy_ProcMul_View oProcMul = new DAL.ClsGy_ProcMul_View();
        /// <summary>
        /// 产线帮助
        /// </summary>
        DAL.ClsGy_LineCenter_View oLineCen = new DAL.ClsGy_LineCenter_View();
        /// <summary>
        /// Entry ID given to the next detail that WriteClass builds. Sub_DataIn sets it to -1 so
        /// the first product's first row, which increments before writing, gets 0. It sets it
        /// straight to 0 when a new product bill starts, because that path writes without
        /// incrementing.
        /// </summary>
        private long j = -1;
        /// <summary>
        /// Count of bills saved in the current run. It is shown in the completion message and set
        /// back to 0 when Sub_DataIn reaches its end.
        /// </summary>
        private int c = 0;
        private ComboBox cmbHPeriod;
        private Label label2;
        private ComboBox cmbHYear;
        private Label label1;
        /// <summary>
        /// Checked (the designer default) means 追加: new bills are added beside stored routings.
        /// Unchecked means 覆盖: each product's older routings are deleted after its first bill of
        /// the run is saved.
        /// </summary>
        private CheckBox checkadd;
        private Label label3;
        /// <summary>
        /// Worksheet name copied into sSheetName by OpenExcelData and initData. The designer fills
        /// in "Sheet1".
        /// </summary>
        private TextBox txtHSheetName;
        /// <summary>
        /// Holds designer components released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 初始化
        /// </summary>
        public Gy_DataIn_RoutingBill_New()
        {
            // Creates txtHSheetName, checkadd and the combo boxes, which initData, OpenExcelData
            // and Sub_DataIn read later.
            InitializeComponent();
        }

        /// <summary>
        /// 打开excel文件
        /// </summary>
        /// <returns>打开excel文件</returns>
        public override bool OpenExcelData()
        {
            // Copied immediately before the base opens the workbook, so a sheet name the user
            // typed after the form loaded is the one that gets read.
            sSheetName = txtHSheetName.Text;
           return base.OpenExcelData();
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void initData()
        {
            // The base initialisation runs first, so the permission strings below already hold
            // whatever the base gave them before the module name is put in front.
            base.initData();
            sSheetName = txtHSheetName.Text;
            #region 权限名称定义
            ModRightName = "Gy_DataIn_RoutingBill";
            // Each permission name becomes the module name followed by the value the field already
            // held.
            ModRightNameCheck = ModRightName + ModRightNameCheck;
            ModRightNameClose = ModRightName + ModRightNameClose;
            ModRightNameDelete = ModRightName + ModRightNameDelete;
            ModRightNameEdit = ModRightName + ModRightNameEdit;
            ModRightNameMoney = ModRightName + ModRightNameMoney;
            ModRightNameQty = ModRightName + ModRightNameQty;
            ModCaption = "工艺路线导入";
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
            #endregion
            // Fills the year and period drop-downs through the shared helper.
            DBUtility.Gy_BaseFun.SetComboxYear(this.cmbHYear);
            DBUtility.Gy_BaseFun.SetComboxPeriod(this.cmbHPeriod);
        }

        /// <summary>
        /// 处理数据
        /// </summary>
        public override void Sub_DataIn()
        {
            string b = "";//物料代码 
            string prefix = ""; //前缀
            // Products whose stored routings this run has already replaced (覆盖).
            System.Collections.Generic.HashSet<long> oReplaced = new System.Collections.Generic.HashSet<long>();
            // Each index is found by matching header text in grdMain. The checks below treat -1 as
            // a header that was not found.
            HMaterNumberCol = DBUtility.Gy_BaseFun.Fun_GetCol("产品代码", this.grdMain);
            HProcNameCol = DBUtility.Gy_BaseFun.Fun_GetCol("工序", this.grdMain);
            HWorkCenterNameCol = DBUtility.Gy_BaseFun.Fun_GetCol("工作中心", this.grdMain);
            HProcMulNameCol = DBUtility.Gy_BaseFun.Fun_GetCol("工段", this.grdMain);
            HWorkCenterName_SCol = DBUtility.Gy_BaseFun.Fun_GetCol("产线", this.grdMain);
            HWorkQtyCol = DBUtility.Gy_BaseFun.Fun_GetCol("产能", this.grdMain);
            HSubStdEmpQtyCol = DBUtility.Gy_BaseFun.Fun_GetCol("人数", this.grdMain);
            HWorkQty_SCol = DBUtility.Gy_BaseFun.Fun_GetCol("产线产能", this.grdMain);
            HSubStdEmpQty_SCol = DBUtility.Gy_BaseFun.Fun_GetCol("产线人数", this.grdMain);
            HMouldNoCol = DBUtility.Gy_BaseFun.Fun_GetCol("模具编号", this.grdMain);
            HChangeMouldCol = DBUtility.Gy_BaseFun.Fun_GetCol("换模时间", this.grdMain);
            HPackStdCol = DBUtility.Gy_BaseFun.Fun_GetCol("周转箱标准", this.grdMain);
            HPackCol = DBUtility.Gy_BaseFun.Fun_GetCol("周转箱", this.grdMain);
            HPutAreaCol = DBUtility.Gy_BaseFun.Fun_GetCol("暂放区", this.grdMain);
            HMyWorkDaysCol = DBUtility.Gy_BaseFun.Fun_GetCol("生产周期", this.grdMain);
            HMyFixWorkDaysCol = DBUtility.Gy_BaseFun.Fun_GetCol("固定生产天数", this.grdMain);
            HBeginFixQtyCol = DBUtility.Gy_BaseFun.Fun_GetCol("开工余量", this.grdMain);
            HBeginDayQtyCol = DBUtility.Gy_BaseFun.Fun_GetCol("开工固天", this.grdMain);
            HFixPriceCol = DBUtility.Gy_BaseFun.Fun_GetCol("小时工资", this.grdMain);
            HProcPriceCol = DBUtility.Gy_BaseFun.Fun_GetCol("单个工价", this.grdMain);
            HProcTypeCol = DBUtility.Gy_BaseFun.Fun_GetCol("工序类型", this.grdMain);
            //验证格式
            if (HMaterNumberCol == -1)
            {
                // Only the first missing header is reported, and the run stops before any row is
                // read or saved.
                MessageBox.Show("没有找到【产品代码】的标题", "提示");
                return;
            }
            if (HProcNameCol == -1)
            {
                MessageBox.Show("没有找到【工序】的标题", "提示");
                return;
            }
            if (HWorkCenterNameCol == -1)
            {
                MessageBox.Show("没有找到【工作中心】的标题", "提示");
                return;
            }
            if (HProcMulNameCol == -1)
            {
                MessageBox.Show("没有找到【工段】的标题", "提示");
                return;
            }
            if (HWorkCenterName_SCol == -1)
            {
                MessageBox.Show("没有找到【产线】的标题", "提示");
                return;
            }
            if (HWorkQtyCol == -1)
            {
                MessageBox.Show("没有找到【产能】的标题", "提示");
                return;
            }
            if (HBeginFixQtyCol == -1)
            {
                MessageBox.Show("没有找到【开工余量】的标题", "提示");
                return;
            }
            if (HBeginDayQtyCol == -1)
            {
                MessageBox.Show("没有找到【开工固天】的标题", "提示");
                return;
            }
            if (HFixPriceCol == -1)
            {
                MessageBox.Show("没有找到【小时工资】的标题", "提示");
                return;
            }
            if (HProcPriceCol == -1)
            {
                MessageBox.Show("没有找到【单个工价】的标题", "提示");
                return;
            }
            if (HWorkQty_SCol == -1)
            {
                MessageBox.Show("没有找到【产线产能】的标题", "提示");
                return;
            }
            if (HSubStdEmpQty_SCol == -1)
            {
                MessageBox.Show("没有找到【产线人数】的标题", "提示");
                return;
            }
            if (HMouldNoCol == -1)
            {
                MessageBox.Show("没有找到【模具编号】的标题", "提示");
                return;
            }
            if (HChangeMouldCol == -1)
            {
                MessageBox.Show("没有找到【换模时间】的标题", "提示");
                return;
            }
            if (HPackStdCol == -1)
            {
                MessageBox.Show("没有找到【周转箱标准】的标题", "提示");
                return;
            }
            if (HPackCol == -1)
            {
                MessageBox.Show("没有找到【周转箱】的标题", "提示");
                return;
            }
            if (HPutAreaCol == -1)
            {
                MessageBox.Show("没有找到【暂放区】的标题", "提示");
                return;
            }
            if (HProcTypeCol == -1)
            {
                MessageBox.Show("没有找到【工序类型】的标题", "提示");
                return;
            }
            if (HMyWorkDaysCol == -1)
            {
                MessageBox.Show("没有找到【生产周期】的标题", "提示");
                return;
            }
            if (HMyFixWorkDaysCol == -1)
            {
                MessageBox.Show("没有找到【固定生产天数】的标题", "提示");
                return;
            }
            if (HSubStdEmpQtyCol == -1)
            {
                MessageBox.Show("没有找到【人数】的标题", "提示");
                return;
            }
            // Every row's master data is validated before the first save. An unknown material,
            // process or work center therefore aborts the run with nothing written.
            if (!Checkdata())
            {
                return;
            }
            if (grdMain.Rows.Count > 0)
            {
                //分录检查
                prefix = Pub_Class.ClsPub.isStrNull(grdMain.Rows[0].Cells[HMaterNumberCol].Value);
                // A bill number is created for the first product. The header fields set here stay
                // on the reused omodel for every later bill in the run; only HBillNo and HUseMan
                // are set again when a new product starts.
                b = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
                BillNew.omodel.HStandard = false;
                BillNew.omodel.HMainTimeUnit = "小时";
                BillNew.omodel.HYear = 2011;
                BillNew.omodel.HPeriod = 1;
                BillNew.omodel.HBillNo = b;
                // Today's date with the time part removed.
                BillNew.omodel.HDate = System.DateTime.Today.Date;
                BillNew.omodel.HUseMan = Pub_Class.ClsPub.CurUserName;
                // Clears any details left from an earlier run on this form instance, and starts
                // the first bill's entries again from 0 (see j).
                BillNew.DetailColl.Clear();
                j = -1;
            }

            // Rows should be sorted by product code. A code that reappears after a different code
            // starts a second bill beside the first.
            for (int i = 0; i <= grdMain.Rows.Count - 1; i++)
            {
                //前面相同的话，直接WriteClass(i)
                //不一样的话，先保存，再WriteClass(i)
                //最后一行，保存


                //物料代码
                string sNumber = "";

                //A非空
                if (Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HMaterNumberCol].Value) != "")
                {
                    //判断A是不是等于B，
                    //如果等于，WriteClass（i）
                    //如果不等于，先保存，再WriteClass(i)

                    sNumber = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HMaterNumberCol].Value);
                    // A code that fails AllowNumber here ends the run. Any bills already saved
                    // earlier in this loop stay saved, because nothing here removes them.
                    if (!Pub_Class.ClsPub.AllowNumber(sNumber))
                    {
                        MessageBox.Show("物料代码中不能出现连续‘.’并且首位末位不能为‘.’！", "提示");
                        return;
                    }
                    // Worked example with product codes A, A, B, A. Row 0 matches prefix A and
                    // becomes entry 0, and row 1 becomes entry 1. Row 2 saves bill A with two
                    // entries and starts bill B. Row 3 saves bill B and starts a new bill A. The
                    // final save after the loop stores that second A bill, so c ends at 3.
                    if (prefix == Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HMaterNumberCol].Value))
                    {
                        // The material is looked up again on every row, but the bill's material
                        // fields are only rewritten when the found ID differs from the one already
                        // on the bill.
                        if (oMaterHlp.GetInfoByNumber(sNumber))
                        {
                            if (BillNew.omodel.HMaterID != oMaterHlp.omodel.HItemID)
                            {
                                this.BillNew.omodel.HMaterID = oMaterHlp.omodel.HItemID;
                                this.BillNew.omodel.HMaterNumber = oMaterHlp.omodel.HNumber;
                                this.BillNew.omodel.HUnitID = oMaterHlp.omodel.HUnitID;
                                this.BillNew.omodel.HUnitNumber = oMaterHlp.omodel.HUnitNumber;
                            }
                        }
                        else
                        {
                            this.BillNew.omodel.HMaterID = 0;
                            // The row number in the message is the zero-based grid index i.
                            MessageBox.Show("第" + i.ToString() + "行," + sNumber + "没有找到对应的物料！");
                            return;
                        }
                        // Incremented before WriteClass, because WriteClass reads j as the new
                        // entry's HEntryID.
                        j = j + 1;
                        WriteClass(i);
                    }
                    else
                    {
                        //保存
                        SQLHelper.ClsCN cn = new SQLHelper.ClsCN();
                        bool sqlReturn = false;
                        DataSet dsMaterIDList = cn.RunProcReturn("Select HMaterID from Gy_RoutingBillMain Where HMaterID=" + BillNew.omodel.HMaterID.ToString(), "Gy_RoutingBillMain");
                        // The save happens before the new row's material is looked up. This is
                        // what lets the bill being saved still carry the previous product's ID and
                        // details.
                        if (checkadd.Checked)
                        {
                            // 追加: the bill is added beside any routing stored for the product.
                            sqlReturn = BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
                            if (sqlReturn)
                            {
                                // Each successful save is counted, then the new bill is checked by
                                // its HInterID. The result of CheckBill is not examined here.
                                c = c + 1;
                                BillNew.CheckBill(BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
                            }
                            else
                            { return; }
                        }
                        else
                        {
                            // 覆盖: once the bill is saved, the product's other stored routings are deleted, once per run.
                            sqlReturn = BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
                            if (sqlReturn)
                            {
                                // HashSet.Add returns false for a product already in the set. So
                                // in the A, A, B, A example, only the first A save deletes older
                                // routings, and both bills saved for A in this run remain.
                                if (oReplaced.Add(BillNew.omodel.HMaterID))
                                    BillNew.DeleteByMaterID(BillNew.omodel.HMaterID, BillNew.omodel.HInterID);
                                c = c + 1;
                                BillNew.CheckBill(BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
                            }
                            else
                            { return; }

                        }

                        // Must follow the save. Clearing first would store an empty bill, and not
                        // clearing would mix the previous product's entries into the new bill.
                        BillNew.DetailColl.Clear();
                        // The new code becomes the comparison value for the rows that follow.
                        prefix = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HMaterNumberCol].Value);
                        sNumber = Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[HMaterNumberCol].Value);
                        if (!Pub_Class.ClsPub.AllowNumber(sNumber))
                        {
                            MessageBox.Show("物料代码中不能出现连续‘.’并且首位末位不能为‘.’！", "提示");
                            return;
                        }
                        if (oMaterHlp.GetInfoByNumber(sNumber))
                        {
                            if (BillNew.omodel.HMaterID != oMaterHlp.omodel.HItemID)
                            {
                                this.BillNew.omodel.HMaterID = oMaterHlp.omodel.HItemID;
                                this.BillNew.omodel.HMaterNumber = oMaterHlp.omodel.HNumber;
                                this.BillNew.omodel.HUnitID = oMaterHlp.omodel.HUnitID;
                                this.BillNew.omodel.HUnitNumber = oMaterHlp.omodel.HUnitNumber;
                            }
                        }
                        else
                        {
                            this.BillNew.omodel.HMaterID = 0;
                            MessageBox.Show("第" + i.ToString() + "行," + sNumber + "没有找到对应的物料！");
                            return;
                        }
                        // Set to 0 directly because this path calls WriteClass without the
                        // increment used in the same-product branch.
                        j = 0;

                        // Each product group gets its own bill number. The user is refreshed along
                        // with it.
                        b = Pub_Class.ClsPub.CreateBillCode(BillNew.BillType, ref Pub_Class.ClsPub.sExeReturnInfo, true);
                        BillNew.omodel.HBillNo = b;
                        BillNew.omodel.HUseMan = Pub_Class.ClsPub.CurUserName;
                        WriteClass(i);

                        //继续写数据
                    }

                }

                else
                {
                    // Checkdata skips rows with a blank product code, so this is where such a row
                    // stops the run. Groups saved before it stay in the database.
                    MessageBox.Show("第" + i.ToString() + "行,没有找到对应的物料！");
                    return;
                }

            }

            //保存
            if (BillNew.DetailColl.Count > 0)
            {
                // Saves the last product group, which the loop never saves because no code change
                // follows it. With an empty grid, DetailColl is empty and nothing is saved or
                // announced.
                SQLHelper.ClsCN cn = new SQLHelper.ClsCN();
                bool sqlReturn = false;
                sqlReturn = BillNew.AddBill(ref Pub_Class.ClsPub.sExeReturnInfo);
                if (sqlReturn)
                {
                    // Same replace rule as inside the loop, folded into one condition. The HashSet
                    // still stops a product's older routings from being deleted a second time.
                    if (!checkadd.Checked && oReplaced.Add(BillNew.omodel.HMaterID))
                        BillNew.DeleteByMaterID(BillNew.omodel.HMaterID, BillNew.omodel.HInterID);
                    c = c + 1;
                    BillNew.CheckBill(BillNew.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo);
                }
                else
                { return; }

                // The count message and grid clearing happen only when the final bill saves. An
                // empty grid or an early return leaves the grid filled.
                MessageBox.Show("导入完毕:共" + c.ToString() + "个工艺路线");
                grdMain.DataSource = null;

            }

            // Resets the bill counter for the next run. It is reached only when the loop finished
            // without returning.
            c = 0;

        }
        /// <summary>
        /// 写数据方法
        /// </summary>
        /// <param name="row">行数</param>
        /// <returns>写数据方法</returns>
        private bool WriteClass(int row)
        {
            // Builds one routing detail from grid row `row` and appends it to BillNew.DetailColl.
            // It always returns true, and Sub_DataIn ignores the result.
            string sNumber = "", sProcNameCol = "", sWorkCenterNameCol = "", sProcMulCol = "", sCenterName_SCol = "";
            // These three values come from isSingle as float, while most other numeric columns
            // below go through isDoule.
            float sWorkQtyCol = 0, rBeginDayQtyCol = 0, rBeginFixQtyCol = 0;
            //物料代码
            sNumber = Pub_Class.ClsPub.isStrNull(grdMain.Rows[row].Cells[HMaterNumberCol].Value);
            //工作中心
            sWorkCenterNameCol = Pub_Class.ClsPub.isStrNull(grdMain.Rows[row].Cells[HWorkCenterNameCol].Value);
            //工序
            sProcNameCol = Pub_Class.ClsPub.isStrNull(grdMain.Rows[row].Cells[HProcNameCol].Value);
            //工段
            sProcMulCol = Pub_Class.ClsPub.isStrNull(grdMain.Rows[row].Cells[HProcMulNameCol].Value);
            //产线
            sCenterName_SCol = Pub_Class.ClsPub.isStrNull(grdMain.Rows[row].Cells[HWorkCenterName_SCol].Value);
            //产能
            sWorkQtyCol = Pub_Class.ClsPub.isSingle(grdMain.Rows[row].Cells[HWorkQtyCol].Value);
            // The values read under the 开工固天 and 开工余量 headers land in HBeginDayQty and
            // HBeginFixQty through the column indexes Sub_DataIn found.
            rBeginDayQtyCol = Pub_Class.ClsPub.isSingle(grdMain.Rows[row].Cells[HBeginDayQtyCol].Value);
            rBeginFixQtyCol = Pub_Class.ClsPub.isSingle(grdMain.Rows[row].Cells[HBeginFixQtyCol].Value);
           

            // A fresh object for each row, so no value carries over from the previous entry.
            Model.ClsGy_RoutingBillSub _tmp = new Model.ClsGy_RoutingBillSub();
            //工序
            if (oProcHlp.GetInfoByName(sProcNameCol))
            {
                // Assigned only when the name is found. Otherwise the field keeps the value the
                // new object starts with. Checkdata has already required a known process and work
                // center.
                _tmp.HProcID = oProcHlp.omodel.HItemID;
            }
            //工作中心
            if (oCenHlp.GetInfoByName(sWorkCenterNameCol))
            {
                _tmp.HCenterID = oCenHlp.omodel.HItemID;
            }
            //产线
            if (oLineCen.GetInfoByName(sCenterName_SCol))
            {
                // A blank or unknown 产线 becomes 0. Checkdata accepts a blank line name and only
                // rejects a non-blank unknown one.
                _tmp.HCenterID_S = oLineCen.omodel.HItemID;
            }
            else
            { _tmp.HCenterID_S = 0; }
            //工段
            if (oProcMul.GetInfoByName(sProcMulCol))
            {
                // Same rule for 工段: blank or not found gives 0.
                _tmp.HProcID_S = oProcMul.omodel.HItemID;
            }
            else
            { _tmp.HProcID_S = 0; }
            // Entries are numbered 0, 1, 2 … within each bill, following j.
            _tmp.HEntryID = this.j;
            // Fields without a worksheet column get fixed values: one-hour time unit, zero times
            // and amounts, and empty source-bill links.
            _tmp.HProcNo = 0;
            _tmp.HUnitTime = 1;
            _tmp.HWorkQty = sWorkQtyCol;
            _tmp.HRemark = "";
            _tmp.HTimeUnit = "小时";
            _tmp.HReadyTime = 0;
            _tmp.HQueueTime = 0;
            _tmp.HMoveTime = 0;
            _tmp.HCloseMan = "";
            _tmp.HCloseType = false;
            _tmp.HSourceInterID = 0;
            _tmp.HSourceEntryID = 0;
            _tmp.HSourceBillType = "";
            _tmp.HSourceBillNo = "";
            _tmp.HRelationQty = 0;
            _tmp.HRelationMoney = 0;

            // Text columns are copied as they are, through isStrNull.
            _tmp.HMouldNo = Pub_Class.ClsPub.isStrNull(grdMain.Rows[row].Cells[HMouldNoCol].Value);//模具编号
            _tmp.HPackStd = Pub_Class.ClsPub.isStrNull(grdMain.Rows[row].Cells[HPackStdCol].Value);//周转箱标准
            _tmp.HPack = Pub_Class.ClsPub.isStrNull(grdMain.Rows[row].Cells[HPackCol].Value);//周转箱
            _tmp.HPutArea = Pub_Class.ClsPub.isStrNull(grdMain.Rows[row].Cells[HPutAreaCol].Value);//暂放区
            // Line capacity, line headcount, mould change, cycle, fixed days and headcount are
            // read as doubles through isDoule.
            _tmp.HWorkQty_S = Pub_Class.ClsPub.isDoule(grdMain.Rows[row].Cells[HWorkQty_SCol].Value);//产线产能
            _tmp.HSubStdEmpQty_S = Pub_Class.ClsPub.isDoule(grdMain.Rows[row].Cells[HSubStdEmpQty_SCol].Value);//产线标准人数
            _tmp.HChangeMould = Pub_Class.ClsPub.isDoule(grdMain.Rows[row].Cells[HChangeMouldCol].Value);//换膜时间
            _tmp.HMyWorkDays = Pub_Class.ClsPub.isDoule(grdMain.Rows[row].Cells[HMyWorkDaysCol].Value);//生产周期   
            _tmp.HMyFixWorkDays = Pub_Class.ClsPub.isDoule(grdMain.Rows[row].Cells[HMyFixWorkDaysCol].Value);//固定生产天数               
            _tmp.HSubStdEmpQty = Pub_Class.ClsPub.isDoule(grdMain.Rows[row].Cells[HSubStdEmpQtyCol].Value);//标准人数   
            // Hourly wage and piece price are read as singles.
            _tmp.HFixPrice = Pub_Class.ClsPub.isSingle(grdMain.Rows[row].Cells[HFixPriceCol].Value);
            _tmp.HProcPrice = Pub_Class.ClsPub.isSingle(grdMain.Rows[row].Cells[HProcPriceCol].Value);
            _tmp.HBadPrice = 0;
            _tmp.HWasterPrice = 0;
            _tmp.HStdFlag = false;
            _tmp.HBeginDayQty = rBeginDayQtyCol;
            _tmp.HBeginFixQty = rBeginFixQtyCol;
            _tmp.HProcType = Pub_Class.ClsPub.isStrNull(grdMain.Rows[row].Cells[HProcTypeCol].Value);

            // The entry is now part of the bill that Sub_DataIn saves at the next code change or
            // after the last row.
            BillNew.DetailColl.Add(_tmp);
           
            return true;
        }

        /// <summary>
        /// 检验数据
        /// </summary>
        /// <returns>检验数据</returns>
        private bool Checkdata()
        {
            // bo becomes true on any lookup failure. sError collects one line per distinct problem
            // across all rows before anything is shown.
            bool bo = false;
            string sError = "";
            string sName = "";
            for (int Row = 0; Row <= grdMain.Rows.Count - 1; Row++)
            {
                string sNumber = "";//物料代码
                string sNoneError = "";//没有找到
                string sErrorCenter = "";//没有找到工作中心
                string sErrorProc = "";//没有找到工序
                string sErrorProcMul = "";//没有找到工段
                string sErrorCenter_S = "";//没有找到产线
                sNumber = Pub_Class.ClsPub.isStrNull(grdMain.Rows[Row].Cells[HMaterNumberCol].Value);
                sErrorCenter = Pub_Class.ClsPub.isStrNull(grdMain.Rows[Row].Cells[HWorkCenterNameCol].Value);
                sErrorProc = Pub_Class.ClsPub.isStrNull(grdMain.Rows[Row].Cells[HProcNameCol].Value);
                sErrorProcMul = Pub_Class.ClsPub.isStrNull(grdMain.Rows[Row].Cells[HProcMulNameCol].Value);
                sErrorCenter_S = Pub_Class.ClsPub.isStrNull(grdMain.Rows[Row].Cells[HWorkCenterName_SCol].Value);
                // Rows with a blank product code are not checked here at all.
                if (sNumber != "")
                {
                    // An invalid code stops the check at once with its own message, and the
                    // collected error list is not shown.
                    if (!Pub_Class.ClsPub.AllowNumber(sNumber))
                    {
                        MessageBox.Show("物料代码中不能出现连续‘.’并且首位末位不能为‘.’！", "提示");
                        return false;
                    }
                    // The Contains check keeps each message once. For example, the same unknown
                    // material in three rows is listed a single time.
                    if (!oMaterHlp.GetInfoByNumber(sNumber))
                    {
                        sName = "[" + sNumber + "]物料不存在";

                        if (!sError.Contains(sName))
                        {
                            sError = sError + "[" + sNumber + "]物料不存在\r\n";
                        }
                        bo = true;
                    }
                    // 工序 and 工作中心 must always resolve, even when the cell is blank.
                    if (!oProcHlp.GetInfoByName(sErrorProc))
                    {
                        sName = "[" + sErrorProc + "]工序不存在";
                        if (!sError.Contains(sName))
                        {
                            sError = sError + "[" + sErrorProc + "]工序不存在\r\n";
                        }
                        bo = true;
                    }
                    if (!oCenHlp.GetInfoByName(sErrorCenter))
                    {
                        sName = "[" + sErrorCenter + "]工作中心不存在";
                        if (!sError.Contains(sName))
                        {
                            sError = sError + "[" + sErrorCenter + "]工作中心不存在\r\n";
                        }
                        bo = true;
                    }
                    // 工段 and 产线 are optional: they are only looked up when the cell is not blank
                    // after trimming.
                    if (sErrorProcMul.Trim() != "")
                    {
                        if (!oProcMul.GetInfoByName(sErrorProcMul))
                        {
                            sName = "[" + sErrorProcMul + "]工段不存在";
                            if (!sError.Contains(sName))
                            {
                                sError = sError + "[" + sErrorProcMul + "]工段不存在\r\n";
                            }
                            bo = true;
                        }
                    }
                    if (sErrorCenter_S.Trim() != "")
                    {
                        if (!oLineCen.GetInfoByName(sErrorCenter_S))
                        {
                            sName = "[" + sErrorCenter_S + "]产线不存在";
                            if (!sError.Contains(sName))
                            {
                                sError = sError + "[" + sErrorCenter_S + "]产线不存在\r\n";
                            }
                            bo = true;
                        }
                    }
                }
            }
            if (bo)
            {
                // All collected problems are shown together in a modal error box. Returning false
                // makes Sub_DataIn stop before any bill is created.
                Pub_Control.ErrMsgBox OErrMsg = new Pub_Control.ErrMsgBox();
                OErrMsg.txtHErrMsg.Text = sError;
                OErrMsg.ShowDialog();
                return false;
            }
            else
            {
                return true;
            }
        }


        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit dispose, then lets the base release
            // its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the year, period, 追加 and sheet-name controls to the inherited panel1 and moves the
        /// inherited path controls. Each SetChildIndex(…, 0) call brings its control to the front,
        /// so the control set last ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cmbHYear = new System.Windows.Forms.ComboBox();
            this.cmbHPeriod = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkadd = new System.Windows.Forms.CheckBox();
            this.txtHSheetName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pPic.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pPic
            // 
            this.pPic.Size = new System.Drawing.Size(1158, 45);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtHSheetName);
            this.panel1.Controls.Add(this.checkadd);
            this.panel1.Controls.Add(this.cmbHPeriod);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cmbHYear);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(1158, 42);
            this.panel1.Controls.SetChildIndex(this.cmdHPath, 0);
            this.panel1.Controls.SetChildIndex(this.label4, 0);
            this.panel1.Controls.SetChildIndex(this.txtHPath, 0);
            this.panel1.Controls.SetChildIndex(this.label1, 0);
            this.panel1.Controls.SetChildIndex(this.cmbHYear, 0);
            this.panel1.Controls.SetChildIndex(this.label2, 0);
            this.panel1.Controls.SetChildIndex(this.cmbHPeriod, 0);
            this.panel1.Controls.SetChildIndex(this.checkadd, 0);
            this.panel1.Controls.SetChildIndex(this.txtHSheetName, 0);
            this.panel1.Controls.SetChildIndex(this.label3, 0);
            // 
            // lblCaption
            // 
            this.lblCaption.Size = new System.Drawing.Size(129, 19);
            this.lblCaption.Text = "数据导入模块";
            // 
            // cmdHPath
            // 
            this.cmdHPath.Location = new System.Drawing.Point(782, 7);
            // 
            // txtHPath
            // 
            this.txtHPath.Location = new System.Drawing.Point(461, 3);
            this.txtHPath.Size = new System.Drawing.Size(315, 32);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(390, 12);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 104;
            this.label1.Text = "会计年：";
            // 
            // cmbHYear
            // 
            this.cmbHYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHYear.FormattingEnabled = true;
            this.cmbHYear.Location = new System.Drawing.Point(84, 8);
            this.cmbHYear.Name = "cmbHYear";
            this.cmbHYear.Size = new System.Drawing.Size(94, 20);
            this.cmbHYear.TabIndex = 105;
            // 
            // cmbHPeriod
            // 
            this.cmbHPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHPeriod.FormattingEnabled = true;
            this.cmbHPeriod.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12"});
            this.cmbHPeriod.Location = new System.Drawing.Point(269, 10);
            this.cmbHPeriod.Name = "cmbHPeriod";
            this.cmbHPeriod.Size = new System.Drawing.Size(85, 20);
            this.cmbHPeriod.TabIndex = 107;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(198, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 106;
            this.label2.Text = "会计期间：";
            // 
            // checkadd
            // 
            this.checkadd.AutoSize = true;
            this.checkadd.Checked = true;
            this.checkadd.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkadd.Location = new System.Drawing.Point(1085, 10);
            this.checkadd.Name = "checkadd";
            this.checkadd.Size = new System.Drawing.Size(48, 16);
            this.checkadd.TabIndex = 108;
            this.checkadd.Text = "追加";
            this.checkadd.UseVisualStyleBackColor = true;
            // 
            // txtHSheetName
            // 
            this.txtHSheetName.Location = new System.Drawing.Point(949, 9);
            this.txtHSheetName.Name = "txtHSheetName";
            this.txtHSheetName.Size = new System.Drawing.Size(100, 21);
            this.txtHSheetName.TabIndex = 109;
            this.txtHSheetName.Text = "Sheet1";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(902, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 110;
            this.label3.Text = "工作簿";
            // 
            // Gy_DataIn_RoutingBill_New
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(1158, 631);
            this.Name = "Gy_DataIn_RoutingBill_New";
            this.Text = "数据导入模块";
            this.pPic.ResumeLayout(false);
            this.pPic.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
