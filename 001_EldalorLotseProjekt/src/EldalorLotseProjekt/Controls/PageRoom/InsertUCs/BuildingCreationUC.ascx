<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.InsertUCs.BuildingCreationUC" %>
<asp:Label ID="InfoBuildingLabel" runat="server" Text="Gebäude einfügen" />
<div><uc:JSALabelUC ID="BuildingJSALabelUC" runat="server" Text="Gebäude" /> <asp:TextBox ID="BuildingNameTextBox" runat="server" /></div>
<div><asp:Label ID="LevelCountLabel" runat="server" Text="Etagen (Name, Wohnungen)" />
<asp:DropDownList ID="NumberOfElementsDropDownList" runat="server" AutoPostBack="true">
    <asp:ListItem Value="1" /><asp:ListItem Value="2" /><asp:ListItem Value="3" /><asp:ListItem Value="4" /><asp:ListItem Value="5" />
</asp:DropDownList></div>
<asp:PlaceHolder ID="Level2InsertPlaceHolder" runat="server" />
<asp:Button ID="ResetBtn" runat="server" Text="Zurücksetzen" OnClick="ResetButton_Click" />
<uc:SaveButtonUC ID="SaveButtonUC1" runat="server" OnSaveClick="SaveButton_Click" />
