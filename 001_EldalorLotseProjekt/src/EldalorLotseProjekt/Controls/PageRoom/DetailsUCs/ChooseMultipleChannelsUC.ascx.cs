using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using BelviVel;

namespace EldalorLotseProjekt.Controls.PageRoom.DetailsUCs
{
    /// <summary>
    /// Hosts up to 16 ChooseChannelUC rows and keeps their connection-to-channel choices in the
    /// working copy of the edited element. Row count and used connection names are kept in
    /// ViewState across postbacks.
    /// </summary>
    public class ChooseMultipleChannelsUC : System.Web.UI.UserControl
    {
        // Number of possible connection channels in symcon
        const int MAX_NUMBER_SELECTABLE_CHANNELS = 16;

        protected System.Web.UI.WebControls.PlaceHolder ChooseChannelsPlaceHolder;

        /// <summary>
        /// Always holds exactly MAX_NUMBER_SELECTABLE_CHANNELS rows, created in OnInit; only the
        /// first GetCurrentNumberOfChannelUCs() of them are placed on the page.
        /// </summary>
        List<ChooseChannelUC> l_chooseChannelUCs;

        /// <summary>
        /// Connection name of the element in use.
        /// </summary>
        string s_ConnectionType;

        /// <summary>
        /// Flag to tell whether the element can use more than one connection
        /// </summary>
        bool b_MultiMode;

        public string ConnectionType
        {
            get { return this.s_ConnectionType; }
            set { this.s_ConnectionType = value; }
        }

        /// <summary>
        /// Flag to tell whether the element can have more than one connection
        /// </summary>
        public bool MultiMode
        {
            get { return this.b_MultiMode; }
            set { this.b_MultiMode = value; }
        }

        internal CopyOperation GetEditorContext()
        {
            return SessionState2.GetCurrentOperation() as CopyOperation;
        }

        /// <summary>
        /// Element being edited
        /// </summary>
        protected BelviVel.EldalorDocControl Element
        {
            get
            {
                if (this.GetEditorContext() == null)
                    return null;

                return this.GetEditorContext().Element as BelviVel.EldalorDocControl;
            }
        }

        /// <summary>
        ///  Working copy to apply the changes made in the dialog to.
        /// </summary>
        protected BelviVel.EldalorDocControl WorkingCopy
        {
            get
            {
                if (this.GetEditorContext() == null)
                    return null;

                return this.GetEditorContext().GetWorkingElement() as BelviVel.EldalorDocControl;
            }
        }

        /// <summary>
        /// Determine the currently used connection configuration.
        /// This depends whether the element is configured to use store scene channels,
        /// time switch channels or both.
        /// </summary>
        /// <returns>Timechannels or Storescenechannels</returns>
        private EldalorDocGenericConnectionChannelConfs GetGenericChannelsOfElement()
        {
            EldalorDocGenericConnectionChannelConfs rv = null;

            if (this.ConnectionType == ChooseChannelUC.s_ConTypeStoreScene)
            {
                // Any ConnectionType other than the store scene constant falls back to the time
                // switch configurations.
                rv = this.WorkingCopy.Project.StoreSceneConfigurations;
            }
            else
            {
                rv = this.WorkingCopy.Project.TimeSwitchConfigurations;
            }

            return rv;
        }

        /// <summary>
        /// Returns the connection and channel relations used in the element being edited.
        /// </summary>
        /// <returns>Connection name, Channel number</returns>
        private IDictionary<string, int> GetCurrentConnectionAndChannels()
        {
            IDictionary<string, int> channelByConName = null;
            if (this.ConnectionType == ChooseChannelUC.s_ConTypeStoreScene)
            {
                channelByConName = this.Element.RuntimeChannelConnections_StoreScene;
            }
            else
            {
                channelByConName = this.Element.RuntimeChannelConnections_TimeSwitch;
            }

            return channelByConName;
        }

        /// <summary>
        /// Returns the connection and channel relations managed in the working copy of the element being edited.
        /// </summary>
        /// <returns>Connection name, Channel number</returns>
        private IDictionary<string, int> GetWorkingCopyConnectionAndChannels()
        {
            IDictionary<string, int> channelByConName = null;
            if (this.ConnectionType == ChooseChannelUC.s_ConTypeStoreScene)
            {
                channelByConName = this.WorkingCopy.RuntimeChannelConnections_StoreScene;
            }
            else
            {
                channelByConName = this.WorkingCopy.RuntimeChannelConnections_TimeSwitch;
            }

            return channelByConName;
        }

        /// <summary>
        /// Current number of visible ChooseChannelUCs to offer connections.
        /// As there are a lot of dependencies we track them here using the ViewState.
        /// </summary>
        /// <returns></returns>
        private int GetCurrentNumberOfChannelUCs()
        {
            // Single mode always yields one row and ignores ViewState; multi mode starts with 3
            // rows until a count is stored.
            int rv = 1;
            if (this.MultiMode)
            {
                object o = this.ViewState["NumberOfChooseUCs"];
                if (o == null)
                {
                    rv = 3;
                }
                else
                {
                    rv = (Int32)o;
                }
            }
            return rv;
        }

        /// <summary>
        /// Set the number of ChooseChannelUCs visible to the user.
        /// </summary>
        /// <param name="i_Number">New number ChooseChannelUCs to be visible</param>
        private void SetCurrentNumberOfChannelUCs(int i_Number)
        {
            this.ViewState["NumberOfChooseUCs"] = i_Number;
        }

        /// <summary>
        /// Set of names of the connections already in use.
        /// It is stored as ViewState.
        /// </summary>
        /// <returns></returns>
        private HashSet<string> GetChannelNamesAlreadyInUse()
        {
            object o = this.ViewState["ChannelNamesInUse"];
            if (o != null)
                return (HashSet<string>)o;

            return new HashSet<string>();
        }

        /// <summary>
        /// Set the current set of names of the connections already in use.
        /// </summary>
        /// <param name="s"></param>
        private void SetChannelNamesAlreadyInUse(HashSet<string> s)
        {
            this.ViewState["ChannelNamesInUse"] = s;
        }
        #region Event Handling and initialization

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            this.l_chooseChannelUCs = new List<ChooseChannelUC>();

            // It is assumed that the page did not request more than 16 use selectable channels
            // So symcon will not run out of corresponding channels.
            for (int i = 0; i < MAX_NUMBER_SELECTABLE_CHANNELS; i++)
            {
                // All rows are created every request with fixed IDs so their ViewState and
                // postback events map to the same row as before.
                ChooseChannelUC chUC = (ChooseChannelUC)LoadControl(ChooseChannelUC.ControlVirtualPath);
                chUC.ConnectionType = this.ConnectionType;
                chUC.ID = "ChChooserUC_" + i;

                if (i != 0)
                {
                    // Only the first row shows labels; the rest keep the space so columns line up.
                    chUC.HideLabels = true;
                }

                this.l_chooseChannelUCs.Add(chUC);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.WorkingCopy != null)
            {
                if (this.IsPostBack)
                {
                    // Rebuilds the rows on postback before control events fire, so their handlers
                    // are attached; the false flag keeps the values already held in ViewState.
                    SetOutdatedFlagInHiddenFields(false);
                }
            }
        }

        /// <summary>
        /// Load the required data from the element and create the 
        /// initial set of ChooseChannelUCs
        /// </summary>
        public override void DataBind()
        {
            if (this.WorkingCopy != null)
            {
                // DataBind starts from a clean state: no used names and the default row count for
                // the mode.
                SetChannelNamesAlreadyInUse(new HashSet<string>());

                if (this.MultiMode)
                {
                    this.SetCurrentNumberOfChannelUCs(3);
                }
                else
                {
                    this.SetCurrentNumberOfChannelUCs(1);
                }

                // get the related time or store scene channels
                IList<KeyValuePair<EldalorDocGenericConnectionChannelConf, EldalorDocChannel>>
                    conChannels =
                    GetGenericChannelsOfElement().
                    GetGenericConnectionChannelsByCtrlConnectionName(this.WorkingCopy.ConnectionNameForGenericConnectionChannel);

                // Get current set of connections
                UpdateGenericConnectionChannels(conChannels);

                SetOutdatedFlagInHiddenFields(true);
            }
        }

        /// <summary>
        /// Update the choose chanel UCs according to the latest connection channel choice.
        /// </summary>
        public void UpdateChannels()
        {
            if (this.WorkingCopy != null)
            {
                if (this.WorkingCopy.IsConnected)
                {
                    // check whether the choice is still the same
                    if (this.Element.ConnectionName != this.WorkingCopy.ConnectionName)
                    {
                        // get the related connection channels
                        IList<KeyValuePair<EldalorDocGenericConnectionChannelConf, EldalorDocChannel>>
                            conChannels =
                            GetGenericChannelsOfElement().
                            GetGenericConnectionChannelsByCtrlConnectionName(this.WorkingCopy.ConnectionNameForGenericConnectionChannel);
                        // An empty list means no channels are configured for the new connection,
                        // so the rows are reset and shown disabled.
                        bool connectionDefinedInSymcon = conChannels.Count != 0;
                        // reset to default
                        ResetChooseChannelUCs();
                        if (connectionDefinedInSymcon)
                        {
                            // Get new choice from symcon
                            UpdateGenericConnectionChannels(conChannels);
                            // And make sure the UCs are visible/outdated
                            SetOutdatedFlagInHiddenFields(true);
                        }
                        else
                        {
                            SetOutdatedFlagInHiddenFields(false);
                        }
                    }
                    else
                    {
                        // The connection is unchanged, so the working copy is restored from the
                        // saved element, dropping unsaved edits.
                        ApplyConAndChannelFromElement(GetCurrentConnectionAndChannels());
                        SetOutdatedFlagInHiddenFields(true);
                    }
                }
                else
                {
                    ResetChooseChannelUCs();
                    SetOutdatedFlagInHiddenFields(false);
                }
            }
        }

        /// <summary>
        /// Load the connections to be used from the provided connection and channels dictionary
        /// </summary>
        /// <param name="conchannels"></param>
        private void ApplyConAndChannelFromElement(IDictionary<string, int> conchannels)
        {
            // Clear first so the working copy ends up holding exactly the given pairs.
            this.GetWorkingCopyConnectionAndChannels().Clear();
            foreach (KeyValuePair<string, int> kv in conchannels)
            {
                // Set the connection and the channel for the connection
                this.GetWorkingCopyConnectionAndChannels().Add(kv.Key, kv.Value);
            }
        }

        /// <summary>
        /// Update the choose chanel UCs according to the latest connection channel choice from symcon.
        /// </summary>
        private void UpdateGenericConnectionChannels(IList<KeyValuePair<EldalorDocGenericConnectionChannelConf, EldalorDocChannel>> conchannels)
        {
            this.GetWorkingCopyConnectionAndChannels().Clear();
            foreach (KeyValuePair<EldalorDocGenericConnectionChannelConf, EldalorDocChannel> kv in conchannels)
            {
                // Set the connection and the semantically correct channel for the connection
                this.GetWorkingCopyConnectionAndChannels().Add(kv.Key.Connection, kv.Value.Number);
            }
        }

        /// <summary>
        /// Reset all the ChooseChannelUCs to appear as normally like for an unconnected element
        /// The connection and channel for the connection is reset too.
        /// </summary>
        public void ResetChooseChannelUCs()
        {
            if (this.WorkingCopy != null)
            {
                this.GetChannelNamesAlreadyInUse().Clear();
                this.GetWorkingCopyConnectionAndChannels().Clear();
                // Reset visible ChTransUCs
                for (int i = 0; i < MAX_NUMBER_SELECTABLE_CHANNELS; i++)
                {
                    ChooseChannelUC chUC = this.l_chooseChannelUCs[i];
                    chUC.CurrentConnection = string.Empty;
                    chUC.CurrentChannelNumber = -1;
                }
            }
        }

        /// <summary>
        /// Loads a set of ChooseChannelUCs that are outdated, enabled according
        /// to the flag and shows the connections prepared in the working copy
        /// </summary>
        /// <param name="Enabled"></param>
        private void SetOutdatedFlagInHiddenFields(bool Enabled)
        {
            if (this.WorkingCopy != null)
            {
                this.ChooseChannelsPlaceHolder.Controls.Clear();

                // The result is unused; the call only reads the stored count.
                GetCurrentNumberOfChannelUCs();

                if (this.MultiMode)
                {
                    // Grows the row count to fit every stored connection, but never shrinks it
                    // below the current count. Example: 3 rows and 5 connections give 5 rows.
                    this.SetCurrentNumberOfChannelUCs(Math.Max(GetCurrentNumberOfChannelUCs(), this.GetWorkingCopyConnectionAndChannels().Count));
                }
                else
                {
                    this.SetCurrentNumberOfChannelUCs(1);
                }

                // Look up the available generic connections and their channels
                IList<EldalorDocGenericConnectionChannelConf> fcgcc = GetGenericChannelsOfElement().GetGenericConnectionChannelConfsByCtrlConnectionName(this.WorkingCopy.ConnectionNameForGenericConnectionChannel);
                int nCurrentUC = 0;
                foreach (KeyValuePair<string, int> conch in this.GetWorkingCopyConnectionAndChannels())
                {
                    // try to find the available channel
                    EldalorDocGenericConnectionChannelConf gconch = fcgcc.FirstOrDefault(ele =>
                       ele.Connection == conch.Key);
                    if (gconch == null)
                    {
                        // Maybe the connection is not available now but will be again in the future.
                        gconch = this.GetGenericChannelsOfElement().GetGenericConnectionChannelConfByConnectionName(conch.Key);
                    }
                    ChooseChannelUC chUC = this.l_chooseChannelUCs[nCurrentUC];
                    // Rows are filled in dictionary order, so row positions follow the working
                    // copy, not the user's earlier layout.
                    this.FillChooseChannelUC(chUC, Enabled, conch.Key, conch.Value, nCurrentUC != 0);
                    if (Enabled)
                    {
                        this.GetChannelNamesAlreadyInUse().Add(conch.Key);
                    }
                    nCurrentUC++;
                }

                // disable not used UCs
                for (; nCurrentUC < GetCurrentNumberOfChannelUCs(); nCurrentUC++)
                {
                    ChooseChannelUC chUC = this.l_chooseChannelUCs[nCurrentUC];
                    this.FillChooseChannelUC(chUC, Enabled, string.Empty, -1, nCurrentUC != 0);
                    if (Enabled)
                        chUC.DDL_UsedInElement.SelectedIndex = -1;
                }

                if (this.MultiMode)
                {
                    // Show an add button
                    this.l_chooseChannelUCs[nCurrentUC - 1].ShowAdd = nCurrentUC < MAX_NUMBER_SELECTABLE_CHANNELS;
                }

                this.SetCurrentNumberOfChannelUCs(nCurrentUC);

                this.FillVisibleChooseChannelUCs();
            }
        }

        /// <summary>
        /// Sets up the ChooseChannelUC and initializes event handlers.
        /// </summary>
        /// <param name="chUC"></param>
        /// <param name="Enabled"></param>
        /// <param name="connection"></param>
        /// <param name="channel"></param>
        /// <param name="displayRemove"></param>
        private void FillChooseChannelUC(ChooseChannelUC chUC, bool Enabled, string connection, int channel, bool displayRemove)
        {
            // Add control to placeholder
            this.ChooseChannelsPlaceHolder.Controls.Add(chUC);
            // Set explicitely chosen connection
            if (Enabled)
            {
                chUC.CurrentConnection = connection;
                chUC.CurrentChannelNumber = channel;
            }
            // Set settings for general look
            chUC.ShowAdd = false;
            chUC.ShowRemove = displayRemove;
            chUC.Enabled = this.WorkingCopy != null ? this.WorkingCopy.IsConnected : false;
            // configure event handlers
            chUC.UsedInElementChanged += new EventHandler(
                delegate(Object o, EventArgs e)
                {
                    var UC = o as ChooseChannelUC;
                    var OldCon = UC.CurrentConnection;
                    UC.CurrentConnection = GetConnectionNameFromUC(UC);
                    // remove relation for old connection
                    if (!string.IsNullOrEmpty(OldCon))
                        this.GetWorkingCopyConnectionAndChannels().Remove(OldCon);
                    UC.CurrentChannelNumber = -1;
                    // store data for the new connection
                    if (!string.IsNullOrEmpty(UC.CurrentConnection))
                    {
                        // A new connection always starts on its first free channel, or -1 if none
                        // is free.
                        int newChannel = GetFirstFreeChannel(UC.CurrentConnection);
                        UC.CurrentChannelNumber = newChannel;
                        this.GetWorkingCopyConnectionAndChannels()[UC.CurrentConnection] = newChannel;
                    }
                    // Rebuilt from every visible row, so other rows stop offering the newly chosen
                    // connection and offer the released one again.
                    UpdateCollectionOfUsedConnectionNames();
                    FillVisibleChooseChannelUCs();
                });
            chUC.ChannelChanged += new EventHandler(OnChanChanged);
            chUC.RemoveClicked += new EventHandler(OnRemoveClicked);
            chUC.AddClicked += new EventHandler(OnAddClicked);
        }

        /// <summary>
        /// Just for debugging purpose to see the relations without going into the debugger
        /// </summary>
        private void DebugOutputGui()
        {
            Label l = new Label();
            l.Text = "cc1 ";
            foreach (KeyValuePair<string, int> kv in this.GetWorkingCopyConnectionAndChannels())
            {
                l.Text += "[" + kv.Key + "," + kv.Value + "]\r\n";
            }
            l.Text += "\r\n";

            this.ChooseChannelsPlaceHolder.Controls.Add(l);

            l = new Label();
            l.Text = "cinu ";
            foreach (string con in this.GetChannelNamesAlreadyInUse())
            {
                l.Text += "[" + con + "]\r\n";
            }
            l.Text += "\r\n";
            this.ChooseChannelsPlaceHolder.Controls.Add(l);

            l = new Label();
            l.Text = "dy ";
            for (int i = 0; i < this.GetCurrentNumberOfChannelUCs(); i++)
            {
                ChooseChannelUC chUC = this.l_chooseChannelUCs[i];
                l.Text += "[" + chUC.CurrentConnection + "]\r\n";
            }
            l.Text += "";
            this.ChooseChannelsPlaceHolder.Controls.Add(l);
        }

        /// <summary>
        /// Fill the drop down lists of all visible ChooseChannelUCs.
        /// </summary>
        private void FillVisibleChooseChannelUCs()
        {
            // Without an element, project or configuration there is nothing to list, so the drop
            // downs are left as they are.
            if (this.Element == null || this.Element.Project == null || this.GetGenericChannelsOfElement() == null)
                return;

            int count = this.GetCurrentNumberOfChannelUCs();
            for (int i = 0; i < count; i++)
            {
                ChooseChannelUC chUC = this.l_chooseChannelUCs[i];
                this.FillAvailableConnectionNamesForUC(chUC);
            }
        }

        #endregion

        #region event handling helper code

        /// <summary>
        /// Update the collection of already used connection names if the new value was changed.
        /// </summary>
        private void UpdateCollectionOfUsedConnectionNames()
        {
            this.GetChannelNamesAlreadyInUse().Clear();

            for (int i = 0; i < this.GetCurrentNumberOfChannelUCs(); i++)
            {
                ChooseChannelUC chUC = this.l_chooseChannelUCs[i];
                string s = this.GetConnectionNameFromUC(chUC);
                if (!string.IsNullOrEmpty(s))
                    this.GetChannelNamesAlreadyInUse().Add(s);
            }
        }

        /// <summary>
        /// Get the connection name choice from a ChooseChannelUC or return an empty string if not set.
        /// </summary>
        /// <param name="chUC"></param>
        /// <returns></returns>
        private string GetConnectionNameFromUC(ChooseChannelUC chUC)
        {
            // Index 0 is the "none" entry and maps to an empty string.
            string s_selValue = chUC.DDL_UsedInElement.SelectedIndex != 0 ? chUC.DDL_UsedInElement.SelectedValue : string.Empty;
            return s_selValue;
        }

        /// <summary>
        /// Channel selector has changed: Store channel in the dictionary.
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void OnChanChanged(Object o, EventArgs e)
        {
            ChooseChannelUC UC = o as ChooseChannelUC;
            string conName = GetConnectionNameFromUC(UC);
            if (string.IsNullOrEmpty(conName))
            {
                UC.CurrentChannelNumber = -1;
                return;
            }
            int newChannel = 0;
            int.TryParse(UC.DDL_Channels.SelectedValue, out newChannel);
            // A channel value that is empty or fails to parse becomes 0 and is stored as -1,
            // meaning no channel.
            UC.CurrentChannelNumber = newChannel == 0 ? -1 : newChannel;
            this.GetWorkingCopyConnectionAndChannels()[conName] = newChannel == 0 ? -1 : newChannel;
        }

        /// <summary>
        /// Remove button was clicked: Remove channel from the dictionary and remaining channels one up;
        /// Disable last UC and remove from visible.
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void OnRemoveClicked(Object o, EventArgs e)
        {
            ChooseChannelUC UC = o as ChooseChannelUC;

            // Get connection to remove
            string removeConnectionName = UC.CurrentConnection;
            if (!string.IsNullOrEmpty(removeConnectionName))
            {
                // Remove connection stuff
                this.GetWorkingCopyConnectionAndChannels().Remove(removeConnectionName);
                this.GetChannelNamesAlreadyInUse().Remove(removeConnectionName);
            }

            // Shift UCs up
            int index = GetIndexFromUC(UC);
            int count = GetCurrentNumberOfChannelUCs();
            for (int i = index; i < count - 1; i++)
            {
                ChooseChannelUC who = this.l_chooseChannelUCs[i];
                ChooseChannelUC what = this.l_chooseChannelUCs[i + 1];
                who.CurrentChannelNumber = what.CurrentChannelNumber;
                who.CurrentConnection = what.CurrentConnection;
            }
            // Remove last ChooseChannel from visible
            this.l_chooseChannelUCs[count - 1].CurrentConnection = string.Empty;
            this.l_chooseChannelUCs[count - 1].CurrentChannelNumber = -1;
            this.ChooseChannelsPlaceHolder.Controls.Remove(this.l_chooseChannelUCs[count - 1]);
            // Store new index
            SetCurrentNumberOfChannelUCs(GetCurrentNumberOfChannelUCs() - 1);
            // Make sure last UC shows its remove button and that it can add a new UC
            this.l_chooseChannelUCs[GetCurrentNumberOfChannelUCs() - 1].ShowRemove = GetCurrentNumberOfChannelUCs() != 1;
            this.l_chooseChannelUCs[GetCurrentNumberOfChannelUCs() - 1].ShowAdd = true;
            // Redo controls gui
            FillVisibleChooseChannelUCs();
        }

        /// <summary>
        /// Add UC button clicked: For the currently not used UC reset the connection and prepare it to be used.
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void OnAddClicked(Object o, EventArgs e)
        {
            // Guards the index used below, which reads the first hidden row; at 16 rows there is
            // none.
            if (this.GetCurrentNumberOfChannelUCs() < MAX_NUMBER_SELECTABLE_CHANNELS)
            {
                // Remove add button from last UC
                this.l_chooseChannelUCs[GetCurrentNumberOfChannelUCs() - 1].ShowAdd = false;
                // Get new UC into visibile
                ChooseChannelUC chUC = this.l_chooseChannelUCs[GetCurrentNumberOfChannelUCs()];
                this.FillChooseChannelUC(chUC, true, string.Empty, -1, true);
                // The new row gets the add button only if it is not the 16th. Example: count 15
                // before adding makes it the 16th, so no button.
                chUC.ShowAdd = this.GetCurrentNumberOfChannelUCs() != (MAX_NUMBER_SELECTABLE_CHANNELS - 1);
                chUC.DDL_UsedInElement.SelectedIndex = -1;
                // Store new number of visible UCs
                this.SetCurrentNumberOfChannelUCs(GetCurrentNumberOfChannelUCs() + 1);
                // Redo controls gui
                FillVisibleChooseChannelUCs();
            }
        }

        /// <summary>
        /// Get the index of the provided UserControl.
        /// </summary>
        /// <param name="UC"></param>
        /// <returns></returns>
        private int GetIndexFromUC(ChooseChannelUC UC)
        {
            // Determine current index
            int index = -1;
            for (int i = 0; i < MAX_NUMBER_SELECTABLE_CHANNELS; i++)
            {
                if (this.l_chooseChannelUCs[i] == UC)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        #endregion
        #region generic connection management stuff and helping methods

        /// <summary>
        /// Compare function used to sort the available connections lexicographically.
        /// </summary>
        /// <param name="lhs">list item 1 to be compared</param>
        /// <param name="rhs">list item 2 to be compared</param>
        /// <returns>0 if items are equal, a value below zero if lhs < rhs; a value above zero otherwise</returns>
        private static int SortListItems(System.Web.UI.WebControls.ListItem lhs, System.Web.UI.WebControls.ListItem rhs)
        {
            // Culture-sensitive compare of the display names.
            return string.Compare(lhs.Text, rhs.Text);
        }

        /// <summary>
        /// Setup the available connections names for the provided ChooseChannelUC
        /// </summary>
        /// <param name="chUC"></param>
        private void FillAvailableConnectionNamesForUC(ChooseChannelUC chUC)
        {
            EldalorDocGenericConnectionChannelConf useableConnection = null;
            List<System.Web.UI.WebControls.ListItem> listitems = new List<System.Web.UI.WebControls.ListItem>();
            DropDownListExtensions.ClearItems(chUC.DDL_UsedInElement);

            foreach (EldalorDocGenericConnectionChannelConf genconch in this.GetGenericChannelsOfElement().Children)
            {
                if (genconch.Connection == chUC.CurrentConnection)
                    useableConnection = genconch;
                // A connection is offered if it is unused or is this row's own choice, so each
                // connection appears in at most one row.
                if ((genconch.Connection == chUC.CurrentConnection) || (!this.GetChannelNamesAlreadyInUse().Contains(genconch.Connection)))
                    listitems.Add(new System.Web.UI.WebControls.ListItem(genconch.Name, genconch.Connection));
            }
            listitems.Sort(SortListItems);
            // Add selectable connections
            chUC.DDL_UsedInElement.Items.AddRange(listitems.ToArray());

            // Set choice
            if (!string.IsNullOrEmpty(chUC.CurrentConnection))
                DropDownListExtensions.SelectValue(chUC.DDL_UsedInElement, chUC.CurrentConnection);
            else
                chUC.DDL_UsedInElement.SelectedIndex = 0;

            // Fill channel lists
            FillChannelList(chUC, useableConnection);
        }

        /// <summary>
        /// For the given ChoosenChannelUC and GenericConnectionChannel make sure
        /// all possible selectable channels are stored in the list and that the 
        /// last chosen one is preselected.
        /// </summary>
        /// <param name="chUC">ChoosenChannelUC to work with</param>
        /// <param name="useableConnection">GenericConnectionChannel to get the possible channels from</param>
        private void FillChannelList(ChooseChannelUC chUC, EldalorDocGenericConnectionChannelConf useableConnection)
        {
            DropDownListExtensions.ClearItems(chUC.DDL_Channels);

            // Prepare enabling of the items and preselection of the last chosen item
            if (useableConnection != null)
            {
                EldalorDocChannel lastChannel = null;
                int channel = -1;
                if (!string.IsNullOrEmpty(chUC.CurrentConnection))
                    this.GetWorkingCopyConnectionAndChannels().TryGetValue(chUC.CurrentConnection, out channel);
                // channel stays -1 when the connection has no stored channel.
                lastChannel = useableConnection.GetChannelByNumber(channel);
                foreach (EldalorDocChannel chan in useableConnection)
                {
                    // Lists free channels, the one last chosen and channels already linked to this
                    // element, so existing choices stay selectable.
                    if (chan.IsFree || chan == lastChannel || chan.ConnectionName == this.Element.ConnectionNameForGenericConnectionChannel)
                    {
                        DropDownListExtensions.AddOption(chUC.DDL_Channels, StringResources.ListItme_Name_channel_of_many() + " " + chan.Number, chan.Number.ToString());
                    }
                }
                if (chUC.CurrentChannelNumber != -1)
                    DropDownListExtensions.SelectValue(chUC.DDL_Channels, chUC.CurrentChannelNumber.ToString());
            }
        }

        /// <summary>
        /// Get the first free channel for the provided generic channel.
        /// </summary>
        /// <param name="conName">generic channel io interface connection name</param>
        /// <returns></returns>
        private int GetFirstFreeChannel(string conName)
        {
            int rv = -1;
            EldalorDocGenericConnectionChannelConf genconch = GetGenericChannelsOfElement().GetGenericConnectionChannelConfByConnectionName(conName);
            if (genconch != null)
            {
                foreach (EldalorDocChannel channel in genconch.Channels)
                {
                    // Channels already linked to this element count as free, so reselecting a
                    // connection can return its own channel.
                    if ((channel.IsFree) ||(channel.ConnectionName == this.Element.ConnectionNameForGenericConnectionChannel))
                    {
                        rv = channel.Number;
                        break;
                    }
                }
            }
            return rv;

        }
        #endregion
    }
}
