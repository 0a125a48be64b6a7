/*
 * Declares nothing of its own; all behaviour is inherited from ClsBaseView<ClsBaseViewModel>.
 */
using Model;

namespace DAL
{
    public class ClsGy_WorkEquipment_View : ClsBaseView<ClsBaseViewModel> { }
}
