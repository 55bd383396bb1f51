<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.StoreScene.EditStoreScene" %>
<uc:StoreSceneDetailsUC ID="StoreSceneDetailsUC" runat="server" />
<uc:PositionAndOptionsUc ID="PositionAndOptionsUc" runat="server" OnSaveButtonClick="SaveButton_Click" OnResetButtonClick="ResetButton_Click" />
