/*
 * Access implementation of the user data layer. It looks up a user's ID by name in the prefixed
 * Users table through DbHelperUser, passing the name as an OleDb parameter.
 */
using System.Data;
using System.Data.OleDb;
using System.Text;
using IxvaRa.Data.Profile;
using IxvaRa.Data.User.Interface;

namespace IxvaRa.Data.User
{
    /// <summary>
    /// 用户数据层（Access）
    /// </summary>
    public class DataProviderUser : IDataProviderUser
    {
        /// <summary>
        /// 数据表前缀
        /// </summary>
        private static string sPre
        {
            // Read on every access, so with a prefix of ab_ the query targets ab_Users.
            get { return IxvaRa.Configs.BaseCinfigs.ConfigsControl.Instance.TablePrefix; }
        }

        #region 用户

        /// <summary>
        /// 按用户名得到用户ID，没有该用户时为-1
        /// </summary>
        public int UserCustomField_GetUserIDByName(string UserName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select top 1 UserID from {0}Users ", sPre);
            strSql.Append(" where UserName=@UserName ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@UserName", OleDbType.VarChar,100)			};
            parameters[0].Value = UserName;

            object obj = DbHelperUser.Instance.ExecuteScalar(CommandType.Text, strSql.ToString(), parameters);
            // ExecuteScalar gives null when no row matches, which becomes -1; a found ID is parsed
            // from its string form.
            if (obj == null)
            {
                return -1;
            }
            return int.Parse(obj.ToString());
        }

        #endregion
    }
}
