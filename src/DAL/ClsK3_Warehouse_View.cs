/*
 * An empty subclass; every lookup it offers comes from ClsBaseView<ClsBaseViewModel>.
 */
using Model;

namespace DAL
{
    public class ClsK3_Warehouse_View : ClsBaseView<ClsBaseViewModel> { }
}
