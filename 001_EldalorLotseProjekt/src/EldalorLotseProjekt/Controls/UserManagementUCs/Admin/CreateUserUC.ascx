<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.UserManagementUCs.Admin.CreateUserUC" %>
<asp:Label ID="LabelCreateUser" runat="server" Text="Neuer Benutzer" /><br />
<asp:Label ID="UserNameLabel" runat="server" AssociatedControlID="TxtUserName" Text="Benutzername:" />
<asp:TextBox ID="TxtUserName" runat="server" />
<asp:RequiredFieldValidator ID="UserNameRequired" runat="server" ControlToValidate="TxtUserName" Text="*" ValidationGroup="CreateUser" /><br />
<asp:Label ID="PasswordLabel" runat="server" AssociatedControlID="TxtPassword" Text="Kennwort:" />
<asp:TextBox ID="TxtPassword" runat="server" TextMode="Password" /><br />
<asp:Label ID="ConfirmPasswordLabel" runat="server" AssociatedControlID="TxtConfirmPassword" Text="Kennwort bestätigen:" />
<asp:TextBox ID="TxtConfirmPassword" runat="server" TextMode="Password" /><br />
<asp:Literal ID="ErrorMessageID" runat="server" /><br />
<asp:Button ID="BtnReset" runat="server" Text="Abbrechen" OnClick="BtnCancel_Click" CausesValidation="false" />
<asp:Button ID="BtnCreateUser" runat="server" Text="Anlegen" OnClick="BtnCreateUser_Click" ValidationGroup="CreateUser" />
