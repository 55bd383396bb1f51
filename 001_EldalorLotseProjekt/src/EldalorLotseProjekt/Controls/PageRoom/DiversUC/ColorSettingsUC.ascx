<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DiversUC.ColorSettingsUC" %>
<asp:TextBox ID="ColorTextBox" runat="server" OnTextChanged="ColorTextBox_TextChanged" />
<asp:Button ID="DefaultColorButton" runat="server" OnClick="DefaultColorButton_Click" Text="Standardfarbe" />
