<%@ Page Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.ErrorSites.MaximumFileError" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Fehler</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lbl_ErrorInfo" runat="server" Text="Die Datei ist zu groß." />
        <br />
        <asp:Button ID="Btn_refresh" runat="server" Text="Zurück" OnClick="refreshBtn_Click" />
    </form>
</body>
</html>
