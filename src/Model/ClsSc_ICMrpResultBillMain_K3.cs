using System;

namespace Model
{
    /// <summary>Header of the planned order (a bill with no lines): a quantity of a product planned in a workshop.</summary>
    public class ClsSc_ICMrpResultBillMain_K3 : DBUtility.ClsXt_BaseBillMain
    {
        public DateTime HNeedDate = DateTime.Today;
        public DateTime HPlanBeginDate = DateTime.Today;
        public DateTime HPlanEndDate = DateTime.Today;
        public long HEmpID;
        public string HEmpNumber = "";
        public long HDeptID;
        public string HDeptNumber = "";
        public long HMaterID;
        public string HMaterNumber = "";
        public long HUnitID;
        public string HUnitNumber = "";
        public double HAuxPlanQty;
        public long HSeOrderInterID;
        public long HSeOrderEntryID;
        public string HSeOrderBillNo = "";
        public long HRunID;
    }
}
