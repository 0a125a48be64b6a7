using Model;

namespace DAL
{
    /// <summary>The K3 unit groups with the name of their unit (view K3_UnitGroupUnit).</summary>
    public class ClsK3_UnitGroup_View : ClsBaseView<ClsK3_UnitGroup_Model>
    {
        protected override string Source { get { return "K3_UnitGroupUnit"; } }
    }
}
