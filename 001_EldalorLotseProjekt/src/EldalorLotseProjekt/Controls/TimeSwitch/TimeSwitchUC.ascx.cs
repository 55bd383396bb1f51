/*
 * Manages time switches through a MultiView with default, settings, edit and channel-settings
 * views, backed by a TreeView set from outside and by the session's current operation. A node
 * selection opens the time switch as a CopyOperation in view mode and shows the edit view. The
 * connections-settings handler installs a SceneConfigEditor over the time switch configurations
 * and shows the settings view. EditTimeSwitch and TimeswitchSettingsUC receive
 * UpdateTimeSwitchesTreeView on each load so they can refresh the tree after saving. Undo and redo
 * go through the time switch history, and OnPreRender sets info text, undo/redo state and panel
 * visibility for the active view.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using EldalorLotseProjekt.App_Code.BuildingStructure.Controls.Util;
using EldalorLotseProjekt.CustomClasses;
using BelviVel;
using EldalorLotseProjekt.App_Code;

namespace EldalorLotseProjekt.Controls.TimeSwitch
{
    public class TimeSwitchUC : UserControl
    {
        protected MultiView MV_TimeSwitch;
        protected View View_default;
        protected View View_settings;
        protected TimeswitchSettingsUC TimeswitchSettingsUc;
        protected View View_Edit;
        protected EditTimeSwitch editTimeSwitch;
        protected View View_channelSettings;
        protected GenericChannelsSettingsUC GenericChannelsSettingsUC;

        private TreeView timeSwitchTreeView;
        /// <summary>
        /// Each access reads the session's current operation again; the result is null when no
        /// CopyOperation is active or when its element is not a time switch.
        /// </summary>
        public EldalorDocTimeSwitch Element { get { return SessionMemory != null ? SessionMemory.Element as EldalorDocTimeSwitch : null; } }
        public EldalorDocTimeSwitch WorkingCopy { get { return SessionMemory != null ? SessionMemory.GetWorkingElement() as EldalorDocTimeSwitch : null; } }
        /// <summary>
        /// ConnectionsSettingsClick reads SelectedNode on this TreeView without checking it for
        /// null, so it has to be assigned before that handler fires.
        /// </summary>
        public TreeView TimeSwitchTreeView { get { return timeSwitchTreeView; } set { timeSwitchTreeView = value; } }
        public View DefaultView { get { return View_default; } }
        public View EditView { get { return View_Edit; } }
        public View SettingsView { get { return View_settings; } }
        public View ChannelSettingsView { get { return View_channelSettings; } }

        public View CurrentView
        {
            get { return MV_TimeSwitch.GetActiveView(); }
            set
            {
                // A view outside MV_TimeSwitch, or null, is ignored and the active view does not
                // change.
                if (MV_TimeSwitch.Controls.Contains(value))
                {
                    MV_TimeSwitch.SetActiveView(value);
                }
            }
        }

        private LinkButton controlSettingLinkButton;

        public LinkButton ControlSettingLinkButton { get { return controlSettingLinkButton; } set { controlSettingLinkButton = value; } }

        private LinkButton channelSettingLinkButton;
        public LinkButton ChannelSettingLinkButton { get { return channelSettingLinkButton; } set { channelSettingLinkButton = value; } }

        /// <summary>
        /// Ruft die aktuelle Operation ab, wenn sie vom Typ CopyOperation ist
        /// </summary>
        private CopyOperation SessionMemory
        {
            // The operation is shared through the session; SetCurrentNode and
            // ConnectionsSettingsClick overwrite it, so its runtime type decides which view's data
            // is available.
            get { return SessionState2.GetCurrentOperation() as CopyOperation; }
        }

        /// <summary>
        /// Ruft die Hierarchie ab
        /// </summary>
        public EldalorDocTimeSwitches TimesScwitches
        {
            get
            {
                // With no loaded project there is no time switch collection; callers receive null
                // and treat it as nothing to show.
                if (SessionState2.GetProject() == null)
                {
                    return null;
                }
                return SessionState2.GetProject().TimeSwitches;
            }
        }

        /// <summary>
        /// Ruft eine Seite mit einer floorplan ab.
        /// </summary>
        public FloorPlan FloorPlanPage { get { return Page as FloorPlan; } }
        protected void Page_Load(object sender, EventArgs e)
        {
            // The channel-settings child is reset on each request, postbacks included, with the
            // project's time switch configurations and the runtime channel connection property
            // name for time switches; without a project it receives null.
            GenericChannelsSettingsUC.GenericConnectionChannelConfs = SessionState2.GetProject() != null ? SessionState2.GetProject().TimeSwitchConfigurations : null;
            GenericChannelsSettingsUC.RuntimeChannelConnectionsPropName = EldalorDocControl.RUNTIME_CHN_CON_TIMESWITCH_PROP_NAME;
            if (!IsPostBack)
            {
                // The tree is filled only on the first request; on postbacks, undo, redo and the
                // child controls' callbacks rebuild it.
                UpdateTimeSwitchesTreeView(TimesScwitches);
            }

            // The child controls get this method again on every load because their Action
            // auto-properties only hold a value for the current request.
            editTimeSwitch.UpdateTimeSwitchesTreeView = UpdateTimeSwitchesTreeView;
            TimeswitchSettingsUc.UpdateTimeSwitchTreeView = UpdateTimeSwitchesTreeView;

            // The panel is hidden at load time and made visible again in OnPreRender, only for the
            // edit and channel-settings views.
            FloorPlanPage.ChannelAndControlPanel.Visible = false;
        }

        /// <summary>
        /// Setzt Infotext, Schaltflächenzustände und Sichtbarkeit der Bedienfelder vor dem Rendern.
        /// </summary>
        /// <param name="e">Ein <see cref="T:System.EventArgs" />-Objekt, das die Ereignisdaten enthält</param>
        protected override void OnPreRender(EventArgs e)
        {
            // Info text is set only in the edit and settings views; the default and
            // channel-settings views keep the page's current text.
            if (CurrentView == EditView)
            {
                FloorPlanPage.InfoText = StringResources.info_zeitschaltuhrdetailsbearbeiten;
            }
            else if (CurrentView == SettingsView)
            {
                FloorPlanPage.InfoText = StringResources.Infotext_storeSceneConNam;
            }

            TimeswitchPageButtonsVisibility();
            SetLinkButtonSelected();

            // The channel and control panel follows the active view, and the Insert link is always
            // hidden for time switches.
            FloorPlanPage.ChannelAndControlPanel.Visible = (CurrentView == EditView || CurrentView == ChannelSettingsView);
            FloorPlanPage.InsertLinkButton.Visible = false;
            // The control-details link is highlighted only in the edit view and the channels link
            // only in the channel-settings view.
            ButtonStyles.SetLinkStyleByChoice(FloorPlanPage.ControlDetailsLinkButton, (CurrentView == EditView));
            ButtonStyles.SetLinkStyleByChoice(FloorPlanPage.ChannelsLinkButton, (CurrentView == ChannelSettingsView));
            if (FloorPlanPage != null)
            {
                ButtonStyles.ApplyButtonKind(FloorPlanPage.PasteButton, ButtonStyles.ButtonCommand.Paste);
            }
            base.OnPreRender(e);
        }

        public void ConnectionsSettingsClick(object sender, EventArgs e)
        {
            // Without a project nothing changes. Otherwise the tree selection is removed, so no
            // time switch appears selected in the settings view.
            if (SessionState2.GetProject() == null) return;
            if (TimeSwitchTreeView.SelectedNode != null)
            {
                TimeSwitchTreeView.SelectedNode.Selected = false;
            }
            // The SceneConfigEditor over TimeSwitchConfigurations and TimeSwitches replaces any
            // CopyOperation, so Element and WorkingCopy return null until a node is chosen again.
            SessionState2.SetCurrentOperation(new SceneConfigEditor<EldalorDocTimeSwitches, EldalorDocTimeSwitch, EldalorDocTimeSwitchConfiguration>(SessionState2.GetProject(), "TimeSwitchConfigurations", "TimeSwitches"));
            CurrentView = View_settings;       
        }

        #region button-Methoden

        public void ControlLinkButton_Clicked()
        {
            CurrentView = EditView;
        }
        public void ChannelLinkButton_Clicked()
        {
            CurrentView = ChannelSettingsView;
            // Only GenericChannelsSettingsUC is rebound after the switch, so it shows the
            // configurations assigned in Page_Load.
            GenericChannelsSettingsUC.DataBind();
        }

        /// <summary>
        /// Markiert die Schaltfläche der Verbindungseinstellungen, wenn die Einstellungsansicht aktiv ist.
        /// </summary>
        private void SetLinkButtonSelected()
        {
            // This marks the page's ConnectionsSettingsLinkButton as selected only while the
            // settings view is active.
            FloorPlanPage.ConnectionsSettingsLinkButton.CssClass = (CurrentView == SettingsView ? CssConst.ButtonControlSelected : CssConst.ButtonControl);
        }

        /// <summary>
        /// Schaltet die Sichtbarkeit der Ctrl+Z-Taste und die Seite der Ctrl+Y-Taste an oder aus.
        /// </summary>
        private void TimeswitchPageButtonsVisibility()
        {
            // Undo is enabled only outside the settings and channel-settings views, and only when
            // the time switch history has a step to undo; every other case gets the disabled
            // style.
            if (CurrentView != SettingsView && CurrentView != View_channelSettings && FloorPlanPage != null && FloorPlanPage.UndoButton != null &&
                 SessionState2.GetTimeSwitchHistory() != null && SessionState2.GetTimeSwitchHistory().IsUndoAvailable())
            {
                ButtonStyles.ApplyButtonState(FloorPlanPage.UndoButton, ButtonStyles.ButtonCommand.Undo, false);
            }
            else
            {
                ButtonStyles.ApplyButtonKind(FloorPlanPage.UndoButton, ButtonStyles.ButtonCommand.UndoDisabled);
            }

            // Redo uses the same conditions as undo, checked against IsRedoAvailable.
            if (CurrentView != SettingsView && CurrentView != View_channelSettings && FloorPlanPage != null && FloorPlanPage.RedoButton != null &&
                 SessionState2.GetTimeSwitchHistory() != null && SessionState2.GetTimeSwitchHistory().IsRedoAvailable())
            {
                ButtonStyles.ApplyButtonState(FloorPlanPage.RedoButton, ButtonStyles.ButtonCommand.Redo, false);
            }
            else
            {
                ButtonStyles.ApplyButtonKind(FloorPlanPage.RedoButton, ButtonStyles.ButtonCommand.RedoDisabled);
            }
        }

        public void RedoClicked()
        {
            if (SessionState2.GetTimeSwitchHistory() != null && SessionState2.GetTimeSwitchHistory().IsRedoAvailable())
            {
                // The tree is rebuilt from the project's current TimeSwitches after the history
                // step, so it matches the restored document.
                SessionState2.GetTimeSwitchHistory().Redo();
                UpdateTimeSwitchesTreeView(TimesScwitches);
            }
        }

        public void UndoClicked()
        {
            if (SessionState2.GetTimeSwitchHistory() != null && SessionState2.GetTimeSwitchHistory().IsUndoAvailable())
            {
                SessionState2.GetTimeSwitchHistory().Undo();
                UpdateTimeSwitchesTreeView(TimesScwitches);
            }
        }

        #endregion button-Methoden

        public void SetCurrentNode(TreeNode selectedNode)
        {
            // Without a project or a node, the operation is cleared and the default view is shown.
            if (TimesScwitches == null || selectedNode == null)
            {
                SessionState2.SetCurrentOperation(null);
                CurrentView = DefaultView;
                return;
            }
            // The node value has to be a GUID string, since the Guid constructor throws otherwise.
            // When no time switch has that GUID, the operation and view are left as they were.
            var timeSwitches = TimesScwitches.FindByGuid(new Guid(selectedNode.Value));
            if (timeSwitches != null)
            {
                // The operation is replaced before editTimeSwitch is bound, so its details and
                // position controls read the newly selected time switch.
                SessionState2.SetCurrentOperation(new CopyOperation(timeSwitches, CopyOperation.EditMode.ViewElement));
                CurrentView = EditView;
                editTimeSwitch.DataBind();
            }
        }

        /// <summary>
        /// Setzt den TimerswitchTreeView mit dem übergebenen timeswitches und markiert den selektierten Knoten.
        /// </summary>
        /// <param name="timeswitches">Verzeichnis der timeswitches für Treeview.</param>
        public void UpdateTimeSwitchesTreeView(EldalorDocTimeSwitches timeswitches)
        {
            // The GUID of the current CopyOperation's original element marks the selected node; it
            // is empty when no such operation exists, and then no node is selected.
            var selectedGuid = SessionMemory != null && SessionMemory.Element != null ?
                SessionMemory.Element.StrGUID : string.Empty;

            // Expanded state is captured before the rebuild and restored afterwards with the
            // selected GUID, so open branches survive the rebuild.
            TreeViewStateStore.SaveExpandedState(TimeSwitchTreeView);
            AddNodesToTreeView(timeswitches, selectedGuid);
            TreeViewStateStore.RestoreExpandedState(TimeSwitchTreeView, selectedGuid);

        }
        /// <summary>
        /// Fügt alle timeswitches in das TimeSwitchTreeView hinzu.
        /// Findet die selektierte timeswitch und markiert den selektierten Knoten von Treeview.
        /// </summary>
        /// <param name="doc">timeswitch.</param>
        /// <param name="selectedGuid">Guid des selektierten EldalorDocumentObjectModell</param>
        private void AddNodesToTreeView(EldalorDocTimeSwitches doc, string selectedGuid)
        {
            if (doc != null)
            {
                // A null collection keeps the existing nodes; otherwise all root nodes are
                // replaced with one subtree per time switch from TreeNodeBuilder.
                TimeSwitchTreeView.Nodes.Clear();
                foreach (EldalorDocTimeSwitch eldalorDocTimesSwitch in doc)
                {
                    var node = TreeNodeBuilder.BuildTree(eldalorDocTimesSwitch);
                    // Only the subtree's root node is compared with selectedGuid, and it is marked
                    // when its Value equals that string.
                    node.Selected = (node.Value == selectedGuid);
                    TimeSwitchTreeView.Nodes.Add(node);
                }
            }
        }
    }
}
