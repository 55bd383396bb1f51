<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC.BinaryDisplayDetailsUC" %>
<asp:UpdatePanel ID="updatePanel_switchDetails" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="BinarDisplayLabel" runat="server" Text="Binäranzeige" />
<asp:Label ID="Label1" runat="server" Text="Darstellung" />
<uc:JSALabelUC ID="LabelJSALabelUC" runat="server" Text="Name" />
<uc:ColorSettingsUC ID="LabelColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<asp:TextBox ID="TextLabelTextBox" runat="server" />
<uc:JSALabelUC ID="LabelOneJSALabelUC" runat="server" Text="Text aktiv" />
<uc:ColorSettingsUC ID="LabelOneColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<asp:TextBox ID="Txt_LabelActive" runat="server" />
<uc:JSALabelUC ID="LabelZeroJSALabelUC" runat="server" Text="Text inaktiv" />
<uc:ColorSettingsUC ID="LabelZeroColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<asp:TextBox ID="Txt_LabelInactive" runat="server" />
<uc:FontDropDownListUC ID="FontDropDownListUC1" runat="server" OnSelectedIndexChanged="DDL_fonts_SelectedIndexChanged" />
<asp:Label ID="SettingLabel" runat="server" Text="Einstellungen" />
<uc:ConnectionsDropDownListUC ID="BinaryDisplay_ConnectionsDropDownListUC" runat="server" OnSelectedIndexChanged="Connection_SelectedIndexChanged" />
