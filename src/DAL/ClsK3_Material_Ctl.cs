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

        /// <summary>
        /// An item of a temporary BOM (BaseSet.K3_Material_EditList): number, name, model, drawing number, unit, unit
        /// group and item group as the BOM holds them; its new id in lItemID. A number already there is refused.
        /// </summary>
        public bool AddTmpMaterial(string sNumber, string sName, string sModel, string sPicNo, long lUnitID, long lUnitGroupID,
            long lParentID, ref long lItemID, ref string sReturn)
        {
            ClsCNK3 cn = new ClsCNK3();
            if (Convert.ToInt64(cn.GetTable("select count(*) from K3_Material where HNumber=@p0", sNumber).Rows[0][0]) > 0)
            {
                sReturn = "物料" + sNumber + "已存在！";
                return false;
            }
            lItemID = Convert.ToInt64(cn.GetTable("select coalesce(max(HItemID),0)+1 from K3_Material").Rows[0][0]);
            cn.Execute("insert into K3_Material (HItemID,HNumber,HName,HModel,HUnitID,HPicNo,HParentID,HUnitGroupID) "
                + "values (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7)", lItemID, sNumber, sName, sModel, lUnitID, sPicNo, lParentID, lUnitGroupID);
            sReturn = "";
            return true;
        }
    }
}
