using System;
using Pub_Class;
using SQLHelper;

namespace DAL
{
    /// <summary>The pause (work-stop) records of the production tasks: table Sc_ICMOPauseBillMain.</summary>
    public class ClsSc_WorkStopBill
    {
        /// <summary>
        /// Records that task lSourceInterID (Sc_ICMOBillStatus_Tmp.HInterID) is hung from now on: a new pause
        /// record, whose end date the resume writes, and the task's status 2 (挂起中).
        /// </summary>
        public bool AddBill(long lSourceInterID, string sICMOBillNo, string sSplitNo, ref string sReturn)
        {
            ClsCN cn = new ClsCN();
            try
            {
                cn.BeginTran();
                long lID = Convert.ToInt64(cn.GetTable("select coalesce(max(HInterID),0)+1 from Sc_ICMOPauseBillMain").Rows[0][0]);
                cn.Execute("insert into Sc_ICMOPauseBillMain (HInterID,HSourceInterID,HICMOBillNo,HSplitNo,HBeginDate,HMaker) values (@p0,@p1,@p2,@p3,getdate(),@p4)",
                    lID, lSourceInterID, sICMOBillNo, sSplitNo, ClsPub.CurUserName);
                cn.Execute("update Sc_ICMOBillStatus_Tmp set HICMOStatus=2 where HInterID=@p0", lSourceInterID);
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
