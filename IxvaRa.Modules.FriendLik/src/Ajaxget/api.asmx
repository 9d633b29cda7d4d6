<%@ WebService Language="C#" Class="IxvaRa.Modules.FriendLik.Ajaxget.api" %>
