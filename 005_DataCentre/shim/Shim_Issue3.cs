// SCAFFOLD (temporary; replaced by the real helpers, DAL classes and stubs/System.Data.SqlServerCe of issue 3; delete this file then)
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
namespace System.Data.SqlServerCe
{
    public class SqlCeParameter { public SqlCeParameter(string n, SqlDbType t) { } public SqlCeParameter(string n, SqlDbType t, int s) { } public object Value; }
    public class SqlCeDataReader { public bool Read() { return false; } public object this[string n] { get { return null; } } public void Close() { } }
}
namespace DataCentre
{
    public static class SQLHelper
    {
        public static string connectionString;
        public static int ExecuteSql(string s, params SqlParameter[] p) { throw new NotImplementedException(); }
        public static void ExecuteSqlTran(ArrayList l) { throw new NotImplementedException(); }
        public static DataSet Query(string s, params SqlParameter[] p) { throw new NotImplementedException(); }
        public static bool Exists(string s, params SqlParameter[] p) { throw new NotImplementedException(); }
        public static SqlDataReader ExecuteReader(string s) { throw new NotImplementedException(); }
        public static void ConnectInit() { throw new NotImplementedException(); }
    }
    public static class DbHelperOleDb
    {
        public static string connectstring;
        public static int ExecuteSql(string s, params OleDbParameter[] p) { throw new NotImplementedException(); }
        public static void ExecuteSqlTran(ArrayList l) { throw new NotImplementedException(); }
        public static DataSet Query(string s, params OleDbParameter[] p) { throw new NotImplementedException(); }
        public static bool Exists(string s, params OleDbParameter[] p) { throw new NotImplementedException(); }
        public static object GetSingle(string s) { throw new NotImplementedException(); }
    }
    public static class SQLCEHelper
    {
        public static string connectionString;
        public static int ExecuteSql(string s, params SqlCeParameter[] p) { throw new NotImplementedException(); }
        public static void ExecuteSqlTran(ArrayList l) { throw new NotImplementedException(); }
        public static DataSet Query(string s, params SqlCeParameter[] p) { throw new NotImplementedException(); }
        public static bool Exists(string s, params SqlCeParameter[] p) { throw new NotImplementedException(); }
        public static SqlCeDataReader ExecuteReader(string s) { throw new NotImplementedException(); }
    }
    public class OledSysLog : SqlSyslog { public OledSysLog(string s) : base(s) { } }
    public class OledUserLogin : SqlUserLogin { public OledUserLogin(string s) : base(s) { } }
    public class SQLCEUserLogin : SqlUserLogin { public SQLCEUserLogin(string s) : base(s) { } }
}
