<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC.MultiReadOnlyDetailsUC" %>
<asp:UpdatePanel ID="updatePanel_multiReadOnlyDetails" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="MultiReadOnlyLabel" runat="server" Text="Wertanzeige" />
<asp:Label ID="AppearanceLabel" runat="server" Text="Darstellung" />
<uc:JSALabelUC ID="MultiReadOnlyNameJSALabelUC" runat="server" Text="Name" />
<uc:ColorSettingsUC ID="LabelColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<uc:ColorSettingsUC ID="ValueColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<asp:TextBox ID="MultiReadOnlyNameTextBox" runat="server" />
<uc:FontDropDownListUC ID="FontDropDownListUC1" runat="server" OnSelectedIndexChanged="DDL_fonts_SelectedIndexChanged" />
<asp:Label ID="SettingLabel" runat="server" Text="Einstellungen" />
<uc:MinMaxUC ID="MinMaxUC_MultiReadOnly" runat="server" />
<uc:ConnectionsDropDownListUC ID="MultiReadOnly_ConnectionsDropDownListUC" runat="server" OnSelectedIndexChanged="Connection_SelectedIndexChanged" />
