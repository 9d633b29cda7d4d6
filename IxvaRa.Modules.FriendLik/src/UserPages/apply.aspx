<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="../TestDd.Master" Inherits="IxvaRa.Modules.FriendLik.UserPages.apply" %>
<asp:Content ID="cBody" ContentPlaceHolderID="ctphBody" runat="server">
    <asp:PlaceHolder ID="phControls" runat="server" />
</asp:Content>
