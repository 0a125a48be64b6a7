namespace Model
{
    /// <summary>A K3 stock place and the warehouse it lies in.</summary>
    public class ClsK3_StockPlace_Model : ClsBaseViewModel
    {
        public long HWhID;
    }
}
