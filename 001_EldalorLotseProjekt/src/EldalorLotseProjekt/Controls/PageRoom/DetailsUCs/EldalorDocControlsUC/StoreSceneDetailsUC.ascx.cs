/*
 * Edits a store-scene control whose connection is picked from the project's store-scene
 * configurations instead of the shared connections drop-down. ConnectionDropDownListDataBind fills
 * connection_DDL with one entry per configuration, and a change of selection writes the connection
 * name into the WorkingCopy and refreshes both channel pickers. DataBind runs only when Element
 * and WorkingCopy are both store scenes; it sets the name, a heading built from the configuration
 * name, and the label colour. After a save, OnControlSaved rebuilds the name and heading from the
 * saved Element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EldalorLotseProjekt.App_Code.BuildingStructure.Controls.UI;
using BelviVel;
using EldalorLotseProjekt.Controls.ConnectionsDropDownList;
using EldalorLotseProjekt.Controls.PageRoom.DiversUC;
using System.Drawing;

namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC
{
    public partial class StoreSceneDetailsUC : EldalorDocUserControl
    {

        #region overridden methods

        internal override EldalorLotseProjekt.Controls.ConnectionsDropDownList.ConnectionsDropDownListUC GetConnectionsDropDownList()
        {

            // Returns null because the connection list is connection_DDL, filled by
            // ConnectionDropDownListDataBind.
            return null;
        }

        public DropDownList DDL_Connection
        {
            get { return this.connection_DDL; }
        }

        /// <summary>
        /// channel UC
        /// </summary>
        internal override ChooseMultipleChannelsUC GetChannelsControl()
        {
            // The primary channel picker; DataBind and Connection_SelectedIndexChanged both
            // refresh it.
            return ChooseMultipleChannelsUc;
        }

        /// <summary>
        /// StoreScene level channel UC
        /// </summary>
        internal override ChooseMultipleChannelsUC GetSecondaryChannelsControl()
        {
            // A second channel picker at store-scene level; it is updated when the connection
            // changes but is not rebound in DataBind.
            return ChooseMultipleChannelsStoreSceneUc;
        }

        /// <summary>Casted Element in BelviVel</summary>
        public EldalorDocStoreScene ElementEldalorDocStoreScene
        {
            get { return this.Element as EldalorDocStoreScene; }
        }

        public override string Font
        {
            get { return this.fontDropDownListUC.Font; }
            set { this.fontDropDownListUC.Font = value; }
        }

        internal Color GetLabelColor()
        {
            return this.LabelColorSettingsUC.CurrentColor;
        }

        internal void SetLabelColor(Color value)
        {
            this.LabelColorSettingsUC.CurrentColor = value;
        }

        internal Color GetLabelDefaultColor()
        {
            return this.LabelColorSettingsUC.DefaultColor;
        }

        internal void SetLabelDefaultColor(Color value)
        {
            this.LabelColorSettingsUC.DefaultColor = value;
        }

        /// <summary>
        /// Wraps the name text box, so LoadInputValues and bindUiProperties both go through this
        /// property.
        /// </summary>
        public string ControlName
        {
            get { return txt_Name.Text; }
            set { txt_Name.Text = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            setUIColor();
        }

        /// <summary>
        /// Only the label colour exists here, so any colour change sets the WorkingCopy's
        /// TextColor.
        /// </summary>
        protected void OnColorChanged_Event(object sender, EventArgs e)
        {
            if (WorkingCopy == null)
            {
                return;
            }
            WorkingCopy.TextColor = EldalorDocControl.ToColorString(GetLabelColor());
        }

        public override void DataBind()
        {
            // The is checks play the role of the casted properties elsewhere; if either object is
            // another type nothing is rebound.
            if (Element is EldalorDocStoreScene &&
                WorkingCopy is EldalorDocStoreScene)
            {
                base.DataBind();
                onValidInput();
                bindUiProperties();
                setUIColor();
                // Only the primary channel picker is rebound here.
                if (GetChannelsControl() != null)
                    GetChannelsControl().DataBind();
            }
        }
        private void setUIColor()
        {
            if (WorkingCopy is EldalorDocStoreScene)
            {
                SetLabelDefaultColor(Color.White);
                SetLabelColor(EldalorDocControl.ToColor(WorkingCopy.TextColor));
            }
        }

        private void bindUiProperties()
        {
            if (Element is EldalorDocStoreScene && Element.Project != null && Element.Project.StoreSceneConfigurations != null)
            {
                ControlName = Element.Name;
                // The heading joins a resource label, a string from StringTable and the name of
                // the configuration that matches the element's ConnectionName.
                StoreSceneLabel.Text = StringResources.GetStoreSceneColorLabel() + StringTable.GetString(-731831746) + Element.Project.StoreSceneConfigurations.GetGenericConnectionChannelConfNameByConnectionName(Element.ConnectionName);
            }
        }

        protected override void Connection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (connection_DDL == null || WorkingCopy == null) { return; }
            onValidInput();
            // Index 0 counts as no choice and stores an empty connection name; any other index
            // stores the selected item's value.
            WorkingCopy.ConnectionName = (DDL_Connection.SelectedIndex == 0) ? string.Empty : DDL_Connection.SelectedValue;

            // The channel pickers read the connection, so they are refreshed only after
            // ConnectionName has been set.
            if (GetChannelsControl() != null)
            {
                GetChannelsControl().UpdateChannels();
            }

            if(GetSecondaryChannelsControl() != null)
            {
                GetSecondaryChannelsControl().UpdateChannels();
            }

        }
        /// <summary>
        /// check the validation of value
        /// </summary>
        /// <returns>bool - true if value is not valid</returns>
        internal override bool IsSaveBlocked()
        {
            // Unlike the other detail controls, a missing WorkingCopy also blocks saving; the
            // error label shows whenever saving is blocked.
            bool ret = (WorkingCopy == null || !NameValidator.IsValidEntryName(WorkingCopy.Name));
            NameJSALabelUC.ShowError = ret;
            return ret;
        }

        /// <summary>set validation ui to initial</summary>
        internal override void onValidInput()
        {
            NameJSALabelUC.ShowError = false;
        }

        internal override void LoadInputValues()
        {
            if (WorkingCopy is EldalorDocStoreScene)
            {
                WorkingCopy.Name = ControlName;
            }
        }

        #endregion

        protected override void ConnectionDropDownListDataBind()
        {
            if (ElementEldalorDocStoreScene == null || ElementEldalorDocStoreScene.Project == null) { return; }
            #region fill Connection (FB) list: all connections taken from storeSceneConfigurations
            List<ListItem> connectionList = new List<ListItem>();
            // Each configuration gives one item with its Name as text and its Connection as value;
            // with two configurations, the list has two items and the one whose value equals the
            // element's ConnectionName is selected.
            foreach (EldalorDocStoreSceneConfiguration configuration in ElementEldalorDocStoreScene.Project.StoreSceneConfigurations)
            {
                connectionList.Add(new ListItem(configuration.Name, configuration.Connection));
            }
            // With no configurations the list is cleared, given a single prompt option, and
            // nothing is selected.
            if (connectionList.Count == 0)
            {
                DDL_Connection.Items.Clear();
                DropDownListExtensions.AddSimpleOption(DDL_Connection, StringResources.GetPleaseDefineSceneBlockFirst());
                return;
            }
            DropDownListExtensions.FillFromList(DDL_Connection, connectionList);
            DropDownListExtensions.SelectValue(DDL_Connection, ElementEldalorDocStoreScene.ConnectionName);
            #endregion
        }


        /// <summary>
        /// Rebinds only the name and heading, not the channels or colours.
        /// </summary>
        protected override void OnControlSaved()
        {
            // update the UI after 'save', so script changes have influence in UI
            bindUiProperties();
        }
    }

}
