<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC.BlindDetailsUC" %>
<asp:UpdatePanel ID="updatePanel_blindDetails" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="BlindLabel" runat="server" Text="Jalousie" />
<asp:Label ID="BlindAppearanceLabel" runat="server" Text="Darstellung" />
<uc:JSALabelUC ID="BlindNameJSALabelUC" runat="server" Text="Name" />
<uc:ColorSettingsUC ID="LabelColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<uc:ColorSettingsUC ID="ValueColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<asp:TextBox ID="BlindNameTextBox" runat="server" />
<uc:FontDropDownListUC ID="FontDropDownListUC1" runat="server" OnSelectedIndexChanged="DDL_fonts_SelectedIndexChanged" />
<asp:Label ID="BlindSettingsLabel" runat="server" Text="Einstellungen" />
<uc:MinMaxUC ID="MinMaxUC_Blind" runat="server" />
<uc:ConnectionsDropDownListUC ID="BlindDetailsUC_ConnectionsDropDownListUC" runat="server" OnSelectedIndexChanged="Connection_SelectedIndexChanged" />
<uc:ChooseMultipleChannelsUC ID="ChooseMultipleChannelsUc" runat="server" ConnectionType="timeswitch" />
<uc:ChooseMultipleChannelsUC ID="ChooseMultipleChannelsStoreSceneUc" runat="server" ConnectionType="storescene" />
