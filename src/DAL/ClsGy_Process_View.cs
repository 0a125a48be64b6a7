/*
 * ClsK3_RoutingBill.ShowBill calls GetInfoByID here for each step's process code and name.
 */
using Model;

namespace DAL
{
    public class ClsGy_Process_View : ClsBaseView<ClsBaseViewModel> { }
}
