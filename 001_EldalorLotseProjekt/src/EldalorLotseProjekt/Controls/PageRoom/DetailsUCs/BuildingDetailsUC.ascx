<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.BuildingDetailsUC" %>
<%@ Register TagPrefix="ucl" TagName="FontDropDownListUC" Src="FontDropDownListUC.ascx" %>
<asp:Label ID="InfoBuildingLabel" runat="server" Text="Gebäude" />
<div><uc:JSALabelUC ID="BuildingNameJSALabelUC" runat="server" Text="Name" /> <asp:TextBox ID="BuildingNameTextBox" runat="server" /></div>
<div><asp:Label ID="AppearanceLabel" runat="server" Text="Schrift" /> <ucl:FontDropDownListUC ID="FontDropDownListUC1" runat="server" OnSelectedIndexChanged="DDL_fonts_SelectedIndexChanged" /></div>
<div><asp:Label ID="BuildingPositionLabel" runat="server" Text="Platzierung" /><uc:JSALabelUC ID="BuildingPositionJSALabelUC" runat="server" Text="Position" />
<asp:DropDownList ID="PositionDropDownListID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="PositionDropDownListID_SelectedIndexChanged" /></div>
<uc:SaveButtonUC ID="SaveButtonUC1" runat="server" OnSaveClick="SaveButton_Click" />
