<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageProject.GenerateProjectUC" %>
<asp:Label ID="projectNameLabel" runat="server" Text="Neues Projekt" />
<br />
<uc:JSALabelUC ID="ProjectNameJSALabelUC" runat="server" Text="Projektname" />
<asp:TextBox ID="EldalorProjectNameTextBox" runat="server" />
<br />
<asp:Literal ID="ErrorInfo" runat="server" />
<br />
<asp:Button ID="CancelBtn" runat="server" Text="Abbrechen" OnClick="CancelBtn_Click" />
<asp:Button ID="SaveBtn" runat="server" Text="Speichern" OnClick="SaveBtn_Click" />
