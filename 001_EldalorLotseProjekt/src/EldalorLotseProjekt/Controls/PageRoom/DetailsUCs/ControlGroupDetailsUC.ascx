<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.ControlGroupDetailsUC" %>
<%@ Register TagPrefix="ucl" TagName="FontDropDownListUC" Src="FontDropDownListUC.ascx" %>
<asp:Label ID="InfoControlGroupLabel" runat="server" Text="Bediengruppe" />
<div><uc:JSALabelUC ID="ControlGroupNameJSALabelUC" runat="server" Text="Name" /> <asp:TextBox ID="ControlGroupNameTextBox" runat="server" /></div>
<div><asp:Label ID="AppearanceLabel" runat="server" Text="Schrift" /> <ucl:FontDropDownListUC ID="FontDropDownListUC1" runat="server" OnSelectedIndexChanged="DDL_fonts_SelectedIndexChanged" /></div>
<asp:Label ID="RoomPositionLabel" runat="server" Text="Platzierung" />
<div><uc:JSALabelUC ID="BuildingJSALabelUC" runat="server" Text="Gebäude" />
<asp:DropDownList ID="BuildingDropDownListID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="BuildingDropDownListID_SelectedIndexChanged" /></div>
<div><uc:JSALabelUC ID="LevelJSALabelUC" runat="server" Text="Etage" />
<asp:DropDownList ID="levelDropDownListID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="levelDropDownListID_SelectedIndexChanged" /></div>
<div><uc:JSALabelUC ID="RoomJSALabelUC" runat="server" Text="Raum" />
<asp:DropDownList ID="RoomDropDownListID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="RoomDropDownListID_SelectedIndexChanged" /></div>
<div><uc:JSALabelUC ID="PositionJSALabelUC" runat="server" Text="Position" />
<asp:DropDownList ID="PositionDropDownListID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="PositionDropDownListID_SelectedIndexChanged" /></div>
<uc:SaveButtonUC ID="SaveButtonUC1" runat="server" OnSaveClick="SaveButton_Click" />
