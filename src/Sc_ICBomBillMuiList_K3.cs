using System; 
using System.Drawing; 
using System.Windows.Forms; 
using System.Data;
using System.Data.OleDb;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.Util;
using Pub_Class;

 
namespace PlanM
{
	/// <summary>
	/// Planning screen that expands one BOM into its top product (grdMain) and its multi-level
	/// parts list (grdSub). The left side shows either the BOM group tree with its BOMs (grdTree)
	/// or the search results. HBomID is the key both grids load from.
	/// </summary>
	public class Sc_ICBomBillMuiList_K3: System.Windows.Forms.Form
	{
        private int HItemIDCol = 0;
        private int HNumberCol = 0;
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        private const string ViewName = "h_v_Sc_ICBomBillMuiList_K3";
        private const string ModName = "BOM多级展开";
        public const string ModRightName = "KF_ICInventory_K3";//查看权限
        public const string ModRightNameEdit = "KF_ICInventory_K3_Edit";//修改权限
        public const string ModRightNameCheck = "KF_ICInventory_K3_Check";//审核权限

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripButton yl;
        private System.Windows.Forms.ToolStripButton tc;
        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton mrlk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton bclk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.TabControl stTab;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton wl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton cx;
        private System.Windows.Forms.ToolStripButton xs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStripButton Bom;
        private System.Windows.Forms.ToolStripButton gy;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.TextBox txtHModel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtHPicNo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtHNumber;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtHName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TreeView tv;
        private System.Windows.Forms.DataGridView grdTree;
        private System.Windows.Forms.DataGridView grdSub;
        private System.Windows.Forms.DataGridView grdMain;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton xg;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton pd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripButton gylx;

        public long HItemID;
        public long HItemGroupID;
        public Gy_ICBomBill_K3 oFrm;
        /// <summary>
        /// Starts as a blank node, so its Name is empty and DisplayTree queries parent 0 until the
        /// user clicks a node.
        /// </summary>
        private System.Windows.Forms.TreeNode CurNode = new System.Windows.Forms.TreeNode();

		public Sc_ICBomBillMuiList_K3()
		{
			InitializeComponent();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Sc_ICBomBillMuiList_K3));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("项目");
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.yl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.wl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cx = new System.Windows.Forms.ToolStripButton();
            this.xs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.gy = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.xg = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.Bom = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mrlk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.bclk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tc = new System.Windows.Forms.ToolStripButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grdTree = new System.Windows.Forms.DataGridView();
            this.tv = new System.Windows.Forms.TreeView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.stTab = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.grdSub = new System.Windows.Forms.DataGridView();
            this.grdMain = new System.Windows.Forms.DataGridView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cmdOK = new System.Windows.Forms.Button();
            this.txtHModel = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHPicNo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtHNumber = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtHName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pd = new System.Windows.Forms.ToolStripButton();
            this.gylx = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolBar.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdTree)).BeginInit();
            this.panel1.SuspendLayout();
            this.stTab.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSub)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBar
            // 
            this.ToolBar.AutoSize = false;
            this.ToolBar.BackColor = System.Drawing.SystemColors.Control;
            this.ToolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolBar.BackgroundImage")));
            this.ToolBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolBar.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.yl,
            this.toolStripSeparator6,
            this.wl,
            this.toolStripSeparator2,
            this.cx,
            this.xs,
            this.toolStripSeparator5,
            this.gy,
            this.toolStripSeparator1,
            this.xg,
            this.Bom,
            this.toolStripSeparator10,
            this.gylx,
            this.toolStripSeparator4,
            this.pd,
            this.toolStripSeparator3,
            this.toolStripSeparator8,
            this.mrlk,
            this.toolStripSeparator7,
            this.bclk,
            this.toolStripSeparator9,
            this.tc});
            this.ToolBar.Location = new System.Drawing.Point(0, 0);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.Padding = new System.Windows.Forms.Padding(0);
            this.ToolBar.Size = new System.Drawing.Size(1012, 50);
            this.ToolBar.Stretch = true;
            this.ToolBar.TabIndex = 13;
            this.ToolBar.Text = "toolStrip1";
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
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 50);
            // 
            // wl
            // 
            this.wl.AutoSize = false;
            this.wl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.wl.Image = ((System.Drawing.Image)(resources.GetObject("wl.Image")));
            this.wl.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.wl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.wl.ImageTransparentColor = System.Drawing.Color.White;
            this.wl.Name = "wl";
            this.wl.Size = new System.Drawing.Size(35, 47);
            this.wl.Text = "物料";
            this.wl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.wl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.wl.Click += new System.EventHandler(this.wl_Click);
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
            this.cx.Size = new System.Drawing.Size(35, 47);
            this.cx.Text = "查询";
            this.cx.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cx.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cx.Click += new System.EventHandler(this.cx_Click);
            // 
            // xs
            // 
            this.xs.AutoSize = false;
            this.xs.Image = ((System.Drawing.Image)(resources.GetObject("xs.Image")));
            this.xs.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xs.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.xs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.xs.Name = "xs";
            this.xs.Size = new System.Drawing.Size(35, 47);
            this.xs.Text = "刷新";
            this.xs.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.xs.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.xs.Click += new System.EventHandler(this.xs_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 50);
            // 
            // gy
            // 
            this.gy.AutoSize = false;
            this.gy.Image = ((System.Drawing.Image)(resources.GetObject("gy.Image")));
            this.gy.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.gy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.gy.ImageTransparentColor = System.Drawing.Color.White;
            this.gy.Name = "gy";
            this.gy.Size = new System.Drawing.Size(36, 47);
            this.gy.Text = "工艺";
            this.gy.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.gy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.gy.Click += new System.EventHandler(this.gy_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 50);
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
            this.xg.Visible = false;
            this.xg.Click += new System.EventHandler(this.xg_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 50);
            // 
            // Bom
            // 
            this.Bom.AutoSize = false;
            this.Bom.Image = ((System.Drawing.Image)(resources.GetObject("Bom.Image")));
            this.Bom.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.Bom.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Bom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Bom.Name = "Bom";
            this.Bom.Size = new System.Drawing.Size(35, 47);
            this.Bom.Text = "BOM";
            this.Bom.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.Bom.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Bom.Click += new System.EventHandler(this.Bom_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 50);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 50);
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
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 50);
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
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "文件夹.bmp");
            this.imageList1.Images.SetKeyName(1, "文件夹2.bmp");
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 50);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.grdTree);
            this.splitContainer1.Panel1.Controls.Add(this.tv);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            this.splitContainer1.Panel2.Controls.Add(this.stTab);
            this.splitContainer1.Size = new System.Drawing.Size(1012, 495);
            this.splitContainer1.SplitterDistance = 234;
            this.splitContainer1.TabIndex = 16;
            // 
            // grdTree
            // 
            this.grdTree.AllowUserToAddRows = false;
            this.grdTree.AllowUserToDeleteRows = false;
            this.grdTree.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.grdTree.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdTree.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdTree.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.grdTree.Location = new System.Drawing.Point(0, 302);
            this.grdTree.Name = "grdTree";
            this.grdTree.ReadOnly = true;
            this.grdTree.RowHeadersWidth = 30;
            this.grdTree.RowTemplate.Height = 23;
            this.grdTree.Size = new System.Drawing.Size(234, 193);
            this.grdTree.TabIndex = 45;
            this.grdTree.DoubleClick += new System.EventHandler(this.grdTree_DoubleClick);
            // 
            // tv
            // 
            this.tv.BackColor = System.Drawing.Color.White;
            this.tv.Dock = System.Windows.Forms.DockStyle.Top;
            this.tv.ForeColor = System.Drawing.Color.Black;
            this.tv.ImageIndex = 0;
            this.tv.ImageList = this.imageList1;
            this.tv.Indent = 18;
            this.tv.ItemHeight = 18;
            this.tv.LineColor = System.Drawing.Color.Navy;
            this.tv.Location = new System.Drawing.Point(0, 20);
            this.tv.Name = "tv";
            treeNode1.ForeColor = System.Drawing.Color.Black;
            treeNode1.Name = "tjbb";
            treeNode1.NodeFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            treeNode1.StateImageKey = "文件夹1.ico";
            treeNode1.Text = "项目";
            this.tv.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.tv.SelectedImageIndex = 1;
            this.tv.Size = new System.Drawing.Size(234, 282);
            this.tv.TabIndex = 19;
            this.tv.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv_NodeMouseClick);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.lblCaption);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(234, 20);
            this.panel1.TabIndex = 15;
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Location = new System.Drawing.Point(0, 3);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(29, 12);
            this.lblCaption.TabIndex = 0;
            this.lblCaption.Text = "资料";
            // 
            // stTab
            // 
            this.stTab.Controls.Add(this.tabPage1);
            this.stTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stTab.Location = new System.Drawing.Point(0, 0);
            this.stTab.Name = "stTab";
            this.stTab.SelectedIndex = 0;
            this.stTab.Size = new System.Drawing.Size(774, 495);
            this.stTab.TabIndex = 15;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.Transparent;
            this.tabPage1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage1.Controls.Add(this.grdSub);
            this.tabPage1.Controls.Add(this.grdMain);
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(766, 469);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "列表视图";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // grdSub
            // 
            this.grdSub.AllowUserToAddRows = false;
            this.grdSub.AllowUserToDeleteRows = false;
            this.grdSub.BackgroundColor = System.Drawing.Color.White;
            this.grdSub.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSub.Location = new System.Drawing.Point(3, 159);
            this.grdSub.Name = "grdSub";
            this.grdSub.ReadOnly = true;
            this.grdSub.RowTemplate.Height = 23;
            this.grdSub.Size = new System.Drawing.Size(758, 305);
            this.grdSub.TabIndex = 25;
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.BackgroundColor = System.Drawing.Color.White;
            this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.grdMain.Location = new System.Drawing.Point(3, 58);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(758, 101);
            this.grdMain.TabIndex = 24;
            this.grdMain.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellDoubleClick);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cmdOK);
            this.panel2.Controls.Add(this.txtHModel);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.txtHPicNo);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.txtHNumber);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.txtHName);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(758, 55);
            this.panel2.TabIndex = 22;
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(643, 19);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(51, 23);
            this.cmdOK.TabIndex = 92;
            this.cmdOK.Text = "查询";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // txtHModel
            // 
            this.txtHModel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtHModel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHModel.Location = new System.Drawing.Point(386, 21);
            this.txtHModel.Name = "txtHModel";
            this.txtHModel.Size = new System.Drawing.Size(100, 21);
            this.txtHModel.TabIndex = 91;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(327, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 90;
            this.label2.Text = "物料规格";
            // 
            // txtHPicNo
            // 
            this.txtHPicNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHPicNo.Location = new System.Drawing.Point(543, 21);
            this.txtHPicNo.Name = "txtHPicNo";
            this.txtHPicNo.Size = new System.Drawing.Size(100, 21);
            this.txtHPicNo.TabIndex = 89;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(490, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 88;
            this.label4.Text = "图    号";
            // 
            // txtHNumber
            // 
            this.txtHNumber.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtHNumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHNumber.Location = new System.Drawing.Point(66, 21);
            this.txtHNumber.Name = "txtHNumber";
            this.txtHNumber.Size = new System.Drawing.Size(100, 21);
            this.txtHNumber.TabIndex = 87;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(7, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 86;
            this.label3.Text = "物料代码";
            // 
            // txtHName
            // 
            this.txtHName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtHName.Location = new System.Drawing.Point(223, 21);
            this.txtHName.Name = "txtHName";
            this.txtHName.Size = new System.Drawing.Size(100, 21);
            this.txtHName.TabIndex = 85;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(170, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 84;
            this.label1.Text = "物料名称";
            // 
            // pd
            // 
            this.pd.AutoSize = false;
            this.pd.Image = ((System.Drawing.Image)(resources.GetObject("pd.Image")));
            this.pd.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.pd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.pd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pd.Name = "pd";
            this.pd.Size = new System.Drawing.Size(36, 47);
            this.pd.Text = "检测";
            this.pd.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.pd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.pd.Click += new System.EventHandler(this.pd_Click);
            // 
            // gylx
            // 
            this.gylx.AutoSize = false;
            this.gylx.Image = ((System.Drawing.Image)(resources.GetObject("gylx.Image")));
            this.gylx.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.gylx.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.gylx.ImageTransparentColor = System.Drawing.Color.White;
            this.gylx.Name = "gylx";
            this.gylx.Size = new System.Drawing.Size(45, 47);
            this.gylx.Text = "工艺路线";
            this.gylx.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.gylx.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.gylx.Click += new System.EventHandler(this.gylx_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 50);
            // 
            // Sc_ICBomBillMuiList_K3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1012, 545);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.ToolBar);
            this.Name = "Sc_ICBomBillMuiList_K3";
            this.Text = "资料";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.KF_ICInventory_Load);
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdTree)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.stTab.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSub)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }
 
	 
        /// <summary>
        /// Rebuilding the tree collapses it back to the root. The grids are then reloaded for
        /// whatever HBomID already holds.
        /// </summary>
        private void wl_Click(object sender, System.EventArgs e)
        {
		 
		 	 LoadTree();
             DisplaySub();
             Display();
        }
		
		 
 
        private void KF_ICInventory_Load(object sender, System.EventArgs e)
        {
            lblCaption.Text = ModName;
            this.Text = ModName;
			
			// The tree is built before the grids are set up. The grids themselves are first filled
			// by timer1, not here.
			LoadTree();
			initGrid();
        }
 
        private void tc_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void xs_Click(object sender, System.EventArgs e)
        {
            DisplaySub();
            Display();
        }
 
 
 
        private void cx_Click(object sender, System.EventArgs e)
        {
         
             DisplaySub();
             Display();
        }
		
		
        /// <summary>
        /// Header match ignores case and surrounding spaces. A header that is not found returns 0,
        /// not -1, so callers then read column 0 without any error.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            int intRv = 0;
            for (int i = 0; i < grdMain.ColumnCount; i++)
            {
                if (ClsPub.isStrNull(grdMain.Columns[i].HeaderText).ToUpper().Trim() == sCol.Trim().ToUpper())
                {
                    return i;
                }
            }
            return intRv;
        }

        private int Fun_GetColSub(string sCol)
        {
            int intRv = 0;
            for (int i = 0; i < grdSub.ColumnCount; i++)
            {
                if (ClsPub.isStrNull(grdSub.Columns[i].HeaderText).ToUpper().Trim() == sCol.Trim().ToUpper())
                {
                    return i;
                }
            }
            return intRv;
        }


        private int Fun_GetColTree(string sCol)
        {
            int intRv = 0;
            for (int i = 0; i < grdTree.ColumnCount; i++)
            {
                if (ClsPub.isStrNull(grdTree.Columns[i].HeaderText).ToUpper().Trim() == sCol.Trim().ToUpper())
                {
                    return i;
                }
            }
            return intRv;
        }
		
		
         
        private char spChar = System.Convert.ToChar("~");
		
		

        /// <summary>
        /// Children are fetched only while the node has none. A group with no subgroups therefore
        /// queries again on every click.
        /// </summary>
        private void tv_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
			CurNode = e.Node;
			if(CurNode!=null)
			{
				if(CurNode.Nodes.Count==0)
				{
					 LoadAllNodes(CurNode); 
				}
				DisplayTree();
			}
        }
        private bool AllowRow()
        {
            if (grdMain.CurrentRow.Index < 0 || grdMain.CurrentRow.Index > grdMain.RowCount - 1)
                 return false ;
            return true;
        }


        private void bclk_Click(object sender, System.EventArgs e)
        {
            ClsPub.SaveGridView(grdMain, this.Name, ClsPub.AppPath);
            // Each grid's layout is stored under its own key. These keys must match those read in
            // initGrid, Display and DisplaySub.
            ClsPub.SaveGridView(grdSub, this.Name +"grdSub", ClsPub.AppPath);
            ClsPub.SaveGridView(grdTree, this.Name + "grdTree", ClsPub.AppPath);
        }

        private void mrlk_Click(object sender, System.EventArgs e)
        {
            // Only grdMain and grdSub are reset and saved. The saved layout of grdTree is left
            // unchanged.
            ClsPub.DefaultGridView(grdMain);
            ClsPub.DefaultGridView(grdSub);
            ClsPub.SaveGridView(grdMain, this.Name, ClsPub.AppPath);
            ClsPub.SaveGridView(grdSub, this.Name + "grdSub", ClsPub.AppPath);
        }



        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Disabled before any work, so this tick loads the grids once after the form starts
            // and never repeats.
            timer1.Enabled = false;
           
            DisplaySub();
            Display();
        }

		 public long HBomID = 0;

        /// <summary>
        /// ColumnCount is reset to 0 before each GetGridView call, so only the saved layout and the
        /// later data binding create columns. The key passed for each grid must match the one used
        /// in bclk_Click and mrlk_Click.
        /// </summary>
        private void initGrid()
        {
            grdMain.RowTemplate.Height = 18;
            grdMain.RowTemplate.MinimumHeight = 18;
            grdMain.ColumnHeadersHeight = 25;
            grdMain.RowHeadersVisible = false;
            grdMain.ColumnHeadersVisible = true;
            grdMain.ColumnCount = 0;
            grdMain.RowCount = 0;
            grdMain.RowsDefaultCellStyle.SelectionForeColor = Color.White;
            grdMain.RowsDefaultCellStyle.SelectionBackColor = Color.DarkCyan;
            grdMain.DefaultCellStyle.SelectionBackColor = Color.DarkCyan;
            grdMain.DefaultCellStyle.SelectionForeColor = Color.White;

            grdMain.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grdMain.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grdMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdMain.ReadOnly = true;
            grdMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grdMain.EnableHeadersVisualStyles = false;
            grdMain.AllowUserToAddRows = false;
            grdMain.AllowUserToDeleteRows = false;
            grdMain.AllowUserToResizeColumns = true;
            grdMain.AllowUserToResizeRows = false;
            grdMain.AllowUserToOrderColumns = true;
            grdMain.BackgroundColor = Color.White;
            grdMain.GridColor = Color.LightGray;
            grdMain.ShowCellToolTips = true;
            grdMain.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            ClsPub.GetGridView(grdMain, this.Name, ClsPub.AppPath);

            grdSub.RowTemplate.Height = 18;
            grdSub.RowTemplate.MinimumHeight = 18;
            grdSub.ColumnHeadersHeight = 25;
            grdSub.RowHeadersVisible = false;
            grdSub.ColumnHeadersVisible = true;
            grdSub.ColumnCount = 0;
            grdSub.RowCount = 0;
            grdSub.RowsDefaultCellStyle.SelectionForeColor = Color.White;
            grdSub.RowsDefaultCellStyle.SelectionBackColor = Color.DarkCyan;
            grdSub.DefaultCellStyle.SelectionBackColor = Color.DarkCyan;
            grdSub.DefaultCellStyle.SelectionForeColor = Color.White;

            grdSub.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grdSub.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grdSub.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdSub.ReadOnly = true;
            grdSub.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grdSub.EnableHeadersVisualStyles = false;
            grdSub.AllowUserToAddRows = false;
            grdSub.AllowUserToDeleteRows = false;
            grdSub.AllowUserToResizeColumns = true;
            grdSub.AllowUserToResizeRows = false;
            grdSub.AllowUserToOrderColumns = true;
            grdSub.BackgroundColor = Color.White;
            grdSub.GridColor = Color.LightGray;
            grdSub.ShowCellToolTips = true;
            grdSub.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            ClsPub.GetGridView(grdSub, this.Name+"grdSub", ClsPub.AppPath);
//树型
            grdTree.RowTemplate.Height = 18;
            grdTree.RowTemplate.MinimumHeight = 18;
            grdTree.ColumnHeadersHeight = 25;
            grdTree.RowHeadersVisible = false;
            grdTree.ColumnHeadersVisible = true;
            grdTree.ColumnCount = 0;
            grdTree.RowCount = 0;
            grdTree.RowsDefaultCellStyle.SelectionForeColor = Color.White;
            grdTree.RowsDefaultCellStyle.SelectionBackColor = Color.DarkCyan;
            grdTree.DefaultCellStyle.SelectionBackColor = Color.DarkCyan;
            grdTree.DefaultCellStyle.SelectionForeColor = Color.White;

            grdTree.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grdTree.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grdTree.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdTree.ReadOnly = true;
            grdTree.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grdTree.EnableHeadersVisualStyles = false;
            grdTree.AllowUserToAddRows = false;
            grdTree.AllowUserToDeleteRows = false;
            grdTree.AllowUserToResizeColumns = true;
            grdTree.AllowUserToResizeRows = false;
            grdTree.AllowUserToOrderColumns = true;
            grdTree.BackgroundColor = Color.White;
            grdTree.GridColor = Color.LightGray;
            grdTree.ShowCellToolTips = true;
            grdTree.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            ClsPub.GetGridView(grdTree, this.Name+"grdTree", ClsPub.AppPath);
        }



 
        private void Display()
        {
			SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
			System.Data.DataSet ds;
			string sSql="";

            string sStockCode = "";
             
            int i;
			
			long HTypeID = 0; 
            if(CurNode.Name!="")  
			{
				HTypeID =  ClsPub.isLong(CurNode.Name.Trim().Substring(1,CurNode.Name.Trim().Length-1));
			}

            // The procedure is keyed by HBomID, which is set by the search or by double-clicking
            // grdTree. It is 0 until one of those has run.
            HTypeID= HBomID;

			sSql="exec h_p_K3_ICBomBillMui_Top "+HTypeID.ToString();
			ds=oCn.RunProcReturn(sSql,"h_p_K3_ICBomBillMui_Top");

			// On a failed query the grid keeps the rows it already had.
			if(ds==null)
			{ 
				return ; 
			}
			// Frozen flags are cleared before the new source is bound. Any saved layout is
			// reapplied by GetGridView after binding.
			for(i=0;i<grdMain.ColumnCount;i++)
			{
				grdMain.Columns[i].Frozen =false;
			}
			grdMain.DataSource= ds.Tables[0].DefaultView;
			for(i=0;i<grdMain.ColumnCount;i++)
			{
				// The width of 100 is only a default. GetGridView runs afterwards, so saved widths
				// win.
				grdMain.Columns[i].Width=100;
				grdMain.Columns[i].SortMode = DataGridViewColumnSortMode.Automatic;
                // Columns whose header starts with "h" or "H" are key columns and stay hidden. A
                // header must not be empty, or Substring throws.
                if (grdMain.Columns[i].HeaderText.Substring(0, 1).ToLower() == "h")
				{
					grdMain.Columns[i].Visible  = false;
				}
				else
				{
					grdMain.Columns[i].Visible  = true;
				}
			}
			ClsPub.GetGridView(grdMain,this.Name,ClsPub.AppPath);
			this.GraphLine();

		}	
		
        private void DisplaySub()
		{
			SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
			System.Data.DataSet ds;
			string sSql="";

            string sStockCode = "";
             
            int i;
			
			long HTypeID = 0; 
            if(CurNode.Name!="")  
			{
				HTypeID =  ClsPub.isLong(CurNode.Name.Trim().Substring(1,CurNode.Name.Trim().Length-1));
			}

             HTypeID= HBomID;

			sSql="exec h_p_K3_ICBomBillMuiList "+HTypeID.ToString();
			ds=oCn.RunProcReturn(sSql,"h_p_K3_ICBomBillMuiList");

			if(ds==null)
			{ 
				return ; 
			}
			for(i=0;i<grdSub.ColumnCount;i++)
			{
				grdSub.Columns[i].Frozen =false;
			}
 
			grdSub.DataSource= ds.Tables[0].DefaultView;
			for(i=0;i<grdSub.ColumnCount;i++)
			{
				grdSub.Columns[i].Width=100;
				grdSub.Columns[i].SortMode = DataGridViewColumnSortMode.Automatic;
                if (grdSub.Columns[i].HeaderText.Substring(0, 1).ToLower() == "h")
				{
					grdSub.Columns[i].Visible  = false;
				}
				else
				{
					grdSub.Columns[i].Visible  = true;
				}
			}
            // The procedure's HColor text picks the background: 蓝色 gives Lavender and 粉色 gives
            // Pink. Other values keep the default.
            int j=Fun_GetColSub("HColor");
            for (i = 0; i < grdSub.RowCount; i++)
            {
                if (ClsPub.isStrNull(grdSub.Rows[i].Cells[j].Value) == "蓝色")
                {
                    grdSub.Rows[i].DefaultCellStyle.BackColor = Color.Lavender;
                }
                if (ClsPub.isStrNull(grdSub.Rows[i].Cells[j].Value) == "粉色")
                {
                    grdSub.Rows[i].DefaultCellStyle.BackColor = Color.Pink;
                }
            }
 
			ClsPub.GetGridView(grdSub,this.Name+"grdSub",ClsPub.AppPath);
			this.GraphLine();
            // Runs after the background colours. It changes only ForeColor, so the HColor
            // backgrounds stay.
            SetRowColor();
		}
 
        private void DisplayTree()
        {
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            System.Data.DataSet ds;
            string sSql = "";

            string sStockCode = "";

            int i;

            long HTypeID = 0;
            if (CurNode.Name != "")
            {
                HTypeID = ClsPub.isLong(CurNode.Name.Trim().Substring(1, CurNode.Name.Trim().Length - 1));
            }

            // Lists the BOMs filed directly under the clicked group, whose hparentid is the node
            // key without its "T".
            sSql = "select hinterid,BOM编号,hitemid,产品代码,产品名称,规格型号,hparentid" +
                ",状态" +
               " from h_v_K3_ICBomMainList where hparentid=" + HTypeID.ToString() + " order by 产品代码";
            ds = oCn.RunProcReturn(sSql, "h_v_K3_ICBomMainList");

            if (ds == null)
            {
                return;
            }
            for (i = 0; i < grdTree.ColumnCount; i++)
            {
                grdTree.Columns[i].Frozen = false;
            }

            grdTree.DataSource = ds.Tables[0].DefaultView;
            for (i = 0; i < grdTree.ColumnCount; i++)
            {
                grdTree.Columns[i].Width = 100;
                grdTree.Columns[i].SortMode = DataGridViewColumnSortMode.Automatic;
                if (grdTree.Columns[i].HeaderText.Substring(0, 1).ToLower() == "h")
                {
                    grdTree.Columns[i].Visible = false;
                }
                else
                {
                    grdTree.Columns[i].Visible = true;
                }
            }

            ClsPub.GetGridView(grdTree, this.Name + "grdTree", ClsPub.AppPath);
        }
        private void DisplayTree2()
        {
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            System.Data.DataSet ds;
            string sSql = "";
            // "1=1" lets each filter be appended with " and ..." whether or not an earlier one was
            // added.
            string sWhere = " where 1=1 ";
            long HTypeID = 0;

            if (this.txtHNumber.Text.Trim() != "")
            {
                // Each box is a contains match. Single quotes are doubled so the text stays inside
                // the SQL string literal.
                sWhere = sWhere + " and 产品代码 like '%" + this.txtHNumber.Text.Trim().Replace("'", "''") + "%'";
            }
            if (this.txtHName.Text.Trim() != "")
            {
                sWhere = sWhere + " and 产品名称 like '%" + this.txtHName.Text.Trim().Replace("'", "''") + "%'";
            }
            if (this.txtHModel.Text.Trim() != "")
            {
                sWhere = sWhere + " and 规格型号 like '%" + this.txtHModel.Text.Trim().Replace("'", "''") + "%'";
            }
            if (this.txtHPicNo.Text.Trim() != "")
            {
                sWhere = sWhere + " and 图号 like '%" + this.txtHPicNo.Text.Trim().Replace("'", "''") + "%'";
            }
            sSql = "select hinterid,BOM编号,hitemid,产品代码,产品名称,规格型号,hparentid" +
                ",状态"+
               " from h_v_K3_ICBomMainList "+sWhere+" order by 产品代码";
            ds = oCn.RunProcReturn(sSql, "h_v_K3_ICBomMainList");

            // With no match, the message is shown and grdTree keeps its previous rows.
            if (ds==null || ds.Tables[0].Rows.Count==0)
            {
                MessageBox.Show("没有返回任何记录！");
                return;
            }
          
            for (int i = 0; i < grdTree.ColumnCount; i++)
            {
                grdTree.Columns[i].Frozen = false;
            }

            grdTree.DataSource = ds.Tables[0].DefaultView;
            for (int i= 0; i < grdTree.ColumnCount; i++)
            {
                grdTree.Columns[i].Width = 100;
                grdTree.Columns[i].SortMode = DataGridViewColumnSortMode.Automatic;
                if (grdTree.Columns[i].HeaderText.Substring(0, 1).ToLower() == "h")
                {
                    grdTree.Columns[i].Visible = false;
                }
                else
                {
                    grdTree.Columns[i].Visible = true;
                }
            }

            ClsPub.GetGridView(grdTree, this.Name + "grdTree", ClsPub.AppPath);
        }


        /// <summary>
        /// Rows for in-house (自制) or outsourced (委外加工) items turn red when HStatus is blank and
        /// black otherwise. Rows with any other property keep their colour.
        /// </summary>
        private  void SetRowColor()
        {
            for (int i = 0; i <= grdSub.Rows.Count - 1; i++)
            {
                if (ClsPub.isStrNull(grdSub.Rows[i].Cells[Fun_GetColSub("物料属性")].Value) == "自制" || ClsPub.isStrNull(grdSub.Rows[i].Cells[Fun_GetColSub("物料属性")].Value) == "委外加工")
                {
                    if (ClsPub.isStrNull(grdSub.Rows[i].Cells[Fun_GetColSub("HStatus")].Value) == "")
                    {
                        grdSub.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                    }
                    else
                    {
                        grdSub.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                    }
                }
            }
        }


        /// <summary>
        /// Bands grdMain by runs of equal hmaterid. The colour flips each time the value changes
        /// between neighbouring rows, and the first run is Lavender. Example: hmaterid 5,5,7,7,5
        /// gives Lavender, Lavender, White, White, Lavender.
        /// </summary>
        private void GraphLine()
        {
            int j = Fun_GetCol("hmaterid");
            int k = Fun_GetCol("hsubid");
            long TempVar = 0;
            bool iVar = false;
            long iStoreVar = 0;
            for (int i = 0; i < grdMain.RowCount; i++)
            {
                // A row whose hmaterid reads as 0 leaves TempVar at 0, so the next row starts a
                // run without flipping the colour.
                if (TempVar == 0)
                {
                    TempVar = ClsPub.isLong(grdMain.Rows[i].Cells[j].Value);
                    iStoreVar = iStoreVar + 1;
                }
                else if (TempVar == ClsPub.isLong(grdMain.Rows[i].Cells[j].Value))
                {
                }
                else {
                    TempVar = ClsPub.isLong(grdMain.Rows[i].Cells[j].Value);
                    iVar = !iVar;
                    iStoreVar = iStoreVar + 1;
                }

                if (iVar)
                {
                    grdMain.Rows[i].DefaultCellStyle.BackColor = Color.White;
                }
                else
                {
                    grdMain.Rows[i].DefaultCellStyle.BackColor = Color.Lavender;
                }
            }
  
        }

        /// <summary>
        /// Node names are "T" plus the group key. Substring(1) strips the "T" to get the key the
        /// procedure expects, so the root "T0" loads group 0. Any failure, including a null result,
        /// is shown as a message and not rethrown.
        /// </summary>
        private void LoadAllNodes(System.Windows.Forms.TreeNode sNode)
        {
            System.Data.DataSet dsTemp;
            int i;
            if (sNode != null)
            {
                try
                {
                    // Cleared first so repeated loads do not duplicate children.
                    sNode.Nodes.Clear();
                    dsTemp = oCn.RunProcReturn("exec h_p_K3_BOMGroup " + sNode.Name.Trim().Substring(1, sNode.Name.Trim().Length - 1), "h_p_K3_BOMGroup");
                    for (i = 0; i < dsTemp.Tables[0].Rows.Count; i++)
                    {
                        System.Windows.Forms.TreeNode currentNode = sNode.Nodes.Add("T" + dsTemp.Tables[0].Rows[i]["FKey"].ToString(), dsTemp.Tables[0].Rows[i]["FText"].ToString(), 0, 1);
                    }
                    sNode.Expand();

                }
                catch (System.Exception err)
                {
                    System.Windows.Forms.MessageBox.Show("加载子项目失败！" + err.Message, "提示");
                }
            }
        }
        private void LoadTree()
        {
            try
            {

                tv.Nodes.Clear();
                tv.ImageList = imageList1;

                // Replaces the root node created at design time with "T0", which the key parsing
                // in LoadAllNodes relies on.
                System.Windows.Forms.TreeNode tvNode1 = tv.Nodes.Add("T0", "BOM单", 0, 1);
                LoadAllNodes(tvNode1);

            }
            catch (System.Exception err)
            {

                System.Windows.Forms.MessageBox.Show("加载树型失败！" + err.Message, "提示");
            }
        }



        	private void Total()
			{
				if(grdMain.Rows.Count<=0|| grdMain.ColumnCount<=0)
				{
					return;
				}
			}
		
			
      

      


        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

		

        private void Bom_Click(object sender, System.EventArgs e)
        {
            long HMaterID = 0;
            string sttt = "";
            //生成K3的BOM


            if (grdSub.CurrentRow == null)
                return;
            HMaterID = ClsPub.isLong(this.grdSub.Rows[this.grdSub.CurrentRow.Index].Cells[Fun_GetColSub("HMaterID")].Value);
            sttt = ClsPub.isStrNull(this.grdSub.Rows[this.grdSub.CurrentRow.Index].Cells[Fun_GetColSub("物料属性")].Value);
            if (HMaterID == 0)
                return;
            // A BOM can only be created for in-house (自制) or outsourced (委外加工) items.
            if (sttt != "自制" && sttt != "委外加工")
            {
                MessageBox.Show("所选物料不是自制件，不允许生成BOM!");
                return;
            }

             

            // Opened without blocking, in add mode, for the selected material.
            Gy_ICBomBill_K3 f = new Gy_ICBomBill_K3();

            f.sHMaterID = HMaterID;
            f.BillStatus = ClsPub.Enum_BillStatus.增加;

            f.Show();

        }



        //生成产品工艺路线卡 , gy_Click
        private void gy_Click(object sender, System.EventArgs e)
        {
            long HMaterID = 0;
            Gy_ICBomBill_Routing ui;
            if (grdSub.CurrentRow == null)
                return;
            HMaterID = ClsPub.isLong(this.grdSub.Rows[this.grdSub.CurrentRow.Index].Cells[Fun_GetColSub("HMaterID")].Value);
            if (HMaterID == 0)
                return;

            ui= new Gy_ICBomBill_Routing();
            ui.sHMaterID= HMaterID;
            ui.Show();

        }

        //查询按钮
        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            // Cleared before the search runs. If nothing matches, the grids keep their old rows,
            // but a later refresh loads BOM 0.
            this.HBomID = 0;

            // At least one of the four filters is required.
            if (this.txtHNumber.Text.Trim() == "" && this.txtHName.Text.Trim() == "" && this.txtHModel.Text.Trim() == "" && this.txtHPicNo.Text.Trim() == "")
            {
                MessageBox.Show("请至少输入一个过滤条件！");
                return;
            }

            //先刷新树型
            this.DisplayTree2();

            // Gets its filters in the same order, with the same quote doubling, as DisplayTree2
            // uses.
            ds = oCn.RunProcReturn("exec h_p_K3_Sc_GetBomIDByInfo '"+this.txtHNumber.Text.Trim().Replace("'", "''") +"','"+this.txtHName.Text.Trim().Replace("'", "''")+"','"+this.txtHModel.Text.Trim().Replace("'", "''")+"','"+this.txtHPicNo.Text.Trim().Replace("'", "''")+"'"
                , "gy_czygl");
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                return;
            }

            this.HBomID = ClsPub.isLong(ds.Tables[0].Rows[0][0]);

            this.DisplaySub();
            this.Display();
        }

        //树型查询
        private void grdTree_DoubleClick(object sender, EventArgs e)
        {
            if (grdTree.CurrentRow == null)
                return;

            // The hinterid column of grdTree holds the BOM id.
            this.HBomID = ClsPub.isLong(this.grdTree.Rows[this.grdTree.CurrentRow.Index].Cells[Fun_GetColTree("hinterid")].Value);

            this.DisplaySub();
            this.Display();
        }

        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            long HMaterID = 0;
            string sttt = "";

            if (grdMain.CurrentRow == null)
                return;
            // Unlike the BOM button, no item-property check is made here. Any row with a material
            // id opens the BOM editor in add mode.
            HMaterID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("HMaterID")].Value);
           
            if (HMaterID == 0)
                return;

            Gy_ICBomBill_K3 f = new Gy_ICBomBill_K3();

            f.sHMaterID = HMaterID;
            f.BillStatus = ClsPub.Enum_BillStatus.增加;

            f.Show();
        }
 

        private void xg_Click(object sender, EventArgs e)
        {
            
            long HMaterID = 0;
            long HBillID= 0;

            if (grdSub.CurrentRow == null)
                return;

            HMaterID = ClsPub.isLong(this.grdSub.Rows[this.grdSub.CurrentRow.Index].Cells[Fun_GetColSub("HMaterID")].Value);
            HBillID = 0;
             
            DAL.ClsGy_ICBomBill_K3 fBill = new DAL.ClsGy_ICBomBill_K3();
            // Looks up the BOM in use for the material. The editor opens modally in browse mode
            // only if that bill also loads.
            if (fBill.Get_BOMIDByMaterID(HMaterID, ref HBillID, ref ClsPub.sExeReturnInfo) == false)
            {
                MessageBox.Show("没有找到启用BOM！");
                return;
            }
             
            if (fBill.ShowBill(HBillID, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new Gy_ICBomBill_K3();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.浏览;
                oFrm.BillOld  = fBill;
                oFrm.ShowDialog();
            }
            else
            {
                MessageBox.Show("BOM单据未找到", "提示");
            }
            fBill = null;

        }

        /// <summary>
        /// Makes one IsExistRouting call per in-house or outsourced row in both grids. Rows without
        /// a route turn DarkOrange and the rest turn White. This replaces the HColor and banding
        /// backgrounds until the grids are reloaded.
        /// </summary>
        private void pd_Click(object sender, EventArgs e)
        {
            DAL.ClsGy_RoutingBill d = new DAL.ClsGy_RoutingBill();

            long HMaterID = 0;
            string sttt = "";

            for (int i = 0; i <= grdSub.Rows.Count - 1; i++)
            {
                HMaterID = ClsPub.isLong(this.grdSub.Rows[i].Cells[Fun_GetColSub("HMaterID")].Value);
                sttt = ClsPub.isStrNull(this.grdSub.Rows[i].Cells[Fun_GetColSub("物料属性")].Value);
                if (sttt == "自制" || sttt == "委外加工")
                {
                    if (d.IsExistRouting(HMaterID) == false)
                    {
                        grdSub.Rows[i].DefaultCellStyle.BackColor = Color.DarkOrange;
                    }
                    else
                    {
                        grdSub.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }
                }
            }


            for (int i = 0; i <= grdMain.Rows.Count - 1; i++)
            {
                HMaterID = ClsPub.isLong(this.grdMain.Rows[i].Cells[Fun_GetCol("HMaterID")].Value);
                sttt = ClsPub.isStrNull(this.grdMain.Rows[i].Cells[Fun_GetCol("物料属性")].Value);
                if (sttt == "自制" || sttt == "委外加工")
                {
                    if (d.IsExistRouting(HMaterID) == false)
                    {
                        grdMain.Rows[i].DefaultCellStyle.BackColor = Color.DarkOrange;
                        // Deselected so the orange shows instead of the DarkCyan selection colour.
                        grdMain.Rows[i].Selected = false;
                    }
                    else
                    {
                        grdMain.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }
                }
            }

        }

        //工艺路线
        private void gylx_Click(object sender, EventArgs e)
        {
            // Opens an empty routing bill in add mode. The selected rows are not passed in.
            Gy_RoutingBill f = new Gy_RoutingBill();

            f.BillStatus = ClsPub.Enum_BillStatus.增加;
            f.ShowDialog();  
        } 
 
    }
} 
