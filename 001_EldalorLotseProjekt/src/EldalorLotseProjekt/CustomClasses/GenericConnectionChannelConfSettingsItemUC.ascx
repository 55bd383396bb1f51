<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.CustomClasses.GenericConnectionChannelConfSettingsItemUC" %>
<asp:CheckBox ID="CheckBox_activation" runat="server" OnCheckedChanged="CheckBox_activation_CheckedChanged" AutoPostBack="true" />
<asp:Label ID="Label_defaultName" runat="server" />
<asp:TextBox ID="TextBox_name" runat="server" OnTextChanged="TextBox_name_TextChanged" />
