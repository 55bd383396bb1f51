using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using EldalorLotseProjekt.CustomClasses;
using BelviVel;

namespace EldalorLotseProjekt.Controls.StoreScene
{
    /// <summary>
    /// Settings screen for the stored scenes: one settings item per scene slot, with edits going
    /// through the current SceneConfigEditor operation.
    /// </summary>
    public class StoreSceneSettingsUC : UserControl
    {
        /// <summary>
        /// Number of scene slots built in OnInit; each slot gets the connection value "store_scene 1"
        /// up to "store_scene 16".
        /// </summary>
        public const int MAX_STORESCENES = 16;

        protected Label Label_active;
        protected Label Label_function;
        protected Label Label_defaultName;
        protected PlaceHolder PlaceHolder_storeSceneConfiguration;
        protected Button Btn_Reset;
        protected SaveButtonUC SaveButtonUC;

        /// <summary>
        /// Setzt oder ruft die Aktion zum Aktualisieren des StoreScene-TreeViews ab.
        /// </summary>
        public Action<EldalorDocStoreScenes> UpdateStoreSceneTreeView { get; set; }

        /// <summary>
        /// Ruft die aktuelle Operation ab, wenn sie vom Typ SceneConfigEditor ist.
        /// </summary>
        private SceneConfigEditor<EldalorDocStoreScenes, EldalorDocStoreScene, EldalorDocStoreSceneConfiguration> StoreSceneConfigurationUndoRedoMemory
        {
            // Null whenever the session's current operation is something else, such as a
            // CopyOperation from the tree view, so every handler checks for null first.
            get { return SessionState2.GetCurrentOperation() as SceneConfigEditor<EldalorDocStoreScenes, EldalorDocStoreScene, EldalorDocStoreSceneConfiguration>; }
        }
        #region override

        /// <summary>
        /// Erstellt die Einstellungselemente für die konfigurierbaren Speicherszenen.
        /// </summary>
        /// <param name="e">Die zu behandelnden Ereignisdaten. Dies sind die Ereignisse, die mit Inhalten des Ereignisses <see cref="E:Init" /> verbunden sind.</param>
        protected override void OnInit(EventArgs e)
        {
            // The items are created on every request, postbacks included, so view state and the
            // event handlers can bind to them again; building them only on first load would lose
            // their events.
            for (var i = 0; i < MAX_STORESCENES; i++)
            {
                var uc = (GenericConnectionChannelConfSettingsItemUC)LoadControl(GenericConnectionChannelConfSettingsItemUC.Path);
                // The ID must stay the same for a given index on every request, or posted values
                // and view state no longer match the item.
                uc.ID = "StoreSceneConfigUc_" + i;
                // The default name is also the fallback display name that DataBind uses for a slot
                // with no stored name.
                uc.ConnectionName = StringResources.TextDefault__sceneDefaultname +"-" + (i + 1);
                uc.Name = StringResources.TextDefault__sceneDefaultname +"-" + (i + 1);
                // The slot key used to look up, activate and deactivate the configuration; the
                // prefix and the 1-based index, so index 0 gives "store_scene 1".
                uc.ConnectionValue = EldalorDocConnections.s_StoreScene_Connection_Prefix + " " + (i + 1);
                uc.ConfigurationSelectionChanged += GenericConnectionChannelConfSettingsItemUC_OnConfigurationSelectionChanged;
                uc.ConnectionNameChanged += GenericConnectionChannelConfSettingsItemUC_OnNameChanged;
                PlaceHolder_storeSceneConfiguration.Controls.Add(uc);
            }
            // The save button validates only the group with this name.
            SaveButtonUC.SaveButton.ValidationGroup = "StoreSceneConfigUc_";
            // Base init runs after the items exist, so they take part in the rest of the control's
            // lifecycle.
            base.OnInit(e);
        }

        #endregion override

        #region Seitenereignisse

        /// <summary>
        /// Ereignishandler, bindet die Datenquellensteuerelemente an die Daten der Seite.
        /// </summary>
        /// <param name="sender">Die Quelle des Ereignisses.</param>
        /// <param name="e">Ein <see cref="T:System.EventArgs" />-Objekt, das die Ereignisdaten enthält.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Binds only on the first load; on postbacks the items keep their posted state.
                DataBind();
            }
        }

        /// <summary>
        /// Bindet eine Datenquelle an das aufrufende Serversteuerelement und sämtliche untergeordneten Steuerelemente.
        /// </summary>
        public override void DataBind()
        {
            // Without a project or stored configurations the items keep the defaults set in
            // OnInit.
            if (SessionState2.GetProject() != null && SessionState2.GetProject().StoreSceneConfigurations != null)
            {
                // The cast assumes the placeholder holds only the items added in OnInit.
                foreach (GenericConnectionChannelConfSettingsItemUC scUc in PlaceHolder_storeSceneConfiguration.Controls)
                {
                    scUc.Name = SessionState2.GetProject().StoreSceneConfigurations.GetGenericConnectionChannelConfNameByConnectionName(scUc.ConnectionValue);
                    // An empty name means the slot has no configuration; the item is shown as
                    // inactive under its default name.
                    scUc.IsConnectionActive = (scUc.Name != string.Empty);
                    if (scUc.Name == string.Empty)
                    {
                        scUc.IsConnectionActive = false;
                        scUc.Name = scUc.ConnectionName;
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
        /// <param name="e">Ereignisargumente</param>
        protected void SaveButton_Click(object sender, EventArgs e)
        {
            if (StoreSceneConfigurationUndoRedoMemory != null)
            {
                // Both the editor's own check and the page validators must pass before the
                // document is changed.
                if (StoreSceneConfigurationUndoRedoMemory.IsDataValid() && Page.IsValid)
                {
                    StoreSceneConfigurationUndoRedoMemory.UpdateDocument();
                    if (UpdateStoreSceneTreeView != null)
                    {
                        // Refreshes the tree from the editor's document so the saved names show
                        // up.
                        UpdateStoreSceneTreeView(StoreSceneConfigurationUndoRedoMemory.GetContainer());
                    }
                }
            }
        }

        /// <summary>
        /// Ereignishandler wird von ResetButtonClick(NachDruckenWeisenZu) ausgelöst
        /// </summary>
        /// <param name="sender">Objekt, das Ereignis ausgelöst hat</param>
        /// <param name="e">Ereignisargumente</param>
        protected void Btn_Reset_Click(object sender, EventArgs e)
        {
            if (StoreSceneConfigurationUndoRedoMemory != null)
            {
                // Discards the pending edits in the editor, then binds again to show the stored
                // state.
                StoreSceneConfigurationUndoRedoMemory.ApplyCopyMode();
            }
            DataBind();

        }
        /// <summary>
        /// Ereignishandler wird von GenericConnectionChannelConfSettingsItemUC_OnConfigurationSelectionChanged(OnKonfigurationsauswahlVeraendert) ausgelöst
        /// </summary>
        /// <param name="uc">Objekt, das Ereignis ausgelöst hat</param>
        protected void GenericConnectionChannelConfSettingsItemUC_OnConfigurationSelectionChanged(GenericConnectionChannelConfSettingsItemUC uc)
        {
            if (StoreSceneConfigurationUndoRedoMemory != null)
            {
                // The checkbox state decides the action: a checked box activates the slot under
                // its current name, an unchecked one removes it by its slot key.
                if (uc.ActivateCheckBox.Checked)
                {
                    StoreSceneConfigurationUndoRedoMemory.ActivateConfiguration(uc.Name, uc.ConnectionValue);
                }
                else
                {
                    StoreSceneConfigurationUndoRedoMemory.DeactivateConfiguration(uc.ConnectionValue);
                }
            }

        }

        /// <summary>
        /// Ereignishandler, übernimmt den geänderten Namen einer Konfiguration
        /// </summary>
        /// <param name="connectionName">Verbindung Name ist nur ein Teil der Seite nicht für den Benutzer sichtbar</param>
        /// <param name="newName">Neuer Name</param>
        protected void GenericConnectionChannelConfSettingsItemUC_OnNameChanged(string connectionName, string newName)
        {
            if (StoreSceneConfigurationUndoRedoMemory != null)
            {
                // Edits are keyed by the slot's hidden connection name, not by its display name.
                StoreSceneConfigurationUndoRedoMemory.ChangeConfigurationName(connectionName, newName);
            }
        }

        #endregion Schaltereignisse
    }
}
