/*
 * Static helpers that run SQL against a SQL Server Compact database using the string held in
 * connectionString. Every public method except ExecuteReader creates its own connection in a using
 * block and closes it before returning, so no connection is kept between calls. ExecuteReader
 * instead hands its open connection to the returned reader. PrepareCommand is the shared step that
 * opens the connection and attaches the parameters.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlServerCe;

namespace DataCentre
{
    /// <summary>
    /// SQL CE 数据访问基础类
    /// </summary>
    public static class SQLCEHelper
    {
        //数据库连接字符串 "Data Source =<sdf>;Password=..."
        public static string connectionString = "";

        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        public static int ExecuteSql(string SQLString, params SqlCeParameter[] cmdParms)
        {
            using (SqlCeConnection connection = new SqlCeConnection(connectionString))
            {
                SqlCeCommand cmd = PrepareCommand(connection, SQLString, cmdParms);
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 执行多条SQL语句，实现数据库事务
        /// </summary>
        public static void ExecuteSqlTran(ArrayList SQLStringList)
        {
            // Runs each list item's ToString() as one statement inside a single transaction.
            // Either all statements commit together, or on the first failure everything is rolled
            // back and the exception is rethrown.
            using (SqlCeConnection connection = new SqlCeConnection(connectionString))
            {
                connection.Open();
                SqlCeTransaction tx = connection.BeginTransaction();
                try
                {
                    foreach (object sql in SQLStringList)
                    {
                        SqlCeCommand cmd = new SqlCeCommand(sql.ToString(), connection);
                        cmd.Transaction = tx;
                        cmd.ExecuteNonQuery();
                    }
                    tx.Commit();
                }
                catch
                {
                    tx.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        public static DataSet Query(string SQLString, params SqlCeParameter[] cmdParms)
        {
            using (SqlCeConnection connection = new SqlCeConnection(connectionString))
            {
                DataSet ds = new DataSet();
                // The adapter finds the connection already open and leaves it open during Fill;
                // the using block closes it after all rows have been read into the DataSet.
                new SqlCeDataAdapter(PrepareCommand(connection, SQLString, cmdParms)).Fill(ds);
                return ds;
            }
        }

        /// <summary>
        /// 执行 select count(1) 语句，结果大于0则记录存在
        /// </summary>
        public static bool Exists(string strSql, params SqlCeParameter[] cmdParms)
        {
            using (SqlCeConnection connection = new SqlCeConnection(connectionString))
            {
                object obj = PrepareCommand(connection, strSql, cmdParms).ExecuteScalar();
                // A missing or NULL scalar counts as not existing. Otherwise the result is read as
                // a count: 3 gives true and 0 gives false.
                return obj != null && obj != DBNull.Value && Convert.ToInt32(obj) > 0;
            }
        }

        /// <summary>
        /// 执行查询语句，返回SqlCeDataReader（关闭 reader 时关闭连接）
        /// </summary>
        public static SqlCeDataReader ExecuteReader(string strSQL)
        {
            // This connection is not in a using block. CloseConnection closes it when the caller
            // closes or disposes the reader, which the caller must do.
            SqlCeConnection connection = new SqlCeConnection(connectionString);
            return PrepareCommand(connection, strSQL, null).ExecuteReader(CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// Opens the connection before building the command, so every caller passes a closed
        /// connection. A null cmdParms means no parameters are attached.
        /// </summary>
        private static SqlCeCommand PrepareCommand(SqlCeConnection connection, string cmdText, SqlCeParameter[] cmdParms)
        {
            connection.Open();
            SqlCeCommand cmd = new SqlCeCommand(cmdText, connection);
            if (cmdParms != null)
            {
                foreach (SqlCeParameter parm in cmdParms)
                    cmd.Parameters.Add(parm);
            }
            return cmd;
        }
    }
}
