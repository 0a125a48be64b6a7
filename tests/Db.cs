using System;
using System.Data;
using SQLHelper;

namespace PlanM.Tests
{
    /// <summary>The data a test makes and reads back, through the program's own database class.</summary>
    public static class Db
    {
        private static long next = DateTime.Now.Ticks % 1000000000;

        public static DataTable Table(string sql, params object[] values)
        {
            return new ClsCN().GetTable(sql, values);
        }

        public static object Value(string sql, params object[] values)
        {
            return Table(sql, values).Rows[0][0];
        }

        public static void Run(string sql, params object[] values)
        {
            new ClsCN().Execute(sql, values);
        }

        /// <summary>A new row of a base-data table (HItemID, HNumber, HName); returns its HItemID and number.</summary>
        public static long Item(string table, out string number)
        {
            long id = ++next;
            number = "T" + id;
            Run("insert into " + table + " (HItemID,HNumber,HName) values (@p0,@p1,@p2)", id, number, "测试" + id);
            return id;
        }
    }
}
