/*
 * Adds no members; ClsBaseView<ClsBaseViewModel> provides every lookup this class offers.
 */
using Model;

namespace DAL
{
    public class ClsGy_Unit_View : ClsBaseView<ClsBaseViewModel> { }
}
