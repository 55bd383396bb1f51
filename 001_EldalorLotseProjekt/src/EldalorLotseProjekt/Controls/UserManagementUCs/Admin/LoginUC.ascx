<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.UserManagementUCs.Admin.LoginUC" %>
<asp:MultiView ID="MultiViewLogin" runat="server" ActiveViewIndex="0">
    <asp:View ID="ViewLoginInfo" runat="server">
        <asp:Label ID="LabelLoginInfo" runat="server" />
        <asp:LinkButton ID="LinkBtnLogout" runat="server" Text="Abmelden" OnClick="LinkBtnLogout_Click" CausesValidation="false" />
        <asp:LinkButton ID="LinkBtnLogin" runat="server" Text="Anmelden" OnClick="LinkBtnLogin_Click" CausesValidation="false" />
    </asp:View>
    <asp:View ID="ViewLogin" runat="server">
        <asp:Label ID="Label1" runat="server" Text="Anmelden" /><br />
        <asp:Label ID="UserNameLabel" runat="server" AssociatedControlID="UserName" Text="Benutzername:" />
        <asp:TextBox ID="UserName" runat="server" />
        <asp:RequiredFieldValidator ID="UserNameRequired" runat="server" ControlToValidate="UserName" Text="*" ValidationGroup="Login" /><br />
        <asp:Label ID="PasswordLabel" runat="server" AssociatedControlID="Password" Text="Kennwort:" />
        <asp:TextBox ID="Password" runat="server" TextMode="Password" /><br />
        <asp:CheckBox ID="RememberMe" runat="server" Text="Angemeldet bleiben" /><br />
        <asp:Literal ID="FailureText" runat="server" /><br />
        <asp:Button ID="LoginButton" runat="server" Text="Anmelden" OnClick="LoginButton_Click" ValidationGroup="Login" />
    </asp:View>
</asp:MultiView>
