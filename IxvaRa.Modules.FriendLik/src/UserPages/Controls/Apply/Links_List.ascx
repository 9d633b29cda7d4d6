<%@ Control Language="C#" AutoEventWireup="true" Inherits="IxvaRa.Modules.FriendLik.UserPages.Controls.Apply.Links_List" %>
<p><a href="<%= GetAddLink() %>">添加</a></p>
<asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false">
    <Columns>
        <asp:BoundField DataField="id" HeaderText="ID" />
        <asp:BoundField DataField="WebName" HeaderText="网站名称" />
        <asp:BoundField DataField="Url" HeaderText="网址" />
        <asp:BoundField DataField="AddUser" HeaderText="添加人" />
        <asp:BoundField DataField="IsAuditing" HeaderText="审核" />
        <asp:TemplateField>
            <ItemTemplate>
                <a href='<%# GetShowLink(Eval("id")) %>'>查看</a>
                <asp:PlaceHolder ID="phEdit" runat="server" Visible='<%# CanModify %>'><a href='<%# GetEditLink(Eval("id")) %>'>修改</a></asp:PlaceHolder>
                <asp:LinkButton ID="lbDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("id") %>' Visible='<%# CanDelete %>' Text="删除" />
            </ItemTemplate>
        </asp:TemplateField>
    </Columns>
</asp:GridView>
