using Model;
using Pub_Class;

namespace DAL
{
    /// <summary>The 治夹具清单 (bill type 3614).</summary>
    public class ClsMI_WorkToolBill : ClsBillBase<ClsMI_WorkToolBillMain, ClsMI_WorkToolBillSub>
    {
        public string BillType = "3614";

        /// <summary>True when another bill than lID has the number, as the editor reads it (a duplicate is refused).</summary>
        public bool IsExistBillNo(ref string sReturn, string sBillNo, ClsPub.Enum_BillStatus oStatus, long lID)
        {
            return BillNoUsed(sBillNo, oStatus, lID);
        }
    }
}
