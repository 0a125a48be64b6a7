using System;

namespace Model
{
    /// <summary>Line of the forecast order: a customer's forecast quantity of a material between two dates.</summary>
    public class ClsSc_PPOrderBillSub_K3 : DBUtility.ClsXt_BaseBillSub
    {
        public long HCusID;
        public long HMaterID;
        public long HUnitID;
        public double HQty;
        public DateTime HBeginDate;
        public DateTime HEndDate;
        public string HRemark = "";
        public string HCloseMan = "";
        public DateTime HEntryCloseDate;
        public bool HCloseType;
    }
}
