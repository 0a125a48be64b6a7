using System;
using Model;
using Pub_Class;
using SQLHelper;

namespace DAL
{
    /// <summary>The forecast order (bill type 87).</summary>
    public class ClsSc_PPOrderBill_K3 : ClsBillBase<ClsSc_PPOrderBillMain_K3, ClsSc_PPOrderBillSub_K3>
    {
        /// <summary>True when the number is free (no other bill than lID has it), as the editor reads it.</summary>
        public bool IsExistBillNo(ref string sReturn, string sBillNo, ClsPub.Enum_BillStatus oStatus, long lID)
        {
            return !BillNoUsed(sBillNo, oStatus, lID);
        }

        /// <summary>
        /// Mode 1 confirms line lSubID of bill lMainID (the operator and the day); mode 2 changes its
        /// forecast start date to dDate.
        /// </summary>
        public bool ConFirmBill(long lMainID, long lSubID, DateTime dDate, int iMode, ref string sReturn)
        {
            ClsCN cn = new ClsCN();
            int rows = iMode == 1
                ? cn.Execute("update Sc_PPOrderBillSub_K3 set HConfirmMan=@p0,HConfirmDate=@p1 where HInterID=@p2 and HEntryID=@p3",
                    ClsPub.CurUserName, ClsPub.GetServerDate(-1), lMainID, lSubID)
                : cn.Execute("update Sc_PPOrderBillSub_K3 set HBeginDate=@p0 where HInterID=@p1 and HEntryID=@p2", dDate, lMainID, lSubID);
            sReturn = rows == 0 ? "单据行不存在！" : "";
            return rows > 0;
        }
    }
}
