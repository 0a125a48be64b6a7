namespace Model
{
    /// <summary>Header of the SOP bill: the product it is for and its use.</summary>
    public class ClsMI_SOPBillMain : DBUtility.ClsXt_BaseBillMain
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
