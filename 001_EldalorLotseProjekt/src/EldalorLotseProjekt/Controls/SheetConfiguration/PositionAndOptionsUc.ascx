<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.SheetConfiguration.PositionAndOptionsUc" %>
<asp:UpdatePanel ID="PlacementUpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="Label10" runat="server" Text="Platzierung" />
<uc:JSALabelUC ID="PositionJSALabelUcID" runat="server" Text="Position" />
<asp:DropDownList ID="PositionDropDownListID" runat="server" OnSelectedIndexChanged="PositionDropDownList_SelectedIndexChanged" />
<asp:Button ID="ResetButtonID" runat="server" OnClick="ResetButtonID_Click" Text="Zurücksetzen" />
<uc:SaveButtonUC ID="SaveButtonUC1" runat="server" OnSaveClick="SaveButton_Click" />
