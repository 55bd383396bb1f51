<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.SheetConfiguration.Footer.InsertQuickLinkUC" %>
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Lbl_number_of_element" runat="server" />
<asp:DropDownList ID="DDL_number_of_quickLinks" runat="server" AutoPostBack="true" />
<asp:PlaceHolder ID="PH_quickLinks" runat="server" />
<asp:Button ID="Btn_Reset" runat="server" OnClick="Btn_Reset_Click" Text="Btn_Reset" />
<uc:SaveButtonUC ID="SaveButtonUC1" runat="server" OnSaveClick="SaveButton_Click" />
