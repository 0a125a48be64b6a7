/*
 * Adds no members; all behaviour is inherited from ClsBaseView over ClsBaseViewModel rows.
 */
using Model;

namespace DAL
{
    public class ClsGy_Customer_View : ClsBaseView<ClsBaseViewModel> { }
}
