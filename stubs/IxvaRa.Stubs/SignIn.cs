// STAND-IN: this file replaces the CMS's sign-in service, which is not rebuilt. SignIn.axd?name=N&id=I
// signs user N in with a forms ticket whose user data is the id I (what HostApi.UserName and
// AplicationGlobal.UserID read); SignIn.axd with no name signs out.
using System;
using System.Web;
using System.Web.Security;

namespace IxvaRa.Stubs
{
    public class SignInHandler : IHttpHandler
    {
        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            string name = context.Request["name"];
            if (string.IsNullOrEmpty(name))
            {
                FormsAuthentication.SignOut();
                context.Response.Write("signed out");
                return;
            }
            FormsAuthenticationTicket ticket = new FormsAuthenticationTicket(1, name, DateTime.Now, DateTime.Now.AddHours(1), false, context.Request["id"] ?? "0");
            context.Response.Cookies.Add(new HttpCookie(FormsAuthentication.FormsCookieName, FormsAuthentication.Encrypt(ticket)));
            context.Response.Write("signed in " + name);
        }
    }
}
