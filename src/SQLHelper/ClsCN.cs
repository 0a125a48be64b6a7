/*
 * Runs SQL on the database named by a config connection string, using that entry's provider
 * factory. Every statement passes through Run, which binds values as @p0, @p1 and so on. Run uses
 * the transaction's connection once BeginTran has been called; otherwise it opens a connection for
 * that one command and disposes it afterwards. Insert and Fill map a model's public fields to
 * columns of the same names through reflection. BeginTran must be followed by Commit or Rollback,
 * which end the transaction and close its connection.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Text;

namespace SQLHelper
{
    /// <summary>
    /// The module's database (connection string "HX" of the config, with its provider name): the forms' SQL,
    /// parameterised statements (values bound to @p0, @p1, ...), a transaction, and the models' rows.
    /// </summary>
    public class ClsCN
    {
        /// <summary>
        /// The setting and the factory are fixed when the object is built.
        /// </summary>
        private readonly ConnectionStringSettings setting;
        private readonly DbProviderFactory factory;
        /// <summary>
        /// tranConn and tran are set only between BeginTran and Commit or Rollback. While they are
        /// set, every command on this instance joins that transaction.
        /// </summary>
        private DbConnection tranConn;
        private DbTransaction tran;

        public ClsCN() : this("HX") { }

        protected ClsCN(string name)
        {
            setting = ConfigurationManager.ConnectionStrings[name];
            // A name missing from the config leaves setting null, so reading ProviderName throws
            // here. GetFactory also throws for a provider that is not registered.
            factory = DbProviderFactories.GetFactory(setting.ProviderName);
        }

        /// <summary>
        /// This overload drops the failure reason, so the caller sees only null.
        /// </summary>
        public DataSet RunProcReturn(string sql, string tableName)
        {
            string info = "";
            return RunProcReturn(sql, tableName, ref info);
        }

        /// <summary>The result of sql as table tableName of a new DataSet; null, with the reason in info, on failure.</summary>
        public DataSet RunProcReturn(string sql, string tableName, ref string info)
        {
            // Any failure in opening, running or loading is caught here; for example, bad SQL
            // returns null, with the database's message in info.
            try
            {
                DataTable dt = GetTable(sql);
                dt.TableName = tableName;
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                return ds;
            }
            catch (Exception e)
            {
                info = e.Message;
                return null;
            }
        }

        /// <summary>
        /// The SQL is run with no bound values, and the affected-row count is dropped.
        /// </summary>
        public void RunProc(string sql)
        {
            Execute(sql);
        }

        public DataTable GetTable(string sql, params object[] values)
        {
            DataTable dt = new DataTable();
            // Load reads every row before the reader is disposed, and so before Run closes a
            // per-call connection. The 0 only fills Run's return type.
            Run(sql, values, cmd => { using (DbDataReader r = cmd.ExecuteReader()) dt.Load(r); return 0; });
            return dt;
        }

        public int Execute(string sql, params object[] values)
        {
            // Returns the affected-row count as the provider reports it.
            return Run(sql, values, cmd => cmd.ExecuteNonQuery());
        }

        /// <summary>Inserts the public fields of model as the columns of the same names of table.</summary>
        public void Insert(string table, object model)
        {
            // GetFields returns public fields, inherited public ones included. Column names and
            // parameter indexes come from the same loop, so they always match: fields HRemark and
            // HQty give "(HRemark,HQty) values (@p0,@p1)".
            FieldInfo[] fields = model.GetType().GetFields();
            StringBuilder cols = new StringBuilder(), pars = new StringBuilder();
            object[] values = new object[fields.Length];
            for (int i = 0; i < fields.Length; i++)
            {
                cols.Append(i == 0 ? "" : ",").Append(fields[i].Name);
                pars.Append(i == 0 ? "" : ",").Append("@p" + i);
                values[i] = fields[i].GetValue(model);
            }
            Execute("insert into " + table + " (" + cols + ") values (" + pars + ")", values);
        }

        /// <summary>Sets the public fields of model from the columns of the same names (any case) of row.</summary>
        public static void Fill(object model, DataRow row)
        {
            foreach (FieldInfo f in model.GetType().GetFields())
            {
                // A field with no matching column keeps its current value.
                if (!row.Table.Columns.Contains(f.Name))
                    continue;
                object v = row[f.Name];
                // DBNull becomes "" for a string field and the type's default (0, false or
                // DateTime.MinValue) for value types. ChangeType then converts, for example a
                // decimal column into a double field, and throws when the value can't convert.
                if (v == DBNull.Value)
                    v = f.FieldType == typeof(string) ? "" : Activator.CreateInstance(f.FieldType);
                f.SetValue(model, Convert.ChangeType(v, f.FieldType));
            }
        }

        /// <summary>
        /// From here on, Run uses this connection for every statement until Commit or Rollback.
        /// </summary>
        public void BeginTran()
        {
            tranConn = Open();
            tran = tranConn.BeginTransaction();
        }

        public void Commit()
        {
            // EndTran runs only after the commit succeeds.
            tran.Commit();
            EndTran();
        }

        public void Rollback()
        {
            // Rollback is allowed with no open transaction. Either way, EndTran clears the state
            // so the next command opens its own connection.
            if (tran != null)
                tran.Rollback();
            EndTran();
        }

        private void EndTran()
        {
            if (tranConn != null)
                tranConn.Dispose();
            tranConn = null;
            tran = null;
        }

        private DbConnection Open()
        {
            DbConnection conn = factory.CreateConnection();
            conn.ConnectionString = setting.ConnectionString;
            conn.Open();
            return conn;
        }

        private T Run<T>(string sql, object[] values, Func<DbCommand, T> work)
        {
            // Inside a transaction this reuses its connection; otherwise it opens a new one for
            // this command alone.
            DbConnection conn = tranConn ?? Open();
            try
            {
                using (DbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    // Outside a transaction, tran is null and the command runs on its own.
                    cmd.Transaction = tran;
                    for (int i = 0; i < values.Length; i++)
                    {
                        DbParameter p = cmd.CreateParameter();
                        p.ParameterName = "@p" + i;
                        // Null values are sent as DBNull, so they reach the database as SQL NULL.
                        p.Value = values[i] ?? DBNull.Value;
                        cmd.Parameters.Add(p);
                    }
                    return work(cmd);
                }
            }
            finally
            {
                // Only a per-call connection is disposed, even when work throws. The transaction's
                // connection stays open for the statements that follow.
                if (conn != tranConn)
                    conn.Dispose();
            }
        }
    }
}
