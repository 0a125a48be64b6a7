namespace Model
{
    /// <summary>Header of the K3 production BOM (生产BOM, bill type 50): the parent item, its group, version and yield.</summary>
    public class ClsGy_ICBomBill_K3 : DBUtility.ClsXt_BaseBillMain
    {
        public string HRemark = "";
        public long HParentID;
        public string HVersion = "";
        public string HStatus = "";
        public string HPicNo = "";
        public long HMaterID;
        public long HMaterTypeID;
        public long HPropertyID;
        public long HUnitID;
        public double HQty;
        public float HProdRate;
        public string HJump = "";
    }
}
