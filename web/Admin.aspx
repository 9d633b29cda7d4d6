<%@ Page Language="C#" %>
<%@ Register Assembly="IxvaRa.ControlData" Namespace="IxvaRa.ControlData" TagPrefix="ix" %>
<%@ Import Namespace="IxvaRa.Base.ExtWidgets.WidgetsManage" %>
<%@ Import Namespace="IxvaRa.Base.ExtWidgets.ModelCtr" %>
<script runat="server">
    // The CMS's admin host: c=widget places the widget's edit control, c=setting the module's settings,
    // c=model&id=N model-control record N's TextBoxLinks control (its value from v) and edit control.
    WidgetEditBase widgetEdit;
    ModelCtrlBase modelCtrl;
    ModelCtrlEditBase modelEdit;

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        string c = Request.QueryString["c"];
        if (c == "widget")
        {
            widgetEdit = (WidgetEditBase)LoadControl("~/Modules/FriendLik/Widgets/FriendLiks/edit.ascx");
            widgetEdit.WidgetID = "home-friendliks";
            phBody.Controls.Add(widgetEdit);
        }
        else if (c == "setting")
        {
            phBody.Controls.Add(LoadControl("~/Modules/FriendLik/Setting.ascx"));
        }
        else if (c == "model")
        {
            modelCtrl = (ModelCtrlBase)LoadControl("~/Modules/FriendLik/ExtensionsCtrls/TextBoxLinks/Ctrl.ascx");
            modelEdit = (ModelCtrlEditBase)LoadControl("~/Modules/FriendLik/ExtensionsCtrls/TextBoxLinks/edit.ascx");
            modelCtrl.ID = "ctrl";
            modelEdit.ID = "edit";
            modelCtrl.DataID = modelEdit.DataID = int.Parse(Request.QueryString["id"]);
            phBody.Controls.Add(modelCtrl);
            phBody.Controls.Add(modelEdit);
        }
        btnSave.Visible = widgetEdit != null || modelEdit != null;
        btnValue.Visible = modelCtrl != null;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            mcList.BindD();
            if (modelCtrl != null && Request.QueryString["v"] != null)
                modelCtrl.SetValue(Request.QueryString["v"]);
        }
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        if (widgetEdit != null) widgetEdit.Save();
        if (modelEdit != null) modelEdit.Save();
        ltResult.Text = "saved";
    }

    protected void btnValue_Click(object sender, EventArgs e)
    {
        ltResult.Text = "value: " + HttpUtility.HtmlEncode(modelCtrl.GetValue());
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><title>IxvaRa admin</title></head>
<body>
    <form id="form1" runat="server">
        <p>模型控件记录 <ix:ModelCtr ID="mcList" runat="server" /></p>
        <asp:PlaceHolder ID="phBody" runat="server" />
        <asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" />
        <asp:Button ID="btnValue" runat="server" Text="取值" OnClick="btnValue_Click" />
        <p id="result"><asp:Literal ID="ltResult" runat="server" /></p>
    </form>
</body>
</html>
