/*
 * An empty subclass whose behaviour all comes from ClsBaseView<ClsBaseViewModel>.
 */
using Model;

namespace DAL
{
    public class ClsGy_RoutingGroup_View : ClsBaseView<ClsBaseViewModel> { }
}
