using Model;
using Pub_Class;

namespace DAL
{
    /// <summary>The planned order (bill type 500), a bill with a header only.</summary>
    public class ClsSc_ICMrpResultBill_K3 : ClsBillBase<ClsSc_ICMrpResultBillMain_K3>
    {
        /// <summary>True when another bill than lID has the number (a duplicate), as the editor reads it.</summary>
        public bool IsExistBillNo(ref string sReturn, string sBillNo, ClsPub.Enum_BillStatus oStatus, long lID)
        {
            return BillNoUsed(sBillNo, oStatus, lID);
        }
    }
}
