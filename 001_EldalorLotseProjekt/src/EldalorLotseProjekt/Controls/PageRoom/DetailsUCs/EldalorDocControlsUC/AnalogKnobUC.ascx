<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC.AnalogKnobUC" %>
<asp:UpdatePanel ID="updatePanel_basicRefValueDetails" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="BasicRefValueLabel" runat="server" Text="Drehregler" />
<asp:Label ID="AppearanceLabel" runat="server" Text="Darstellung" />
<uc:JSALabelUC ID="NameJSALabelUC" runat="server" Text="Name" />
<uc:ColorSettingsUC ID="LabelColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<asp:TextBox ID="txt_Name" runat="server" />
<uc:FontDropDownListUC ID="fontDropDownListUC" runat="server" OnSelectedIndexChanged="DDL_fonts_SelectedIndexChanged" />
<asp:Label ID="SettingLabel" runat="server" Text="Einstellungen" />
<uc:MinMaxUC ID="minMaxUC" runat="server" />
<uc:ConnectionsDropDownListUC ID="UC_ConnectionsDropDownListUC" runat="server" OnSelectedIndexChanged="Connection_SelectedIndexChanged" />
<uc:ChooseMultipleChannelsUC ID="ChooseMultipleChannelsUc" runat="server" ConnectionType="timeswitch" />
