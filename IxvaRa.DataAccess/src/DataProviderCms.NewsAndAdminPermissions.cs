/*
 * Reads and writes three groups of tables: user messages (read only), links between news items and
 * special topics (add, update, delete, count and query), and back-office admin users, roles and
 * permissions. Most methods build SQL text with the prefix sPre placed before each table name and
 * pass it to DbHelperCms or DbHelperUser. Single values go in as OLE DB parameters, while where
 * and order clauses arrive as ready SQL fragments and are appended as given. The methods that
 * return lists of entities call the matching ReaderBind method once per row. Permission lists come
 * back as a DataSet of categories and permissions joined by a relation.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using IxvaRa.Data.Profile;
using IxvaRa.Data.Interface;
using IxvaRa.Entity;

namespace IxvaRa.Data.Access
{
	public partial class DataProviderCms : IDataProviderCms
	{
        #region  用户留言

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<UserNews> UserNews_GetList(int Top, string strWhere, string fieldOrder)
        {
            // Builds the query piece by piece. For example, Top=5, strWhere="" and fieldOrder="ID
            // desc" give "select  top 5 ID,UserName,NewsInfo,AddDateTime  FROM <prefix>UserNews
            // order by ID desc".
            StringBuilder sb = new StringBuilder();
            sb.Append("select ");
            // Zero or a negative Top leaves out the top clause, so every matching row is returned.
            if (Top > 0)
            {
                sb.Append(" top " + Top.ToString());
            }
            sb.Append(" ID,UserName,NewsInfo,AddDateTime ");
            sb.AppendFormat(" FROM {0}UserNews ", sPre);
            // strWhere and fieldOrder must not be null, because Trim is called on them; an empty
            // or blank string skips the clause.
            if (strWhere.Trim() != "")
            {
                sb.Append(" where " + strWhere);
            }
            if (fieldOrder.Trim() != "")
            {
                sb.Append(" order by " + fieldOrder);
            }
            List<UserNews> listReturn = new List<UserNews>();
            // The reader is disposed when the block ends, so each row is copied into an entity
            // before the next Read.
            using (IDataReader dataReader = DbHelperCms.Instance.ExecuteReader(CommandType.Text, sb.ToString()))
            {
                while (dataReader.Read())
                {
                    listReturn.Add(UserNews_ReaderBind(dataReader));
                }
            }
            return listReturn;
        }
        /// <summary>
        /// 对象赋值
        /// </summary>
        public UserNews UserNews_ReaderBind(IDataReader dataReader)
        {
            // DBNull.ToString() returns an empty string, so the checks below leave ID and
            // AddDateTime at their default values when the column is null instead of letting Parse
            // throw.
            UserNews model = new UserNews();
            if (dataReader["ID"].ToString() != "")
            {
                model.ID = int.Parse(dataReader["ID"].ToString());
            }
            // Null text columns become empty strings here instead of null.
            model.UserName = dataReader["UserName"].ToString();
            model.NewsInfo = dataReader["NewsInfo"].ToString();
            if (dataReader["AddDateTime"].ToString() != "")
            {
                // The date is parsed from its string form, so the result depends on the current
                // culture's date format.
                model.AddDateTime = DateTime.Parse(dataReader["AddDateTime"].ToString());
            }
            return model;
        }

        #endregion

        #region  重点资讯专题

        /// <summary>
        /// 得到最大id
        /// </summary>
        public int SpecialNews_GetMaxId()
        {
            // The table name here has no sPre prefix, unlike the SQL built in the other
            // SpecialNews methods.
            return DbHelperCms.Instance.GetMaxID("id", "SpecialNews");
        }
        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int SpecialNews_GetCount(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(*) ");
            strSql.AppendFormat(" from  {0}SpecialNews", sPre);
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Stays -1 if the reader returns no row, so callers can tell a failed read from a real
            // count of zero.
            int iReturn = -1;
            using (IDataReader dataReader = DbHelperCms.Instance.ExecuteReader(CommandType.Text, strSql.ToString()))
            {
                // count(*) yields a single row, so the loop runs once and the last value read is
                // returned.
                while (dataReader.Read())
                {
                    iReturn = int.Parse(dataReader[0].ToString());
                }
            }
            return iReturn;
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool SpecialNews_Exists(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select count(1) from  {0}SpecialNews", sPre);
            // The id is bound as a parameter and is never part of the SQL text.
            strSql.Append(" where id=@id ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)};
            parameters[0].Value = id;

            return DbHelperCms.Instance.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool SpecialNews_Exists(string sWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // The where keyword is always written, so sWhere must hold a condition; an empty
            // string leaves "where" with nothing after it.
            strSql.AppendFormat("select count(1) from  {0}SpecialNews where ", sPre);
            strSql.Append(sWhere);
            return DbHelperCms.Instance.Exists(strSql.ToString());
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int SpecialNews_Add(SpecialNews model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("insert into {0}SpecialNews(", sPre);
            // Only the four data columns are inserted; id is left to the database to assign.
            strSql.Append("NewsID,SpecialClassID,orderid,subclassid)");
            strSql.Append(" values (");
            strSql.Append("@NewsID,@SpecialClassID,@orderid,@subclassid)");
            // The array follows the order of the placeholders in the SQL, because OLE DB commands
            // bind parameters by position and not by name.
            OleDbParameter[] parameters = {
					new OleDbParameter("@NewsID", OleDbType.Integer,4),
					new OleDbParameter("@SpecialClassID", OleDbType.Integer,4),
					new OleDbParameter("@orderid", OleDbType.Integer,4),
					new OleDbParameter("@subclassid", OleDbType.Integer,4)};
            parameters[0].Value = model.NewsID;
            parameters[1].Value = model.SpecialClassID;
            parameters[2].Value = model.orderid;
            parameters[3].Value = model.subclassid;
            
            // ExecuteScalar is used only to run the insert; its result is discarded.
            DbHelperCms.Instance.ExecuteScalar(CommandType.Text, strSql.ToString(), parameters);
            // The id returned is the highest id in the table, read by a separate query after the
            // insert has finished.
            return SpecialNews_GetMaxId();
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void SpecialNews_Update(SpecialNews model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("update  {0}SpecialNews set ", sPre);
            strSql.Append("NewsID=@NewsID,");
            strSql.Append("SpecialClassID=@SpecialClassID,");
            strSql.Append("orderid=@orderid,");
            strSql.Append("subclassid=@subclassid");
            strSql.Append(" where id=@id ");
            // @id comes last in this array because it comes last in the SQL, after the four set
            // columns.
            OleDbParameter[] parameters = {
					new OleDbParameter("@NewsID", OleDbType.Integer,4),
					new OleDbParameter("@SpecialClassID", OleDbType.Integer,4),
					new OleDbParameter("@orderid", OleDbType.Integer,4),
					new OleDbParameter("@subclassid", OleDbType.Integer,4),
					new OleDbParameter("@id", OleDbType.Integer,4)};
            parameters[0].Value = model.NewsID;
            parameters[1].Value = model.SpecialClassID;
            parameters[2].Value = model.orderid;
            parameters[3].Value = model.subclassid;
            parameters[4].Value = model.id;
            
            // Nothing is returned, so an id that matches no row passes without any sign to the
            // caller.
            DbHelperCms.Instance.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void SpecialNews_Delete(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("delete from  {0}SpecialNews ", sPre);
            strSql.Append(" where id=@id ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
            parameters[0].Value = id;

            DbHelperCms.Instance.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void SpecialNews_Delete(int newsid, int SpecialID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("delete from  {0}SpecialNews ", sPre);
            // Removes every link between one news item and one special topic, however many rows
            // hold that pair.
            strSql.Append(" where NewsID=@NewsID and SpecialClassID=@SpecialClassID");
            // NewsID then SpecialClassID, matching the order of the placeholders in the where
            // clause.
            OleDbParameter[] parameters = {
					new OleDbParameter("@NewsID", OleDbType.Integer,4),
					new OleDbParameter("@SpecialClassID", OleDbType.Integer,4)	};
            parameters[0].Value = newsid;
            parameters[1].Value = SpecialID;

            DbHelperCms.Instance.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public SpecialNews SpecialNews_GetModel(int id)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select  top 1 id,NewsID,SpecialClassID,orderid,subclassid from  {0}SpecialNews ", sPre);
            strSql.Append(" where id=@id ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
            parameters[0].Value = id;

            // If no row matches, the method returns this empty entity with default values and not
            // null, so callers must check its id to tell a missing row.
            SpecialNews model = new SpecialNews();
            using (IDataReader dataReader = DbHelperCms.Instance.ExecuteReader(CommandType.Text, strSql.ToString(), parameters))
            {
                if (dataReader.Read())
                {
                    model = SpecialNews_ReaderBind(dataReader);
                }
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet SpecialNews_GetList(string strWhere)
        {
            // Returns a raw DataSet and does not call SpecialNews_ReaderBind, unlike
            // SpecialNews_GetListArray.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,NewsID,SpecialClassID,orderid,subclassid ");
            strSql.AppendFormat(" from  {0}SpecialNews ", sPre);
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperCms.Instance.ExecuteDataset(CommandType.Text, strSql.ToString());
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public List<SpecialNews> SpecialNews_GetListArray(string strWhere,int iTop,string orderBy)
        {
            // For example, strWhere="SpecialClassID=3", iTop=10 and orderBy="" give "select  top
            // 10 *  from  <prefix>SpecialNews  Where  SpecialClassID=3  order by  id desc".
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  ");
            // iTop of zero or less returns all matching rows.
            if (iTop > 0)
            {
                strSql.Append("top ");strSql.Append(iTop);
            }
            strSql.Append(" * ");
            strSql.AppendFormat(" from  {0}SpecialNews ", sPre);
            if (strWhere.Trim() != "")
            {
                strSql.Append(" Where  "+strWhere);
            }
            // A blank orderBy falls back to id descending, so the newest ids come first; orderBy
            // must not be null, because Trim is called on it first.
            if (!string.IsNullOrEmpty(orderBy.Trim()))
            {
                strSql.Append("  order by  ");
                strSql.Append(orderBy);
            }
            else
            {
                strSql.Append("  order by  id desc ");
            }
            
            List<SpecialNews> listReturn = new List<SpecialNews>();
            // Selects * and binds by column name, so the five columns read by
            // SpecialNews_ReaderBind must exist in the table.
            using (IDataReader dataReader = DbHelperCms.Instance.ExecuteReader(CommandType.Text, strSql.ToString()))
            {
                while (dataReader.Read())
                {
                    listReturn.Add(SpecialNews_ReaderBind(dataReader));
                }
            }
            return listReturn;
        }
        /// <summary>
        /// 对象赋值
        /// </summary>
        public SpecialNews SpecialNews_ReaderBind(IDataReader dataReader)
        {
            // Each numeric column is parsed only when it is not DBNull, whose ToString() is empty;
            // a null column keeps the entity's default value.
            SpecialNews model = new SpecialNews();
            if (dataReader["id"].ToString() != "")
            {
                model.id = int.Parse(dataReader["id"].ToString());
            }
            if (dataReader["NewsID"].ToString() != "")
            {
                model.NewsID = int.Parse(dataReader["NewsID"].ToString());
            }
            if (dataReader["SpecialClassID"].ToString() != "")
            {
                model.SpecialClassID = int.Parse(dataReader["SpecialClassID"].ToString());
            }
            if (dataReader["orderid"].ToString() != "")
            {
                model.orderid = int.Parse(dataReader["orderid"].ToString());
            }
            if (dataReader["subclassid"].ToString() != "")
            {
                model.subclassid = int.Parse(dataReader["subclassid"].ToString());
            }

            return model;
        }

        #endregion
        
        #region  后台管理员权限
        /// <summary>
        /// 创建权限
        /// </summary>
        public void AdminUser_CreatePermission(int categoryID, string description)
        {
            // The permission id is not set here; the database assigns it, and the method returns
            // nothing.
            string sql = string.Format("INSERT INTO {0}Admin_Permissions(CategoryID,Description) VALUES(@CategoryID,@Description)", sPre);
            // CategoryID then Description, in the same order as the VALUES placeholders.
            OleDbParameter[] parms = new OleDbParameter[]{new OleDbParameter("@CategoryID", OleDbType.Integer, 8),
													  new OleDbParameter("@Description", OleDbType.VarChar, 50)
												  };
            parms[0].Value = categoryID;
            parms[1].Value = description;

            DbHelperCms.Instance.ExecuteNonQuery(CommandType.Text, sql, parms);
        }
        /// <summary>
        /// 删除管理员权限
        /// </summary>
        public bool AdminUser_DeletePermission(int id)
        {
            // The same parameter array serves both deletes, since each statement has one
            // @PermissionID placeholder.
            string sql = string.Format("DELETE from {0}Admin_Permissions WHERE PermissionID = @PermissionID", sPre);
            OleDbParameter[] parms = new OleDbParameter[]{new OleDbParameter("@PermissionID", OleDbType.Integer, 4)};
            parms[0].Value = id;

            // The permission row is deleted first and then the links that give it to roles, so no
            // role keeps a reference to a removed permission.
            DbHelperCms.Instance.ExecuteNonQuery(CommandType.Text, sql, parms);
            sql = string.Format("DELETE from {0}Admin_RolesPermissions WHERE PermissionID = @PermissionID", sPre);
            DbHelperCms.Instance.ExecuteNonQuery(CommandType.Text, sql, parms);
            // Always returns true; any failure in the helper calls is not turned into false here.
            return true;
        }

        /// <summary>
        /// 获取未赋权限列表
        /// </summary>
        public DataSet AdminUser_GetNoPermissionList(int roleId)
        {
            // The first query loads every permission category; it has no placeholders, so null is
            // passed as its parameter list.
            string sql = string.Format("SELECT * FROM {0}Admin_PermissionClass", sPre);
            OleDbParameter[] parms = new OleDbParameter[]{new OleDbParameter("@RoleID", OleDbType.VarChar, 4)};
            parms[0].Value = roleId;


            // The DataSet ends up with categories in Tables[0] and the role's missing permissions
            // in Tables[1].
            using (DataSet ds = DbHelperCms.Instance.ExecuteDataset(CommandType.Text, sql, null))
            {
                // Lists only the permissions that no Admin_RolesPermissions row gives to this
                // role, sorted by description.
                string sqlPermissions = string.Format("SELECT PermissionID, Description, CategoryID FROM {0}Admin_Permissions where PermissionID not in(select PermissionID from {0}Admin_RolesPermissions WHERE RoleID = @RoleID ) ORDER BY Description", sPre);
                // This overload runs the second query into the same DataSet, and the code below
                // reads its result as Tables[1].
                DbHelperCms.Instance.ExecuteDataset(ds, CommandType.Text, sqlPermissions, parms);

                // The last argument true makes the relation add a unique constraint on the
                // category CategoryID column and a foreign key on the permission CategoryID
                // column. Adding it throws if a permission's CategoryID has no matching category
                // or if a category id repeats.
                DataRelation permissionCategories = new DataRelation("PermissionCategories",
                                                                     ds.Tables[0].Columns["CategoryID"], ds.Tables[1].Columns["CategoryID"], true);
                ds.Relations.Add(permissionCategories);

                // Setting these keys lets callers find a category or permission by id with
                // Rows.Find.
                DataColumn[] dc1 = new DataColumn[] { ds.Tables[0].Columns["CategoryID"] };
                DataColumn[] dc2 = new DataColumn[] { ds.Tables[1].Columns["PermissionID"] };

                ds.Tables[0].PrimaryKey = dc1;
                ds.Tables[1].PrimaryKey = dc2;
                return ds;
            }
        }
        /// <summary>
        /// 获取管理员权限列表
        /// </summary>
        public DataSet AdminUser_GetPermissionList()
        {
            // Same shape as AdminUser_GetNoPermissionList: all categories in Tables[0], then every
            // permission in Tables[1], linked by category.
            string sql = string.Format("SELECT * FROM {0}Admin_PermissionClass", sPre);
            using (DataSet ds = DbHelperCms.Instance.ExecuteDataset(CommandType.Text, sql, null))
            {
                string permissionsSql = string.Format("SELECT PermissionID, Description, CategoryID FROM {0}Admin_Permissions ORDER BY Description", sPre);
                // The second query takes no placeholders, so it is given an empty parameter array.
                DbHelperCms.Instance.ExecuteDataset(ds, CommandType.Text, permissionsSql, new DbParameter[] { });

                // The relation's constraints require every permission's CategoryID to match a
                // loaded category, or Relations.Add throws.
                DataRelation permissionCategories = new DataRelation("PermissionCategories",
                                                                     ds.Tables[0].Columns["CategoryID"], ds.Tables[1].Columns["CategoryID"], true);
                ds.Relations.Add(permissionCategories);

                DataColumn[] dc1 = new DataColumn[] { ds.Tables[0].Columns["CategoryID"] };
                DataColumn[] dc2 = new DataColumn[] { ds.Tables[1].Columns["PermissionID"] };

                ds.Tables[0].PrimaryKey = dc1;
                ds.Tables[1].PrimaryKey = dc2;
                return ds;
            }
        }
        /// <summary>
        /// 获取管理员具有的权限列表
        /// </summary>
        public DataSet AdminUser_GetPermissionList(int roleId)
        {
            // Builds the same two-table DataSet as the other permission lists, but keeps only the
            // permissions given to one role.
            string sql = string.Format("SELECT * FROM {0}Admin_PermissionClass", sPre);

            OleDbParameter[] parms = new OleDbParameter[]{new OleDbParameter("@RoleID", OleDbType.VarChar, 4)};
            parms[0].Value = roleId;
            
            
            using (DataSet ds = DbHelperCms.Instance.ExecuteDataset(CommandType.Text, sql, null))
            {
                // The inner join keeps only the permissions linked to the role through
                // Admin_RolesPermissions.
                string permissionsSql = string.Format("SELECT ap.PermissionID, ap.Description, ap.CategoryID FROM {0}Admin_Permissions ap INNER JOIN {0}Admin_RolesPermissions apr ON ap.PermissionID = apr.PermissionID WHERE apr.RoleID = @RoleID ORDER BY ap.Description", sPre);

                // This overload names the second table "Permissions"; the relation finds it by
                // that name, while the primary key below reaches the same table as Tables[1].
                DbHelperCms.Instance.ExecuteDataset(ds, "Permissions", CommandType.Text, permissionsSql, parms);

                DataRelation permissionCategories = new DataRelation("PermissionCategories",
                                                                     ds.Tables[0].Columns["CategoryID"], ds.Tables["Permissions"].Columns["CategoryID"], true);
                ds.Relations.Add(permissionCategories);

                DataColumn[] dc1 = new DataColumn[] { ds.Tables[0].Columns["CategoryID"] };
                DataColumn[] dc2 = new DataColumn[] { ds.Tables[1].Columns["PermissionID"] };

                ds.Tables[0].PrimaryKey = dc1;
                ds.Tables[1].PrimaryKey = dc2;

                return ds;
            }
        }


        /// <summary>
        /// 获取一个权限
        /// </summary>
        public DataRow AdminUser_RetrievePermission(int permissionId)
        {
            string sql = string.Format("SELECT * FROM {0}Admin_Permissions WHERE PermissionID = @PermissionID", sPre);

            OleDbParameter[] parms = new OleDbParameter[]{new OleDbParameter("@PermissionID", OleDbType.Integer, 4)};
            parms[0].Value = permissionId;

            // The query matches on PermissionID, so the first row is the permission asked for.
            using (DataSet ds = DbHelperCms.Instance.ExecuteDataset(CommandType.Text, sql, parms))
            {

                // A missing permission throws an Exception whose message holds the id, rather than
                // returning null.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    throw new Exception("找不到权限 （" + permissionId + "）");
                }
                return ds.Tables[0].Rows[0];
            }
        }
        /// <summary>
        /// 更新权限
        /// </summary>
        public bool AdminUser_UpdatePermission(int PermissionID, string description)
        {
            int result;
            string sql = string.Format("UPDATE {0}Admin_Permissions SET Description = @Description WHERE PermissionID = @PermissionID", sPre);
            // Description comes before PermissionID because that is the order of the placeholders
            // in the UPDATE text.
            OleDbParameter[] parms = new OleDbParameter[]{
													  new OleDbParameter("@Description", OleDbType.VarChar, 50),
													  new OleDbParameter("@PermissionID", OleDbType.Integer, 8)
												  };
            parms[0].Value = description;
            parms[1].Value = PermissionID;

            result = DbHelperCms.Instance.ExecuteNonQuery(CommandType.Text, sql, parms);
            // True only when exactly one row changed; an unknown id yields 0 and so false.
            return (result == 1);
        }

        /// <summary>
        /// 为管理员添加角色
        /// </summary>
        public bool AdminUser_AddRoleAdmin(int userId, int roleId)
        {
            // Counts the existing links between this user and this role, so the same pair is not
            // inserted twice.
            string sql = string.Format("SELECT Count(UserID) FROM {0}Admin_UserRoles WHERE RoleID = @RoleID AND UserID = @UserID", sPre);

            // RoleID then UserID; the insert below uses the same placeholder order, so the one
            // array serves both statements.
            OleDbParameter[] parms = new OleDbParameter[]{
													  new OleDbParameter("@RoleID", OleDbType.Integer, 4),
													  new OleDbParameter("@UserID", OleDbType.Integer, 4)};
            parms[0].Value = roleId;
            parms[1].Value = userId;
            bool bIsAdd = false;
            using (IDataReader dr = DbHelperUser.Instance.ExecuteReader(CommandType.Text, sql, parms))
            {
                // Insertion is allowed only when a count row was read and it is zero; a read that
                // returns no row leaves bIsAdd false.
                if (dr.Read() && Convert.ToInt32(dr[0]) == 0)
                {
                    bIsAdd = true;
                }
            }
            if(bIsAdd)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.AppendFormat("insert into {0}Admin_UserRoles(", sPre);
                strSql.Append("RoleID,UserID)");
                strSql.Append(" values (");
                strSql.Append("@RoleID,@UserID)");
                
                // The insert runs after the reader is disposed, so the check and the insert are
                // two separate commands.
                DbHelperUser.Instance.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parms);
            }
            // True means a new link was added; false means the user already had the role or the
            // count could not be read.
            return bIsAdd;
        }
        /// <summary>
        /// 添加管理员
        /// </summary>
        public int AdminUser_CreateAdmin(string userName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("insert into {0}Admin_User(", sPre);
            strSql.Append("UserName,isLock,LastLoginTime)");
            strSql.Append(" values (");
            strSql.Append("@UserName,@isLock,@LastLoginTime)");
            // A new admin starts unlocked, with the current time as its last login time.
            OleDbParameter[] parameters = {
					new OleDbParameter("@UserName", OleDbType.VarChar,100),
					new OleDbParameter("@isLock", OleDbType.Boolean),
					new OleDbParameter("@LastLoginTime", OleDbType.Date)};
            parameters[0].Value = userName;
            parameters[1].Value = false;
            parameters[2].Value = DateTime.Now;

            DbHelperUser.Instance.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
            // Returns the highest UserID, read after the insert through GetMaxID on the unprefixed
            // table name.
            return DbHelperUser.Instance.GetMaxID("UserID","Admin_User");
        }
        /// <summary>
        /// 删除管理员
        /// </summary>
        public bool AdminUser_DeleteAdmin(int userID)
        {
            // Role links are removed before the user row, so no Admin_UserRoles row is left
            // pointing at a deleted user.
            string sql = string.Format("DELETE from {0}Admin_UserRoles WHERE UserId = @UserID", sPre);
            OleDbParameter[] parms = new OleDbParameter[]{new OleDbParameter("@UserID", OleDbType.Integer, 4)};
            parms[0].Value = userID;

            DbHelperUser.Instance.ExecuteNonQuery(CommandType.Text, sql, parms);
            sql = string.Format("DELETE from {0}Admin_User WHERE UserId = @UserID", sPre);
           
            DbHelperUser.Instance.ExecuteNonQuery(CommandType.Text, sql, parms);
            // Always returns true, whether or not any rows matched.
            return true;
        }
        /// <summary>
        /// 按关键字获取管理员
        /// </summary>
        public IDataReader AdminUser_GetAllUsersAdmin(string key)
        {
            // The key is bound as a parameter and joined with wildcards in SQL, so it matches any
            // UserName that contains it; an empty key matches every non-null name.
            string sql = string.Format("SELECT * FROM {0}Admin_User where UserName like '%'+@key+'%' order by UserID", sPre);
            OleDbParameter[] parms = new OleDbParameter[]{
				new OleDbParameter("@key", OleDbType.VarChar, 100)};
            parms[0].Value = key;
            // The reader is returned open, so the caller must read and dispose it to free the
            // connection.
            return DbHelperUser.Instance.ExecuteReader(CommandType.Text, sql, parms);
        }
        /// <summary>
        /// 获取管理员权限验证
        /// </summary>
        public ArrayList AdminUser_GetEffectivePermissionListAdmin(int userID)
        {
            // Collects the descriptions of all permissions from every role the user holds;
            // DISTINCT removes repeats when two roles share a permission.
            string sql = string.Format("SELECT DISTINCT {0}Admin_Permissions.Description FROM {0}Admin_RolesPermissions inner join {0}Admin_Permissions on {0}Admin_RolesPermissions.PermissionID={0}Admin_Permissions.PermissionID WHERE RoleID IN (SELECT RoleID FROM {0}Admin_UserRoles WHERE UserID = @UserID)", sPre);

            OleDbParameter[] parms = new OleDbParameter[]{new OleDbParameter("@UserID", OleDbType.Integer, 4)};
            parms[0].Value = userID;
            ArrayList arr = new ArrayList();
            using (IDataReader dr = DbHelperCms.Instance.ExecuteReader(CommandType.Text, sql, parms))
            {
                while (dr.Read())
                {
                    // Each entry in the ArrayList is a string description.
                    arr.Add(dr.GetString(0));
                }
            }
            return arr;
        }
        /// <summary>
        /// 获取管理员权限验证
        /// </summary>
        public ArrayList AdminUser_GetEffectivePermissionListIDAdmin(int userID)
        {
            // Same lookup as AdminUser_GetEffectivePermissionListAdmin, but it returns the
            // permission ids instead of the descriptions.
            string sql = string.Format("SELECT DISTINCT {0}Admin_Permissions.PermissionID FROM {0}Admin_RolesPermissions inner join {0}Admin_Permissions on {0}Admin_RolesPermissions.PermissionID={0}Admin_Permissions.PermissionID WHERE RoleID IN(SELECT RoleID FROM {0}Admin_UserRoles WHERE UserID = @UserID)", sPre);
            OleDbParameter[] parms = new OleDbParameter[]{new OleDbParameter("@UserID", OleDbType.Integer, 4)};
            parms[0].Value = userID;

            ArrayList arr = new ArrayList();
            using (IDataReader dr = DbHelperCms.Instance.ExecuteReader(CommandType.Text, sql, parms))
            {
                while (dr.Read())
                {
                    // GetInt32 expects the PermissionID column to hold a 32-bit integer, and each
                    // entry is stored boxed as an int.
                    arr.Add(dr.GetInt32(0));
                }
            }
            return arr;
        }
        /// <summary>
        /// 获取所有管理员
        /// </summary>
        public IDataReader AdminUser_GetUserListAdmin()
        {
            string sql = string.Format("SELECT * FROM {0}Admin_User  order by UserID", sPre);
            // Returns an open reader sorted by UserID, which the caller must dispose; it goes
            // through DbHelperCms, while the other Admin_User methods use DbHelperUser.
            return DbHelperCms.Instance.ExecuteReader(CommandType.Text, sql);
        }
        #endregion
    }
}
