using Model;

namespace DAL
{
    public class ClsK3_MaterGroup_View : ClsBaseView<ClsBaseViewModel>
    {
        /// <summary>The picker of the item groups.</summary>
        public bool RefreshViewForBig()
        {
            return RefreshView();
        }
    }
}
