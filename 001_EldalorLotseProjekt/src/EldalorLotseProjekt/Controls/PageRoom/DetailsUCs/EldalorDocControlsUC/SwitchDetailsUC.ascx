<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC.SwitchDetailsUC" %>
<uc:JSALabelUC ID="SwitchNameJSALabelUC" runat="server" Text="Name" />
<uc:ColorSettingsUC ID="LabelColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<asp:TextBox ID="SwitchNameTextBox" runat="server" />
<asp:DropDownList ID="SwitchTypeDropDownList" runat="server" OnSelectedIndexChanged="SwitchTypeDropDownList_SelectedIndexChanged" AutoPostBack="true" />
<uc:ColorSettingsUC ID="LabelOneColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<asp:TextBox ID="Txt_LabelActive" runat="server" />
<uc:ColorSettingsUC ID="LabelZeroColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<asp:TextBox ID="Txt_LabelInactive" runat="server" />
<uc:FontDropDownListUC ID="FontDropDownListUC1" runat="server" OnSelectedIndexChanged="DDL_fonts_SelectedIndexChanged" />
<uc:ConnectionsDropDownListUC ID="Switch_ConnectionsDropDownListUC" runat="server" OnSelectedIndexChanged="Connection_SelectedIndexChanged" />
<uc:ChooseMultipleChannelsUC ID="ChooseMultipleChannelsUc" runat="server" ConnectionType="timeswitch" />
<uc:ChooseMultipleChannelsUC ID="ChooseMultipleChannelsStoreSceneUc" runat="server" ConnectionType="storescene" />
