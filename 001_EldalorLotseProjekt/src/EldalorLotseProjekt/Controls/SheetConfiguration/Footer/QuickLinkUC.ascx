<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.SheetConfiguration.Footer.QuickLinkUC" %>
<asp:Label ID="Lbl_type" runat="server" Text="Typ" />
<asp:Label ID="Lbl_area" runat="server" Text="Bereich" />
<uc:JSALabelUC ID="Lbl_error_sheetName" runat="server" />
<uc:JSALabelUC ID="Lbl_error_icon" runat="server" Text="Symbol" />
<asp:DropDownList ID="DDL_quickLink_type" runat="server" OnSelectedIndexChanged="DDL_quickLink_type_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="DDL_quickLink_area" runat="server" OnSelectedIndexChanged="DDL_quickLink_area_SelectedIndexChanged" AutoPostBack="true" />
<asp:TextBox ID="Txt_sheet_name" runat="server" />
<asp:DropDownList ID="DDL_functions" runat="server" OnSelectedIndexChanged="DDL_functions_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="DDL_sheet_icons" runat="server" OnSelectedIndexChanged="DDL_sheet_icons_SelectedIndexChanged" AutoPostBack="true" />
