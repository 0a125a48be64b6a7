/*
 * Adds no members; all behaviour is inherited from ClsBaseView<ClsBaseViewModel>.
 */
using Model;

namespace DAL
{
    public class ClsK3_MaterType_View : ClsBaseView<ClsBaseViewModel> { }
}
