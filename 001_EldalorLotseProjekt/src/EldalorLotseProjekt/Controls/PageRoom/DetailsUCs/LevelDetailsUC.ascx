<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.LevelDetailsUC" %>
<%@ Register TagPrefix="ucl" TagName="FontDropDownListUC" Src="FontDropDownListUC.ascx" %>
<div><uc:JSALabelUC ID="NameJSALabelUC" runat="server" Text="Name" /> <asp:TextBox ID="NameTextBox" runat="server" /></div>
<div><asp:Label ID="AppearanceLabel" runat="server" Text="Schrift" /> <ucl:FontDropDownListUC ID="FontDropDownListUC1" runat="server" OnSelectedIndexChanged="DDL_fonts_SelectedIndexChanged" /></div>
<div><uc:JSALabelUC ID="PositionJSALabelUC" runat="server" Text="Position" />
<asp:DropDownList ID="PositionDropDownListID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="PositionDropDownListID_SelectedIndexChanged" /></div>
<uc:SaveButtonUC ID="SaveButtonUC1" runat="server" OnSaveClick="SaveButton_Click" />
