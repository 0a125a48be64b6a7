using System;
using System.Data;
using Model;
using Pub_Class;
using SQLHelper;

namespace DAL
{
    /// <summary>The process routing (bill type 3301): a product's process steps; one routing in use per product.</summary>
    public class ClsGy_RoutingBill : ClsBillBase<ClsGy_RoutingBillMain, ClsGy_RoutingBillSub>
    {
        public string BillType = "3301";

        /// <summary>True when another bill than lID has the number (the editor refuses it as a duplicate).</summary>
        public bool IsExistBillNo(ref string sReturn, string sBillNo, ClsPub.Enum_BillStatus oStatus, long lID)
        {
            return BillNoUsed(sBillNo, oStatus, lID);
        }

        /// <summary>Saves over bill lID as ClsBillBase does, keeping whether it is in use (使用 is not edited on the bill).</summary>
        public new bool ModifyBill(long lID, ref string sReturn)
        {
            DataTable dt = new ClsCN().GetTable("select HUseFlag,HUseMan,HUseDate from Gy_RoutingBillMain where HInterID=@p0", lID);
            if (dt.Rows.Count > 0)
                ClsCN.Fill(omodel, dt.Rows[0]);
            return base.ModifyBill(lID, ref sReturn);
        }

        /// <summary>Deletes every routing of the product lMaterID but lKeepID (an import replaces them with the bill it has saved).</summary>
        public bool DeleteByMaterID(long lMaterID, long lKeepID)
        {
            ClsCN cn = new ClsCN();
            cn.Execute("delete from Gy_RoutingBillSub where HInterID in (select HInterID from Gy_RoutingBillMain where HMaterID=@p0 and HInterID<>@p1)", lMaterID, lKeepID);
            cn.Execute("delete from Gy_RoutingBillMain where HMaterID=@p0 and HInterID<>@p1", lMaterID, lKeepID);
            return true;
        }

        /// <summary>Whether the product lMaterID has a routing.</summary>
        public bool IsExistRouting(long lMaterID)
        {
            return Convert.ToInt64(new ClsCN().GetTable("select count(*) from Gy_RoutingBillMain where HMaterID=@p0", lMaterID).Rows[0][0]) > 0;
        }

        /// <summary>Puts routing lID into use: approved (if it is not yet) and marked in use by the operator; false for a voided or missing bill.</summary>
        public bool Sub_RoutingCheckAndUsed(long lID)
        {
            string sNow = ClsPub.GetServerDate(-1);
            return new ClsCN().Execute("update Gy_RoutingBillMain set HChecker=case when HChecker='' then @p0 else HChecker end,"
                + "HCheckDate=case when HChecker='' then @p1 else HCheckDate end,HUseFlag=@p2,HUseMan=@p0,HUseDate=@p1 "
                + "where HInterID=@p3 and HDeleteMan=''", ClsPub.CurUserName, sNow, true, lID) > 0;
        }

        /// <summary>Takes routing lID out of use; false for a missing bill.</summary>
        public bool Sub_RoutingUsed_Back(long lID)
        {
            return new ClsCN().Execute("update Gy_RoutingBillMain set HUseFlag=@p0,HUseMan='',HUseDate='' where HInterID=@p1",
                false, lID) > 0;
        }
    }
}
