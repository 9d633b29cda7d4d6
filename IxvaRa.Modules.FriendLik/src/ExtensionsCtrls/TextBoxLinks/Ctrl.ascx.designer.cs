namespace IxvaRa.Modules.FriendLik.ExtensionsCtrls.TextBoxLinks
{
    public partial class Ctrl
    {
        protected IxvaRa.Control.TextBoxVl txtBox;
    }
}
