using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Model;
using SQLHelper;

namespace DAL
{
    public class ClsK3_Material_View : ClsBaseView<ClsK3_Material_Model>
    {
        /// <summary>The items chosen by RefreshViewMul.</summary>
        public List<ClsK3_Material_Model> omodelList = new List<ClsK3_Material_Model>();

        /// <summary>The picker with several rows to choose (the code or name typed so far in WherePart); true, with omodelList, on OK.</summary>
        public bool RefreshViewMul()
        {
            Form frm = new Form { Name = "frmBaseView", Text = "选择", ClientSize = new Size(520, 400), StartPosition = FormStartPosition.CenterParent };
            TextBox txtFind = new TextBox { Name = "txtFind", Text = WherePart, Location = new Point(8, 8), Width = 300 };
            DataGridView grdView = new DataGridView { Name = "grdView", Location = new Point(8, 36), Size = new Size(504, 320),
                ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = true };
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
            if (frm.ShowDialog() != DialogResult.OK || grdView.SelectedRows.Count == 0)
                return false;
            omodelList = new List<ClsK3_Material_Model>();
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in grdView.SelectedRows)
                rows.Add(row);
            rows.Sort((a, b) => a.Index.CompareTo(b.Index));
            foreach (DataGridViewRow row in rows)
            {
                ClsK3_Material_Model o = new ClsK3_Material_Model();
                ClsCN.Fill(o, ((DataRowView)row.DataBoundItem).Row);
                omodelList.Add(o);
            }
            return true;
        }
    }
}
