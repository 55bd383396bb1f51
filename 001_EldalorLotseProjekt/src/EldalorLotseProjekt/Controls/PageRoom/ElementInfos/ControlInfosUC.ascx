<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.ElementInfos.ControlInfosUC" %>
<div><uc:JSALabelUC ID="NameJSALabelUC" runat="server" Text="Name" /> <asp:TextBox ID="NameTextBox" runat="server" /> <asp:DropDownList ID="Ddl_Type" runat="server" /></div>
