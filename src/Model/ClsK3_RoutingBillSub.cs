using System;

namespace Model
{
    /// <summary>
    /// Step of the K3 routing: a process at a work centre. The codes and names are shown only: DAL.ClsK3_RoutingBill
    /// looks them up when it loads the bill (properties, so they are not stored).
    /// </summary>
    public class ClsK3_RoutingBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public int HProcNo;
        public long HProcID;
        public long HCenterID;
        public string HTimeUnit = "";
        public long HUnitTime;
        public float HWorkQty;
        public string HRemark = "";
        public string HCloseMan = "";
        public DateTime HEntryCloseDate;
        public bool HCloseType;

        public string HProcNumber { get; set; } = "";
        public string HProcName { get; set; } = "";
        public string HCenterNumber { get; set; } = "";
        public string HCenterName { get; set; } = "";
        public string HTimeUnitNumber { get { return HTimeUnit; } }
        public string HTimeUnitName { get { return HTimeUnit; } }
    }
}
