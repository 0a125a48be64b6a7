using System.Data;
using Model;
using SQLHelper;

namespace DAL
{
    /// <summary>The routing flows (工艺流): the steps a routing BOM is built of.</summary>
    public class ClsGy_RoutingFlow_View : ClsBaseView<ClsBaseViewModel>
    {
        /// <summary>Every routing flow, by code.</summary>
        public DataSet GetList()
        {
            return new ClsCN().RunProcReturn("select HItemID,HNumber,HName from Gy_RoutingFlow order by HNumber", "Gy_RoutingFlow");
        }
    }
}
