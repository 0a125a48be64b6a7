namespace Model
{
    /// <summary>Header of the SOP bill.</summary>
    public class ClsMI_SOPBillMain : ClsMI_BaseBillMain
    {
    }
}
