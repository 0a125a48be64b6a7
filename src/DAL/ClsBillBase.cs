using System;
using System.Collections.Generic;
using DBUtility;
using Pub_Class;
using SQLHelper;

namespace DAL
{
    /// <summary>
    /// What every bill of the module does with its two tables: the main table is named as the header model
    /// less its "Cls", the sub table as the line model less its "Cls"; their columns are the models' fields.
    /// </summary>
    public class ClsBillBase<TMain, TSub> where TMain : ClsXt_BaseBillMain, new() where TSub : ClsXt_BaseBillSub, new()
    {
        public TMain omodel = new TMain();
        public List<TSub> DetailColl = new List<TSub>();
        protected readonly string MainTable = typeof(TMain).Name.Substring(3);
        protected readonly string SubTable = typeof(TSub).Name.Substring(3);

        /// <summary>Saves omodel and DetailColl as a new bill and writes its new id into omodel.HInterID.</summary>
        public bool AddBill(ref string sReturn)
        {
            ClsCN cn = new ClsCN();
            try
            {
                cn.BeginTran();
                omodel.HInterID = Convert.ToInt64(cn.GetTable("select coalesce(max(HInterID),0)+1 from " + MainTable).Rows[0][0]);
                omodel.HMaker = ClsPub.CurUserName;
                omodel.HMakeDate = ClsPub.GetServerDate(-1);
                cn.Insert(MainTable, omodel);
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
    }
}
