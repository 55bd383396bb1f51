<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC.StoreSceneDetailsUC" %>
<asp:UpdatePanel ID="updatePanel_StoreSceneDetails" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="StoreSceneLabel" runat="server" />
<asp:Label ID="AppearanceLabel" runat="server" />
<uc:JSALabelUC ID="NameJSALabelUC" runat="server" />
<uc:ColorSettingsUC ID="LabelColorSettingsUC" runat="server" />
<asp:TextBox ID="txt_Name" runat="server" />
<uc:FontDropDownListUC ID="fontDropDownListUC" runat="server" />
<asp:Label ID="SettingLabel" runat="server" />
<uc:JSALabelUC ID="JSALabelUC_connection" runat="server" />
<asp:DropDownList ID="connection_DDL" runat="server" />
<uc:ChooseMultipleChannelsUC ID="ChooseMultipleChannelsUc" runat="server" />
<uc:ChooseMultipleChannelsUC ID="ChooseMultipleChannelsStoreSceneUc" runat="server" />
