using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using EldalorLotseProjekt.CustomClasses;
using BelviVel;

namespace EldalorLotseProjekt.Controls.TimeSwitch
{
    /// <summary>
    /// Settings screen for the time-switch slots; it works the same way as the stored-scene
    /// settings, using the time-switch configurations.
    /// </summary>
    public class TimeswitchSettingsUC : UserControl
    {
        /// <summary>
        /// Number of time-switch slots built in OnInit, with the connection values "timeswitch 1"
        /// up to "timeswitch 16".
        /// </summary>
        public const int MAX_TIMESWITCHS = 16;

        protected Label Label_active;
        protected Label Label_function;
        protected Label Label_defaultName;
        protected PlaceHolder PlaceHolder_timeswitchConfiguration;
        protected Button Btn_Reset;
        protected SaveButtonUC SaveButtonUC;

        /// <summary>
        /// Setzt oder ruft die Methode Update TimeSwitchTreeView Aktion ab.
        /// </summary>
        public Action<EldalorDocTimeSwitches> UpdateTimeSwitchTreeView { get; set; }

        /// <summary>
        /// Ruft die aktuelle Operation ab, wenn sie vom Typ SceneConfigEditor für Zeitschaltuhren ist.
        /// </summary>
        private SceneConfigEditor<EldalorDocTimeSwitches, EldalorDocTimeSwitch, EldalorDocTimeSwitchConfiguration> TimeswitchConfigurationUndoRedoMemory
        {
            get { return SessionState2.GetCurrentOperation() as SceneConfigEditor<EldalorDocTimeSwitches, EldalorDocTimeSwitch, EldalorDocTimeSwitchConfiguration>; }
        }

        #region Override

        /// <summary>
        /// Erstellt die Einstellungselemente für die konfigurierbaren Zeitschaltuhren.
        /// </summary>
        /// <param name="e">Die zu behandelnden Ereignisdaten. Dies sind die Ereignisse, die mit Inhalten des Ereignisses <see cref="E:Init" /> verbunden sind.</param>
        protected override void OnInit(EventArgs e)
        {
            // The items are created again on every request so their view state and events survive
            // postbacks.
            for (var i = 0; i < MAX_TIMESWITCHS; i++)
            {
                var uc = (GenericConnectionChannelConfSettingsItemUC)LoadControl(GenericConnectionChannelConfSettingsItemUC.Path);
                // The ID must stay the same for a given index on every request, or posted values
                // no longer match the item.
                uc.ID = "TimeswitchConfigUc_" + i;
                uc.ConnectionName = StringResources.TextDefault__timeswitchDefaultname + "-" + (i + 1);
                uc.Name = StringResources.TextDefault__timeswitchDefaultname +"-" + (i + 1);
                // The slot key is the prefix and the 1-based index, so index 15 gives "timeswitch 16".
                uc.ConnectionValue = EldalorDocConnections.s_Timeswitch_Connection_Prefix + " " + (i + 1);
                uc.ConfigurationSelectionChanged += GenericConnectionChannelConfSettingsItemUC_OnConfigurationSelectionChanged;
                uc.ConnectionNameChanged += GenericConnectionChannelConfSettingsItemUC_OnTimeswitchNameChanged;
                PlaceHolder_timeswitchConfiguration.Controls.Add(uc);
            }
            // The save button validates only the group with this name.
            SaveButtonUC.SaveButton.ValidationGroup = "TimeswitchConfigUc_";
            base.OnInit(e);
        }

        #endregion Override

        #region Seitenereignisse

        /// <summary>
        /// Ereignishandler, bindet die Datenquellensteuerelemente an die Daten der Seite.
        /// </summary>
        /// <param name="sender">Die Quelle des Ereignisses.</param>
        /// <param name="e">Ein <see cref="T:System.EventArgs" />-Objekt, das die Ereignisdaten enthält.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binds only on the first load; on postbacks the items keep their posted state.
            if (!IsPostBack)
            {
                DataBind();
            }
        }


        /// <summary>
        /// Funktion, bindet die Datenquellensteuerelemente an die Daten der Seite.
        /// </summary>
        public override void DataBind()
        {
            // Without a project or stored configurations the items keep the defaults set in
            // OnInit.
            if (SessionState2.GetProject() != null && SessionState2.GetProject().TimeSwitchConfigurations != null)
            {
                foreach (GenericConnectionChannelConfSettingsItemUC tsUc in PlaceHolder_timeswitchConfiguration.Controls)
                {
                    tsUc.Name = SessionState2.GetProject().TimeSwitchConfigurations.GetGenericConnectionChannelConfNameByConnectionName(tsUc.ConnectionValue);
                    // An empty stored name marks the slot as inactive and shows the default name
                    // instead.
                    tsUc.IsConnectionActive = (tsUc.Name != string.Empty);
                    if (tsUc.Name == string.Empty)
                    {
                        tsUc.IsConnectionActive = false;
                        tsUc.Name = tsUc.ConnectionName;
                    }
                }
            }
        }
        #endregion Seitenereignisse

        #region Schaltereignisse


        /// <summary>
        /// Ereignishandler wird von SaveButtonClick(NachDruckenWeisenZu) ausgelöst
        /// </summary>
        /// <param name="sender">Objekt, das Ereignis ausgelöst hat</param>
        /// <param name="e">Sendeargumente</param>
        protected void SaveButton_Click(object sender, EventArgs e)
        {
            if (TimeswitchConfigurationUndoRedoMemory != null)
            {
                // Both the editor's check and the page validators must pass before the document is
                // updated.
                if (TimeswitchConfigurationUndoRedoMemory.IsDataValid() && Page.IsValid)
                {
                    TimeswitchConfigurationUndoRedoMemory.UpdateDocument();
                    if (UpdateTimeSwitchTreeView != null)
                    {
                        UpdateTimeSwitchTreeView(TimeswitchConfigurationUndoRedoMemory.GetContainer());
                    }
                }
            }
        }

        /// <summary>
        ///  Ereignishandler wird von ResetButtonClick(NachDruckenWeisenZu) ausgelöst
        /// </summary>
        /// <param name="sender">Objekt, das Ereignis ausgelöst hat</param>
        /// <param name="e">Ereignisargumente</param>
        protected void Btn_Reset_Click(object sender, EventArgs e)
        {
            if (TimeswitchConfigurationUndoRedoMemory != null)
            {
                // Discards the editor's pending changes before binding again.
                TimeswitchConfigurationUndoRedoMemory.ApplyCopyMode();
            }
            DataBind();

        }

        /// <summary>
        ///  Ereignishandler wird von GenericConnectionChannelConfSettingsItemUC_OnConfigurationSelectionChanged(OnKonfigurationsauswahlVeraendert) ausgelöst
        /// </summary>
        /// <param name="uc">Objekt, das Ereignis ausgelöst hat</param>
        protected void GenericConnectionChannelConfSettingsItemUC_OnConfigurationSelectionChanged(GenericConnectionChannelConfSettingsItemUC uc)
        {
            if (TimeswitchConfigurationUndoRedoMemory != null)
            {
                // The checkbox state decides whether the slot is activated under its name or
                // removed by its key.
                if (uc.ActivateCheckBox.Checked)
                {
                    TimeswitchConfigurationUndoRedoMemory.ActivateConfiguration(uc.Name, uc.ConnectionValue);
                }
                else
                {
                    TimeswitchConfigurationUndoRedoMemory.DeactivateConfiguration(uc.ConnectionValue);
                }
            }

        }

        /// <summary>
        /// Ereignishandler, übernimmt den geänderten Namen einer Zeitschaltuhr-Konfiguration
        /// </summary>
        /// <param name="connectionName">Verbindung Name ist nur ein Teil der Seite nicht für den Benutzer sichtbar</param>
        /// <param name="newName">Neuer Timeswitch-Name</param>
        protected void GenericConnectionChannelConfSettingsItemUC_OnTimeswitchNameChanged(string connectionName, string newName)
        {
            if (TimeswitchConfigurationUndoRedoMemory != null)
            {
                // Renames are keyed by the hidden connection name of the slot.
                TimeswitchConfigurationUndoRedoMemory.ChangeConfigurationName(connectionName, newName);
            }
        }

        #endregion Schaltereignissen
    }
}
