/*
 * Settings editor for the FriendLiks widget that keeps the number of links to show. The txtNum box
 * is stored under the key "txtCount", which the widget reads back.
 */
using System;
using System.Collections.Specialized;

using IxvaRa.Base.ExtWidgets.WidgetsManage;

using IxvaRa.Modules.FriendLik.ModuleCore.Entity;
using IxvaRa.Modules.FriendLik.ModuleCore.BLL;

namespace IxvaRa.Modules.FriendLik.Widgets.FriendLiks
{
    public partial class edit : WidgetEditBase
    {
        public override void LoadData()
        {
            if (!Page.IsPostBack)
            {
                StringDictionary settings = GetSettings();
                if (!Object.Equals(settings, null))
                {
                    // Filled only on the first request, so a posted value is kept for Save.
                    this.txtNum.Text = settings["txtCount"];
                }
            }
        }

        public override void Save()
        {
            base.Save();
            StringDictionary settings = GetSettings();
            settings["txtCount"] = this.txtNum.Text;
            SaveSettings(settings);
        }
    }
}
