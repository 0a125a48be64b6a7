using System;
using System.Data;
using Model;
using Pub_Class;
using SQLHelper;

namespace DAL
{
    /// <summary>The K3 production BOM (生产BOM, bill type 50): a parent item and its components.</summary>
    public class ClsGy_ICBomBill_K3 : ClsBillBase<Model.ClsGy_ICBomBill_K3, ClsGy_ICBomBillSub_K3>
    {
        /// <summary>True when another bill than lID has the number, as the editor reads it (true refuses).</summary>
        public bool IsExistBillNo(ref string sReturn, string sBillNo, ClsPub.Enum_BillStatus oStatus, long lID)
        {
            return BillNoUsed(sBillNo, lID);
        }

        /// <summary>The BOM of an item: the one in use first, else the latest one not voided.</summary>
        public bool Get_BOMIDByMaterID(long lMaterID, ref long lBomID, ref string sBillNo)
        {
            DataTable dt = new ClsCN().GetTable("select HInterID,HBillNo from Gy_ICBomBill_K3 where HMaterID=@p0 and HDeleteMan='' "
                + "order by case when HCloseMan<>'' then 0 else 1 end, HInterID desc", lMaterID);
            if (dt.Rows.Count == 0)
                return false;
            lBomID = Convert.ToInt64(dt.Rows[0]["HInterID"]);
            sBillNo = dt.Rows[0]["HBillNo"].ToString();
            return true;
        }
    }
}
