<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.TimeSwitch.EditTimeSwitch" %>
<uc:TimeswitchDetailsUC ID="TimeswitchDetailsUc" runat="server" />
<uc:PositionAndOptionsUc ID="PositionAndOptionsUc" runat="server" OnSaveButtonClick="SaveButton_Click" OnResetButtonClick="ResetButton_Click" />
