<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.ElementInfos.ElementInfosUserControlUC" %>
<div><uc:JSALabelUC ID="NameJSALabelUC" runat="server" Text="Name" /> <asp:TextBox ID="NameTextBox" runat="server" /></div>
