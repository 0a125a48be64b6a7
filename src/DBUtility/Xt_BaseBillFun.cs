using System;
using System.Data;
using System.Windows.Forms;

namespace DBUtility
{
    /// <summary>Shared helpers of the bill lists and editors.</summary>
    public static class Xt_BaseBillFun
    {
        /// <summary>The index of the column whose header is sCol (any case), or -1.</summary>
        public static int Fun_GetCol(string sCol, DataGridView grd)
        {
            foreach (DataGridViewColumn col in grd.Columns)
                if (string.Equals(col.HeaderText, sCol, StringComparison.OrdinalIgnoreCase))
                    return col.Index;
            return -1;
        }

        /// <summary>The accounting year and period of dDate; false, with the reason in sMsg, if none is open.</summary>
        public static bool Fun_AllowYearPeriod(DateTime dDate, ref int HYear, ref int HPeriod, ref string sMsg)
        {
            DataTable dt = new SQLHelper.ClsCN().GetTable(
                "select HYear,HPeriod,HClosed from Xt_YearPeriod where HBeginDate<=@p0 and HEndDate>=@p0", dDate.Date);
            if (dt.Rows.Count == 0)
            {
                sMsg = "日期" + dDate.ToString("yyyy-MM-dd") + "不在任何会计期间内！";
                return false;
            }
            HYear = Convert.ToInt32(dt.Rows[0]["HYear"]);
            HPeriod = Convert.ToInt32(dt.Rows[0]["HPeriod"]);
            if (Convert.ToBoolean(dt.Rows[0]["HClosed"]))
            {
                sMsg = HYear + "年" + HPeriod + "期已结账，不能录入单据！";
                return false;
            }
            return true;
        }
    }
}
