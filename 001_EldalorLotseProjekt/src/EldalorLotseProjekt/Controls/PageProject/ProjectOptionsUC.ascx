<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageProject.ProjectOptionsUC" %>
<asp:MultiView ID="MultiViewProjectOptions" runat="server" ActiveViewIndex="0">
    <asp:View ID="ViewProjectOptions" runat="server">
        <asp:Label ID="projectPropertiesLabel" runat="server" Text="Projekteigenschaften" />
        <br />
        <uc:JSALabelUC ID="ProjectNameJSALabelUC" runat="server" Text="Projektname" />
        <asp:TextBox ID="EldalorProjectNameTextBox2" runat="server" Enabled="false" />
        <asp:CustomValidator ID="ProjectNameCustomValidator2" runat="server" ControlToValidate="EldalorProjectNameTextBox2"
            OnServerValidate="IsValidProjectName" ValidationGroup="ProjectName" Display="None" />
        <br />
        <asp:Label ID="AuthorNameLabel" runat="server" Text="Autor" />
        <asp:TextBox ID="EldalorProjectAuthorNameTextBox" runat="server" Enabled="false" />
        <br />
        <asp:Label ID="CreationDateLabel" runat="server" Text="Erstellt" />
        <asp:Label ID="CreationDateValueLabel" runat="server" />
        <br />
        <asp:Label ID="RevisionDateLabel" runat="server" Text="Geändert" />
        <asp:Label ID="RevisionDateValueLabel" runat="server" />
        <br />
        <asp:Literal ID="ErrorInfo" runat="server" />
        <br />
        <asp:Button ID="CancelBtn" runat="server" Text="Abbrechen" OnClick="CancelButton_Click" />
        <asp:Button ID="DeleteBtn" runat="server" Text="Löschen" OnClick="DeleteBtn_Click" />
        <ajaxToolkit:ConfirmButtonExtender ID="DeleteBtn_ConfirmButtonExtender" runat="server" TargetControlID="DeleteBtn"
            ConfirmText="Soll das Projekt wirklich gelöscht werden?" />
        <asp:Button ID="SaveBtn" runat="server" Text="Speichern" OnClick="SaveBtn_Click" ValidationGroup="ProjectName" />
        <asp:Button ID="UpdateBtn" runat="server" Text="Bearbeiten" OnClick="UpdateBtn_Click" />
        <asp:Button ID="OpenBtn" runat="server" Text="Öffnen" OnClick="OpenButton_Click" />
        <asp:Button ID="BtnDuplicate" runat="server" Text="Duplizieren" OnClick="BtnDuplicate_Click" />
        <asp:Button ID="BtnExport" runat="server" Text="Exportieren" OnClick="BtnExport_Click" />
    </asp:View>
    <asp:View ID="ViewDuplicate" runat="server">
        <asp:Label ID="Label1" runat="server" Text="Projekt duplizieren" />
        <br />
        <uc:JSALabelUC ID="Label_OriginalProjectName" runat="server" Text="Originalprojekt" />
        <asp:TextBox ID="TxtOriginalProjectName" runat="server" ReadOnly="true" />
        <br />
        <uc:JSALabelUC ID="JSALabelUC_NewProjectName" runat="server" Text="Neuer Projektname" />
        <asp:TextBox ID="TxtNewProjectName" runat="server" />
        <br />
        <asp:Literal ID="ErrorMessageID" runat="server" />
        <br />
        <asp:Button ID="BtnCancel" runat="server" Text="Abbrechen" OnClick="BtnCancel_Click" />
        <asp:Button ID="BtnOk" runat="server" Text="OK" OnClick="BtnOk_Click" />
    </asp:View>
    <asp:View ID="ViewExport" runat="server">
        <asp:Label ID="Label2" runat="server" Text="Projekt exportieren" />
        <br />
        <asp:Label ID="lbl_projectNameLabel" runat="server" Text="Projekt" />
        <asp:Label ID="lbl_projectName" runat="server" />
        <br />
        <asp:RadioButtonList ID="RadioBtnList_Export_Type" runat="server">
            <asp:ListItem Text="Projektarchiv (.fapzip)" Value="fapzip" Selected="True" />
            <asp:ListItem Text="Gesicherter Export" Value="zip" />
        </asp:RadioButtonList>
        <asp:Button ID="BtnExportCancel" runat="server" Text="Abbrechen" OnClick="BtnExportCancel_Click" />
        <asp:Button ID="BtnExportOK" runat="server" Text="Exportieren" OnClick="BtnExportOK_Click" />
    </asp:View>
</asp:MultiView>
