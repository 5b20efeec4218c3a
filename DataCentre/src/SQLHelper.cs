/*
 * Static helpers for SQL Server through SqlClient, with the same methods as the SQL Compact helper
 * plus ConnectInit. Each call builds its own connection from the static connectionString, opens it
 * through PrepareCommand or directly, and closes it when the method returns. The exception is
 * ExecuteReader, whose connection stays open until the reader is closed. connectionString must be
 * set before the first call, since every method reads it when creating a connection.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

namespace DataCentre
{
    /// <summary>
    /// SQL Server 数据访问基础类
    /// </summary>
    public static class SQLHelper
    {
        //数据库连接字符串
        public static string connectionString = "";

        /// <summary>
        /// 初始化连接：先打开一次数据库连接，供后续调用使用
        /// </summary>
        public static void ConnectInit()
        {
            // Opening and immediately closing a connection raises a bad connection string or an
            // unreachable server as an exception at this point. With SqlClient's default pooling,
            // the physical connection then stays in the pool for the next call to reuse.
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
            }
        }

        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        public static int ExecuteSql(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                SqlCommand cmd = PrepareCommand(connection, SQLString, cmdParms);
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 执行多条SQL语句，实现数据库事务
        /// </summary>
        public static void ExecuteSqlTran(ArrayList SQLStringList)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlTransaction tx = connection.BeginTransaction();
                try
                {
                    foreach (object sql in SQLStringList)
                    {
                        // Passing tx to the constructor enlists each command in the transaction.
                        // SqlClient requires this on a connection with a pending local
                        // transaction; without it, ExecuteNonQuery throws.
                        SqlCommand cmd = new SqlCommand(sql.ToString(), connection, tx);
                        cmd.ExecuteNonQuery();
                    }
                    tx.Commit();
                }
                catch
                {
                    // The rollback runs before the rethrow, so the caller sees the original error
                    // and none of the statements remain applied.
                    tx.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        public static DataSet Query(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                DataSet ds = new DataSet();
                new SqlDataAdapter(PrepareCommand(connection, SQLString, cmdParms)).Fill(ds);
                return ds;
            }
        }

        /// <summary>
        /// 执行 select count(1) 语句，结果大于0则记录存在
        /// </summary>
        public static bool Exists(string strSql, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                object obj = PrepareCommand(connection, strSql, cmdParms).ExecuteScalar();
                // A null or DBNull result gives false; otherwise the scalar is read as an integer
                // count, so 1 or more gives true.
                return obj != null && obj != DBNull.Value && Convert.ToInt32(obj) > 0;
            }
        }

        /// <summary>
        /// 执行查询语句，返回SqlDataReader（关闭 reader 时关闭连接）
        /// </summary>
        public static SqlDataReader ExecuteReader(string strSQL)
        {
            SqlConnection connection = new SqlConnection(connectionString);
            // The reader owns this connection: disposing the reader closes it, and not disposing
            // it leaves the connection open.
            return PrepareCommand(connection, strSQL, null).ExecuteReader(CommandBehavior.CloseConnection);
        }

        private static SqlCommand PrepareCommand(SqlConnection connection, string cmdText, SqlParameter[] cmdParms)
        {
            connection.Open();
            SqlCommand cmd = new SqlCommand(cmdText, connection);
            if (cmdParms != null)
            {
                // A SqlParameter can belong to only one command's collection at a time, so callers
                // must build a fresh parameter array for each call rather than reuse one.
                foreach (SqlParameter parm in cmdParms)
                    cmd.Parameters.Add(parm);
            }
            return cmd;
        }
    }
}
