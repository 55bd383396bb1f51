<%@ Page Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.SessionError" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Sitzung</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>Diese Seite zeigt einen veralteten Stand der Sitzung.</p>
        <asp:Button ID="Btn_refresh" runat="server" Text="Seite neu laden" OnClick="refreshBtn_Click" />
    </form>
</body>
</html>
