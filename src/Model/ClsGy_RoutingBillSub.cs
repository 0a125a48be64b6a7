namespace Model
{
    /// <summary>Line of the process routing: a process step at a work centre, with its section (工段) and line (产线).</summary>
    public class ClsGy_RoutingBillSub : DBUtility.ClsXt_BaseBillSub
    {
        /// <summary>The line's place, as the imports count it (a long); kept in the common field.</summary>
        public new long HEntryID { get { return base.HEntryID; } set { base.HEntryID = (int)value; } }
        public int HProcNo;
        public long HProcID;
        public long HCenterID;
        public long HProcID_S;
        public long HCenterID_S;
        public string HMouldNo = "";
        public string HPackStd = "";
        public string HPack = "";
        public string HPutArea = "";
        public double HWorkQty_S;
        public double HSubStdEmpQty_S;
        public double HChangeMould;
        public double HMyWorkDays;
        public double HMyFixWorkDays;
        public string HTimeUnit = "";
        public long HUnitTime;
        public float HWorkQty;
        public float HReadyTime;
        public float HQueueTime;
        public float HMoveTime;
        public double HSubStdEmpQty;
        public float HSubCanUseSourceQty;
        public string HRemark = "";
        public float HFixPrice;
        public float HProcPrice;
        public float HBadPrice;
        public float HWasterPrice;
        public float HBeginDayQty;
        public float HBeginFixQty;
        public float HFixWorkDays;
        public float HTrunWorkDays;
        public float HReadyTimes;
        public float HICMOReadyTimes;
        public bool HStdFlag;
        public bool HAutoTrunFlag;
        public string HProcType = "";
        public string HCloseMan = "";
        public bool HCloseType;
    }
}
