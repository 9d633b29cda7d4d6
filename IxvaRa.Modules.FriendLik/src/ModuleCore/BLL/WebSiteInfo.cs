/*
 * Business-layer access to website entries: a single shared instance passes each call to the data
 * layer through dalHelper, and most reads first look in a cache keyed by their arguments. Cache
 * entries go in through AddCacheItem only when the loaded value is non-null. Every write calls
 * InvalidateCache before the data-layer call. The web-form helpers copy values between the entry
 * and the controls in a PlaceHolder, matching each control ID to a field name regardless of case.
 */
using System;
using System.Data;
using System.Collections.Generic;
using IxvaRa.Modules.FriendLik.ModuleCore.Entity;
using IxvaRa.Modules.FriendLik.ModuleCore.BLL.Base;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace IxvaRa.Modules.FriendLik.ModuleCore.BLL{
	public class WebSiteInfo:BLLBase<IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo,int>
	{
		/// <summary>
		/// The constructor is private, so every caller works through Instance and shares the same
		/// cache helpers.
		/// </summary>
		private WebSiteInfo()
		{
		}

		public static readonly  WebSiteInfo Instance = new WebSiteInfo();  
        
		#region  数据访问接口
		public int GetMaxId()
		{
			return dalHelper.WebSiteInfo_GetMaxId();
		}

		public bool Exists(int id)
		{
			return dalHelper.WebSiteInfo_Exists(id);
		}

		/// <summary>
		/// InvalidateCache runs before the insert, and the value from the data layer is passed back
		/// unchanged.
		/// </summary>
		public override int Add(IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo model)
		{this.InvalidateCache();
			return dalHelper.WebSiteInfo_Add(model);
			
		}
		
		public override void Update(IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo model)
		{this.InvalidateCache();
			dalHelper.WebSiteInfo_Update(model);
			
		}
		
		public override void Delete(int id)
		{this.InvalidateCache();
			
			
			dalHelper.WebSiteInfo_Delete(id);
			
		}

		/// <summary>
		/// The key is the id, so id 7 uses "GetEntity-7"; a null result is not stored, so an id
		/// with no row reaches the data layer on every call.
		/// </summary>
		public override IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo GetEntity(int id)
		{
			string cacheKey = "GetEntity-" + id;
			object objEntity = GetCacheItem(cacheKey);
			if (!object.Equals(objEntity, null))
			{
				return (IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo)objEntity;
			}
			else
			{
				objEntity = dalHelper.WebSiteInfo_GetEntity(id);
				if (!object.Equals(objEntity, null))
					AddCacheItem(cacheKey, objEntity);
			}
			return (IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo)objEntity;
		}

		public int GetCount(string strWhere)
		{
		return dalHelper.WebSiteInfo_GetCount(strWhere);
		}

		/// <summary>
		/// The count is cached as a string, so a count of 0 is stored as "0", which is non-empty
		/// and is therefore cached like any other count.
		/// </summary>
		public int GetCountCache(string strWhere)
		{
			string cacheKey = "GetCount-" + strWhere;
			object objEntity = GetCacheItem(cacheKey);
			if (!string.IsNullOrEmpty((string)objEntity))
			{
				return int.Parse((string)objEntity);
			}
			else
			{
				objEntity =GetCount(strWhere).ToString();
				if (!string.IsNullOrEmpty((string)objEntity))
					AddCacheItem(cacheKey, objEntity);
			}
			if (!string.IsNullOrEmpty((string)objEntity))
			{
				return int.Parse((string)objEntity);
			}
			return 0;
		}

		/// <summary>
		/// Uses the cached path with an empty filter, so the key is "GetCount-".
		/// </summary>
		public int GetCount()
		{return GetCountCache("");
		}

		/// <summary>
		/// Goes through the cache with Top 0 and no ordering, while the three-argument overload
		/// below always reads the data layer directly.
		/// </summary>
		public DataSet GetList(string strWhere)
		{

		   return GetListCache(0, strWhere, "");
		}
		
		public DataSet GetList()
		{
			return GetList("");
		}
		
		public DataSet GetList(int Top, string strWhere, string fieldOrder)
		{
			return dalHelper.WebSiteInfo_GetList(Top, strWhere, fieldOrder);
		}

		public DataSet GetListCache(int Top, string strWhere, string fieldOrder)
		{
			// The parts are separated, so where "a1" with Top 2 and where "a" with Top 12 keep
			// their own entries.
			string cacheKey = "GetList-" + strWhere + "|" + Top + "|" + fieldOrder;
			object objEntity = GetCacheItem(cacheKey);
			if (!object.Equals(objEntity,null))
			{
				return (DataSet)objEntity;
			}
			else
			{
				objEntity = GetList(Top, strWhere, fieldOrder);
				if (!object.Equals(objEntity, null))
					AddCacheItem(cacheKey, objEntity);
			}
			return (DataSet)objEntity;
		}

		public override List<IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo> GetListArray(int Top, string strWhere, string fieldOrder)
		{
			return dalHelper.WebSiteInfo_GetListArray(Top, strWhere, fieldOrder);
		}
		
		public List<IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo> GetListArrayCache(int Top, string strWhere, string fieldOrder)
		{
			// Same separated key scheme as the DataSet list cache, with its own prefix.
			string cacheKey = "GetListArray-" + strWhere + "|" + Top + "|" + fieldOrder;
			object objModel = GetCacheItem(cacheKey);
			if (!object.Equals(objModel, null))
			{
				return (List<IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo>)objModel;
			}
			else
			{
				// On a miss the list comes from base.GetListArrayEv, not from the uncached
				// GetListArray override in this class.
				objModel = base.GetListArrayEv(Top, strWhere, fieldOrder);
				if (!object.Equals(objModel, null))
					AddCacheItem(cacheKey, objModel);
			}
			return (List<IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo>)objModel;
		}
	
		public List<IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo> GetListArray(int Top,string fieldOrder)
		{return GetListArrayCache(Top,"",fieldOrder);
		}
		
		public List<IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo> GetListArray(string strWhere)
		{
			return GetListArrayCache(0, strWhere, "");
		}

		public override List<IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo> GetListPages(int PageIndex, int PageSize, string strWhere, string Fields, string orderBy, out int RecordCount)
		{
		return dalHelper.WebSiteInfo_GetListPages(PageIndex, PageSize, strWhere, Fields, orderBy, out RecordCount);
		
		}

		/// <summary>
		/// Stores two entries: the page list, and its record count under the same key prefixed with
		/// "C-". For example, page 2, size 10, no filter or fields, order "AddDate desc" gives
		/// "GlPages-2|10|||AddDate desc" and "C-GlPages-2|10|||AddDate desc". The count is added
		/// only when the list is non-null.
		/// </summary>
		public List<IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo> GetListPagesCache(int PageIndex, int PageSize, string strWhere, string Fields, string orderBy, out int RecordCount)
		{
			// The parts are separated, so page 1 size 20 and page 12 size 0 keep their own entries.
			string cacheKey = "GlPages-" + PageIndex + "|" + PageSize + "|" + strWhere + "|" + Fields + "|" + orderBy;
			string cacheKeyRecordCount = "C-" + cacheKey;
			

			object objModel = GetCacheItem(cacheKey);
			int iTotalCount = -1;
			if (object.Equals(objModel, null))
			{
				objModel = GetListPagesEv(PageIndex, PageSize, strWhere, Fields, orderBy, out RecordCount);
				if (!object.Equals(objModel, null))
				{
					AddCacheItem(cacheKey, objModel);
					AddCacheItem(cacheKeyRecordCount, RecordCount.ToString());
				}
				
			}
			if(iTotalCount == -1)
			{
				// On a list hit the count comes from its own entry. If that entry is absent, the
				// count falls back to the cached count for the filter alone, which ignores the
				// page and the ordering.
				string sCount =  GetCacheItem(cacheKeyRecordCount) as string;

				if (!string.IsNullOrEmpty(sCount))
				{
					RecordCount = int.Parse(sCount);
				}
				else
				{
					RecordCount = GetCountCache(strWhere) ;
				}
			}
			else
			{
			RecordCount = iTotalCount ;
			}
			return (List<IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo>)objModel;
		}
	
		public List<IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo> GetListPages(int PageIndex, int PageSize, out int RecordCount)
		{
			return GetListPagesCache(PageIndex, PageSize, "", "", "", out RecordCount);
		}

		public List<IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo> GetListPages(int PageIndex, int PageSize, string strWhere, string orderBy, out int RecordCount)
		{
			return GetListPagesCache(PageIndex, PageSize, strWhere, "", orderBy, out RecordCount);
		}

		/// <summary>
		/// The record count is read into a local and then discarded.
		/// </summary>
		public List<IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo> GetListPages(int PageIndex, int PageSize, string strWhere, string orderBy)
		{
			int RecordCount = 0;
			return GetListPagesCache(PageIndex, PageSize, strWhere, "", orderBy, out RecordCount);
		}

		/// <summary>
		/// A filter is built only for a non-empty keyword and a known column name. Single quotes
		/// are doubled, so keyword "O'Brien" on WebName gives "WebName like '%O''Brien%'". In every
		/// other case the method returns null with a count of 0, so callers must handle null.
		/// </summary>
		public List<IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo> SearchLike(int PageIndex, int PageSize, string orderBy, out int RecordCount, string sKeyWord,string ColumnName)
		{
			string strWhere = "";
			if (!string.IsNullOrEmpty(sKeyWord) && IsColumnName(ColumnName))
				strWhere = string.Format("{0} like '%{1}%'",ColumnName,sKeyWord.Replace("'", "''"));
			if (string.IsNullOrEmpty(strWhere))
			{
				RecordCount = 0;
				return null;
			}
			return GetListPagesCache(PageIndex, PageSize, strWhere, "", orderBy, out RecordCount);
		}

		/// <summary>
		/// Compares against the fixed column list, ignoring case; a null or empty name returns
		/// false.
		/// </summary>
		private static bool IsColumnName(string name)
		{
			if (string.IsNullOrEmpty(name))
				return false;
			string[] columns = { "id", "AddUser", "WebName", "Url", "WebLog", "Demo", "IsAuditing", "AddDate" };
			foreach (string column in columns)
			{
				if (string.Equals(column, name, StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}
	
		#endregion

 		#region 公用方法


		/// <summary>
		/// Fills controls whose ID matches a field name, ignoring case, from the stored entry; an
		/// empty id, or an id with no stored row, leaves the controls unchanged.
		/// </summary>
		public void InitModifyCtr(string id, PlaceHolder ph)
		{
			if (!string.IsNullOrEmpty(id))
			{
				// A non-numeric id throws here; an id with no row leaves the controls as they are.
				int Rid = int.Parse(id);
				IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo WebSiteInfoInstance = this.GetEntity(Rid);
				if (WebSiteInfoInstance == null)
					return;
				foreach (System.Web.UI.Control c in ph.Controls)
				{
					if (object.Equals(c.ID, null))
						continue;
					string sValue = "";
					if (object.Equals(c.ID.ToLower(),"id".ToLower()))
					{
						sValue=WebSiteInfoInstance.id.ToString();
					}
 else 					if (object.Equals(c.ID.ToLower(),"AddUser".ToLower()))
					{
						sValue=WebSiteInfoInstance.AddUser.ToString();
					}
 else 					if (object.Equals(c.ID.ToLower(),"WebName".ToLower()))
					{
						sValue=WebSiteInfoInstance.WebName.ToString();
					}
 else 					if (object.Equals(c.ID.ToLower(),"Url".ToLower()))
					{
						sValue=WebSiteInfoInstance.Url.ToString();
					}
 else 					if (object.Equals(c.ID.ToLower(),"WebLog".ToLower()))
					{
						sValue=WebSiteInfoInstance.WebLog.ToString();
					}
 else 					if (object.Equals(c.ID.ToLower(),"Demo".ToLower()))
					{
						sValue=WebSiteInfoInstance.Demo.ToString();
					}
 else 					if (object.Equals(c.ID.ToLower(),"IsAuditing".ToLower()))
					{
						sValue=WebSiteInfoInstance.IsAuditing.ToString();
					}
 else 					if (object.Equals(c.ID.ToLower(),"AddDate".ToLower()))
					{
						sValue=WebSiteInfoInstance.AddDate.ToString();
					}
			
					// Every control that has an ID reaches this call, including controls whose ID
					// matches no field; those receive an empty string.
					SetValueFromControl(c, sValue);
				}


			}
		}
		public void SaveEntityFromCtr(PlaceHolder ph)
		{
			SaveEntityFromCtr(ph,null);
		}

		/// <summary>
		/// The extra columns are applied after the control values, so a column named here overrides
		/// a control with the same ID. Names that match no field are ignored. int, bool and
		/// DateTime values are parsed, so text in the wrong form throws.
		/// </summary>
		public void SaveEntityFromCtr(PlaceHolder ph,List<IxvaRa.Base.BLL.OtherColumn> lstOtherColumn)
		{
			IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo WebSiteInfoInstance = GetEntityFromCtr(ph);
			if(!object.Equals(lstOtherColumn,null) && lstOtherColumn.Count>0)
			{
				foreach(IxvaRa.Base.BLL.OtherColumn ot1 in lstOtherColumn)
				{
					if(object.Equals(ot1.ColumnName.ToLower(),"id".ToLower()))
					{
						WebSiteInfoInstance.id=int.Parse(ot1.ColumnValue);
					}
					else
					if(object.Equals(ot1.ColumnName.ToLower(),"AddUser".ToLower()))
					{
						WebSiteInfoInstance.AddUser=ot1.ColumnValue;
					}
					else
					if(object.Equals(ot1.ColumnName.ToLower(),"WebName".ToLower()))
					{
						WebSiteInfoInstance.WebName=ot1.ColumnValue;
					}
					else
					if(object.Equals(ot1.ColumnName.ToLower(),"Url".ToLower()))
					{
						WebSiteInfoInstance.Url=ot1.ColumnValue;
					}
					else
					if(object.Equals(ot1.ColumnName.ToLower(),"WebLog".ToLower()))
					{
						WebSiteInfoInstance.WebLog=ot1.ColumnValue;
					}
					else
					if(object.Equals(ot1.ColumnName.ToLower(),"Demo".ToLower()))
					{
						WebSiteInfoInstance.Demo=ot1.ColumnValue;
					}
					else
					if(object.Equals(ot1.ColumnName.ToLower(),"IsAuditing".ToLower()))
					{
						WebSiteInfoInstance.IsAuditing=bool.Parse(ot1.ColumnValue);
					}
					else
					if(object.Equals(ot1.ColumnName.ToLower(),"AddDate".ToLower()))
					{
						WebSiteInfoInstance.AddDate=DateTime.Parse(ot1.ColumnValue);
					}
			
				}
			}
			
			// An id above 0 means the entry is updated, and an id of 0 or less means it is added.
			// So an entry that never had its id set from a control or an extra column is inserted.
			if (WebSiteInfoInstance.id>0)
			{
				this.Update(WebSiteInfoInstance);
			}
			else
			{
				this.Add(WebSiteInfoInstance);
			}
		}


		/// <summary>
		/// When GetIDFromCtr succeeds, the stored entry is the starting point, so fields that have
		/// no matching control keep their stored values. Otherwise a new entity is filled.
		/// </summary>
		public IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo GetEntityFromCtr(PlaceHolder ph)
		{
			string Rid;
			IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo WebSiteInfoInstance = new IxvaRa.Modules.FriendLik.ModuleCore.Entity.WebSiteInfo();
			if (GetIDFromCtr(ph, out Rid))
			{
				WebSiteInfoInstance = this.GetEntity(int.Parse(Rid));
			}

			foreach (System.Web.UI.Control c in ph.Controls)
			{
				if (object.Equals(c.ID, null))
					continue;

				// The value is read for every control that has an ID, before checking whether the
				// ID names a field.
				string ctrValue = GetValueFromControl(c);
				if (object.Equals(c.ID.ToLower(),"id".ToLower()))
				{
					WebSiteInfoInstance.id=int.Parse(ctrValue);
				}
 else 				if (object.Equals(c.ID.ToLower(),"AddUser".ToLower()))
				{
					WebSiteInfoInstance.AddUser=ctrValue;
				}
 else 				if (object.Equals(c.ID.ToLower(),"WebName".ToLower()))
				{
					WebSiteInfoInstance.WebName=ctrValue;
				}
 else 				if (object.Equals(c.ID.ToLower(),"Url".ToLower()))
				{
					WebSiteInfoInstance.Url=ctrValue;
				}
 else 				if (object.Equals(c.ID.ToLower(),"WebLog".ToLower()))
				{
					WebSiteInfoInstance.WebLog=ctrValue;
				}
 else 				if (object.Equals(c.ID.ToLower(),"Demo".ToLower()))
				{
					WebSiteInfoInstance.Demo=ctrValue;
				}
 else 				if (object.Equals(c.ID.ToLower(),"IsAuditing".ToLower()))
				{
					// bool.Parse accepts only "True" or "False" in any letter case, and any other
					// text, including an empty control, throws.
					WebSiteInfoInstance.IsAuditing=bool.Parse(ctrValue);
				}
 else 				if (object.Equals(c.ID.ToLower(),"AddDate".ToLower()))
				{
					// DateTime.Parse reads the text using the current culture's date format.
					WebSiteInfoInstance.AddDate=DateTime.Parse(ctrValue);
				}
			
			}


			return WebSiteInfoInstance;
		}
		#endregion

	}
}
