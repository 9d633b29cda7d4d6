/*
 * Reads the logged-in user's numeric ID from the user data of the current request's forms
 * authentication ticket.
 */
using System.Web;
using System.Web.Security;

namespace IxvaRa.Core
{
    /// <summary>
    /// 应用程序全局信息
    /// </summary>
    public class AplicationGlobal
    {
        /// <summary>
        /// 登录用户ID（表单票据的用户数据），未登录时为0
        /// </summary>
        public static int UserID
        {
            get
            {
                HttpContext context = HttpContext.Current;
                FormsIdentity identity = context == null || context.User == null ? null : context.User.Identity as FormsIdentity;
                int id;
                // Zero is returned when there is no HTTP context, no forms identity, or user data
                // that is not an integer.
                return identity != null && int.TryParse(identity.Ticket.UserData, out id) ? id : 0;
            }
        }
    }
}
