namespace Model
{
    /// <summary>A K3 unit group and its default unit.</summary>
    public class ClsK3_UnitGroup_Model : ClsBaseViewModel
    {
        public long HUnitID;
        public string HUnitName = "";
    }
}
