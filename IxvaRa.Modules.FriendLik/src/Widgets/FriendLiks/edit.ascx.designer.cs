namespace IxvaRa.Modules.FriendLik.Widgets.FriendLiks
{
    public partial class edit
    {
        protected global::IxvaRa.Control.TextBoxVl txtNum;
    }
}
