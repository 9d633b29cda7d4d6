<%@ Control Language="C#" AutoEventWireup="true" Inherits="IxvaRa.Modules.FriendLik.AdminPages.Controls.Links.Links_Add" %>
<%@ Register Assembly="IxvaRa.Base" Namespace="IxvaRa.Control" TagPrefix="ix" %>
<asp:PlaceHolder ID="phCtrList" runat="server">
    <p>网站名称 <ix:TextBoxVl ID="WebName" runat="server" /></p>
    <p>网址 <ix:TextBoxVl ID="Url" runat="server" /></p>
    <p>网站Logo <ix:TextBoxVl ID="WebLog" runat="server" /></p>
    <p>说明 <ix:TextBoxVl ID="Demo" runat="server" TextMode="MultiLine" /></p>
</asp:PlaceHolder>
<asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" />
