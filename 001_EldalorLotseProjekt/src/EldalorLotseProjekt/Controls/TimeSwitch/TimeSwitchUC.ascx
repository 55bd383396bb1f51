<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.TimeSwitch.TimeSwitchUC" %>
<%@ Register TagPrefix="ucl" TagName="EditTimeSwitch" Src="EditTimeSwitch.ascx" %>
<%@ Register TagPrefix="ucl" TagName="TimeswitchSettingsUC" Src="TimeswitchSettingsUC.ascx" %>
<asp:MultiView ID="MV_TimeSwitch" runat="server" ActiveViewIndex="0">
<asp:View ID="View_default" runat="server">
</asp:View>
<asp:View ID="View_settings" runat="server">
<ucl:TimeswitchSettingsUC ID="TimeswitchSettingsUc" runat="server" />
</asp:View>
<asp:View ID="View_Edit" runat="server">
<ucl:EditTimeSwitch ID="editTimeSwitch" runat="server" />
</asp:View>
<asp:View ID="View_channelSettings" runat="server">
<uc:GenericChannelsSettingsUC ID="GenericChannelsSettingsUC" runat="server" />
</asp:View>
</asp:MultiView>
