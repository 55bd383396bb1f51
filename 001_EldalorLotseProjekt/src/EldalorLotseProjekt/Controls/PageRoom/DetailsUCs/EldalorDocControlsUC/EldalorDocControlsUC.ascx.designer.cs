namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC
{
    public partial class EldalorDocCtrlUC
    {
        protected global::System.Web.UI.WebControls.MultiView MV_CtrlDetails;
        protected global::System.Web.UI.WebControls.View BasicRefValueOffsetDetailsViewID;
        protected BasicRefValueOffsetDetailsUC basicRefValueOffsetDetailsUC;
        protected global::System.Web.UI.WebControls.View SwitchDetailsViewID;
        protected SwitchDetailsUC switchDetailsUC;
        protected global::System.Web.UI.WebControls.View BlindControlDetailsViewID;
        protected BlindDetailsUC blindDetailsUC;
        protected global::System.Web.UI.WebControls.View CtrlModeDetailsViewID;
        protected ControlModeDetailsUC controlModeDetailsUC;
        protected global::System.Web.UI.WebControls.View DimmerDetailsViewID;
        protected DimmerDetailsUC dimmerDetailsUC;
        protected global::System.Web.UI.WebControls.View SlatBlindDetailsViewID;
        protected SlatBlindDetailsUC slatBlindDetailsUC;
        protected global::System.Web.UI.WebControls.View MultiReadOnlyDetailsViewID;
        protected MultiReadOnlyDetailsUC multiReadOnlyDetailsUC;
        protected global::System.Web.UI.WebControls.View BasicRefValueDetailsViewID;
        protected BasicRefValueDetailsUC basicRefValueDetailsUC;
        protected global::System.Web.UI.WebControls.View View_BinaryDisplayDetails;
        protected BinaryDisplayDetailsUC binaryDisplayDetailsUC;
        protected global::System.Web.UI.WebControls.View View_TimeSwitchDetails;
        protected TimeswitchDetailsUC timeSwitchDetailsUc;
        protected global::System.Web.UI.WebControls.View View_ChartDetails;
        protected ChartDetailsUC chartDetailsUC;
        protected global::System.Web.UI.WebControls.View View_ColourControl;
        protected ColourControlDetailsUC colourControlDetailsUC;
        protected global::System.Web.UI.WebControls.View View_TunableWhiteControl;
        protected TunableWhiteControlDetailsUC tunableWhiteControlDetailsUC;
        protected global::System.Web.UI.WebControls.View View_DimmerKnobControl;
        protected DimmerKnobDetailsUC dimmerKnobDetailsUC;
        protected global::System.Web.UI.WebControls.View View_AnalogKnobControl;
        protected AnalogKnobUC analogKnobUC;
        protected global::System.Web.UI.WebControls.View View_StoreSceneControl;
        protected StoreSceneDetailsUC storeSceneDetailsUC;
    }
}
