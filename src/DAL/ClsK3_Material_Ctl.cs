using System;
using System.Data;
using SQLHelper;

namespace DAL
{
    /// <summary>Makes K3 items.</summary>
    public class ClsK3_Material_Ctl
    {
        /// <summary>
        /// The item of a routing step: a self-made copy of item sNumber numbered sNumber + sFlowNumber, named after
        /// the item and the flow. An item of that number already there is kept.
        /// </summary>
        public bool AddMaterial(string sNumber, string sFlowNumber, ref string sReturn)
        {
            ClsCNK3 cn = new ClsCNK3();
            DataTable dt = cn.GetTable("select * from K3_Material where HNumber=@p0", sNumber);
            if (dt.Rows.Count == 0)
            {
                sReturn = "物料" + sNumber + "不存在！";
                return false;
            }
            if (Convert.ToInt64(cn.GetTable("select count(*) from K3_Material where HNumber=@p0", sNumber + sFlowNumber).Rows[0][0]) > 0)
            {
                sReturn = "";
                return true;
            }
            DataRow r = dt.Rows[0];
            DataTable flow = new ClsCN().GetTable("select HName from Gy_RoutingFlow where HNumber=@p0", sFlowNumber);
            string sFlowName = flow.Rows.Count > 0 ? flow.Rows[0][0].ToString() : sFlowNumber;
            cn.Execute("insert into K3_Material (HItemID,HNumber,HName,HModel,HUnitID,HPicNo,HErpclsID,HParentID,HUnitGroupID) "
                + "select coalesce(max(HItemID),0)+1,@p0,@p1,@p2,@p3,@p4,2,@p5,@p6 from K3_Material",
                sNumber + sFlowNumber, r["HName"] + sFlowName, r["HModel"], r["HUnitID"], r["HPicNo"], r["HParentID"], r["HUnitGroupID"]);
            sReturn = "";
            return true;
        }
    }
}
