using Model;

namespace DAL
{
    /// <summary>The items of the interface view IF_Material (the K3 items with their units, groups and properties).</summary>
    public class ClsIF_Material_View : ClsBaseView<ClsIF_Material_Model>
    {
        public bool GetInfoByChartNum(string sPicNo)
        {
            return GetInfo("HPicNo", sPicNo);
        }

        /// <summary>Whether sNumber may be an item code: it holds no ".".</summary>
        public bool AllowNumber(string sNumber)
        {
            return !sNumber.Contains(".");
        }
    }
}
