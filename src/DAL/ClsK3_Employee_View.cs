/*
 * Declares nothing of its own; ClsBaseView<ClsBaseViewModel> supplies every lookup.
 */
using Model;

namespace DAL
{
    public class ClsK3_Employee_View : ClsBaseView<ClsBaseViewModel> { }
}
