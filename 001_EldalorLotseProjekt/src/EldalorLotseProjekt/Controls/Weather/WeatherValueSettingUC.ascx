<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.Weather.WeatherValueSettingUC" %>
<asp:CheckBox ID="CheckBox_Activation" runat="server" AutoPostBack="true" OnCheckedChanged="CheckBox_Activation_CheckedChanged" />
<asp:Label ID="Label_Name" runat="server" Visible="false" />
<asp:Label ID="Label_valueName" runat="server" />
<asp:HiddenField ID="HiddenField_ValueType" runat="server" />
<asp:TextBox ID="TextBox_valueName" runat="server" />
<asp:Label ID="Label_Error" runat="server" Text="*" Visible="false" />
<asp:DropDownList ID="DropDownList_position" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList_position_SelectedIndexChanged" /><br />
