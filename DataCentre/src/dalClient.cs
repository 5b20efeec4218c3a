/*
 * Serves client registration, login and region lookups against SQL Server through
 * DataProvider.Instance. Each call opens a new SqlConnection. The parameterised helpers close
 * their connection in finally, and the reader methods close theirs when they finish. The region
 * lookups chain a name to its code and then to its children. CreateUserID builds a new client id
 * from an area code and the current highest id. Login sessions are recorded by AddLoginItem, and
 * UpdateUserQuitStatus later closes the same user's latest entry. Most methods report failure as
 * false or null rather than throwing.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Models;
using System.Collections.Generic;

namespace DataCentre
{
    /// <summary>
    /// Deriving from MarshalByRefObject means remoting callers get a proxy to this object rather
    /// than a copy.
    /// </summary>
    [Serializable] //必须有序列化标记
    public class dalClient : MarshalByRefObject //必须有这个继承
    {
        /// <summary>
        /// Created on the first read of Instance and reused after that.
        /// </summary>
        private static dalClient m_Instance = null;
        public static dalClient Instance //至少从逻辑上（业务逻辑上）保证只有一个实例
        {
            get
            {
                if (m_Instance == null)
                    m_Instance = new dalClient(); //先构建一个，保证此实例提供功能是完整的
                return m_Instance;
            }
        }

        /// <summary>
        /// A null value becomes an empty string, so it is stored or matched as '' rather than SQL
        /// NULL.
        /// </summary>
        private static SqlParameter Param(string name, object value)
        {
            return new SqlParameter(name, value ?? string.Empty);
        }

        /// <summary>
        /// Uses a fresh connection per call and disposes it in finally, even when the command
        /// throws. Mapping DBNull to null means callers can test a single null for both "no row"
        /// and "NULL value".
        /// </summary>
        private static object ExecParamScalar(string strSQL, params SqlParameter[] parameters)
        {
            SqlConnection conn = DataProvider.Instance.CreateSQLConnection();
            try
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                using (SqlCommand cmd = new SqlCommand(strSQL, conn))
                {
                    cmd.Parameters.AddRange(parameters);
                    object o = cmd.ExecuteScalar();
                    return o is DBNull ? null : o;
                }
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Returns the affected row count; the connection is always closed in finally.
        /// </summary>
        private static int ExecParamNoQuery(string strSQL, params SqlParameter[] parameters)
        {
            SqlConnection conn = DataProvider.Instance.CreateSQLConnection();
            try
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                using (SqlCommand cmd = new SqlCommand(strSQL, conn))
                {
                    cmd.Parameters.AddRange(parameters);
                    return cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        #region 获取Province/City/County
        public IList<string> GetProvince()
        {
            SqlConnection conn = DataProvider.Instance.CreateSQLConnection();
            string strSQL = "SELECT PName FROM Province ORDER BY PCode";
            SqlCommand cmd = new SqlCommand(strSQL, conn);
            // ExecuteReader runs before the try, so an exception here reaches the caller instead
            // of becoming a null return.
            SqlDataReader reader = cmd.ExecuteReader();
            try
            {
                IList<string> provinceList = new List<string>();
                // No rows gives null rather than an empty list, so callers have to check for null.
                if (reader.HasRows)
                {
                    while (reader.Read())
                        provinceList.Add(reader["PName"].ToString());
                    return provinceList;
                }
                else
                    return null;
            }
            catch
            {
                return null;
            }
            finally
            {
                // Cleanup happens only while the connection is still open.
                if (conn.State == ConnectionState.Open)
                {
                    reader.Close();
                    cmd.Dispose();
                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        public IList<string> GetCity(string pName)
        {
            SqlConnection conn = DataProvider.Instance.CreateSQLConnection();
            SqlCommand cmd = null;
            SqlDataReader reader = null;
            try
            {
                IList<string> cityList = new List<string>();
                string strSQL = "SELECT PCode FROM Province WHERE PName=@PName";
                // When no province matches, o is null and the (int) cast throws. The catch turns
                // that into a null return. A code stored as a non-int type fails the same way.
                object o = ExecParamScalar(strSQL, Param("@PName", pName));
                // The code is an int, so only its digits are joined into the text of the second
                // query.
                strSQL = "SELECT CName FROM City WHERE PCode=" + ((int)o).ToString();
                cmd = new SqlCommand(strSQL, conn);
                reader = cmd.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())
                        cityList.Add(reader["CName"].ToString());
                    return cityList;
                }
                else
                    return null;
            }
            catch
            {
                return null;
            }
            finally
            {
                // The reader and command are null-checked because the failure may come before they
                // are created.
                if (conn.State == ConnectionState.Open)
                {
                    if (reader != null)
                        reader.Close();
                    if (cmd != null)
                        cmd.Dispose();
                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        public IList<string> GetCounty(string cName)
        {
            SqlConnection conn = DataProvider.Instance.CreateSQLConnection();
            SqlCommand cmd = null;
            SqlDataReader reader = null;
            try
            {
                IList<string> countyList = new List<string>();
                string strSQL = "SELECT CCode FROM City WHERE CName=@CName";
                // As in GetCity, an unknown city name leaves o null, the cast throws, and the
                // method returns null.
                object o = ExecParamScalar(strSQL, Param("@CName", cName));
                strSQL = "SELECT AName FROM AreaCounty WHERE CCode=" + ((int)o).ToString();
                cmd = new SqlCommand(strSQL, conn);
                reader = cmd.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())
                        countyList.Add(reader["AName"].ToString());
                    return countyList;
                }
                else
                    return null;
            }
            catch
            {
                return null;
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                {
                    if (reader != null)
                        reader.Close();
                    if (cmd != null)
                        cmd.Dispose();
                    conn.Close();
                    conn.Dispose();
                }
            }
        }
        #endregion
        public bool CreateUserID(string pName, string cName, string aName, out string userID)  //客户端登录----创建新用户编号
        {
            userID = "";
            try
            {
                string strUserID;
                // All three names must match a single view row to yield the area code o.
                string strSQL = "SELECT ACode FROM View_QueryRegion WHERE PName=@PName AND CName=@CName AND AName=@AName";
                Object o = ExecParamScalar(strSQL, Param("@PName", pName), Param("@CName", cName), Param("@AName", aName));
                // Finds the highest existing id that starts with the area code's digits.
                strSQL = "SELECT CUserID FROM Client WHERE CUserID LIKE '" + ((int)o).ToString() + "%' ORDER BY CUserID DESC";
                Object myID = DataProvider.Instance.ExecScalar(strSQL);
                // Example: area code 110101 with no clients gives "110101000001". If the highest
                // id found is 110101000007, the result is 110101000008.
                if (myID == null)  //表明是该地区中第一个添加该用户的用户
                    strUserID = (o.ToString() + "000001");
                else                          //已有该用户，在最大的编号基础上加1
                    strUserID = (Convert.ToUInt64(myID) + 1).ToString();
                userID = strUserID;
                return true;
            }
            catch (Exception)
            {
                // Any failure, including an unknown region, yields false and an empty userID.
                userID = "";
                return false;
            }
        }

        public bool AddUser(Client user)  //客户端登录窗口----添加用户信息
        {
            try
            {
                string strSQL = "INSERT INTO [Client](CUserID,CUserName,CPwd,CCompay,CNation,CProvince,CCity,CCounty,CAddress,CFixedPhone,CTEL,CPostCode,CCreateDate) ";
                strSQL += " VALUES({0},@UserName,@Password,@Company,@Nation,@Province,@City,@County,@Address,@FixedPhone,@Tel,@PostCode,@CreateDate)";
                // UserID is converted to UInt64 and written into the SQL text. A non-numeric id
                // throws FormatException, and the method returns false.
                strSQL = string.Format(strSQL, Convert.ToUInt64(user.UserID));
                // Null fields go in as '' because of Param.
                int rows = ExecParamNoQuery(strSQL, Param("@UserName", user.UserName), Param("@Password", user.Password),
                                    Param("@Company", user.Company), Param("@Nation", user.Nation), Param("@Province", user.Province),
                                    Param("@City", user.City), Param("@County", user.County), Param("@Address", user.Address),
                                    Param("@FixedPhone", user.FixedPhone), Param("@Tel", user.Tel), Param("@PostCode", user.PostCode),
                                    Param("@CreateDate", user.CreateDate));
                if (rows > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Errors also give false, so a failed query looks the same as an unregistered name.
        /// </summary>
        public bool IsUserExist(string name) //客户端登录窗口----判断是否已注册
        {
            try
            {
                string strSQL = "SELECT CUserName FROM [Client] WHERE CUserName=@Name";
                Object o = ExecParamScalar(strSQL, Param("@Name", name));
                if (o == null)
                    return false;
                else
                    return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// There is no catch here, so database errors reach the caller. The password is compared
        /// exactly as passed in.
        /// </summary>
        public bool Login(string name, string pwd, out DateTime lastLoginTime) //客户端登录窗口----用户登录
        {
            string strSQL = "SELECT CUserID FROM [Client] WHERE CUserName=@Name AND CPwd=@Pwd";
            object o = ExecParamScalar(strSQL, Param("@Name", name), Param("@Pwd", pwd));
            if (o == null)
            {
                lastLoginTime = DateTime.MinValue;
                return false;
            }
            // The CUserID found above is the only argument to the GetUserLastLoginTime procedure.
            object time = DataProvider.Instance.ExecProcScalar("GetUserLastLoginTime", o.ToString());
            // Convert.ToDateTime turns a null result into DateTime.MinValue.
            lastLoginTime = Convert.ToDateTime(time);
            return true;
        }

        public DataTable GetUsers(string userID, string userName, string company, string province, string city,   //客户注册----删除客户端的获取用户列表
                                   string county, string address)
        {
            try
            {
                // Empty strings become null entries, so the procedure can tell an absent filter
                // from a given one. The array order must match the parameter order of
                // GetUsersByPara.
                object[] para = new object[7];
                if (userID != string.Empty) para[0] = userID;
                else para[0] = null;
                if (userName != string.Empty) para[1] = userName;
                else para[1] = null;
                if (company != string.Empty) para[2] = company;
                else para[2] = null;
                if (province != string.Empty) para[3] = province;
                else para[3] = null;
                if (city != string.Empty) para[4] = city;
                else para[4] = null;
                if (county != string.Empty) para[5] = county;
                else para[5] = null;
                if (address != string.Empty) para[6] = address;
                else para[6] = null;
                DataTable users = DataProvider.Instance.GetClientDataTable("GetUsersByPara", para);
                return users;
            }
            catch (Exception)
            {
                // Any error gives null rather than an empty table.
                return null;
            }
        }

        public DataTable GetUsers()   //客户端----仪器管理-----获取所有用户列表
        {
            try
            {
                // Every row from GetAllUsers is returned; a failure gives null.
                DataTable allUsers = DataProvider.Instance.GetDataTable("GetAllUsers");
                return allUsers;
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataTable GetOnlineUsers()//客户端----仪器管理-----获取所有在线用户列表
        {
            try
            {
                // Rows come from GetOnlineUsers as is; a failure gives null.
                DataTable onlineUsers = DataProvider.Instance.GetDataTable("GetOnlineUsers");
                return onlineUsers;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public bool AddLoginItem(string userIP, DateTime loginTime, bool onlineStatus, string userID) //客户端主窗体---添加用户登录数据
        {
            try
            {
                ulong item;
                object o = DataProvider.Instance.ExecProcScalar("GetLastLoginDataItem");//获取有记录中最大的编号
                // The new item is the current maximum plus one. Convert.ToUInt64 turns a null
                // result into 0, so in that case the first item is 1.
                item = Convert.ToUInt64(o) + 1;
                string strSQL = "INSERT INTO LoginData(LItem, LUserIP, LLoginTime, LOnlineStatus, CUserID) VALUES({0}, @UserIP,'{1}',{2},{3})";
                // loginTime is formatted with the current culture into a quoted literal, and
                // onlineStatus becomes 1 or 0. userID must parse as UInt64 or the method returns
                // false.
                strSQL = string.Format(strSQL, item, loginTime, Convert.ToSByte(onlineStatus), Convert.ToUInt64(userID));
                // Only the IP address is sent as a parameter; the other values are already in the
                // SQL text.
                int row = ExecParamNoQuery(strSQL, Param("@UserIP", userIP));
                if (row > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdateUserQuitStatus(DateTime quitTime, bool onlineStatus, string userID)  //客户端主窗体---更新用户退出数据
        {
            try
            {
                ulong item;
                object o = DataProvider.Instance.ExecProcScalar("GetUserLastLoginItem", userID);//获取有用户的最新的登录编号
                // If the user has no login item, Convert.ToUInt64 gives 0. The update then matches
                // no row unless an item 0 exists, and the method returns false.
                item = Convert.ToUInt64(o);
                string strSQL = "UPDATE LoginData SET LQuitTime='{0}', LOnLineStatus={1} WHERE LItem={2}";
                strSQL = string.Format(strSQL, quitTime, Convert.ToSByte(onlineStatus), item);
                // The statement has no parameters, so it runs through DataProvider directly.
                int row = DataProvider.Instance.ExecNoQuery(strSQL);
                if (row > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
