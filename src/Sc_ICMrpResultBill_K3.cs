using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;

namespace PlanM
{
    /// <summary>
    /// 计划订单
    /// </summary>
    public partial class Sc_ICMrpResultBill_K3 : Form
    {
        /// <summary>
        /// These are column indexes in grdMain. initGrid sets ColumnCount to 9 to cover indexes 0
        /// to 8. HTagCol is hidden and holds "*" for rows that were edited.
        /// </summary>
        public const short HTagCol = 0;
        public const short HSnoCol = 1;
        public const short HRemarkCol = 2;
        public const short HSourceInterIDCol = 3;
        public const short HSourceEntryIDCol = 4;
        public const short HSourceBillNoCol = 5;
        public const short HSourceBillTypeCol = 6;
        public const short HRelationQtyCol = 7;
        public const short HRelationMoneyCol = 8;

        private ToolStrip Tool;
        private ToolStripButton yl;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton xz;
        private ToolStripButton xg;
        private ToolStripButton sc;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton bc;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton fq;
        private ToolStripButton sh;
        private ToolStripButton qsh;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton gb;
        private ToolStripButton hf;
        private ToolStripButton zf;
        private ToolStripButton zc;
        private ToolStripButton sz;
        private ToolStripButton syz;
        private ToolStripButton xyz;
        private ToolStripButton mz;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator6;
        private Label lblCaption;
        private Label label2;
        private TextBox txtHBillNo;
        private TextBox txtHDeptID;
        private Label label4;
        private Panel P1;
        private Panel panel2;
        private Label txtHMaker;
        private Label label8;
        private Label txtHUpDateDate;
        private Label label23;
        private Label txtHUpDater;
        private Label label21;
        private Label txtHCloseDate;
        private Label label19;
        private Label txtHCloseMan;
        private Label label17;
        private Label txtHCheckDate;
        private Label label15;
        private Label txtHChecker;
        private Label label13;
        private Label txtHMakeDate;
        private Label label11;
        private Label txtHDeleteDate;
        private Label label25;
        private Label txtHDeleteMan;
        private Label label27;
        private Timer timer1;
        private ToolStripButton AddRow;
        private ToolStripButton DelRow;
        private ToolStripSeparator toolStripSeparator8;
        private DateTimePicker dtpHDate;
        private Label label9;
        private GroupBox gbUp;
        private Label label10;
        private ComboBox cmbSourceBillType;
        private TextBox txtHEmpID;
        private Label label16;
        private Button cmdSourceBillNo;
        private TextBox textBox2;
        private Label label14;
        private ToolStripButton fz;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton tc;
        private TextBox txtHSeOrderBillNo;
        private Label label22;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripButton mrlk;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton bclk;
        private ToolStripSeparator toolStripSeparator10;
        private PictureBox pic1;
        private Button cmdHDeptID;
        private Button cmdHEmpID;
        private Panel panel1;
        private Panel panel3;
        private DataGridView grdMain;
        private DataGridView grdSum;
        private DataGridView grdPrint;
        private Label label12;
        private TextBox txtHPlanQty;
        private DateTimePicker dtpHPlanEndDate;
        private Label label7;
        private DateTimePicker dtpHPlanBeginDate;
        private Label label6;
        private TextBox txtHMaterName;
        private Button cmdHMaterID;
        private Label label24;
        private TextBox txtHMaterID;
        private Button cmdHUnitID;
        private Label label29;
        private TextBox txtHUnitID;
        private Label label28;
        private TextBox txtHMaterModel;
        private Label label26;
        private Button button6;
        private Label label33;
        private TextBox textBox11;
        private Panel panel4;
        private DateTimePicker dtpHNeedDate;
        private Label label3;
        private Button cmdHEmpID2;
        private TextBox txtHEmpID2;
        private Label label1;
        private TextBox txtHSeOrderEntryID;
        private Label label18;
        private TextBox txtHSeOrderInterID;
        private Label label5;
        private Label label20;
        private TextBox txtHMaterType;

        /// <summary>
        /// Set true after a successful save, delete, check, close, void or any of their reversals. It is
        /// not reset anywhere in this form.
        /// </summary>
        public bool BillChange;
        public ClsPub.Enum_BillStatus BillStatus;
        public long KeyID;
        public bool grdStatus;
        private DataGridViewTextBoxEditingControl EditingControl;
        private gregn6Lib.GridppReport Report;

        private System.ComponentModel.IContainer components = null;
        public string ModName = "500";
        public string ModCaption = "计划订单";
        public DAL.ClsSc_ICMrpResultBill_K3 BillNew = new DAL.ClsSc_ICMrpResultBill_K3();
        public DAL.ClsSc_ICMrpResultBill_K3 BillOld = new DAL.ClsSc_ICMrpResultBill_K3();
        private ClsGridViewSum oSumGrid = new ClsGridViewSum();

        public Sc_ICMrpResultBill_K3()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Sc_ICMrpResultBill_K3));
            this.Tool = new ToolStrip();
            this.yl = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.xz = new ToolStripButton();
            this.xg = new ToolStripButton();
            this.sc = new ToolStripButton();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.AddRow = new ToolStripButton();
            this.DelRow = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.bc = new ToolStripButton();
            this.fq = new ToolStripButton();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.sh = new ToolStripButton();
            this.qsh = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.gb = new ToolStripButton();
            this.hf = new ToolStripButton();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.zf = new ToolStripButton();
            this.zc = new ToolStripButton();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.sz = new ToolStripButton();
            this.syz = new ToolStripButton();
            this.xyz = new ToolStripButton();
            this.mz = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.fz = new ToolStripButton();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.tc = new ToolStripButton();
            this.toolStripSeparator12 = new ToolStripSeparator();
            this.mrlk = new ToolStripButton();
            this.toolStripSeparator11 = new ToolStripSeparator();
            this.bclk = new ToolStripButton();
            this.toolStripSeparator10 = new ToolStripSeparator();
            this.lblCaption = new Label();
            this.label2 = new Label();
            this.txtHBillNo = new TextBox();
            this.txtHDeptID = new TextBox();
            this.label4 = new Label();
            this.P1 = new Panel();
            this.gbUp = new GroupBox();
            this.dtpHNeedDate = new DateTimePicker();
            this.label3 = new Label();
            this.cmdHEmpID2 = new Button();
            this.txtHEmpID2 = new TextBox();
            this.label1 = new Label();
            this.button6 = new Button();
            this.label33 = new Label();
            this.textBox11 = new TextBox();
            this.cmdHUnitID = new Button();
            this.label29 = new Label();
            this.txtHUnitID = new TextBox();
            this.label28 = new Label();
            this.txtHMaterModel = new TextBox();
            this.label26 = new Label();
            this.txtHMaterName = new TextBox();
            this.cmdHMaterID = new Button();
            this.label24 = new Label();
            this.txtHMaterID = new TextBox();
            this.label12 = new Label();
            this.txtHPlanQty = new TextBox();
            this.dtpHPlanEndDate = new DateTimePicker();
            this.label7 = new Label();
            this.dtpHPlanBeginDate = new DateTimePicker();
            this.label6 = new Label();
            this.cmdHEmpID = new Button();
            this.cmdHDeptID = new Button();
            this.txtHSeOrderBillNo = new TextBox();
            this.label22 = new Label();
            this.txtHEmpID = new TextBox();
            this.label16 = new Label();
            this.cmdSourceBillNo = new Button();
            this.textBox2 = new TextBox();
            this.label14 = new Label();
            this.cmbSourceBillType = new ComboBox();
            this.label10 = new Label();
            this.dtpHDate = new DateTimePicker();
            this.label9 = new Label();
            this.panel4 = new Panel();
            this.pic1 = new PictureBox();
            this.panel2 = new Panel();
            this.txtHDeleteDate = new Label();
            this.label25 = new Label();
            this.txtHDeleteMan = new Label();
            this.label27 = new Label();
            this.txtHUpDateDate = new Label();
            this.label23 = new Label();
            this.txtHUpDater = new Label();
            this.label21 = new Label();
            this.txtHCloseDate = new Label();
            this.label19 = new Label();
            this.txtHCloseMan = new Label();
            this.label17 = new Label();
            this.txtHCheckDate = new Label();
            this.label15 = new Label();
            this.txtHChecker = new Label();
            this.label13 = new Label();
            this.txtHMakeDate = new Label();
            this.label11 = new Label();
            this.txtHMaker = new Label();
            this.label8 = new Label();
            this.timer1 = new Timer(this.components);
            this.panel1 = new Panel();
            this.panel3 = new Panel();
            this.grdMain = new DataGridView();
            this.grdSum = new DataGridView();
            this.grdPrint = new DataGridView();
            this.txtHSeOrderInterID = new TextBox();
            this.label5 = new Label();
            this.txtHSeOrderEntryID = new TextBox();
            this.label18 = new Label();
            this.label20 = new Label();
            this.txtHMaterType = new TextBox();
            this.Tool.SuspendLayout();
            this.P1.SuspendLayout();
            this.gbUp.SuspendLayout();
            this.panel4.SuspendLayout();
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
            this.Tool.BackgroundImage = ((Image)(resources.GetObject("Tool.BackgroundImage")));
            this.Tool.BackgroundImageLayout = ImageLayout.Stretch;
            this.Tool.ImageScalingSize = new Size(22, 22);
            this.Tool.Items.AddRange(new ToolStripItem[] {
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
            this.gb,
            this.hf,
            this.toolStripSeparator7,
            this.zf,
            this.zc,
            this.toolStripSeparator6,
            this.sz,
            this.syz,
            this.xyz,
            this.mz,
            this.toolStripSeparator3,
            this.fz,
            this.toolStripSeparator9,
            this.tc,
            this.toolStripSeparator12,
            this.mrlk,
            this.toolStripSeparator11,
            this.bclk,
            this.toolStripSeparator10});
            this.Tool.Location = new Point(0, 0);
            this.Tool.Name = "Tool";
            this.Tool.Padding = new Padding(0);
            this.Tool.Size = new Size(1017, 50);
            this.Tool.Stretch = true;
            this.Tool.TabIndex = 17;
            this.Tool.Text = "toolStrip1";
            // 
            // yl
            // 
            this.yl.AutoSize = false;
            this.yl.Image = ((Image)(resources.GetObject("yl.Image")));
            this.yl.ImageAlign = ContentAlignment.BottomCenter;
            this.yl.ImageScaling = ToolStripItemImageScaling.None;
            this.yl.ImageTransparentColor = Color.Magenta;
            this.yl.Name = "yl";
            this.yl.Size = new Size(35, 47);
            this.yl.Text = "预览";
            this.yl.TextAlign = ContentAlignment.BottomCenter;
            this.yl.TextImageRelation = TextImageRelation.ImageAboveText;
            this.yl.Click += new EventHandler(this.yl_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 50);
            // 
            // xz
            // 
            this.xz.AutoSize = false;
            this.xz.Image = ((Image)(resources.GetObject("xz.Image")));
            this.xz.ImageAlign = ContentAlignment.BottomCenter;
            this.xz.ImageScaling = ToolStripItemImageScaling.None;
            this.xz.ImageTransparentColor = Color.White;
            this.xz.Name = "xz";
            this.xz.Size = new Size(35, 47);
            this.xz.Text = "新增";
            this.xz.TextAlign = ContentAlignment.BottomCenter;
            this.xz.TextImageRelation = TextImageRelation.ImageAboveText;
            this.xz.Click += new EventHandler(this.xz_Click);
            // 
            // xg
            // 
            this.xg.AutoSize = false;
            this.xg.Image = ((Image)(resources.GetObject("xg.Image")));
            this.xg.ImageAlign = ContentAlignment.BottomCenter;
            this.xg.ImageScaling = ToolStripItemImageScaling.None;
            this.xg.ImageTransparentColor = Color.Magenta;
            this.xg.Name = "xg";
            this.xg.Size = new Size(35, 47);
            this.xg.Text = "修改";
            this.xg.TextAlign = ContentAlignment.BottomCenter;
            this.xg.TextImageRelation = TextImageRelation.ImageAboveText;
            this.xg.Click += new EventHandler(this.xg_Click);
            // 
            // sc
            // 
            this.sc.AutoSize = false;
            this.sc.Image = ((Image)(resources.GetObject("sc.Image")));
            this.sc.ImageAlign = ContentAlignment.BottomCenter;
            this.sc.ImageScaling = ToolStripItemImageScaling.None;
            this.sc.ImageTransparentColor = Color.Magenta;
            this.sc.Name = "sc";
            this.sc.Size = new Size(35, 47);
            this.sc.Text = "删除";
            this.sc.TextAlign = ContentAlignment.BottomCenter;
            this.sc.TextImageRelation = TextImageRelation.ImageAboveText;
            this.sc.Click += new EventHandler(this.sc_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new Size(6, 50);
            // 
            // AddRow
            // 
            this.AddRow.AutoSize = false;
            this.AddRow.Image = ((Image)(resources.GetObject("AddRow.Image")));
            this.AddRow.ImageAlign = ContentAlignment.BottomCenter;
            this.AddRow.ImageScaling = ToolStripItemImageScaling.None;
            this.AddRow.ImageTransparentColor = Color.Magenta;
            this.AddRow.Name = "AddRow";
            this.AddRow.Size = new Size(35, 47);
            this.AddRow.Text = "增行";
            this.AddRow.TextAlign = ContentAlignment.BottomCenter;
            this.AddRow.TextImageRelation = TextImageRelation.ImageAboveText;
            this.AddRow.Click += new EventHandler(this.AddRow_Click);
            // 
            // DelRow
            // 
            this.DelRow.AutoSize = false;
            this.DelRow.Image = ((Image)(resources.GetObject("DelRow.Image")));
            this.DelRow.ImageAlign = ContentAlignment.BottomCenter;
            this.DelRow.ImageScaling = ToolStripItemImageScaling.None;
            this.DelRow.ImageTransparentColor = Color.Magenta;
            this.DelRow.Name = "DelRow";
            this.DelRow.Size = new Size(35, 47);
            this.DelRow.Text = "删行";
            this.DelRow.TextAlign = ContentAlignment.BottomCenter;
            this.DelRow.TextImageRelation = TextImageRelation.ImageAboveText;
            this.DelRow.Click += new EventHandler(this.DelRow_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 50);
            // 
            // bc
            // 
            this.bc.AutoSize = false;
            this.bc.Image = ((Image)(resources.GetObject("bc.Image")));
            this.bc.ImageAlign = ContentAlignment.BottomCenter;
            this.bc.ImageScaling = ToolStripItemImageScaling.None;
            this.bc.ImageTransparentColor = Color.Magenta;
            this.bc.Name = "bc";
            this.bc.Size = new Size(35, 47);
            this.bc.Text = "保存";
            this.bc.TextAlign = ContentAlignment.BottomCenter;
            this.bc.TextImageRelation = TextImageRelation.ImageAboveText;
            this.bc.Click += new EventHandler(this.bc_Click);
            // 
            // fq
            // 
            this.fq.AutoSize = false;
            this.fq.Image = ((Image)(resources.GetObject("fq.Image")));
            this.fq.ImageAlign = ContentAlignment.BottomCenter;
            this.fq.ImageScaling = ToolStripItemImageScaling.None;
            this.fq.ImageTransparentColor = Color.Magenta;
            this.fq.Name = "fq";
            this.fq.Size = new Size(35, 47);
            this.fq.Text = "放弃";
            this.fq.TextAlign = ContentAlignment.BottomCenter;
            this.fq.TextImageRelation = TextImageRelation.ImageAboveText;
            this.fq.Click += new EventHandler(this.fq_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(6, 50);
            // 
            // sh
            // 
            this.sh.AutoSize = false;
            this.sh.Image = ((Image)(resources.GetObject("sh.Image")));
            this.sh.ImageAlign = ContentAlignment.BottomCenter;
            this.sh.ImageScaling = ToolStripItemImageScaling.None;
            this.sh.ImageTransparentColor = Color.Magenta;
            this.sh.Name = "sh";
            this.sh.Size = new Size(35, 47);
            this.sh.Text = "审核";
            this.sh.TextAlign = ContentAlignment.BottomCenter;
            this.sh.TextImageRelation = TextImageRelation.ImageAboveText;
            this.sh.Visible = false;
            this.sh.Click += new EventHandler(this.sh_Click);
            // 
            // qsh
            // 
            this.qsh.AutoSize = false;
            this.qsh.Image = ((Image)(resources.GetObject("qsh.Image")));
            this.qsh.ImageAlign = ContentAlignment.BottomCenter;
            this.qsh.ImageScaling = ToolStripItemImageScaling.None;
            this.qsh.ImageTransparentColor = Color.Magenta;
            this.qsh.Name = "qsh";
            this.qsh.Size = new Size(35, 47);
            this.qsh.Text = "反审";
            this.qsh.TextAlign = ContentAlignment.BottomCenter;
            this.qsh.TextImageRelation = TextImageRelation.ImageAboveText;
            this.qsh.Visible = false;
            this.qsh.Click += new EventHandler(this.qsh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 50);
            this.toolStripSeparator1.Visible = false;
            // 
            // gb
            // 
            this.gb.AutoSize = false;
            this.gb.Image = ((Image)(resources.GetObject("gb.Image")));
            this.gb.ImageAlign = ContentAlignment.BottomCenter;
            this.gb.ImageScaling = ToolStripItemImageScaling.None;
            this.gb.ImageTransparentColor = Color.White;
            this.gb.Name = "gb";
            this.gb.Size = new Size(35, 47);
            this.gb.Text = "关闭";
            this.gb.TextAlign = ContentAlignment.BottomCenter;
            this.gb.TextImageRelation = TextImageRelation.ImageAboveText;
            this.gb.Visible = false;
            this.gb.Click += new EventHandler(this.gb_Click);
            // 
            // hf
            // 
            this.hf.AutoSize = false;
            this.hf.Image = ((Image)(resources.GetObject("hf.Image")));
            this.hf.ImageAlign = ContentAlignment.BottomCenter;
            this.hf.ImageScaling = ToolStripItemImageScaling.None;
            this.hf.ImageTransparentColor = Color.White;
            this.hf.Name = "hf";
            this.hf.Size = new Size(35, 47);
            this.hf.Text = "恢复";
            this.hf.TextAlign = ContentAlignment.BottomCenter;
            this.hf.TextImageRelation = TextImageRelation.ImageAboveText;
            this.hf.Visible = false;
            this.hf.Click += new EventHandler(this.hf_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new Size(6, 50);
            this.toolStripSeparator7.Visible = false;
            // 
            // zf
            // 
            this.zf.AutoSize = false;
            this.zf.Image = ((Image)(resources.GetObject("zf.Image")));
            this.zf.ImageAlign = ContentAlignment.BottomCenter;
            this.zf.ImageScaling = ToolStripItemImageScaling.None;
            this.zf.ImageTransparentColor = Color.Magenta;
            this.zf.Name = "zf";
            this.zf.Size = new Size(35, 47);
            this.zf.Text = "作废";
            this.zf.TextAlign = ContentAlignment.BottomCenter;
            this.zf.TextImageRelation = TextImageRelation.ImageAboveText;
            this.zf.Visible = false;
            this.zf.Click += new EventHandler(this.zf_Click);
            // 
            // zc
            // 
            this.zc.AutoSize = false;
            this.zc.Image = ((Image)(resources.GetObject("zc.Image")));
            this.zc.ImageAlign = ContentAlignment.BottomCenter;
            this.zc.ImageScaling = ToolStripItemImageScaling.None;
            this.zc.ImageTransparentColor = Color.Magenta;
            this.zc.Name = "zc";
            this.zc.Size = new Size(35, 47);
            this.zc.Text = "正常";
            this.zc.TextAlign = ContentAlignment.BottomCenter;
            this.zc.TextImageRelation = TextImageRelation.ImageAboveText;
            this.zc.Visible = false;
            this.zc.Click += new EventHandler(this.zc_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new Size(6, 50);
            this.toolStripSeparator6.Visible = false;
            // 
            // sz
            // 
            this.sz.AutoSize = false;
            this.sz.Image = ((Image)(resources.GetObject("sz.Image")));
            this.sz.ImageAlign = ContentAlignment.BottomCenter;
            this.sz.ImageScaling = ToolStripItemImageScaling.None;
            this.sz.ImageTransparentColor = Color.White;
            this.sz.Name = "sz";
            this.sz.Size = new Size(35, 47);
            this.sz.Text = "首张";
            this.sz.TextAlign = ContentAlignment.BottomCenter;
            this.sz.TextImageRelation = TextImageRelation.ImageAboveText;
            this.sz.Click += new EventHandler(this.sz_Click);
            // 
            // syz
            // 
            this.syz.AutoSize = false;
            this.syz.Image = ((Image)(resources.GetObject("syz.Image")));
            this.syz.ImageAlign = ContentAlignment.BottomCenter;
            this.syz.ImageScaling = ToolStripItemImageScaling.None;
            this.syz.ImageTransparentColor = Color.White;
            this.syz.Name = "syz";
            this.syz.Size = new Size(35, 47);
            this.syz.Text = "上张";
            this.syz.TextAlign = ContentAlignment.BottomCenter;
            this.syz.TextImageRelation = TextImageRelation.ImageAboveText;
            this.syz.Click += new EventHandler(this.syz_Click);
            // 
            // xyz
            // 
            this.xyz.AutoSize = false;
            this.xyz.Image = ((Image)(resources.GetObject("xyz.Image")));
            this.xyz.ImageAlign = ContentAlignment.BottomCenter;
            this.xyz.ImageScaling = ToolStripItemImageScaling.None;
            this.xyz.ImageTransparentColor = Color.White;
            this.xyz.Name = "xyz";
            this.xyz.Size = new Size(35, 47);
            this.xyz.Text = "下张";
            this.xyz.TextAlign = ContentAlignment.BottomCenter;
            this.xyz.TextImageRelation = TextImageRelation.ImageAboveText;
            this.xyz.Click += new EventHandler(this.xyz_Click);
            // 
            // mz
            // 
            this.mz.AutoSize = false;
            this.mz.Image = ((Image)(resources.GetObject("mz.Image")));
            this.mz.ImageAlign = ContentAlignment.BottomCenter;
            this.mz.ImageScaling = ToolStripItemImageScaling.None;
            this.mz.ImageTransparentColor = Color.White;
            this.mz.Name = "mz";
            this.mz.Size = new Size(35, 47);
            this.mz.Text = "末张";
            this.mz.TextAlign = ContentAlignment.BottomCenter;
            this.mz.TextImageRelation = TextImageRelation.ImageAboveText;
            this.mz.Click += new EventHandler(this.mz_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 50);
            // 
            // fz
            // 
            this.fz.AutoSize = false;
            this.fz.Image = ((Image)(resources.GetObject("fz.Image")));
            this.fz.ImageAlign = ContentAlignment.BottomCenter;
            this.fz.ImageScaling = ToolStripItemImageScaling.None;
            this.fz.ImageTransparentColor = Color.White;
            this.fz.Name = "fz";
            this.fz.Size = new Size(35, 47);
            this.fz.Text = "复制";
            this.fz.TextAlign = ContentAlignment.BottomCenter;
            this.fz.TextImageRelation = TextImageRelation.ImageAboveText;
            this.fz.Click += new EventHandler(this.fz_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new Size(6, 50);
            // 
            // tc
            // 
            this.tc.AutoSize = false;
            this.tc.Image = ((Image)(resources.GetObject("tc.Image")));
            this.tc.ImageAlign = ContentAlignment.BottomCenter;
            this.tc.ImageScaling = ToolStripItemImageScaling.None;
            this.tc.ImageTransparentColor = Color.White;
            this.tc.Name = "tc";
            this.tc.Size = new Size(35, 47);
            this.tc.Text = "退出";
            this.tc.TextAlign = ContentAlignment.BottomCenter;
            this.tc.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tc.Click += new EventHandler(this.tc_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Alignment = ToolStripItemAlignment.Right;
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new Size(6, 50);
            // 
            // mrlk
            // 
            this.mrlk.Alignment = ToolStripItemAlignment.Right;
            this.mrlk.Image = ((Image)(resources.GetObject("mrlk.Image")));
            this.mrlk.ImageAlign = ContentAlignment.BottomCenter;
            this.mrlk.ImageScaling = ToolStripItemImageScaling.None;
            this.mrlk.ImageTransparentColor = Color.White;
            this.mrlk.Name = "mrlk";
            this.mrlk.Size = new Size(60, 47);
            this.mrlk.Text = "默认列宽";
            this.mrlk.TextAlign = ContentAlignment.BottomCenter;
            this.mrlk.TextImageRelation = TextImageRelation.ImageAboveText;
            this.mrlk.Click += new EventHandler(this.mrlk_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Alignment = ToolStripItemAlignment.Right;
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new Size(6, 50);
            // 
            // bclk
            // 
            this.bclk.Alignment = ToolStripItemAlignment.Right;
            this.bclk.Image = ((Image)(resources.GetObject("bclk.Image")));
            this.bclk.ImageAlign = ContentAlignment.BottomCenter;
            this.bclk.ImageScaling = ToolStripItemImageScaling.None;
            this.bclk.ImageTransparentColor = Color.White;
            this.bclk.Name = "bclk";
            this.bclk.Size = new Size(60, 47);
            this.bclk.Text = "保存列宽";
            this.bclk.TextAlign = ContentAlignment.BottomCenter;
            this.bclk.TextImageRelation = TextImageRelation.ImageAboveText;
            this.bclk.Click += new EventHandler(this.bclk_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Alignment = ToolStripItemAlignment.Right;
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new Size(6, 50);
            // 
            // lblCaption
            // 
            this.lblCaption.Font = new Font("宋体", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new Point(457, 18);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new Size(118, 24);
            this.lblCaption.TabIndex = 18;
            this.lblCaption.Text = "单据编辑";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(39, 35);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "单 据 号";
            // 
            // txtHBillNo
            // 
            this.txtHBillNo.BackColor = Color.Beige;
            this.txtHBillNo.ImeMode = ImeMode.NoControl;
            this.txtHBillNo.Location = new Point(112, 35);
            this.txtHBillNo.Name = "txtHBillNo";
            this.txtHBillNo.Size = new Size(188, 21);
            this.txtHBillNo.TabIndex = 20;
            // 
            // txtHDeptID
            // 
            this.txtHDeptID.BackColor = Color.Beige;
            this.txtHDeptID.ImeMode = ImeMode.NoControl;
            this.txtHDeptID.Location = new Point(694, 74);
            this.txtHDeptID.Name = "txtHDeptID";
            this.txtHDeptID.Size = new Size(166, 21);
            this.txtHDeptID.TabIndex = 24;
            this.txtHDeptID.Tag = "0";
            this.txtHDeptID.TextChanged += new EventHandler(this.txtHDeptID_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(620, 77);
            this.label4.Name = "label4";
            this.label4.Size = new Size(53, 12);
            this.label4.TabIndex = 23;
            this.label4.Text = "生产车间";
            // 
            // P1
            // 
            this.P1.BackColor = Color.Lavender;
            this.P1.Controls.Add(this.gbUp);
            this.P1.Controls.Add(this.panel4);
            this.P1.Dock = DockStyle.Fill;
            this.P1.Location = new Point(41, 50);
            this.P1.Name = "P1";
            this.P1.Size = new Size(937, 692);
            this.P1.TabIndex = 31;
            // 
            // gbUp
            // 
            this.gbUp.BackColor = Color.Transparent;
            this.gbUp.Controls.Add(this.label20);
            this.gbUp.Controls.Add(this.txtHMaterType);
            this.gbUp.Controls.Add(this.txtHSeOrderEntryID);
            this.gbUp.Controls.Add(this.label18);
            this.gbUp.Controls.Add(this.txtHSeOrderInterID);
            this.gbUp.Controls.Add(this.label5);
            this.gbUp.Controls.Add(this.dtpHNeedDate);
            this.gbUp.Controls.Add(this.label3);
            this.gbUp.Controls.Add(this.cmdHEmpID2);
            this.gbUp.Controls.Add(this.txtHEmpID2);
            this.gbUp.Controls.Add(this.label1);
            this.gbUp.Controls.Add(this.button6);
            this.gbUp.Controls.Add(this.label33);
            this.gbUp.Controls.Add(this.textBox11);
            this.gbUp.Controls.Add(this.cmdHUnitID);
            this.gbUp.Controls.Add(this.label29);
            this.gbUp.Controls.Add(this.txtHUnitID);
            this.gbUp.Controls.Add(this.label28);
            this.gbUp.Controls.Add(this.txtHMaterModel);
            this.gbUp.Controls.Add(this.label26);
            this.gbUp.Controls.Add(this.txtHMaterName);
            this.gbUp.Controls.Add(this.cmdHMaterID);
            this.gbUp.Controls.Add(this.label24);
            this.gbUp.Controls.Add(this.txtHMaterID);
            this.gbUp.Controls.Add(this.label12);
            this.gbUp.Controls.Add(this.txtHPlanQty);
            this.gbUp.Controls.Add(this.dtpHPlanEndDate);
            this.gbUp.Controls.Add(this.label7);
            this.gbUp.Controls.Add(this.dtpHPlanBeginDate);
            this.gbUp.Controls.Add(this.label6);
            this.gbUp.Controls.Add(this.cmdHEmpID);
            this.gbUp.Controls.Add(this.cmdHDeptID);
            this.gbUp.Controls.Add(this.txtHSeOrderBillNo);
            this.gbUp.Controls.Add(this.label22);
            this.gbUp.Controls.Add(this.txtHEmpID);
            this.gbUp.Controls.Add(this.label16);
            this.gbUp.Controls.Add(this.cmdSourceBillNo);
            this.gbUp.Controls.Add(this.textBox2);
            this.gbUp.Controls.Add(this.label14);
            this.gbUp.Controls.Add(this.cmbSourceBillType);
            this.gbUp.Controls.Add(this.label10);
            this.gbUp.Controls.Add(this.dtpHDate);
            this.gbUp.Controls.Add(this.label9);
            this.gbUp.Controls.Add(this.label2);
            this.gbUp.Controls.Add(this.txtHBillNo);
            this.gbUp.Controls.Add(this.label4);
            this.gbUp.Controls.Add(this.txtHDeptID);
            this.gbUp.Dock = DockStyle.Fill;
            this.gbUp.Location = new Point(0, 64);
            this.gbUp.Name = "gbUp";
            this.gbUp.Size = new Size(937, 628);
            this.gbUp.TabIndex = 33;
            this.gbUp.TabStop = false;
            // 
            // dtpHNeedDate
            // 
            this.dtpHNeedDate.Format = DateTimePickerFormat.Short;
            this.dtpHNeedDate.ImeMode = ImeMode.NoControl;
            this.dtpHNeedDate.Location = new Point(694, 150);
            this.dtpHNeedDate.Name = "dtpHNeedDate";
            this.dtpHNeedDate.Size = new Size(188, 21);
            this.dtpHNeedDate.TabIndex = 124;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(619, 153);
            this.label3.Name = "label3";
            this.label3.Size = new Size(53, 12);
            this.label3.TabIndex = 123;
            this.label3.Text = "需求日期";
            // 
            // cmdHEmpID2
            // 
            this.cmdHEmpID2.BackColor = Color.Transparent;
            this.cmdHEmpID2.Image = ((Image)(resources.GetObject("cmdHEmpID2.Image")));
            this.cmdHEmpID2.ImageAlign = ContentAlignment.TopRight;
            this.cmdHEmpID2.Location = new Point(575, 74);
            this.cmdHEmpID2.Name = "cmdHEmpID2";
            this.cmdHEmpID2.Size = new Size(22, 22);
            this.cmdHEmpID2.TabIndex = 122;
            this.cmdHEmpID2.UseVisualStyleBackColor = false;
            this.cmdHEmpID2.Click += new EventHandler(this.cmdHEmpID2_Click);
            // 
            // txtHEmpID2
            // 
            this.txtHEmpID2.ImeMode = ImeMode.NoControl;
            this.txtHEmpID2.Location = new Point(409, 73);
            this.txtHEmpID2.Name = "txtHEmpID2";
            this.txtHEmpID2.Size = new Size(166, 21);
            this.txtHEmpID2.TabIndex = 121;
            this.txtHEmpID2.Tag = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(336, 75);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 120;
            this.label1.Text = "采 购 员";
            // 
            // button6
            // 
            this.button6.BackColor = Color.Transparent;
            this.button6.Image = ((Image)(resources.GetObject("button6.Image")));
            this.button6.ImageAlign = ContentAlignment.TopRight;
            this.button6.Location = new Point(860, 192);
            this.button6.Name = "button6";
            this.button6.Size = new Size(22, 22);
            this.button6.TabIndex = 113;
            this.button6.UseVisualStyleBackColor = false;
            this.button6.Visible = false;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.ForeColor = Color.Black;
            this.label33.Location = new Point(620, 196);
            this.label33.Name = "label33";
            this.label33.Size = new Size(53, 12);
            this.label33.TabIndex = 111;
            this.label33.Text = "生产类型";
            this.label33.Visible = false;
            // 
            // textBox11
            // 
            this.textBox11.BackColor = SystemColors.Window;
            this.textBox11.ImeMode = ImeMode.NoControl;
            this.textBox11.Location = new Point(694, 193);
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new Size(166, 21);
            this.textBox11.TabIndex = 112;
            this.textBox11.Tag = "0";
            this.textBox11.Visible = false;
            // 
            // cmdHUnitID
            // 
            this.cmdHUnitID.BackColor = Color.Transparent;
            this.cmdHUnitID.Image = ((Image)(resources.GetObject("cmdHUnitID.Image")));
            this.cmdHUnitID.ImageAlign = ContentAlignment.TopRight;
            this.cmdHUnitID.Location = new Point(278, 149);
            this.cmdHUnitID.Name = "cmdHUnitID";
            this.cmdHUnitID.Size = new Size(22, 22);
            this.cmdHUnitID.TabIndex = 102;
            this.cmdHUnitID.UseVisualStyleBackColor = false;
            this.cmdHUnitID.Click += new EventHandler(this.cmdHUnitID_Click);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.ForeColor = Color.Black;
            this.label29.Location = new Point(38, 154);
            this.label29.Name = "label29";
            this.label29.Size = new Size(53, 12);
            this.label29.TabIndex = 100;
            this.label29.Text = "计量单位";
            // 
            // txtHUnitID
            // 
            this.txtHUnitID.BackColor = Color.Beige;
            this.txtHUnitID.ImeMode = ImeMode.NoControl;
            this.txtHUnitID.Location = new Point(112, 151);
            this.txtHUnitID.Name = "txtHUnitID";
            this.txtHUnitID.Size = new Size(166, 21);
            this.txtHUnitID.TabIndex = 101;
            this.txtHUnitID.Tag = "0";
            this.txtHUnitID.TextChanged += new EventHandler(this.txtHUnitID_TextChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.ForeColor = Color.Black;
            this.label28.Location = new Point(620, 120);
            this.label28.Name = "label28";
            this.label28.Size = new Size(53, 12);
            this.label28.TabIndex = 99;
            this.label28.Text = "规格型号";
            // 
            // txtHMaterModel
            // 
            this.txtHMaterModel.ImeMode = ImeMode.NoControl;
            this.txtHMaterModel.Location = new Point(694, 117);
            this.txtHMaterModel.Name = "txtHMaterModel";
            this.txtHMaterModel.ReadOnly = true;
            this.txtHMaterModel.Size = new Size(188, 21);
            this.txtHMaterModel.TabIndex = 98;
            this.txtHMaterModel.Tag = "0";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.ForeColor = Color.Black;
            this.label26.Location = new Point(335, 117);
            this.label26.Name = "label26";
            this.label26.Size = new Size(53, 12);
            this.label26.TabIndex = 97;
            this.label26.Text = "产品名称";
            // 
            // txtHMaterName
            // 
            this.txtHMaterName.ImeMode = ImeMode.NoControl;
            this.txtHMaterName.Location = new Point(409, 114);
            this.txtHMaterName.Name = "txtHMaterName";
            this.txtHMaterName.ReadOnly = true;
            this.txtHMaterName.Size = new Size(188, 21);
            this.txtHMaterName.TabIndex = 96;
            this.txtHMaterName.Tag = "0";
            // 
            // cmdHMaterID
            // 
            this.cmdHMaterID.BackColor = Color.Transparent;
            this.cmdHMaterID.Image = ((Image)(resources.GetObject("cmdHMaterID.Image")));
            this.cmdHMaterID.ImageAlign = ContentAlignment.TopRight;
            this.cmdHMaterID.Location = new Point(278, 109);
            this.cmdHMaterID.Name = "cmdHMaterID";
            this.cmdHMaterID.Size = new Size(22, 22);
            this.cmdHMaterID.TabIndex = 95;
            this.cmdHMaterID.UseVisualStyleBackColor = false;
            this.cmdHMaterID.Click += new EventHandler(this.cmdHMaterID_Click);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.ForeColor = Color.Black;
            this.label24.Location = new Point(38, 114);
            this.label24.Name = "label24";
            this.label24.Size = new Size(53, 12);
            this.label24.TabIndex = 93;
            this.label24.Text = "产品代码";
            // 
            // txtHMaterID
            // 
            this.txtHMaterID.BackColor = Color.Beige;
            this.txtHMaterID.ImeMode = ImeMode.NoControl;
            this.txtHMaterID.Location = new Point(112, 111);
            this.txtHMaterID.Name = "txtHMaterID";
            this.txtHMaterID.Size = new Size(166, 21);
            this.txtHMaterID.TabIndex = 94;
            this.txtHMaterID.Tag = "0";
            this.txtHMaterID.TextChanged += new EventHandler(this.txtHMaterID_TextChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = Color.Black;
            this.label12.Location = new Point(621, 238);
            this.label12.Name = "label12";
            this.label12.Size = new Size(65, 12);
            this.label12.TabIndex = 88;
            this.label12.Text = "建议订单量";
            // 
            // txtHPlanQty
            // 
            this.txtHPlanQty.BackColor = Color.Beige;
            this.txtHPlanQty.ImeMode = ImeMode.NoControl;
            this.txtHPlanQty.Location = new Point(695, 235);
            this.txtHPlanQty.Name = "txtHPlanQty";
            this.txtHPlanQty.Size = new Size(188, 21);
            this.txtHPlanQty.TabIndex = 89;
            this.txtHPlanQty.Tag = "0";
            // 
            // dtpHPlanEndDate
            // 
            this.dtpHPlanEndDate.Format = DateTimePickerFormat.Short;
            this.dtpHPlanEndDate.ImeMode = ImeMode.NoControl;
            this.dtpHPlanEndDate.Location = new Point(410, 193);
            this.dtpHPlanEndDate.Name = "dtpHPlanEndDate";
            this.dtpHPlanEndDate.Size = new Size(188, 21);
            this.dtpHPlanEndDate.TabIndex = 87;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = Color.Black;
            this.label7.Location = new Point(315, 196);
            this.label7.Name = "label7";
            this.label7.Size = new Size(77, 12);
            this.label7.TabIndex = 86;
            this.label7.Text = "计划完工日期";
            // 
            // dtpHPlanBeginDate
            // 
            this.dtpHPlanBeginDate.Format = DateTimePickerFormat.Short;
            this.dtpHPlanBeginDate.ImeMode = ImeMode.NoControl;
            this.dtpHPlanBeginDate.Location = new Point(113, 196);
            this.dtpHPlanBeginDate.Name = "dtpHPlanBeginDate";
            this.dtpHPlanBeginDate.Size = new Size(184, 21);
            this.dtpHPlanBeginDate.TabIndex = 85;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = Color.Black;
            this.label6.Location = new Point(30, 199);
            this.label6.Name = "label6";
            this.label6.Size = new Size(77, 12);
            this.label6.TabIndex = 84;
            this.label6.Text = "计划开工日期";
            // 
            // cmdHEmpID
            // 
            this.cmdHEmpID.BackColor = Color.Transparent;
            this.cmdHEmpID.Image = ((Image)(resources.GetObject("cmdHEmpID.Image")));
            this.cmdHEmpID.ImageAlign = ContentAlignment.TopRight;
            this.cmdHEmpID.Location = new Point(278, 72);
            this.cmdHEmpID.Name = "cmdHEmpID";
            this.cmdHEmpID.Size = new Size(22, 22);
            this.cmdHEmpID.TabIndex = 79;
            this.cmdHEmpID.UseVisualStyleBackColor = false;
            this.cmdHEmpID.Click += new EventHandler(this.cmdHEmpID_Click);
            // 
            // cmdHDeptID
            // 
            this.cmdHDeptID.BackColor = Color.Transparent;
            this.cmdHDeptID.Image = ((Image)(resources.GetObject("cmdHDeptID.Image")));
            this.cmdHDeptID.ImageAlign = ContentAlignment.TopRight;
            this.cmdHDeptID.Location = new Point(860, 72);
            this.cmdHDeptID.Name = "cmdHDeptID";
            this.cmdHDeptID.Size = new Size(22, 22);
            this.cmdHDeptID.TabIndex = 77;
            this.cmdHDeptID.UseVisualStyleBackColor = false;
            this.cmdHDeptID.Click += new EventHandler(this.cmdHDeptID_Click);
            // 
            // txtHSeOrderBillNo
            // 
            this.txtHSeOrderBillNo.ImeMode = ImeMode.NoControl;
            this.txtHSeOrderBillNo.Location = new Point(112, 279);
            this.txtHSeOrderBillNo.Name = "txtHSeOrderBillNo";
            this.txtHSeOrderBillNo.ReadOnly = true;
            this.txtHSeOrderBillNo.Size = new Size(190, 21);
            this.txtHSeOrderBillNo.TabIndex = 59;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = Color.Black;
            this.label22.Location = new Point(38, 286);
            this.label22.Name = "label22";
            this.label22.Size = new Size(65, 12);
            this.label22.TabIndex = 58;
            this.label22.Text = "销售订单号";
            // 
            // txtHEmpID
            // 
            this.txtHEmpID.ImeMode = ImeMode.NoControl;
            this.txtHEmpID.Location = new Point(112, 71);
            this.txtHEmpID.Name = "txtHEmpID";
            this.txtHEmpID.Size = new Size(166, 21);
            this.txtHEmpID.TabIndex = 44;
            this.txtHEmpID.Tag = "0";
            this.txtHEmpID.TextChanged += new EventHandler(this.txtHEmpID_TextChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = Color.Black;
            this.label16.Location = new Point(39, 73);
            this.label16.Name = "label16";
            this.label16.Size = new Size(53, 12);
            this.label16.TabIndex = 43;
            this.label16.Text = "计 划 员";
            // 
            // cmdSourceBillNo
            // 
            this.cmdSourceBillNo.Image = ((Image)(resources.GetObject("cmdSourceBillNo.Image")));
            this.cmdSourceBillNo.ImageAlign = ContentAlignment.TopRight;
            this.cmdSourceBillNo.Location = new Point(576, 237);
            this.cmdSourceBillNo.Name = "cmdSourceBillNo";
            this.cmdSourceBillNo.Size = new Size(22, 22);
            this.cmdSourceBillNo.TabIndex = 42;
            this.cmdSourceBillNo.UseVisualStyleBackColor = true;
            this.cmdSourceBillNo.Click += new EventHandler(this.cmdSourceBillNo_Click);
            // 
            // textBox2
            // 
            this.textBox2.ImeMode = ImeMode.NoControl;
            this.textBox2.Location = new Point(409, 238);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(166, 21);
            this.textBox2.TabIndex = 41;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = Color.Black;
            this.label14.Location = new Point(328, 242);
            this.label14.Name = "label14";
            this.label14.Size = new Size(53, 12);
            this.label14.TabIndex = 40;
            this.label14.Text = "选 单 号";
            // 
            // cmbSourceBillType
            // 
            this.cmbSourceBillType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSourceBillType.FormattingEnabled = true;
            this.cmbSourceBillType.ImeMode = ImeMode.NoControl;
            this.cmbSourceBillType.Items.AddRange(new object[] {
            "生产派工单",
            "手工录入"});
            this.cmbSourceBillType.Location = new Point(112, 239);
            this.cmbSourceBillType.Name = "cmbSourceBillType";
            this.cmbSourceBillType.Size = new Size(184, 20);
            this.cmbSourceBillType.TabIndex = 36;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = Color.Black;
            this.label10.Location = new Point(39, 242);
            this.label10.Name = "label10";
            this.label10.Size = new Size(53, 12);
            this.label10.TabIndex = 35;
            this.label10.Text = "源单类型";
            // 
            // dtpHDate
            // 
            this.dtpHDate.Format = DateTimePickerFormat.Short;
            this.dtpHDate.ImeMode = ImeMode.NoControl;
            this.dtpHDate.Location = new Point(409, 35);
            this.dtpHDate.Name = "dtpHDate";
            this.dtpHDate.Size = new Size(188, 21);
            this.dtpHDate.TabIndex = 32;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = Color.Black;
            this.label9.Location = new Point(334, 38);
            this.label9.Name = "label9";
            this.label9.Size = new Size(53, 12);
            this.label9.TabIndex = 31;
            this.label9.Text = "日    期";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lblCaption);
            this.panel4.Controls.Add(this.pic1);
            this.panel4.Dock = DockStyle.Top;
            this.panel4.Location = new Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(937, 64);
            this.panel4.TabIndex = 37;
            // 
            // pic1
            // 
            this.pic1.Location = new Point(306, 3);
            this.pic1.Name = "pic1";
            this.pic1.Size = new Size(78, 41);
            this.pic1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pic1.TabIndex = 36;
            this.pic1.TabStop = false;
            this.pic1.Visible = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.Lavender;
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
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(41, 649);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(937, 93);
            this.panel2.TabIndex = 32;
            // 
            // txtHDeleteDate
            // 
            this.txtHDeleteDate.BackColor = Color.Transparent;
            this.txtHDeleteDate.ForeColor = SystemColors.ControlDarkDark;
            this.txtHDeleteDate.Location = new Point(725, 47);
            this.txtHDeleteDate.Name = "txtHDeleteDate";
            this.txtHDeleteDate.Size = new Size(98, 15);
            this.txtHDeleteDate.TabIndex = 19;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = Color.Transparent;
            this.label25.ForeColor = SystemColors.ControlDarkDark;
            this.label25.Location = new Point(666, 50);
            this.label25.Name = "label25";
            this.label25.Size = new Size(53, 12);
            this.label25.TabIndex = 18;
            this.label25.Text = "作废日期";
            // 
            // txtHDeleteMan
            // 
            this.txtHDeleteMan.BackColor = Color.Transparent;
            this.txtHDeleteMan.ForeColor = SystemColors.ControlDarkDark;
            this.txtHDeleteMan.Location = new Point(725, 12);
            this.txtHDeleteMan.Name = "txtHDeleteMan";
            this.txtHDeleteMan.Size = new Size(98, 15);
            this.txtHDeleteMan.TabIndex = 17;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.BackColor = Color.Transparent;
            this.label27.ForeColor = SystemColors.ControlDarkDark;
            this.label27.Location = new Point(666, 12);
            this.label27.Name = "label27";
            this.label27.Size = new Size(41, 12);
            this.label27.TabIndex = 16;
            this.label27.Text = "作废人";
            // 
            // txtHUpDateDate
            // 
            this.txtHUpDateDate.BackColor = Color.Transparent;
            this.txtHUpDateDate.ForeColor = SystemColors.ControlDarkDark;
            this.txtHUpDateDate.Location = new Point(562, 47);
            this.txtHUpDateDate.Name = "txtHUpDateDate";
            this.txtHUpDateDate.Size = new Size(98, 15);
            this.txtHUpDateDate.TabIndex = 15;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = Color.Transparent;
            this.label23.ForeColor = SystemColors.ControlDarkDark;
            this.label23.Location = new Point(503, 47);
            this.label23.Name = "label23";
            this.label23.Size = new Size(53, 12);
            this.label23.TabIndex = 14;
            this.label23.Text = "修改日期";
            // 
            // txtHUpDater
            // 
            this.txtHUpDater.BackColor = Color.Transparent;
            this.txtHUpDater.ForeColor = SystemColors.ControlDarkDark;
            this.txtHUpDater.Location = new Point(562, 12);
            this.txtHUpDater.Name = "txtHUpDater";
            this.txtHUpDater.Size = new Size(98, 15);
            this.txtHUpDater.TabIndex = 13;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = Color.Transparent;
            this.label21.ForeColor = SystemColors.ControlDarkDark;
            this.label21.Location = new Point(503, 12);
            this.label21.Name = "label21";
            this.label21.Size = new Size(41, 12);
            this.label21.TabIndex = 12;
            this.label21.Text = "修改人";
            // 
            // txtHCloseDate
            // 
            this.txtHCloseDate.BackColor = Color.Transparent;
            this.txtHCloseDate.ForeColor = SystemColors.ControlDarkDark;
            this.txtHCloseDate.Location = new Point(397, 47);
            this.txtHCloseDate.Name = "txtHCloseDate";
            this.txtHCloseDate.Size = new Size(98, 15);
            this.txtHCloseDate.TabIndex = 11;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = Color.Transparent;
            this.label19.ForeColor = SystemColors.ControlDarkDark;
            this.label19.Location = new Point(338, 50);
            this.label19.Name = "label19";
            this.label19.Size = new Size(53, 12);
            this.label19.TabIndex = 10;
            this.label19.Text = "关闭日期";
            // 
            // txtHCloseMan
            // 
            this.txtHCloseMan.BackColor = Color.Transparent;
            this.txtHCloseMan.ForeColor = SystemColors.ControlDarkDark;
            this.txtHCloseMan.Location = new Point(396, 13);
            this.txtHCloseMan.Name = "txtHCloseMan";
            this.txtHCloseMan.Size = new Size(98, 15);
            this.txtHCloseMan.TabIndex = 9;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = Color.Transparent;
            this.label17.ForeColor = SystemColors.ControlDarkDark;
            this.label17.Location = new Point(338, 16);
            this.label17.Name = "label17";
            this.label17.Size = new Size(41, 12);
            this.label17.TabIndex = 8;
            this.label17.Text = "关闭人";
            // 
            // txtHCheckDate
            // 
            this.txtHCheckDate.BackColor = Color.Transparent;
            this.txtHCheckDate.ForeColor = SystemColors.ControlDarkDark;
            this.txtHCheckDate.Location = new Point(234, 47);
            this.txtHCheckDate.Name = "txtHCheckDate";
            this.txtHCheckDate.Size = new Size(98, 15);
            this.txtHCheckDate.TabIndex = 7;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = Color.Transparent;
            this.label15.ForeColor = SystemColors.ControlDarkDark;
            this.label15.Location = new Point(175, 50);
            this.label15.Name = "label15";
            this.label15.Size = new Size(53, 12);
            this.label15.TabIndex = 6;
            this.label15.Text = "审核日期";
            // 
            // txtHChecker
            // 
            this.txtHChecker.BackColor = Color.Transparent;
            this.txtHChecker.ForeColor = SystemColors.ControlDarkDark;
            this.txtHChecker.Location = new Point(234, 13);
            this.txtHChecker.Name = "txtHChecker";
            this.txtHChecker.Size = new Size(98, 15);
            this.txtHChecker.TabIndex = 5;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = Color.Transparent;
            this.label13.ForeColor = SystemColors.ControlDarkDark;
            this.label13.Location = new Point(175, 16);
            this.label13.Name = "label13";
            this.label13.Size = new Size(41, 12);
            this.label13.TabIndex = 4;
            this.label13.Text = "审核人";
            // 
            // txtHMakeDate
            // 
            this.txtHMakeDate.BackColor = Color.Transparent;
            this.txtHMakeDate.ForeColor = SystemColors.ControlDarkDark;
            this.txtHMakeDate.Location = new Point(71, 47);
            this.txtHMakeDate.Name = "txtHMakeDate";
            this.txtHMakeDate.Size = new Size(98, 15);
            this.txtHMakeDate.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = Color.Transparent;
            this.label11.ForeColor = SystemColors.ControlDarkDark;
            this.label11.Location = new Point(12, 50);
            this.label11.Name = "label11";
            this.label11.Size = new Size(53, 12);
            this.label11.TabIndex = 2;
            this.label11.Text = "制单日期";
            // 
            // txtHMaker
            // 
            this.txtHMaker.BackColor = Color.Transparent;
            this.txtHMaker.ForeColor = SystemColors.ControlDarkDark;
            this.txtHMaker.Location = new Point(71, 13);
            this.txtHMaker.Name = "txtHMaker";
            this.txtHMaker.Size = new Size(98, 15);
            this.txtHMaker.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = Color.Transparent;
            this.label8.ForeColor = SystemColors.ControlDarkDark;
            this.label8.Location = new Point(12, 16);
            this.label8.Name = "label8";
            this.label8.Size = new Size(41, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "制单人";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.Dock = DockStyle.Left;
            this.panel1.Location = new Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(41, 692);
            this.panel1.TabIndex = 33;
            // 
            // panel3
            // 
            this.panel3.Dock = DockStyle.Right;
            this.panel3.Location = new Point(978, 50);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(39, 692);
            this.panel3.TabIndex = 34;
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.BackgroundColor = Color.WhiteSmoke;
            this.grdMain.BorderStyle = BorderStyle.Fixed3D;
            this.grdMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Dock = DockStyle.Bottom;
            this.grdMain.ImeMode = ImeMode.NoControl;
            this.grdMain.Location = new Point(41, 629);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowHeadersWidth = 30;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new Size(937, 10);
            this.grdMain.TabIndex = 44;
            this.grdMain.Visible = false;
            this.grdMain.Scroll += new ScrollEventHandler(this.grdMain_Scroll);
            this.grdMain.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.grdMain_CellBeginEdit);
            this.grdMain.CellLeave += new DataGridViewCellEventHandler(this.grdMain_CellLeave);
            this.grdMain.CellEndEdit += new DataGridViewCellEventHandler(this.grdMain_CellEndEdit);
            this.grdMain.RowHeadersWidthChanged += new EventHandler(this.grdMain_RowHeadersWidthChanged);
            this.grdMain.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.grdMain_EditingControlShowing);
            this.grdMain.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.grdMain_ColumnWidthChanged);
            // 
            // grdSum
            // 
            this.grdSum.AllowUserToAddRows = false;
            this.grdSum.AllowUserToDeleteRows = false;
            this.grdSum.BackgroundColor = Color.Khaki;
            this.grdSum.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSum.Dock = DockStyle.Bottom;
            this.grdSum.Location = new Point(41, 639);
            this.grdSum.Name = "grdSum";
            this.grdSum.ReadOnly = true;
            this.grdSum.RowTemplate.Height = 23;
            this.grdSum.ScrollBars = ScrollBars.None;
            this.grdSum.Size = new Size(937, 10);
            this.grdSum.TabIndex = 45;
            this.grdSum.Visible = false;
            // 
            // grdPrint
            // 
            this.grdPrint.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdPrint.Location = new Point(809, 543);
            this.grdPrint.Name = "grdPrint";
            this.grdPrint.RowTemplate.Height = 23;
            this.grdPrint.Size = new Size(25, 24);
            this.grdPrint.TabIndex = 46;
            this.grdPrint.Visible = false;
            // 
            // txtHSeOrderInterID
            // 
            this.txtHSeOrderInterID.ImeMode = ImeMode.NoControl;
            this.txtHSeOrderInterID.Location = new Point(409, 277);
            this.txtHSeOrderInterID.Name = "txtHSeOrderInterID";
            this.txtHSeOrderInterID.ReadOnly = true;
            this.txtHSeOrderInterID.Size = new Size(190, 21);
            this.txtHSeOrderInterID.TabIndex = 126;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(315, 284);
            this.label5.Name = "label5";
            this.label5.Size = new Size(89, 12);
            this.label5.TabIndex = 125;
            this.label5.Text = "销售订单主内码";
            // 
            // txtHSeOrderEntryID
            // 
            this.txtHSeOrderEntryID.ImeMode = ImeMode.NoControl;
            this.txtHSeOrderEntryID.Location = new Point(695, 275);
            this.txtHSeOrderEntryID.Name = "txtHSeOrderEntryID";
            this.txtHSeOrderEntryID.ReadOnly = true;
            this.txtHSeOrderEntryID.Size = new Size(190, 21);
            this.txtHSeOrderEntryID.TabIndex = 128;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = Color.Black;
            this.label18.Location = new Point(605, 282);
            this.label18.Name = "label18";
            this.label18.Size = new Size(89, 12);
            this.label18.TabIndex = 127;
            this.label18.Text = "销售订单子内码";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = Color.Black;
            this.label20.Location = new Point(335, 154);
            this.label20.Name = "label20";
            this.label20.Size = new Size(53, 12);
            this.label20.TabIndex = 130;
            this.label20.Text = "产品类型";
            // 
            // txtHMaterType
            // 
            this.txtHMaterType.ImeMode = ImeMode.NoControl;
            this.txtHMaterType.Location = new Point(409, 151);
            this.txtHMaterType.Name = "txtHMaterType";
            this.txtHMaterType.ReadOnly = true;
            this.txtHMaterType.Size = new Size(188, 21);
            this.txtHMaterType.TabIndex = 129;
            this.txtHMaterType.Tag = "0";
            // 
            // Sc_ICMrpResultBill_K3
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Lavender;
            this.ClientSize = new Size(1017, 742);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.grdSum);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.P1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.Tool);
            this.Controls.Add(this.grdPrint);
            this.ForeColor = Color.Black;
            this.KeyPreview = true;
            this.Name = "Sc_ICMrpResultBill_K3";
            this.Text = "单据编辑";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.Sc_ICMrpResultBill_K3_Load);
            this.Paint += new PaintEventHandler(this.Sc_ICMrpResultBill_K3_Paint);
            this.FormClosing += new FormClosingEventHandler(this.Sc_ICMrpResultBill_K3_FormClosing);
            this.Resize += new EventHandler(this.Sc_ICMrpResultBill_K3_Resize);
            this.Tool.ResumeLayout(false);
            this.Tool.PerformLayout();
            this.P1.ResumeLayout(false);
            this.gbUp.ResumeLayout(false);
            this.gbUp.PerformLayout();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrint)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 清空界面
        /// </summary>
        public void Sub_ClearBill()
        {
            DBUtility.Xt_BaseBillFun.Sub_ClearBill(gbUp);
            // The maker is preset to the current user. The other audit labels are emptied, which
            // Sub_OperStatus reads as unchecked, open and not voided.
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
            initGrid();
        }

        private void Sub_EditBill()
        {
            string sReturn = "";
            // The bill is reloaded before switching to modify. The bill number is then locked, so
            // a modify cannot renumber the bill.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sReturn))
            {
                MessageBox.Show("此单据有错误！", "提示");
            }
            else
            {
                BillStatus = ClsPub.Enum_BillStatus.BillStatus_Modify;
                Sub_OperStatus();
                txtHBillNo.Enabled = false;
            }
        }

        private void Sub_DeleteBill()
        {
            string sReturn = "";
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref sReturn))
            {
                MessageBox.Show("此单据有错误！", "提示");
                return;
            }
            // A checked bill is recognised by a non-empty HChecker and may not be deleted.
            if (BillOld.omodel.HChecker.Trim() != "")
            {
                MessageBox.Show("此单据已经被审核，不允许删除", "提示");
                return;
            }
            if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            if (!BillOld.DeleteBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("删除失败,原因:" + ClsPub.sExeReturnInfo, "提示");
            }
            else
            {
                BillChange = true;
                MessageBox.Show("删除成功", "提示");
                // After a successful delete, BillOld is replaced by an empty bill, so its HInterID
                // stays 0 unless a neighbour loads. Sub_Next searches from the deleted number
                // still shown in txtHBillNo. If nothing follows, Sub_Prev tries the bill before
                // it. If the table is now empty, the screen is cleared.
                BillOld = new DAL.ClsSc_ICMrpResultBill_K3();
                Sub_Next();
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_Prev();
                }
                if (BillOld.omodel.HInterID == 0)
                {
                    Sub_ClearBill();
                }
                BillStatus = ClsPub.Enum_BillStatus.BillStatus_View;
                Sub_OperStatus();
            }
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void AddRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.AddRow(oSumGrid);
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DelRow(oSumGrid);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            // Restores default widths for the grid stored under this form's name.
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        private void grdMain_LeaveCell(object sender, EventArgs e)
        {
            oSumGrid.LeaveCell();
        }

        private void grdMain_RowColChange(object sender, EventArgs e)
        {
            if (grdStatus)
            {
                DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
                CheckGridRow(oSumGrid.OldCell.Row);
            }
        }

        private void Sub_AbandonBill()
        {
            if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_AddNew || BillStatus == ClsPub.Enum_BillStatus.BillStatus_Modify)
            {
                // The prompt appears only in add or modify. On confirm, the form returns to the
                // first bill, or to a new bill if none exists.
                if (MessageBox.Show("单据尚未保存,是否放弃？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Sub_First();
                }
            }
        }

        private void Sc_ICMrpResultBill_K3_Paint(object sender, PaintEventArgs e)
        {
            Label[] oLabels = new Label[] { txtHMaker, txtHMakeDate, txtHChecker, txtHCheckDate, txtHCloseMan, txtHCloseDate, txtHDeleteMan, txtHDeleteDate, txtHUpDater, txtHUpDateDate };
            using (Graphics g = panel2.CreateGraphics())
            using (Pen oPen = new Pen(Color.Gray))
            {
                oPen.Width = 1;
                foreach (Label oLabel in oLabels)
                {
                    // Each audit label gets a grey underline drawn on panel2. For txtHMaker (Left
                    // 71, Top 13, size 98 x 15), the line runs from (71, 28) to (169, 28).
                    int iBottom = oLabel.Top + oLabel.Height;
                    g.DrawLine(oPen, new Point(oLabel.Left, iBottom), new Point(oLabel.Left + oLabel.Width, iBottom));
                }
            }
        }

        private void Sub_ControlLocation()
        {
        }

        private void Sc_ICMrpResultBill_K3_Load(object sender, EventArgs e)
        {
            dtpHDate.Value = DateTime.Today;
            // The sum grid follows grdMain, and HSnoCol is its serial column.
            oSumGrid.NoCol = HSnoCol;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        private void Sub_First()
        {
            // A fresh BillOld is created first. With no bills at all, the form switches to a new
            // bill.
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_View;
            BillOld = new DAL.ClsSc_ICMrpResultBill_K3();
            if (BillOld.GetFirstBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
        }

        private void Sub_Prev()
        {
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_View;
            // Neighbours are found from the bill number on screen. BillStatus becomes view even
            // when no neighbour exists, and the screen then stays as it was.
            if (BillOld.GetPrevousBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Next()
        {
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_View;
            if (BillOld.GetNextBill(ref ClsPub.sExeReturnInfo, txtHBillNo.Text))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_Last()
        {
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_View;
            // If there is no bill, BillOld stays empty and the screen is unchanged.
            BillOld = new DAL.ClsSc_ICMrpResultBill_K3();
            if (BillOld.GetLastBill(ref ClsPub.sExeReturnInfo))
            {
                Sub_ShowBill();
            }
        }

        private void Sub_CheckBill()
        {
            if (BillOld.CheckBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                BillChange = true;
                txtHChecker.Text = ClsPub.CurUserName;
                // The labels are filled before Sub_OperStatus because it reads them to enable the
                // reversal buttons. The close and void steps follow the same order.
                txtHCheckDate.Text = BillOld.omodel.HCheckDate;
                Sub_OperStatus();
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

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

        private void Sub_CloseBill()
        {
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

        private void Sub_Cancel()
        {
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

        private void Sub_Cancelltion()
        {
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

        private void Sub_AbandonCancelltion()
        {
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
            this.Close();
        }

        private void Sc_ICMrpResultBill_K3_Resize(object sender, EventArgs e)
        {
        }

        private void Sub_LrtextStatus(bool TextEnabled)
        {
            if (TextEnabled)
            {
                // Enabling or disabling gbUp switches all header inputs together.
                gbUp.Enabled = true;
                grdMain.BackColor = ClsPub.EditColor;
            }
            else
            {
                gbUp.Enabled = false;
                grdMain.BackColor = ClsPub.ViewColor;
            }
        }

        private void Sub_CopyBill()
        {
            SQLHelper.ClsCNK3 oCn = new SQLHelper.ClsCNK3();
            // Unlike Sub_AddBill, the header fields and BillOld are kept, so the copy starts from
            // the current bill. Only the bill number and the audit labels are replaced.
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_AddNew;
            Sub_OperStatus();
            DataSet Ds = oCn.RunProcReturn("exec HX_GetICBillNo 1," + ModName, "t_billcodeby");
            txtHBillNo.Text = Ds.Tables[0].Rows[0][0].ToString().Trim();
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
        }

        private void fz_Click(object sender, EventArgs e)
        {
            Sub_CopyBill();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is disabled first so the tick runs only once. It is enabled at design time
            // with the default 100 ms interval, so the first bill is shown shortly after Load
            // rather than during it. BillStatus as it stands when the tick fires decides between
            // showing a bill and starting a new one.
            timer1.Enabled = false;
            Sub_ControlLocation();
            if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_View)
            {
                Sub_ShowBill();
            }
            else
            {
                Sub_AddBill();
            }
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void Sc_ICMrpResultBill_K3_FormClosing(object sender, FormClosingEventArgs e)
        {
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_AddNew;
            // Column widths are saved under the form name on every close. This is the same store
            // written by bclk.
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }

        private void Sub_AddBill()
        {
            SQLHelper.ClsCNK3 oCn = new SQLHelper.ClsCNK3();
            BillNew = new DAL.ClsSc_ICMrpResultBill_K3();
            // Both bills are reset, so BillOld holds no loaded bill while the new one is edited.
            BillOld = new DAL.ClsSc_ICMrpResultBill_K3();
            BillStatus = ClsPub.Enum_BillStatus.BillStatus_AddNew;
            // Sub_OperStatus runs before the clear and before Focus. It enables gbUp through
            // Sub_LrtextStatus, and a disabled text box cannot take focus.
            Sub_OperStatus();
            Sub_ClearBill();
            // The number procedure must return at least one row, because Rows[0] on an empty table
            // throws IndexOutOfRangeException.
            DataSet Ds = oCn.RunProcReturn("exec HX_GetICBillNo 1," + ModName, "t_billcodeby");
            txtHBillNo.Text = Ds.Tables[0].Rows[0][0].ToString().Trim();
            txtHBillNo.Enabled = true;
            txtHBillNo.Focus();
        }

        /// <summary>
        /// 根据单据状态设置按钮
        /// </summary>
        public void Sub_OperStatus()
        {
            // The view branch chooses buttons from the audit label texts, not from BillOld, so
            // callers must set txtHChecker, txtHCloseMan and txtHDeleteMan before calling.
            // Unchecked, checked but open, and closed are mutually exclusive here.
            switch (BillStatus)
            {
                case ClsPub.Enum_BillStatus.BillStatus_View:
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
                    if (txtHChecker.Text.Trim() == "")
                    {
                        sh.Enabled = true;
                        qsh.Enabled = false;
                        gb.Enabled = false;
                        hf.Enabled = false;
                        xg.Enabled = true;
                        sc.Enabled = true;
                        pic1.Visible = false;
                        pic1.Image = null;
                    }
                    else if (txtHCloseMan.Text.Trim() == "" && txtHChecker.Text.Trim() != "")
                    {
                        sh.Enabled = false;
                        qsh.Enabled = true;
                        gb.Enabled = true;
                        hf.Enabled = false;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        // Image.FromFile throws FileNotFoundException if the picture is missing
                        // under AppPath/Pic. The same holds for Closed.jpg and Deleted.jpg.
                        if (pic1.Image != null) pic1.Image.Dispose();
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Checked.jpg");
                    }
                    else
                    {
                        // Reached only when both the checker and the close man are non-empty.
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        gb.Enabled = false;
                        hf.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        pic1.Visible = true;
                        if (pic1.Image != null) pic1.Image.Dispose();
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Closed.jpg");
                    }
                    // This block runs after the check/close block, so a voided bill disables edit,
                    // delete, check and close whatever that block enabled.
                    if (txtHDeleteMan.Text.Trim() == "")
                    {
                        zf.Enabled = true;
                        zc.Enabled = false;
                    }
                    else
                    {
                        zf.Enabled = false;
                        zc.Enabled = true;
                        xg.Enabled = false;
                        sc.Enabled = false;
                        AddRow.Enabled = false;
                        DelRow.Enabled = false;
                        bc.Enabled = false;
                        fq.Enabled = false;
                        sh.Enabled = false;
                        qsh.Enabled = false;
                        gb.Enabled = false;
                        hf.Enabled = false;
                        pic1.Visible = true;
                        if (pic1.Image != null) pic1.Image.Dispose();
                        pic1.Image = Image.FromFile(ClsPub.AppPath + "/Pic/Deleted.jpg");
                    }
                    Sub_LrtextStatus(false);
                    grdStatus = false;
                    break;
                case ClsPub.Enum_BillStatus.BillStatus_AddNew:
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
                    gb.Enabled = false;
                    hf.Enabled = false;
                    zf.Enabled = false;
                    zc.Enabled = false;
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
                case ClsPub.Enum_BillStatus.BillStatus_Modify:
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
                    gb.Enabled = false;
                    hf.Enabled = false;
                    zf.Enabled = false;
                    zc.Enabled = false;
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
        /// 显示单据
        /// </summary>
        public void Sub_ShowBill()
        {
            DAL.ClsK3_Employee_View oEmp = new DAL.ClsK3_Employee_View();
            DAL.ClsK3_Department_View oDept = new DAL.ClsK3_Department_View();
            DAL.ClsK3_Material_View oMater = new DAL.ClsK3_Material_View();
            DAL.ClsK3_Unit_View oUnit = new DAL.ClsK3_Unit_View();
            // The bill is reloaded by BillOld's HInterID, so callers only need to set that ID.
            if (!BillOld.ShowBill(BillOld.omodel.HInterID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
                return;
            }
            // Clearing happens after the record loads and before the fields are filled, and it
            // also rebuilds the grid.
            Sub_ClearBill();
            if (oEmp.GetInfoByID(BillOld.omodel.HEmpID))
            {
                txtHEmpID.Text = oEmp.omodel.HName;
                txtHEmpID.Tag = oEmp.omodel.HItemID.ToString();
            }
            else
            {
                // A failed lookup clears only the text. The Tag falls back to "0" through
                // TextChanged when the text actually changes.
                txtHEmpID.Text = "";
            }
            if (oDept.GetInfoByID(BillOld.omodel.HDeptID))
            {
                txtHDeptID.Text = oDept.omodel.HName;
                txtHDeptID.Tag = oDept.omodel.HItemID.ToString();
            }
            else
            {
                txtHDeptID.Text = "";
            }
            if (oMater.GetInfoByID(BillOld.omodel.HMaterID))
            {
                txtHMaterID.Text = oMater.omodel.HNumber;
                txtHMaterID.Tag = oMater.omodel.HItemID.ToString();
                txtHMaterName.Text = oMater.omodel.HName;
                txtHMaterModel.Text = oMater.omodel.HModel;
            }
            else
            {
                txtHMaterID.Text = "";
                txtHMaterName.Text = "";
                txtHMaterModel.Text = "";
            }
            if (oUnit.GetInfoByID(BillOld.omodel.HUnitID))
            {
                txtHUnitID.Text = oUnit.omodel.HName;
                txtHUnitID.Tag = oUnit.omodel.HItemID.ToString();
            }
            else
            {
                txtHUnitID.Text = "";
            }
            dtpHDate.Value = BillOld.omodel.HDate;
            dtpHNeedDate.Value = BillOld.omodel.HNeedDate;
            dtpHPlanBeginDate.Value = BillOld.omodel.HPlanBeginDate;
            dtpHPlanEndDate.Value = BillOld.omodel.HPlanEndDate;
            txtHBillNo.Text = BillOld.omodel.HBillNo;
            txtHPlanQty.Text = BillOld.omodel.HAuxPlanQty.ToString();
            txtHSeOrderInterID.Text = BillOld.omodel.HSeOrderInterID.ToString();
            txtHSeOrderEntryID.Text = BillOld.omodel.HSeOrderEntryID.ToString();
            txtHSeOrderBillNo.Text = BillOld.omodel.HSeOrderBillNo;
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
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            Sub_OperStatus();
        }

        private bool Sub_AllowSave()
        {
            // Tags hold the chosen item ID as a string, and "0" means nothing is chosen. Workshop,
            // product and unit are required; the planner is not.
            if (ClsPub.isLong(txtHDeptID.Tag) == 0)
            {
                MessageBox.Show("生产车间没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHMaterID.Tag) == 0)
            {
                MessageBox.Show("产品没有选择！", "提示");
                return false;
            }
            if (ClsPub.isLong(txtHUnitID.Tag) == 0)
            {
                MessageBox.Show("计量单位没有选择！", "提示");
                return false;
            }
            // Only exactly zero is refused, so a negative quantity passes this check.
            if (ClsPub.isDoule(txtHPlanQty.Text.Trim()) == 0)
            {
                MessageBox.Show("建议订单量不能为0！", "提示");
                return false;
            }
            // Bill number uniqueness is checked last, after the field checks. The current status
            // and loaded ID are passed along with the number.
            if (BillNew.IsExistBillNo(ref ClsPub.sExeReturnInfo, txtHBillNo.Text.Trim(), BillStatus, BillOld.omodel.HInterID))
            {
                MessageBox.Show("单据号重复！", "提示");
                return false;
            }
            return true;
        }

        private bool Sub_SaveBill()
        {
            BillNew = new DAL.ClsSc_ICMrpResultBill_K3();
            // Moving focus onto the caption takes it off any input, so an edit in progress ends
            // before the fields are read.
            lblCaption.Focus();
            bool bResult;
            if (!Sub_AllowSave())
            {
                return false;
            }
            // On add, HInterID keeps the new object's default. Only modify reuses the loaded
            // bill's ID.
            if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_Modify)
            {
                BillNew.omodel.HInterID = BillOld.omodel.HInterID;
            }
            BillNew.omodel.HYear = 2011;
            BillNew.omodel.HPeriod = 1;
            BillNew.omodel.HBillNo = txtHBillNo.Text.Trim();
            BillNew.omodel.HDate = dtpHDate.Value;
            BillNew.omodel.HNeedDate = dtpHNeedDate.Value;
            BillNew.omodel.HPlanBeginDate = dtpHPlanBeginDate.Value;
            BillNew.omodel.HPlanEndDate = dtpHPlanEndDate.Value;
            BillNew.omodel.HEmpID = ClsPub.isLong(txtHEmpID.Tag);
            // Only IDs are written. The matching number fields are sent empty.
            BillNew.omodel.HEmpNumber = "";
            BillNew.omodel.HDeptID = ClsPub.isLong(txtHDeptID.Tag);
            BillNew.omodel.HDeptNumber = "";
            BillNew.omodel.HMaterID = ClsPub.isLong(txtHMaterID.Tag);
            BillNew.omodel.HMaterNumber = "";
            BillNew.omodel.HUnitID = ClsPub.isLong(txtHUnitID.Tag);
            BillNew.omodel.HUnitNumber = "";
            BillNew.omodel.HAuxPlanQty = ClsPub.isDoule(txtHPlanQty.Text);
            BillNew.omodel.HSeOrderInterID = ClsPub.isLong(txtHSeOrderInterID.Text);
            BillNew.omodel.HSeOrderEntryID = ClsPub.isLong(txtHSeOrderEntryID.Text);
            BillNew.omodel.HSeOrderBillNo = txtHSeOrderBillNo.Text.Trim();
            // HRunID comes from BillOld. After a copy, this is the source bill's value.
            BillNew.omodel.HRunID = BillOld.omodel.HRunID;
            if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_AddNew)
            {
                bResult = BillNew.AddBill(ref ClsPub.sExeReturnInfo);
            }
            else
            {
                bResult = BillNew.ModifyBill(BillNew.omodel.HInterID, ref ClsPub.sExeReturnInfo);
            }
            if (bResult)
            {
                BillChange = true;
                MessageBox.Show("单据存盘完毕!单据号:" + txtHBillNo.Text.Trim(), "提示");
                if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_AddNew)
                {
                    BillStatus = ClsPub.Enum_BillStatus.BillStatus_View;
                    // The new ID is read back from BillNew after AddBill and moved into BillOld.
                    // Sub_ShowBill then reloads the stored record, so the screen shows what the
                    // database holds.
                    BillOld.omodel.HInterID = BillNew.omodel.HInterID;
                    Sub_ShowBill();
                }
                else if (BillStatus == ClsPub.Enum_BillStatus.BillStatus_Modify)
                {
                    // Modify does not reload. The screen keeps the values as typed.
                    BillStatus = ClsPub.Enum_BillStatus.BillStatus_View;
                }
                Sub_OperStatus();
                return true;
            }
            MessageBox.Show("保存失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            return false;
        }

        private void initGrid()
        {
            // Nine columns match the constants HTagCol to HRelationMoneyCol. A further column
            // constant needs a larger count.
            grdMain.ColumnCount = 9;
            DBUtility.Xt_BaseBillFun.initGridFst(grdMain, this.Name);
            grdMain.Columns[HSnoCol].HeaderText = "序号";
            grdMain.Columns[HRemarkCol].HeaderText = "备注";
            grdMain.Columns[HSourceInterIDCol].HeaderText = "源单主内码";
            grdMain.Columns[HSourceBillNoCol].HeaderText = "源单单号";
            grdMain.Columns[HSourceEntryIDCol].HeaderText = "源单子内码";
            grdMain.Columns[HSourceBillTypeCol].HeaderText = "源单类型";
            grdMain.Columns[HRelationQtyCol].HeaderText = "关联数量";
            grdMain.Columns[HRelationMoneyCol].HeaderText = "关联金额";
            grdMain.Columns[HTagCol].Visible = false;
            DBUtility.Xt_BaseBillFun.initGridLast(HRemarkCol.ToString(), HRelationQtyCol.ToString(), oSumGrid);
        }

        private void RowCount(int sRow, int sTag)
        {
        }

        public bool CheckGridCell(Cell oCell)
        {
            int sRow = oCell.Row;
            int sCol = oCell.Col;
            // The serial number column is never editable.
            if (sCol == HSnoCol)
            {
                return false;
            }
            // Marks the row as changed in the hidden tag column.
            grdMain.Rows[sRow].Cells[HTagCol].Value = "*";
            oSumGrid.EditStatus = false;
            return true;
        }

        private bool IsNullRow(int Row)
        {
            return DBUtility.Xt_BaseBillFun.IsNullRow(Row, HRemarkCol, grdMain);
        }

        private bool CheckGridRow(int Row)
        {
            return true;
        }

        private void Sub_GridKey(int sKeyCode, int sRow, int sCol, DataGridViewTextBoxEditingControl oEdit)
        {
            if (!grdStatus)
            {
                return;
            }
            oSumGrid.EditStatus = true;
        }

        private void cmdSourceBillNo_Click(object sender, EventArgs e)
        {
        }

        private void Sub_WriteInForm(DataTable oTable, int i)
        {
        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int sCol = grdMain.CurrentCell.ColumnIndex;
            if (DBUtility.Xt_BaseBillFun.AllowEdit(grdStatus, oSumGrid, sCol))
            {
                e.Cancel = true;
            }
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            RowCount(e.RowIndex, 0);
            if (EditingControl != null)
            {
                // The grid reuses its editing control, so the KeyDown handler added in
                // EditingControlShowing is removed here. Otherwise each edit would add another
                // handler, and Sub_GridKey would run several times per key.
                EditingControl.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
                EditingControl = null;
            }
        }

        private void grdMain_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (grdStatus)
            {
                DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
                CheckGridRow(oSumGrid.OldCell.Row);
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (grdMain.CurrentCell != null && e.Control is DataGridViewTextBoxEditingControl)
            {
                EditingControl = (DataGridViewTextBoxEditingControl)e.Control;
                EditingControl.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
            }
        }

        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            Sub_GridKey(e.KeyValue, grdMain.CurrentRow.Index, grdMain.CurrentCell.ColumnIndex, EditingControl);
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SetSumGrid(oSumGrid);
            oSumGrid.DisplayCurRow();
        }

        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OKTag_OK)
            {
                Sub_SetReport(oFrm.sOpenTmp);
                // The preview runs only when a template is confirmed in the dialog. ModName and
                // ModCaption tell the dialog which bill the templates belong to.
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

        private void ReportBeforePostRecord()
        {
            // These names must match the template's field names, because FieldByName looks fields
            // up by name.
            Report.FieldByName("单据号").AsString = txtHBillNo.Text;
            // DateTime.ToString() gives both date and time in the current culture's format.
            Report.FieldByName("日期").AsString = dtpHDate.Value.ToString();
            Report.FieldByName("部门").AsString = txtHDeptID.Text;
            Report.FieldByName("业务员").AsString = txtHEmpID.Text;
            Report.FieldByName("内部单据号").AsString = txtHSeOrderBillNo.Text;
        }

        private void ReportFetchRecordByDataTable()
        {
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 2);
        }

        private void cmdHEmpID_Click(object sender, EventArgs e)
        {
            DAL.ClsK3_Employee_View oEmp = new DAL.ClsK3_Employee_View();
            if (oEmp.RefreshView())
            {
                txtHEmpID.Text = oEmp.oModel.HName;
                txtHEmpID.Tag = oEmp.oModel.HItemID.ToString();
            }
            else
            {
                // Cancelling the picker clears the current planner rather than keeping the old
                // one.
                txtHEmpID.Text = "";
                txtHEmpID.Tag = "0";
            }
        }

        private void txtHEmpID_TextChanged(object sender, EventArgs e)
        {
            // Typed text never sets a Tag; only the picker assigns an ID. Erasing the name resets
            // the Tag so an empty field always means nothing is chosen.
            if (txtHEmpID.Text.Trim() == "")
            {
                txtHEmpID.Tag = "0";
            }
        }

        private void cmdHDeptID_Click(object sender, EventArgs e)
        {
            DAL.ClsK3_Department_View oDept = new DAL.ClsK3_Department_View();
            if (oDept.RefreshView())
            {
                txtHDeptID.Text = oDept.oModel.HName;
                txtHDeptID.Tag = oDept.oModel.HItemID.ToString();
            }
            else
            {
                txtHDeptID.Text = "";
                txtHDeptID.Tag = "0";
            }
        }

        private void txtHDeptID_TextChanged(object sender, EventArgs e)
        {
            if (txtHDeptID.Text.Trim() == "")
            {
                txtHDeptID.Tag = "0";
            }
        }

        private void cmdHMaterID_Click(object sender, EventArgs e)
        {
            DAL.ClsK3_Material_View oMater = new DAL.ClsK3_Material_View();
            DAL.ClsK3_Unit_View oUnit = new DAL.ClsK3_Unit_View();
            if (oMater.RefreshView())
            {
                // The Tag is set from the picker before the full lookup. On success, the unit
                // defaults to the product's own unit.
                txtHMaterID.Tag = oMater.omodel.HItemID.ToString();
                if (oMater.GetInfoByID(oMater.omodel.HItemID))
                {
                    txtHMaterID.Text = oMater.omodel.HNumber;
                    txtHMaterName.Text = oMater.omodel.HName;
                    txtHMaterModel.Text = oMater.omodel.HModel;
                    if (oUnit.GetInfoByID(oMater.omodel.HUnitID))
                    {
                        txtHUnitID.Tag = oUnit.omodel.HItemID.ToString();
                        txtHUnitID.Text = oUnit.omodel.HName;
                    }
                    else
                    {
                        txtHUnitID.Text = "";
                    }
                }
                else
                {
                    txtHMaterID.Text = "";
                    txtHMaterName.Text = "";
                    txtHMaterModel.Text = "";
                    txtHUnitID.Text = "";
                }
            }
            else
            {
                // Cancelling the picker clears the product. If the text was non-empty, TextChanged
                // also resets the Tag, name and model.
                txtHMaterID.Text = "";
                txtHMaterName.Text = "";
                txtHMaterModel.Text = "";
            }
        }

        private void txtHMaterID_TextChanged(object sender, EventArgs e)
        {
            if (txtHMaterID.Text.Trim() == "")
            {
                txtHMaterID.Tag = "0";
                txtHMaterName.Text = "";
                txtHMaterModel.Text = "";
            }
        }

        private void cmdHUnitID_Click(object sender, EventArgs e)
        {
            DAL.ClsK3_Unit_View oUnit = new DAL.ClsK3_Unit_View();
            if (oUnit.RefreshView())
            {
                txtHUnitID.Text = oUnit.oModel.HName;
                txtHUnitID.Tag = oUnit.oModel.HItemID.ToString();
            }
            else
            {
                txtHUnitID.Text = "";
                txtHUnitID.Tag = "0";
            }
        }

        private void txtHUnitID_TextChanged(object sender, EventArgs e)
        {
            if (txtHUnitID.Text.Trim() == "")
            {
                txtHUnitID.Tag = "0";
            }
        }

        private void cmdHEmpID2_Click(object sender, EventArgs e)
        {
            DAL.ClsK3_Employee_View oEmp = new DAL.ClsK3_Employee_View();
            if (oEmp.RefreshView())
            {
                txtHEmpID2.Text = oEmp.oModel.HName;
                txtHEmpID2.Tag = oEmp.oModel.HItemID.ToString();
            }
            else
            {
                txtHEmpID2.Text = "";
                txtHEmpID2.Tag = "0";
            }
        }
    }
}
