/*
 * An empty subclass; all behaviour is inherited from ClsBaseView over ClsBaseViewModel.
 */
using Model;

namespace DAL
{
    public class ClsK3_Customer_View : ClsBaseView<ClsBaseViewModel> { }
}
