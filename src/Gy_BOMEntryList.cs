using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DBUtility;
using Pub_Class;
using gregn6Lib;
using SQLHelper;
namespace PlanM
{
    public partial class Gy_BOMEntryList : Form
    {
        public string ModName = "";
        public string ModCaption = "BOM多级新增";
        public long HBomInterID;
        private GridppReport Report;

        ClsGridListSum oSumGrid = new ClsGridListSum();

        public Gy_BOMEntryList()
        {
            InitializeComponent();
        }
        private void initGrid()
        {
            Xt_BaseBillFun.initGridRpt(this.grdMain, this.Name);
        }
        private int Fun_GetCol(string sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, this.grdMain);
        }
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void cx_Click(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }
        private void SetFormCaption()
        {
            this.Text = ModCaption;
            lblCaption.Text = this.Text;
             initGrid();
            initHeadCaption();
        }

        private void Frm_EasyReport_Load(object sender, EventArgs e)
        {
            SetFormCaption();
            // The sum grid must be linked here, before the first Total call. The first query runs
            // only on timer2's tick, after Load has returned.
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is switched off first so that each trigger runs the query only once.
            // Queuing the query through the timer lets the click or key handler return before the
            // query starts.
            timer1.Enabled = false;
            if (Fun_AllowQuery())
            {
                initGrid();
                Xt_Wait Fr_Wait = new Xt_Wait();
                Fr_Wait.Show();
                Application.DoEvents();
                Display();              
                Application.DoEvents();
                Fr_Wait.Close();
                Fr_Wait.Dispose();
            }
        }
        private void Gy_BOMEntryList_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter (key value 13) starts a query. KeyPreview lets the form see it before the
            // focused control does.
            if (e.KeyValue == 13)
                timer1.Enabled = true;
        }
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
       
        
        private void dy_Click(object sender, EventArgs e)
        {
            Sub_SetReport();
            Report.Print(true);
        }
        private void view_Click(object sender, EventArgs e)
        {
            Sub_SetReport();
            Report.PrintPreview(true);
        }
 
        private void initHeadCaption()
        {
        }
        /// <summary>
        /// 过滤条件的处理
        /// </summary>
        /// <returns></returns>
        private bool Fun_AllowQuery()
        {
            return true;
        }

        private void Display()
        {
            ClsCN clscn = new ClsCN();
            DataSet dsDis;         
            string ProcParam = "";
            string sErrorInfo;
            bool rBool;

            // The leading comma is stripped again, so the procedure gets the bare id (HBomInterID
            // 1024 gives ",1024", then "1024"). Because the string always starts with a comma, the
            // length check always passes.
            ProcParam = "," + HBomInterID.ToString();
            if (ProcParam.Trim().Length > 0)
            {
                ProcParam = ProcParam.Substring(1, ProcParam.Length - 1);
            }
            dsDis = clscn.RunProcReturn("exec h_p_Sc_BOMEntryList " + ProcParam, "Gy_Czygl");
            if (dsDis == null)
            {
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + ClsPub.sExeReturnInfo);

            }
            else
            {
                grdMain.DataSource = dsDis.Tables[0].DefaultView;
   
                sErrorInfo = "";
                sErrorInfo=Gy_BaseFun.GetTotalCols(dsDis);
                //设置合计栏位
                oSumGrid.BuildTotalCols(sErrorInfo.Split(Convert.ToChar(",")));
               
                rBool = Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, "是", 0);
                rBool = Xt_BaseBillFun.GetGrid(grdMain, this.Name);
                Total();
                SetRowColor();
             }
        }
        private void SetRowColor()
        {
            //设置行背景色
            for (int i = 0; i <= grdMain.Rows.Count - 1; i++)
            {
                // A row turns red only when it is a self-made part and its HStatus is empty.
                if (Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[Fun_GetCol("属性")].Value) == "自制"
                    && Pub_Class.ClsPub.isStrNull(grdMain.Rows[i].Cells[Fun_GetCol("HStatus")].Value) == "")
                {
                    grdMain.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                }
            }
        }

        private void Sub_SetReport()
        {
            Report = new GridppReport();
            Report.LoadFromFile(System.IO.Path.Combine(ClsPub.AppPath, "Report", ModCaption + ".grf"));
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        private void ReportBeforePostRecord()
        {

        }

        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(Report, grdMain, null, Fun_GetCol("HMaterID"));
        }

        private void yc_Click(object sender, EventArgs e)
        {
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        /// <summary>
        /// timer2 is enabled at design time, so it runs one query once the form is shown. It then
        /// turns itself off, so this happens only once.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            timer1.Enabled = true;
        }
        private void Total()
        {
            // With no rows or no columns there is nothing to total, so the sum grid keeps its
            // previous contents.
            if (grdMain.Rows.Count <= 0 || grdMain.ColumnCount <= 0)
                return;
            
            oSumGrid.SetGridsum();
            oSumGrid.Total();
            
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain);
        }

        private void grdMain_DoubleClick(object sender, EventArgs e)
        {
            long interid = 0;
            string sAttribute = "";

            if (grdMain.CurrentRow == null)
                return;

            interid = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("HMaterID")].Value);
            sAttribute = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("属性")].Value);

            // Rows whose HMaterID comes back as 0 are ignored.
            if (interid == 0)
                return;

            if(sAttribute!="自制")
            {
                MessageBox.Show("所选物料不是自制件，不允许生成BOM!");
                return;
            }
            
            Gy_ICBomBill_K3 f = new Gy_ICBomBill_K3();
            f.sHMaterID = interid;
            f.BillStatus = ClsPub.Enum_BillStatus.单据新增;
            f.FormClosed += (s2, e2) => { if (!this.IsDisposed) Display(); };
            f.Show();

            // Show does not wait for the new bill, so this refresh runs at once, before that bill
            // is saved. The list is refreshed again when the bill form closes.
            Display();
         
        }

 
    }
}
