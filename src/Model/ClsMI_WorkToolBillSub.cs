namespace Model
{
    /// <summary>Line of the jig and fixture list: a tool for a process (section, equipment).</summary>
    public class ClsMI_WorkToolBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public string HWorkToolNumber = "";
        public string HWorkToolName = "";
        public string HWorkToolModel = "";
        public string HVNum = "";
        public long HProcID;
        public long HProcID_S;
        public long HEquipmentID;
        public long HBom;
        public string HRemark = "";
    }
}
