<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.SheetConfiguration.FavouritesGeneralUC" %>
<asp:Label ID="FavLabel" runat="server" />
<uc:JSALabelUC ID="LabelJSALabelUC" runat="server" />
<asp:TextBox ID="TextLabelTextBox" runat="server" />
<asp:Button ID="Btn_Reset" runat="server" OnClick="Btn_Reset_Click" Text="Btn_Reset" />
<uc:SaveButtonUC ID="SaveButtonUC1" runat="server" OnSaveClick="SaveButton_Click" />
