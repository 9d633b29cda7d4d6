/*
 * User list control that binds its rows to a Repeater named rpList instead of the base GridView,
 * by overriding BindData.
 */
using System.Web.UI.WebControls;
using IxvaRa.Base.Modules;

namespace IxvaRa.Base.ControlPage
{
    /// <summary>
    /// 用户页面的列表控件（Repeater rpList）
    /// </summary>
    public abstract class MPUCBaseListForUserRp : MPUCBaseListForUser
    {
        protected Repeater rpList;

        protected override void BindData(object data)
        {
            rpList.DataSource = data;
            rpList.DataBind();
        }
    }
}
