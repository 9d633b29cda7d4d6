/*
 * User-side links page that loads a control chosen by PageType: 0 the add control, 1 the show
 * control, 2 the Repeater list control, and other values the MPageForUer default.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Data.SqlClient;

using IxvaRa.Base;

using IxvaRa.Base.Modules;

using IxvaRa.Modules.FriendLik.ModuleCore.DAL.DataProfile;

namespace IxvaRa.Modules.FriendLik.UserPages
{
    /// <summary>
    /// 用户页面申请
    /// </summary>
    public partial class apply : MPageForUer
    {
        #region ==说明==

        public override string PageName
        {
            get { return "友情连接管理"; }
        }

        #endregion

        protected void Page_Load(object sender, System.EventArgs e)
        {
        }

        protected override void AddControl()
        {
            // Only 0, 1 and 2 are mapped here; for example, a PageType of 3 reaches
            // base.AddControl.
            if (PageType == 0)
            {
                LoadAControl("Links_Add.ascx");
            }
            else if (PageType == 1)
            {
                LoadAControl("Links_Show.ascx");
            }
            else if (PageType == 2)
            {
                LoadAControl("Links_ListRp.ascx");
            }
            else
            {
                base.AddControl();
            }
        }
    }

}
