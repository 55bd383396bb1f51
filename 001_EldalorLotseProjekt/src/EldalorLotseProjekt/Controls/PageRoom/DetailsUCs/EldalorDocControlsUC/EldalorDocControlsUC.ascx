<%@ Control Language="C#" AutoEventWireup="true" Inherits="EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC.EldalorDocCtrlUC" %>
<%@ Register TagPrefix="ucl" TagName="StoreSceneDetailsUC" Src="StoreSceneDetailsUC.ascx" %>
<%@ Register TagPrefix="ucl" TagName="AnalogKnobUC" Src="AnalogKnobUC.ascx" %>
<%@ Register TagPrefix="ucl" TagName="DimmerKnobDetailsUC" Src="DimmerKnobDetailsUC.ascx" %>
<%@ Register TagPrefix="ucl" TagName="TunableWhiteControlDetailsUC" Src="TunableWhiteControlDetailsUC.ascx" %>
<%@ Register TagPrefix="ucl" TagName="ColourControlDetailsUC" Src="ColourControlDetailsUC.ascx" %>
<%@ Register TagPrefix="ucl" TagName="ChartDetailsUC" Src="ChartDetailsUC.ascx" %>
<%@ Register TagPrefix="ucl" TagName="TimeswitchDetailsUC" Src="TimeswitchDetailsUC.ascx" %>
<%@ Register TagPrefix="ucl" TagName="BinaryDisplayDetailsUC" Src="BinaryDisplayDetailsUC.ascx" %>
<%@ Register TagPrefix="ucl" TagName="BasicRefValueDetailsUC" Src="BasicRefValueDetailsUC.ascx" %>
<%@ Register TagPrefix="ucl" TagName="MultiReadOnlyDetailsUC" Src="MultiReadOnlyDetailsUC.ascx" %>
<%@ Register TagPrefix="ucl" TagName="SlatBlindDetailsUC" Src="SlatBlindDetailsUC.ascx" %>
<%@ Register TagPrefix="ucl" TagName="DimmerDetailsUC" Src="DimmerDetailsUC.ascx" %>
<%@ Register TagPrefix="ucl" TagName="ControlModeDetailsUC" Src="ControlModeDetailsUC.ascx" %>
<%@ Register TagPrefix="ucl" TagName="BlindDetailsUC" Src="BlindDetailsUC.ascx" %>
<%@ Register TagPrefix="ucl" TagName="SwitchDetailsUC" Src="SwitchDetailsUC.ascx" %>
<%@ Register TagPrefix="ucl" TagName="BasicRefValueOffsetDetailsUC" Src="BasicRefValueOffsetDetailsUC.ascx" %>
<asp:MultiView ID="MV_CtrlDetails" runat="server">
<asp:View ID="BasicRefValueOffsetDetailsViewID" runat="server">
<ucl:BasicRefValueOffsetDetailsUC ID="basicRefValueOffsetDetailsUC" runat="server" />
</asp:View>
<asp:View ID="SwitchDetailsViewID" runat="server">
<ucl:SwitchDetailsUC ID="switchDetailsUC" runat="server" />
</asp:View>
<asp:View ID="BlindControlDetailsViewID" runat="server">
<ucl:BlindDetailsUC ID="blindDetailsUC" runat="server" />
</asp:View>
<asp:View ID="CtrlModeDetailsViewID" runat="server">
<ucl:ControlModeDetailsUC ID="controlModeDetailsUC" runat="server" />
</asp:View>
<asp:View ID="DimmerDetailsViewID" runat="server">
<ucl:DimmerDetailsUC ID="dimmerDetailsUC" runat="server" />
</asp:View>
<asp:View ID="SlatBlindDetailsViewID" runat="server">
<ucl:SlatBlindDetailsUC ID="slatBlindDetailsUC" runat="server" />
</asp:View>
<asp:View ID="MultiReadOnlyDetailsViewID" runat="server">
<ucl:MultiReadOnlyDetailsUC ID="multiReadOnlyDetailsUC" runat="server" />
</asp:View>
<asp:View ID="BasicRefValueDetailsViewID" runat="server">
<ucl:BasicRefValueDetailsUC ID="basicRefValueDetailsUC" runat="server" />
</asp:View>
<asp:View ID="View_BinaryDisplayDetails" runat="server">
<ucl:BinaryDisplayDetailsUC ID="binaryDisplayDetailsUC" runat="server" />
</asp:View>
<asp:View ID="View_TimeSwitchDetails" runat="server">
<ucl:TimeswitchDetailsUC ID="timeSwitchDetailsUc" runat="server" />
</asp:View>
<asp:View ID="View_ChartDetails" runat="server">
<ucl:ChartDetailsUC ID="chartDetailsUC" runat="server" />
</asp:View>
<asp:View ID="View_ColourControl" runat="server">
<ucl:ColourControlDetailsUC ID="colourControlDetailsUC" runat="server" />
</asp:View>
<asp:View ID="View_TunableWhiteControl" runat="server">
<ucl:TunableWhiteControlDetailsUC ID="tunableWhiteControlDetailsUC" runat="server" />
</asp:View>
<asp:View ID="View_DimmerKnobControl" runat="server">
<ucl:DimmerKnobDetailsUC ID="dimmerKnobDetailsUC" runat="server" />
</asp:View>
<asp:View ID="View_AnalogKnobControl" runat="server">
<ucl:AnalogKnobUC ID="analogKnobUC" runat="server" />
</asp:View>
<asp:View ID="View_StoreSceneControl" runat="server">
<ucl:StoreSceneDetailsUC ID="storeSceneDetailsUC" runat="server" />
</asp:View>
</asp:MultiView>
