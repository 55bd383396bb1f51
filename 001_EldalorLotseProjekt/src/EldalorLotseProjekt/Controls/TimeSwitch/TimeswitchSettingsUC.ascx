<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.TimeSwitch.TimeswitchSettingsUC" %>
<asp:Label ID="Label_active" runat="server" Text="Aktiv" />
<asp:Label ID="Label_function" runat="server" Text="Funktion" />
<asp:Label ID="Label_defaultName" runat="server" Text="Name" />
<asp:PlaceHolder ID="PlaceHolder_timeswitchConfiguration" runat="server" />
<asp:Button ID="Btn_Reset" runat="server" OnClick="Btn_Reset_Click" Text="Zurücksetzen" />
<uc:SaveButtonUC ID="SaveButtonUC" runat="server" OnSaveClick="SaveButton_Click" />
