namespace Model
{
    /// <summary>Header of the jig and fixture list (治夹具清单).</summary>
    public class ClsMI_WorkToolBillMain : ClsMI_BaseBillMain
    {
    }
}
