/*
 * Declares no members; it works only through the inherited ClsBaseView<ClsBaseViewModel>.
 */
using Model;

namespace DAL
{
    public class ClsK3_Unit_View : ClsBaseView<ClsBaseViewModel> { }
}
