/*
 * Reads and writes rows of the WebSiteInfo table on SQL Server and maps each row to a WebSiteInfo
 * entity. Every method either puts sPre in front of the table name or passes it to a helper, and
 * sPre reads its prefix from configuration again on each call. Single-row methods send the id as
 * an Int parameter. The count and list methods append the caller's where and order-by text to the
 * SQL as raw text. Every query that returns entities selects the columns in sFieldWebSiteInfo and
 * sends each row through WebSiteInfo_ReaderBind, so column names and types must match there.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using IxvaRa.Modules.FriendLik.ModuleCore.Entity;
using IxvaRa.Modules.FriendLik.ModuleCore.DALInterface;
using IxvaRa.Modules.FriendLik.ModuleCore.DAL.DataProfile;
using IxvaRa.Base.DataProfile;
using IxvaRa.Data.Profile;

using IxvaRa.Base;

namespace IxvaRa.Modules.FriendLik.ModuleCore.DAL.SqlServer
{
    /// <summary>
    /// SQL数据库下的应用程序方法集
    /// </summary>
    public class FriendLik : IDataProvider
    {
        /// <summary>
        /// 数据库方法
        /// </summary>
        public static readonly DBHelper DB = new DBHelper();

        #region ==数据表==

        /// <summary>
        /// 获取数据库表前缀
        /// </summary>
        public static string sPre
        {
            get
            {
                // When the flag is false, the module's own configured prefix is used; when it is
                // true, the host's system prefix is used. The table must exist under whichever
                // prefix the current setting selects, and nothing is cached between calls.
                if (!SettingInfo.Instance.GetBaseConfig.Instance.IsUserSysConn)
                {
                    //当前表前缀
                    return SettingInfo.Instance.GetBaseConfig.Instance.TablePrefix;
                }
                else
                {
                    //系统表前缀
                    return Host.Instance.GetSysTablePrefix;
                }
            }
        }


        #region ==表 WebSiteInfo==

        /// <summary>
        /// 表-WebSiteInfo-获取表的最大ID
        /// </summary>
        public int WebSiteInfo_GetMaxId()
        {
            // The prefix is passed to DB.GetMaxID apart from the table name rather than joined to
            // it here.
            return DB.GetMaxID("id", "WebSiteInfo", sPre);
        }

        /// <summary>
        /// 表-WebSiteInfo-表 WebSiteInfo数据是否存在
        /// </summary>
        public bool WebSiteInfo_Exists(int id)
        {
            StringBuilder strSql = new StringBuilder();
            // The id is not written into the SQL text; it goes in as a 4-byte Int parameter, and
            // the count query is handed to DB.Exists.
            strSql.AppendFormat("select count(1) from {0}WebSiteInfo",sPre);
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

            return DB.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 表-WebSiteInfo-增加一条数据
        /// </summary>
        public int WebSiteInfo_Add(WebSiteInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("insert into {0}WebSiteInfo(", sPre);
            strSql.Append("AddUser,WebName,Url,WebLog,Demo,IsAuditing,AddDate)");
            strSql.Append(" values (");
            strSql.Append("@AddUser,@WebName,@Url,@WebLog,@Demo,@IsAuditing,@AddDate)");
            // id is left out of the column list because the database assigns it, and the select
            // @@IDENTITY in the same batch returns that new value.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@AddUser", SqlDbType.NVarChar,50),
					new SqlParameter("@WebName", SqlDbType.NVarChar,250),
					new SqlParameter("@Url", SqlDbType.NVarChar,250),
					new SqlParameter("@WebLog", SqlDbType.NVarChar,250),
					new SqlParameter("@Demo", SqlDbType.NText),
					new SqlParameter("@IsAuditing", SqlDbType.Bit,1),
					new SqlParameter("@AddDate", SqlDbType.DateTime)
					};
            // Values are set by array position, so this order must match the declarations above,
            // from 0 AddUser through 6 AddDate.
            parameters[0].Value = model.AddUser;
            parameters[1].Value = model.WebName;
            parameters[2].Value = model.Url;
            parameters[3].Value = model.WebLog;
            parameters[4].Value = model.Demo;
            parameters[5].Value = model.IsAuditing;
            parameters[6].Value = model.AddDate;

            Object obj = DB.ExecuteScalar(CommandType.Text, strSql.ToString(), parameters);
            if (obj == null)
            {
                return 1;
            }
            else
            {
                // @@IDENTITY comes back from SQL Server as a numeric value rather than an int, so
                // it is converted; for example, 42 as a decimal becomes 42.
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 表-WebSiteInfo-更新一条数据
        /// </summary>
        public void WebSiteInfo_Update(WebSiteInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("update {0}WebSiteInfo set ",sPre);
            strSql.Append("AddUser=@AddUser,");
            strSql.Append("WebName=@WebName,");
            strSql.Append("Url=@Url,");
            strSql.Append("WebLog=@WebLog,");
            strSql.Append("Demo=@Demo,");
            strSql.Append("IsAuditing=@IsAuditing,");
            strSql.Append("AddDate=@AddDate");
            // Every column is overwritten from the model. A caller changing one field must first
            // load the full entity, for example with WebSiteInfo_GetEntity, or the other columns
            // take whatever the model holds.
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@AddUser", SqlDbType.NVarChar,50),
					new SqlParameter("@WebName", SqlDbType.NVarChar,250),
					new SqlParameter("@Url", SqlDbType.NVarChar,250),
					new SqlParameter("@WebLog", SqlDbType.NVarChar,250),
					new SqlParameter("@Demo", SqlDbType.NText),
					new SqlParameter("@IsAuditing", SqlDbType.Bit,1),
					new SqlParameter("@AddDate", SqlDbType.DateTime)};
            // @id is declared first but comes last in the text. Parameters bind by name, so only
            // these array indexes must line up with the declarations.
            parameters[0].Value = model.id;
            parameters[1].Value = model.AddUser;
            parameters[2].Value = model.WebName;
            parameters[3].Value = model.Url;
            parameters[4].Value = model.WebLog;
            parameters[5].Value = model.Demo;
            parameters[6].Value = model.IsAuditing;
            parameters[7].Value = model.AddDate;

            DB.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 表-WebSiteInfo-删除一条数据
        /// </summary>
        public void WebSiteInfo_Delete(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("delete from {0}WebSiteInfo ",sPre);
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

            // There is no existence check, so deleting an id with no row simply affects no rows.
            DB.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
        }


        /// <summary>
        /// 表- WebSiteInfo-得到一个对象实体
        /// </summary>
        public WebSiteInfo WebSiteInfo_GetEntity(int id)
        {
            StringBuilder strSql = new StringBuilder();
            // sFieldWebSiteInfo is joined into the format string before AppendFormat runs, so the
            // column list must never contain braces or formatting throws.
            strSql.AppendFormat("select " + sFieldWebSiteInfo + "  from {0}WebSiteInfo ",sPre);
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

            WebSiteInfo model = null;
            using (IDataReader dataReader = DB.ExecuteReader(CommandType.Text, strSql.ToString(), parameters))
            {
                // Only the first matching row is bound. When no row matches, the method returns
                // null, so callers must check for it.
                if (dataReader.Read())
                {
                    model = WebSiteInfo_ReaderBind(dataReader);
                }
            }
            return model;
        }


        /// <summary>
        /// 表-WebSiteInfo-得到记录条数
        /// </summary>
        public int WebSiteInfo_GetCount(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select count(*)  from {0}WebSiteInfo ",sPre);
            // strWhere must not be null, because Trim is called on it; pass an empty or blank
            // string for no filter. Any other text is appended as-is after where.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }

            int iCount = 0;
            using (IDataReader dataReader = DB.ExecuteReader(CommandType.Text, strSql.ToString()))
            {
                // iCount starts at 0 and takes the value of the last row read; count(*) yields one
                // row.
                while (dataReader.Read())
                {
                    // The value is parsed from its string form, so whatever numeric type the
                    // provider returns for the count is accepted.
                    iCount = int.Parse(dataReader[0].ToString());
                }
            }
            return iCount;
        }

        /// <summary>
        /// 表-WebSiteInfo-获得数据列表
        /// </summary>
        public DataSet WebSiteInfo_GetList(int Top, string strWhere, string fieldOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of 0 or less means no row limit. For example, Top 5 with strWhere
            // "IsAuditing=1" and fieldOrder "AddDate desc" builds select top 5 id,...,AddDate FROM
            // prefixWebSiteInfo where IsAuditing=1 order by AddDate desc. Like strWhere,
            // fieldOrder must not be null.
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString() + " ");
            }
            strSql.Append(sFieldWebSiteInfo);
            strSql.AppendFormat(" FROM {0}WebSiteInfo ",sPre);
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            if (fieldOrder.Trim() != "")
            {
                strSql.Append(" order by  " + fieldOrder);
            }
            return DB.ExecuteDataset(CommandType.Text, strSql.ToString());
        }
        /// <summary>
        /// 表-WebSiteInfo-获得数据列表
        /// </summary>
        public List<WebSiteInfo> WebSiteInfo_GetListArray(string strWhere)
        {
            // Top 0 and an empty order return every row matching strWhere, in whatever order the
            // database returns them.
            return WebSiteInfo_GetListArray(0, strWhere, "");
        }

        /// <summary>
        /// 表-WebSiteInfo-获得前几行数据
        /// </summary>
        public List<WebSiteInfo> WebSiteInfo_GetListArray(int Top, string strWhere, string fieldOrder)
        {
            // Builds the same SQL as WebSiteInfo_GetList, but binds each row to an entity through
            // the reader instead of filling a DataSet.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString() + " ");
            }
            strSql.Append(sFieldWebSiteInfo);
            strSql.AppendFormat(" FROM {0}WebSiteInfo ",sPre);
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            if (fieldOrder.Trim() != "")
            {
                strSql.Append(" order by  " + fieldOrder);
            }
            List<WebSiteInfo> li = new List<WebSiteInfo>();
            using (IDataReader reader = DB.ExecuteReader(CommandType.Text, strSql.ToString()))
            {
                while (reader.Read())
                {
                    li.Add(WebSiteInfo_ReaderBind(reader));
                }
            }
            return li;
        }

        /// <summary>
        /// 表-WebSiteInfo-获取分页数据
        /// </summary>
        public List<WebSiteInfo> WebSiteInfo_GetListPages(int PageIndex, int PageSize, string strWhere, string Fields, string orderBy, out int RecordCount)
        {
            List<WebSiteInfo> li = new List<WebSiteInfo>();
            // Paging and the total count are left to SplitPages.GetListPages_SP, with id as the
            // key column, and RecordCount is whatever that call sets. WebSiteInfo_ReaderBind reads
            // all eight columns by name, so Fields must return each of them.
            using (IDataReader objReader = SplitPages.GetListPages_SP("WebSiteInfo", PageSize, PageIndex, Fields, "id", orderBy, strWhere, out RecordCount,sPre))
            {
                while (objReader.Read())
                {
                    li.Add(this.WebSiteInfo_ReaderBind(objReader));
                }
            }
            return li;
        }

        /// <summary>
        /// 表-WebSiteInfo-对象实体绑定数据
        /// </summary>
        public WebSiteInfo WebSiteInfo_ReaderBind(IDataReader dataReader)
        {
            WebSiteInfo model = new WebSiteInfo();
            object obj;
            // id, IsAuditing and AddDate keep the entity's defaults when the column is DBNull. The
            // direct unboxing casts need exactly int, bool and DateTime, so a column of any other
            // type throws InvalidCastException.
            obj = dataReader["id"];
            if (obj != null && obj != DBNull.Value)
            {
                model.id = (int)obj;
            }
            // String columns go through ToString, so a DBNull value becomes an empty string rather
            // than null.
            model.AddUser = dataReader["AddUser"].ToString();
            model.WebName = dataReader["WebName"].ToString();
            model.Url = dataReader["Url"].ToString();
            model.WebLog = dataReader["WebLog"].ToString();
            model.Demo = dataReader["Demo"].ToString();
            obj = dataReader["IsAuditing"];
            if (obj != null && obj != DBNull.Value)
            {
                model.IsAuditing = (bool)obj;
            }
            obj = dataReader["AddDate"];
            if (obj != null && obj != DBNull.Value)
            {
                model.AddDate = (DateTime)obj;
            }
            return model;
        }
        /// <summary>
        /// 表-WebSiteInfo-选择字段
        /// </summary>
        string sFieldWebSiteInfo = "id,AddUser,WebName,Url,WebLog,Demo,IsAuditing,AddDate";
        #endregion
        

        #endregion
	}
}
