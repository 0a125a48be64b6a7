/*
 * Adds no members, so it behaves exactly as ClsBaseView<ClsBaseViewModel> does.
 */
using Model;

namespace DAL
{
    public class ClsK3_Department_View : ClsBaseView<ClsBaseViewModel> { }
}
