<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageProject.UploadUC" %>
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
    <asp:View ID="View_UploadProject" runat="server">
        <asp:Label ID="Label1" runat="server" Text="Projektdatei (.fapzip) importieren" />
        <br />
        <asp:FileUpload ID="FileUpload_project" runat="server" />
        <br />
        <asp:Literal ID="FileImportError" runat="server" />
        <br />
        <asp:Button ID="Btn_cancel" runat="server" Text="Abbrechen" OnClick="Btn_cancel_Click" />
        <asp:Button ID="Btn_upload" runat="server" Text="Hochladen" OnClick="Btn_upload_Click" />
    </asp:View>
    <asp:View ID="View_SaveImportedProject" runat="server">
        <asp:Label ID="Label3" runat="server" Text="Importiertes Projekt speichern" />
        <br />
        <asp:Label ID="Label_oldPrjName" runat="server" Text="Datei" />
        <asp:TextBox ID="Txt_OldPrjName" runat="server" ReadOnly="true" />
        <br />
        <asp:Label ID="Label_newPrjName" runat="server" Text="Projektname" />
        <asp:TextBox ID="Txt_newPrjName" runat="server" />
        <br />
        <asp:Literal ID="SaveImportedProjectError" runat="server" />
        <br />
        <asp:Button ID="Btn_CancelSave" runat="server" Text="Abbrechen" OnClick="Btn_CancelSave_Click" />
        <asp:Button ID="Btn_Save" runat="server" Text="Speichern" OnClick="Btn_Save_Click" />
    </asp:View>
</asp:MultiView>
