<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.ConnectionsDropDownList.ConnectionsDropDownListUC" %>
<asp:DropDownList ID="ConnectionDropDownList" runat="server" OnSelectedIndexChanged="ConnectionDropDownList_SelectedIndexChanged" AutoPostBack="true" />
