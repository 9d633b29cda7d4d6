/*
 * Admin page for links that picks which user control to load from PageType: 0 loads the add
 * control, 1 loads the show control, and any other value falls back to the MPage default.
 */
using System;
using System.Web;
using System.Data.SqlClient;

using IxvaRa.Base.Modules;

using IxvaRa.Modules.FriendLik.ModuleCore.DAL.DataProfile;

namespace IxvaRa.Modules.FriendLik.AdminPages
{
    public partial class Links : MPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected override void AddControl()
        {
            if (PageType == 0)
            {
                LoadAControl("Links_Add.ascx");
            }
            else if (PageType == 1)
            {
                LoadAControl("Links_Show.ascx");
            }
            else
            {
                base.AddControl();
            }
        }
    }
}
