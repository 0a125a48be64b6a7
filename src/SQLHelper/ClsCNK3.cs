namespace SQLHelper
{
    /// <summary>The K3 database (connection string "K3" of the config).</summary>
    public class ClsCNK3 : ClsCN
    {
        public ClsCNK3() : base("K3") { }
    }
}
