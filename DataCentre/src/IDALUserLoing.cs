using System.Data;
using Module;

namespace DataCentre {
    /// <summary>
    /// Contract for user accounts. Login returns a string rather than a bool, so it can report more
    /// than success or failure.
    /// </summary>
    public interface IDALUserLoing {
        /// <summary>
        /// 判断登录是否成功
        /// </summary>
        string Login(UserInfo UserInfo);

        #region  等同步修改的接口
        /// <summary>
        /// 增加一个用户
        /// </summary>
        void Add(UserInfo UserInfo);
        /// <summary>
        /// 删除一个用户
        /// </summary>
        bool Delete(string Sqlwhere);
        /// <summary>
        /// 修改一个用户
        /// </summary>
        bool Update(UserInfo UserInfo);

        /// <summary>
        /// strWhere is a SQL condition used as the WHERE clause.
        /// </summary>
        DataSet GetList(string strWhere);
        #endregion

        /// <summary>
        /// 是否存在该用户
        /// </summary>
        bool Exists(string name);

        /// <summary>
        /// Changes the password of the user described in the model.
        /// </summary>
        bool ChangePassWord(UserInfo model);
    }
}
