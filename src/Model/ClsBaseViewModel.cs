namespace Model
{
    /// <summary>A row of a base-data lookup.</summary>
    public class ClsBaseViewModel
    {
        public long HItemID;
        public string HNumber = "";
        public string HName = "";
    }
}
