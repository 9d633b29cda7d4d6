<%@ Control Language="C#" AutoEventWireup="true" Inherits="IxvaRa.Modules.FriendLik.AdminPages.Controls.Links.Links_Show" %>
<% if (Model != null) { %>
<dl class="link">
    <dt>网站名称</dt><dd class="WebName"><%: Model.WebName %></dd>
    <dt>网址</dt><dd class="Url"><%: Model.Url %></dd>
    <dt>网站Logo</dt><dd class="WebLog"><%: Model.WebLog %></dd>
    <dt>说明</dt><dd class="Demo"><%: Model.Demo %></dd>
    <dt>添加人</dt><dd class="AddUser"><%: Model.AddUser %></dd>
    <dt>审核</dt><dd class="IsAuditing"><%: Model.IsAuditing %></dd>
</dl>
<% } %>
