<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.FontDropDownListUC" %>
<asp:DropDownList ID="DDL_fonts" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DDL_fonts_SelectedIndexChanged" />
