<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.SheetConfiguration.FunctionSettingItemUC" %>
<asp:CheckBox ID="CheckBox_functionActivation" runat="server" OnCheckedChanged="CheckBox_functionActivation_CheckedChanged" AutoPostBack="true" />
<asp:Label ID="Label_Name" runat="server" />
<asp:Label ID="Label_functionsName" runat="server" />
<asp:TextBox ID="TextBox_functionName" runat="server" />
<asp:Label ID="Label_Error" runat="server" Text=" *" ForeColor="Red" />
<asp:DropDownList ID="DropDownList_position" runat="server" OnSelectedIndexChanged="DropDownList_position_SelectedIndexChanged" AutoPostBack="true" />
