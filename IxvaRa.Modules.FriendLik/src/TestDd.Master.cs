/*
 * Master page with an empty load handler; its form, tag area, notes control and content
 * placeholder are declared in the designer part.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using IxvaRa.BLL;
using IxvaRa.Control;
using IxvaRa.Modules.FriendLik.ModuleCore.Entity;

namespace IxvaRa.Modules.FriendLik
{
    public partial class TestDd : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
    }
}
