/*
 * Shows a switch element in an edit panel and writes the user's edits to its working copy.
 * DataBind fills the name, the two state labels and the type list from the stored element, and the
 * colour pickers are loaded from the working copy on every load and on each bind. Colour and type
 * changes go into the working copy as soon as their events fire, while the three texts wait for
 * LoadInputValues. IsSaveBlocked checks the working copy's name and shows the result on the name
 * label.
 */
namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC
{
    using System;
    using System.Drawing;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using App_Code.BuildingStructure.Controls.UI;
    using ConnectionsDropDownList;
    using DiversUC;
    using BelviVel;

    /// <summary>
    /// Detail panel for a switch: name, switch type, the labels of the on and off states and
    /// their colours, on the working copy.
    /// </summary>
    public class SwitchDetailsUC : EldalorDocUserControl
    {
        /// <summary>
        /// Error label for the name: IsSaveBlocked shows or hides it, and ResetErrorLabels hides
        /// it.
        /// </summary>
        protected JSALabelUC SwitchNameJSALabelUC;
        /// <summary>
        /// Picker for the text colour. It and the two state-colour pickers below share
        /// OnColorChanged_Event, which tells them apart by ID.
        /// </summary>
        protected ColorSettingsUC LabelColorSettingsUC;
        protected TextBox SwitchNameTextBox;
        protected DropDownList SwitchTypeDropDownList;
        protected ColorSettingsUC LabelOneColorSettingsUC;
        protected TextBox Txt_LabelActive;
        protected ColorSettingsUC LabelZeroColorSettingsUC;
        protected TextBox Txt_LabelInactive;
        protected FontDropDownListUC FontDropDownListUC1;
        protected ConnectionsDropDownListUC Switch_ConnectionsDropDownListUC;
        protected ChooseMultipleChannelsUC ChooseMultipleChannelsUc;
        protected ChooseMultipleChannelsUC ChooseMultipleChannelsStoreSceneUc;

        public EldalorDocSwitch ElementSwitch
        {
            get { return Element as EldalorDocSwitch; }
        }

        public EldalorDocSwitch WorkingCopySwitch
        {
            get { return WorkingCopy as EldalorDocSwitch; }
        }

        /// <summary>
        /// Hands the base class this panel's connection list; the two channel methods below do the
        /// same for the channel choosers.
        /// </summary>
        internal override ConnectionsDropDownListUC GetConnectionsDropDownList()
        {
            return Switch_ConnectionsDropDownListUC;
        }

        internal override ChooseMultipleChannelsUC GetChannelsControl()
        {
            return ChooseMultipleChannelsUc;
        }

        internal override ChooseMultipleChannelsUC GetSecondaryChannelsControl()
        {
            return ChooseMultipleChannelsStoreSceneUc;
        }

        /// <summary>
        /// Forwards to the font list, which adds a font it does not offer, so any stored font can
        /// be set and shown.
        /// </summary>
        public override string Font
        {
            get { return FontDropDownListUC1.Font; }
            set { FontDropDownListUC1.Font = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, so the pickers are reset from the working copy before their
            // change events fire; ColorSettingsUC reads the posted text again in its TextChanged
            // handler, so a new colour survives this reset.
            IniColorSettings();
        }

        public override void DataBind()
        {
            // Without both the stored element and its working copy nothing is bound, not even the
            // base class.
            if (ElementSwitch == null || WorkingCopySwitch == null)
            {
                return;
            }

            base.DataBind();
            // Hides a name error left over from an earlier blocked save.
            ResetErrorLabels();

            // The texts come from the stored element, not the working copy, so after a rebind the
            // boxes show the stored values.
            SwitchNameTextBox.Text = ElementSwitch.Name;
            Txt_LabelActive.Text = ElementSwitch.LabelOne;
            Txt_LabelInactive.Text = ElementSwitch.LabelZero;
            // The list is cleared first so that repeated binds do not add the types twice; the
            // element's stored type is then selected by value.
            SwitchTypeDropDownList.Items.Clear();
            foreach (string switchType in EldalorDocSwitch.s_Types)
            {
                DropDownListExtensions.AddSimpleOption(SwitchTypeDropDownList, switchType);
            }
            DropDownListExtensions.SelectValue(SwitchTypeDropDownList, ElementSwitch.SwitchType);
            IniColorSettings();
        }

        /// <summary>
        /// The sender's ID picks the colour of the working copy to write.
        /// </summary>
        protected void OnColorChanged_Event(object sender, EventArgs e)
        {
            if (WorkingCopySwitch == null)
            {
                return;
            }

            // The cast expects a UserControl sender, as ColorSettingsUC raises ColorChanged with
            // itself as sender. An ID that matches none of the three pickers changes nothing.
            string id = ((UserControl)sender).ID;
            if (LabelColorSettingsUC.ID == id)
            {
                // Colours are stored as strings. ColorSettingsUC returns its default colour for an
                // empty or unreadable input, so a bad entry stores that default.
                WorkingCopySwitch.TextColor = EldalorDocControl.ToColorString(LabelColorSettingsUC.CurrentColor);
            }
            else if (LabelOneColorSettingsUC.ID == id)
            {
                WorkingCopySwitch.ColorOne = EldalorDocControl.ToColorString(LabelOneColorSettingsUC.CurrentColor);
            }
            else if (LabelZeroColorSettingsUC.ID == id)
            {
                WorkingCopySwitch.ColorZero = EldalorDocControl.ToColorString(LabelZeroColorSettingsUC.CurrentColor);
            }
        }

        protected void SwitchTypeDropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (WorkingCopySwitch != null)
            {
                WorkingCopySwitch.SwitchType = SwitchTypeDropDownList.SelectedValue;
            }
        }

        private void IniColorSettings()
        {
            if (WorkingCopySwitch != null)
            {
                // The text colour defaults to white, and both state colours default to the working
                // copy's default value colour. The stored colours are then written to the boxes as
                // #RRGGBB, which leaves out any alpha part.
                LabelColorSettingsUC.DefaultColor = Color.White;
                LabelColorSettingsUC.CurrentColor = EldalorDocControl.ToColor(WorkingCopySwitch.TextColor);
                LabelOneColorSettingsUC.DefaultColor = WorkingCopySwitch.GetDefaultValueColor();
                LabelOneColorSettingsUC.CurrentColor = EldalorDocControl.ToColor(WorkingCopySwitch.ColorOne);
                LabelZeroColorSettingsUC.DefaultColor = WorkingCopySwitch.GetDefaultValueColor();
                LabelZeroColorSettingsUC.CurrentColor = EldalorDocControl.ToColor(WorkingCopySwitch.ColorZero);
            }
        }

        internal override bool IsSaveBlocked()
        {
            // With no working copy nothing blocks the save; otherwise a name that NameValidator
            // rejects blocks it. The same result shows or hides the name error.
            bool blocked = WorkingCopySwitch != null && !NameValidator.IsValidEntryName(WorkingCopySwitch.Name);
            SwitchNameJSALabelUC.ShowError = blocked;
            return blocked;
        }

        internal override void ResetErrorLabels()
        {
            SwitchNameJSALabelUC.ShowError = false;
        }

        /// <summary>
        /// Texts are copied here; colours and type are written when they change.
        /// </summary>
        internal override void LoadInputValues()
        {
            if (WorkingCopySwitch != null)
            {
                WorkingCopySwitch.Name = SwitchNameTextBox.Text;
                WorkingCopySwitch.LabelOne = Txt_LabelActive.Text;
                WorkingCopySwitch.LabelZero = Txt_LabelInactive.Text;
            }
        }
    }
}
