<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.SheetConfiguration.Footer.InsertQuickLinkUC" %>
<asp:Label ID="Label1" runat="server" Text="Schnellzugriffe" />
<asp:Label ID="Lbl_number_of_element" runat="server" Text="Anzahl" />
<asp:DropDownList ID="DDL_number_of_quickLinks" runat="server" AutoPostBack="true" />
<asp:PlaceHolder ID="PH_quickLinks" runat="server" />
<asp:Button ID="Btn_Reset" runat="server" OnClick="Btn_Reset_Click" Text="Zurücksetzen" />
<uc:SaveButtonUC ID="SaveButtonUC1" runat="server" OnSaveClick="SaveButton_Click" />
