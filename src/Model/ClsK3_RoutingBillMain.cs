namespace Model
{
    /// <summary>Header of the K3 routing (工艺路线, bill type 3301): the product, its unit and the main process.</summary>
    public class ClsK3_RoutingBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public string HName = "";
        public long HMaterID;
        public string HMaterNumber = "";
        public long HUnitID;
        public string HUnitNumber = "";
        public long HRoutingGroupID;
        public bool HStandard;
        public string HRemark = "";
        public long HMainProcID;
        public long HMainCenterID;
        public string HMainTimeUnit = "";
        public long HMainUnitTime;
        public double HMainWorkQty;
        public double HMainPrice;
        public float HStdSourceQty;
        public float HAddSourceRate;
        public float HDelSourceRate;
        public int HBillStatus;
    }
}
