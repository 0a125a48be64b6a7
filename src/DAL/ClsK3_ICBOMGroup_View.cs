/*
 * An empty subclass whose queries all come from ClsBaseView<ClsBaseViewModel>.
 */
using Model;

namespace DAL
{
    public class ClsK3_ICBOMGroup_View : ClsBaseView<ClsBaseViewModel> { }
}
