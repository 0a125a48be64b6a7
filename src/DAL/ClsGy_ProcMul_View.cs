/*
 * Adds no members; all lookup behaviour is inherited from ClsBaseView<ClsBaseViewModel>.
 */
using Model;

namespace DAL
{
    public class ClsGy_ProcMul_View : ClsBaseView<ClsBaseViewModel> { }
}
