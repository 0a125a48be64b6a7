/*
 * Inherits everything from ClsBaseView, filling ClsK3_Material_Model records instead of
 * ClsBaseViewModel.
 */
using Model;

namespace DAL
{
    public class ClsGy_Material_View : ClsBaseView<ClsK3_Material_Model> { }
}
