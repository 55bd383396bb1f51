<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.UserManagementUCs.Admin.AdminUC" %>
<%@ Register TagPrefix="admin" TagName="CreateUserUC" Src="CreateUserUC.ascx" %>
<%@ Register TagPrefix="admin" TagName="RenameUserUC" Src="RenameUserUC.ascx" %>
<%@ Register TagPrefix="admin" TagName="ChangePasswordUC" Src="ChangePasswordUC.ascx" %>
<div>
    <asp:Button ID="BtnCreateUser" runat="server" Text="Neuer Benutzer" OnClick="BtnCreateUser_Click" CausesValidation="false" />
    <asp:Button ID="BtnDeleteUser" runat="server" Text="Löschen" OnClick="BtnDeleteUser_Click" CausesValidation="false" />
    <ajaxToolkit:ConfirmButtonExtender ID="BtnDeleteUser_ConfirmButtonExtender" runat="server" TargetControlID="BtnDeleteUser" />
    <asp:Button ID="BtnRenameUser" runat="server" Text="Umbenennen" OnClick="BtnRenameUser_Click" CausesValidation="false" />
    <asp:Button ID="BtnChangePassword" runat="server" Text="Kennwort ändern" OnClick="BtnChangePassword_Click" CausesValidation="false" />
</div>
<asp:MultiView ID="MultiViewAdmin" runat="server" ActiveViewIndex="0">
    <asp:View ID="ViewDefault" runat="server">
        <asp:TreeView ID="TreeViewUsers" runat="server" OnSelectedNodeChanged="TreeViewUsers_SelectedNodeChanged" SelectedNodeStyle-Font-Bold="true" />
    </asp:View>
    <asp:View ID="ViewCreateUser" runat="server">
        <admin:CreateUserUC ID="CreateUserUC" runat="server" OnCreateClick="CreateUser_OnCreateClick" OnCancelClick="Admin_OnCancelClick" />
    </asp:View>
    <asp:View ID="ViewRenameUser" runat="server">
        <admin:RenameUserUC ID="RenameUserUC" runat="server" OnRenameClick="CreateUser_OnRenameClick" OnCancelClick="Admin_OnCancelClick" />
    </asp:View>
    <asp:View ID="ViewChangePassword" runat="server">
        <admin:ChangePasswordUC ID="changePassword" runat="server" OnChangeClick="ChangePassword_OnChangeClick" OnCancelClick="Admin_OnCancelClick" />
    </asp:View>
</asp:MultiView>
