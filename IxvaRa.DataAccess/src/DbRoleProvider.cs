/*
 * Implements the ASP.NET RoleProvider contract on two tables, {prefix}Roles and {prefix}UserRoles,
 * which it reaches through DbHelperCms with OLE DB parameters. Initialize must run first, because
 * it stores the table prefix and application name that every query and the ApplicationName getter
 * read. User names become numeric ids through DbProviderUser, and role names become ids through
 * GetRoleId, which returns -1 when no row matches. The membership queries then work on those ids.
 * Listing users in a role, searching them, and setting the application name throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections.Specialized;
using System.Configuration.Provider;
using System.Data;
using System.Data.OleDb;
using System.Security.Cryptography;
using System.Web.Security;
using IxvaRa.Data.Profile;
using IxvaRa.Configs.BaseCinfigs;

using IxvaRa.Data.User.Interface;


namespace IxvaRa.Data.Access
{
    public class DbRoleProvider : RoleProvider
    {
        /// <summary>
        /// Put in front of every table name in the SQL; with prefix "cms_", for example, the role
        /// lookup reads cms_Roles. It is set once in Initialize, from config or else from
        /// ConfigsControl.
        /// </summary>
        private string tablePrefix;
        /// <summary>
        /// Only returned by ApplicationName; no query here filters by it.
        /// </summary>
        private string applicationName;

        #region ProviderBase Members

        /// <summary>
        /// Takes each attribute it knows and removes it from config, so anything left at the end is
        /// an attribute this provider does not handle.
        /// </summary>
        public override void Initialize(string name, NameValueCollection config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            if (String.IsNullOrEmpty(name))
            {
                name = "DbMembershipProvider";
            }

            // A missing or empty description is replaced before base.Initialize, which reads it.
            if (String.IsNullOrEmpty(config["description"]))
            {
                config.Remove("description");
                config.Add("description", "Generic Database Membership Provider");
            }

            base.Initialize(name, config);

            // connectionStringName is accepted and dropped; the connection comes from
            // DbHelperCms.Instance.
            if (config["connectionStringName"] != null)
            {
                config.Remove("connectionStringName");
            }

            // A configured prefix wins; otherwise the site-wide prefix from ConfigsControl is
            // used.
            if (config["tablePrefix"] == null)
            {
                config["tablePrefix"] = ConfigsControl.Instance.TablePrefix;
            }

            tablePrefix = config["tablePrefix"];
            config.Remove("tablePrefix");

            // parmPrefix is defaulted and removed without being stored, so it passes the leftover
            // check below; the SQL in this class writes "@" literally.
            if (config["parmPrefix"] == null)
            {
                config["parmPrefix"] = "@";
            }
            config.Remove("parmPrefix");

            if (config["applicationName"] == null)
            {
                config["applicationName"] = "SwordWeb";
            }

            applicationName = config["applicationName"];
            config.Remove("applicationName");

            // check to see if we have any unrecognized attribute
            if (config.Count > 0)
            {
                // Only the first leftover key is reported; an extra "foo" attribute, for example,
                // throws "Unrecognized attribute: foo".
                string key = config.GetKey(0);
                if (!String.IsNullOrEmpty(key))
                {
                    throw new ProviderException("Unrecognized attribute: " + key);
                }
            }

        }

        #endregion

        /// <summary>
        /// Turns a role name into its numeric id. ExecuteScalar gives null when no row matches,
        /// which becomes -1. The cast expects RoleId to come back as a boxed Int32.
        /// </summary>
        private int GetRoleId(string roleName)
        {
            string sql = string.Format(
                "SELECT RoleId FROM {0}Roles WHERE [Role] = @RoleName",
                this.tablePrefix);


            OleDbParameter[] args = 
               {  
                    new OleDbParameter("@RoleName", OleDbType.VarChar, 100) 				
               };
            args[0].Value = roleName;


            object roleId = DbHelperCms.Instance.ExecuteScalar(CommandType.Text, sql, args);
            if (!object.Equals(roleId, null))
            {
                return (int)roleId;
            }
            else
            {
                return -1;
            }

        }

        #region RoleProvider Members

        /// <summary>
        /// Resolves both names to ids, then looks for a UserRoles row that holds both; the scalar
        /// returned is that row's UserId.
        /// </summary>
        public override bool IsUserInRole(string username, string roleName)
        {
            int userId = DbProviderUser.GetInstance().UserCustomField_GetUserIDByName(username);
            int roleId = GetRoleId(roleName);

            string sql = string.Format(
                "SELECT UserId FROM {0}UserRoles " +
                "WHERE UserId = @UserId AND RoleId = @RoleId",
                this.tablePrefix);

            OleDbParameter[] parameters =  {
                 new OleDbParameter("@UserId", OleDbType.Integer),
                 new OleDbParameter("@RoleId", OleDbType.Integer)
               };

            parameters[0].Value = userId;
            parameters[1].Value = roleId;

            object retValue = DbHelperCms.Instance.ExecuteScalar(CommandType.Text, sql, parameters);

            // A null result, a value that is not an int (such as DBNull or a wider numeric type),
            // or a different id all count as not in the role.
            if ((retValue == null) || !(retValue is int) || ((int)retValue != userId))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Joins UserRoles to Roles on RoleId and returns the role names sorted by the database; a
        /// user with no rows gets an empty array, not null.
        /// </summary>
        public override string[] GetRolesForUser(string username)
        {
            int userId = DbProviderUser.GetInstance().UserCustomField_GetUserIDByName(username);
            List<string> roles = new List<string>();

            string sql = string.Format(
                "SELECT [Role] FROM {0}UserRoles ur, {0}Roles r " +
                "WHERE ur.UserId = @UserId AND ur.RoleId = r.RoleId " +
                "ORDER BY [Role]",

                this.tablePrefix);

            OleDbParameter[] parameters =  {
                 new OleDbParameter("@UserId", OleDbType.Integer)
               };

            parameters[0].Value = userId;

            using (IDataReader reader =
                  DbHelperCms.Instance.ExecuteReader(CommandType.Text, sql, parameters))
            {
                while (reader.Read())
                {
                    roles.Add(reader.GetString(0));
                }
            }

            return roles.ToArray();
        }

        /// <summary>
        /// Inserts a row with just the name; RoleId is not given here, so its value comes from the
        /// table, and GetRoleId later reads it back by name.
        /// </summary>
        public override void CreateRole(string roleName)
        {
            string sql = string.Format(
                "INSERT INTO {0}Roles (role) VALUES (@role)",
                this.tablePrefix);

            OleDbParameter[] parameters =  {
                 new OleDbParameter("@role", OleDbType.VarChar, 100) 				

               };

            parameters[0].Value = roleName;

            DbHelperCms.Instance.ExecuteNonQuery(CommandType.Text, sql, parameters);

        }

        /// <summary>
        /// When throwOnPopulatedRole is true, the role's id is checked against UserRoles before
        /// anything is deleted. Returns true when at least one Roles row was removed.
        /// </summary>
        public override bool DeleteRole(string roleName, bool throwOnPopulatedRole)
        {

            bool result = false;

            if (throwOnPopulatedRole)
            {
                OleDbParameter[] roleParameters =  {
                     new OleDbParameter("@RoleId", OleDbType.Integer)
                   };
                roleParameters[0].Value = GetRoleId(roleName);

                if (DbHelperCms.Instance.Exists(string.Format(
                    "SELECT count(*) FROM {0}UserRoles WHERE RoleId = @RoleId",
                    this.tablePrefix), roleParameters))
                {
                    // Thrown before the DELETE runs, so a populated role stays intact.
                    throw new ProviderException("Cannot delete a populated role: " + roleName);
                }
            }

            string sql = string.Format(
                "DELETE FROM {0}Roles WHERE Role = @role",
                this.tablePrefix);

            OleDbParameter[] parameters =  {
                 new OleDbParameter("@role", OleDbType.VarChar, 100)
				
               };

            parameters[0].Value = roleName;

            // Only the Roles row matching the name is deleted; rows in UserRoles that refer to its
            // id are not touched here.
            result = DbHelperCms.Instance.ExecuteNonQuery(CommandType.Text, sql, parameters) > 0;


            return result;

        }

        /// <summary>
        /// The role exists when the reader yields at least one row; the id itself is never read.
        /// </summary>
        public override bool RoleExists(string roleName)
        {
            bool exists = false;

            string sql = string.Format(
                "SELECT roleID FROM {0}Roles WHERE role = @role",
                this.tablePrefix);

            OleDbParameter[] parameters =  {
                 new OleDbParameter("@role", OleDbType.VarChar, 100)
               };

            parameters[0].Value = roleName;

            using (IDataReader reader = DbHelperCms.Instance.ExecuteReader(
                CommandType.Text, sql, parameters))
            {
                if (reader.Read())
                {
                    exists = true;
                }
            }

            return exists;
        }



        /// <summary>
        /// Works through every user and role pair in order, inserting one UserRoles row per pair.
        /// An unknown role throws only when it is reached, so earlier pairs are already inserted:
        /// users {a,b} with roles {r1,missing} inserts a/r1 and then throws.
        /// </summary>
        public override void AddUsersToRoles(string[] usernames, string[] roleNames)
        {
            int userId;
            int roleId;
            string sql;
            OleDbParameter[] parameters;

            foreach (string username in usernames)
            {
                // Resolved once per user and reused for each role in the inner loop.
                userId = DbProviderUser.GetInstance().UserCustomField_GetUserIDByName(username);

                foreach (string roleName in roleNames)
                {
                    roleId = this.GetRoleId(roleName);
                    if (roleId == -1)
                    {
                        throw new ProviderException("Role not found: " + roleName);
                    }

                    sql = string.Format(
                        "INSERT INTO {0}UserRoles (UserID, RoleID) VALUES (@uID, @rID)",
                        this.tablePrefix);

                    parameters = new OleDbParameter[]{
				        new OleDbParameter("@uID",OleDbType.Integer, 4),
				        new OleDbParameter("@rID", OleDbType.Integer, 4)};
                    parameters[0].Value = userId;
                    parameters[1].Value = roleId;

                    DbHelperCms.Instance.ExecuteNonQuery(CommandType.Text, sql, parameters);


                }
            }

        }

        /// <summary>
        /// Deletes one UserRoles row per user and role pair. The affected-row count is ignored, so
        /// a pair that has no row passes without notice.
        /// </summary>
        public override void RemoveUsersFromRoles(string[] usernames, string[] roleNames)
        {
            int userId;
            int roleId;
            string sql;
            OleDbParameter[] parameters;

            foreach (string username in usernames)
            {
                userId = DbProviderUser.GetInstance().UserCustomField_GetUserIDByName(username);

                foreach (string roleName in roleNames)
                {
                    roleId = this.GetRoleId(roleName);

                    sql = string.Format(
                        "DELETE FROM {0}UserRoles WHERE UserID = @uID AND RoleID = @rID",
                        this.tablePrefix);

                    parameters = new OleDbParameter[]{
				        new OleDbParameter("@uID",OleDbType.Integer, 4),
				        new OleDbParameter("@rID", OleDbType.Integer, 4)};
                    parameters[0].Value = userId;
                    parameters[1].Value = roleId;

                    DbHelperCms.Instance.ExecuteNonQuery(CommandType.Text, sql, parameters);


                }
            }

        }


        public override string[] GetUsersInRole(string roleName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reads every role name with no ORDER BY, unlike GetRolesForUser, so the order is whatever
        /// the database returns.
        /// </summary>
        public override string[] GetAllRoles()
        {

            List<string> results = new List<string>();

            string sql = string.Format(
                "SELECT role FROM {0}Roles",
                this.tablePrefix);

            using (IDataReader reader =
                DbHelperCms.Instance.ExecuteReader(CommandType.Text, sql))
            {
                while (reader.Read())
                {
                    results.Add(reader.GetString(0));
                }
            }

            return results.ToArray();
        }

        public override string[] FindUsersInRole(string roleName, string usernameToMatch)
        {
            throw new NotSupportedException();

        }

        /// <summary>
        /// Read-only: the value comes from Initialize, which defaults it to "SwordWeb", and
        /// assigning it throws.
        /// </summary>
        public override string ApplicationName
        {
            get
            {
                return this.applicationName;
            }
            set
            {
                throw new NotSupportedException();
            }
        }


        #endregion
    }
}
