<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DiversUC.RangeDropDownListUC" %>
<asp:DropDownList ID="RangeDropDownList" runat="server" OnSelectedIndexChanged="RangeDropDownList_SelectedIndexChanged" AutoPostBack="true" />
