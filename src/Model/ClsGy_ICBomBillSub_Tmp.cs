namespace Model
{
    /// <summary>A line of the temporary BOM: a component, known (HMaterID) or only numbered, with its groups, unit and use.</summary>
    public class ClsGy_ICBomBillSub_Tmp : DBUtility.ClsXt_BaseBillSub
    {
        public long HMaterID;
        public string HMaterNumber = "";
        public string HMaterName = "";
        public string HMaterModel = "";
        public long HUnitID;
        public string HUnitName = "";
        public long HUnitGroupID;
        public double HAuxQty;
        public double HScrap;
        public long HMaterType;
        public long HMaterGroupID;
        public string HChartNumber = "";
        public long HWHID;
        public long HSPID;
        public string HNote = "";
        public string HRemark = "";
    }
}
