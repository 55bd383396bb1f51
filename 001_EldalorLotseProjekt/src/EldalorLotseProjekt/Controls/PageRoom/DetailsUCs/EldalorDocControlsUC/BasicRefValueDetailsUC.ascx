<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC.BasicRefValueDetailsUC" %>
<asp:UpdatePanel ID="updatePanel_basicRefValueDetails" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="BasicRefValueLabel" runat="server" Text="Sollwert" />
<asp:Label ID="AppearanceLabel" runat="server" Text="Darstellung" />
<uc:JSALabelUC ID="BasicRefValueNameJSALabelUC" runat="server" Text="Name" />
<uc:ColorSettingsUC ID="BasicRefValueLabelColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<uc:ColorSettingsUC ID="BasicRefValueColorValueSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<asp:TextBox ID="BasicRefValueNameTextBox" runat="server" />
<uc:FontDropDownListUC ID="FontDropDownListUC1" runat="server" OnSelectedIndexChanged="DDL_fonts_SelectedIndexChanged" />
<asp:Label ID="SettingLabel" runat="server" Text="Einstellungen" />
<uc:MinMaxUC ID="MinMaxUC_BasicRefValue" runat="server" />
<uc:ConnectionsDropDownListUC ID="UC_ConnectionsDropDownListUC" runat="server" OnSelectedIndexChanged="Connection_SelectedIndexChanged" />
<uc:ChooseMultipleChannelsUC ID="ChooseMultipleChannelsUc" runat="server" ConnectionType="timeswitch" MultiMode="true" />
