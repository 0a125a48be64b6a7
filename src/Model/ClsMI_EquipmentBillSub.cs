namespace Model
{
    /// <summary>Line of the equipment list: a piece of equipment, the process (and section) it serves, its jig and program.</summary>
    public class ClsMI_EquipmentBillSub : DBUtility.ClsXt_BaseBillSub
    {
        public string HEquipmentNumber = "";
        public string HEquipmentName = "";
        public string HEquipmentModel = "";
        public long HProcID;
        public long HProcID_S;
        public long HWorkToolID;
        public long HWorkProceID;
        public string HRemark = "";
    }
}
