<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC.BinaryDisplayDetailsUC" %>
<asp:UpdatePanel ID="updatePanel_switchDetails" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="BinarDisplayLabel" runat="server" />
<asp:Label ID="Label1" runat="server" />
<uc:JSALabelUC ID="LabelJSALabelUC" runat="server" />
<uc:ColorSettingsUC ID="LabelColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<asp:TextBox ID="TextLabelTextBox" runat="server" />
<uc:JSALabelUC ID="LabelOneJSALabelUC" runat="server" />
<uc:ColorSettingsUC ID="LabelOneColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<asp:TextBox ID="Txt_LabelActive" runat="server" />
<uc:JSALabelUC ID="LabelZeroJSALabelUC" runat="server" />
<uc:ColorSettingsUC ID="LabelZeroColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<asp:TextBox ID="Txt_LabelInactive" runat="server" />
<uc:FontDropDownListUC ID="FontDropDownListUC1" runat="server" OnSelectedIndexChanged="DDL_fonts_SelectedIndexChanged" />
<asp:Label ID="SettingLabel" runat="server" />
<uc:ConnectionsDropDownListUC ID="BinaryDisplay_ConnectionsDropDownListUC" runat="server" OnSelectedIndexChanged="Connection_SelectedIndexChanged" />
