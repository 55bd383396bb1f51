<%@ Page Title="Registrierung" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="EldalorLotseProjekt.AppReg" %>
<asp:Content ID="AppRegContent" ContentPlaceHolderID="MainContent" runat="server">
    <p>Die Lizenzbedingungen sind angenommen. Die Anwendung ist noch nicht registriert.</p>
</asp:Content>
