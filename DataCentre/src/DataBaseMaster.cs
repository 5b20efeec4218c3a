/*
 * Runs administrative backup and restore work against a SQL Server instance through one static
 * connection aimed at the master catalog. InitDataBase must run first to build that connection.
 * RestoreDataBase and the SQL branch of BackUpData open and close it around each call. BackUpData
 * either copies a file when the type is 0, or drops and re-registers a backup device and then runs
 * a full or differential BACKUP DATABASE. Results come back as a bool.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace DataCentre
{
    public static class DataBaseMaster
    {
        /// <summary>
        /// Shared by every method and null until InitDataBase assigns it, so RestoreDataBase or the
        /// SQL path of BackUpData called earlier fails at conn.Open. BackUpData's outer catch turns
        /// that failure into false.
        /// </summary>
        private static SqlConnection conn;

        //  初始化数据库访问对象
        public static void InitDataBase(string source,string database,string username, string password, bool logo)
        {
            //  采用Windwos帐户登入数据库
            string Str;

            // When logo is false, Windows integrated security is used; otherwise the given user
            // name and password go into the connection string. Either way the catalog is master,
            // whatever the database argument holds.
            if (!logo)
                Str = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", source, "master");
            else
                Str = string.Format("Data Source={0};Initial Catalog={1};User ID={2};PassWord={3}", source, "master", username, password);

            conn = new SqlConnection(Str);
        }

        public static bool CreateDataBase()
        {
            // Does no work and reports success every time it is called.
            return true;
        }

        public static bool RestoreDataBase(string databasename, string databasefile)
        {
            string Str = "RESTORE DATABASE @DataBaseName from DISK = @DataBaseFile ";

            SqlCommand comm = new SqlCommand(Str, conn);
            comm.CommandType = System.Data.CommandType.Text;
            comm.Parameters.AddWithValue("@DataBaseName", databasename);
            comm.Parameters.AddWithValue("@DataBaseFile", databasefile);

            // Open sits outside the try, so a failure to connect reaches the caller as an
            // exception instead of becoming false.
            conn.Open();

            try
            {
                // If the RESTORE fails, the connection is closed before returning false, so the
                // shared connection is left closed for the next call.
                comm.ExecuteNonQuery();
            }
            catch (Exception ms)
            {
                string mss = ms.Message;
                conn.Close();
                return false;
            }
            conn.Close();

            return true;
        }

        //  备份数据库
        public static bool BackUpData(int DataBaseType, string DataBaseName, string Path, bool Mode,string Name)
        {
            //  生成用时间指定的文件名
            string[] T = new string[6];
            // The parts are concatenated without zero padding. For example, month 1 with day 12
            // and month 11 with day 2 both give "112", so different moments can produce the same
            // name.
            T[0] = DateTime.Now.Year.ToString();
            T[1] = DateTime.Now.Month.ToString();
            T[2] = DateTime.Now.Date.Day.ToString();
            T[3] = DateTime.Now.Hour.ToString();
            T[4] = DateTime.Now.Minute.ToString();

            T[5] = DateTime.Now.Second.ToString();

            string N;
            N = string.Concat(T);

            //  根据DataBaseType判断数据库类型

            try
            {
                // Type 0 treats DataBaseName as a file path and copies it into Path as
                // <timestamp>.mdb, overwriting a file of that name. No database connection is
                // touched on this path.
                if (DataBaseType == 0)
                {
                    //  复制.mdb到目标路径
                    File.Copy(DataBaseName, (Path + "\\" + N + ".mdb"), true);
                    return true;
                }
                //  备份SQL数据库
                //  打开连接对象
                conn.Open();


                //  设置备份设备的名称
                string p1 = "sp_dropdevice";

                // Removes any backup device registered under the database name, so the
                // registration that follows starts fresh.
                SqlCommand cmd = new SqlCommand(p1, conn);
                cmd.CommandType = CommandType.StoredProcedure;

                SqlParameter param = new SqlParameter();
                param = cmd.Parameters.Add("@logicalname", SqlDbType.VarChar,20);
                param.Direction = ParameterDirection.Input;
                param.Value = DataBaseName;

                try
                {
                    // A failure here, such as when no device exists yet, is swallowed so the
                    // sequence goes on.
                    cmd.ExecuteNonQuery();
                }
                catch
                {

                }
                // Registers a disk device whose logical name is the database name and whose
                // physical file is the timestamp plus .bak. Errors from this step are also
                // ignored.
                p1 = "sp_addumpdevice";

                SqlCommand cmd1 = new SqlCommand(p1, conn);
                cmd1.CommandType = CommandType.StoredProcedure;

                param = cmd1.Parameters.Add("@devtype", SqlDbType.VarChar,20);
                param.Direction = ParameterDirection.Input;
                param.Value = "disk";

                param = cmd1.Parameters.Add("@logicalname", SqlDbType.VarChar, 20);
                param.Direction = ParameterDirection.Input;
                param.Value = DataBaseName;

                param = cmd1.Parameters.Add("@physicalname", SqlDbType.NVarChar, 260);
                param.Direction = ParameterDirection.Input;
                param.Value = (N+".bak");

                try
                {
                    int res = cmd1.ExecuteNonQuery();
                }
                catch(Exception ms)
                {
                    string e = ms.Message;
                }

                //  是否采用差异备份
                string Str;
                string Disk;
                // Mode false adds DIFFERENTIAL, so only changes since the last full backup are
                // written; true writes a full backup. Both use NOINIT, so the set is appended to
                // the file rather than replacing it.
                if (!Mode)
                {
                    Str = "BACKUP DATABASE @DataBaseName TO DISK = @Disk "
                        + "WITH  DIFFERENTIAL , NOFORMAT, NOINIT,  NAME = @Name, SKIP, NOREWIND, NOUNLOAD,  STATS = 10";
                    Disk = Path + "\\" + Name + ".BAK ";
                }
                else
                {
                    Str = "BACKUP DATABASE @DataBaseName TO DISK = @Disk " +
                        "WITH NOFORMAT, NOINIT,  NAME = @Name, SKIP, NOREWIND, NOUNLOAD,  STATS = 10";
                    Disk = Path + "\\" + Name + ".BAK";
                }
                // The backup is written to the file path passed in @Disk, built from Path and
                // Name, not to the device registered above.
                SqlCommand comm = new SqlCommand(Str, conn);
                comm.CommandType = System.Data.CommandType.Text;
                comm.Parameters.AddWithValue("@DataBaseName", DataBaseName);
                comm.Parameters.AddWithValue("@Disk", Disk);
                comm.Parameters.AddWithValue("@Name", Name);
                try
                {
                    comm.ExecuteNonQuery();
                }
                catch (Exception ms)
                {
                    string mss = ms.Message;
                    conn.Close();
                    return false;
                }
                // Closing happens only on this path and in the inner catch. Failures from
                // conn.Open or File.Copy fall to the outer catch, which returns false.
                conn.Close();

                return true;
            }
            catch
            {
                return false;
            }

        }
    }
}
