<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.InsertUCs.RoomCreationUC" %>
<asp:Label ID="InfoRoomLabel" runat="server" Text="Räume einfügen" />
<div><uc:JSALabelUC ID="BuildingJSALabelUC" runat="server" Text="Gebäude" />
<asp:DropDownList ID="BuildingDropDownListID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="BuildingDropDownListID_SelectedIndexChanged" /></div>
<div><uc:JSALabelUC ID="LevelJSALabelUC" runat="server" Text="Etage" />
<asp:DropDownList ID="LevelDropDownListID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="levelDropDownListID_SelectedIndexChanged" /></div>
<div><asp:Label ID="RoomPositionLabel" runat="server" Text="Anzahl" />
<asp:DropDownList ID="NumberOfElementsDropDownList" runat="server" AutoPostBack="true">
    <asp:ListItem Value="1" /><asp:ListItem Value="2" /><asp:ListItem Value="3" /><asp:ListItem Value="4" /><asp:ListItem Value="5" />
</asp:DropDownList></div>
<asp:PlaceHolder ID="Room2InsertPlaceHolder" runat="server" />
<asp:Button ID="ResetBtn" runat="server" Text="Zurücksetzen" OnClick="ResetButton_Click" />
<uc:SaveButtonUC ID="SaveButtonUC1" runat="server" OnSaveClick="SaveButton_Click" />
