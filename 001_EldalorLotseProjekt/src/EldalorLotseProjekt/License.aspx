<%@ Page Title="Lizenz" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="EldalorLotseProjekt.License" %>
<asp:Content ID="LicenseContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:MultiView ID="LicenseMultiView" runat="server" ActiveViewIndex="0">
        <asp:View ID="LicenseView" runat="server">
            <asp:Label ID="Label1" runat="server" Text="Bitte lesen Sie die Lizenzbedingungen:" />
            <br />
            <asp:TextBox ID="LicenseTxt" runat="server" TextMode="MultiLine" ReadOnly="true" Rows="20" Columns="90" />
            <br />
            <asp:Button ID="acceptBtn" runat="server" Text="Akzeptieren" OnClick="acceptBtn_Click" />
            <asp:Button ID="refuseBtn" runat="server" Text="Ablehnen" OnClick="refuseBtn_Click" />
        </asp:View>
        <asp:View ID="LicenseRefusedView" runat="server">
            <asp:Label ID="Label2" runat="server" Text="Sie haben die Lizenzbedingungen abgelehnt. Ohne Zustimmung kann die Anwendung nicht genutzt werden." />
        </asp:View>
        <asp:View ID="InvalidLisenceView" runat="server">
            <asp:Label ID="Label3" runat="server" Text="Die Lizenzdatei ist ungültig oder kann nicht gelesen werden." />
        </asp:View>
    </asp:MultiView>
</asp:Content>
