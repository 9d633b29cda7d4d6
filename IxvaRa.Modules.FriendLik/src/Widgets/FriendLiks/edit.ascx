<%@ Control Language="C#" AutoEventWireup="true" Inherits="IxvaRa.Modules.FriendLik.Widgets.FriendLiks.edit" %>
<%@ Register Assembly="IxvaRa.Base" Namespace="IxvaRa.Control" TagPrefix="ix" %>
<p>显示条数 <ix:TextBoxVl ID="txtNum" runat="server" /></p>
