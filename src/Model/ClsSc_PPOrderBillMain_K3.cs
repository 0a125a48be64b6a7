namespace Model
{
    /// <summary>Header of the forecast order.</summary>
    public class ClsSc_PPOrderBillMain_K3 : DBUtility.ClsXt_BaseBillMain
    {
        public string HRemark = "";
    }
}
