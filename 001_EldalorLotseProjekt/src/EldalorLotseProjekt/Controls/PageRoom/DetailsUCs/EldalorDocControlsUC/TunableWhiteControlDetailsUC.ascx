<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC.TunableWhiteControlDetailsUC" %>
<uc:JSALabelUC ID="LabelJSALabelUC" runat="server" Text="Name" />
<uc:ColorSettingsUC ID="LabelColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<asp:TextBox ID="Txt_TextLabel" runat="server" />
<uc:FontDropDownListUC ID="FontDropDownListUC1" runat="server" OnSelectedIndexChanged="DDL_fonts_SelectedIndexChanged" />
<uc:MinMaxUC ID="MinMaxUC_TunableWhite" runat="server" />
<uc:RangeDropDownListUC ID="RangeDropDownListUC" runat="server" />
<uc:ConnectionsDropDownListUC ID="TunableWhite_ConnectionsDropDownListUC" runat="server" OnSelectedIndexChanged="Connection_SelectedIndexChanged" />
