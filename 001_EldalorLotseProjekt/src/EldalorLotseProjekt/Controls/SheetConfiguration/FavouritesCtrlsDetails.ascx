<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.SheetConfiguration.FavouritesCtrlsDetails" %>
<%@ Register TagPrefix="ucl" TagName="PositionAndOptionsUc" Src="PositionAndOptionsUc.ascx" %>
<uc:EldalorDocCtrlUC ID="eldalorDocCtrlUC" runat="server" />
<ucl:PositionAndOptionsUc ID="positionAndOptionsUc" runat="server" OnSaveButtonClick="CtrlDetailsSaveButton_Click" OnResetButtonClick="CtrlDetailsResetButton_Click" />
