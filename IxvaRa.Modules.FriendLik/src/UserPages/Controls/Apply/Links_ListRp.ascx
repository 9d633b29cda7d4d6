<%@ Control Language="C#" AutoEventWireup="true" Inherits="IxvaRa.Modules.FriendLik.UserPages.Controls.Apply.Links_ListRp" %>
<ul class="links">
<asp:Repeater ID="rpList" runat="server">
    <ItemTemplate>
        <li><%# Eval("WebName") %>
            <a href='<%# GetModifyUrl + Eval("id") %>'>修改</a>
            <a href='?t=2&amp;delid=<%# Eval("id") %>'>删除</a></li>
    </ItemTemplate>
</asp:Repeater>
</ul>
