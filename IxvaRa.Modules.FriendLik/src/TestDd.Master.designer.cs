namespace IxvaRa.Modules.FriendLik
{
    public partial class TestDd
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::IxvaRa.Control.CustomTagsDiv ctdTags;

        protected global::IxvaRa.Control.Notes ntTips;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder ctphBody;
    }
}
