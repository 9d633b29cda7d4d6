namespace IxvaRa.Modules.FriendLik.ExtensionsCtrls.TextBoxLinks
{
    public partial class edit
    {
        protected global::IxvaRa.Control.DropDownList drpBoxType;

        protected global::IxvaRa.Control.TextBox txtHeight;

        protected global::IxvaRa.Control.TextBox txtWidth;
    }
}
