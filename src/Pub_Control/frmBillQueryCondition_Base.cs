/*
 * Builds a filter over the view named in ViewName. The caller must set ViewName before the form
 * loads, because Load reads the view's columns to fill the four field lists. On OK, each row that
 * has both a field and a value becomes one "and" term, and the completion filter is added when the
 * view has a 关闭人 column. The result goes into SqlStr, Tag is marked and the form closes. Cancel
 * closes the form without touching Tag or SqlStr.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Pub_Control
{
    /// <summary>
    /// The lists' query dialog: up to four conditions on the columns of ViewName, the completion state and the
    /// frozen-column count. On OK, Tag is "OK" and SqlStr holds "select * from ViewName where ..." (no order by).
    /// </summary>
    public class frmBillQueryCondition_Base : Form
    {
        public string ViewName = "";
        public string ModName = "";
        public string SqlStr = "";
        public TextBox txtFrozenCol = new TextBox { Text = "0", Width = 60 };
        public ComboBox cmbHComplete = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
        /// <summary>
        /// The three arrays run in parallel: index i holds row i's field, comparison and value, and
        /// each row sits 30 pixels below the one before, starting at y = 12.
        /// </summary>
        public readonly ComboBox[] cmbField = new ComboBox[4];
        public readonly ComboBox[] cmbCompare = new ComboBox[4];
        public readonly TextBox[] txtValue = new TextBox[4];
        public Button cmdOK = new Button { Text = "确定" };
        public Button cmdCancel = new Button { Text = "取消" };

        public frmBillQueryCondition_Base()
        {
            Text = "过滤条件";
            ClientSize = new Size(470, 230);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            for (int i = 0; i < 4; i++)
            {
                cmbField[i] = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 12 + 30 * i), Width = 150 };
                cmbCompare[i] = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(170, 12 + 30 * i), Width = 70 };
                cmbCompare[i].Items.AddRange(new object[] { "包含", "=", "<>", ">", ">=", "<", "<=" });
                // 包含 ("contains") is the default comparison, and it becomes a like '%value%' term.
                cmbCompare[i].SelectedIndex = 0;
                txtValue[i] = new TextBox { Location = new Point(248, 12 + 30 * i), Width = 210 };
                Controls.AddRange(new Control[] { cmbField[i], cmbCompare[i], txtValue[i] });
            }
            // cmdOK_Click tests the index, not the text: 1 keeps rows with an empty 关闭人 and 2
            // keeps rows with a non-empty one.
            cmbHComplete.Items.AddRange(new object[] { "全部", "未关闭", "已关闭" });
            cmbHComplete.SelectedIndex = 0;
            cmbHComplete.Location = new Point(82, 136);
            txtFrozenCol.Location = new Point(290, 136);
            cmdOK.Location = new Point(290, 190);
            cmdCancel.Location = new Point(380, 190);
            Controls.AddRange(new Control[] {
                new Label { Text = "完成状态", Location = new Point(12, 140), AutoSize = true }, cmbHComplete,
                new Label { Text = "冻结列数", Location = new Point(220, 140), AutoSize = true }, txtFrozenCol,
                cmdOK, cmdCancel });
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
            cmdOK.Click += cmdOK_Click;
            cmdCancel.Click += (s, e) => Close();
            Load += frmBillQueryCondition_Load;
        }

        private DataColumnCollection Columns()
        {
            // where 1=0 returns no rows but does return the view's columns. This runs once on Load
            // and again on each OK.
            return new SQLHelper.ClsCN().GetTable("select * from " + ViewName + " where 1=0").Columns;
        }

        private void frmBillQueryCondition_Load(object sender, EventArgs e)
        {
            // Every column that is not an id column goes into all four lists, so any row may
            // filter on any column.
            foreach (DataColumn col in Columns())
                if (!DBUtility.Xt_BaseBillFun.IsIdColumn(col.ColumnName))
                    foreach (ComboBox c in cmbField)
                        c.Items.Add(col.ColumnName);
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            string sWhere = "";
            for (int i = 0; i < 4; i++)
            {
                // Rows without a field or a value are skipped. If every row is skipped, SqlStr
                // becomes "select * from V where 1=1" and returns all rows.
                if (cmbField[i].Text == "" || txtValue[i].Text.Trim() == "")
                    continue;
                // Single quotes are doubled, so O'Neil becomes 'O''Neil' inside the literal.
                string sValue = txtValue[i].Text.Trim().Replace("'", "''");
                // Example: field HBillNo with 包含 and 12 gives " and HBillNo like '%12%'"; with >=
                // and 5 it gives " and HBillNo>='5'". The value is always quoted.
                sWhere += cmbCompare[i].Text == "包含"
                    ? " and " + cmbField[i].Text + " like '%" + sValue + "%'"
                    : " and " + cmbField[i].Text + cmbCompare[i].Text + "'" + sValue + "'";
            }
            // Under SQL comparison rules, a NULL 关闭人 matches neither ='' nor <>'', so such rows
            // drop out of both the open and the closed filter.
            if (cmbHComplete.SelectedIndex > 0 && Columns().Contains("关闭人"))
                sWhere += cmbHComplete.SelectedIndex == 1 ? " and 关闭人=''" : " and 关闭人<>''";
            // where 1=1 lets every term begin with " and", including the first.
            SqlStr = "select * from " + ViewName + " where 1=1" + sWhere;
            // Callers tell OK from Cancel by Tag, since Cancel leaves Tag as it was.
            Tag = "OK";
            Close();
        }
    }
}
