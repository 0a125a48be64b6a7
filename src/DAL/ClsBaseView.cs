using System.Data;
using SQLHelper;

namespace DAL
{
    /// <summary>
    /// A lookup of K3 base data: the table is named as the class less "Cls" and "_View"; the row found is in
    /// omodel, which oModel names too.
    /// </summary>
    public class ClsBaseView<T> where T : new()
    {
        public T omodel = new T();
        public T oModel { get { return omodel; } }
        protected virtual string Source { get { return GetType().Name.Substring(3).Replace("_View", ""); } }

        public bool GetInfoByID(long lID)
        {
            return GetInfo("HItemID", lID);
        }

        public bool GetInfoByNumber(string sNumber)
        {
            return GetInfo("HNumber", sNumber);
        }

        protected bool GetInfo(string sColumn, object oValue)
        {
            DataTable dt = new ClsCNK3().GetTable("select * from " + Source + " where " + sColumn + "=@p0", oValue);
            if (dt.Rows.Count == 0)
                return false;
            omodel = new T();
            ClsCN.Fill(omodel, dt.Rows[0]);
            return true;
        }
    }
}
