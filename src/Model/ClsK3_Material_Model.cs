/*
 * A K3 item row: the lookup's id, number and name, plus model and unit.
 */
namespace Model
{
    public class ClsK3_Material_Model : ClsBaseViewModel
    {
        public string HModel = "";
        public long HUnitID;
        public string HUnitNumber = "";
    }
}
