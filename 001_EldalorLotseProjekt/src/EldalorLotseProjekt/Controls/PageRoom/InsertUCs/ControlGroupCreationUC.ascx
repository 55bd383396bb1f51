<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.InsertUCs.ControlGroupCreationUC" %>
<asp:Label ID="InfoGroupLabel" runat="server" Text="Gruppen einfügen" />
<div><uc:JSALabelUC ID="RoomJSALabelUC" runat="server" Text="Raum" /> <asp:Label ID="RoomNameLabel" runat="server" /></div>
<div><asp:Label ID="GroupCountLabel" runat="server" Text="Anzahl" />
<asp:DropDownList ID="NumberOfElementsDropDownList" runat="server" AutoPostBack="true">
    <asp:ListItem Value="1" /><asp:ListItem Value="2" /><asp:ListItem Value="3" /><asp:ListItem Value="4" /><asp:ListItem Value="5" />
</asp:DropDownList></div>
<asp:PlaceHolder ID="Group2InsertPlaceHolder" runat="server" />
<asp:Button ID="ResetBtn" runat="server" Text="Zurücksetzen" OnClick="ResetButton_Click" />
<uc:SaveButtonUC ID="SaveButtonUC1" runat="server" OnSaveClick="SaveButton_Click" />
