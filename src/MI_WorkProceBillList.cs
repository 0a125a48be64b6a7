using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DBUtility;
using Pub_Class;

using SQLHelper;
using BLL;
using DAL;

namespace PlanM
{
	public partial class MI_WorkProceBillList : System.Windows.Forms.Form
	{
        /// <summary>
        /// ModName identifies this list to the print template chooser.
        /// </summary>
        public const string ModName = "3612";
        /// <summary>
        /// The right names are the keys passed to Security_Log before editing, approving, closing
        /// or voiding.
        /// </summary>
        public const string ModRightName = "MI_WorkProceBill";
        public const string ModRightNameEdit="MI_WorkProceBill_Edit";
        public const string ModRightNameCheck="MI_WorkProceBill_Check";
        public const string ModRightNameClose="MI_WorkProceBill_Close";
        public const string ModRightNameDelete="MI_WorkProceBill_Delete";


		private System.Windows.Forms.Panel pPic;
		private System.Windows.Forms.Label lblCaption;
		private System.Windows.Forms.ToolStrip Tool;
		private System.Windows.Forms.ToolStripButton yl;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton cx;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton tc;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		public System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.ToolStripButton sx;
		private System.Windows.Forms.ToolStripButton dj;
		private System.Windows.Forms.ToolStripButton xz;
		private System.Windows.Forms.ToolStripButton sc;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.Timer timer2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripButton mrlk;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripButton bclk;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton sh;
        private System.Windows.Forms.ToolStripButton qsh;
        private System.Windows.Forms.DataGridView grdMain;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lbljl;
		private System.Windows.Forms.Label lbldj;
		private System.Windows.Forms.DataGridView grdPrint;
		private DataGridView grdSum;
		private ToolStripButton dc;
		private ToolStripButton shc;
		private ToolStripButton xc;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripDropDownButton qt;
		private ToolStripMenuItem 关闭ToolStripMenuItem;
		private ToolStripMenuItem 反关闭ToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator11;
		private ToolStripMenuItem 审核ToolStripMenuItem;
		private ToolStripMenuItem 反审核ToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator14;
		private ToolStripMenuItem 作废ToolStripMenuItem;
		private ToolStripMenuItem 撤销作废ToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem1;
        public DBUtility.frmBillQueryCondition_New frmCondition;
		public MI_WorkProceBill oFrm;



        /// <summary>
        /// ViewName is both the query source for Display and the view the condition dialog is set
        /// up for.
        /// </summary>
        public string ViewName = "h_v_MI_WorkProceBillList";
        public string ModCaption = "加工程序清单列表";
        /// <summary>
        /// HInnerBillNo is passed on to every bill form opened from this list.
        /// </summary>
        public string HInnerBillNo = "";
        private ClsMI_WorkProceBill oBill = new ClsMI_WorkProceBill();
        /// <summary>
        /// 打印 
        /// </summary>
        private gregn6Lib.GridppReport Report;
        /// <summary>
        /// The sum helper holds references to both grids once Load has run.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();
        #region 私有方法

        public MI_WorkProceBillList()
		{
			//
			// Windows 窗体设计器支持所必需的
            //
			InitializeComponent();

		}
        private void initGrid()
        {
            // Column layout is stored per form name, so renaming the form loses saved widths.
            DBUtility.Xt_BaseBillFun.initGridList(this.grdMain, this.Name);

        }
        private void Display()
        {
            ClsCN cn = new ClsCN();
            string strsql = "";
            string Cntype = "";
            System.Data.DataSet ds;

            string sTotalCols = "";
            string[] sTotalCol;

            int FrozenCol;
            string HComplete;



            // No query has been set yet, so the grid keeps whatever it already shows.
            if (frmCondition.SqlStr.Trim().Length == 0) return;
            // Newest bill numbers come first, and entry rows of one bill stay next to each other,
            // ordered by hsubid.
            strsql = frmCondition.SqlStr + Cntype + " order by 单据号 desc,hsubid ";

            ds = cn.RunProcReturn(strsql, ViewName, ref ClsPub.sExeReturnInfo);



            // A null data set means the query failed. The returned reason is appended to the
            // message.
            if (ds == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }
            
	
            this.grdMain.DataSource = ds.Tables[0].DefaultView;

            sTotalCols = "";
            // The total columns come back as one comma-separated string, for example "数量,金额" gives
            // two names. An empty string still gives one empty element.
            sTotalCols = Gy_BaseFun.GetTotalCols(ds);
            sTotalCol = sTotalCols.Split(System.Convert.ToChar(","));
            this.oSumGrid.BuildTotalCols(sTotalCol);

            // The frozen-column count and the completion filter are read from the same dialog that
            // built the query.
            FrozenCol = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            HComplete = frmCondition.cmbHComplete.Text;

            DBUtility.Xt_BaseBillFun.DisplayGrid(this.grdMain, this.Name, HComplete, FrozenCol);

            // GraphLine also fills the bill and record counters, and Total then rebuilds the sum
            // row under the grid.
            GraphLine();                //以不同颜色显示不同的行
            Total();
        }
        #endregion

        #region Windows 窗体设计器生成的代码

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}





        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MI_WorkProceBillList));
			this.pPic = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lbljl = new System.Windows.Forms.Label();
			this.lbldj = new System.Windows.Forms.Label();
			this.lblCaption = new System.Windows.Forms.Label();
			this.Tool = new System.Windows.Forms.ToolStrip();
			this.dc = new System.Windows.Forms.ToolStripButton();
			this.yl = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.cx = new System.Windows.Forms.ToolStripButton();
			this.sx = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.shc = new System.Windows.Forms.ToolStripButton();
			this.xc = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.xz = new System.Windows.Forms.ToolStripButton();
			this.dj = new System.Windows.Forms.ToolStripButton();
			this.sc = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.sh = new System.Windows.Forms.ToolStripButton();
			this.qsh = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.tc = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.mrlk = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.bclk = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.grdMain = new System.Windows.Forms.DataGridView();
			this.grdPrint = new System.Windows.Forms.DataGridView();
			this.grdSum = new System.Windows.Forms.DataGridView();
			this.qt = new System.Windows.Forms.ToolStripDropDownButton();
			this.关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.反关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.反审核ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			this.作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.撤销作废ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.pPic.SuspendLayout();
			this.panel1.SuspendLayout();
			this.Tool.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdPrint)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdSum)).BeginInit();
			this.SuspendLayout();
			// 
			// pPic
			// 
			this.pPic.BackColor = System.Drawing.Color.White;
			this.pPic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pPic.BackgroundImage")));
			this.pPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pPic.Controls.Add(this.panel1);
			this.pPic.Controls.Add(this.lblCaption);
			this.pPic.Dock = System.Windows.Forms.DockStyle.Top;
			this.pPic.Location = new System.Drawing.Point(0, 50);
			this.pPic.Name = "pPic";
			this.pPic.Size = new System.Drawing.Size(906, 53);
			this.pPic.TabIndex = 15;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lbljl);
			this.panel1.Controls.Add(this.lbldj);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel1.Location = new System.Drawing.Point(692, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(214, 53);
			this.panel1.TabIndex = 7;
			// 
			// lbljl
			// 
			this.lbljl.AutoSize = true;
			this.lbljl.Location = new System.Drawing.Point(24, 30);
			this.lbljl.Name = "lbljl";
			this.lbljl.Size = new System.Drawing.Size(11, 12);
			this.lbljl.TabIndex = 1;
			this.lbljl.Text = " ";
			// 
			// lbldj
			// 
			this.lbldj.AutoSize = true;
			this.lbldj.Location = new System.Drawing.Point(24, 12);
			this.lbldj.Name = "lbldj";
			this.lbldj.Size = new System.Drawing.Size(0, 12);
			this.lbldj.TabIndex = 0;
			// 
			// lblCaption
			// 
			this.lblCaption.AutoSize = true;
			this.lblCaption.BackColor = System.Drawing.Color.Transparent;
			this.lblCaption.Cursor = System.Windows.Forms.Cursors.No;
			this.lblCaption.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblCaption.Location = new System.Drawing.Point(12, 15);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(98, 21);
			this.lblCaption.TabIndex = 4;
			this.lblCaption.Text = "单据列表";
			this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Tool
			// 
			this.Tool.AutoSize = false;
			this.Tool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Tool.BackgroundImage")));
			this.Tool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Tool.ImageScalingSize = new System.Drawing.Size(22, 22);
			this.Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dc,
            this.yl,
            this.toolStripSeparator2,
            this.cx,
            this.sx,
            this.toolStripSeparator1,
            this.shc,
            this.xc,
            this.toolStripSeparator6,
            this.xz,
            this.dj,
            this.sc,
            this.toolStripSeparator5,
            this.sh,
            this.qsh,
            this.qt,
            this.toolStripSeparator4,
            this.tc,
            this.toolStripSeparator3,
            this.toolStripSeparator9,
            this.mrlk,
            this.toolStripSeparator7,
            this.bclk,
            this.toolStripSeparator8});
			this.Tool.Location = new System.Drawing.Point(0, 0);
			this.Tool.Name = "Tool";
			this.Tool.Padding = new System.Windows.Forms.Padding(0);
			this.Tool.Size = new System.Drawing.Size(906, 50);
			this.Tool.Stretch = true;
			this.Tool.TabIndex = 16;
			this.Tool.Text = "toolStrip1";
			// 
			// dc
			// 
			this.dc.AutoSize = false;
			this.dc.Image = ((System.Drawing.Image)(resources.GetObject("dc.Image")));
			this.dc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.dc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.dc.ImageTransparentColor = System.Drawing.Color.White;
			this.dc.Name = "dc";
			this.dc.Size = new System.Drawing.Size(36, 47);
			this.dc.Text = "引出";
			this.dc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.dc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.dc.Click += new System.EventHandler(this.dc_Click);
			// 
			// yl
			// 
			this.yl.AutoSize = false;
			this.yl.Image = ((System.Drawing.Image)(resources.GetObject("yl.Image")));
			this.yl.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.yl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.yl.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.yl.Name = "yl";
			this.yl.Size = new System.Drawing.Size(36, 47);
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
			// cx
			// 
			this.cx.AutoSize = false;
			this.cx.Image = ((System.Drawing.Image)(resources.GetObject("cx.Image")));
			this.cx.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cx.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cx.ImageTransparentColor = System.Drawing.Color.White;
			this.cx.Name = "cx";
			this.cx.Size = new System.Drawing.Size(36, 47);
			this.cx.Text = "查询";
			this.cx.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cx.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.cx.Click += new System.EventHandler(this.cx_Click);
			// 
			// sx
			// 
			this.sx.AutoSize = false;
			this.sx.Image = ((System.Drawing.Image)(resources.GetObject("sx.Image")));
			this.sx.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.sx.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.sx.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.sx.Name = "sx";
			this.sx.Size = new System.Drawing.Size(36, 47);
			this.sx.Text = "刷新";
			this.sx.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.sx.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.sx.Click += new System.EventHandler(this.sx_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 50);
			// 
			// shc
			// 
			this.shc.AutoSize = false;
			this.shc.Image = ((System.Drawing.Image)(resources.GetObject("shc.Image")));
			this.shc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.shc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.shc.ImageTransparentColor = System.Drawing.Color.White;
			this.shc.Name = "shc";
			this.shc.Size = new System.Drawing.Size(36, 47);
			this.shc.Text = "上查";
			this.shc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.shc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.shc.Click += new System.EventHandler(this.shc_Click);
			// 
			// xc
			// 
			this.xc.AutoSize = false;
			this.xc.Image = ((System.Drawing.Image)(resources.GetObject("xc.Image")));
			this.xc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.xc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.xc.ImageTransparentColor = System.Drawing.Color.White;
			this.xc.Name = "xc";
			this.xc.Size = new System.Drawing.Size(36, 47);
			this.xc.Text = "下查";
			this.xc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.xc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.xc.Click += new System.EventHandler(this.xc_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(6, 50);
			// 
			// xz
			// 
			this.xz.AutoSize = false;
			this.xz.Image = ((System.Drawing.Image)(resources.GetObject("xz.Image")));
			this.xz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.xz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.xz.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.xz.Name = "xz";
			this.xz.Size = new System.Drawing.Size(36, 47);
			this.xz.Text = "新增";
			this.xz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.xz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.xz.Click += new System.EventHandler(this.xz_Click);
			// 
			// dj
			// 
			this.dj.AutoSize = false;
			this.dj.Image = ((System.Drawing.Image)(resources.GetObject("dj.Image")));
			this.dj.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.dj.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.dj.ImageTransparentColor = System.Drawing.Color.White;
			this.dj.Name = "dj";
			this.dj.Size = new System.Drawing.Size(36, 47);
			this.dj.Text = "单据";
			this.dj.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.dj.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.dj.Click += new System.EventHandler(this.dj_Click);
			// 
			// sc
			// 
			this.sc.AutoSize = false;
			this.sc.Image = ((System.Drawing.Image)(resources.GetObject("sc.Image")));
			this.sc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.sc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.sc.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.sc.Name = "sc";
			this.sc.Size = new System.Drawing.Size(36, 47);
			this.sc.Text = "删除";
			this.sc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.sc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.sc.Visible = false;
			this.sc.Click += new System.EventHandler(this.sc_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 50);
			this.toolStripSeparator5.Visible = false;
			// 
			// sh
			// 
			this.sh.AutoSize = false;
			this.sh.Image = ((System.Drawing.Image)(resources.GetObject("sh.Image")));
			this.sh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.sh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.sh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.sh.Name = "sh";
			this.sh.Size = new System.Drawing.Size(36, 47);
			this.sh.Text = "审核";
			this.sh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.sh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.sh.Visible = false;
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
			this.qsh.Size = new System.Drawing.Size(36, 47);
			this.qsh.Text = "反审";
			this.qsh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.qsh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.qsh.Visible = false;
			this.qsh.Click += new System.EventHandler(this.qsh_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 50);
			// 
			// tc
			// 
			this.tc.AutoSize = false;
			this.tc.Image = ((System.Drawing.Image)(resources.GetObject("tc.Image")));
			this.tc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.tc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tc.ImageTransparentColor = System.Drawing.Color.White;
			this.tc.Name = "tc";
			this.tc.Size = new System.Drawing.Size(36, 47);
			this.tc.Text = "退出";
			this.tc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.tc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tc.Click += new System.EventHandler(this.tc_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(6, 50);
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
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(6, 50);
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
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(6, 50);
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// timer2
			// 
			this.timer2.Enabled = true;
			this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
			// 
			// grdMain
			// 
			this.grdMain.AllowUserToAddRows = false;
			this.grdMain.AllowUserToDeleteRows = false;
			this.grdMain.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
			this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdMain.Location = new System.Drawing.Point(0, 103);
			this.grdMain.Name = "grdMain";
			this.grdMain.ReadOnly = true;
			this.grdMain.RowTemplate.Height = 23;
			this.grdMain.Size = new System.Drawing.Size(906, 409);
			this.grdMain.TabIndex = 19;
			this.grdMain.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grdMain_CellMouseUp);
			this.grdMain.DoubleClick += new System.EventHandler(this.grdMain_DblClick);
			this.grdMain.Paint += new System.Windows.Forms.PaintEventHandler(this.grdMain_Paint);
			this.grdMain.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.grdMain_ColumnWidthChanged);
			// 
			// grdPrint
			// 
			this.grdPrint.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdPrint.Location = new System.Drawing.Point(772, 146);
			this.grdPrint.Name = "grdPrint";
			this.grdPrint.RowTemplate.Height = 23;
			this.grdPrint.Size = new System.Drawing.Size(25, 24);
			this.grdPrint.TabIndex = 8;
			this.grdPrint.Visible = false;
			// 
			// grdSum
			// 
			this.grdSum.AllowUserToAddRows = false;
			this.grdSum.AllowUserToDeleteRows = false;
			this.grdSum.BackgroundColor = System.Drawing.SystemColors.Control;
			this.grdSum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdSum.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.grdSum.Location = new System.Drawing.Point(0, 512);
			this.grdSum.Name = "grdSum";
			this.grdSum.ReadOnly = true;
			this.grdSum.RowTemplate.Height = 23;
			this.grdSum.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.grdSum.Size = new System.Drawing.Size(906, 19);
			this.grdSum.TabIndex = 47;
			// 
			// qt
			// 
			this.qt.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.关闭ToolStripMenuItem,
            this.反关闭ToolStripMenuItem,
            this.toolStripSeparator11,
            this.审核ToolStripMenuItem,
            this.反审核ToolStripMenuItem,
            this.toolStripSeparator14,
            this.作废ToolStripMenuItem,
            this.撤销作废ToolStripMenuItem,
            this.toolStripMenuItem1});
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
			this.关闭ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.关闭ToolStripMenuItem.Text = "关闭";
			this.关闭ToolStripMenuItem.Click += new System.EventHandler(this.关闭ToolStripMenuItem_Click);
			// 
			// 反关闭ToolStripMenuItem
			// 
			this.反关闭ToolStripMenuItem.Name = "反关闭ToolStripMenuItem";
			this.反关闭ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.反关闭ToolStripMenuItem.Text = "反关闭";
			this.反关闭ToolStripMenuItem.Click += new System.EventHandler(this.反关闭ToolStripMenuItem_Click);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator11.Size = new System.Drawing.Size(149, 6);
			// 
			// 审核ToolStripMenuItem
			// 
			this.审核ToolStripMenuItem.Name = "审核ToolStripMenuItem";
			this.审核ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.审核ToolStripMenuItem.Text = "审核";
			this.审核ToolStripMenuItem.Click += new System.EventHandler(this.审核ToolStripMenuItem_Click);
			// 
			// 反审核ToolStripMenuItem
			// 
			this.反审核ToolStripMenuItem.Name = "反审核ToolStripMenuItem";
			this.反审核ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.反审核ToolStripMenuItem.Text = "反审核";
			this.反审核ToolStripMenuItem.Click += new System.EventHandler(this.反审核ToolStripMenuItem_Click);
			// 
			// toolStripSeparator14
			// 
			this.toolStripSeparator14.Name = "toolStripSeparator14";
			this.toolStripSeparator14.Size = new System.Drawing.Size(149, 6);
			// 
			// 作废ToolStripMenuItem
			// 
			this.作废ToolStripMenuItem.Name = "作废ToolStripMenuItem";
			this.作废ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.作废ToolStripMenuItem.Text = "作废";
			this.作废ToolStripMenuItem.Click += new System.EventHandler(this.作废ToolStripMenuItem_Click);
			// 
			// 撤销作废ToolStripMenuItem
			// 
			this.撤销作废ToolStripMenuItem.Name = "撤销作废ToolStripMenuItem";
			this.撤销作废ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.撤销作废ToolStripMenuItem.Text = "撤销作废";
			this.撤销作废ToolStripMenuItem.Click += new System.EventHandler(this.撤销作废ToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
			// 
			// MI_WorkProceBillList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(906, 531);
			this.Controls.Add(this.grdMain);
			this.Controls.Add(this.grdSum);
			this.Controls.Add(this.pPic);
			this.Controls.Add(this.Tool);
			this.Controls.Add(this.grdPrint);
			this.Name = "MI_WorkProceBillList";
			this.Text = "单据列表";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.MI_WorkProceBillList_Load);
			this.pPic.ResumeLayout(false);
			this.pPic.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.Tool.ResumeLayout(false);
			this.Tool.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdPrint)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdSum)).EndInit();
			this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Both timers are created in this container, so Dispose releases them with it.
        /// </summary>
        private IContainer components = null;

		#region 事件方法


        /// <summary>
        /// Runs the reload once and switches itself off first. Refresh, the bill-changed prompt and
        /// timer2 only enable this timer, so the reload happens after their own handler has
        /// returned.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            timer1.Enabled = false;
            initGrid();
            Display();
        }

        private void tc_Click(object sender, System.EventArgs e)
        {
        	this.Close();
        }

        private void sx_Click(object sender, System.EventArgs e)
        {
            timer1.Enabled = true;
        }
        private void dj_Click(object sender, System.EventArgs e)
        {
            Sub_ShowBill();
        }
        private void Sub_ShowBill()
        {
            long id = 0;
            ClsMI_WorkProceBill theBill;
            //------------------------------------------------
            if (this.grdMain.CurrentRow == null) return;
            // Every row-based action keys on the hmainid column of the current row. A zero id
            // stops the action without a message.
            id = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (id == 0) return;
            theBill = new ClsMI_WorkProceBill();
            // The bill is reloaded from storage rather than taken from the grid row, and it opens
            // read-only.
            if (theBill.ShowBill(id, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new MI_WorkProceBill();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.BillReadonly;
                oFrm.BillOld = theBill;
                oFrm.HInnerBillNo = HInnerBillNo;
                oFrm.ShowDialog();
                // Only a change reported by the bill form offers a refresh, and the refresh runs
                // through timer1.
                if (oFrm.BillChange)
                {

                    if (MessageBox.Show("单据列表已经发生变化,是否刷新", "提示",
                        System.Windows.Forms.MessageBoxButtons.OKCancel,
                        System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                    {
                       timer1.Enabled = true;                      
                    }
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
            theBill = null;
        }
        /// <summary>
        /// 得到列号
        /// </summary>
        /// <param name="sCol"></param>
        /// <returns></returns>
        private int Fun_GetCol(string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, this.grdMain);
        }

        private void MI_WorkProceBillList_Load(object sender, System.EventArgs e)
        {
            // A condition dialog is created here so that Display and GraphLine never read a null
            // frmCondition before the first query.
            frmCondition = new frmBillQueryCondition_New();
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;
            // The sum helper must know both grids before Total is called.
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;
            initGrid();
        }

        private void grdMain_DblClick(object sender, System.EventArgs e)
        {
            Sub_ShowBill();
        }
        private void cx_Click(object sender, System.EventArgs e)
        {
            // A new dialog each time means earlier choices come only from what SetCondition loads.
            // Only a Tag of "OK" runs the query.
            frmCondition = new frmBillQueryCondition_New();
            DBUtility.Xt_BaseBillFun.SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }

        private void xz_Click(object sender, System.EventArgs e)
        {
            oFrm = new MI_WorkProceBill();
            oFrm.ShowDialog();
        }

        private void sc_Click(object sender, System.EventArgs e)
        {
            Sub_DeleteBill();
        }
        private void Sub_DeleteBill()
        {
            long id = 0;
            ClsMI_WorkProceBill theBill;
            //--------------------------------------
            if (!ClsPub.Security_Log(ModRightNameEdit, 1, true,ClsPub.CurUserName)) return;

            if (this.grdMain.CurrentRow == null) return;
            id = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (id == 0) return;
            theBill = new ClsMI_WorkProceBill();
            if (theBill.ShowBill(id, ref ClsPub.sExeReturnInfo))
            {

                if (MessageBox.Show("确定要删除当前单据？", "提示",
                    System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                {
                    // A non-empty HChecker marks the bill as approved.
                    if (theBill.omodel.HChecker.Trim() != "")
                    {
                        MessageBox.Show("单据已经审核,不能删除！", "提示");
                        return;
                    }
                    if (!theBill.DeleteBill(theBill.omodel.HInterID, ref ClsPub.sExeReturnInfo))
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                    }
                    else
                    {
                        // The grid is reloaded directly after a delete. Approve, revoke, close,
                        // reopen, void and restore leave the grid as it is.
                        Display();
                    }
                }

            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
        }

        /// <summary>
        /// timer2 is enabled in the designer, so it fires once after the form opens and shows the
        /// query dialog. It is disabled before ShowDialog because the modal loop keeps processing
        /// timer ticks and would open the dialog again.
        /// </summary>
        private void timer2_Tick(object sender, System.EventArgs e)
        {
            timer2.Enabled = false;
            frmCondition = new frmBillQueryCondition_New();
            DBUtility.Xt_BaseBillFun.SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString() == "OK")
            {
                // The first load goes through timer1 as well, so the grid is rebuilt before
                // Display runs.
                timer1.Enabled = true;
            }
        }

        private void bclk_Click(object sender, System.EventArgs e)
        {
            // Widths are saved under this form's name and restored by initGrid on the next load.
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        private void mrlk_Click(object sender, System.EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }
        //以不同颜色显示不同的行
        private void GraphLine()
        {

            int iCol;
            int iCol1;
            string gday;
            long num;
            iCol = Fun_GetCol("hmainid");
            iCol1 = Fun_GetCol("hsubid");
            gday = this.frmCondition.cmbHComplete.Text;
            num = 0;
            DBUtility.Xt_BaseBillFun.GraphLine(this.grdMain, iCol, iCol1, gday, ref num);

            // num is filled by GraphLine through ref and shown as the bill count, while RowCount
            // counts entry rows. With 3 bills of 2, 4 and 1 entries, the labels read "查询出 3 张单据"
            // and "共有 7 条记录".
            this.lbldj.Text = "查询出 " + num.ToString() + " 张单据";
            this.lbljl.Text = "共有 " + this.grdMain.RowCount.ToString() + " 条记录";
        }

        private void sh_Click(object sender, System.EventArgs e)
        {
            Sub_CheckBill();
        }
        /// <summary>
        /// Approval re-reads the bill first, so a grid row that is out of date cannot approve a
        /// bill twice.
        /// </summary>
        private void Sub_CheckBill()
        {
            long id = 0;
            ClsMI_WorkProceBill theBill;
            //--------------------------------------
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true,ClsPub.CurUserName)) return;

            if (this.grdMain.CurrentRow == null) return;
            id = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (id == 0) return;
            theBill = new ClsMI_WorkProceBill();
            if (theBill.ShowBill(id, ref ClsPub.sExeReturnInfo))
            {
                // HChecker is trimmed here, so a checker that is only spaces counts as not
                // approved.
                if (theBill.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }                
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            if (theBill.CheckBill(id, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
            
        }
        /// <summary>
        /// Revoking requires the same right as approving and refuses a bill that has no checker.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            long id = 0;
            ClsMI_WorkProceBill theBill;
            //--------------------------------------
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true,ClsPub.CurUserName)) return;

            if (this.grdMain.CurrentRow == null) return;
            id = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (id == 0) return;
            theBill = new ClsMI_WorkProceBill();
            if (theBill.ShowBill(id, ref ClsPub.sExeReturnInfo))
            {
                if (theBill.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
                
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }

            if (theBill.AbandonCheck(id, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }

        }




        private void qsh_Click(object sender, System.EventArgs e)
        {
            Sub_AbandonCheck();
        }

        /// <summary>
        /// Close and reopen share ModRightNameClose, and void and restore share ModRightNameDelete.
        /// These four actions check no state beforehand and rely on the returned result and
        /// message.
        /// </summary>
        private void Sub_CloseBill()
        {
            long id = 0;
            ClsMI_WorkProceBill theBill;
            //--------------------------------------
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true,ClsPub.CurUserName)) return;

            if (this.grdMain.CurrentRow == null) return;
            id = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (id == 0) return;
            theBill = new ClsMI_WorkProceBill();

            if (theBill.CloseBill(id, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }

        }
        private void Sub_Cancel()
        {
            long id = 0;
            ClsMI_WorkProceBill theBill;
            //--------------------------------------
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true,ClsPub.CurUserName)) return;

            if (this.grdMain.CurrentRow == null) return;
            id = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (id == 0) return;
            theBill = new ClsMI_WorkProceBill();

            if (theBill.CancelClose(id, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }
        private void Sub_Cancelltion()
        {
            long id = 0;
            ClsMI_WorkProceBill theBill;
            //--------------------------------------
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true,ClsPub.CurUserName)) return;

            if (this.grdMain.CurrentRow == null) return;
            id = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (id == 0) return;
            theBill = new ClsMI_WorkProceBill();
            if (theBill.Cancelltion(id, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }


        private void Sub_AbandonCancelltion()
        {
            long id = 0;
            ClsMI_WorkProceBill theBill;
            //--------------------------------------
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true,ClsPub.CurUserName)) return;

            if (this.grdMain.CurrentRow == null) return;
            id = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (id == 0) return;
            theBill = new ClsMI_WorkProceBill();
            if (theBill.AbandonCancelltion(id, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("反作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }
        }
        private void GraphicsGrid()
        {
            DBUtility.Xt_BaseBillFun.GraphicsGrid(this.grdMain);
        }
        #region 报表部分
        private void yl_Click(object sender, System.EventArgs e)
        {
            Gy_OpenTmp OpenTmp = new Gy_OpenTmp();
            // ModName selects which saved print templates the chooser offers.
            OpenTmp.sBillName = ModName;
            OpenTmp.sBillModel = ModCaption;

            OpenTmp.ShowDialog();

            // The preview runs only when the template chooser returned OK, using the template it
            // picked.
            if (OpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(OpenTmp.sOpenTmp);
                Report.PrintPreview(true);
            }
        }
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sOpenTmp);
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, Fun_GetCol("hmainid"));
        }
        #endregion 报表部分
        #endregion





        /// <summary>
        /// This runs on every repaint, so anything added to GraphicsGrid runs that often too.
        /// </summary>
        private void grdMain_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            GraphicsGrid();
        }
//--------------------------归总---------------

        private void Total()
        {
            // With no rows or no columns the sum row is not recomputed. SetGridsum runs before
            // Total.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }
        /// <summary>
        /// The sum grid lies under grdMain and has no scroll bars, so it is recomputed after width
        /// changes to keep its columns lined up.
        /// </summary>
        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }

        /// <summary>
        /// Mouse-up also covers column drags and selection changes that do not raise a width event.
        /// </summary>
        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        private void dc_Click(object sender, System.EventArgs e)
        {
            // The export takes the form caption as its title.
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        private void shc_Click(object sender, EventArgs e)
        {
            // true traces source bills (上查) and false traces follow-up bills (下查), both within the
            // MDI parent.
            ClsPub_BLL.UpBillShow(this.grdMain, true, MdiParent);
        }

        private void xc_Click(object sender, EventArgs e)
        {
            ClsPub_BLL.UpBillShow(this.grdMain, false, MdiParent);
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
    }
}
