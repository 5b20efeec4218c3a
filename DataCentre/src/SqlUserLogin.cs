/*
 * Manages user accounts in tab_user. Login looks up a row matching both username and password and
 * returns its Authority text. The other methods add, remove, update or list accounts, or test
 * whether a username exists. Like the other data classes, the constructor writes the connection
 * string into SQLHelper's static field. Lookups and writes bind values as parameters, while Delete
 * and GetList take raw filter text.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Module;

namespace DataCentre
{
    public class SqlUserLogin : IDALUserLoing
    {
        #region IDAUserLoing 成员
        public SqlUserLogin(string Connstring)
        {
            SQLHelper.connectionString = Connstring;
        }
        /// <summary>
        /// Returns the Authority of the first matching row. It returns an empty string when no row
        /// matches or when any exception occurs. An empty result is therefore the only failure
        /// signal, and it cannot distinguish a wrong password from a database error.
        /// </summary>
        public string  Login(UserInfo UserInfo)
        {
            String Value = string.Empty;
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append("select * from tab_user");
                strSql.Append(" where username=@username");
                strSql.Append(" and ");
                strSql.Append("password=@password");
                SqlParameter[] parameters = {
					new SqlParameter("@username", SqlDbType.NVarChar,50),
					new SqlParameter("@password", SqlDbType.NVarChar,50)};
                parameters[0].Value = UserInfo.UserName;
                parameters[1].Value = UserInfo.Password; 
                DataSet ds = SQLHelper.Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    Value = ds.Tables[0].Rows[0]["Authority"].ToString();
                }
                return Value;
            }
            catch
            {
                return Value;
            }
            
        }
        #endregion  
        /// <summary>
        /// Inserts a user with its password and AuthorityString. This method does not consult
        /// Exists, so any uniqueness rule is left to the caller or the table.
        /// </summary>
        public void Add(UserInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tab_user(");
            strSql.Append("username,password,Authority)");
            strSql.Append(" values (");
            strSql.Append("@username,@password,@Authority)");
            SqlParameter[] parameters = {
					new SqlParameter("@username", SqlDbType.NVarChar,50),
					new SqlParameter("@password", SqlDbType.NVarChar,255),
					new SqlParameter("@Authority", SqlDbType.NVarChar,50)};
            parameters[0].Value = model.UserName;
            parameters[1].Value = model.Password;
            parameters[2].Value = model.AuthorityString; 

            SQLHelper.ExecuteSql(strSql.ToString(), parameters);
            
        }
        /// <summary>
        /// A null or empty filter deletes every account; returns true if any row was removed.
        /// </summary>
        public bool Delete(string Sqlwhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tab_user ");
            if (!string.IsNullOrEmpty(Sqlwhere))
                strSql.Append(" where " + Sqlwhere);
            SqlParameter[] parameters = { };
            int rows = SQLHelper.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
      
        /// <summary>
        /// Overwrites both password and Authority for the named user, so the model must carry the
        /// authority to keep as well as the new password. Returns false when no user has that name.
        /// </summary>
        public bool ChangePassWord(UserInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tab_user set ");
            strSql.Append("password=@password,");
            strSql.Append("Authority=@Authority");
            strSql.Append(" where username=@username");
            SqlParameter[] parameters = {
					new SqlParameter("@password", SqlDbType.NVarChar,50),
					new SqlParameter("@Authority", SqlDbType.NVarChar,255),
					new SqlParameter("@username", SqlDbType.NVarChar,50)};
            parameters[0].Value = model.Password;
            parameters[1].Value = model.AuthorityString;
            parameters[2].Value = model.UserName; 

            int rows = SQLHelper.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Changes only Authority for the named user; returns false when the username matches no
        /// row.
        /// </summary>
        public bool Update(UserInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tab_user set ");
            strSql.Append("Authority=@Authority");
            strSql.Append(" where username=@username");
            SqlParameter[] parameters = {
					new SqlParameter("@Authority", SqlDbType.NVarChar,255),
					new SqlParameter("@username", SqlDbType.NVarChar,50)};
            parameters[0].Value = model.AuthorityString;
            parameters[1].Value = model.UserName;

            int rows = SQLHelper.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Returns username, password and Authority with no ORDER BY, so row order is whatever the
        /// server returns. strWhere must be non-null.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select username,password,Authority ");
            strSql.Append(" FROM tab_user ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return SQLHelper.Query(strSql.ToString());
        }
        /// <summary>
        /// Counts rows with this username and hands that query to SQLHelper.Exists for the yes/no
        /// answer.
        /// </summary>
        public bool Exists(string name)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from tab_user");
            strSql.Append(" where username=@username");
            SqlParameter[] parameters = {
					new SqlParameter("@username", SqlDbType.NVarChar,50)			};
            parameters[0].Value = name;


            return SQLHelper.Exists(strSql.ToString(), parameters);
        }
    }
}
