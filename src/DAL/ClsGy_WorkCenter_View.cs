/*
 * ClsK3_RoutingBill.ShowBill calls GetInfoByID here for each step's work-centre code and name.
 */
using Model;

namespace DAL
{
    public class ClsGy_WorkCenter_View : ClsBaseView<ClsBaseViewModel> { }
}
