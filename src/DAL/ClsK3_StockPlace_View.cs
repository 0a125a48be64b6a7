/*
 * Inherits everything from ClsBaseView, filling ClsK3_StockPlace_Model records rather than
 * ClsBaseViewModel.
 */
using Model;

namespace DAL
{
    public class ClsK3_StockPlace_View : ClsBaseView<ClsK3_StockPlace_Model> { }
}
