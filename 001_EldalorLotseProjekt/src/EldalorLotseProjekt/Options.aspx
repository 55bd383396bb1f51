<%@ Page Title="Optionen" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Options" %>
<asp:Content ID="NavContent" ContentPlaceHolderID="MainContentNav" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:LinkButton ID="reportLinkBtn" runat="server" Text="Bericht" OnClick="reportLinkBtn_Click" />
    <asp:LinkButton ID="InfoLinkBtn" runat="server" Text="Info" OnClick="InfoLinkBtn_Click" />
    <asp:LinkButton ID="HelpLinkBtn" runat="server" Text="Hilfe" OnClick="HelpLinkBtn_Click" />
    <asp:LinkButton ID="RegLinkBtn" runat="server" Text="Registrierung" OnClick="RegLinkBtn_Click" />
    <asp:LinkButton ID="LanguageLinkBtn" runat="server" Text="Sprache" OnClick="LanguageBtn_Click" />
    <asp:LinkButton ID="LinkBtnUser" runat="server" Text="Benutzer" OnClick="LinkBtnUser_Click" />
    <asp:LinkButton ID="LinkBtnAdmin" runat="server" Text="Verwaltung" OnClick="LinkBtnAdmin_Click" />
    <asp:Button ID="CloseButtonID" runat="server" Text="Projekt schließen" OnClick="CloseButtonID_Click" />
</asp:Content>
<asp:Content ID="BodyContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:UpdatePanel ID="optionsUpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:MultiView ID="optionsMultiView" runat="server" ActiveViewIndex="0">
        <asp:View ID="ViewDefault" runat="server" />
        <asp:View ID="ViewUser" runat="server">
            <uc:LoginUC ID="LoginID" runat="server" />
        </asp:View>
        <asp:View ID="reportView" runat="server">
            <asp:Repeater ID="AdressListRpt" runat="server">
                <ItemTemplate><%# Eval("Name") %><br /></ItemTemplate>
            </asp:Repeater>
            <asp:Button ID="ReportDownloadBtnID" runat="server" Text="Bericht herunterladen" OnClick="ReportBtn_Click" />
        </asp:View>
        <asp:View ID="aboutView" runat="server">
            <asp:Label ID="Label6" runat="server" Text="Über" /><br />
            <asp:Label ID="Label7" runat="server" Text="Produkt:" />
            <asp:Label ID="ProductInfoLabel" runat="server" /><br />
            <asp:Label ID="Label9" runat="server" Text="Seriennummer:" />
            <asp:Label ID="SerienNrLabel" runat="server" /><br />
            <asp:Label ID="Label10" runat="server" Text="Lizenz:" />
            <asp:HyperLink ID="HyperLink_License" runat="server" /><br />
            <asp:Label ID="Label12" runat="server" /><br />
            <asp:Label ID="Label13" runat="server" /><br />
            <asp:Label ID="Label18" runat="server" />
        </asp:View>
        <asp:View ID="helpView" runat="server">
            <asp:Label ID="Label15" runat="server" Text="Hilfe" /><br />
            <asp:Label ID="Label16" runat="server" Text="Handbuch:" />
            <asp:HyperLink ID="HyperLink_help" runat="server" Text="online" Target="_blank" />
            <asp:LinkButton ID="HelpFileLinkButton" runat="server" Text="öffnen" OnClick="HelpFileLinkButton_Click" />
        </asp:View>
        <asp:View ID="RegView" runat="server">
            <asp:Label ID="RegTitelID" runat="server" Text="Registrierung" /><br />
            <asp:Label ID="EldalorNavigatorStatusLabelID" runat="server" />
            <asp:LinkButton ID="UnlockLinkBtnID" runat="server" Text="Freischalten" OnClick="UnlockLinkBtn_Click" /><br />
            <asp:Label ID="Label8" runat="server" Text="Schlüssel:" />
            <asp:Label ID="AppRegKeyLabelID" runat="server" />
        </asp:View>
        <asp:View ID="languageView" runat="server">
            <asp:Label ID="Label19" runat="server" Text="Sprache" /><br />
            <asp:LinkButton ID="germanLinkBtn" runat="server" Text="Deutsch" CommandName="de-DE" OnCommand="Language_selected" />
            <asp:LinkButton ID="englischLinkBtn" runat="server" Text="English" CommandName="en-US" OnCommand="Language_selected" />
        </asp:View>
        <asp:View ID="ViewSettings" runat="server" />
        <asp:View ID="ViewAdmin" runat="server">
            <uc:AdminUC ID="AdminUC" runat="server" />
        </asp:View>
    </asp:MultiView>
    <script type="text/javascript">
        // After the report button, the page's startup script names the report download in
        // getProcess; the browser then fetches it from the handler.
        window.addEventListener('load', function () {
            if (typeof getProcess !== 'undefined') { window.location.href = getProcess; }
        });
    </script>
</asp:Content>
