using System;
using System.Data;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace Pub_Class
{
    /// <summary>
    /// Shared values and conversions of the module: the operator and program folder set at the start, the
    /// lenient conversions the forms read cells and boxes with, the server date and the rights check.
    /// </summary>
    public static class ClsPub
    {
        /// <summary>State of a bill editor. The names the forms use for one state are aliases of one value.</summary>
        public enum Enum_BillStatus
        {
            // 0: a new bill (an editor opened with no status starts a new bill)
            bsNew = 0, billNew = 0, bsBillNew = 0, Add = 0, classADDNEW = 0, bsAdd = 0, Bill_Add = 0, BillNew = 0,
            BillStatus_AddNew = 0, 单据新增 = 0, 增加 = 0,
            // 1: show a saved bill
            bsShow = 1, billShow = 1, bsOpen = 1, bsBillBrows = 1, Show = 1, classVIEW = 1, bsBrowse = 1, View = 1,
            Bill_View = 1, BillShow = 1, BillStatus_View = 1, show = 1, Browse = 1, 浏览 = 1, IBS_ModifyBill = 1,
            TmpNew = 1, Update = 1, Modify = 1, 通用修改 = 1, BillReadonly = 1, view = 1, Enum_BillStatus_Show = 1,
            OpenCurBill = 1, Editing = 1,
            // 2: edit a saved bill
            bsEdit = 2, billEdit = 2, bsBillEdit = 2, Edit = 2, classEDIT = 2, Bill_Edit = 2, BillEdit = 2,
            BillStatus_Modify = 2,
            // 3: make K3 materials from a temporary BOM
            InsertTmp = 3
        }

        /// <summary>What the template picker was closed with: OK (under every name the forms use) or not.</summary>
        public enum Enum_OKTag
        {
            Cancel = 0,
            OK = 1, OKTag_OK = 1, isOK = 1, oKYes = 1, oFormOK = 1, OKTagOK = 1, OKBtnClick = 1, YES = 1, ok = 1
        }

        public enum Security_Log_Operation { Edit = 1 }
        public enum Security_Log_Oper_Type { pt_Edit = 1 }

        public static string CurUserName = "";
        public static string AppPath = "";
        public static string sExeReturnInfo = "";
        /// <summary>The mode the planned-order list hands Security_Log (the sibling lists pass 1 there).</summary>
        public const int SecondPassWord = 1;
        /// <summary>Back colour of a bill grid being edited, and of one being shown.</summary>
        public static Color EditColor = Color.White;
        public static Color ViewColor = Color.FromArgb(236, 233, 216);

        public static string isStrNull(object value)
        {
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }

        public static double isDoule(object value)
        {
            double d;
            return double.TryParse(isStrNull(value).Trim(), out d) ? d : 0;
        }

        public static double isDoule(object value, int digits)
        {
            return Math.Round(isDoule(value), digits);
        }

        public static long isLong(object value)
        {
            return (long)isDoule(value);
        }

        public static int isInt(object value)
        {
            return (int)isDoule(value);
        }

        public static float isSingle(object value)
        {
            return (float)isDoule(value);
        }

        public static bool isBool(object value)
        {
            string s = isStrNull(value).Trim().ToLower();
            return s == "true" || s == "1";
        }

        /// <summary>The date in value, or 1900-01-01 (the empty date) when it holds none.</summary>
        public static DateTime isDate(object value)
        {
            DateTime d;
            return DateTime.TryParse(isStrNull(value).Trim(), out d) ? d : new DateTime(1900, 1, 1);
        }

        /// <summary>Whether a code is well formed: no "..", and no "." first or last.</summary>
        public static bool AllowNumber(string sNumber)
        {
            return !sNumber.Contains("..") && !sNumber.StartsWith(".") && !sNumber.EndsWith(".");
        }

        /// <summary>The database server's date: with the time for -1 (the default), the day alone otherwise.</summary>
        public static string GetServerDate(int iType = -1)
        {
            DateTime now = (DateTime)new SQLHelper.ClsCN().GetTable("select getdate()").Rows[0][0];
            return now.ToString(iType == -1 ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd");
        }

        /// <summary>The next number of bill type sBillType, by the bill-number rules (HX_GetICBillNo); "" with the reason in sReturn.</summary>
        public static string CreateBillCode(string sBillType, ref string sReturn, bool bDraw)
        {
            DataSet ds = new SQLHelper.ClsCNK3().RunProcReturn("exec HX_GetICBillNo 1," + isLong(sBillType), "t_billcodeby", ref sReturn);
            if (ds == null || ds.Tables[0].Rows.Count == 0)
                return "";
            return ds.Tables[0].Rows[0][0].ToString().Trim();
        }

        /// <summary>The headers of the columns hidden on grid sKeyItem (BLL.Gy_GridView_Hide), kept under sPath.</summary>
        public static string[] HiddenCols(string sKeyItem, string sPath)
        {
            string file = Path.Combine(sPath, "GridSet", sKeyItem + ".txt");
            return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        }

        /// <summary>Hides the columns set hidden for grid sKeyItem.</summary>
        public static void HideGridView(DataGridView grd, string sKeyItem, string sPath)
        {
            foreach (string sHeader in HiddenCols(sKeyItem, sPath))
                foreach (DataGridViewColumn col in grd.Columns)
                    if (col.HeaderText == sHeader)
                        col.Visible = false;
        }

        /// <summary>Keeps the column widths of grid sKeyItem (sPath: the program folder; the widths live in the database).</summary>
        public static void SaveGridView(DataGridView grd, string sKeyItem, string sPath)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(grd, sKeyItem);
        }

        /// <summary>Gives grid sKeyItem the widths kept for it.</summary>
        public static void GetGridView(DataGridView grd, string sKeyItem, string sPath)
        {
            DBUtility.Xt_BaseBillFun.GetGrid(grd, sKeyItem);
        }

        /// <summary>Gives every column of the grid the default width.</summary>
        public static void DefaultGridView(DataGridView grd)
        {
            foreach (DataGridViewColumn col in grd.Columns)
                col.Width = 100;
        }

        /// <summary>Whether sUser holds the right sRightName (rights table Gy_UserRight); refuses with a message if not.</summary>
        public static bool Security_Log(string sRightName, int iOperation, bool bShowMsg, string sUser)
        {
            DataTable dt = new SQLHelper.ClsCN().GetTable(
                "select count(*) from Gy_UserRight where HUserName=@p0 and HRightName=@p1", sUser, sRightName);
            if (Convert.ToInt64(dt.Rows[0][0]) > 0)
                return true;
            if (bShowMsg)
                MessageBox.Show("没有权限：" + sRightName, "提示");
            return false;
        }

        public static bool Security_Log(string sRightName, Security_Log_Operation oOperation, bool bShowMsg, string sUser)
        {
            return Security_Log(sRightName, (int)oOperation, bShowMsg, sUser);
        }
    }
}
