<%@ Page Title="Projekte" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="EldalorLotseProjekt._Default" %>
<asp:Content ID="NavContent" ContentPlaceHolderID="MainContentNav" runat="server">
    <asp:Label ID="ProjectsLabel" runat="server" Text="Projekte" />
    <br />
    <asp:LinkButton ID="CreateProjectLinkBtnID" runat="server" Text="Neues Projekt" OnClick="GenerateProject_Click" />
    <asp:LinkButton ID="LinkBtnImport" runat="server" Text="Importieren" OnClick="LinkBtnImport_Click" />
    <asp:TreeView ID="ProjectTreeViewID" runat="server" OnSelectedNodeChanged="OnNodeSelected" SelectedNodeStyle-Font-Bold="true" />
</asp:Content>
<asp:Content ID="BodyContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:MultiView ID="MultiViewID" runat="server" ActiveViewIndex="0">
        <asp:View ID="ViewStart" runat="server" />
        <asp:View ID="ViewProjectGenerator" runat="server">
            <uc:GenerateProjectUC ID="ProjectGenerator" runat="server" OnSaveClick="ProjectGen_SaveClick" OnCancelClick="onCancelClick" />
        </asp:View>
        <asp:View ID="ViewProjectOptions" runat="server">
            <uc:ProjectOptionsUC ID="ProjectOptionsID" runat="server" OnCancelClick="onCancelClick" OnOpenProjectFailed="onOpenProject_Failed" />
        </asp:View>
        <asp:View ID="ViewUploadFile" runat="server">
            <uc:UploadUC ID="ProjectUploadUC" runat="server" OnSaveClick="ImportSaveBtn_Click" OnCancelClick="ImportCancelBtn_Click" />
        </asp:View>
    </asp:MultiView>
</asp:Content>
