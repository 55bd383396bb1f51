<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.UserManagementUCs.Admin.ChangePasswordUC" %>
<asp:Label ID="Label1" runat="server" Text="Kennwort ändern" /><br />
<asp:Label ID="UserNameLabel" runat="server" AssociatedControlID="TxtUserName" Text="Benutzer:" />
<asp:TextBox ID="TxtUserName" runat="server" ReadOnly="true" /><br />
<asp:Label ID="NewPasswordLabel" runat="server" AssociatedControlID="TxtNewPassword" Text="Neues Kennwort:" />
<asp:TextBox ID="TxtNewPassword" runat="server" TextMode="Password" /><br />
<asp:Label ID="ConfirmNewPasswordLabel" runat="server" AssociatedControlID="TxtConfirmNewPassword" Text="Kennwort bestätigen:" />
<asp:TextBox ID="TxtConfirmNewPassword" runat="server" TextMode="Password" /><br />
<asp:Literal ID="FailureText" runat="server" /><br />
<asp:Button ID="CancelPushButton" runat="server" Text="Abbrechen" OnClick="CancelPushButton_Click" CausesValidation="false" />
<asp:Button ID="ChangePasswordPushButton" runat="server" Text="Ändern" OnClick="ChangePasswordPushButton_Click" />
