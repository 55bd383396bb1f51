/*
 * Shows a tunable white control in an edit panel and writes the user's edits to its working copy.
 * DataBind fills the name and the min and max values from the stored element, loads the
 * text-colour picker from the working copy and binds the range list, which is handed the working
 * copy first. The colour is written to the working copy when it changes, while the name, min and
 * max wait for LoadInputValues. IsSaveBlocked checks the working copy's name and shows the result
 * on the label.
 */
namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC
{
    using System;
    using System.Drawing;
    using System.Web.UI.WebControls;
    using App_Code.BuildingStructure.Controls.UI;
    using ConnectionsDropDownList;
    using DiversUC;
    using BelviVel;

    /// <summary>
    /// Detail panel for a tunable white control: name, label colour, colour temperature range and
    /// the physical value range.
    /// </summary>
    public class TunableWhiteControlDetailsUC : EldalorDocUserControl
    {
        protected JSALabelUC LabelJSALabelUC;
        protected ColorSettingsUC LabelColorSettingsUC;
        protected TextBox Txt_TextLabel;
        protected FontDropDownListUC FontDropDownListUC1;
        protected MinMaxUC MinMaxUC_TunableWhite;
        protected RangeDropDownListUC RangeDropDownListUC;
        protected ConnectionsDropDownListUC TunableWhite_ConnectionsDropDownListUC;

        public EldalorDocTunableWhiteControl ElementTunableWhite
        {
            get { return Element as EldalorDocTunableWhiteControl; }
        }

        public EldalorDocTunableWhiteControl WorkingCopyTunableWhite
        {
            get { return WorkingCopy as EldalorDocTunableWhiteControl; }
        }

        /// <summary>
        /// Hands the base class this panel's connection list.
        /// </summary>
        internal override ConnectionsDropDownListUC GetConnectionsDropDownList()
        {
            return TunableWhite_ConnectionsDropDownListUC;
        }

        public override string Font
        {
            get { return FontDropDownListUC1.Font; }
            set { FontDropDownListUC1.Font = value; }
        }

        /// <summary>
        /// The range list needs the working copy on every request; its items are bound on the
        /// first load only, so a selection survives the postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            RangeDropDownListUC.WorkingCopy = WorkingCopyTunableWhite;
            // Reloads the picker on each request; ColorSettingsUC takes back the posted text when
            // it changed.
            SetColor();
            if (!IsPostBack)
            {
                RangeDropDownListUC.DataBind();
            }
        }

        public override void DataBind()
        {
            if (ElementTunableWhite == null || WorkingCopyTunableWhite == null)
            {
                return;
            }

            // The range list gets the working copy before the base bind and before its own
            // DataBind at the end, as in Page_Load.
            RangeDropDownListUC.WorkingCopy = WorkingCopyTunableWhite;
            base.DataBind();
            HideError();

            // The fields come from the stored element, so a rebind shows the saved values.
            Txt_TextLabel.Text = ElementTunableWhite.Name;
            MinMaxUC_TunableWhite.MinValue = ElementTunableWhite.MinValue;
            // Each default is set right after the value it belongs to: 1000 for the minimum and
            // 10000 for the maximum.
            MinMaxUC_TunableWhite.SetDefaultMinValue(1000d);
            MinMaxUC_TunableWhite.MaxValue = ElementTunableWhite.MaxValue;
            MinMaxUC_TunableWhite.SetDefaultMaxValue(10000d);
            SetColor();
            RangeDropDownListUC.DataBind();
        }

        protected void OnColorChanged_Event(object sender, EventArgs e)
        {
            if (WorkingCopyTunableWhite != null)
            {
                WorkingCopyTunableWhite.TextColor = EldalorDocControl.ToColorString(LabelColorSettingsUC.CurrentColor);
            }
        }

        private void SetColor()
        {
            if (WorkingCopyTunableWhite != null)
            {
                LabelColorSettingsUC.DefaultColor = Color.White;
                LabelColorSettingsUC.CurrentColor = EldalorDocControl.ToColor(WorkingCopyTunableWhite.TextColor);
            }
        }

        internal override bool IsSaveBlocked()
        {
            // A missing working copy also blocks the save. The result also shows or hides the name
            // error.
            bool blocked = WorkingCopy == null || !NameValidator.IsValidEntryName(WorkingCopy.Name);
            LabelJSALabelUC.ShowError = blocked;
            return blocked;
        }

        /// <summary>
        /// DataBind calls this, so an old name error is not shown on a fresh bind.
        /// </summary>
        internal override void HideError()
        {
            LabelJSALabelUC.ShowError = false;
        }

        /// <summary>
        /// Name and temperature range are copied here; colour and value range when they change.
        /// </summary>
        internal override void LoadInputValues()
        {
            if (WorkingCopyTunableWhite != null)
            {
                WorkingCopyTunableWhite.Name = Txt_TextLabel.Text;
                WorkingCopyTunableWhite.MinValue = MinMaxUC_TunableWhite.MinValue;
                WorkingCopyTunableWhite.MaxValue = MinMaxUC_TunableWhite.MaxValue;
            }
        }
    }
}
