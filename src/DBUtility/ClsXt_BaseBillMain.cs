using System;

namespace DBUtility
{
    /// <summary>The header fields every bill of the module has (the audit dates are text, as the forms show them).</summary>
    public class ClsXt_BaseBillMain
    {
        public long HInterID;
        public string HBillNo = "";
        public DateTime HDate = DateTime.Today;
        public int HYear;
        public int HPeriod;
        public string HMaker = "";
        public string HMakeDate = "";
        public string HChecker = "";
        public string HCheckDate = "";
        public string HCloseMan = "";
        public string HCloseDate = "";
        public string HDeleteMan = "";
        public string HDeleteDate = "";
        public string HUpDater = "";
        public string HUpDateDate = "";
    }
}
