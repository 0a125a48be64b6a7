/*
 * Declares no members; every operation comes from the inherited ClsBaseView<ClsBaseViewModel>.
 */
using Model;

namespace DAL
{
    public class ClsIF_Unit_View : ClsBaseView<ClsBaseViewModel> { }
}
