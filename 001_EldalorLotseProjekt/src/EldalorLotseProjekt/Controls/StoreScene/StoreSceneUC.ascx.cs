/*
 * Manages time switches through a MultiView with default, settings, edit and channel-settings
 * views, driven by a TreeView assigned from outside and by the current operation stored in
 * SessionState2. Selecting a tree node opens that store scene in a CopyOperation in view mode and
 * shows the edit view. The connections-settings click replaces the operation with a
 * SceneConfigEditor and shows the settings view. Page_Load hands UpdateStoreSceneTreeView to the
 * edit and settings child controls so they can rebuild the tree after saving. Undo and redo step
 * the store scene history and rebuild the tree the same way. OnPreRender derives info text,
 * undo/redo state and panel visibility from the active view.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelviVel;
using EldalorLotseProjekt.App_Code.BuildingStructure.Controls.Util;
using EldalorLotseProjekt.CustomClasses;

namespace EldalorLotseProjekt.Controls.StoreScene
{
    public class StoreSceneUC : UserControl
    {
        protected MultiView MV_StoreScene;
        protected View View_default;
        protected View View_settings;
        protected StoreSceneSettingsUC StoreSceneSettingsUc;
        protected View View_Edit;
        protected EditStoreScene editStoreScene;
        protected View View_channelSettings;
        protected GenericChannelsSettingsUC GenericChannelsSettingsUC;

        private TreeView storeSceneTreeView;
        /// <summary>
        /// Both read the session's current operation on every access and return null when there is
        /// none, when it is not a CopyOperation (for example while the settings editor is active),
        /// or when its element is not a store scene.
        /// </summary>
        public EldalorDocStoreScene Element { get { return SessionMemory != null ? SessionMemory.Element as EldalorDocStoreScene : null; } }
        public EldalorDocStoreScene WorkingCopy { get { return SessionMemory != null ? SessionMemory.GetWorkingElement() as EldalorDocStoreScene : null; } }
        /// <summary>
        /// ConnectionsSettingsClick reads SelectedNode on this TreeView without a null check, so
        /// the host must assign it before that handler can run.
        /// </summary>
        public TreeView StoreSceneTreeView { get { return storeSceneTreeView; } set { storeSceneTreeView = value; } }
        public View DefaultView { get { return View_default; } }
        public View EditView { get { return View_Edit; } }
        public View SettingsView { get { return View_settings; } }
        public View ChannelSettingsView { get { return View_channelSettings; } }

        public View CurrentView
        {
            get { return MV_StoreScene.GetActiveView(); }
            set
            {
                // Only views that are children of MV_StoreScene are activated; any other value,
                // null included, is ignored and the current view stays active.
                if (MV_StoreScene.Controls.Contains(value))
                {
                    MV_StoreScene.SetActiveView(value);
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
            // The current operation is shared session state: SetCurrentNode and
            // ConnectionsSettingsClick replace it, and its runtime type decides whether Element,
            // WorkingCopy or the settings editor see anything.
            get { return SessionState2.GetCurrentOperation() as CopyOperation; }
        }

        /// <summary>
        /// Ruft die Hierarchie ab
        /// </summary>
        public EldalorDocStoreScenes StoreScenes
        {
            get
            {
                // Without a loaded project this returns null, which SetCurrentNode and
                // AddNodesToTreeView treat as nothing to show.
                if (SessionState2.GetProject() == null)
                {
                    return null;
                }
                return SessionState2.GetProject().StoreScenes;
            }
        }

        /// <summary>
        /// Ruft eine Seite mit einer floorplan ab.
        /// </summary>
        public FloorPlan FloorPlanPage { get { return Page as FloorPlan; } }
        protected void Page_Load(object sender, EventArgs e)
        {
            // The channel-settings child is configured on every request, postbacks included, with
            // the project's store scene configurations and the property name for store scene
            // runtime channel connections; without a project it gets null.
            GenericChannelsSettingsUC.GenericConnectionChannelConfs = SessionState2.GetProject() != null ? SessionState2.GetProject().StoreSceneConfigurations : null;
            GenericChannelsSettingsUC.RuntimeChannelConnectionsPropName = EldalorDocControl.RUNTIME_CHN_CON_STORESCENE_PROP_NAME;
            if (!IsPostBack)
            {
                // The tree is built here only on the first request; on postbacks it is rebuilt
                // only by undo, redo or the callbacks handed out below.
                UpdateStoreSceneTreeView(StoreScenes);
            }

            // The delegates are assigned again on every load because the Action auto-properties of
            // the child controls hold their values for the current request only.
            editStoreScene.UpdateStoreSceneTreeView = UpdateStoreSceneTreeView;
            StoreSceneSettingsUc.UpdateStoreSceneTreeView = UpdateStoreSceneTreeView;

            // The panel starts hidden on each request and is switched on again in OnPreRender,
            // only for the edit and channel-settings views.
            FloorPlanPage.ChannelAndControlPanel.Visible = false;


        }

        /// <summary>
        /// Setzt Infotext, Schaltflächenzustände und Sichtbarkeit der Bedienfelder vor dem Rendern.
        /// </summary>
        /// <param name="e">Ein <see cref="T:System.EventArgs" />-Objekt, das die Ereignisdaten enthält</param>
        protected override void OnPreRender(EventArgs e)
        {
            // Only the edit and settings views set an info text; in the other views the page's
            // InfoText is left unchanged.
            if (CurrentView == EditView)
            {
                FloorPlanPage.InfoText = StringResources.Info_speicherzenendetailsbearbeiten;
            }
            else if (CurrentView == SettingsView)
            {
                FloorPlanPage.InfoText = StringResources.Infotext_storeSceneConNam;
            }

            StoreScenePageButtonsVisibility();
            SetLinkButtonSelected();

            // The Insert link is always hidden for store scenes, while the channel and control
            // panel follows the active view.
            FloorPlanPage.ChannelAndControlPanel.Visible = (CurrentView == EditView || CurrentView == ChannelSettingsView);
            FloorPlanPage.InsertLinkButton.Visible = false;

            // The control-details link is styled as chosen only in the edit view, and the channels
            // link only in the channel-settings view, so at most one of them is highlighted.
            ButtonStyles.SetLinkStyleByChoice(FloorPlanPage.ControlDetailsLinkButton, (CurrentView == EditView));
            ButtonStyles.SetLinkStyleByChoice(FloorPlanPage.ChannelsLinkButton, (CurrentView == ChannelSettingsView));

            if (FloorPlanPage != null)
            {
                ButtonStyles.ApplyButtonKind(FloorPlanPage.PasteButton, ButtonStyles.ButtonCommand.Paste);
            }
            base.OnPreRender(e);
        }

        /// <summary>
        /// A null sender, null event args or a missing project leave the operation and view
        /// unchanged. Otherwise the tree selection is cleared, so no scene appears selected while
        /// the settings view is open.
        /// </summary>
        public void ConnectionsSettingsClick(object sender, EventArgs e)
        {
            if (sender == null) return;
            if (e == null) return;
            if (SessionState2.GetProject() == null) return;
            if (StoreSceneTreeView.SelectedNode != null)
            {
                StoreSceneTreeView.SelectedNode.Selected = false;
            }
            // A SceneConfigEditor over the project's StoreSceneConfigurations and StoreScenes
            // replaces any CopyOperation, so Element and WorkingCopy return null until a node is
            // selected again.
            SessionState2.SetCurrentOperation(new SceneConfigEditor<EldalorDocStoreScenes, EldalorDocStoreScene, EldalorDocStoreSceneConfiguration>(SessionState2.GetProject(), "StoreSceneConfigurations", "StoreScenes"));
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
            // DataBind on the View binds every child control inside it, including
            // GenericChannelsSettingsUC, after it becomes active.
            ChannelSettingsView.DataBind();
        }

        /// <summary>
        /// Markiert die Schaltfläche der Verbindungseinstellungen, wenn die Einstellungsansicht aktiv ist.
        /// </summary>
        private void SetLinkButtonSelected()
        {
            FloorPlanPage.SceneConnectionsSettingsLinkButton.CssClass =
                (CurrentView == SettingsView ? CssConst.ButtonControlSelected : CssConst.ButtonControl);
        }

        /// <summary>
        /// Schaltet die Sichtbarkeit der Ctrl+Z-Taste und die Seite der Ctrl+Y-Taste an oder aus.
        /// </summary>
        private void StoreScenePageButtonsVisibility()
        {
            // Undo is enabled only outside the settings and channel-settings views, and only when
            // the store scene history reports a step to undo; every other case applies the
            // disabled kind.
            if (CurrentView != SettingsView && CurrentView != View_channelSettings &&
                FloorPlanPage != null && FloorPlanPage.UndoButton != null &&
                 SessionState2.GetStoreSceneHistory() != null && SessionState2.GetStoreSceneHistory().IsUndoAvailable())
            {
                ButtonStyles.ApplyButtonState(FloorPlanPage.UndoButton, ButtonStyles.ButtonCommand.Undo, false);
            }
            else
            {
                ButtonStyles.ApplyButtonKind(FloorPlanPage.UndoButton, ButtonStyles.ButtonCommand.UndoDisabled);
            }

            // Redo follows the same rule as undo, checked against IsRedoAvailable.
            if (CurrentView != SettingsView && CurrentView != View_channelSettings &&
                 FloorPlanPage != null && FloorPlanPage.RedoButton != null &&
                 SessionState2.GetStoreSceneHistory() != null && SessionState2.GetStoreSceneHistory().IsRedoAvailable())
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
            if (SessionState2.GetStoreSceneHistory() != null && SessionState2.GetStoreSceneHistory().IsRedoAvailable())
            {
                // After the history step, the tree is rebuilt from the project's current
                // StoreScenes so it shows the restored state.
                SessionState2.GetStoreSceneHistory().Redo();
                UpdateStoreSceneTreeView(StoreScenes);
            }
        }
        public void UndoClicked()
        {
            if (SessionState2.GetStoreSceneHistory() != null && SessionState2.GetStoreSceneHistory().IsUndoAvailable())
            {
                SessionState2.GetStoreSceneHistory().Undo();
                UpdateStoreSceneTreeView(StoreScenes);
            }
        }

        #endregion button-Methoden

        public void SetCurrentNode(TreeNode selectedNode)
        {
            // Without a project or without a node, the operation is cleared and the default view
            // is shown.
            if (StoreScenes == null || selectedNode == null)
            {
                SessionState2.SetCurrentOperation(null);
                CurrentView = DefaultView;
                return;
            }
            // The node value must parse as a GUID, otherwise the Guid constructor throws. If no
            // scene matches, both the operation and the view stay as they were.
            var doc = StoreScenes.FindByGuid(new Guid(selectedNode.Value));
            if (doc != null)
            {
                // The scene is opened in view mode first, so that editStoreScene reads the new
                // operation when it is bound.
                SessionState2.SetCurrentOperation(new CopyOperation(doc, CopyOperation.EditMode.ViewElement));
                CurrentView = EditView;
                editStoreScene.DataBind();
            }
        }

        /// <summary>
        /// Setzt den StoreSceneTreeview mit dem übergebenen StoreScenes und markiert den selektierten Knoten.
        /// </summary>
        /// <param name="storeScenes">Verzeichnis der StoreScenes für Treeview.</param>
        public void UpdateStoreSceneTreeView(EldalorDocStoreScenes storeScenes)
        {
            // The selected GUID comes from the original element of the current CopyOperation; with
            // no such operation it is empty and no node matches.
            var selectedGuid = SessionMemory != null && SessionMemory.Element != null ?
                SessionMemory.Element.StrGUID : string.Empty;

            // Expanded branches are saved before the nodes are cleared and restored afterwards,
            // together with the selected GUID, so a rebuild keeps which branches were open.
            TreeViewStateStore.SaveExpandedState(StoreSceneTreeView);
            AddNodesToTreeView(storeScenes, selectedGuid);
            TreeViewStateStore.RestoreExpandedState(StoreSceneTreeView, selectedGuid);

        }
        /// <summary>
        /// Fügt alle StoreScenes in das StoreSceneTreeView hinzu.
        /// Findet die selektierte StoreScene und markiert den selektierten Knoten von Treeview.
        /// </summary>
        /// <param name="doc">storeScene</param>
        /// <param name="selectedGuid">Guid des selektierten EldalorDocumentObjectModell</param>
        private void AddNodesToTreeView(EldalorDocStoreScenes doc, string selectedGuid)
        {
            if (doc != null)
            {
                // A null collection leaves the existing nodes untouched; otherwise all root nodes
                // are replaced, one subtree per scene built by TreeNodeBuilder.
                StoreSceneTreeView.Nodes.Clear();
                foreach (EldalorDocStoreScene eldalorDocStoreScene in doc)
                {
                    var node = TreeNodeBuilder.BuildTree(eldalorDocStoreScene);
                    // Only each subtree's root is compared with selectedGuid here. With an empty
                    // selectedGuid no root is marked.
                    node.Selected = (node.Value == selectedGuid);
                    StoreSceneTreeView.Nodes.Add(node);
                }
            }
        }
    }
}
