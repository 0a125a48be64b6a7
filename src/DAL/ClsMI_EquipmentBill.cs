using Model;
using Pub_Class;

namespace DAL
{
    /// <summary>The 设备清单 bill (bill type 3613).</summary>
    public class ClsMI_EquipmentBill : ClsBillBase<ClsMI_EquipmentBillMain, ClsMI_EquipmentBillSub>
    {
        public string BillType = "3613";

        /// <summary>True when another bill has the number sBillNo, as the editor reads it. A new bill (Add, Copy too) is checked against every bill.</summary>
        public bool IsExistBillNo(ref string sReturn, string sBillNo, ClsPub.Enum_BillStatus oStatus, long lID)
        {
            return BillNoUsed(sBillNo, oStatus, lID);
        }
    }
}
