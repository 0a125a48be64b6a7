namespace Model
{
    /// <summary>Header fields the manufacturing-instruction bills share: the product a bill is for and its use.</summary>
    public class ClsMI_BaseBillMain : DBUtility.ClsXt_BaseBillMain
    {
        public long HMaterID;
        public string HMaterNumber = "";
        public long HMaterTypeID;
        public long HUnitID;
        public string HUnitNumber = "";
        public long HCusID;
        public string HMaterNumberByCus = "";
        public string HName = "";
        public bool HStandard;
        public string HUseFlag = "";
        public string HUseMan = "";
        public string HUseDate = "";
        public string HRemark = "";
    }
}
