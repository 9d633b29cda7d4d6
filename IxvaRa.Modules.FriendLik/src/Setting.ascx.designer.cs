namespace IxvaRa.Modules.FriendLik
{
    public partial class Setting
    {
        protected System.Web.UI.WebControls.CheckBox cbIsAllow;
    }
}
