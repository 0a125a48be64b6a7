/*
 * An empty subclass; every query and picker comes from ClsBaseView<ClsBaseViewModel>.
 */
using Model;

namespace DAL
{
    public class ClsGy_LineCenter_View : ClsBaseView<ClsBaseViewModel> { }
}
