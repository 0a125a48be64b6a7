using Model;
using Pub_Class;

namespace DAL
{
    /// <summary>The temporary BOM (bill type 3302).</summary>
    public class ClsGy_ICBomBill_Tmp : ClsBillBase<Model.ClsGy_ICBomBill_Tmp, ClsGy_ICBomBillSub_Tmp>
    {
        public string BillType = "3302";

        /// <summary>True when another bill than lID has the number, as the editor reads it (a duplicate).</summary>
        public bool IsExistBillNo(ref string sReturn, string sBillNo, ClsPub.Enum_BillStatus oStatus, long lID)
        {
            return BillNoUsed(sBillNo, oStatus, lID);
        }
    }
}
