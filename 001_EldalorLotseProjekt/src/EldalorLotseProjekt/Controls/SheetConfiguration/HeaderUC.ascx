<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.SheetConfiguration.HeaderUC" %>
<asp:Label ID="Label1" runat="server" Text="Kopfzeile" />
<asp:CheckBoxList ID="CheckBoxList_header" runat="server" OnSelectedIndexChanged="CheckBoxList_header_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Text="Zurück" /><asp:ListItem Text="Datum" /><asp:ListItem Text="Uhrzeit" /></asp:CheckBoxList>
<asp:TextBox ID="BackButtonLabelTextBox" runat="server" />
<asp:Label ID="JSAErrorLabel" runat="server" Text=" *" ForeColor="Red" />
<asp:Button ID="Btn_Reset" runat="server" OnClick="Btn_Reset_Click" Text="Zurücksetzen" />
<uc:SaveButtonUC ID="SaveButtonUC1" runat="server" OnSaveClick="SaveButton_Click" />
