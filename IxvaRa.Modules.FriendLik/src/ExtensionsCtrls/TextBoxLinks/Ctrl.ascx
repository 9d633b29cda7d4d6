<%@ Control Language="C#" AutoEventWireup="true" Inherits="IxvaRa.Modules.FriendLik.ExtensionsCtrls.TextBoxLinks.Ctrl" %>
<%@ Register Assembly="IxvaRa.Base" Namespace="IxvaRa.Control" TagPrefix="ix" %>
<ix:TextBoxVl ID="txtBox" runat="server" />
