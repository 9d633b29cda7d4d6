<%@ Control Language="C#" AutoEventWireup="true" Inherits="IxvaRa.Modules.FriendLik.Widgets.FriendLiks.widget" %>
<ul class="friendliks">
<asp:Repeater ID="rpDataList" runat="server">
    <ItemTemplate>
        <li><a href='<%# GetUrl(Eval("id")) %>'><%# Eval("WebName") %></a></li>
    </ItemTemplate>
</asp:Repeater>
</ul>
