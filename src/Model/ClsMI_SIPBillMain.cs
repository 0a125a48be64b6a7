namespace Model
{
    /// <summary>Header of the SIP bill.</summary>
    public class ClsMI_SIPBillMain : ClsMI_BaseBillMain
    {
    }
}
