<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.SheetConfiguration.FavouritesGeneralUC" %>
<asp:Label ID="FavLabel" runat="server" Text="Favoriten" />
<uc:JSALabelUC ID="LabelJSALabelUC" runat="server" Text="Name" />
<asp:TextBox ID="TextLabelTextBox" runat="server" />
<asp:Button ID="Btn_Reset" runat="server" OnClick="Btn_Reset_Click" Text="Zurücksetzen" />
<uc:SaveButtonUC ID="SaveButtonUC1" runat="server" OnSaveClick="SaveButton_Click" />
