using Model;
using Pub_Class;

namespace DAL
{
    /// <summary>The SOP bill (bill type 3611).</summary>
    public class ClsMI_SOPBill : ClsBillBase<ClsMI_SOPBillMain, ClsMI_SOPBillSub>
    {
        public string BillType = "3611";

        /// <summary>True when the number sBillNo is free (no other bill has it), as the editor reads it. A new bill (Add, Copy too) is checked against every bill.</summary>
        public bool IsExistBillNo(ref string sReturn, string sBillNo, ClsPub.Enum_BillStatus oStatus, long lID)
        {
            return !BillNoUsed(sBillNo, oStatus, lID);
        }
    }
}
