using Model;
using Pub_Class;

namespace DAL
{
    /// <summary>The 加工程序清单 (bill type 3612).</summary>
    public class ClsMI_WorkProceBill : ClsBillBase<ClsMI_WorkProceBillMain, ClsMI_WorkProceBillSub>
    {
        public string BillType = "3612";

        /// <summary>True when another bill than lID has the number, as the editor reads it (a duplicate is refused).</summary>
        public bool IsExistBillNo(ref string sReturn, string sBillNo, ClsPub.Enum_BillStatus oStatus, long lID)
        {
            return BillNoUsed(sBillNo, oStatus, lID);
        }
    }
}
