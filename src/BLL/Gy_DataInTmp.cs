/*
 * Base form for Excel imports. Picking a file with cmdHPath puts its path in txtHPath and calls
 * OpenExcelData, which reads one sheet into a DataTable bound to grdMain. The 导入 button then calls
 * Sub_DataIn, which derived forms override to import the grid's rows. Load calls initData, so what
 * a derived constructor sets, such as ModCaption or sSheetName, is in place before the caption is
 * shown or a file is read.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NPOI.SS.UserModel;

namespace BLL
{
    /// <summary>
    /// The base form of the Excel imports: the file chosen with cmdHPath (shown in txtHPath) is opened and its
    /// sheet sSheetName (the first sheet if there is none so named) read into grdMain, the first row giving the
    /// column titles; 导入 then runs the derived form's Sub_DataIn over the grid.
    /// </summary>
    public class Gy_DataInTmp : Form
    {
        /// <summary>
        /// Names the sheet to read. When no sheet has this name, including the default empty name,
        /// OpenExcelData falls back to the first sheet.
        /// </summary>
        public string sSheetName = "";
        public string ModCaption = "数据导入模块";
        public string ModRightName = "";
        public string ModRightNameCheck = "";
        public string ModRightNameClose = "";
        public string ModRightNameDelete = "";
        public string ModRightNameEdit = "";
        public string ModRightNameMoney = "";
        public string ModRightNameQty = "";

        protected ToolStrip Tool = new ToolStrip { Dock = DockStyle.Top };
        protected ToolStripButton dr = new ToolStripButton("导入");
        protected ToolStripButton tc = new ToolStripButton("退出");
        protected Panel pPic = new Panel { Dock = DockStyle.Top, Height = 45 };
        protected Label lblCaption = new Label { Location = new Point(12, 12), AutoSize = true,
            Font = new Font("宋体", 14.25F, FontStyle.Bold) };
        protected Panel panel1 = new Panel { Dock = DockStyle.Top, Height = 42 };
        protected Label label4 = new Label { Text = "文件：", Location = new Point(12, 12), AutoSize = true };
        protected TextBox txtHPath = new TextBox { Location = new Point(60, 8), Width = 300, ReadOnly = true };
        protected Button cmdHPath = new Button { Text = "...", Location = new Point(366, 7), Width = 40 };
        protected DataGridView grdMain = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false,
            AllowUserToDeleteRows = false };

        public Gy_DataInTmp()
        {
            ClientSize = new Size(900, 600);
            Tool.Items.AddRange(new ToolStripItem[] { dr, tc });
            pPic.Controls.Add(lblCaption);
            panel1.Controls.AddRange(new Control[] { label4, txtHPath, cmdHPath });
            // Docking runs from the end of the collection. Tool takes the very top, pPic and
            // panel1 stack below it, and grdMain, added first, fills what is left.
            Controls.AddRange(new Control[] { grdMain, panel1, pPic, Tool });
            Load += (s, e) => initData();
            cmdHPath.Click += (s, e) =>
            {
                OpenFileDialog dlg = new OpenFileDialog { Filter = "Microsoft Office Excel Files(*.xls;*.xlsx)|*.xls;*.xlsx" };
                // Cancelling the dialog keeps the earlier path and grid as they were.
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
                txtHPath.Text = dlg.FileName;
                OpenExcelData();
            };
            dr.Click += (s, e) => Sub_DataIn();
            tc.Click += (s, e) => Close();
        }

        /// <summary>The rights' suffixes (the derived form puts its module name before them) and the captions.</summary>
        public virtual void initData()
        {
            ModRightNameCheck = "_Check";
            ModRightNameClose = "_Close";
            ModRightNameDelete = "_Delete";
            ModRightNameEdit = "_Edit";
            ModRightNameMoney = "_Money";
            ModRightNameQty = "_Qty";
            Text = ModCaption;
            lblCaption.Text = ModCaption;
        }

        /// <summary>Reads the sheet of the file in txtHPath into grdMain; false, with a message, if it can't.</summary>
        public virtual bool OpenExcelData()
        {
            DataTable data = new DataTable();
            try
            {
                IWorkbook book;
                // The extension picks the reader: .xlsx in any case goes to XSSF, anything else to
                // HSSF. The stream is closed once the workbook is built from it.
                using (FileStream fs = File.OpenRead(txtHPath.Text))
                    book = txtHPath.Text.ToLower().EndsWith(".xlsx")
                        ? (IWorkbook)new NPOI.XSSF.UserModel.XSSFWorkbook(fs) : new NPOI.HSSF.UserModel.HSSFWorkbook(fs);
                // GetSheet gives null for an unknown name, which selects sheet 0.
                ISheet sheet = book.GetSheet(sSheetName) ?? book.GetSheetAt(0);
                // The first populated row supplies the titles. LastCellNum is one past the last
                // cell index, so titles in cells A to D give four columns. Two equal titles make
                // Columns.Add throw, which ends in the failure message below.
                IRow head = sheet.GetRow(sheet.FirstRowNum);
                for (int c = 0; c < head.LastCellNum; c++)
                    data.Columns.Add(head.GetCell(c) == null ? "" : head.GetCell(c).ToString().Trim());
                for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    if (row == null)
                        continue;
                    DataRow dataRow = data.NewRow();
                    bool blank = true;
                    // Only as many cells as there are titles are read, so data to the right of the
                    // last title is dropped. A row whose cells are all empty or whitespace is
                    // skipped, as is a row GetRow returns null for.
                    for (int c = 0; c < data.Columns.Count; c++)
                        if (row.GetCell(c) != null && row.GetCell(c).ToString().Trim() != "")
                        {
                            dataRow[c] = row.GetCell(c).ToString().Trim();
                            blank = false;
                        }
                    if (!blank)
                        data.Rows.Add(dataRow);
                }
            }
            catch (Exception e)
            {
                // Any error in opening or reading lands here, and the return skips the binding, so
                // the grid keeps its previous data.
                MessageBox.Show("打开Excel文件失败！原因:" + e.Message, "提示");
                return false;
            }
            grdMain.DataSource = data;
            return true;
        }

        /// <summary>The import of the rows read (the derived form's work).</summary>
        public virtual void Sub_DataIn()
        {
        }
    }
}
