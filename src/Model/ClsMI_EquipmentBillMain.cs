namespace Model
{
    /// <summary>Header of the 设备清单 bill.</summary>
    public class ClsMI_EquipmentBillMain : ClsMI_BaseBillMain
    {
    }
}
