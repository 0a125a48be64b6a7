/*
 * An empty subclass relying wholly on ClsBaseView<ClsBaseViewModel> for its queries.
 */
using Model;

namespace DAL
{
    public class ClsGy_WorkProce_View : ClsBaseView<ClsBaseViewModel> { }
}
