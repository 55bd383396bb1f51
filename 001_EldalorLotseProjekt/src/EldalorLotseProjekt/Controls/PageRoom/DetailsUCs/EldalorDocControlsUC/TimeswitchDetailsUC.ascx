<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC.TimeswitchDetailsUC" %>
<uc:JSALabelUC ID="NameJSALabelUC" runat="server" Text="Name" />
<uc:ColorSettingsUC ID="LabelColorSettingsUC" runat="server" OnColorChanged="OnColorChanged_Event" />
<asp:TextBox ID="txt_Name" runat="server" />
<asp:TextBox ID="Txt_LabelActive" runat="server" />
<asp:TextBox ID="Txt_LabelInactive" runat="server" />
<uc:FontDropDownListUC ID="fontDropDownListUC" runat="server" OnSelectedIndexChanged="DDL_fonts_SelectedIndexChanged" />
<asp:DropDownList ID="connection_DDL" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Connection_SelectedIndexChanged" />
