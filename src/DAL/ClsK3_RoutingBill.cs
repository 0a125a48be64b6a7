using Model;
using Pub_Class;

namespace DAL
{
    /// <summary>The K3 routing (工艺路线, bill type 3301).</summary>
    public class ClsK3_RoutingBill : ClsBillBase<ClsK3_RoutingBillMain, ClsK3_RoutingBillSub>
    {
        public string BillType = "3301";

        /// <summary>True when another bill than lID has the number (the editor refuses it as a duplicate).</summary>
        public bool IsExistBillNo(ref string sReturn, string sBillNo, ClsPub.Enum_BillStatus oStatus, long lID)
        {
            return BillNoUsed(sBillNo, oStatus, lID);
        }

        /// <summary>Loads bill lID, with the codes and names of each step's process and work centre.</summary>
        public new bool ShowBill(long lID, ref string sReturn)
        {
            if (!base.ShowBill(lID, ref sReturn))
                return false;
            ClsGy_Process_View oProc = new ClsGy_Process_View();
            ClsGy_WorkCenter_View oCenter = new ClsGy_WorkCenter_View();
            foreach (ClsK3_RoutingBillSub oSub in DetailColl)
            {
                if (oProc.GetInfoByID(oSub.HProcID))
                {
                    oSub.HProcNumber = oProc.omodel.HNumber;
                    oSub.HProcName = oProc.omodel.HName;
                }
                if (oCenter.GetInfoByID(oSub.HCenterID))
                {
                    oSub.HCenterNumber = oCenter.omodel.HNumber;
                    oSub.HCenterName = oCenter.omodel.HName;
                }
            }
            return true;
        }
    }
}
