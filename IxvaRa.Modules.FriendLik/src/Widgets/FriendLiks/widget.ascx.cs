/*
 * Widget that lists WebSiteInfo links in a Repeater. It passes the count saved by its editor to
 * GetListArray and builds detail links back to the current page.
 */
using System.Collections.Specialized;

using IxvaRa.Base.ExtWidgets.WidgetsManage;

using IxvaRa.Modules.FriendLik.ModuleCore.Entity;
using IxvaRa.Modules.FriendLik.ModuleCore.BLL;

namespace IxvaRa.Modules.FriendLik.Widgets.FriendLiks
{
    public partial class widget : WidgetBase
    {
        public override void LoadData()
        {
            if (!IsPostBack)
            {                
                // Defaults to 10 when no txtCount setting exists. A stored value that is not a
                // whole number makes int.Parse throw.
                int iCount = 10;
                StringDictionary settings = GetSettings();
                if (settings.ContainsKey("txtCount"))
                {
                    iCount =int.Parse(settings["txtCount"]);
                }
                rpDataList.DataSource = ModuleCore.BLL.WebSiteInfo.Instance.GetListArray(iCount, "");
                rpDataList.DataBind();
                
            }
        }

        public override string Name
        {
            get { return "FriendLiks"; }
        }

        public override bool IsEditable  
        {
            get { return true; }
        }

        protected string GetUrl(object id)
        {
            // Parameters are joined with &, so RawUrl must already carry a query string; for
            // example, "/p.aspx?x=1" with id 7 gives "/p.aspx?x=1&mid=<ModuleID>&t=1&id=7".
            return Request.RawUrl + "&mid=" + SettingInfo.Instance.GetBaseConfig.Instance.ModuleID + "&t=1&id=" + id;
        }
    }
}
