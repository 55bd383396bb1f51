/*
 * Shows a time switch in an edit panel and writes the user's edits to its working copy. DataBind
 * hides the name error, fills the text boxes from the working copy and loads the text-colour
 * picker. The connection list offers the project's time-switch configurations. A colour or
 * connection choice is written to the working copy when its event fires, while FromTextbx copies
 * the texts when LoadInputValues runs.
 */
namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Web.UI.WebControls;
    using App_Code.BuildingStructure.Controls.UI;
    using ConnectionsDropDownList;
    using DiversUC;
    using BelviVel;

    /// <summary>
    /// Detail panel for a time switch: name, on and off labels, label colour and the time-switch
    /// configuration it is connected to.
    /// </summary>
    public class TimeswitchDetailsUC : EldalorDocUserControl
    {
        /// <summary>
        /// Error label for the name: IsSaveBlocked sets it, onValidInput hides it, and
        /// LabelJsaLabelUc exposes it.
        /// </summary>
        protected JSALabelUC NameJSALabelUC;
        protected ColorSettingsUC LabelColorSettingsUC;
        protected TextBox txt_Name;
        protected TextBox Txt_LabelActive;
        protected TextBox Txt_LabelInactive;
        protected FontDropDownListUC fontDropDownListUC;
        protected DropDownList connection_DDL;

        public EldalorDocTimeSwitch ElementTimeSwitch
        {
            get { return Element as EldalorDocTimeSwitch; }
        }

        public EldalorDocTimeSwitch WorkingCopyTimeSwitch
        {
            get { return WorkingCopy as EldalorDocTimeSwitch; }
        }

        public JSALabelUC LabelJsaLabelUc
        {
            get { return NameJSALabelUC; }
        }

        public override string Font
        {
            get { return fontDropDownListUC.Font; }
            set { fontDropDownListUC.Font = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Reloads the picker from the working copy on each request; ColorSettingsUC takes back
            // the posted text when it changed, so a new colour is not lost.
            SetUIColor();
        }

        public override void DataBind()
        {
            if (ElementTimeSwitch == null || WorkingCopyTimeSwitch == null)
            {
                return;
            }

            base.DataBind();
            onValidInput();
            // The texts come from the working copy, not the stored element, so edits already
            // copied into it stay visible after a rebind.
            WriteIntoTextbx();
            SetUIColor();
        }

        /// <summary>
        /// Copies the text boxes into the working copy.
        /// </summary>
        public void FromTextbx()
        {
            if (WorkingCopyTimeSwitch != null)
            {
                WorkingCopyTimeSwitch.Name = txt_Name.Text;
                WorkingCopyTimeSwitch.LabelOne = Txt_LabelActive.Text;
                WorkingCopyTimeSwitch.LabelZero = Txt_LabelInactive.Text;
            }
        }

        /// <summary>
        /// Shows the working copy's texts in the text boxes.
        /// </summary>
        public void WriteIntoTextbx()
        {
            if (WorkingCopyTimeSwitch != null)
            {
                txt_Name.Text = WorkingCopyTimeSwitch.Name;
                Txt_LabelActive.Text = WorkingCopyTimeSwitch.LabelOne;
                Txt_LabelInactive.Text = WorkingCopyTimeSwitch.LabelZero;
            }
        }

        protected void OnColorChanged_Event(object sender, EventArgs e)
        {
            if (WorkingCopy != null)
            {
                // Written through the base WorkingCopy property, so no time-switch cast is needed
                // here.
                WorkingCopy.TextColor = EldalorDocControl.ToColorString(LabelColorSettingsUC.CurrentColor);
            }
        }

        private void SetUIColor()
        {
            if (WorkingCopyTimeSwitch != null)
            {
                LabelColorSettingsUC.DefaultColor = Color.White;
                LabelColorSettingsUC.CurrentColor = EldalorDocControl.ToColor(WorkingCopyTimeSwitch.TextColor);
            }
        }

        /// <summary>
        /// The list offers the project's time-switch configurations instead of SymCons.
        /// </summary>
        protected override void ConnectionDropDownListDataBind()
        {
            // Without a project or its list of configurations, the drop-down is left as it is.
            if (ElementTimeSwitch == null || ElementTimeSwitch.Project == null || ElementTimeSwitch.Project.TimeSwitchConfigurations == null)
            {
                return;
            }
            List<ListItem> connectionList = new List<ListItem>();
            foreach (EldalorDocTimeSwitchConfiguration configuration in ElementTimeSwitch.Project.TimeSwitchConfigurations)
            {
                // Each configuration shows its Name and carries its Connection as the value. For
                // example, a configuration named Hall with connection C1 becomes an item with text
                // Hall and value C1.
                connectionList.Add(new ListItem(configuration.Name, configuration.Connection));
            }
            DropDownListExtensions.FillFromArray(connection_DDL, connectionList.ToArray());
            // The stored element's connection is selected, matched by value.
            DropDownListExtensions.SelectValue(connection_DDL, ElementTimeSwitch.ConnectionName);
        }

        protected override void Connection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (WorkingCopy == null)
            {
                return;
            }
            onValidInput();
            // The hidden name error is cleared first. The entry at index 0 is stored as an empty
            // connection name, and any other entry stores its value.
            WorkingCopy.ConnectionName = (connection_DDL.SelectedIndex == 0) ? string.Empty : connection_DDL.SelectedValue;
        }

        internal override bool IsSaveBlocked()
        {
            // A missing working copy also blocks the save and shows the name error; otherwise
            // NameValidator decides on the working copy's name.
            bool blocked = WorkingCopy == null || !NameValidator.IsValidEntryName(WorkingCopy.Name);
            NameJSALabelUC.ShowError = blocked;
            return blocked;
        }

        internal override void onValidInput()
        {
            NameJSALabelUC.ShowError = false;
        }

        internal override void LoadInputValues()
        {
            // The texts reach the working copy only here, while colour and connection were written
            // when they changed.
            FromTextbx();
        }
    }
}
