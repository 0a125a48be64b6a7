namespace Model
{
    /// <summary>Header of the machining-program list (加工程序清单).</summary>
    public class ClsMI_WorkProceBillMain : ClsMI_BaseBillMain
    {
    }
}
