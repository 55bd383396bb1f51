<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC.DimmerDetailsUC" %>
<asp:UpdatePanel ID="updatePanel_DimmerDetails" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="DimmerLabel" runat="server" Text="Dimmer" />
<asp:Label ID="AppearanceLabel" runat="server" Text="Darstellung" />
<uc:JSALabelUC ID="DimmerNameJSALabelUC" runat="server" Text="Name" />
<uc:ColorSettingsUC ID="DimmerLabelColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<uc:ColorSettingsUC ID="DimmerValueColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<asp:TextBox ID="DimmerNameTextBox" runat="server" />
<uc:FontDropDownListUC ID="FontDropDownListUC1" runat="server" OnSelectedIndexChanged="DDL_fonts_SelectedIndexChanged" />
<asp:Label ID="SettingLabel" runat="server" Text="Einstellungen" />
<uc:MinMaxUC ID="MinMaxUC_Dimmer" runat="server" />
<uc:JSALabelUC ID="DimmerStepWidthJSALabelUC" runat="server" Text="Schrittweite" />
<asp:DropDownList ID="StepWidthDropDownList" runat="server" DataSourceID="StepWidthXmlDataSource" DataTextField="Value" DataValueField="Value" OnSelectedIndexChanged="StepWidthDropDownList_SelectedIndexChanged" AutoPostBack="true" />
<asp:XmlDataSource ID="StepWidthXmlDataSource" runat="server" DataFile="~/App_Data/Lists.xml" XPath="Lists/DimmerStepWidth/Item" />
<uc:ConnectionsDropDownListUC ID="Dimmer_ConnectionsDropDownListUC" runat="server" OnSelectedIndexChanged="Connection_SelectedIndexChanged" />
<uc:ChooseMultipleChannelsUC ID="ChooseMultipleChannelsUc" runat="server" ConnectionType="timeswitch" />
<uc:ChooseMultipleChannelsUC ID="ChooseMultipleChannelsStoreSceneUc" runat="server" ConnectionType="storescene" />
