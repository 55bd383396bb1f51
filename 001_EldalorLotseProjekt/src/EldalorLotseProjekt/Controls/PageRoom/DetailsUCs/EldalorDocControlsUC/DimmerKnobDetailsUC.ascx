<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC.DimmerKnobDetailsUC" %>
<asp:UpdatePanel ID="updatePanel_DimmerDetails" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="DimmerLabel" runat="server" Text="Dimmregler" />
<asp:Label ID="AppearanceLabel" runat="server" Text="Darstellung" />
<uc:JSALabelUC ID="NameJSALabelUC" runat="server" Text="Name" />
<uc:ColorSettingsUC ID="LabelColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<asp:TextBox ID="txt_Name" runat="server" />
<uc:FontDropDownListUC ID="fontDropDownListUC" runat="server" OnSelectedIndexChanged="DDL_fonts_SelectedIndexChanged" />
<asp:Label ID="SettingLabel" runat="server" Text="Einstellungen" />
<uc:MinMaxUC ID="minMaxUC" runat="server" />
<uc:JSALabelUC ID="DimmerStepWidthJSALabelUC" runat="server" Text="Schrittweite" />
<asp:DropDownList ID="StepWidthDropDownList" runat="server" DataSourceID="StepWidthXmlDataSource" DataTextField="Value" DataValueField="Value" OnSelectedIndexChanged="StepWidthDropDownList_SelectedIndexChanged" AutoPostBack="true" />
<asp:XmlDataSource ID="StepWidthXmlDataSource" runat="server" DataFile="~/App_Data/Lists.xml" XPath="Lists/DimmerKnobStepWidth/Item" />
<uc:ConnectionsDropDownListUC ID="connectionsDropDownListUC" runat="server" OnSelectedIndexChanged="Connection_SelectedIndexChanged" />
<uc:ChooseMultipleChannelsUC ID="ChooseMultipleChannelsUc" runat="server" ConnectionType="timeswitch" />
<uc:ChooseMultipleChannelsUC ID="ChooseMultipleChannelsStoreSceneUc" runat="server" ConnectionType="storescene" />
