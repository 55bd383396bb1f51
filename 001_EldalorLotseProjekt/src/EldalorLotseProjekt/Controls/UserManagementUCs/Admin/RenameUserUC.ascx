<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.UserManagementUCs.Admin.RenameUserUC" %>
<asp:Label ID="LabelOldUserName" runat="server" AssociatedControlID="TxtOldUserName" Text="Benutzer:" />
<asp:TextBox ID="TxtOldUserName" runat="server" ReadOnly="true" /><br />
<asp:Label ID="LabelNewName" runat="server" AssociatedControlID="TxtNewUserName" Text="Neuer Name:" />
<asp:TextBox ID="TxtNewUserName" runat="server" />
<asp:RequiredFieldValidator ID="ConfirmPasswordRequired" runat="server" ControlToValidate="TxtNewUserName" Text="*" ValidationGroup="RenameUser" /><br />
<asp:Literal ID="ErrorMessageID" runat="server" /><br />
<asp:Button ID="BtnCancel" runat="server" Text="Abbrechen" OnClick="BtnCancel_Click" CausesValidation="false" />
<asp:Button ID="BtnRename" runat="server" Text="Umbenennen" OnClick="BtnRename_Click" ValidationGroup="RenameUser" />
