using System;

namespace Model
{
    /// <summary>Line of the K3 production BOM: a component, its quantity, scrap rate, warehouse and stock place.</summary>
    public class ClsGy_ICBomBillSub_K3 : DBUtility.ClsXt_BaseBillSub
    {
        public long HMaterID;
        public long HUnitID;
        public string HChildType = "";
        public double HQty;
        public double HRelQty;
        public float HWasteRate;
        public long HWhID;
        public long HSPID;
        public long HProcID;
        public string HRemark = "";
        public string HRemark2 = "";
        public string HRemark3 = "";
        public string HRemark4 = "";
        public string HCloseMan = "";
        public DateTime HEntryCloseDate = new DateTime(1900, 1, 1);
        public bool HCloseType;
    }
}
