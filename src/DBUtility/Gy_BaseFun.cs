using System.Windows.Forms;

namespace DBUtility
{
    /// <summary>Shared grid, tree and Excel helpers of the base-data forms.</summary>
    public static class Gy_BaseFun
    {
        public static int Fun_GetCol(string sCol, DataGridView grd)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grd);
        }
    }
}
