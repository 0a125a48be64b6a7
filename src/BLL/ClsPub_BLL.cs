using System.Windows.Forms;

namespace BLL
{
    /// <summary>Shared actions of the bill lists (a minimal version for issue 11; issue 10 owns this file).</summary>
    public static class ClsPub_BLL
    {
        /// <summary>Shows the source (bUp) or follow-up bills of the current row of a list.</summary>
        public static void UpBillShow(DataGridView grd, bool bUp, Form oMdiParent)
        {
            MessageBox.Show(bUp ? "没有上查单据！" : "没有下查单据！", "提示");
        }
    }
}
