namespace DBUtility
{
    /// <summary>The lists' query dialog (see Pub_Control.frmBillQueryCondition_Base).</summary>
    public class frmBillQueryCondition_New : Pub_Control.frmBillQueryCondition_Base
    {
    }
}
