namespace DataCentre {
	using System.Data;
	using Module;
	/// <summary>
	/// 接口层OleClass
	/// </summary>
	public interface IOleClass {
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		bool Add(Class model);

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Class DataRowToModel(System.Data.DataRow row);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(string sID);

		/// <summary>
		/// 批量删除数据
		/// </summary>
		bool DeleteList(string sIDlist);

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		bool Exists(string sID);

		/// <summary>
		/// 获得数据列表
		/// </summary>
		DataSet GetList(string strWhere);
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex);

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Class GetModel(string sName);

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Class GetModel(int sID);

		/// <summary>
		/// 获得数据库内记录总数
		/// </summary>
		int GetRecordCount(string strWhere);

		/// <summary>
		/// 更新一条数据
		/// </summary>
		bool Update(Class model);
		#endregion  BasicMethod
	}
}
