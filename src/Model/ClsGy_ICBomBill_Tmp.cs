namespace Model
{
    /// <summary>Header of the temporary BOM (bill type 3302): the parent item as typed or imported, its groups and unit.</summary>
    public class ClsGy_ICBomBill_Tmp : DBUtility.ClsXt_BaseBillMain
    {
        public string HRemark = "";
        public string HBomNumber = "";
        public string HDataInStatus = "";
        public string HVersion = "";
        public long HMaterID;
        public string HMaterNumber = "";
        public string HMaterName = "";
        public string HMaterModel = "";
        public long HUnitID;
        public string HUnitName = "";
        public double HQty;
        public double HYield;
        public string HChartNumber = "";
        public long HMaterGroupID;
        public long HParentID;
        public long HUnitGroupID;
    }
}
