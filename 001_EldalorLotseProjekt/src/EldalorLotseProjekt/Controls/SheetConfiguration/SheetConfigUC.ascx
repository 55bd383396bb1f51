<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.SheetConfiguration.SheetConfigUC" %>
<%@ Register TagPrefix="ucl" TagName="HeaderUC" Src="HeaderUC.ascx" %>
<%@ Register TagPrefix="ucl" TagName="FunctionsUC" Src="FunctionsUC.ascx" %>
<%@ Register TagPrefix="ucl" TagName="FavouritesCtrlsDetails" Src="FavouritesCtrlsDetails.ascx" %>
<%@ Register TagPrefix="ucl" TagName="FavouritesGeneralUC" Src="FavouritesGeneralUC.ascx" %>
<asp:MultiView ID="MV_sheetConfig" runat="server" ActiveViewIndex="0">
<asp:View ID="View_default_favourite" runat="server">
<ucl:FavouritesGeneralUC ID="FavouritesGeneralUC" runat="server" />
</asp:View>
<asp:View ID="View_insert_favourite" runat="server">
<asp:Label ID="LabelInfo" runat="server" Text="Neue Favoriten" />
<asp:Label ID="Label1" runat="server" Text="Anzahl" />
<asp:DropDownList ID="ddl_number_Of_favourites_items" runat="server" OnSelectedIndexChanged="ddl_number_Of_favourites_items_SelectedIndexChanged" AutoPostBack="true" />
<asp:PlaceHolder ID="PH_favouritesElements" runat="server" />
<asp:Label ID="Label_max_number_of_favourites" runat="server" Text="Höchstzahl erreicht" />
<asp:Button ID="ResetBtn" runat="server" OnClick="InsertFavouriteResetButton_Click" Text="Zurücksetzen" />
<uc:SaveButtonUC ID="SaveBtnUC" runat="server" OnSaveClick="InsertFavouriteSaveButton_Click" />
</asp:View>
<asp:View ID="View_edith_favourite" runat="server">
<ucl:FavouritesCtrlsDetails ID="favouritesCtrlsDetails" runat="server" />
</asp:View>
<asp:View ID="View_functions" runat="server">
<ucl:FunctionsUC ID="FunctionsUC1" runat="server" />
</asp:View>
<asp:View ID="View_header" runat="server">
<ucl:HeaderUC ID="HeaderUC1" runat="server" />
</asp:View>
<asp:View ID="View_default_quickLink" runat="server">
</asp:View>
<asp:View ID="View_details_quickLink" runat="server">
<uc:EditQuickLinkUC ID="editQuickLinkUC" runat="server" />
</asp:View>
<asp:View ID="View_insert_quickLink" runat="server">
<uc:InsertQuickLinkUC ID="InsertQuickLinkUC1" runat="server" />
</asp:View>
</asp:MultiView>
