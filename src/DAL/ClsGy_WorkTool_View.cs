/*
 * Adds no members; lookups and pickers are all inherited from ClsBaseView<ClsBaseViewModel>.
 */
using Model;

namespace DAL
{
    public class ClsGy_WorkTool_View : ClsBaseView<ClsBaseViewModel> { }
}
