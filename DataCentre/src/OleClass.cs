/*
 * Performs create, read, update and delete work on the tab_class table through the static
 * DbHelperOleDb helper, mapping rows onto Module.Class objects. The constructor stores the
 * connection string in a static field of that helper, so it applies to every OleClass instance and
 * to other users of the helper. Single-record methods bind OLE DB parameters. The list, count and
 * paging methods splice caller-supplied filter text into the statement. The write methods return
 * true only when at least one row is affected.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
namespace DataCentre
{
    /// <summary>
    /// 数据访问类:Class
    /// </summary>
    public class OleClass : IOleClass
    {
        /// <summary>
        /// Static assignment, so the most recently constructed instance decides the connection
        /// string for all of them.
        /// </summary>
        public OleClass(string connstring)
        {
            DbHelperOleDb.connectstring = connstring;

        }
        #region BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string sID)
        {
            // Despite the parameter name sID, the match is made on the sName column.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from tab_class");
            strSql.Append(" where sName=@sName ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@sName", OleDbType.VarChar,50)};
            parameters[0].Value = sID;
            
            return DbHelperOleDb.Exists(strSql.ToString(),parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Module.Class model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tab_class(");
            strSql.Append("sParentID,sName)");
            strSql.Append(" values (");
            strSql.Append("@sParentID,@sName)");
            OleDbParameter[] parameters = {
					new OleDbParameter("@sParentID", OleDbType.VarChar,50),
					new OleDbParameter("@sName", OleDbType.VarChar,50)};
            parameters[0].Value = model.sParentID;
            parameters[1].Value = model.sName;

            // An insert that affects no rows returns false rather than throwing.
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
        /// 更新一条数据
        /// </summary>
        public bool Update(Module.Class model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tab_class set ");
            strSql.Append("sParentID=@sParentID,");
            strSql.Append("sName=@sName");
            strSql.Append(" where sID=@sID ");
            // OLE DB providers bind parameters by position, so this array order must match the
            // placeholder order in the text: sParentID, sName, then sID.
            OleDbParameter[] parameters = {
					new OleDbParameter("@sParentID", OleDbType.VarChar,50),
					new OleDbParameter("@sName", OleDbType.VarChar,50),
					new OleDbParameter("@sID", OleDbType.VarChar,50)};
            parameters[0].Value = model.sParentID;
            parameters[1].Value = model.sName;
            parameters[2].Value = model.sID;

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
        /// 删除一条数据
        /// </summary>
        public bool Delete(string sID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tab_class ");
            strSql.Append(" where sID=@sID ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@sID", OleDbType.VarChar,50)			};
            parameters[0].Value = sID;


            // Returns false when no row has the given sID.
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
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string sIDlist)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tab_class ");
            // The list is inserted as text, e.g. "3,7,9" gives where sID in (3,7,9), and must be a
            // valid SQL value list.
            strSql.Append(" where sID in (" + sIDlist + ")  ");
            int rows = DbHelperOleDb.ExecuteSql(strSql.ToString());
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
        /// 得到一个对象实体
        /// </summary>
        public Module.Class GetModel(string sName)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select sID,sParentID,sName from tab_class ");
            strSql.Append(" where sName=@sName ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@sName", OleDbType.VarChar,50)			};
            parameters[0].Value = sName;

            Module.Class model = new Module.Class();
            DataSet ds = DbHelperOleDb.Query(strSql.ToString(), parameters);
            // Only the first matching row is mapped. When several rows share a name, one of them
            // is returned; when none match, the result is null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Module.Class GetModel(int sID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select sID,sParentID,sName from tab_class ");
            strSql.Append(" where sID=@sID ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@sID", OleDbType.Integer,4)			};
            parameters[0].Value = sID;

            Module.Class model = new Module.Class();
            DataSet ds = DbHelperOleDb.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Module.Class DataRowToModel(DataRow row)
        {
            Module.Class model = new Module.Class();
            if (row != null)
            {
                // The row indexer gives DBNull, not null, for SQL NULL, so these checks pass and a
                // NULL column becomes an empty string.
                if (row["sID"] != null)
                {
                    model.sID = row["sID"].ToString();
                }
                if (row["sParentID"] != null)
                {
                    model.sParentID = row["sParentID"].ToString();
                }
                if (row["sName"] != null)
                {
                    model.sName = row["sName"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select sID,sParentID,sName ");
            strSql.Append(" FROM tab_class ");
            // strWhere must not be null, because Trim would throw; empty or whitespace text
            // returns all rows.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperOleDb.Query(strSql.ToString());
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM tab_class ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            object obj = DbHelperOleDb.GetSingle(strSql.ToString());
            // Returns 0 when GetSingle returns null. Otherwise the count is converted to an int.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            StringBuilder strSql = new StringBuilder();
            string order;
            // orderby must not be null; a non-empty value is prefixed with T., and an empty one
            // falls back to sID descending.
            if (!string.IsNullOrEmpty(orderby.Trim()))
            {
                order = "order by T." + orderby;
            }
            else
            {
                order = "order by T.sID desc";
            }
            // The indexes are 1-based and inclusive. startIndex 11 and endIndex 20 give TOP 10
            // rows whose sID is not among the first 10 in the same order, that is rows 11 to 20;
            // startIndex 1 skips the subquery.
            strSql.AppendFormat("SELECT TOP {0} T.* from tab_class T WHERE 1=1", endIndex - startIndex + 1);
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append(" AND (" + strWhere + ")");
            }
            if (startIndex > 1)
            {
                strSql.AppendFormat(" AND T.sID NOT IN (SELECT TOP {0} T.sID from tab_class T", startIndex - 1);
                if (!string.IsNullOrEmpty(strWhere.Trim()))
                {
                    strSql.Append(" WHERE " + strWhere);
                }
                // The subquery uses the same filter and order as the outer query, so the skipped
                // rows are exactly those before the page.
                strSql.Append(" " + order + ")");
            }
            strSql.Append(" " + order);
            return DbHelperOleDb.Query(strSql.ToString());
        }

        #endregion  BasicMethod
    }
}
