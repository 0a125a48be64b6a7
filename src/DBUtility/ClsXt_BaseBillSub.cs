namespace DBUtility
{
    /// <summary>The fields every bill line of the module has: its bill, its place and its source.</summary>
    public class ClsXt_BaseBillSub
    {
        public long HInterID;
        public int HEntryID;
        public long HSourceInterID;
        public long HSourceEntryID;
        public string HSourceBillType = "";
        public string HSourceBillNo = "";
        public double HRelationQty;
        public double HRelationMoney;
    }
}
