<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC.ControlModeDetailsUC" %>
<asp:UpdatePanel ID="updatePanel_controlModeDetails" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="ControlModeLabel" runat="server" Text="Betriebsart" />
<asp:Label ID="ControlModeAppearanceLabel" runat="server" Text="Darstellung" />
<uc:JSALabelUC ID="ControlModeNameJSALabelUC" runat="server" Text="Name" />
<uc:ColorSettingsUC ID="LabelColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<asp:TextBox ID="ControlModeNameTextBox" runat="server" />
<uc:JSALabelUC ID="LabelActiveJSALabelUC" runat="server" Text="Text aktiv" />
<uc:ColorSettingsUC ID="ValueActiveColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<asp:TextBox ID="LabelActiveTextBox" runat="server" />
<uc:JSALabelUC ID="LabelInactiveJSALabelUC" runat="server" Text="Text inaktiv" />
<uc:ColorSettingsUC ID="ValueInactiveColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<asp:TextBox ID="LabelInactiveTextBox" runat="server" />
<uc:FontDropDownListUC ID="FontDropDownListUC1" runat="server" OnSelectedIndexChanged="DDL_fonts_SelectedIndexChanged" />
<asp:Label ID="ControlModeSettingLabel" runat="server" Text="Einstellungen" />
<uc:JSALabelUC ID="ControlModeTypeJSALabelUC" runat="server" Text="Typ" />
<uc:JSALabelUC ID="Evaluation_JSALabelUC" runat="server" Text="Auswertung" />
<asp:DropDownList ID="ControlModeTypeDropDownList" runat="server" OnSelectedIndexChanged="ControlModeTypeDropDownList_SelectedIndexChanged" AutoPostBack="true" />
<asp:XmlDataSource ID="ControlModeTypeXmlDataSource" runat="server" />
<asp:DropDownList ID="Evaluation_DDL" runat="server" OnSelectedIndexChanged="Evaluation_DDL_SelectedIndexChanged" AutoPostBack="true" />
<uc:ConnectionsDropDownListUC ID="ControlMode_ConnectionsDropDownListUC" runat="server" OnSelectedIndexChanged="Connection_SelectedIndexChanged" />
