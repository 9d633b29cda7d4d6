/*
 * Access data layer for admin users and roles, user group profiles and tag keys. It runs OleDb
 * commands against the system database through DbHelperCms, with table names prefixed by sPre.
 * Admin methods read or change one user or one role link, and report success through affected-row
 * counts or returned IDs. User group methods map rows to UserGroupProfile objects through
 * UserGroupProfile_ReaderBind and call MarkOld on loaded ones. Tag methods keep a per-tag counter:
 * adding raises Num on an existing row or inserts a row with Num 1, and removing lowers Num or
 * deletes the row when it is 1 or less.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Data.OleDb;
using System.Collections;
using System.Collections.Generic;
using IxvaRa.Data.Interface;
using IxvaRa.Data.Profile;
using IxvaRa.Entity;
using IxvaRa.BLL.User;

namespace IxvaRa.Data.Access
{
    /// <summary>
    /// 数据访问类:DataProviderCms
    /// </summary>
    public partial class DataProviderCms : IDataProviderCms
    {
        #region IDataProviderCms 成员

        #region 会员角色
        /// <summary>
        /// Returns the Description text of every role linked to the user, found by joining
        /// Admin_UserRoles to Admin_Roles on RoleID. RoleID is selected at index 0 but not stored,
        /// and a user with no links gives an empty ArrayList.
        /// </summary>
        public System.Collections.ArrayList AdminUser_GetUserRolesAdmin(int userID)
        {
            string SQL = string.Format("SELECT ur.RoleID, r.Description FROM {0}Admin_UserRoles ur INNER JOIN {0}Admin_Roles r ON ur.RoleID = r.RoleID  WHERE ur.UserID = @UserID", sPre);
            OleDbParameter[] arrParams = 
			{ 
				new OleDbParameter("@UserID", OleDbType.Integer, 4)
			};
            arrParams[0].Value = userID;
            ArrayList roles = new ArrayList();
            // The using block disposes the reader after the last row, so the list is fully built
            // before it is returned.
            using (IDataReader reader = DbHelperCms.Instance.ExecuteReader(CommandType.Text, SQL, arrParams))
            { while (reader.Read()) { roles.Add(reader.GetString(1)); } }
            return roles;
        }
        /// <summary>
        /// True when DbHelperCms.Exists reports a row with exactly this user name.
        /// </summary>
        public bool AdminUser_HasUserAdmin(string userName)
        {
            string SQL = string.Format("SELECT * FROM {0}Admin_User WHERE UserName = @UserName", sPre);
            OleDbParameter[] arrParams = 
			{ 
				new OleDbParameter("@UserName", OleDbType.VarChar, 50)
			};
            arrParams[0].Value = userName;
            return DbHelperCms.Instance.Exists(SQL, arrParams);
        }
        /// <summary>
        /// Removes the link between one user and one role and returns true only when exactly one
        /// row is deleted. No matching link gives false, and so do duplicate links for the same
        /// pair, even though all of them are deleted.
        /// </summary>
        public bool AdminUser_RemoveRoleAdmin(int userId, int roleId)
        {
            string SQL = string.Format("DELETE from {0}Admin_UserRoles WHERE UserID = @UserID AND RoleID = @RoleID", sPre);
            OleDbParameter[] arrParams = 
			{
				new OleDbParameter("@UserID", OleDbType.Integer, 4),
				new OleDbParameter("@RoleID", OleDbType.Integer, 4)
			};
            arrParams[0].Value = userId;
            arrParams[1].Value = roleId;
            int result = DbHelperCms.Instance.
                 ExecuteNonQuery( CommandType.Text, SQL, arrParams );
            return (result == 1);
        }
        /// <summary>
        /// Returns the first Admin_User row with the given ID, or null when there is none, so
        /// callers must check for null before reading columns.
        /// </summary>
        public System.Data.DataRow AdminUser_RetrieveAdmin(int userID)
        {
            string SQL = string.Format("SELECT * FROM {0}Admin_User WHERE UserID = @UserID", sPre);
            OleDbParameter[] arrParams =
			    { 
				    new OleDbParameter("@UserID", OleDbType.Integer, 4)
			    };
            arrParams[0].Value = userID;
            DataSet ds_userInfo = DbHelperCms.Instance.ExecuteDataset( CommandType.Text,SQL, arrParams );
                        
            using( ds_userInfo )
            { return ( ds_userInfo.Tables[ 0 ].Rows.Count > 0 ) ? ds_userInfo.Tables[ 0 ].Rows[ 0 ] : null; }
        }
        /// <summary>
        /// Unlike the ID overload, an unknown name throws an exception carrying the name, so this
        /// overload returns a row or throws and never yields null.
        /// </summary>
        public System.Data.DataRow AdminUser_RetrieveAdmin(string userName)
        {
            string SQL = string.Format("SELECT * FROM {0}Admin_User WHERE UserName = @UserName", sPre);
            OleDbParameter[] arrParams =
            {
                new OleDbParameter("@UserName", OleDbType.VarChar, 50)
            };
            arrParams[0].Value = userName;
            DataSet ds_userInfo = DbHelperCms.Instance.ExecuteDataset(CommandType.Text, SQL, arrParams);
            using (ds_userInfo)
            {
                if(ds_userInfo.Tables[0].Rows.Count==0)
                {
                    throw new Exception("无此用户或用户已过期："+ userName) ;
                }
                return (ds_userInfo.Tables[ 0 ].Rows.Count > 0 ) ? ds_userInfo.Tables[ 0 ].Rows[ 0 ] : null; }
        }

        public bool AdminUser_UpdateAdmin(int userID, string userName, bool isLock, DateTime LastLoginTime)
        {
            // Sets the name, lock flag and last login time for the row with the given ID, and
            // returns true only when exactly one row changes.
            string SQL = string.Format("UPDATE {0}Admin_User SET UserName = @UserName,IsLock = @IsLock,LastLoginTime = @LastLoginTime WHERE UserID = @UserID", sPre);

            int result;

            // OleDb binds these by position, not by name, so the array order UserName, IsLock,
            // LastLoginTime, UserID must match the placeholders in the SQL; the lowercase @userID
            // name has no effect on binding.
            OleDbParameter[] arrParams = 
			{
				new OleDbParameter("@UserName", OleDbType.VarChar, 100), 
				new OleDbParameter("@IsLock",OleDbType.SmallInt),
				new OleDbParameter("@LastLoginTime",OleDbType.Date),
                new OleDbParameter("@userID",OleDbType.Integer)

			};
            arrParams[0].Value = userName;
            arrParams[1].Value = isLock;
            arrParams[2].Value = LastLoginTime;
            arrParams[3].Value = userID;
            result = DbHelperCms.Instance.ExecuteNonQuery( CommandType.Text,SQL, arrParams );
            return (result == 1);
        }

        /// <summary>
        /// Looks up the UserId for a name and returns -1 when no row matches.
        /// AdminUser_GetManagerID returns 0 for the same case, so the two must not be mixed when
        /// checking for a missing user.
        /// </summary>
        public int AdminUser_ValidateLoginAdmin(string userName)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("select UserId from {0}Admin_User",sPre);
            sb.Append(" where UserName=@UserName ");

            OleDbParameter[] arrParams = { new OleDbParameter("@UserName", OleDbType.VarChar, 100) };
            arrParams[0].Value = userName;

            object o = DbHelperCms.Instance.ExecuteScalar(CommandType.Text, sb.ToString(), arrParams); if (!object.Equals(o, null)) { return int.Parse(o.ToString()); }
            return -1;

        }
 
        public int AdminUser_GetManagerID(string sUserName)
        {
            StringBuilder sb = new StringBuilder();
            // top 1 keeps the query to one row when several admins share a name.
            sb.Append("select top 1 UserId");
            sb.AppendFormat(" FROM {0}Admin_User where UserName=@UserName", sPre);
            
            OleDbParameter[] arrParams = { new OleDbParameter("@UserName", OleDbType.VarChar, 100) };
            arrParams[0].Value = sUserName;

            object o = DbHelperCms.Instance.ExecuteScalar(CommandType.Text, sb.ToString(), arrParams); if (!object.Equals(o, null)) { return int.Parse(o.ToString()); }
            return 0;
        }
        #endregion


        #region UserGroupProfile
        /// <summary>
        /// 查询用户组简表
        /// </summary>
        /// <param name="id">GroupID，主键，</param>
        /// <returns></returns>
        public UserGroupProfile UserGroupProfile_SelectUserGroupProfile(int id)
        {
            StringBuilder sb = new StringBuilder();
            // The column list must contain every name that UserGroupProfile_ReaderBind reads,
            // including the lowercase isauditingcontent, because a missing column makes the
            // reader's name lookup throw.
            sb.AppendFormat("select  top 1 GroupID,GroupName,CreditShigher,CreditSlower,ShowColor,IsSys,UserModelID,AllowAddClass,AllowAddContentNum,IsAuditingMember,IsAllowDelete,IsAllowModify,isauditingcontent,ManageIndex from {0}UserGroupProfile " ,sPre);
            sb.Append(" where GroupID=@GroupID ");
            OleDbParameter[] arrParams = {
					new OleDbParameter("@GroupID", OleDbType.Integer,4)			};
            arrParams[0].Value =id;
            // When no group has this ID, the caller gets a new, empty profile rather than null;
            // MarkOld is called only on a profile filled from a row.
            UserGroupProfile model = new UserGroupProfile();
            using(DbDataReader reader = DbHelperCms.Instance.ExecuteReader(CommandType.Text, sb.ToString(), arrParams))
            {
                if(reader.Read())
                {
                    model = UserGroupProfile_ReaderBind(reader);
                    model.MarkOld();
                }}
            return model;
        }

        /// <summary>
        /// 查询用户组简表
        /// </summary>
        /// <param name="GroupName"></param>
        /// <returns></returns>
        public UserGroupProfile UserGroupProfile_SelectUserGroupProfile(string GroupName)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("select  top 1 GroupID,GroupName,CreditShigher,CreditSlower,ShowColor,IsSys,UserModelID,AllowAddClass,AllowAddContentNum,IsAuditingMember,IsAllowDelete,IsAllowModify,isauditingcontent,ManageIndex from {0}UserGroupProfile ", sPre);
            sb.Append(" where GroupName=@GroupName");
            OleDbParameter[] arrParams = {
					new OleDbParameter("@GroupName", OleDbType.VarChar,50)			};
            arrParams[0].Value = GroupName;
            // Same lookup and mapping as the ID overload, keyed on GroupName; with duplicate
            // names, top 1 gives whichever row the database returns first.
            UserGroupProfile model = new UserGroupProfile();
            using (DbDataReader reader = DbHelperCms.Instance.ExecuteReader(CommandType.Text, sb.ToString(), arrParams))
            {
                if (reader.Read())
                {
                    model = UserGroupProfile_ReaderBind(reader);
                    model.MarkOld();
                }
            }
            return model;
        }

        public void UserGroupProfile_InsertUserGroupProfile(UserGroupProfile model)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("insert into {0}UserGroupProfile(" , sPre);
            // GroupID is not in the column list, so it is neither sent nor read back, and the
            // insert leaves model.Id unchanged.
            sb.Append("GroupName,CreditShigher,CreditSlower,ShowColor,IsSys,UserModelID,AllowAddClass,AllowAddContentNum,IsAuditingMember,IsAllowDelete,IsAllowModify,IsAuditingContent,ManageIndex)");
            sb.Append(" values (");
            sb.Append("@GroupName,@CreditShigher,@CreditSlower,@ShowColor,@IsSys,@UserModelID,@AllowAddClass,@AllowAddContentNum,@IsAuditingMember,@IsAllowDelete,@IsAllowModify,@IsAuditingContent,@ManageIndex)");
            // The thirteen parameters follow the column order above. OleDb binds by position, so
            // adding a column means inserting its parameter and its value at the same index.
            OleDbParameter[] arrParams = {
					new OleDbParameter("@GroupName", OleDbType.VarChar,50),
					new OleDbParameter("@CreditShigher", OleDbType.Integer,4),
					new OleDbParameter("@CreditSlower", OleDbType.Integer,4),
					new OleDbParameter("@ShowColor", OleDbType.Char,7),
					new OleDbParameter("@IsSys", OleDbType.SmallInt,1),
					new OleDbParameter("@UserModelID", OleDbType.Guid,16),
					new OleDbParameter("@AllowAddClass", OleDbType.VarChar,50),
					new OleDbParameter("@AllowAddContentNum", OleDbType.Integer,4),
					new OleDbParameter("@IsAuditingMember", OleDbType.SmallInt,1),
					new OleDbParameter("@IsAllowDelete", OleDbType.SmallInt,1),
					new OleDbParameter("@IsAllowModify", OleDbType.SmallInt,1),
					new OleDbParameter("@IsAuditingContent", OleDbType.SmallInt,1),
					new OleDbParameter("@ManageIndex", OleDbType.VarChar,100)			};
            arrParams[0].Value = model.GroupName;
            arrParams[1].Value = model.CreditShigher;
            arrParams[2].Value = model.CreditSlower;
            arrParams[3].Value = model.ShowColor;
            arrParams[4].Value = model.IsSys;
            arrParams[5].Value = model.UserModelID;
            arrParams[6].Value = model.AllowAddClass;
            arrParams[7].Value = model.AllowAddContentNum;
            arrParams[8].Value = model.IsAuditingMember;
            arrParams[9].Value = model.IsAllowDelete;
            arrParams[10].Value = model.IsAllowModify;
            arrParams[11].Value = model.IsAuditingContent;
            arrParams[12].Value = model.ManageIndex;
            DbHelperCms.Instance.ExecuteNonQuery(CommandType.Text, sb.ToString(), arrParams);
        }

        /// <summary>
        /// 修改一条数据
        /// </summary>
        /// <param name="model"></param>
        public void UserGroupProfile_UpdateUserGroupProfile(UserGroupProfile model)
        {

            StringBuilder sb = new StringBuilder();
            sb.Append("update " + IxvaRa.Configs.BaseCinfigs.ConfigsControl.Instance.TablePrefix + "UserGroupProfile set ");
            sb.Append("CreditShigher=@CreditShigher,");
            sb.Append("CreditSlower=@CreditSlower,");
            sb.Append("ShowColor=@ShowColor,");
            sb.Append("IsSys=@IsSys,");
            sb.Append("UserModelID=@UserModelID,");
            sb.Append("AllowAddClass=@AllowAddClass,");
            sb.Append("AllowAddContentNum=@AllowAddContentNum,");
            sb.Append("IsAuditingMember=@IsAuditingMember,");
            sb.Append("IsAllowDelete=@IsAllowDelete,");
            sb.Append("IsAllowModify=@IsAllowModify,");
            sb.Append("IsAuditingContent=@IsAuditingContent,");
            sb.Append("ManageIndex=@ManageIndex");
            // The row is found by GroupID, taken from model.Id, and GroupName is not among the set
            // columns, so this update never renames a group.
            sb.Append(" where  GroupID=@GroupID ");
            OleDbParameter[] arrParams = {
					new OleDbParameter("@CreditShigher", OleDbType.Integer,4),
					new OleDbParameter("@CreditSlower", OleDbType.Integer,4),
					new OleDbParameter("@ShowColor", OleDbType.Char,7),
					new OleDbParameter("@IsSys", OleDbType.SmallInt,1),
					new OleDbParameter("@UserModelID", OleDbType.Guid,16),
					new OleDbParameter("@AllowAddClass", OleDbType.VarChar,50),
					new OleDbParameter("@AllowAddContentNum", OleDbType.Integer,4),
					new OleDbParameter("@IsAuditingMember", OleDbType.SmallInt,1),
					new OleDbParameter("@IsAllowDelete", OleDbType.SmallInt,1),
					new OleDbParameter("@IsAllowModify", OleDbType.SmallInt,1),
					new OleDbParameter("@IsAuditingContent", OleDbType.SmallInt,1),
					new OleDbParameter("@ManageIndex", OleDbType.VarChar,100),
					new OleDbParameter("@GroupID", OleDbType.Integer,4),
					new OleDbParameter("@GroupName", OleDbType.VarChar,50)			};
            // Values are assigned by index and bound in that order; index 12, model.Id, fills
            // @GroupID, the last placeholder in the SQL.
            arrParams[0].Value = model.CreditShigher;
            arrParams[1].Value = model.CreditSlower;
            arrParams[2].Value = model.ShowColor;
            arrParams[3].Value = model.IsSys;
            arrParams[4].Value = model.UserModelID;
            arrParams[5].Value = model.AllowAddClass;
            arrParams[6].Value = model.AllowAddContentNum;
            arrParams[7].Value = model.IsAuditingMember;
            arrParams[8].Value = model.IsAllowDelete;
            arrParams[9].Value = model.IsAllowModify;
            arrParams[10].Value = model.IsAuditingContent;
            arrParams[11].Value = model.ManageIndex;
            arrParams[12].Value = model.Id;
            arrParams[13].Value = model.GroupName;


            // Nothing is returned, so this method does not tell the caller whether a row with that
            // GroupID existed.
            DbHelperCms.Instance.ExecuteNonQuery(CommandType.Text, sb.ToString(), arrParams);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="model"></param>
        public void UserGroupProfile_DeleteUserGroupProfile(UserGroupProfile model)
        {
            // Deletes by GroupName rather than by ID, so every row carrying that name is removed
            // and model.Id is ignored.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("delete from {0}UserGroupProfile " , sPre);
            sb.Append(" where GroupName=@GroupName");
            OleDbParameter[] arrParams = {
					new OleDbParameter("@GroupName", OleDbType.VarChar,50)			};
            arrParams[0].Value = model.GroupName;
            DbHelperCms.Instance.ExecuteNonQuery(CommandType.Text, sb.ToString(), arrParams);
        }

        public List<UserGroupProfile> UserGroupProfile_FillUserGroupProfiles()
        {
            StringBuilder sb = new StringBuilder();
            // Loads every group with no where or order by, so the list follows whatever order the
            // database returns; each item is marked old, as in the single-row lookups.
            sb.Append("select GroupID,GroupName,CreditShigher,CreditSlower,ShowColor,IsSys,UserModelID,AllowAddClass,AllowAddContentNum,IsAuditingMember,IsAllowDelete,IsAllowModify,isauditingcontent,ManageIndex ");
            sb.AppendFormat(" FROM {0}UserGroupProfile ", sPre);
            List<UserGroupProfile> items = new List<UserGroupProfile>();
            using (DbDataReader reader = DbHelperCms.Instance.ExecuteReader(CommandType.Text, sb.ToString()))
            {
                while (reader.Read())
                {
                    UserGroupProfile model = UserGroupProfile_ReaderBind(reader);
                    model.MarkOld();
                    items.Add(model);
                }
            }
            return items;
        }

        public IxvaRa.BLL.User.UserGroupProfile UserGroupProfile_ReaderBind(IDataReader rdr)
        {
            UserGroupProfile model = new UserGroupProfile();

            // Every column is read through its string form. DBNull becomes an empty string, which
            // leaves whatever value the new UserGroupProfile already holds for that member.
            if (rdr["GroupID"].ToString() != "")
            {
                // GroupID becomes model.Id, which the update and the ID lookup use as the key.
                model.Id = int.Parse(rdr["GroupID"].ToString());
            }
            // Text columns are copied without the empty check, so a null GroupName, ShowColor,
            // AllowAddClass or ManageIndex becomes an empty string.
            model.GroupName = rdr["GroupName"].ToString();
            if (rdr["CreditShigher"].ToString() != "")
            {
                model.CreditShigher = int.Parse(rdr["CreditShigher"].ToString());
            }
            if (rdr["CreditSlower"].ToString() != "")
            {
                model.CreditSlower = int.Parse(rdr["CreditSlower"].ToString());
            }
            model.ShowColor = rdr["ShowColor"].ToString();
            if (rdr["IsSys"].ToString() != "")
            {
                // Flags count as true for "1" or "true" in any letter case; any other non-empty
                // text, such as "0" or "False", sets false.
                if ((rdr["IsSys"].ToString() == "1") || (rdr["IsSys"].ToString().ToLower() == "true"))
                {
                    model.IsSys =true;
                }
                else
                {
                    model.IsSys =false;
                }
            }
            if (rdr["UserModelID"].ToString() != "")
            {
                // A non-empty UserModelID must be in a form the Guid constructor accepts;
                // otherwise a FormatException is thrown and the whole row fails to load.
                model.UserModelID = new Guid(rdr["UserModelID"].ToString());

            }
            model.AllowAddClass = rdr["AllowAddClass"].ToString();
            if (rdr["AllowAddContentNum"].ToString() != "")
            {
                model.AllowAddContentNum = int.Parse(rdr["AllowAddContentNum"].ToString());
            }
            if (rdr["IsAuditingMember"].ToString() != "")
            {
                if ((rdr["IsAuditingMember"].ToString() == "1") || (rdr["IsAuditingMember"].ToString().ToLower() == "true"))
                {
                    model.IsAuditingMember =true;
                }
                else
                {
                    model.IsAuditingMember =false;
                }
            }
            if (rdr["IsAllowDelete"].ToString() != "")
            {
                if ((rdr["IsAllowDelete"].ToString() == "1") || (rdr["IsAllowDelete"].ToString().ToLower() == "true"))
                {
                    model.IsAllowDelete =true;
                }
                else
                {
                    model.IsAllowDelete =false;
                }
            }
            if (rdr["IsAllowModify"].ToString() != "")
            {
                if ((rdr["IsAllowModify"].ToString() == "1") || (rdr["IsAllowModify"].ToString().ToLower() == "true"))
                {
                    model.IsAllowModify =true;
                }
                else
                {
                    model.IsAllowModify =false;
                }
            }
            if (rdr["isauditingcontent"].ToString() != "")
            {
                if ((rdr["isauditingcontent"].ToString() == "1") || (rdr["isauditingcontent"].ToString().ToLower() == "true"))
                {
                    model.IsAuditingContent =true;
                }
                else
                {
                    model.IsAuditingContent =false;
                }
            }
            model.ManageIndex = rdr["ManageIndex"].ToString();

            return model;
        }
        #endregion
        #region TagKey

        /// <summary>
        /// 得到最大ID
        /// </summary>
        /// <returns></returns>
        public int TagKey_GetMaxId()
        {

            // Delegates to DbHelperCms.GetMaxID with column id and table name TagKey. TagKey_Add
            // returns this value as the ID of the row it has just inserted.
            return DbHelperCms.Instance.GetMaxID( "id","TagKey" ); 
  
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool TagKey_Exists(int id)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("select count(1) from  {0}TagKey",sPre);
            sb.Append(" where id=@id ");
            OleDbParameter[] arrParams = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
            arrParams[0].Value = id;
             return DbHelperCms.Instance.Exists(sb.ToString(),arrParams); 
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool TagKey_Exists(string sWhere)
        {
            StringBuilder sb = new StringBuilder();
            // sWhere is appended as written after where, so it must be a complete condition, such
            // as id=5.
            sb.AppendFormat("select count(1) from  {0}TagKey where ",sPre);
            sb.Append(sWhere);
            return DbHelperCms.Instance.Exists(sb.ToString()); 
        }

        /// <summary>
        /// 更新一个Tag计数
        /// </summary>
        /// <param name="tagid"></param>
        public int TagKey_UpdateByDelete(int tagid)
        {
            // Lowers a tag's counter when one of its uses goes away. A Num above 1 is reduced by
            // one; otherwise the row is deleted through TagKey_Delete. The given tagid is returned
            // either way.
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select Num from  {0}TagKey where ",sPre);
            strSql.Append("ID=@ID");
            OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.VarChar,100)	 };
            parameters[0].Value = tagid;

            object obj = DbHelperCms.Instance.ExecuteScalar(CommandType.Text, strSql.ToString(), parameters);
            // num stays -1 when no tag has the ID, which also falls into the delete branch. For
            // example, Num 3 becomes 2, while Num 1 deletes the row.
            int num = -1;
            if (!Object.Equals(obj, null)) { num = int.Parse(obj.ToString()); }
            if (num > 1)
            {
                // Clearing the builder's length lets the same StringBuilder be reused for the
                // update; tagid is an int, so it is appended as plain digits.
                strSql.Length = 0;
                strSql.AppendFormat("update {0}TagKey set ",sPre);
                strSql.Append("Num=Num-1");
                strSql.Append(" where id="); strSql.Append(tagid);
                DbHelperCms.Instance.ExecuteNonQuery(CommandType.Text, strSql.ToString()); 
            }
            else
            {
                TagKey_Delete(tagid);
            }
            return tagid;
        }

        /// <summary>
        /// 更新一个Tag计数
        /// </summary>
        public int TagKey_UpdateByAdd(string tagname)
        {
            // ContentID 0 skips the TagRelateNews check in the overload below, so every call
            // raises the counter.
            return this.TagKey_UpdateByAdd(tagname, 0);
        }

        /// <summary>
        /// 更新一个Tag计数
        /// </summary>
        public int TagKey_UpdateByAdd(string tagname, int ContentID)
        {
            // Raises the counter of the named tag, or creates the tag. The returned value is the
            // tag's id, or -1 when ContentID is already linked to the tag.
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select id from  {0}TagKey where ",sPre);
            strSql.Append("TagName=@TagName");
            OleDbParameter[] parameters = {
					new OleDbParameter("@TagName", OleDbType.VarChar,100)	 };
            parameters[0].Value = tagname;

            object obj = DbHelperCms.Instance.ExecuteScalar(CommandType.Text, strSql.ToString(), parameters);
            int num = -1;
            // num is the tag id looked up by exact name, or -1 when no tag has that name.
            if (!Object.Equals(obj, null)) { num = int.Parse(obj.ToString()); }
            if (num > 0)
            {
                // Only a positive ContentID triggers the TagRelateNews lookup; both IDs are ints
                // written into the SQL as digits.
                if (ContentID > 0)
                {
                    string sql = "select id from " + sPre + "TagRelateNews where TagID=" + num + " and NewsID=" + ContentID + "";
                    if (DbHelperCms.Instance.Exists(sql)) { return -1; }//如果相关记录已存在，则返回-1，不增加Tag计数
                }

                // For an existing tag, the counter goes up by one in place and the existing id is
                // returned; for example, a tag at Num 2 used for new content becomes 3.
                strSql.Length = 0;
                strSql.AppendFormat("update  {0}TagKey set ",sPre);
                strSql.Append("Num=Num+1");
                strSql.Append(" where id="); strSql.Append(num);
                DbHelperCms.Instance.ExecuteNonQuery(CommandType.Text, strSql.ToString());
            }
            else
            {
                // For a new tag, a TagKey with Num 1 is inserted and num takes the ID that
                // TagKey_Add reports, so the first use of a name returns that new ID.
                IxvaRa.Entity.TagKey model = new IxvaRa.Entity.TagKey();

                model.Num = 1;
                model.TagName = tagname ;

                num = TagKey_Add(model);
            }

            return num;
        }

        /// <summary>
        /// 增加一条数据,并返回ID
        /// </summary>
        /// <param name="model">TagKey</param>
        public int TagKey_Add(IxvaRa.Entity.TagKey model)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("insert into  {0}TagKey(",sPre);
            strSql.Append("TagName,Num)");
            strSql.Append(" values (");
            strSql.Append("@TagName,@Num)");
            OleDbParameter[] parameters = {
					new OleDbParameter("@TagName", OleDbType.VarChar,100),
					new OleDbParameter("@Num", OleDbType.Integer,4) };
            parameters[0].Value = model.TagName;
            parameters[1].Value = model.Num;

            // The insert runs through ExecuteScalar and its result is ignored; the returned ID is
            // read afterwards as the largest id in the table.
            DbHelperCms.Instance.ExecuteScalar(CommandType.Text, strSql.ToString(), parameters);

            return TagKey_GetMaxId();
            
        }
        #endregion
        #endregion
    }
}
