<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC.StoreSceneDetailsUC" %>
<asp:UpdatePanel ID="updatePanel_StoreSceneDetails" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="StoreSceneLabel" runat="server" />
<asp:Label ID="AppearanceLabel" runat="server" Text="Darstellung" />
<uc:JSALabelUC ID="NameJSALabelUC" runat="server" Text="Name" />
<uc:ColorSettingsUC ID="LabelColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<asp:TextBox ID="txt_Name" runat="server" />
<uc:FontDropDownListUC ID="fontDropDownListUC" runat="server" OnSelectedIndexChanged="DDL_fonts_SelectedIndexChanged" />
<asp:Label ID="SettingLabel" runat="server" Text="Einstellungen" />
<uc:JSALabelUC ID="JSALabelUC_connection" runat="server" Text="Verbindung" />
<asp:DropDownList ID="connection_DDL" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Connection_SelectedIndexChanged" />
<uc:ChooseMultipleChannelsUC ID="ChooseMultipleChannelsUc" runat="server" ConnectionType="timeswitch" MultiMode="true" />
<uc:ChooseMultipleChannelsUC ID="ChooseMultipleChannelsStoreSceneUc" runat="server" ConnectionType="storescene" MultiMode="true" />
