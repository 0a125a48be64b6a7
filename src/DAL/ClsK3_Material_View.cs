using Model;

namespace DAL
{
    public class ClsK3_Material_View : ClsBaseView<ClsK3_Material_Model> { }
}
