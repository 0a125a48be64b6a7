/*
 * Adds no members, so lookups run entirely through the inherited ClsBaseView<ClsBaseViewModel>.
 */
using Model;

namespace DAL
{
    public class ClsGy_Group_View : ClsBaseView<ClsBaseViewModel> { }
}
