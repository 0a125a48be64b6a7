using Model;
using Pub_Class;

namespace DAL
{
    /// <summary>The SIP bill (bill type 3610).</summary>
    public class ClsMI_SIPBill : ClsBillBase<ClsMI_SIPBillMain, ClsMI_SIPBillSub>
    {
        public string BillType = "3610";

        /// <summary>True when another bill has the number sBillNo, as the editor reads it. A new bill (Add, Copy too) is checked against every bill.</summary>
        public bool IsExistBillNo(ref string sReturn, string sBillNo, ClsPub.Enum_BillStatus oStatus, long lID)
        {
            return BillNoUsed(sBillNo, oStatus, lID);
        }
    }
}
