<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.CustomClasses.GenericChannelsSettingsUC" %>
<asp:Table ID="ChannelsTable" runat="server" />
