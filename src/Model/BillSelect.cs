namespace Model
{
    /// <summary>A source-bill line chosen for an MI bill: its bill type, bill and line.</summary>
    public class BillSelect
    {
        public string BillType = "";
        public long BillMainID;
        public long BillSubID;
    }
}
