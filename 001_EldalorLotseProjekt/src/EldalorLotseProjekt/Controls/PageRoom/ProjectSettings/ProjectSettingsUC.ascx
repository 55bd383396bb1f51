<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.ProjectSettings.ProjectSettingsUC" %>
<asp:MultiView ID="MV_projectSettings" runat="server" ActiveViewIndex="0">
    <asp:View ID="View_fonts" runat="server">
        <uc:FontDropDownListUC ID="FontDropDownListUc" runat="server" />
        <asp:Button ID="FontResetButtonID" runat="server" Text="Zurücksetzen" OnClick="FontResetButtonID_Click" />
        <uc:SaveButtonUC ID="SaveButtonUC1" runat="server" OnSaveClick="FontSaveButton_Click" />
    </asp:View>
    <asp:View ID="View_placeholderSiteText" runat="server">
        <asp:Label ID="PlaceholderSiteText" runat="server" Text="Platzhaltertext" />
        <asp:TextBox ID="PlaceholderSiteTextBox" runat="server" />
        <asp:Button ID="PlaceholderSiteTextResetButtonID" runat="server" Text="Zurücksetzen" OnClick="PlaceholderSiteTextResetButtonID_Click" />
        <uc:SaveButtonUC ID="PlaceholderSiteTextSaveBtnUC" runat="server" OnSaveClick="PlaceholderSiteTextSaveButton_Click" />
    </asp:View>
</asp:MultiView>
