using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PlanM
{
	public partial class Sc_ProductionLineList : System.Windows.Forms.Form
	{
		public const string ModName = "生产资源", ModRightName = "Sc_ProductionLine", ModRightNameEdit = "Sc_ProductionLine_Edit",
			ModRightNameCheck = "Sc_ProductionLine_Check", ModRightNameClose = "Sc_ProductionLine_Close", ModRightNameDelete = "Sc_ProductionLine_Delete";
		/// <summary>
		/// Key passed when loading the category tree and its child nodes.
		/// </summary>
		private const string BillName = "Gy_Source";
		/// <summary>
		/// Used both as the queried view and as the name of the returned table.
		/// </summary>
		public string ViewName = "h_v_Sc_ProductionLineList";
		public string ModCaption = "产线MES系统";
		private DAL.ClsSc_WorkStopBill oBill = new DAL.ClsSc_WorkStopBill();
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
		private System.Windows.Forms.Timer timer2;
		private System.Windows.Forms.ToolStripButton sx;
		private System.Windows.Forms.ToolStripButton dj;
		private System.Windows.Forms.ToolStripButton xz;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripButton mrlk;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripButton bclk;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.DataGridView grdMain;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lbljl;
		private System.Windows.Forms.Label lbldj;
		private DataGridView grdPrint;
		private DataGridView grdSum;
		private Pub_Class.ClsGridListSum oSumGrid = new Pub_Class.ClsGridListSum();
		private ToolStripButton dc;
		private SplitContainer splitContainer1;
		private TreeView tv;
		private TreeNode CurNode = new TreeNode();
		private SplitContainer splitContainer3;
		private Button button2;
		private Button button1;
		private Button button5;
		private Button button4;
		private Button button3;
		private Button cmdHWorkShopID;
		private Label label6;
		private TextBox txtHWorkShopID;
		private DateTimePicker dtpHDate;
		private Label label9;
		private ToolStripButton sh;
		private ImageList imageList1;
		private ToolStripButton qsh;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripButton sc;
		/// <summary>
		/// Extra status clause appended to every query, set by the status buttons.
		/// </summary>
		public string HStatus = "";
		public DBUtility.frmBillQueryCondition_New frmCondition;
		private System.ComponentModel.IContainer components = null;
		public string sCondition;
		private gregn6Lib.GridppReport Report;
		public Sc_ProductionLineList()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 窗体设计器生成的代码

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Sc_ProductionLineList));
			System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("项目");
			pPic = new System.Windows.Forms.Panel();
			dtpHDate = new System.Windows.Forms.DateTimePicker();
			label9 = new System.Windows.Forms.Label();
			cmdHWorkShopID = new System.Windows.Forms.Button();
			label6 = new System.Windows.Forms.Label();
			txtHWorkShopID = new System.Windows.Forms.TextBox();
			panel1 = new System.Windows.Forms.Panel();
			lbljl = new System.Windows.Forms.Label();
			lbldj = new System.Windows.Forms.Label();
			lblCaption = new System.Windows.Forms.Label();
			Tool = new System.Windows.Forms.ToolStrip();
			dc = new System.Windows.Forms.ToolStripButton();
			yl = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			cx = new System.Windows.Forms.ToolStripButton();
			sx = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			xz = new System.Windows.Forms.ToolStripButton();
			dj = new System.Windows.Forms.ToolStripButton();
			sc = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			sh = new System.Windows.Forms.ToolStripButton();
			qsh = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			tc = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			mrlk = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			bclk = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			timer1 = new System.Windows.Forms.Timer(components);
			timer2 = new System.Windows.Forms.Timer(components);
			grdMain = new System.Windows.Forms.DataGridView();
			grdPrint = new System.Windows.Forms.DataGridView();
			grdSum = new System.Windows.Forms.DataGridView();
			splitContainer1 = new System.Windows.Forms.SplitContainer();
			tv = new System.Windows.Forms.TreeView();
			splitContainer3 = new System.Windows.Forms.SplitContainer();
			button5 = new System.Windows.Forms.Button();
			button4 = new System.Windows.Forms.Button();
			button3 = new System.Windows.Forms.Button();
			button2 = new System.Windows.Forms.Button();
			button1 = new System.Windows.Forms.Button();
			imageList1 = new System.Windows.Forms.ImageList(components);
			pPic.SuspendLayout();
			panel1.SuspendLayout();
			Tool.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)grdMain).BeginInit();
			((System.ComponentModel.ISupportInitialize)grdPrint).BeginInit();
			((System.ComponentModel.ISupportInitialize)grdSum).BeginInit();
			splitContainer1.Panel1.SuspendLayout();
			splitContainer1.Panel2.SuspendLayout();
			splitContainer1.SuspendLayout();
			splitContainer3.Panel1.SuspendLayout();
			splitContainer3.Panel2.SuspendLayout();
			splitContainer3.SuspendLayout();
			SuspendLayout();
			// 
			// pPic
			// 
			pPic.BackColor = System.Drawing.Color.White;
			pPic.BackgroundImage = (System.Drawing.Image)resources.GetObject("pPic.BackgroundImage");
			pPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			pPic.Controls.Add(dtpHDate);
			pPic.Controls.Add(label9);
			pPic.Controls.Add(cmdHWorkShopID);
			pPic.Controls.Add(label6);
			pPic.Controls.Add(txtHWorkShopID);
			pPic.Controls.Add(panel1);
			pPic.Controls.Add(lblCaption);
			pPic.Dock = System.Windows.Forms.DockStyle.Top;
			pPic.Location = new System.Drawing.Point(0, 50);
			pPic.Name = "pPic";
			pPic.Size = new System.Drawing.Size(906, 53);
			pPic.TabIndex = 15;
			// 
			// dtpHDate
			// 
			dtpHDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			dtpHDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			dtpHDate.Location = new System.Drawing.Point(526, 13);
			dtpHDate.Name = "dtpHDate";
			dtpHDate.Size = new System.Drawing.Size(184, 21);
			dtpHDate.TabIndex = 295;
			// 
			// label9
			// 
			label9.AutoSize = true;
			label9.BackColor = System.Drawing.Color.Transparent;
			label9.ForeColor = System.Drawing.Color.Black;
			label9.Location = new System.Drawing.Point(456, 16);
			label9.Name = "label9";
			label9.Size = new System.Drawing.Size(53, 12);
			label9.TabIndex = 294;
			label9.Text = "结束日期";
			// 
			// cmdHWorkShopID
			// 
			cmdHWorkShopID.BackColor = System.Drawing.Color.Transparent;
			cmdHWorkShopID.Image = (System.Drawing.Image)resources.GetObject("cmdHWorkShopID.Image");
			cmdHWorkShopID.ImageAlign = System.Drawing.ContentAlignment.TopRight;
			cmdHWorkShopID.Location = new System.Drawing.Point(415, 12);
			cmdHWorkShopID.Name = "cmdHWorkShopID";
			cmdHWorkShopID.Size = new System.Drawing.Size(22, 22);
			cmdHWorkShopID.TabIndex = 293;
			cmdHWorkShopID.UseVisualStyleBackColor = false;
			cmdHWorkShopID.Click += new System.EventHandler(cmdHWorkShopID_Click);
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.BackColor = System.Drawing.Color.Transparent;
			label6.ForeColor = System.Drawing.Color.Black;
			label6.Location = new System.Drawing.Point(181, 16);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(53, 12);
			label6.TabIndex = 291;
			label6.Text = "生产车间";
			// 
			// txtHWorkShopID
			// 
			txtHWorkShopID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			txtHWorkShopID.Location = new System.Drawing.Point(252, 12);
			txtHWorkShopID.Name = "txtHWorkShopID";
			txtHWorkShopID.Size = new System.Drawing.Size(166, 21);
			txtHWorkShopID.TabIndex = 292;
			txtHWorkShopID.Tag = "0";
			txtHWorkShopID.TextChanged += new System.EventHandler(txtHWorkShopID_TextChanged);
			// 
			// panel1
			// 
			panel1.Controls.Add(lbljl);
			panel1.Controls.Add(lbldj);
			panel1.Dock = System.Windows.Forms.DockStyle.Right;
			panel1.Location = new System.Drawing.Point(692, 0);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(214, 53);
			panel1.TabIndex = 7;
			// 
			// lbljl
			// 
			lbljl.AutoSize = true;
			lbljl.Location = new System.Drawing.Point(24, 30);
			lbljl.Name = "lbljl";
			lbljl.Size = new System.Drawing.Size(11, 12);
			lbljl.TabIndex = 1;
			lbljl.Text = " ";
			// 
			// lbldj
			// 
			lbldj.AutoSize = true;
			lbldj.Location = new System.Drawing.Point(24, 12);
			lbldj.Name = "lbldj";
			lbldj.Size = new System.Drawing.Size(0, 12);
			lbldj.TabIndex = 0;
			// 
			// lblCaption
			// 
			lblCaption.AutoSize = true;
			lblCaption.BackColor = System.Drawing.Color.Transparent;
			lblCaption.Cursor = System.Windows.Forms.Cursors.No;
			lblCaption.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			lblCaption.Location = new System.Drawing.Point(12, 15);
			lblCaption.Name = "lblCaption";
			lblCaption.Size = new System.Drawing.Size(98, 21);
			lblCaption.TabIndex = 4;
			lblCaption.Text = "单据列表";
			lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Tool
			// 
			Tool.AutoSize = false;
			Tool.BackgroundImage = (System.Drawing.Image)resources.GetObject("Tool.BackgroundImage");
			Tool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			Tool.ImageScalingSize = new System.Drawing.Size(22, 22);
			Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				dc,
				yl,
				toolStripSeparator2,
				cx,
				sx,
				toolStripSeparator1,
				xz,
				dj,
				sc,
				toolStripSeparator5,
				sh,
				qsh,
				toolStripSeparator4,
				tc,
				toolStripSeparator3,
				toolStripSeparator9,
				mrlk,
				toolStripSeparator7,
				bclk,
				toolStripSeparator8});
			Tool.Location = new System.Drawing.Point(0, 0);
			Tool.Name = "Tool";
			Tool.Padding = new System.Windows.Forms.Padding(0);
			Tool.Size = new System.Drawing.Size(906, 50);
			Tool.Stretch = true;
			Tool.TabIndex = 16;
			Tool.Text = "toolStrip1";
			// 
			// dc
			// 
			dc.AutoSize = false;
			dc.Image = (System.Drawing.Image)resources.GetObject("dc.Image");
			dc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			dc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			dc.ImageTransparentColor = System.Drawing.Color.White;
			dc.Name = "dc";
			dc.Size = new System.Drawing.Size(36, 47);
			dc.Text = "引出";
			dc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			dc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			dc.Click += new System.EventHandler(dc_Click);
			// 
			// yl
			// 
			yl.AutoSize = false;
			yl.Image = (System.Drawing.Image)resources.GetObject("yl.Image");
			yl.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			yl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			yl.ImageTransparentColor = System.Drawing.Color.Magenta;
			yl.Name = "yl";
			yl.Size = new System.Drawing.Size(36, 47);
			yl.Text = "预览";
			yl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			yl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			yl.Click += new System.EventHandler(yl_Click);
			// 
			// toolStripSeparator2
			// 
			toolStripSeparator2.Name = "toolStripSeparator2";
			toolStripSeparator2.Size = new System.Drawing.Size(6, 50);
			// 
			// cx
			// 
			cx.AutoSize = false;
			cx.Image = (System.Drawing.Image)resources.GetObject("cx.Image");
			cx.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			cx.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			cx.ImageTransparentColor = System.Drawing.Color.White;
			cx.Name = "cx";
			cx.Size = new System.Drawing.Size(36, 47);
			cx.Text = "查询";
			cx.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			cx.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			cx.Visible = false;
			cx.Click += new System.EventHandler(cx_Click);
			// 
			// sx
			// 
			sx.AutoSize = false;
			sx.Image = (System.Drawing.Image)resources.GetObject("sx.Image");
			sx.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			sx.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			sx.ImageTransparentColor = System.Drawing.Color.Magenta;
			sx.Name = "sx";
			sx.Size = new System.Drawing.Size(36, 47);
			sx.Text = "刷新";
			sx.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			sx.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			sx.Click += new System.EventHandler(sx_Click);
			// 
			// toolStripSeparator1
			// 
			toolStripSeparator1.Name = "toolStripSeparator1";
			toolStripSeparator1.Size = new System.Drawing.Size(6, 50);
			// 
			// xz
			// 
			xz.AutoSize = false;
			xz.Image = (System.Drawing.Image)resources.GetObject("xz.Image");
			xz.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			xz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			xz.ImageTransparentColor = System.Drawing.Color.Magenta;
			xz.Name = "xz";
			xz.Size = new System.Drawing.Size(36, 47);
			xz.Text = "开工";
			xz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			xz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			xz.Click += new System.EventHandler(xz_Click);
			// 
			// dj
			// 
			dj.AutoSize = false;
			dj.Image = (System.Drawing.Image)resources.GetObject("dj.Image");
			dj.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			dj.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			dj.ImageTransparentColor = System.Drawing.Color.White;
			dj.Name = "dj";
			dj.Size = new System.Drawing.Size(36, 47);
			dj.Text = "完工";
			dj.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			dj.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			dj.Click += new System.EventHandler(dj_Click);
			// 
			// sc
			// 
			sc.AutoSize = false;
			sc.Image = (System.Drawing.Image)resources.GetObject("sc.Image");
			sc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			sc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			sc.ImageTransparentColor = System.Drawing.Color.Magenta;
			sc.Name = "sc";
			sc.Size = new System.Drawing.Size(36, 47);
			sc.Text = "挂起";
			sc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			sc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			sc.Click += new System.EventHandler(sc_Click);
			// 
			// toolStripSeparator5
			// 
			toolStripSeparator5.Name = "toolStripSeparator5";
			toolStripSeparator5.Size = new System.Drawing.Size(6, 50);
			toolStripSeparator5.Visible = false;
			// 
			// sh
			// 
			sh.AutoSize = false;
			sh.Image = (System.Drawing.Image)resources.GetObject("sh.Image");
			sh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			sh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			sh.ImageTransparentColor = System.Drawing.Color.Magenta;
			sh.Name = "sh";
			sh.Size = new System.Drawing.Size(36, 47);
			sh.Text = "审核";
			sh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			sh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			sh.Visible = false;
			sh.Click += new System.EventHandler(sh_Click);
			// 
			// qsh
			// 
			qsh.AutoSize = false;
			qsh.Image = (System.Drawing.Image)resources.GetObject("qsh.Image");
			qsh.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			qsh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			qsh.ImageTransparentColor = System.Drawing.Color.Magenta;
			qsh.Name = "qsh";
			qsh.Size = new System.Drawing.Size(36, 47);
			qsh.Text = "反审";
			qsh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			qsh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			qsh.Visible = false;
			qsh.Click += new System.EventHandler(qsh_Click);
			// 
			// toolStripSeparator4
			// 
			toolStripSeparator4.Name = "toolStripSeparator4";
			toolStripSeparator4.Size = new System.Drawing.Size(6, 50);
			// 
			// tc
			// 
			tc.AutoSize = false;
			tc.Image = (System.Drawing.Image)resources.GetObject("tc.Image");
			tc.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			tc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			tc.ImageTransparentColor = System.Drawing.Color.White;
			tc.Name = "tc";
			tc.Size = new System.Drawing.Size(36, 47);
			tc.Text = "退出";
			tc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			tc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			tc.Click += new System.EventHandler(tc_Click);
			// 
			// toolStripSeparator3
			// 
			toolStripSeparator3.Name = "toolStripSeparator3";
			toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
			// 
			// toolStripSeparator9
			// 
			toolStripSeparator9.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			toolStripSeparator9.Name = "toolStripSeparator9";
			toolStripSeparator9.Size = new System.Drawing.Size(6, 50);
			// 
			// mrlk
			// 
			mrlk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			mrlk.Image = (System.Drawing.Image)resources.GetObject("mrlk.Image");
			mrlk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			mrlk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			mrlk.ImageTransparentColor = System.Drawing.Color.White;
			mrlk.Name = "mrlk";
			mrlk.Size = new System.Drawing.Size(60, 47);
			mrlk.Text = "默认列宽";
			mrlk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			mrlk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			mrlk.Click += new System.EventHandler(mrlk_Click);
			// 
			// toolStripSeparator7
			// 
			toolStripSeparator7.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			toolStripSeparator7.Name = "toolStripSeparator7";
			toolStripSeparator7.Size = new System.Drawing.Size(6, 50);
			// 
			// bclk
			// 
			bclk.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			bclk.Image = (System.Drawing.Image)resources.GetObject("bclk.Image");
			bclk.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			bclk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			bclk.ImageTransparentColor = System.Drawing.Color.White;
			bclk.Name = "bclk";
			bclk.Size = new System.Drawing.Size(60, 47);
			bclk.Text = "保存列宽";
			bclk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			bclk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			bclk.Click += new System.EventHandler(bclk_Click);
			// 
			// toolStripSeparator8
			// 
			toolStripSeparator8.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			toolStripSeparator8.Name = "toolStripSeparator8";
			toolStripSeparator8.Size = new System.Drawing.Size(6, 50);
			// 
			// timer1
			// 
			timer1.Tick += new System.EventHandler(timer1_Tick);
			// 
			// timer2
			// 
			timer2.Enabled = true;
			timer2.Tick += new System.EventHandler(timer2_Tick);
			// 
			// grdMain
			// 
			grdMain.AllowUserToAddRows = false;
			grdMain.AllowUserToDeleteRows = false;
			grdMain.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
			grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
			grdMain.Location = new System.Drawing.Point(0, 0);
			grdMain.Name = "grdMain";
			grdMain.ReadOnly = true;
			grdMain.RowTemplate.Height = 23;
			grdMain.Size = new System.Drawing.Size(749, 380);
			grdMain.TabIndex = 19;
			grdMain.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(grdMain_CellMouseUp);
			grdMain.DoubleClick += new System.EventHandler(grdMain_DblClick);
			grdMain.Paint += new System.Windows.Forms.PaintEventHandler(grdMain_Paint);
			grdMain.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(grdMain_ColumnWidthChanged);
			// 
			// grdPrint
			// 
			grdPrint.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			grdPrint.Location = new System.Drawing.Point(772, 146);
			grdPrint.Name = "grdPrint";
			grdPrint.RowTemplate.Height = 23;
			grdPrint.Size = new System.Drawing.Size(25, 24);
			grdPrint.TabIndex = 8;
			grdPrint.Visible = false;
			// 
			// grdSum
			// 
			grdSum.AllowUserToAddRows = false;
			grdSum.AllowUserToDeleteRows = false;
			grdSum.BackgroundColor = System.Drawing.SystemColors.Control;
			grdSum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			grdSum.Dock = System.Windows.Forms.DockStyle.Bottom;
			grdSum.Location = new System.Drawing.Point(0, 512);
			grdSum.Name = "grdSum";
			grdSum.ReadOnly = true;
			grdSum.RowTemplate.Height = 23;
			grdSum.ScrollBars = System.Windows.Forms.ScrollBars.None;
			grdSum.Size = new System.Drawing.Size(906, 19);
			grdSum.TabIndex = 47;
			// 
			// splitContainer1
			// 
			splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			splitContainer1.Location = new System.Drawing.Point(0, 103);
			splitContainer1.Name = "splitContainer1";
			splitContainer1.Panel1.Controls.Add(tv);
			splitContainer1.Panel2.Controls.Add(splitContainer3);
			splitContainer1.Size = new System.Drawing.Size(906, 409);
			splitContainer1.SplitterDistance = 153;
			splitContainer1.TabIndex = 48;
			// 
			// tv
			// 
			tv.BackColor = System.Drawing.Color.White;
			tv.Dock = System.Windows.Forms.DockStyle.Fill;
			tv.ForeColor = System.Drawing.Color.Black;
			tv.Indent = 18;
			tv.ItemHeight = 18;
			tv.LineColor = System.Drawing.Color.Navy;
			tv.Location = new System.Drawing.Point(0, 0);
			tv.Name = "tv";
			treeNode1.ForeColor = System.Drawing.Color.Black;
			treeNode1.Name = "tjbb";
			treeNode1.NodeFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			treeNode1.StateImageKey = "文件夹1.ico";
			treeNode1.Text = "项目";
			tv.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
				treeNode1});
			tv.Size = new System.Drawing.Size(153, 409);
			tv.TabIndex = 18;
			tv.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(tv_NodeMouseClick);
			// 
			// splitContainer3
			// 
			splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
			splitContainer3.Location = new System.Drawing.Point(0, 0);
			splitContainer3.Name = "splitContainer3";
			splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
			splitContainer3.Panel1.Controls.Add(button5);
			splitContainer3.Panel1.Controls.Add(button4);
			splitContainer3.Panel1.Controls.Add(button3);
			splitContainer3.Panel1.Controls.Add(button2);
			splitContainer3.Panel1.Controls.Add(button1);
			splitContainer3.Panel2.Controls.Add(grdMain);
			splitContainer3.Size = new System.Drawing.Size(749, 409);
			splitContainer3.SplitterDistance = 25;
			splitContainer3.TabIndex = 20;
			// 
			// button5
			// 
			button5.Location = new System.Drawing.Point(418, 7);
			button5.Name = "button5";
			button5.Size = new System.Drawing.Size(75, 23);
			button5.TabIndex = 4;
			button5.Text = "全部";
			button5.UseVisualStyleBackColor = true;
			button5.Click += new System.EventHandler(button5_Click);
			// 
			// button4
			// 
			button4.Location = new System.Drawing.Point(318, 7);
			button4.Name = "button4";
			button4.Size = new System.Drawing.Size(75, 23);
			button4.TabIndex = 3;
			button4.Text = "挂起中";
			button4.UseVisualStyleBackColor = true;
			button4.Click += new System.EventHandler(button4_Click);
			// 
			// button3
			// 
			button3.Location = new System.Drawing.Point(217, 7);
			button3.Name = "button3";
			button3.Size = new System.Drawing.Size(75, 23);
			button3.TabIndex = 2;
			button3.Text = "已完工";
			button3.UseVisualStyleBackColor = true;
			button3.Click += new System.EventHandler(button3_Click);
			// 
			// button2
			// 
			button2.Location = new System.Drawing.Point(115, 7);
			button2.Name = "button2";
			button2.Size = new System.Drawing.Size(75, 23);
			button2.TabIndex = 1;
			button2.Text = "生产中";
			button2.UseVisualStyleBackColor = true;
			button2.Click += new System.EventHandler(button2_Click);
			// 
			// button1
			// 
			button1.Location = new System.Drawing.Point(14, 7);
			button1.Name = "button1";
			button1.Size = new System.Drawing.Size(75, 23);
			button1.TabIndex = 0;
			button1.Text = "待开工";
			button1.UseVisualStyleBackColor = true;
			button1.Click += new System.EventHandler(button1_Click);
			// 
			// imageList1
			// 
			imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList1.ImageStream");
			imageList1.TransparentColor = System.Drawing.Color.Transparent;
			imageList1.Images.SetKeyName(0, "文件夹.bmp");
			imageList1.Images.SetKeyName(1, "文件夹2.bmp");
			// 
			// Sc_ProductionLineList
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(906, 531);
			Controls.Add(splitContainer1);
			Controls.Add(grdSum);
			Controls.Add(pPic);
			Controls.Add(Tool);
			Controls.Add(grdPrint);
			Name = "Sc_ProductionLineList";
			Text = "单据列表";
			WindowState = System.Windows.Forms.FormWindowState.Maximized;
			Load += new System.EventHandler(Sc_ProductionLineList_Load);
			pPic.ResumeLayout(false);
			pPic.PerformLayout();
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			Tool.ResumeLayout(false);
			Tool.PerformLayout();
			((System.ComponentModel.ISupportInitialize)grdMain).EndInit();
			((System.ComponentModel.ISupportInitialize)grdPrint).EndInit();
			((System.ComponentModel.ISupportInitialize)grdSum).EndInit();
			splitContainer1.Panel1.ResumeLayout(false);
			splitContainer1.Panel2.ResumeLayout(false);
			splitContainer1.ResumeLayout(false);
			splitContainer3.Panel1.ResumeLayout(false);
			splitContainer3.Panel2.ResumeLayout(false);
			splitContainer3.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion

		private void initGrid()
		{
			DBUtility.Xt_BaseBillFun.initGridList(grdMain, Name);
		}

		//列表显示数据,条件过滤
		private void Display()
		{
			SQLHelper.ClsCN oDataBase = new SQLHelper.ClsCN();
			DataSet ods = new DataSet();
			string sSql = "";
			string sConHDate = "";
			// Tag is "0" whenever no workshop is chosen, and then only the date filter applies.
			if (Pub_Class.ClsPub.isLong(txtHWorkShopID.Tag) != 0)
			{
				// Rows are kept up to and including the picker's date, compared as the picker's
				// short-format text.
				sConHDate = $" and 日期<='{dtpHDate.Text}' and HDeptID={Pub_Class.ClsPub.isLong(txtHWorkShopID.Tag)}";
			}
			else
			{
				sConHDate = " and 日期<='" + dtpHDate.Text + "' ";
			}
			// sCondition is placed directly after the view name, so it must begin with its own
			// where clause. Without it, "where 1=1" lets the " and" filters follow unchanged.
			if (Pub_Class.ClsPub.isStrNull(sCondition) != "")
				sSql = "Select * from " + ViewName + sCondition + sConHDate + HStatus + " order by 日期  ";
			else
				sSql = "Select * from " + ViewName + " where 1=1 " + sConHDate + HStatus + " order by 日期  ";
			ods = oDataBase.RunProcReturn(sSql, ViewName, ref Pub_Class.ClsPub.sExeReturnInfo);
			// On a null result the grid keeps whatever it showed before.
			if (ods == null)
			{
				MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + Pub_Class.ClsPub.sExeReturnInfo);
				return;
			}
			// Frozen columns are released before the data source is replaced.
			DBUtility.Xt_BaseBillFun.CancelFrozenCol(grdMain);
			grdMain.DataSource = ods.Tables[0].DefaultView;

			string sTotal = "";
			sTotal = DBUtility.Gy_BaseFun.GetTotalCols(ods);

			// GetTotalCols returns the names of the total columns as one comma-separated string.
			// An empty result yields one empty name.
			string[] sSumcol = sTotal.Split(Convert.ToChar(","));
			oSumGrid.BuildTotalCols(sSumcol);
			// frmCondition is created in Load, so Display depends on Load having run. cx_Click
			// replaces it with a fresh instance each time.
			int iFrozenCol = Pub_Class.ClsPub.isInt(frmCondition.txtFrozenCol.Text);
			string strControlState = frmCondition.cmbHComplete.Text;

			DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, Name, strControlState, iFrozenCol);
			GraphLine();
			Total();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Disabling first makes each enable produce exactly one reload. sx_Click re-enables it
			// for a manual refresh.
			timer1.Enabled = false;
			initGrid();
			Display();
		}

		private void tc_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void sx_Click(object sender, System.EventArgs e)
		{
			timer1.Enabled = true;
		}

		private void dj_Click(object sender, System.EventArgs e)
		{
			long lHInterid = 0;
			if (grdMain.CurrentRow == null) return;
			// A missing or non-numeric hmainid reads as 0, and the action is then abandoned.
			lHInterid = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
			if (lHInterid == 0) return;
			SQLHelper.ClsCN oDataBase = new SQLHelper.ClsCN();
			string status = "";
			status = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("状态")].Value);
			if (status == "生产中")
			{
				// Completing is allowed only from 生产中 and writes status 3 with the end time. Other
				// states only show a message.
				oDataBase.RunProc("update Sc_ICMOBillStatus_Tmp set HEndDate=GETDATE(),HICMOStatus=3 where HInterID= " + lHInterid);
				grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("状态")].Value = "已完工";
			}
			else if (status == "已完工")
			{
				MessageBox.Show("此任务已完工，不允许重复完工！");
			}
			else if (status == "待开工")
			{
				MessageBox.Show("此任务未开工，不允许完工！");
			}
			else if (status == "挂起中")
			{
				MessageBox.Show("此任务挂起中，不允许完工！");
			}
		}

		private void Sub_ShowBill()
		{
			long lHInterid = 0;
			if (grdMain.CurrentRow == null) return;
			lHInterid = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
			if (lHInterid == 0) return;
			Kanban.Sc_ProductionLineKB frmKB = new Kanban.Sc_ProductionLineKB();
			frmKB.lblJHH.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("任务单号")].Value);
			frmKB.lblGGXH.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("规格型号")].Value);
			frmKB.lblMBS.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("当日计划")].Value);
			frmKB.lblZJHS.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("计划数量")].Value);
			frmKB.lblZBLS.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("不良数量")].Value);
			frmKB.lblBZ.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("备注")].Value);
			frmKB.lblCP.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("物料名称")].Value);
			frmKB.lblSJS.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("当日完工")].Value);
			frmKB.lblLJS.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("汇报数量")].Value);
			// Defect rate is defects divided by reported quantity, shown as a raw fraction: 5
			// defects of 200 reported shows 0.025.
			double dHBSL = Pub_Class.ClsPub.isDoule(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("汇报数量")].Value);
			frmKB.lblZBLL.Text = dHBSL == 0 ? "" : Pub_Class.ClsPub.isStrNull(Pub_Class.ClsPub.isDoule(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("不良数量")].Value) / dHBSL);
			frmKB.ShowDialog();
			frmKB.Dispose();
		}

		private int Fun_GetCol(string sCol)
		{
			return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
		}

		private void Sc_ProductionLineList_Load(object sender, System.EventArgs e)
		{
			frmCondition = new DBUtility.frmBillQueryCondition_New();
			LoadTree();
			Text = ModCaption;
			lblCaption.Text = ModCaption;
			oSumGrid.ogrdMain = grdMain;
			oSumGrid.oGridsum = grdSum;
			initGrid();
		}

		private void grdMain_DblClick(object sender, System.EventArgs e)
		{
			Sub_ShowBill();
		}

		private void cx_Click(object sender, System.EventArgs e)
		{
			frmCondition = new DBUtility.frmBillQueryCondition_New();
			SetCondition(frmCondition, ViewName, Name);
			frmCondition.ShowDialog();
			// SetCondition clears Tag, so only a dialog that sets "OK" triggers a reload.
			if (frmCondition.Tag.ToString() == "OK")
			{
				Display();
			}
		}

		/// <summary>
		/// The parameters hide the fields of the same names, so the values passed in are what reach
		/// the dialog.
		/// </summary>
		public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition, string ViewName, string Name)
		{
			frmCondition.Tag = "";
			frmCondition.ViewName = ViewName;
			frmCondition.ModName = Name;
		}

		private void xz_Click(object sender, System.EventArgs e)
		{
			long lHInterid = 0;
			if (grdMain.CurrentRow == null) return;
			lHInterid = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
			if (lHInterid == 0) return;
			SQLHelper.ClsCN oDataBase = new SQLHelper.ClsCN();
			string status = "";
			status = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("状态")].Value);
			if (status == "生产中")
			{
				MessageBox.Show("此任务已经处于生产中，不允许重复开工！");
			}
			else if (status == "已完工")
			{
				MessageBox.Show("此任务已完工，不允许开工！");
			}
			else if (status == "待开工")
			{
				// Starting is allowed only from 待开工 or 挂起中 and writes status 1 with the begin
				// time.
				oDataBase.RunProc("update Sc_ICMOBillStatus_Tmp set HBeginDate=GETDATE(),HICMOStatus=1 where HInterID= " + lHInterid);
				// The cell is changed locally so the next button press sees the new status without
				// reloading the list.
				grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("状态")].Value = "生产中";
			}
			else if (status == "挂起中")
			{
				// Resuming from suspension resets HBeginDate to now, the same as a first start,
				// and sets status back to 1.
				oDataBase.RunProc("update Sc_ICMOBillStatus_Tmp set HBeginDate=GETDATE(),HICMOStatus=1 where HInterID= " + lHInterid);
				// Only the most recent pause record of this task (highest HInterID with this
				// source ID) gets its end date. Earlier pauses keep theirs, so each suspend and
				// resume pair closes exactly one record.
				oDataBase.RunProc("update a set a.HEndDate=getdate() from (select top 1 * from Sc_ICMOPauseBillMain a where HSourceInterID="+ lHInterid + " order by HInterID desc) as a");
				grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("状态")].Value = "生产中";
			}
		}

		private void sc_Click(object sender, System.EventArgs e)
		{
			long lHInterid = 0;
			if (grdMain.CurrentRow == null) return;
			lHInterid = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
			if (lHInterid == 0) return;
			string status = "";
			status = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("状态")].Value);
			if (status == "生产中")
			{
				Sc_MESHang openTmp = new Sc_MESHang();
				openTmp.txtHICMOBillNo.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("任务单号")].Value);
				openTmp.HSourceInterID = lHInterid;
				openTmp.txtHSplitNO.Text = Pub_Class.ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("拆分号")].Value);
				// The row shows 挂起中 only when the dialog recorded the pause (OK); 取消 leaves it as it was.
				if (openTmp.ShowDialog() == DialogResult.OK)
					grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("状态")].Value = "挂起中";
			}
			else if (status == "已完工")
			{
				MessageBox.Show("此任务已完工，不允许挂起！");
			}
			else if (status == "待开工")
			{
				MessageBox.Show("此任务未开工，不允许挂起！");
			}
			else if (status == "挂起中")
			{
				MessageBox.Show("此任务挂起中，不允许重复挂起！");
			}
		}

		private void timer2_Tick(object sender, EventArgs e)
		{
			// timer2 is enabled at design time and fires once. It hands the first load to timer1,
			// so the grid fills after the form is shown rather than inside Load.
			timer2.Enabled = false;
			timer1.Enabled = true;
		}

		private void bclk_Click(object sender, EventArgs e)
		{
			DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, Name);
		}

		private void mrlk_Click(object sender, EventArgs e)
		{
			DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, Name);
		}

		private void GraphLine()
		{
			int iTagCol = Fun_GetCol("hmainid");
			int iCol = Fun_GetCol("hsubid");
			string strControlState = frmCondition.cmbHComplete.Text;
			long lbillCount = 0;
			DBUtility.Xt_BaseBillFun.GraphLine(grdMain, iTagCol, iCol, strControlState, ref lbillCount);
			lbldj.Text = "查询出 " + lbillCount.ToString() + " 张单据";
			lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
		}

		private void sh_Click(object sender, EventArgs e)
		{
		}

		private void qsh_Click(object sender, EventArgs e)
		{
		}

		private void GraphicsGrid()
		{
			DBUtility.Xt_BaseBillFun.GraphicsGrid(grdMain);
		}

		private void yl_Click(object sender, EventArgs e)
		{
			BLL.Gy_OpenTmp oOpentmp = new BLL.Gy_OpenTmp();
			oOpentmp.sBillName = ModName;
			oOpentmp.sBillModel = ModCaption;
			oOpentmp.ShowDialog();
			if (oOpentmp.OKTag == Pub_Class.ClsPub.Enum_OKTag.OK)
			{
				Sub_SetReport(oOpentmp.sOpenTmp);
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
			BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, Fun_GetCol("HMaterID"));
		}

		private void grdMain_Paint(object sender, PaintEventArgs e)
		{
			// GraphicsGrid runs on every repaint of the grid.
			GraphicsGrid();
		}

		#region 合计
		private void Total()
		{
			// Totals are skipped when the grid has no rows or no columns.
			if (grdMain.Rows.Count <= 0 || grdMain.ColumnCount <= 0)
			{
			}
			else
			{
				oSumGrid.SetGridsum();
				oSumGrid.Total();
			}
		}
		#endregion

		private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			Total();
		}

		private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
		{
			Total();
		}

		private void dc_Click(object sender, EventArgs e)
		{
			DBUtility.Gy_BaseFun.DataToExcel(Text, grdMain);
		}

		private void cmdHWorkShopID_Click(object sender, EventArgs e)
		{
			DAL.ClsK3_Department_View cls = new DAL.ClsK3_Department_View();
			if (cls.RefreshView() == true)
			{
				txtHWorkShopID.Text = cls.oModel.HName;
				// The department's ID is kept in Tag as text, and Display parses it back to a
				// number.
				txtHWorkShopID.Tag = cls.oModel.HItemID.ToString();
			}
			else
			{
				txtHWorkShopID.Text = "";
			}
		}

		private void txtHWorkShopID_TextChanged(object sender, EventArgs e)
		{
			if (txtHWorkShopID.Text.Trim() == "")
			{
				// Clearing the text drops the stored workshop ID, so a stale ID cannot keep
				// filtering. A cancelled picker clears the text and reaches this path.
				txtHWorkShopID.Tag = "0";
			}
		}

		private void LoadAllNodes(TreeNode sNode)
		{
			DBUtility.Gy_BaseFun.LoadAllNodes(sNode, BillName);
		}

		private void LoadTree()
		{
			DBUtility.Gy_BaseFun.LoadTree(tv, imageList1, ModName, BillName);
		}

		private void tv_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			CurNode = e.Node;
			if (CurNode != null)
			{
				// Children are loaded on first click only. A node that already has children is not
				// reloaded.
				if (CurNode.Nodes.Count == 0) LoadAllNodes(CurNode);
				FindRow(CurNode.Text);
			}
		}

		private void FindRow(string sCode)
		{
			// FindRow rewrites sCondition from the node text, and the new filter replaces the
			// previous one.
			DBUtility.Gy_BaseFun.FindRow(sCode, ModName, ref sCondition);

			Display();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			// HStatus is appended after the date filter, so it must start with " and". Empty means
			// all states.
			HStatus = " and 状态='待开工' ";
			Display();
		}

		private void button2_Click(object sender, EventArgs e)
		{
			HStatus = " and 状态='生产中' ";
			Display();
		}

		private void button3_Click(object sender, EventArgs e)
		{
			HStatus = " and 状态='已完工' ";
			Display();
		}

		private void button4_Click(object sender, EventArgs e)
		{
			HStatus = " and 状态='挂起中' ";
			Display();
		}

		private void button5_Click(object sender, EventArgs e)
		{
			HStatus = "";
			Display();
		}
	}
}
