/*
 * Singleton through which modules query the host: the name of the current authenticated user and a
 * permission check against the system UserLimits table.
 */
using System.Web;
using IxvaRa.Data.Profile;

namespace IxvaRa.Base.Modules
{
    /// <summary>
    /// 模块调用宿主的接口
    /// </summary>
    public class HostApi
    {
        public static readonly HostApi Instance = new HostApi();

        /// <summary>
        /// 登录用户名，未登录时为空串
        /// </summary>
        public string UserName
        {
            get
            {
                HttpContext context = HttpContext.Current;
                // Returns an empty string, not null, outside a request or for anonymous users.
                if (context == null || context.User == null || !context.User.Identity.IsAuthenticated)
                    return "";
                return context.User.Identity.Name;
            }
        }

        /// <summary>
        /// 系统用户权限表中是否有该用户在该模块的该权限
        /// </summary>
        public bool IsHaveLimitForUser(int UserID, int LimitID, string ModuleID)
        {
            string sql = "select count(1) from " + Host.Instance.GetSysTablePrefix + "UserLimits where UserID=@UserID and LimitID=@LimitID and ModuleID=@ModuleID";
            DbHelperCms db = DbHelperCms.Instance;
            // Exists is true when the count is above zero, so duplicate permission rows still give
            // true.
            return db.Exists(sql, db.MakeParam("@UserID", UserID), db.MakeParam("@LimitID", LimitID), db.MakeParam("@ModuleID", ModuleID));
        }
    }
}
