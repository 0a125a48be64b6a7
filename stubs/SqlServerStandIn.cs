// Stand-in for SQL Server (System.Data.SqlClient): SQL Server can't be had here, so this small ADO.NET provider
// hands every statement to PostgreSQL through Npgsql, after rewriting the few T-SQL forms that the program sends
// (exec, and the update through a derived table of select top n, whose top n becomes limit n).
// The T-SQL built-ins that the program's SQL calls are PostgreSQL functions in stubs/sqlserver.sql.
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Npgsql;

namespace SqlServerStandIn
{
    public sealed class StandInFactory : DbProviderFactory
    {
        public static readonly StandInFactory Instance = new StandInFactory();
        public override DbConnection CreateConnection() { return new StandInConnection(); }
        public override DbCommand CreateCommand() { return new StandInCommand(); }
        public override DbParameter CreateParameter() { return new NpgsqlParameter(); }
        public override DbDataAdapter CreateDataAdapter() { return new StandInDataAdapter(); }
    }

    public sealed class StandInDataAdapter : DbDataAdapter { }

    public sealed class StandInConnection : DbConnection
    {
        internal readonly NpgsqlConnection Inner = new NpgsqlConnection();
        public override string ConnectionString { get { return Inner.ConnectionString; } set { Inner.ConnectionString = value; } }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Open() { Inner.Open(); }
        public override void Close() { Inner.Close(); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return Inner.BeginTransaction(isolationLevel); }
        protected override DbCommand CreateDbCommand() { return new StandInCommand { Connection = this }; }
        protected override void Dispose(bool disposing) { if (disposing) Inner.Dispose(); base.Dispose(disposing); }
    }

    public sealed class StandInCommand : DbCommand
    {
        private readonly NpgsqlCommand inner = new NpgsqlCommand();
        private StandInConnection connection;

        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        protected override DbTransaction DbTransaction { get { return inner.Transaction; } set { inner.Transaction = (NpgsqlTransaction)value; } }
        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (StandInConnection)value; inner.Connection = connection == null ? null : connection.Inner; }
        }

        public override void Cancel() { inner.Cancel(); }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }
        public override int ExecuteNonQuery() { inner.CommandText = Rewrite(CommandText); return inner.ExecuteNonQuery(); }
        public override object ExecuteScalar() { inner.CommandText = Rewrite(CommandText); return inner.ExecuteScalar(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            inner.CommandText = Rewrite(CommandText);
            return inner.ExecuteReader(behavior);
        }
        protected override void Dispose(bool disposing) { if (disposing) inner.Dispose(); base.Dispose(disposing); }

        private static readonly Regex Exec = new Regex(@"^\s*exec(ute)?\s+(?<name>[\w.]+)\s*(?<args>.*?)\s*;?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        // update a set a.X=... from (select top n * from T a where ... order by ...) as a: updates those n rows of T
        private static readonly Regex UpdateTop = new Regex(@"^\s*update\s+(?<alias>\w+)\s+set\s+(?<set>.*?)\s+from\s*\(\s*select\s+top\s+(?<n>\d+)\s+\*\s+from\s+(?<table>\w+)\s+(?<rest>.*)\)\s*as\s+\k<alias>\s*;?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>The T-SQL forms that PostgreSQL does not take, written its way; all else passes unchanged.</summary>
        public static string Rewrite(string sql)
        {
            Match m = Exec.Match(sql ?? "");
            if (m.Success)
                return "select * from " + m.Groups["name"].Value + "(" + m.Groups["args"].Value + ")";
            m = UpdateTop.Match(sql ?? "");
            if (m.Success)
                return "update " + m.Groups["table"].Value + " set " + Regex.Replace(m.Groups["set"].Value, @"\b" + m.Groups["alias"].Value + @"\.", "")
                    + " where ctid in (select ctid from " + m.Groups["table"].Value + " " + m.Groups["rest"].Value + " limit " + m.Groups["n"].Value + ")";
            return sql;
        }
    }
}
