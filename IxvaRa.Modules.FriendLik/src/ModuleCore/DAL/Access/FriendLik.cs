/*
 * Reads and writes the WebSiteInfo table through a static DBHelper shared by all instances, taking
 * the table prefix either from the host's system prefix or from the module's own configuration.
 * Single-row operations use positional OLE DB parameters, while count and list methods paste
 * caller-supplied where and order-by text into the SQL. Every select uses the column list in
 * sFieldWebSiteInfo, and WebSiteInfo_ReaderBind turns each reader row into an entity, so the two
 * must name the same columns. The paged read fetches one page through SplitPages and then runs a
 * separate count for the total.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Text;

using IxvaRa.Base.DataProfile;
using IxvaRa.Data.Profile;
using IxvaRa.Modules.FriendLik.ModuleCore.DALInterface;
using IxvaRa.Modules.FriendLik.ModuleCore.DAL.DataProfile;
using IxvaRa.Modules.FriendLik.ModuleCore.Entity;

namespace IxvaRa.Modules.FriendLik.ModuleCore.DAL.Access
{
    /// <summary>
    /// 数据接口
    /// </summary>
    public class FriendLik : IDataProvider
    {
        #region 表：WebSiteInfo
        /// <summary>
        /// 数据处理对象
        /// </summary>
        public static readonly DBHelper DB = new DBHelper();
        /// <summary>
        /// 数据表前缀
        /// </summary>
        public static string sPre
        {
            // Evaluated on each access: when the module config's IsUserSysConn is set, the host's
            // system prefix is used, otherwise the module's own TablePrefix.
            get
            {
                if (SettingInfo.Instance.GetBaseConfig.Instance.IsUserSysConn)
                {
                    return IxvaRa.Base.Host.Instance.GetSysTablePrefix;
                }
                else
                {
                    return SettingInfo.Instance.GetBaseConfig.Instance.TablePrefix;
                }
            }
        }

        /// <summary>
        /// 字典
        /// </summary>
        private string sFieldWebSiteInfo = "id,AddUser,Url,WebName,WebLog,Demo,IsAuditing,AddDate";
        /// <summary>
        /// 得到Identity数字
        /// </summary>
        /// <returns></returns>
        public int WebSiteInfo_GetMaxId()
        {
            // The prefix goes to the helper as its own argument, beside the bare table name.
            return DB.GetMaxID("id", "WebSiteInfo", sPre);
        }
        /// <summary>
        /// 存在记录
        /// </summary>
        public bool WebSiteInfo_Exists(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select count(1) from {0}WebSiteInfo", sPre);
            strSql.Append(" where id=@id ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
            parameters[0].Value = id;
            return DB.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 增加一条记录
        /// </summary>
        public int WebSiteInfo_Add(WebSiteInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("insert into {0}WebSiteInfo(", sPre);
            strSql.Append("AddUser,Url,WebName,WebLog,Demo,IsAuditing,AddDate)");
            strSql.Append(" values (");
            strSql.Append("@AddUser,@Url,@WebName,@WebLog,@Demo,@IsAuditing,@AddDate)");
            // These bind by position, so their order must match the column and placeholder order
            // in the insert text.
            OleDbParameter[] parameters = {
					new OleDbParameter("@AddUser", OleDbType.VarChar,100),
					new OleDbParameter("@Url", OleDbType.VarChar,255),
					new OleDbParameter("@WebName", OleDbType.VarChar,100),
					new OleDbParameter("@WebLog", OleDbType.VarChar,255),
					new OleDbParameter("@Demo", OleDbType.VarChar,0),
					new OleDbParameter("@IsAuditing", OleDbType.Boolean,1),
					new OleDbParameter("@AddDate", OleDbType.Date)};
            parameters[0].Value = model.AddUser;
            parameters[1].Value = model.Url;
            parameters[2].Value = model.WebName;
            parameters[3].Value = model.WebLog;
            parameters[4].Value = model.Demo;
            parameters[5].Value = model.IsAuditing;
            parameters[6].Value = model.AddDate;
            object obj = DB.ExecuteScalar(CommandType.Text, strSql.ToString(),
            parameters);
            // A null scalar result is treated as success and answered with the current maximum id;
            // any non-null result makes the method return 0.
            if (obj == null)
            {
                // The maximum id matches the new row only if no other insert happens in between.
                return WebSiteInfo_GetMaxId();
            }
            else
            {
                return 0;
            }

        }
        /// <summary>
        /// 更新一条记录
        /// </summary>
        public void WebSiteInfo_Update(WebSiteInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("update {0}WebSiteInfo set ", sPre);
            strSql.Append("AddUser=@AddUser,");
            strSql.Append("Url=@Url,");
            strSql.Append("WebName=@WebName,");
            strSql.Append("WebLog=@WebLog,");
            strSql.Append("Demo=@Demo,");
            strSql.Append("IsAuditing=@IsAuditing,");
            strSql.Append("AddDate=@AddDate");
            strSql.Append(" where id=@id ");
            // @id is bound last because it belongs to the where clause that follows all the set
            // columns.
            OleDbParameter[] parameters = {
					new OleDbParameter("@AddUser", OleDbType.VarChar,100),
					new OleDbParameter("@Url", OleDbType.VarChar,255),
					new OleDbParameter("@WebName", OleDbType.VarChar,100),
					new OleDbParameter("@WebLog", OleDbType.VarChar,255),
					new OleDbParameter("@Demo", OleDbType.VarChar,0),
					new OleDbParameter("@IsAuditing", OleDbType.Boolean,1),
					new OleDbParameter("@AddDate", OleDbType.Date),
					new OleDbParameter("@id", OleDbType.Integer,4)};
            parameters[0].Value = model.AddUser;
            parameters[1].Value = model.Url;
            parameters[2].Value = model.WebName;
            parameters[3].Value = model.WebLog;
            parameters[4].Value = model.Demo;
            parameters[5].Value = model.IsAuditing;
            parameters[6].Value = model.AddDate;
            parameters[7].Value = model.id;

            DB.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
        }
        /// <summary>
        /// 删除一条记录
        /// </summary>
        public void WebSiteInfo_Delete(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("delete from {0}WebSiteInfo ", sPre);
            strSql.Append(" where id=@id ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
            parameters[0].Value = id;

            DB.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
        }
        /// <summary>
        /// 得到一个实体
        /// </summary>
        public WebSiteInfo WebSiteInfo_GetEntity(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select " + sFieldWebSiteInfo + "  from {0}WebSiteInfo ", sPre);
            strSql.Append(" where id=@id ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
            parameters[0].Value = id;

            // Stays null when no row matches, so callers must check the result.
            WebSiteInfo entity = null;
            using (IDataReader dataReader = DB.ExecuteReader(CommandType.Text, strSql.ToString(), parameters))
            {
                if (dataReader.Read())
                {
                    entity = WebSiteInfo_ReaderBind(dataReader);
                }
            }

            return entity;
        }
        /// <summary>
        /// 返回记录数
        /// </summary>
        public int WebSiteInfo_GetCount(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select count(*)  from {0}WebSiteInfo ", sPre);
            // strWhere must not be null and is inserted as written; blank text counts the whole
            // table.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Stays 0 when the reader yields no row.
            int result = 0;
            using (IDataReader dataReader = DB.ExecuteReader(CommandType.Text, strSql.ToString()))
            {
                while (dataReader.Read())
                {
                    result = int.Parse(dataReader[0].ToString());
                }
            }

            return result;
        }
        /// <summary>
        /// 得到一个数据集
        /// </summary>
        public DataSet WebSiteInfo_GetList(int Top, string strWhere, string fieldOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0)
            {
                // Top 10 produces select  top 10  followed by the column list; zero or less leaves
                // out TOP.
                strSql.Append(" top " + Top + " ");
            }
            strSql.Append(sFieldWebSiteInfo);
            strSql.AppendFormat(" FROM {0}WebSiteInfo ", sPre);
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Here an empty fieldOrder is allowed and just leaves out the order by clause.
            if (fieldOrder.Trim() != "")
            {
                strSql.Append(" order by  " + fieldOrder);
            }

            return DB.ExecuteDataset(CommandType.Text, strSql.ToString());
        }
        /// <summary>
        /// 返回一个实体泛型列表
        /// </summary>
        /// <param name="strWhere">sql查询条件</param>
        /// <returns>WebSiteInfo[]</returns>
        public List<WebSiteInfo> WebSiteInfo_GetListArray(string strWhere)
        {
            // Passes Top 0 and an empty order, so all matching rows come back in whatever order
            // the database returns them.
            return WebSiteInfo_GetListArray(0, strWhere, "");
        }
        public List<WebSiteInfo> WebSiteInfo_GetListArray(int Top, string strWhere, string fieldOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0)
            {
                strSql.Append(" top " + Top + " ");
            }
            strSql.Append(sFieldWebSiteInfo);
            strSql.AppendFormat(" FROM {0}WebSiteInfo ", sPre);
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            if (fieldOrder.Trim() != "")
            {
                strSql.Append(" order by  " + fieldOrder);
            }
            List<WebSiteInfo> list = new List<WebSiteInfo>();
            using (IDataReader dataReader = DB.ExecuteReader(CommandType.Text, strSql.ToString()))
            {
                while (dataReader.Read())
                {
                    list.Add(WebSiteInfo_ReaderBind(dataReader));
                }
            }
            return list;
        }
        /// <summary>
        /// 分页显示
        /// </summary>
        public List<WebSiteInfo> WebSiteInfo_GetListPages(int PageIndex, int PageSize, string strWhere, string Fields, string orderBy, out int RecordCount)
        {
            List<WebSiteInfo> list = new List<WebSiteInfo>();
            // The prefix is handed to SplitPages apart from the bare table name, and orderBy and
            // strWhere go in unchanged.
            string sql = SplitPages.GetSplitPagesSql("WebSiteInfo", PageSize, PageIndex, sFieldWebSiteInfo, "id", orderBy, strWhere, sPre);
            // This page read goes through DbHelperCms.Instance, while the count below uses the
            // module's DB helper.
            using (IDataReader dataReader = DbHelperCms.Instance.ExecuteReader(CommandType.Text, sql))
            {
                while (dataReader.Read())
                {
                    list.Add(WebSiteInfo_ReaderBind(dataReader));
                }
            }
            // The total is counted after the page is read, with the same where text, so it covers
            // all matches rather than just this page.
            RecordCount = WebSiteInfo_GetCount(strWhere);
            return list;
        }
        /// <summary>
        /// 对一个实体对象进行赋值
        /// </summary>
        public WebSiteInfo WebSiteInfo_ReaderBind(IDataReader dataReader)
        {
            WebSiteInfo model = new WebSiteInfo();
            object obj;
            obj = dataReader["id"];
            // Columns are read as objects and cast directly, so id must come back as int,
            // IsAuditing as bool and AddDate as DateTime or the cast throws; DBNull leaves the
            // entity's default.
            if (obj != null && obj != DBNull.Value)
            {
                model.id = (int)obj;
            }
            // Text columns use ToString, so a DBNull value becomes an empty string.
            model.AddUser = dataReader["AddUser"].ToString();
            model.Url = dataReader["Url"].ToString();
            model.WebName = dataReader["WebName"].ToString();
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
        #endregion
    }
}
