using Model;

namespace DAL
{
    /// <summary>The forecast order (bill type 87).</summary>
    public class ClsSc_PPOrderBill_K3 : ClsBillBase<ClsSc_PPOrderBillMain_K3, ClsSc_PPOrderBillSub_K3> { }
}
