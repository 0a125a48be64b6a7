using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using DBUtility;
using Pub_Class;
using SQLHelper;

namespace DAL
{
    /// <summary>
    /// What every bill of the module does with its two tables: the main table is named as the header model
    /// less its "Cls", the sub table as the line model less its "Cls"; their columns are the models' fields.
    /// The audit stamps (maker, checker, closer, voider, updater) are written by the DAL from the operator.
    /// </summary>
    public class ClsBillBase<TMain, TSub> where TMain : ClsXt_BaseBillMain, new() where TSub : ClsXt_BaseBillSub, new()
    {
        public TMain omodel = new TMain();
        public List<TSub> DetailColl = new List<TSub>();
        protected readonly string MainTable = typeof(TMain).Name.Substring(3);
        protected readonly string SubTable = typeof(TSub).Name.Substring(3);
        /// <summary>False for a header-only bill (ClsBillBase&lt;TMain&gt;): it has no line table.</summary>
        protected readonly bool HasLines = typeof(TSub) != typeof(ClsXt_BaseBillSub);

        private static readonly string[] Stamps = { "HInterID", "HMaker", "HMakeDate", "HChecker", "HCheckDate",
            "HCloseMan", "HCloseDate", "HDeleteMan", "HDeleteDate" };

        /// <summary>Loads bill lID into omodel and DetailColl.</summary>
        public bool ShowBill(long lID, ref string sReturn)
        {
            ClsCN cn = new ClsCN();
            DataTable dt = cn.GetTable("select * from " + MainTable + " where HInterID=@p0", lID);
            if (dt.Rows.Count == 0)
            {
                sReturn = "单据不存在！";
                return false;
            }
            omodel = new TMain();
            ClsCN.Fill(omodel, dt.Rows[0]);
            DetailColl = new List<TSub>();
            if (HasLines)
                foreach (DataRow row in cn.GetTable("select * from " + SubTable + " where HInterID=@p0 order by HEntryID", lID).Rows)
                {
                    TSub oSub = new TSub();
                    ClsCN.Fill(oSub, row);
                    DetailColl.Add(oSub);
                }
            sReturn = "";
            return true;
        }

        /// <summary>Saves omodel and DetailColl as a new bill and writes its new id into omodel.HInterID.</summary>
        public bool AddBill(ref string sReturn)
        {
            return Save(ref sReturn, cn =>
            {
                omodel.HInterID = Convert.ToInt64(cn.GetTable("select coalesce(max(HInterID),0)+1 from " + MainTable).Rows[0][0]);
                omodel.HMaker = ClsPub.CurUserName;
                omodel.HMakeDate = ClsPub.GetServerDate(-1);
                cn.Insert(MainTable, omodel);
            });
        }

        /// <summary>Writes omodel over bill lID (its audit stamps aside) and replaces its lines with DetailColl.</summary>
        public bool ModifyBill(long lID, ref string sReturn)
        {
            return Save(ref sReturn, cn =>
            {
                omodel.HInterID = lID;
                omodel.HUpDater = ClsPub.CurUserName;
                omodel.HUpDateDate = ClsPub.GetServerDate(-1);
                FieldInfo[] fields = typeof(TMain).GetFields().Where(f => !Stamps.Contains(f.Name)).ToArray();
                cn.Execute("update " + MainTable + " set " + string.Join(",", fields.Select((f, i) => f.Name + "=@p" + i))
                    + " where HInterID=@p" + fields.Length, fields.Select(f => f.GetValue(omodel)).Concat(new object[] { lID }).ToArray());
                if (HasLines)
                    cn.Execute("delete from " + SubTable + " where HInterID=@p0", lID);
            });
        }

        private bool Save(ref string sReturn, Action<ClsCN> writeMain)
        {
            ClsCN cn = new ClsCN();
            try
            {
                cn.BeginTran();
                writeMain(cn);
                foreach (TSub oSub in DetailColl)
                {
                    oSub.HInterID = omodel.HInterID;
                    cn.Insert(SubTable, oSub);
                }
                cn.Commit();
                sReturn = "";
                return true;
            }
            catch (Exception e)
            {
                cn.Rollback();
                sReturn = e.Message;
                return false;
            }
        }

        public bool DeleteBill(long lID, ref string sReturn)
        {
            ClsCN cn = new ClsCN();
            cn.BeginTran();
            if (HasLines)
                cn.Execute("delete from " + SubTable + " where HInterID=@p0", lID);
            cn.Execute("delete from " + MainTable + " where HInterID=@p0", lID);
            cn.Commit();
            sReturn = "";
            return true;
        }

        /// <summary>
        /// Whether another bill than lID has the number sBillNo. A new bill (status Add, also after 复制, when lID
        /// is still the source's) is checked against every bill.
        /// </summary>
        protected bool BillNoUsed(string sBillNo, ClsPub.Enum_BillStatus oStatus, long lID)
        {
            return Convert.ToInt64(new ClsCN().GetTable("select count(*) from " + MainTable + " where HBillNo=@p0 and HInterID<>@p1",
                sBillNo, oStatus == ClsPub.Enum_BillStatus.Add ? 0 : lID).Rows[0][0]) > 0;
        }

        #region 审核 关闭 作废

        public bool CheckBill(long lID, ref string sReturn)
        {
            return Stamp(lID, "HChecker", "HCheckDate", true, ref sReturn);
        }

        public bool AbandonCheck(long lID, ref string sReturn)
        {
            return Stamp(lID, "HChecker", "HCheckDate", false, ref sReturn);
        }

        public bool CloseBill(long lID, ref string sReturn)
        {
            return Stamp(lID, "HCloseMan", "HCloseDate", true, ref sReturn);
        }

        public bool CancelClose(long lID, ref string sReturn)
        {
            return Stamp(lID, "HCloseMan", "HCloseDate", false, ref sReturn);
        }

        public bool Cancelltion(long lID, ref string sReturn)
        {
            return Stamp(lID, "HDeleteMan", "HDeleteDate", true, ref sReturn);
        }

        public bool AbandonCancelltion(long lID, ref string sReturn)
        {
            return Stamp(lID, "HDeleteMan", "HDeleteDate", false, ref sReturn);
        }

        /// <summary>Sets (or clears) the operator and the date of an action on bill lID, in the table and in omodel.</summary>
        private bool Stamp(long lID, string sMan, string sDate, bool bSet, ref string sReturn)
        {
            string man = bSet ? ClsPub.CurUserName : "", date = bSet ? ClsPub.GetServerDate(-1) : "";
            if (new ClsCN().Execute("update " + MainTable + " set " + sMan + "=@p0," + sDate + "=@p1 where HInterID=@p2", man, date, lID) == 0)
            {
                sReturn = "单据不存在！";
                return false;
            }
            typeof(TMain).GetField(sMan).SetValue(omodel, man);
            typeof(TMain).GetField(sDate).SetValue(omodel, date);
            sReturn = "";
            return true;
        }

        #endregion

        #region 首张 上张 下张 末张

        public bool GetFirstBill(ref string sReturn)
        {
            return ShowBillNo("select HInterID from " + MainTable + " order by HBillNo", "", ref sReturn);
        }

        public bool GetLastBill(ref string sReturn)
        {
            return ShowBillNo("select HInterID from " + MainTable + " order by HBillNo desc", "", ref sReturn);
        }

        public bool GetPrevousBill(ref string sReturn, string sBillNo)
        {
            return ShowBillNo("select HInterID from " + MainTable + " where HBillNo<@p0 order by HBillNo desc", sBillNo, ref sReturn);
        }

        public bool GetNextBill(ref string sReturn, string sBillNo)
        {
            return ShowBillNo("select HInterID from " + MainTable + " where HBillNo>@p0 order by HBillNo", sBillNo, ref sReturn);
        }

        /// <summary>Shows the first bill that sql (over the bill numbers) finds.</summary>
        private bool ShowBillNo(string sql, string sBillNo, ref string sReturn)
        {
            DataTable dt = new ClsCN().GetTable(sql, sBillNo);
            if (dt.Rows.Count == 0)
            {
                sReturn = "没有单据了！";
                return false;
            }
            return ShowBill(Convert.ToInt64(dt.Rows[0][0]), ref sReturn);
        }

        #endregion
    }

    /// <summary>A bill with a header only: no line table, DetailColl stays empty.</summary>
    public class ClsBillBase<TMain> : ClsBillBase<TMain, ClsXt_BaseBillSub> where TMain : ClsXt_BaseBillMain, new()
    {
    }
}
