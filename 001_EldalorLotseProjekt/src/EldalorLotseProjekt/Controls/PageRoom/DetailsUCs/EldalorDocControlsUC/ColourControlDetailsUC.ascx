<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC.ColourControlDetailsUC" %>
<asp:UpdatePanel ID="updatePanel_Chart" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="chartLabel" runat="server" Text="Farbsteuerung" />
<asp:Label ID="Label1" runat="server" Text="Darstellung" />
<uc:JSALabelUC ID="LabelJSALabelUC" runat="server" Text="Name" />
<uc:ColorSettingsUC ID="LabelColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<asp:TextBox ID="Txt_TextLabel" runat="server" />
<uc:FontDropDownListUC ID="FontDropDownListUC" runat="server" OnSelectedIndexChanged="DDL_fonts_SelectedIndexChanged" />
<uc:RangeDropDownListUC ID="RangeDropDownListUC" runat="server" />
<asp:Label ID="SettingLabel" runat="server" Text="Einstellungen" />
<uc:ConnectionsDropDownListUC ID="Connection_ConnectionsDropDownListUC" runat="server" OnSelectedIndexChanged="Connection_SelectedIndexChanged" />
