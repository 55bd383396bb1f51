<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.ChooseChannelUC" %>
<asp:Label ID="UseInLabel" runat="server" />
<asp:Label ID="ChannelLabel" runat="server" Text="Kanal" />
<asp:DropDownList ID="Ddl_use_in_element" runat="server" OnSelectedIndexChanged="Ddl_use_in_element_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="Ddl_Channel" runat="server" OnSelectedIndexChanged="Ddl_Channel_SelectedIndexChanged" AutoPostBack="true" />
<asp:Button ID="RemoveButton" runat="server" OnClick="RemoveButton_Click" Text="Entfernen" />
<asp:Button ID="AddButton" runat="server" OnClick="AddButton_Click" Text="Hinzufügen" />
