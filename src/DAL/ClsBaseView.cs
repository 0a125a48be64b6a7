using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SQLHelper;

namespace DAL
{
    /// <summary>
    /// A lookup of K3 base data: the table is named as the class less "Cls" and "_View"; the row found is in
    /// omodel, which oModel names too. RefreshView lets the user pick a row, WherePart being the code or name
    /// typed so far.
    /// </summary>
    public class ClsBaseView<T> where T : new()
    {
        public T omodel = new T();
        public T oModel { get { return omodel; } }
        public string WherePart = "";
        protected virtual string Source { get { return GetType().Name.Substring(3).Replace("_View", ""); } }

        public bool GetInfoByID(long lID)
        {
            return GetInfo("HItemID", lID);
        }

        public bool GetInfoByNumber(string sNumber)
        {
            return GetInfo("HNumber", sNumber);
        }

        public bool GetInfoByName(string sName)
        {
            return GetInfo("HName", sName);
        }

        protected bool GetInfo(string sColumn, object oValue)
        {
            DataTable dt = new ClsCNK3().GetTable("select * from " + Source + " where " + sColumn + "=@p0", oValue);
            if (dt.Rows.Count == 0)
                return false;
            omodel = new T();
            ClsCN.Fill(omodel, dt.Rows[0]);
            return true;
        }

        /// <summary>The picker: the rows whose code or name holds the text typed; true, with omodel, on OK.</summary>
        public bool RefreshView()
        {
            DataGridView grdView = ShowPicker(false);
            if (grdView == null || grdView.CurrentRow == null)
                return false;
            omodel = new T();
            ClsCN.Fill(omodel, ((DataRowView)grdView.CurrentRow.DataBoundItem).Row);
            return true;
        }

        /// <summary>
        /// Shows the picker dialog over Source (the rows whose code or name holds the text typed, WherePart at
        /// first), one row or several to choose; its grid on OK, else null.
        /// </summary>
        protected DataGridView ShowPicker(bool bMultiSelect)
        {
            Form frm = new Form { Name = "frmBaseView", Text = "选择", ClientSize = new Size(520, 400), StartPosition = FormStartPosition.CenterParent };
            TextBox txtFind = new TextBox { Name = "txtFind", Text = WherePart, Location = new Point(8, 8), Width = 300 };
            DataGridView grdView = new DataGridView { Name = "grdView", Location = new Point(8, 36), Size = new Size(504, 320),
                ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = bMultiSelect };
            Button cmdOK = new Button { Name = "cmdOK", Text = "确定", Location = new Point(356, 366), DialogResult = DialogResult.OK };
            Button cmdCancel = new Button { Text = "取消", Location = new Point(437, 366), DialogResult = DialogResult.Cancel };
            frm.Controls.AddRange(new Control[] { txtFind, grdView, cmdOK, cmdCancel });
            frm.AcceptButton = cmdOK;
            frm.CancelButton = cmdCancel;
            System.Func<DataTable> find = () => new ClsCNK3().GetTable(
                "select * from " + Source + " where HNumber like @p0 or HName like @p0 order by HNumber", "%" + txtFind.Text.Trim() + "%");
            txtFind.TextChanged += (s, e) => grdView.DataSource = find();
            grdView.DoubleClick += (s, e) => cmdOK.PerformClick();
            grdView.DataSource = find();
            return frm.ShowDialog() == DialogResult.OK ? grdView : null;
        }
    }
}
