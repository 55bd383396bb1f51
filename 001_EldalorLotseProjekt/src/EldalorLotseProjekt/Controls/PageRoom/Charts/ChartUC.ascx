<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.Charts.ChartUC" %>
<asp:MultiView ID="MV_Chart" runat="server" ActiveViewIndex="0">
<asp:View ID="View_default" runat="server">
</asp:View>
<asp:View ID="View_insert" runat="server">
<asp:DropDownList ID="DDL_number_of_charts" runat="server" />
<asp:PlaceHolder ID="PH_charts" runat="server" />
<uc:SaveButtonUC ID="InsertSaveBtnUC" runat="server" OnSaveClick="InsertSaveButton_Click" />
</asp:View>
<asp:View ID="View_edit" runat="server">
<uc:ChartDetailsUC ID="chartDetailsUC" runat="server" />
<asp:Button ID="Btn_Reset" runat="server" OnClick="Btn_Reset_Click" Text="Zurücksetzen" />
<uc:SaveButtonUC ID="EditSaveBtnUC" runat="server" OnSaveClick="EditSaveButton_Click" />
</asp:View>
</asp:MultiView>
