/*
 * Handles user login and user records. Passwords are turned into a Tools.MD5.MDString digest
 * before Login and Add reach the access object. Authority text is encrypted with the shared
 * Tools.Encrypt instance when it is written (Update, Add) and decrypted when it is read (Login,
 * DataTableToList). Login and Add write the digest back into the caller's model. Other calls pass
 * through to dal, which is chosen by DataType 0 to 2.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Module;
using Tools;

namespace DataCentre
{
	/// <summary>
	/// 用户登陆业务逻辑类
	/// </summary>
	public class BLLUserLogin
	{
        /// <summary>
        /// One Encrypt instance per object, used both to encrypt and to decrypt Authority text.
        /// </summary>
        private Tools.Encrypt encrypt = new Tools.Encrypt();
		/// <summary>
		/// Chosen in the constructor; it stays null for a DataType outside 0 to 2.
		/// </summary>
		private readonly IDALUserLoing dal;
        private const string KEY = "";
		public BLLUserLogin(int DataType,string Connstring)
		{
			switch (DataType)
			{
				case 0:
					dal = new OledUserLogin(Connstring);
					break;
                case 1:
                    dal=new SqlUserLogin(Connstring);
                    break;
                case 2:
                    dal = new SQLCEUserLogin(Connstring);
                    break;
			}
		}
        #region Private Methods

        /// <summary>
        /// Returns the MD5 helper's output for PWD. Login and Add both use it, so a submitted
        /// password and a stored one compare as the same digest.
        /// </summary>
        private string EncryptStr(string PWD, int Format)
        {
            string PwdEncrypted = "";
            PwdEncrypted =Tools.MD5.MDString(PWD);
            return PwdEncrypted;
        } 

        #endregion

        /// <summary>
        /// 用户登陆
        /// </summary>
        public string Login(UserInfo model)
        {
            // A null model gives an empty string, the same as a failed login.
            if ((object)model == null)
            return string.Empty;
            // This overwrites the caller's Password with its digest. If the same object is passed
            // to Login again, the digest gets hashed again and the login no longer matches.
            model.Password = EncryptStr(model.Password, 1);
           
            string Authority = dal.Login(model);
            // An empty result from dal means no match. A non-empty result is encrypted authority
            // text and is decrypted before it is returned.
            if (Authority.Length>0)
            {
                return this.encrypt.DecryptString(Authority);
            }
            else
            {
                return string.Empty;
            }
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(string where)
		{
			return dal.Delete(where);
		}

        /// <summary>
        /// 更改用户密码
        /// </summary>
        public Boolean ChangePassWord(UserInfo model)
        {
            // Unlike Login and Add, this sends model to dal without hashing Password here.
            return dal.ChangePassWord(model);
        }

        public bool Update(UserInfo model)
        {
            // Only Authority is re-encrypted into AuthorityString; Password is sent as it is in
            // model.
            model.AuthorityString = encrypt.EncryptString(model.Authority);
            return dal.Update(model);
        }
        public void Add(UserInfo model)
        {
            // Password is hashed in place, as in Login, so the caller's model ends up holding the
            // digest.
            model.Password = EncryptStr(model.Password, 1);
            model.AuthorityString = encrypt.EncryptString(model.Authority);
            dal.Add(model);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<UserInfo> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 将DataTabel转化成实体对象列表
        /// </summary>
        public List<UserInfo> DataTableToList(DataTable dt)
        {
            List<UserInfo> modelList = new List<UserInfo>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                UserInfo model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Any row that throws, for example one whose Authority text fails to decrypt,
                    // is skipped. The list can then be shorter than the table.
                    try
                    {
                        model = new UserInfo();
                        model.UserName = dt.Rows[n]["UserName"].ToString();
                        // Password is copied exactly as stored, which for users created through
                        // Add is the digest.
                        model.Password = dt.Rows[n]["Password"].ToString();
                        model.Authority = this.encrypt.DecryptString(dt.Rows[n]["Authority"].ToString());
                        modelList.Add(model);
                    }
                    catch { }
                }
            }
            return modelList;
        }

        /// <summary>
        /// 检测用户是否存在
        /// </summary>
        public bool Exists(string name)
        {
            return dal.Exists(name);       
        }
	}
}
