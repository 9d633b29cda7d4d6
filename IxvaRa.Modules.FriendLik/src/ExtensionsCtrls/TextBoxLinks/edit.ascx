<%@ Control Language="C#" AutoEventWireup="true" Inherits="IxvaRa.Modules.FriendLik.ExtensionsCtrls.TextBoxLinks.edit" %>
<%@ Register Assembly="IxvaRa.Base" Namespace="IxvaRa.Control" TagPrefix="ix" %>
<p>类型
    <ix:DropDownList ID="drpBoxType" runat="server">
        <asp:ListItem Value="0" Text="单行" />
        <asp:ListItem Value="1" Text="多行" />
    </ix:DropDownList>
</p>
<p>高度 <ix:TextBox ID="txtHeight" runat="server" /> 宽度 <ix:TextBox ID="txtWidth" runat="server" /></p>
