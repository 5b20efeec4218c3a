/*
 * Manages user accounts in tab_user through the shared static OLE DB helper. Login checks a
 * username and password pair, and the other methods add, delete, list, update and look up
 * accounts. The constructor sets the helper's static connection string, the same field OledSysLog
 * sets, so whichever instance is built last decides the database for both classes. Authority is
 * stored as text and is the value Login returns.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Module;

namespace DataCentre
{
    public class OledUserLogin : IDALUserLoing
    {
        #region IDAUserLoing 成员
        public OledUserLogin(string Connstring)
        {
            DbHelperOleDb.connectstring = Connstring;
        }
        /// <summary>
        /// Returns the Authority text of the first row whose username and password both match, or
        /// an empty string when none match. Any exception from the query is caught and also yields
        /// an empty string, so a caller sees a database failure the same way as wrong credentials.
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
                OleDbParameter[] parameters = {
					new OleDbParameter("@username", OleDbType.VarChar,50),
					new OleDbParameter("@password", OleDbType.VarChar,50)};
                parameters[0].Value = UserInfo.UserName;
                parameters[1].Value = UserInfo.Password; 
                DataSet ds = DbHelperOleDb.Query(strSql.ToString(), parameters);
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
        public void Add(UserInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tab_user(");
            strSql.Append("username,password,Authority)");
            strSql.Append(" values (");
            strSql.Append("@username,@password,@Authority)");
            // Under OLE DB the placeholders are bound by position, so this order must match the
            // column list of the INSERT.
            OleDbParameter[] parameters = {
					new OleDbParameter("@username", OleDbType.VarChar,50),
					new OleDbParameter("@password", OleDbType.VarChar,255),
					new OleDbParameter("@Authority", OleDbType.VarChar,50)};
            parameters[0].Value = model.UserName;
            parameters[1].Value = model.Password;
            parameters[2].Value = model.AuthorityString; 

            DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters);
            
        }
        /// <summary>
        /// Sqlwhere is appended verbatim after WHERE, and a null or empty value deletes every
        /// account. An empty parameter array is passed because the condition carries its own
        /// values.
        /// </summary>
        public bool Delete(string Sqlwhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tab_user ");
            if (!string.IsNullOrEmpty(Sqlwhere))
                strSql.Append(" where " + Sqlwhere);
            OleDbParameter[] parameters = { };
            int rows = DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters);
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
        /// Overwrites both the password and Authority for the named user; false means no row has
        /// that username.
        /// </summary>
        public bool ChangePassWord(UserInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tab_user set ");
            strSql.Append("password=@password,");
            strSql.Append("Authority=@Authority");
            strSql.Append(" where username=@username");
            OleDbParameter[] parameters = {
					new OleDbParameter("@password", OleDbType.VarChar,50),
					new OleDbParameter("@Authority", OleDbType.VarChar,255),
					new OleDbParameter("@username", OleDbType.VarChar,50)};
            parameters[0].Value = model.Password;
            parameters[1].Value = model.AuthorityString;
            parameters[2].Value = model.UserName; 

            int rows = DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters);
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
        /// Changes only Authority and leaves the password as stored; returns false when the
        /// username is not found.
        /// </summary>
        public bool Update(UserInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tab_user set ");
            strSql.Append("Authority=@Authority");
            strSql.Append(" where username=@username");
            OleDbParameter[] parameters = {
					new OleDbParameter("@Authority", OleDbType.VarChar,255),
					new OleDbParameter("@username", OleDbType.VarChar,50)};
            parameters[0].Value = model.AuthorityString;
            parameters[1].Value = model.UserName;

            int rows = DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters);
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
        /// strWhere must be non-null because it is trimmed; a blank value lists every account. The
        /// result includes the password column.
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
            return DbHelperOleDb.Query(strSql.ToString());
        }
        /// <summary>
        /// Passes a count(1) query for this exact username to DbHelperOleDb.Exists and returns its
        /// answer unchanged.
        /// </summary>
        public bool Exists(string name)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from tab_user");
            strSql.Append(" where username=@username");
            OleDbParameter[] parameters = {
					new OleDbParameter("@username", OleDbType.VarChar,50)			};
            parameters[0].Value = name;


            return DbHelperOleDb.Exists(strSql.ToString(), parameters);
        }
    }
}
