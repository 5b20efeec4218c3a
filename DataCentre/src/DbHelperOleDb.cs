/*
 * Runs SQL against an OLE DB data source using one static connection string, opening a new
 * connection for each call and disposing it when the call returns. ExecuteSql, Query and GetSingle
 * all build their command through PrepareCommand, which opens the connection and attaches the
 * parameters, so connectstring must be set before any call. ExecuteSqlTran instead runs a batch of
 * statements without parameters inside one transaction. Exists builds on GetSingle.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;

namespace DataCentre
{
    /// <summary>
    /// Access(OleDb) 数据访问基础类
    /// </summary>
    public static class DbHelperOleDb
    {
        //数据库连接字符串 "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=<mdb>;..."
        public static string connectstring = "";

        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        public static int ExecuteSql(string SQLString, params OleDbParameter[] cmdParms)
        {
            using (OleDbConnection connection = new OleDbConnection(connectstring))
            {
                OleDbCommand cmd = PrepareCommand(connection, SQLString, cmdParms);
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 执行多条SQL语句，实现数据库事务
        /// </summary>
        public static void ExecuteSqlTran(ArrayList SQLStringList)
        {
            using (OleDbConnection connection = new OleDbConnection(connectstring))
            {
                connection.Open();
                OleDbTransaction tx = connection.BeginTransaction();
                try
                {
                    // Each element's ToString() is used as the SQL text, so any object type can be
                    // listed; an empty list just commits an empty transaction.
                    foreach (object sql in SQLStringList)
                    {
                        OleDbCommand cmd = new OleDbCommand(sql.ToString(), connection, tx);
                        cmd.ExecuteNonQuery();
                    }
                    tx.Commit();
                }
                catch
                {
                    // A failing statement undoes all earlier statements in the batch before the
                    // exception is rethrown to the caller.
                    tx.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        public static DataSet Query(string SQLString, params OleDbParameter[] cmdParms)
        {
            using (OleDbConnection connection = new OleDbConnection(connectstring))
            {
                DataSet ds = new DataSet();
                // The adapter reuses the connection that PrepareCommand opened; the using block
                // closes it after Fill has loaded the result into the DataSet's first table.
                new OleDbDataAdapter(PrepareCommand(connection, SQLString, cmdParms)).Fill(ds);
                return ds;
            }
        }

        /// <summary>
        /// 执行 select count(1) 语句，结果大于0则记录存在
        /// </summary>
        public static bool Exists(string strSql, params OleDbParameter[] cmdParms)
        {
            object obj = GetSingle(strSql, cmdParms);
            // Returns false when the query yields no row or a null, or a count of zero or less; a
            // first value that is not numeric makes Convert.ToInt32 throw.
            return obj != null && Convert.ToInt32(obj) > 0;
        }

        /// <summary>
        /// 执行一条查询语句，返回第一行第一列（无结果时为 null）
        /// </summary>
        public static object GetSingle(string SQLString, params OleDbParameter[] cmdParms)
        {
            using (OleDbConnection connection = new OleDbConnection(connectstring))
            {
                object obj = PrepareCommand(connection, SQLString, cmdParms).ExecuteScalar();
                // Database nulls come back as C# null, so callers test one value for both "no row"
                // and "null cell".
                return obj == DBNull.Value ? null : obj;
            }
        }

        /// <summary>
        /// Opens the connection itself, so callers must pass one that is not yet open. OLE DB binds
        /// parameters by position, not by name, so cmdParms must follow the order of the
        /// placeholders in cmdText.
        /// </summary>
        private static OleDbCommand PrepareCommand(OleDbConnection connection, string cmdText, OleDbParameter[] cmdParms)
        {
            connection.Open();
            OleDbCommand cmd = new OleDbCommand(cmdText, connection);
            if (cmdParms != null)
            {
                foreach (OleDbParameter parm in cmdParms)
                    cmd.Parameters.Add(parm);
            }
            return cmd;
        }
    }
}
