<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC.DimmerKnobDetailsUC" %>
<asp:UpdatePanel ID="updatePanel_DimmerDetails" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="DimmerLabel" runat="server" />
<asp:Label ID="AppearanceLabel" runat="server" />
<uc:JSALabelUC ID="NameJSALabelUC" runat="server" />
<uc:ColorSettingsUC ID="LabelColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<asp:TextBox ID="txt_Name" runat="server" />
<uc:FontDropDownListUC ID="fontDropDownListUC" runat="server" OnSelectedIndexChanged="DDL_fonts_SelectedIndexChanged" />
<asp:Label ID="SettingLabel" runat="server" />
<uc:MinMaxUC ID="minMaxUC" runat="server" />
<uc:JSALabelUC ID="DimmerStepWidthJSALabelUC" runat="server" />
<asp:DropDownList ID="StepWidthDropDownList" runat="server" DataSourceID="StepWidthXmlDataSource" DataTextField="Value" DataValueField="Value" OnSelectedIndexChanged="StepWidthDropDownList_SelectedIndexChanged" AutoPostBack="true" />
<asp:XmlDataSource ID="StepWidthXmlDataSource" runat="server" DataFile="~/App_Data/Lists.xml" XPath="Lists/DimmerKnobStepWidth/Item" />
<uc:ConnectionsDropDownListUC ID="connectionsDropDownListUC" runat="server" OnSelectedIndexChanged="Connection_SelectedIndexChanged" />
<uc:ChooseMultipleChannelsUC ID="ChooseMultipleChannelsUc" runat="server" ConnectionType="timeswitch" />
<uc:ChooseMultipleChannelsUC ID="ChooseMultipleChannelsStoreSceneUc" runat="server" ConnectionType="storescene" />
