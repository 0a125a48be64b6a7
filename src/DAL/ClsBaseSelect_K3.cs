/*
 * Pickers for bill grids. Each opens a K3 lookup's RefreshView and writes the chosen row's id as
 * text, plus its number and name, into the given cells of row iRow. Cancelling writes id "0" and
 * empty texts, so the cells are cleared, not kept.
 */
using System.Windows.Forms;
using Pub_Class;

namespace DAL
{
    /// <summary>Pickers that fill a bill grid's id, code and name cells of a row with the K3 row chosen.</summary>
    public static class ClsBaseSelect_K3
    {
        /// <summary>A stock place of warehouse lWhID (any when 0).</summary>
        public static void SetGridByStockPlaceToWH_K3(DataGridView grd, int iRow, long lWhID, int iIDCol, int iNumberCol, int iNameCol)
        {
            ClsK3_StockPlace_View ov = new ClsK3_StockPlace_View();
            // The picker opens unfiltered. A place whose warehouse isn't lWhID is treated like a
            // cancel and clears the cells.
            ov.WherePart = "";
            if (ov.RefreshView() && (lWhID == 0 || ov.oModel.HWhID == lWhID))
                Set(grd, iRow, iIDCol, iNumberCol, iNameCol, ov.oModel.HItemID, ov.oModel.HNumber, ov.oModel.HName);
            else
                Set(grd, iRow, iIDCol, iNumberCol, iNameCol, 0, "", "");
        }

        /// <summary>An item property (自制, 外购, ...).</summary>
        public static void SetGridByErpCls_K3(DataGridView grd, int iRow, int iIDCol, int iNameCol)
        {
            // This picker writes only the id and name cells; no number cell is touched.
            ClsK3_MaterType_View ov = new ClsK3_MaterType_View();
            if (ov.RefreshView())
            {
                grd.Rows[iRow].Cells[iIDCol].Value = ov.oModel.HItemID.ToString();
                grd.Rows[iRow].Cells[iNameCol].Value = ov.oModel.HName;
            }
            else
            {
                grd.Rows[iRow].Cells[iIDCol].Value = "0";
                grd.Rows[iRow].Cells[iNameCol].Value = "";
            }
        }

        /// <summary>An item group.</summary>
        public static void SetGridByMaterGroup_K3(DataGridView grd, int iRow, int iIDCol, int iNumberCol, int iNameCol)
        {
            ClsK3_MaterGroup_View ov = new ClsK3_MaterGroup_View();
            if (ov.RefreshView())
                Set(grd, iRow, iIDCol, iNumberCol, iNameCol, ov.oModel.HItemID, ov.oModel.HNumber, ov.oModel.HName);
            else
                Set(grd, iRow, iIDCol, iNumberCol, iNameCol, 0, "", "");
        }

        /// <summary>
        /// The id goes in as a string, matching the "0" that a cancel writes.
        /// </summary>
        private static void Set(DataGridView grd, int iRow, int iIDCol, int iNumberCol, int iNameCol, long lID, string sNumber, string sName)
        {
            grd.Rows[iRow].Cells[iIDCol].Value = lID.ToString();
            grd.Rows[iRow].Cells[iNumberCol].Value = sNumber;
            grd.Rows[iRow].Cells[iNameCol].Value = sName;
        }
    }
}
