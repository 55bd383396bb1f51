<%@ Page Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.ErrorSites.Error" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Fehler</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lbl_ErrorInfo" runat="server" Text="Es ist ein Fehler aufgetreten." />
        <br />
        <asp:Button ID="Btn_refresh" runat="server" Text="Zurück" OnClick="refreshBtn_Click" />
    </form>
</body>
</html>
