<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.ChooseMultipleChannelsUC" %>
<asp:PlaceHolder ID="ChooseChannelsPlaceHolder" runat="server" />
