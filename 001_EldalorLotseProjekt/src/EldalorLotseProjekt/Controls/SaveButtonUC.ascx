<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.SaveButtonUC" %>
<asp:Button ID="SaveBtn" runat="server" Text="Speichern" OnClick="SaveButton_Click" /><asp:Label ID="Label2" runat="server" />
