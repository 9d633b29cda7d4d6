namespace IxvaRa.Modules.FriendLik.Widgets.FriendLiks
{
    public partial class widget
    {
        protected global::System.Web.UI.WebControls.Repeater rpDataList;
    }
}
