<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.SheetConfiguration.Footer.EditQuickLinkUC" %>
<%@ Register TagPrefix="ucl" TagName="QuickLinkUC" Src="QuickLinkUC.ascx" %>
<asp:MultiView ID="MultiView_AreaQuickLinks" runat="server" ActiveViewIndex="0">
<asp:View ID="View_LeftAndRightArea" runat="server">
<asp:Label ID="Label1" runat="server" Text="Schnellzugriff" />
<ucl:QuickLinkUC ID="quickLinkUC" runat="server" OnType_SelectedIndexChanged="Type_SelectedIndexChanged" OnArea_SelectedIndexChanged="Area_SelectedIndexChanged" OnFunction_SelectedIndexChanged="Function_SelectedIndexChanged" OnIcon_SelectedIndexChanged="Icon_SelectedIndexChanged" />
<uc:JSALabelUC ID="Lbl_error_position" runat="server" Text="Position" />
<asp:DropDownList ID="DDL_position" runat="server" OnSelectedIndexChanged="DDL_position_SelectedIndexChanged" AutoPostBack="true" />
<asp:Button ID="Btn_Reset" runat="server" OnClick="Btn_Reset_Click" Text="Zurücksetzen" />
<uc:SaveButtonUC ID="SaveButtonUC1" runat="server" OnSaveClick="SaveButton_Click" />
</asp:View>
<asp:View ID="View_CenterArea" runat="server">
<asp:Label ID="Label_EditCenterArea" runat="server" Text="Mittlerer Bereich" />
<asp:Label ID="Label2" runat="server" Text="Schnellzugriff" />
<asp:LinkButton ID="Button_ActivateToggle" runat="server" OnClick="Button_ActivateToggle_Click1" Text="Aktivieren" />
<asp:LinkButton ID="Button_deactivateToggle" runat="server" OnClick="Button_deactivateToggle_Click1" Text="Deaktivieren" />
</asp:View>
</asp:MultiView>
