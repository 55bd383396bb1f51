<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC.EldalorDocCtrlsDetails" %>
<%@ Register TagPrefix="ucl" TagName="EldalorDocCtrlUC" Src="EldalorDocControlsUC.ascx" %>
<ucl:EldalorDocCtrlUC ID="eldalorDocCtrlUC" runat="server" />
<uc:PositionAndOptionsUc ID="placementAndOptionsUc" runat="server" OnSaveButtonClick="OnSaveButton_Click" OnResetButtonClick="OnResetButton_Click" />
