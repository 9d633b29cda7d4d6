/*
 * Declares the data-access operations for website entries that the business class calls through
 * dalHelper, covering ID lookup, existence, insert, update, delete, single-entry load, count, and
 * list queries.
 */
using System.Data;
using System.Collections.Generic;
using IxvaRa.Modules.FriendLik.ModuleCore.Entity;
namespace IxvaRa.Modules.FriendLik.ModuleCore.DALInterface
{
	public interface IDataProvider
	{
		#region  WebSiteInfo数据访问接口
		int WebSiteInfo_GetMaxId();

		bool WebSiteInfo_Exists(int id);

		int WebSiteInfo_Add(IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo model);
		
		
		void WebSiteInfo_Update(IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo model);
		
		
		void WebSiteInfo_Delete(int id);

		IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo WebSiteInfo_GetEntity(int id);

		int WebSiteInfo_GetCount(string strWhere);

		/// <summary>
		/// Top, strWhere and fieldOrder are passed unchanged from the business layer.
		/// </summary>
		DataSet WebSiteInfo_GetList(int Top, string strWhere, string fieldOrder);
		List<IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo> WebSiteInfo_GetListArray(string strWhere);
		List<IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo> WebSiteInfo_GetListArray(int Top, string strWhere, string fieldOrder);
		
		 /// <summary>
		 /// The total number of matching records comes back through RecordCount, separately from
		 /// the returned page.
		 /// </summary>
		 List<IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo> WebSiteInfo_GetListPages(int PageIndex, int PageSize, string strWhere, string Fields, string orderBy, out int RecordCount);
		#endregion
	}
}
