<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC.BasicRefValueOffsetDetailsUC" %>
<asp:UpdatePanel ID="updatePanel_basicRefValueOffset" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="Label4" runat="server" Text="Sollwertverschiebung" />
<asp:Label ID="Label1" runat="server" Text="Darstellung" />
<uc:JSALabelUC ID="NameJSALabelUC" runat="server" Text="Name" />
<uc:ColorSettingsUC ID="LabelColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<uc:ColorSettingsUC ID="ValueColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<asp:TextBox ID="BasicRefValueOffsetNameTextBox" runat="server" />
<uc:FontDropDownListUC ID="FontDropDownListUC1" runat="server" OnSelectedIndexChanged="DDL_fonts_SelectedIndexChanged" />
<asp:Label ID="Label3" runat="server" Text="Einstellungen" />
<uc:MinMaxUC ID="MinMaxUC_BasicRefValueOffset" runat="server" />
<uc:JSALabelUC ID="SymmetricOffsetSizeJSALabelUC" runat="server" Text="Verschiebung" />
<uc:JSALabelUC ID="StepJSALabelUC" runat="server" Text="Schrittweite" />
<asp:DropDownList ID="SymmetricOffsetSizeDropDownList" runat="server" DataSourceID="SymmetricOffsetSizeXmlDataSource" DataTextField="Value" DataValueField="Value" OnSelectedIndexChanged="SymmetricOffsetSizeDropDownList_SelectedIndexChanged" AutoPostBack="true" />
<asp:XmlDataSource ID="SymmetricOffsetSizeXmlDataSource" runat="server" DataFile="~/App_Data/Lists.xml" XPath="Lists/SymmetricOffsetSize/Item" />
<asp:DropDownList ID="StepWidthDropDownList" runat="server" DataSourceID="BasicRefValueOffsetStepWidthXmlDataSource" DataTextField="Value" DataValueField="Value" OnSelectedIndexChanged="StepWidthDropDownList_SelectedIndexChanged" AutoPostBack="true" />
<asp:XmlDataSource ID="BasicRefValueOffsetStepWidthXmlDataSource" runat="server" DataFile="~/App_Data/Lists.xml" XPath="Lists/StepWidth/Item" />
<uc:ConnectionsDropDownListUC ID="BasicRefValueOffset_ConnectionsDropDownListUC" runat="server" OnSelectedIndexChanged="Connection_SelectedIndexChanged" />
