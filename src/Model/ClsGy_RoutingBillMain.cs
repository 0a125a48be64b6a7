namespace Model
{
    /// <summary>Header of the process routing (工艺路线, bill type 3301): a product's routing and its main process.</summary>
    public class ClsGy_RoutingBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public string HName = "";
        public long HMaterID;
        public string HMaterNumber = "";
        public long HUnitID;
        public string HUnitNumber = "";
        public long HRoutingGroupID;
        public bool HStandard;
        public string HRemark = "";
        public long HMainGroupID;
        public long HMainProcID;
        public long HMainCenterID;
        public string HMainTimeUnit = "";
        public long HMainUnitTime;
        public float HMainWorkQty;
        public float HMainPrice;
        public float HStdSourceQty;
        public float HAddSourceRate;
        public float HDelSourceRate;
        /// <summary>In use (使用), by whom and when.</summary>
        public bool HUseFlag;
        public string HUseMan = "";
        public string HUseDate = "";
    }
}
