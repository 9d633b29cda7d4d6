<%@ Control Language="C#" AutoEventWireup="true" Inherits="IxvaRa.Modules.FriendLik.Setting" %>
<p><asp:CheckBox ID="cbIsAllow" runat="server" Text="允许用户在前台添加" /></p>
<asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" />
