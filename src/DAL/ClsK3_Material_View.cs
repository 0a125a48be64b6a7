using System.Collections.Generic;
using System.Data;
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
            DataGridView grdView = ShowPicker(true);
            if (grdView == null || grdView.SelectedRows.Count == 0)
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
