<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC.ChartDetailsUC" %>
<asp:UpdatePanel ID="updatePanel_Chart" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="chartLabel" runat="server" Text="Diagramm" />
<asp:Label ID="Label1" runat="server" Text="Darstellung" />
<uc:JSALabelUC ID="LabelJSALabelUC" runat="server" Text="Name" />
<uc:ColorSettingsUC ID="LabelColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<asp:TextBox ID="Txt_TextLabel" runat="server" />
<uc:FontDropDownListUC ID="FontDropDownListUC1" runat="server" OnSelectedIndexChanged="DDL_fonts_SelectedIndexChanged" />
<asp:Label ID="SettingLabel" runat="server" Text="Einstellungen" />
<asp:DropDownList ID="Connection_1_DDL" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Connection_1_SelectedIndexChanged" />
<uc:ColorSettingsUC ID="conn_1_ColorSettingsUC" runat="server" OnColorChanged="conn_1_OnColorChanged_Event" />
<asp:DropDownList ID="Connection_2_DDL" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Connection_2_SelectedIndexChanged" />
<uc:ColorSettingsUC ID="conn_2_ColorSettingsUC" runat="server" OnColorChanged="conn_2_OnColorChanged_Event" />
<asp:DropDownList ID="Connection_3_DDL" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Connection_3_SelectedIndexChanged" />
<uc:ColorSettingsUC ID="conn_3_ColorSettingsUC" runat="server" OnColorChanged="conn_3_OnColorChanged_Event" />
<asp:DropDownList ID="Connection_4_DDL" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Connection_4_SelectedIndexChanged" />
<uc:ColorSettingsUC ID="conn_4_ColorSettingsUC" runat="server" OnColorChanged="conn_4_OnColorChanged_Event" />
