<%@ Page Language="C#" %>
<script runat="server">
    // The CMS's front: with mid (the module), t=1 and id, the module's home show control; else the
    // friend-links widget (fixed instance "home-friendliks").
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        if (Request.QueryString["mid"] == IxvaRa.Modules.FriendLik.SettingInfo.Instance.GetBaseConfig.Instance.ModuleID && Request.QueryString["t"] == "1")
        {
            phBody.Controls.Add(LoadControl("~/Modules/FriendLik/MForHome1.ascx"));
            return;
        }
        IxvaRa.Base.ExtWidgets.WidgetsManage.WidgetBase widget = (IxvaRa.Base.ExtWidgets.WidgetsManage.WidgetBase)LoadControl("~/Modules/FriendLik/Widgets/FriendLiks/widget.ascx");
        widget.WidgetID = "home-friendliks";
        phBody.Controls.Add(widget);
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><title>IxvaRa</title></head>
<body>
    <form id="form1" runat="server">
        <asp:PlaceHolder ID="phBody" runat="server" />
    </form>
</body>
</html>
