namespace Model
{
    /// <summary>An item as the interface view shows it: with its unit, unit group, item group, drawing number and property.</summary>
    public class ClsIF_Material_Model : ClsK3_Material_Model
    {
        public string HUnitName = "";
        public long HUnitGroupID;
        public long HParentID;
        public string HPicNo = "";
        public long HErpclsID;
    }
}
