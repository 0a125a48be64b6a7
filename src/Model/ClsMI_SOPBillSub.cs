using System;

namespace Model
{
    /// <summary>Line of the SOP bill: a process file of a process (and section).</summary>
    public class ClsMI_SOPBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public string HFileNumber = "";
        public string HFileName = "";
        public long HProcID;
        public long HProcID_S;
        public string HFileType = "";
        public string HMakeUserName = "";
        public DateTime HSendDate;
        public string HPath = "";
        public string HVerNum = "";
        public string HRemark = "";
    }
}
