<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.StoreScene.StoreSceneUC" %>
<%@ Register TagPrefix="ucl" TagName="EditStoreScene" Src="EditStoreScene.ascx" %>
<%@ Register TagPrefix="ucl" TagName="StoreSceneSettingsUC" Src="StoreSceneSettingsUC.ascx" %>
<asp:MultiView ID="MV_StoreScene" runat="server" ActiveViewIndex="0">
<asp:View ID="View_default" runat="server">
</asp:View>
<asp:View ID="View_settings" runat="server">
<ucl:StoreSceneSettingsUC ID="StoreSceneSettingsUc" runat="server" />
</asp:View>
<asp:View ID="View_Edit" runat="server">
<ucl:EditStoreScene ID="editStoreScene" runat="server" />
</asp:View>
<asp:View ID="View_channelSettings" runat="server">
<uc:GenericChannelsSettingsUC ID="GenericChannelsSettingsUC" runat="server" />
</asp:View>
</asp:MultiView>
