/*
 * Declares no members of its own; ClsBaseView<ClsBaseViewModel> supplies all behaviour.
 */
using Model;

namespace DAL
{
    public class ClsGy_MaterType_View : ClsBaseView<ClsBaseViewModel> { }
}
