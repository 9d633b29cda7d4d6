namespace IxvaRa.Modules.FriendLik.AdminPages.Controls.Links
{
    public partial class Links_Add
    {
        protected IxvaRa.Control.TextBoxVl WebName;
        protected IxvaRa.Control.TextBoxVl Url;
        protected IxvaRa.Control.TextBoxVl WebLog;
        protected IxvaRa.Control.TextBoxVl Demo;
    }
}
