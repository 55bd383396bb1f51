using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web.UI.WebControls;
using EldalorLotseProjekt;
using EldalorLotseProjekt.App_Code.BuildingStructure.Controls.Util;
using EldalorLotseProjekt.App_Code.BuildingStructure.Model;
using EldalorLotseProjekt.App_Code.Preview;
using EldalorLotseProjekt.App_Code.Project.Model;
using log4net;

internal sealed class FloorPlanPresenter : IPageActions
{
    /// <summary>
    /// Logger.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary> Index of the project settings navigation. </summary>
    private const int NaviProjectSettings = 0;
    /// <summary> Index of the sheet settings navigation. </summary>
    private const int NaviSheetSettings = 1;
    /// <summary> Index of the time switches navigation. </summary>
    private const int NaviTimeSwitches = 2;
    /// <summary> Index of the store scenes navigation. </summary>
    private const int NaviStoreScenes = 3;
    /// <summary> Index of the charts navigation. </summary>
    private const int NaviCharts = 4;
    /// <summary> Index of the weather navigation. </summary>
    private const int NaviWeather = 5;
    /// <summary> Index of the building structure navigation. </summary>
    private const int NaviBuildingStructure = 6;

    /// <summary> The floor plan page. </summary>
    private FloorPlan FloorPlanPage;

    /// <summary>
    /// Sets the reference to floor plan page.
    /// </summary>
    /// <param name="FloorPlanPage">The floor plan page.</param>
    public FloorPlanPresenter(FloorPlan FloorPlanPage)
    {
        SetFloorPlan(FloorPlanPage);
        // Without a project, no favourites handler is registered and no expanded state is saved.
        if (GetProject() == null)
            return;
        if (GetFavoritesMarkup() != null)
            GetFavoritesMarkup().SetFavoritesChangedHandler((List<BelviVel.EldalorDocBase> favouriteNodes) =>
            {
                // The selected value is remembered before the nodes are cleared, so the rebuilt
                // node with the same value gets reselected. It is an empty string when nothing is
                // selected.
                string selectedFavouriteValue = GetFloorPlan().SelectedFavouritenTreeNode != null ?
                    GetFloorPlan().SelectedFavouritenTreeNode.Value : string.Empty;

                // initialize the tree view nodes with current favourites
                GetFloorPlan().ProjectFavouritesNode.ChildNodes.Clear();
                TreeNode treeNode;
                foreach (BelviVel.EldalorDocBase docBase in favouriteNodes)
                {
                    // The "as" cast passes null to BuildTree for favourites that are not controls.
                    treeNode = TreeNodeBuilder.BuildTree(docBase as BelviVel.EldalorDocControl);
                    if (treeNode.Value == selectedFavouriteValue)
                    {
                        treeNode.Selected = true;
                    }
                    GetFloorPlan().ProjectFavouritesNode.ChildNodes.Add(treeNode);
                }
                GetFloorPlan().ProjectFavouritesNode.ExpandAll();
            });

        // The expanded state is saved here, before Bind adds the nodes again.
        // BuildTemplateSheetConfiguration restores it later.
        TreeViewStateStore.SaveExpandedState(GetFloorPlan().TemplateSheetConfigurationTreeView);
        TreeViewStateStore.SaveExpandedState(GetFloorPlan().SheetConfigurationTreeView);
    }

    /// <summary>
    /// Gets the floor plan.
    /// </summary>
    /// <returns>Current Eldalor page</returns>
    private FloorPlan GetFloorPlan()
    {
        return FloorPlanPage;
    }

    /// <summary>
    /// Sets the floor plan.
    /// </summary>
    /// <param name="FloorPlanPage">The floor plan page.</param>
    private void SetFloorPlan(FloorPlan FloorPlanPage)
    {
        this.FloorPlanPage = FloorPlanPage;
    }

    /// <summary>
    /// Gets the current project.
    /// </summary>
    /// <returns>The current project.</returns>
    private DocProject GetProject()
    {
        return SessionState2.GetProject();
    }

    /// <summary>
    /// Gets the template project.
    /// </summary>
    /// <returns>The template project.</returns>
    private DocProject GetTemplateProject()
    {
        return SessionState2.GetTemplateProject();
    }

    /// <summary>
    /// The chart markup.
    /// </summary>
    /// <returns>charts markup.</returns>
    private BelviVel.EldalorDocCsCharts GetChartMarkup()
    {
        if (GetTemplateProject() != null)
        {
            return GetTemplateProject().Charts;
        }
        return null;
    }

    /// <summary>
    /// Gets the chart tree view.
    /// </summary>
    /// <returns></returns>
    private TreeView GetChartTreeView()
    {
        if (GetFloorPlan() != null)
        {
            return GetFloorPlan().TemplateChartsTreeView;
        }
        return null;
    }

    /// <summary>
    /// The favorites markup.
    /// </summary>
    /// <returns>favorites markup.</returns>
    private DocFavourites GetFavoritesMarkup()
    {
        if (GetProject() != null && GetProject().SheetConfiguartion != null)
        {
            return GetProject().SheetConfiguartion.Favourites as DocFavourites;
        }
        return null;
    }

    /// <summary>
    /// Sets the floor plan's information text.
    /// </summary>
    /// <param name="text">The text.</param>
    public void SetInfoText(string text)
    {
        if (GetFloorPlan() != null)
        {
            GetFloorPlan().InfoText = text;
        }
    }

    /// <summary>
    /// Builds the detail views that belong to the tree node targets.
    /// </summary>
    internal Dictionary<string, ViewContext> BuildDetailsViews()
    {
        Dictionary<string, ViewContext> treeNodeSelectDictionary =
            new Dictionary<string, ViewContext>();

        ViewContext buildingDetails = new ViewContext(GetFloorPlan().ViewBuildingDetails, TreeBuildingSelect, GetFloorPlan().UcBuildingDetails);
        ViewContext levelDetails = new ViewContext(GetFloorPlan().ViewLevelDetails, TreeLevelSelect, GetFloorPlan().UcLevelDetails);
        ViewContext roomDetails = new ViewContext(GetFloorPlan().ViewRoomDetails, TreeRoomSelect, GetFloorPlan().UcRoomDetails);
        ViewContext groupDetails = new ViewContext(GetFloorPlan().ViewControlGroupDetails, TreeGroupSelect, GetFloorPlan().UcControlGroupDetails);
        treeNodeSelectDictionary.Add(StringTable.GetString(-731827741), buildingDetails);
        treeNodeSelectDictionary.Add(StringTable.GetString(-731827716), levelDetails);
        treeNodeSelectDictionary.Add(StringTable.GetString(-731827832), roomDetails);
        treeNodeSelectDictionary.Add(StringTable.GetString(-731827835), groupDetails);

        ViewContext eldalorControlDetails = new ViewContext(GetFloorPlan().ViewEldalorDocControlsDetails, TreeEldalorDocControlSelect, GetFloorPlan().UcEldalorDocCtrlsDetails);
        treeNodeSelectDictionary.Add(StringTable.GetString(-731827818), eldalorControlDetails);
        // Every one of these targets shares the same control details context.
        treeNodeSelectDictionary.Add(StringTable.GetString(-731827789), eldalorControlDetails);
        treeNodeSelectDictionary.Add(StringTable.GetString(-731827885), eldalorControlDetails);
        treeNodeSelectDictionary.Add(StringTable.GetString(-731827865), eldalorControlDetails);
        treeNodeSelectDictionary.Add(StringTable.GetString(-731827851), eldalorControlDetails);
        treeNodeSelectDictionary.Add(StringTable.GetString(-731827943), eldalorControlDetails);
        treeNodeSelectDictionary.Add(StringTable.GetString(-731827934), eldalorControlDetails);
        treeNodeSelectDictionary.Add(StringTable.GetString(-731827913), eldalorControlDetails);
        treeNodeSelectDictionary.Add(StringTable.GetString(-731828003), eldalorControlDetails);
        treeNodeSelectDictionary.Add(StringTable.GetString(-731827974), eldalorControlDetails);
        treeNodeSelectDictionary.Add(StringTable.GetString(-731828094), eldalorControlDetails);
        treeNodeSelectDictionary.Add(StringTable.GetString(-731828075), eldalorControlDetails);
        treeNodeSelectDictionary.Add(StringTable.GetString(-731828039), eldalorControlDetails);
        treeNodeSelectDictionary.Add(StringTable.GetString(-731828153), eldalorControlDetails);
        treeNodeSelectDictionary.Add(StringTable.GetString(-731828113), eldalorControlDetails);
        treeNodeSelectDictionary.Add(StringTable.GetString(-731828105), eldalorControlDetails);

        return treeNodeSelectDictionary;
    }

    /// <summary>
    /// Builds the navigation views of all project options.
    /// </summary>
    internal Dictionary<string, NavigationViewBinding> BuildNavigationViews()
    {
        Dictionary<string, NavigationViewBinding> projectNavigation =
            new Dictionary<string, NavigationViewBinding>();

        NavigationViewBinding BuildingStructureView = new NavigationViewBinding(
            GetFloorPlan().ViewTemplateBuildingStructureNav,
            GetFloorPlan().ViewBuildingStructureNav,
            GetFloorPlan().DefaultDetailsView,
            GetFloorPlan().ProjectTreeView,
            RefreshTreeViewSelect);

        NavigationViewBinding SheetSettingsView = new NavigationViewBinding(
            GetFloorPlan().ViewTemplateSheetSettingNav,
            GetFloorPlan().ViewSheetSettingNav,
            GetFloorPlan().SheetConfigView,
            GetFloorPlan().SheetConfigurationTreeView,
            GetFloorPlan().SheetConfiguration_UC.SetCurrentNode);

        NavigationViewBinding ProjectSettingsView = new NavigationViewBinding(
            GetFloorPlan().ViewTemplateDefaultNav,
            GetFloorPlan().ViewProjectSettingsNav,
            GetFloorPlan().ProjectSettingsView,
            GetFloorPlan().ProjectSettingsTreeView,
            GetFloorPlan().ProjectSettingUc.SetCurrentTreeNode);

        NavigationViewBinding TimeSwitchesView = new NavigationViewBinding(
            GetFloorPlan().ViewTemplateTimeSwitchesNav,
            GetFloorPlan().ViewTimeSwitchesNav,
            GetFloorPlan().TimeSwitchesView,
            GetFloorPlan().TimeSwitchesTreeView,
            GetFloorPlan().TimeSwitchUc.SetCurrentNode);

        NavigationViewBinding ChartsView = new NavigationViewBinding(
            GetFloorPlan().ViewTemplateChartsNav,
            GetFloorPlan().ViewChartNav,
            GetFloorPlan().ChartDetailsView,
            GetFloorPlan().ChartsTreeView,
            GetFloorPlan().ChartUc.SetCurrentNode);

        NavigationViewBinding StoreScenesView = new NavigationViewBinding(
            GetFloorPlan().ViewTemplateScenesNav,
            GetFloorPlan().ViewStoreScenesNav,
            GetFloorPlan().StoreSceneDetailsView,
            GetFloorPlan().StoreScenesTreeView,
            GetFloorPlan().StoreSceneUc.SetCurrentNode);

        NavigationViewBinding WeatherView = new NavigationViewBinding(
            GetFloorPlan().ViewTemplateWeatherNav,
            GetFloorPlan().ViewWeatherNav,
            GetFloorPlan().WeatherDetailsView,
            GetFloorPlan().WeatherTreeView,
            null);

        // The index constants are turned into strings so they match the SelectedValue of the
        // options switcher.
        projectNavigation.Add(NaviBuildingStructure.ToString(), BuildingStructureView);
        projectNavigation.Add(NaviSheetSettings.ToString(), SheetSettingsView);
        projectNavigation.Add(NaviProjectSettings.ToString(), ProjectSettingsView);
        projectNavigation.Add(NaviTimeSwitches.ToString(), TimeSwitchesView);
        projectNavigation.Add(NaviCharts.ToString(), ChartsView);
        projectNavigation.Add(NaviStoreScenes.ToString(), StoreScenesView);
        projectNavigation.Add(NaviWeather.ToString(), WeatherView);
        return projectNavigation;
    }

    /// <summary>
    /// Fills the page with the loaded project and the selected template project.
    /// </summary>
    public void Bind()
    {
        if (GetFloorPlan() == null || GetProject() == null || GetProject().Info == null) return;
        GetFloorPlan().ProjectText = GetProject().Info.Name;
        ControlsUtil.RebuildConnectionUsage(GetProject());
        SetEntries();
        SetSelectedTemplateProject();
        BuildSheetConfiguration();
        SetTemplateProjectTreeViewMetaData(SessionState2.GetTemplateProject());
    }

    /// <summary>
    /// Set DropDownBox entries and fill in template projects.
    /// </summary>
    private void SetEntries()
    {
        UserAccount user = SessionState2.GetUser();
        // This entry always sits at index 0, and the SelectedIndex == 0 checks elsewhere depend on
        // that.
        GetFloorPlan().DDL_TemplateProject.Items.Add(new ListItem(StringResources.NoTemplateProject()));
        if (user != null && SessionState2.GetProject() != null)
        {
            string loadedProjectName;
            foreach (ProjectEntry project in user.GetProjects())
            {
                loadedProjectName = SessionState2.GetDocPath();
                // The currently loaded document path is left out of the list, so the open project
                // is not offered as its own template. The comparison is an exact string match
                // against the project name.
                if (!loadedProjectName.Equals(project.GetName()))
                    GetFloorPlan().DDL_TemplateProject.Items.Add(new ListItem(project.GetName()));
            }
        }
    }

    /// <summary>
    /// Sets the selected template project in dropdown box.
    /// </summary>
    private void SetSelectedTemplateProject()
    {
        if (SessionState2.GetTemplateProject() != null && SessionState2.GetTemplateProject().Info != null)
            DropDownListExtensions.SelectValue(GetFloorPlan().DDL_TemplateProject, SessionState2.GetTemplateProject().Info.Name);
    }

    /// <summary>
    /// Builds the sheet configuration.
    /// </summary>
    private void BuildSheetConfiguration()
    {
        string templateName = StringResources.TemplateProject();
        string sheetSettings = StringResources.SheetSettings();
        string favourites = StringResources.ProjectFavourites();
        GetFloorPlan().SheetConfigurationTreeView.Nodes.Add(TreeNodeBuilder.CreateLevelNode(templateName, StringTable.GetString(-731828193)));
        GetFloorPlan().TemplateSheetConfigurationTreeView.Nodes.Add(TreeNodeBuilder.CreateLevelNode(templateName, StringTable.GetString(-731828193)));
        GetFloorPlan().SheetConfigurationTreeView.Nodes.Add(TreeNodeBuilder.CreateSheetNode(sheetSettings, StringTable.GetString(-731828179)));
        TreeNode sheetConfigFavourites = TreeNodeBuilder.CreateRoomNode(favourites, StringTable.GetString(-731828176));
        GetFloorPlan().SheetConfigurationTreeView.Nodes.Add(sheetConfigFavourites);
        GetFloorPlan().TemplateSheetConfigurationTreeView.Nodes.Add(TreeNodeBuilder.CreateSheetNode(sheetSettings, StringTable.GetString(-731828179)));
        GetFloorPlan().TemplateSheetConfigurationTreeView.Nodes.Add(TreeNodeBuilder.CreateRoomNode(favourites, StringTable.GetString(-731828176)));
        if (GetFavoritesMarkup() != null)
            FillFavouriteNodes(sheetConfigFavourites, GetFavoritesMarkup().Children);
        BuildSheetConfigurationViews();
        BuildTemplateSheetConfigurationViews();
        // Node 0 is the template level node added first in BuildSheetConfiguration.
        GetFloorPlan().SheetConfigurationTreeView.Nodes[0].Selected = true;
    }

    /// <summary>
    /// Builds the template sheet configuration views.
    /// </summary>
    private void BuildTemplateSheetConfigurationViews()
    {
        string general = StringResources.ProjectSettingsTreeNodeSettingsGeneral();
        string footer = StringResources.ProjectSettingsTreeNodeSettingsFooter();
        string favourites = StringResources.ProjectSettingsTreeNodeSettingsFavourite();
        string colorTheme = StringResources.ProjectSettingsTreeNodeSettingsColorTheme();

        TreeNode node = new TreeNode(general, StringTable.GetString(-731826214));
        node.Target = StringTable.GetString(-731826200);

        TreeNode nodeFooter = new TreeNode(footer, StringTable.GetString(-731826181));
        nodeFooter.Target = StringTable.GetString(-731826294);

        TreeNode nodeFavourites = new TreeNode(favourites, StringTable.GetString(-731826279));
        nodeFavourites.Target = StringTable.GetString(-731826258);

        TreeNode nodeColorTheme = new TreeNode(colorTheme, StringTable.GetString(-731826253));
        nodeColorTheme.Target = StringTable.GetString(-731826367);

        node.ChildNodes.Add(nodeFooter);
        node.ChildNodes.Add(nodeFavourites);
        node.ChildNodes.Add(nodeColorTheme);
        node.Expand();

        GetFloorPlan().TemplateSheetConfigurationTreeView.Nodes.Add(node);
    }

    /// <summary>
    /// Builds the sheet configuration views.
    /// </summary>
    private void BuildSheetConfigurationViews()
    {
        string general = StringResources.ProjectSettingsTreeNodeSettingsGeneral();
        string footer = StringResources.ProjectSettingsTreeNodeSettingsFooter();
        string favourites = StringResources.ProjectSettingsTreeNodeSettingsFavourite();
        string colorTheme = StringResources.ProjectSettingsTreeNodeSettingsColorTheme();

        TreeNode node = new TreeNode(general, StringTable.GetString(-731826214));
        node.Target = StringTable.GetString(-731826200);

        TreeNode nodeFooter = new TreeNode(footer, StringTable.GetString(-731826181));
        nodeFooter.Target = StringTable.GetString(-731826294);

        TreeNode nodeFavourites = new TreeNode(favourites, StringTable.GetString(-731826279));
        nodeFavourites.Target = StringTable.GetString(-731826258);

        TreeNode nodeColorTheme = new TreeNode(colorTheme, StringTable.GetString(-731826253));
        nodeColorTheme.Target = StringTable.GetString(-731826367);

        node.ChildNodes.Add(nodeFooter);
        node.ChildNodes.Add(nodeFavourites);
        node.ChildNodes.Add(nodeColorTheme);
        node.Expand();

        GetFloorPlan().SheetConfigurationTreeView.Nodes.Add(node);
    }

    /// <summary>
    /// Builds favourite with all child-Items into the passed treeview node.
    /// </summary>
    /// <param name="tn_EldalorDocFavourites">The EldalorDocFavourites node.</param>
    /// <param name="favourites">The list of favourites</param>
    public void FillFavouriteNodes(TreeNode tn_EldalorDocFavourites, List<BelviVel.EldalorDocBase> favourites)
    {
        tn_EldalorDocFavourites.ChildNodes.Clear();

        // Each favourite is cast to EldalorDocControl, so any other element type in the list throws an
        // InvalidCastException.
        foreach (BelviVel.EldalorDocControl control in favourites)
            tn_EldalorDocFavourites.ChildNodes.Add(TreeNodeBuilder.BuildTree(control));
        tn_EldalorDocFavourites.ExpandAll();
    }

    /// <summary>
    /// Event handler for undo button
    /// </summary>
    public void Undo()
    {
        switch (GetFloorPlan().DDL_ProjectOptionsSwitcher.SelectedIndex)
        {
            case NaviBuildingStructure:
                // Only the building structure undo is guarded by CanUndo here. The other options
                // leave the check to their user controls.
                if (SessionState2.GetStructureHistory().CanUndo())
                {
                    SessionState2.GetStructureHistory().Undo();
                    RefreshTreeViewSelect(GetFloorPlan().ProjectTreeView.SelectedNode);
                }
                break;
            case NaviSheetSettings: GetFloorPlan().SheetConfiguration_UC.UndoClicked(); break;
            case NaviTimeSwitches: GetFloorPlan().TimeSwitchUc.UndoClicked(); break;
            case NaviStoreScenes: GetFloorPlan().StoreSceneUc.UndoClicked(); break;
            case NaviCharts: GetFloorPlan().ChartUc.UndoClicked(); break;
        }
        TemplateProjectRefresh();
    }

    /// <summary>
    /// Event handler for redo button
    /// </summary>
    public void Redo()
    {
        switch (GetFloorPlan().DDL_ProjectOptionsSwitcher.SelectedIndex)
        {
            case NaviBuildingStructure:
                if (SessionState2.GetStructureHistory().CanRedo())
                {
                    SessionState2.GetStructureHistory().Redo();
                }
                break;
            case NaviSheetSettings: GetFloorPlan().SheetConfiguration_UC.RedoClicked(); break;
            case NaviTimeSwitches: GetFloorPlan().TimeSwitchUc.RedoClicked(); break;
            case NaviStoreScenes: GetFloorPlan().StoreSceneUc.RedoClicked(); break;
            case NaviCharts: GetFloorPlan().ChartUc.RedoClicked(); break;
        }
        TemplateProjectRefresh();
    }

    /// <summary>
    /// Resets the session state.
    /// </summary>
    public void Reset()
    {
        SessionState2.ResetAll();

        SessionState2.SetProject(null);
        SessionState2.SetTemplateProject(null);
        SessionState2.SetCurrentOperation(null);
        SessionState2.SetEditState(null);
        SessionState2.SetPreview(null);
        SessionState2.SetCurrentTab(FloorPlan.CurrentTab.Details);
        // The Options page sets the connection usage to null when it closes a project.
        if (SessionState2.GetConnectionUsage() != null)
            SessionState2.GetConnectionUsage().Clear();
    }

    /// <summary>
    /// Event handler for delete button
    /// </summary>
    public void Delete()
    {
        if (SessionState2.GetCurrentOperation() == null) return;
        // The delete operation is created once, before the switch, and every branch uses that same
        // instance.
        EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocOpDelete deleteOp = new EldalorLotseProjekt.App_Code.BuildingStructure.Model.DocOpDelete(SessionState2.GetCurrentOperation().Element);
        switch (GetFloorPlan().DDL_ProjectOptionsSwitcher.SelectedIndex)
        {
            case NaviSheetSettings: GetFloorPlan().SheetConfiguration_UC.DeleteSelectedElement(deleteOp); break;
            case NaviCharts: GetFloorPlan().ChartUc.DeleteSelectedElement(deleteOp); break;
            // The time switch and store scene tabs undo from their own histories and trees.
            case NaviTimeSwitches:
                SessionState2.GetTimeSwitchHistory().ExecuteOperation(deleteOp);
                GetFloorPlan().TimeSwitchUc.UpdateTimeSwitchesTreeView(GetProject().TimeSwitches);
                break;
            case NaviStoreScenes:
                SessionState2.GetStoreSceneHistory().ExecuteOperation(deleteOp);
                GetFloorPlan().StoreSceneUc.UpdateStoreSceneTreeView(GetProject().StoreScenes);
                break;
            default: SessionState2.GetStructureHistory().ExecuteOperation(deleteOp); break;
        }

        bool? isSaved = SessionState2.GetIsSaved();
        // The selection is cleared only when the saved flag is exactly true. A null or false flag
        // keeps the selection and skips the refresh.
        if (isSaved == true)
        {
            ClearSelection();
            TemplateProjectRefresh();
        }
    }

    /// <summary>
    /// Event handler for copy button
    /// </summary>
    public void Copy()
    {
        BelviVel.EldalorDocOp currentOperation = SessionState2.GetCurrentOperation();
        if (currentOperation != null)
        {
            BelviVel.EldalorDocBase currentElement = currentOperation.Element;
            SessionState2.GetClipboard().CopyToClipboard(currentElement, ClipboardState.OperationKind.ContentCopy);
            GetFloorPlan().PasteButton.Text = StringResources.PasteButtonPaste();
        }
    }

    /// <summary>
    /// Event handler for paste button
    /// </summary>
    public void Paste()
    {
        // The project acts as the default executor and destination. In the default branch they are
        // replaced by the selected element only when the clipboard accepts it as a paste target.
        ContainerOp containerOp = new ContainerOp(SessionState2.GetClipboard());
        containerOp.CurrentProject = GetProject();
        containerOp.Executor = GetProject(); // Create containerObperation as operation for structural manipulation!
        containerOp.SetDestination(GetProject());

        switch (GetFloorPlan().DDL_ProjectOptionsSwitcher.SelectedIndex)
        {
            case NaviSheetSettings:
                if (SessionState2.GetCurrentOperation() == null) break;
                // The "as" cast yields a null destination when the selected element is not a
                // container.
                containerOp.SetDestination(SessionState2.GetCurrentOperation().Element as BelviVel.EldalorDocContainer);
                GetFloorPlan().SheetConfiguration_UC.PasteElement(containerOp);
                break;

            case NaviCharts:
                containerOp.SetDestination(GetProject().Charts);
                GetFloorPlan().ChartUc.PasteElement(containerOp);
                break;

            case NaviTimeSwitches:
                // Nothing is pasted for time switches, but the views are still refreshed below.
                break;

            default:
                if (SessionState2.GetCurrentOperation() != null && SessionState2.GetClipboard().CanPaste(SessionState2.GetCurrentOperation().Element))
                    containerOp.SetDestination(SessionState2.GetCurrentOperation().Element as BelviVel.EldalorDocContainer);
                // The paste runs only if the final destination (the selected container or the
                // project) accepts the clipboard content.
                if (SessionState2.GetClipboard().CanPaste(containerOp.GetDestination()))
                {
                    containerOp.Executor = containerOp.GetDestination();
                    SessionState2.GetStructureHistory().ExecuteOperation(containerOp);
                }
                break;
        }
        TemplateProjectRefresh();
    }

    /// <summary>
    /// Clears the current selection.
    /// </summary>
    protected void ClearSelection()
    {
        SessionState2.SetCurrentOperation(null);
        SessionState2.SetExportBuilding(null);
        SessionState2.SetExportRoom(null);
        SessionState2.SetExportLevel(null);
    }

    /// <summary>
    /// Event handler for insert button
    /// </summary>
    public void Insert()
    {
        switch (GetFloorPlan().DDL_ProjectOptionsSwitcher.SelectedIndex)
        {
            case NaviBuildingStructure:
                // The selected node decides what is inserted: without one a building, under a
                // building or level (depth 0, 1) rooms, under a room, group or control groups.
                TreeNode selected = GetFloorPlan().ProjectTreeView.SelectedNode;
                int depth = selected != null ? selected.Depth : -1;
                View insertView = depth < 0 ? GetFloorPlan().BuildingInsertView : depth < 2 ? GetFloorPlan().InsertView : GetFloorPlan().GroupInsertView;
                // A second insert click while the insert view is already shown does not initialise
                // the control again.
                if (GetFloorPlan().CurrentDetailsView == insertView)
                    return;
                if (depth < 0)
                    GetFloorPlan().BuildingInsert_Uc.InitUC();
                else if (depth < 2)
                    GetFloorPlan().Insert_Uc.InitUC();
                else
                    GetFloorPlan().GroupInsert_Uc.InitUC();
                GetFloorPlan().CurrentDetailsView = insertView;
                break;
            case NaviSheetSettings: GetFloorPlan().SheetConfiguration_UC.InsertClicked(); break;
            case NaviCharts: GetFloorPlan().ChartUc.InsertClicked(); break;
        }
    }

    /// <summary>
    /// Event handler for switching the information tab.
    /// </summary>
    public void TabSelected(object sender, CommandEventArgs e)
    {
        string commandName = e.CommandName;
        if (!string.IsNullOrEmpty(commandName))
        {
            // A fixed suffix is appended to the command name before comparing. Any other tab name
            // changes neither the tab nor the info text.
            string currentTab = commandName + StringTable.GetString(-731826345);
            if (currentTab == StringTable.GetString(-731826335))
            {
                SessionState2.SetCurrentTab(FloorPlan.CurrentTab.Details);
                SetInfoText(StringResources.NoInfoAvailableText());
            }
            else if (currentTab == StringTable.GetString(-731826316))
            {
                SessionState2.SetCurrentTab(FloorPlan.CurrentTab.Preview);
                SetInfoText(StringResources.InfoAvailableText());
            }
        }
    }

    /// <summary>
    /// A template was selected.
    /// </summary>
    /// <param name="sender">Event object.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    public void TemplateProjectSelected(object sender, EventArgs e)
    {
        // Index 0 is the "no template project" entry. Choosing it unloads the template and clears
        // its favourites.
        if (GetFloorPlan().DDL_TemplateProject.SelectedIndex != 0)
        {
            UserAccount user = SessionState2.GetUser();
            string projectName = GetFloorPlan().DDL_TemplateProject.SelectedValue;
            ProjectEntry templateProjectInf = user.GetProjects().GetProject(projectName);
            SessionState2.SetTemplateProject((DocProject)user.GetProjects().GetDocProject(templateProjectInf));
            SetTemplateProjectTreeViewMetaData(SessionState2.GetTemplateProject());
        }
        else
        {
            GetFloorPlan().TemplateProjectText = StringResources.ProjectMetaDataTreeViewDefaultName();
            SessionState2.SetTemplateProject(null);
            GetFloorPlan().TemplateProjectFavouritesNode.ChildNodes.Clear();
        }
        // The template trees are shown only while a template project is loaded.
        GetFloorPlan().TemplateProjectTreeView.Visible = SessionState2.GetTemplateProject() != null;
        GetFloorPlan().TemplateSheetConfigurationTreeView.Visible = SessionState2.GetTemplateProject() != null;
        TemplateProjectRefresh();
    }

    /// <summary>
    /// Sets the template project's treeview to all its needed meta data.
    /// </summary>
    /// <param name="TemplateProject">The template project.</param>
    private void SetTemplateProjectTreeViewMetaData(BelviVel.EldalorDocProject TemplateProject)
    {
        if (TemplateProject != null && TemplateProject.Info != null &&
                TemplateProject.SheetConfiguartion != null && TemplateProject.SheetConfiguartion.Favourites != null)
        {
            GetFloorPlan().TemplateProjectText = TemplateProject.Info.Name;
            FillFavouriteNodes(GetFloorPlan().TemplateProjectFavouritesNode, TemplateProject.SheetConfiguartion.Favourites.Children);
            ProjectTreeBuilder.PopulateTree(GetFloorPlan().TemplateProjectTreeView, SessionState2.GetTemplateProject());
            BuildTemplateSheetConfiguration();
            SetTemplateTimeSwitchViewMetaData();
            SetTemplateStoreSceneViewMetaData();
            FillChartsTree();
        }
    }

    /// <summary>
    /// Sets the chart tree view meta data.
    /// </summary>
    public void FillChartsTree()
    {
        if (GetChartMarkup() == null || GetChartTreeView() == null) return;
        GetChartTreeView().Nodes.Clear();
        TreeNode chart;
        foreach (BelviVel.EldalorDocCsChart csChart in GetChartMarkup().Children)
        {
            chart = TreeNodeBuilder.BuildTree(csChart);
            // Template chart nodes cannot be selected. Elements are taken over through the other
            // template trees.
            chart.SelectAction = TreeNodeSelectAction.None;
            GetChartTreeView().Nodes.Add(chart);
        }
        GetChartTreeView().ExpandAll();
    }

    /// <summary>
    /// Sets the template TimeSwitch view tree view meta data.
    /// </summary>
    private void SetTemplateTimeSwitchViewMetaData()
    {
        if (SessionState2.GetTemplateProject() != null && SessionState2.GetTemplateProject().TimeSwitches != null)
        {
            GetFloorPlan().TemplateTimeSwitchesTreeView.Nodes.Clear();
            TreeNode timeSwitch;
            foreach (BelviVel.EldalorDocTimeSwitch templateTimeSwitch in SessionState2.GetTemplateProject().TimeSwitches.Children)
            {
                timeSwitch = TreeNodeBuilder.BuildTree(templateTimeSwitch);
                // Template time switch nodes cannot be selected either.
                timeSwitch.SelectAction = TreeNodeSelectAction.None;
                GetFloorPlan().TemplateTimeSwitchesTreeView.Nodes.Add(timeSwitch);
            }
        }
    }

    /// <summary>
    /// Sets the template store scene view tree view meta data.
    /// </summary>
    private void SetTemplateStoreSceneViewMetaData()
    {
        if (SessionState2.GetTemplateProject() != null && SessionState2.GetTemplateProject().StoreScenes != null)
        {
            GetFloorPlan().TemplateStoreScenesTreeView.Nodes.Clear();
            TreeNode storeScene;
            foreach (BelviVel.EldalorDocStoreScene templateStoreScene in SessionState2.GetTemplateProject().StoreScenes.Children)
            {
                storeScene = TreeNodeBuilder.BuildTree(templateStoreScene);
                storeScene.SelectAction = TreeNodeSelectAction.None;
                GetFloorPlan().TemplateStoreScenesTreeView.Nodes.Add(storeScene);
            }
        }
    }

    /// <summary>
    /// Builds the template project Sheet Configuration tree (Templeate Navigation Tree View).
    /// </summary>
    private void BuildTemplateSheetConfiguration()
    {
        // act. selected tree node
        string treeViewNodeValue = GetFloorPlan().TemplateSheetConfigurationTreeView.SelectedNode != null ?
            GetFloorPlan().TemplateSheetConfigurationTreeView.SelectedNode.Value : string.Empty;

        DocProject TemplateProject = SessionState2.GetTemplateProject();
        if (TemplateProject != null && TemplateProject.SheetConfiguartion != null &&
                TemplateProject.SheetConfiguartion.Footer != null)
        {
            if (TemplateProject.SheetConfiguartion.Footer.LeftQuickLinks != null)
            {
                GetFloorPlan().TemplateFooterLeftNode.ChildNodes.Clear();
                foreach (BelviVel.EldalorDocQuickLink quickLink in TemplateProject.SheetConfiguartion.Footer.LeftQuickLinks.Children)
                {
                    GetFloorPlan().TemplateFooterLeftNode.ChildNodes.Add(TreeNodeBuilder.BuildTree(quickLink));
                }
            }
            if (TemplateProject.SheetConfiguartion.Footer.CenterQuickLinks != null)
            {
                GetFloorPlan().TemplateFooterCenterNode.ChildNodes.Clear();
                foreach (BelviVel.EldalorDocQuickLink quickLink in TemplateProject.SheetConfiguartion.Footer.CenterQuickLinks.Children)
                {
                    GetFloorPlan().TemplateFooterCenterNode.ChildNodes.Add(TreeNodeBuilder.BuildTree(quickLink));
                }
            }
            if (TemplateProject.SheetConfiguartion.Footer.RightQuickLinks != null)
            {
                GetFloorPlan().TemplateFooterRightNode.ChildNodes.Clear();
                foreach (BelviVel.EldalorDocQuickLink quickLink in TemplateProject.SheetConfiguartion.Footer.RightQuickLinks.Children)
                {
                    GetFloorPlan().TemplateFooterRightNode.ChildNodes.Add(TreeNodeBuilder.BuildTree(quickLink));
                }
            }
        }

        // set selection
        TreeViewStateStore.RestoreExpandedState(GetFloorPlan().TemplateSheetConfigurationTreeView, treeViewNodeValue);
    }

    /// <summary>
    /// Event handler that refreshes the views.
    /// </summary>
    public void ProjectTreeNodeSelected(object sender, EventArgs e)
    {
        TemplateProjectRefresh();
    }

    /// <summary>
    /// Refreshes the views when the page is loaded.
    /// </summary>
    public void Render()
    {
        // The template views are refreshed only on the first request, but the project tree is
        // repopulated on every request.
        if (!GetFloorPlan().IsPostBack)
        {
            TemplateProjectRefresh();
            GetFloorPlan().TemplateProjectTreeView.Visible = SessionState2.GetTemplateProject() != null;
            GetFloorPlan().TemplateSheetConfigurationTreeView.Visible = SessionState2.GetTemplateProject() != null;
        }

        ProjectTreeBuilder.PopulateTree(GetFloorPlan().ProjectTreeView, SessionState2.GetProject());
    }

    /// <summary>
    /// Event handler that refreshes the views.
    /// </summary>
    public void ProjectOptionSelected(object sender, EventArgs e)
    {
        TemplateProjectRefresh();
    }

    /// <summary>
    /// This event handler is executed when a treeNode of the template project treeview is selected.
    /// The selected element is copied as reference.
    /// </summary>
    public void TemplateProjectNodeSelected(object sender, EventArgs e)
    {
        DocProject TemplateProject = SessionState2.GetTemplateProject();
        TreeNode treeNodeSelected = ((TreeView)sender).SelectedNode;
        string treeViewNodeTarget = string.Empty;
        Guid aGuid = System.Guid.Empty;
        ParseTreeNode(treeNodeSelected, out treeViewNodeTarget, out aGuid);
        // A value that could not be parsed arrives here as Guid.Empty. A null result clears the
        // clipboard rather than keeping an older entry.
        BelviVel.EldalorDocBase element = TemplateProject.GetEldalorDoc(aGuid, TemplateProject);
        if (element != null)
        {
            // Template elements go onto the clipboard as references (RefCopy), while the copy
            // button stores the content itself (ContentCopy).
            SessionState2.GetClipboard().CopyToClipboard(element, ClipboardState.OperationKind.RefCopy);
            RefreshTreeViewSelect();
            return;
        }
        SessionState2.GetClipboard().ClearClipboard();
    }

    /// <summary>
    /// Event handler that refreshes the views.
    /// </summary>
    public void CloseClick(object sender, EventArgs e)
    {
        TemplateProjectRefresh();
    }

    /// <summary>
    /// Event that copies the selected footer-quicklink or favourite item of the template as reference.
    /// </summary>
    public void TemplateSheetConfigurationNodeSelected(object sender, EventArgs e)
    {
        DocProject templateProject = SessionState2.GetTemplateProject();
        string treeViewNodeTarget = string.Empty;
        Guid aGuid = System.Guid.Empty;
        TreeNode treeNodeSelected = ((TreeView)sender).SelectedNode;
        ParseTreeNode(treeNodeSelected, out treeViewNodeTarget, out aGuid);
        BelviVel.EldalorDocBase element = null;
        // Only this one target is looked up in the footer. Every other target, including the empty
        // one, is searched among the favourites.
        if (treeViewNodeTarget == StringTable.GetString(-731826401))
        {
            element = templateProject.SheetConfiguartion.Footer.FindByGuid(aGuid);
        }
        else
        {
            element = templateProject.SheetConfiguartion.Favourites.FindByGuid(aGuid);
        }
        if (element != null)
        {
            SessionState2.GetClipboard().CopyToClipboard(element, ClipboardState.OperationKind.RefCopy);
            RefreshTreeViewSelect();
            return;
        }
        SessionState2.GetClipboard().ClearClipboard();
    }

    /// <summary>
    /// Gets the tree node's target and guid (the node's value).
    /// </summary>
    /// <param name="treeNodeSelected">The selected TreeNode</param>
    /// <param name="treeViewNodeTarget">The TreeView node target</param>
    /// <param name="aGuid">The TreeView node's Guid</param>
    public void ParseTreeNode(TreeNode treeNodeSelected, out string treeViewNodeTarget, out System.Guid aGuid)
    {
        // The favourites and sheet settings root targets count as no target. A missing node, or a
        // value that is not a GUID, gives Guid.Empty rather than an exception.
        treeViewNodeTarget = treeNodeSelected != null &&
            treeNodeSelected.Target != StringTable.GetString(-731828176) &&
            treeNodeSelected.Target != StringTable.GetString(-731828179) ?
            treeNodeSelected.Target : string.Empty;
        try
        {
            aGuid = treeNodeSelected != null ? new System.Guid(treeNodeSelected.Value) : System.Guid.Empty;
        }
        catch (Exception)
        {
            aGuid = System.Guid.Empty;
        }
    }

    /// <summary>
    /// Refreshes the project tree view and the navigation views.
    /// </summary>
    private void TemplateProjectRefresh()
    {
        ProjectTreeBuilder.PopulateTree(GetFloorPlan().ProjectTreeView, GetProject());

        NavigationViewBinding current = null;
        // The keys are the navigation index constants as strings, so the selected value of the
        // options switcher must be one of "0" to "6". For any other value the project tree has
        // already been repopulated, but the views stay as they were.
        if (!BuildNavigationViews().TryGetValue(GetFloorPlan().DDL_ProjectOptionsSwitcher.SelectedValue, out current)) return;

        GetFloorPlan().MultiViewProjectNavigation.SetActiveView(current.GetProjectView());

        // Index 0 of the template dropdown is always the "no template project" entry that
        // SetEntries adds first, so the default template navigation is shown instead of the
        // template view of the current option.
        View templateView = GetFloorPlan().DDL_TemplateProject.SelectedIndex == 0 ?
            GetFloorPlan().ViewTemplateDefaultNav : current.GetTemplateView();

        GetFloorPlan().MultiViewTemplateProjectNavigation.SetActiveView(templateView);
        GetFloorPlan().CurrentDetailsView = current.GetDefaultView();

        // The weather binding has no node handler, so nothing is invoked for it.
        if (current.GetProjectTree() != null && current.GetCurrentNodeHandler() != null)
            current.GetCurrentNodeHandler().Invoke(current.GetProjectTree().SelectedNode);
    }

    /// <summary>
    /// Refreshes the TreeView selection for project tree view.
    /// </summary>
    private void RefreshTreeViewSelect(TreeNode Node)
    {
        // A missing node or an empty value also drops the current operation, so delete and copy
        // have nothing to act on afterwards.
        if (Node == null || String.IsNullOrEmpty(Node.Value))
        {
            SessionState2.SetCurrentOperation(null);
            return;
        }
        string treeViewNodeTarget = Node.Target;
        string treeViewNodeValue = Node.Value;
        ViewContext treeNodeSelect;
        // BuildDetailsViews builds a new dictionary on each call. A target that is not in the
        // table leaves the details view and the current operation unchanged.
        if (BuildDetailsViews().ContainsKey(treeViewNodeTarget) && BuildDetailsViews().TryGetValue(treeViewNodeTarget, out treeNodeSelect))
        {
            GetFloorPlan().CurrentDetailsView = treeNodeSelect.GetView();
            if (treeNodeSelect.GetState() != null)
                treeNodeSelect.GetState().Invoke(treeViewNodeValue);
            if (treeNodeSelect.GetHost() != null)
                treeNodeSelect.GetHost().DataBind();
        }
    }

    private void TreeBuildingSelect(string Controlguid)
    {
        DocBuilding building = GetProject().GetBuilding(Controlguid) as DocBuilding;
        if (building != null)
        {
            SessionState2.SetCurrentOperation(new CopyOperation(building, CopyOperation.EditMode.Edit));
            SessionState2.ResetForBuilding(building);
            SessionState2.SetPreview(DocPreview.BuildBuildingPreview(building));
        }
    }

    private void TreeLevelSelect(string Controlguid)
    {
        DocLevel level = GetProject().GetLevel(Controlguid) as DocLevel;
        if (level != null)
        {
            SessionState2.SetCurrentOperation(new CopyOperation(level, CopyOperation.EditMode.Edit));
            SessionState2.ResetForLevel(level);
            SessionState2.SetPreview(DocPreview.BuildLevelPreview(level));
        }
    }

    private void TreeRoomSelect(string Controlguid)
    {
        DocRoom room = GetProject().GetRoom(Controlguid) as DocRoom;
        if (room != null)
        {
            SessionState2.SetCurrentOperation(new CopyOperation(room, CopyOperation.EditMode.Edit));
            SessionState2.ResetForRoom(room);
            SessionState2.SetPreview(DocPreview.BuildRoomPreview(room));
        }
    }

    private void TreeGroupSelect(string Controlguid)
    {
        DocControlGroup group = GetProject().GetControlGroup(Controlguid) as DocControlGroup;
        if (group != null)
        {
            SessionState2.ResetForControlGroup(group);
            SessionState2.SetCurrentOperation(new CopyOperation(group, CopyOperation.EditMode.Edit));
            SessionState2.SetPreview(DocPreview.BuildControlGroupPreview(group));
        }
    }

    private void TreeEldalorDocControlSelect(string Controlguid)
    {
        BelviVel.EldalorDocControl control = GetProject().GetControl(Controlguid);
        if (control != null)
        {
            SessionState2.ResetForControl(control);
            SessionState2.SetCurrentOperation(new CopyOperation(control, CopyOperation.EditMode.Edit));
            SessionState2.SetPreview(DocPreview.BuildControlPreview(FieldDescriptor.DescribeControl(control), true));
        }
    }

    /// <summary>
    /// Deselects the tree node of the other template tree view.
    /// </summary>
    private void RefreshTreeViewSelect()
    {
        switch (GetFloorPlan().DDL_ProjectOptionsSwitcher.SelectedIndex)
        {
            case NaviBuildingStructure: GetFloorPlan().DeselectTemplateSheetConfigurationTreeNode(); break;
            case NaviSheetSettings: GetFloorPlan().DeselectTemplateProjectTreeNode(); break;
        }
    }
}

namespace EldalorLotseProjekt
{
    /// <summary>
    /// Floor plan page: project and template trees per project option, the details views, and the
    /// undo, redo, copy, delete, paste and insert buttons. It hands its events to the presenter.
    /// </summary>
    public partial class FloorPlan : EldalorLotseProjekt.App_Code.App.Controller.EldalorNaviPage
    {
        public const string PagePath = "~/FloorPlan.aspx";

        /// <summary>
        /// Tab of the details area: the details views, or the preview of the selected element.
        /// </summary>
        public enum CurrentTab
        {
            none,
            Details,
            Preview
        }

        /// <summary>
        /// Keys of the control details panels, looked up by a control node's Target. Control
        /// nodes carry the XML name of their control type; time switch and store scene nodes the
        /// targets that TreeNodeBuilder gives them.
        /// </summary>
        public const string BASIC_REF_VALUE_TREE_NODE_VALUE = "BasicSetPointControl";
        public const string BASIC_REF_VALUE_OFFSET_TREE_NODE_VALUE = "BasicSetPointShiftControl";
        public const string DIMMER_TREE_NODE_VALUE = "DimmerControl";
        public const string SLAT_BLIND_TREE_NODE_VALUE = "SlatControl";
        public const string SWITCH_TREE_NODE_VALUE = "SwitchControl";
        public const string MULTI_READONLY_TREE_NODE_VALUE = "MultiReadControl";
        public const string BLIND_TREE_NODE_VALUE = "BlindControl";
        public const string CTRL_MODE_TREE_NODE_VALUE = "RoomTempModeControl";
        public const string BINARY_DISPLAY_TREE_NODE_VALUE = "BinaryDisplayControl";
        public static readonly string TIME_SWITCH_TREE_NODE_VALUE = StringTable.ajh(-731827974);
        public const string CHART_TREE_NODE_VALUE = "CsChartControl";
        public const string COLOUR_CONTROL_TREE_NODE_VALUE = "ColourControl";
        public const string TUNABLE_WHITE_CONTROL_TREE_NODE_VALUE = "TunableWhiteControl";
        public const string DIMMER_KNOB_TREE_NODE_VALUE = "DimmerKnobControl";
        public const string ANALOG_KNOB_TREE_NODE_VALUE = "AnalogKnobControl";
        public static readonly string STORE_SCENE_TREE_NODE_VALUE = StringTable.ajh(-731828105);

        private FloorPlanPresenter presenter;

        public string InfoText
        {
            set { ((SiteMaster)Master).InfoText = value; }
        }

        public string ProjectText
        {
            set { ProjectLabel.Text = value; }
        }

        public string TemplateProjectText
        {
            set { TemplateProjectLabel.Text = value; }
        }

        /// <summary>
        /// The active view of the details area.
        /// </summary>
        public View CurrentDetailsView
        {
            get { return MultiViewDetails.GetActiveView(); }
            set { MultiViewDetails.SetActiveView(value); }
        }

        /// <summary>
        /// The favourites node the presenter adds to the sheet configuration tree.
        /// </summary>
        public TreeNode ProjectFavouritesNode
        {
            get { return FindNode(SheetConfigurationTreeView.Nodes, StringTable.GetString(-731828176)); }
        }

        public TreeNode TemplateProjectFavouritesNode
        {
            get { return FindNode(TemplateSheetConfigurationTreeView.Nodes, StringTable.GetString(-731828176)); }
        }

        /// <summary>
        /// The selected favourite, or null when the selection is elsewhere.
        /// </summary>
        public TreeNode SelectedFavouritenTreeNode
        {
            get
            {
                TreeNode node = SheetConfigurationTreeView.SelectedNode;
                return (node != null && node.Parent != null && node.Parent == ProjectFavouritesNode) ? node : null;
            }
        }

        /// <summary>
        /// Footer area nodes of the two sheet configuration trees, or null where the tree has none.
        /// </summary>
        public TreeNode FooterLeftNode
        {
            get { return FooterAreaNode(SheetConfigurationTreeView, global::EldalorLotseProjekt.Controls.SheetConfiguration.FloorPlanConstants.FOOTERLEFT_NODE_KEY); }
        }

        public TreeNode FooterCenterNode
        {
            get { return FooterAreaNode(SheetConfigurationTreeView, global::EldalorLotseProjekt.Controls.SheetConfiguration.FloorPlanConstants.FOOTERCENTER_NODE_KEY); }
        }

        public TreeNode FooterRightNode
        {
            get { return FooterAreaNode(SheetConfigurationTreeView, global::EldalorLotseProjekt.Controls.SheetConfiguration.FloorPlanConstants.FOOTERRIGHT_NODE_KEY); }
        }

        public TreeNode TemplateFooterLeftNode
        {
            get { return FooterAreaNode(TemplateSheetConfigurationTreeView, global::EldalorLotseProjekt.Controls.SheetConfiguration.FloorPlanConstants.FOOTERLEFT_NODE_KEY); }
        }

        public TreeNode TemplateFooterCenterNode
        {
            get { return FooterAreaNode(TemplateSheetConfigurationTreeView, global::EldalorLotseProjekt.Controls.SheetConfiguration.FloorPlanConstants.FOOTERCENTER_NODE_KEY); }
        }

        public TreeNode TemplateFooterRightNode
        {
            get { return FooterAreaNode(TemplateSheetConfigurationTreeView, global::EldalorLotseProjekt.Controls.SheetConfiguration.FloorPlanConstants.FOOTERRIGHT_NODE_KEY); }
        }

        /// <summary>
        /// A footer area node hangs below the footer node that the presenter adds; it is added
        /// there when the tree does not hold it yet.
        /// </summary>
        private static TreeNode FooterAreaNode(TreeView tree, string key)
        {
            return KeyNode(tree, key, StringTable.GetString(-731826181));
        }

        /// <summary>
        /// The node of a SheetConfigUC key (its value and target) below the node PARENT; it is added
        /// there when the tree does not hold it yet.
        /// </summary>
        private static TreeNode KeyNode(TreeView tree, string key, string parent)
        {
            TreeNode node = FindNode(tree.Nodes, key);
            TreeNode parentNode = FindNode(tree.Nodes, parent);
            if (node == null && parentNode != null)
            {
                node = new TreeNode(KeyText(key), key);
                node.Target = key;
                parentNode.ChildNodes.Add(node);
            }
            return node;
        }

        /// <summary>
        /// The shown text of a key node.
        /// </summary>
        private static string KeyText(string key)
        {
            switch (key)
            {
                case global::EldalorLotseProjekt.Controls.SheetConfiguration.FloorPlanConstants.HEADER_NODE_KEY: return StringResources.SheetSettingsHeader();
                case global::EldalorLotseProjekt.Controls.SheetConfiguration.FloorPlanConstants.FUNCTIONS_NODE_KEY: return StringResources.SheetSettingsFunctions();
                case global::EldalorLotseProjekt.Controls.SheetConfiguration.FloorPlanConstants.FAVOURITES_NODE_KEY: return StringResources.ProjectSettingsTreeNodeSettingsFavourite();
                case global::EldalorLotseProjekt.Controls.SheetConfiguration.FloorPlanConstants.FOOTERLEFT_NODE_KEY: return StringResources.QuickLinkAreaBottom();
                case global::EldalorLotseProjekt.Controls.SheetConfiguration.FloorPlanConstants.FOOTERCENTER_NODE_KEY: return StringResources.QuickLinkAreaTop();
                default: return StringResources.QuickLinkAreaRight();
            }
        }

        private static TreeNode FindNode(TreeNodeCollection nodes, string value)
        {
            foreach (TreeNode node in nodes)
            {
                TreeNode found = (node.Value == value) ? node : FindNode(node.ChildNodes, value);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The time switch and store scene tabs fill the page's trees; they get them before they
        /// load.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            TimeSwitchUc.TimeSwitchTreeView = TimeSwitchesTreeView;
            StoreSceneUc.StoreSceneTreeView = StoreScenesTreeView;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            WebPageGuard.RedirectIfNotAllowed(this.Context, this, SessionState2.GetProject());

            presenter = new FloorPlanPresenter(this);
            // Bind appends the tree nodes and list items, so it runs on the first request only; on
            // postbacks they come back from view state.
            if (!IsPostBack)
            {
                presenter.Bind();
                // The header, functions and favourites views of SheetConfigUC hang below the
                // general node.
                foreach (string key in new[] { global::EldalorLotseProjekt.Controls.SheetConfiguration.FloorPlanConstants.HEADER_NODE_KEY, global::EldalorLotseProjekt.Controls.SheetConfiguration.FloorPlanConstants.FUNCTIONS_NODE_KEY, global::EldalorLotseProjekt.Controls.SheetConfiguration.FloorPlanConstants.FAVOURITES_NODE_KEY })
                    KeyNode(SheetConfigurationTreeView, key, StringTable.GetString(-731826214));
            }
            presenter.Render();
        }

        /// <summary>
        /// The preview tab shows the preview of the selected element in place of the details.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // The details panels save after Page_Load built the tree, so it is built again here.
            ProjectTreeBuilder.PopulateTree(ProjectTreeView, SessionState2.GetProject());
            bool preview = SessionState2.GetCurrentTab() == CurrentTab.Preview;
            MultiViewDetails.Visible = !preview;
            PreviewPlaceHolder.Visible = preview;
            if (preview && SessionState2.GetPreview() != null)
            {
                PreviewPlaceHolder.Controls.Add(new System.Web.UI.LiteralControl(SessionState2.GetPreview().Text));
            }
        }

        protected void UndoButton_Click(object sender, EventArgs e)
        {
            presenter.Undo();
        }

        protected void RedoButton_Click(object sender, EventArgs e)
        {
            presenter.Redo();
        }

        protected void CopyButton_Click(object sender, EventArgs e)
        {
            presenter.Copy();
        }

        protected void DeleteButton_Click(object sender, EventArgs e)
        {
            presenter.Delete();
        }

        protected void PasteButton_Click(object sender, EventArgs e)
        {
            presenter.Paste();
        }

        protected void InsertLinkButton_Click(object sender, EventArgs e)
        {
            presenter.Insert();
        }

        /// <summary>
        /// Command of the details and preview tab buttons.
        /// </summary>
        protected void Tab_Command(object sender, CommandEventArgs e)
        {
            presenter.TabSelected(sender, e);
        }

        protected void DDL_TemplateProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            presenter.TemplateProjectSelected(sender, e);
        }

        protected void DDL_ProjectOptionsSwitcher_SelectedIndexChanged(object sender, EventArgs e)
        {
            presenter.ProjectOptionSelected(sender, e);
        }

        /// <summary>
        /// The tree whose postback event (a click on a node) is being raised.
        /// </summary>
        private object clickedTree;

        protected override void RaisePostBackEvent(System.Web.UI.IPostBackEventHandler sourceControl, string eventArgument)
        {
            clickedTree = sourceControl;
            base.RaisePostBackEvent(sourceControl, eventArgument);
            clickedTree = null;
        }

        /// <summary>
        /// Mono raises SelectedNodeChanged also when code selects a node, as the tree builders do
        /// when they restore the selection on every request; only the click on SENDER is handed
        /// on, once.
        /// </summary>
        private bool IsClick(object sender)
        {
            bool click = sender != null && sender == clickedTree;
            clickedTree = null;
            return click;
        }

        /// <summary>
        /// A selection in a project tree shows the details of the selected node.
        /// </summary>
        protected void ProjectTree_SelectedNodeChanged(object sender, EventArgs e)
        {
            if (IsClick(sender))
                presenter.ProjectTreeNodeSelected(sender, e);
        }

        protected void TemplateProjectTreeView_SelectedNodeChanged(object sender, EventArgs e)
        {
            if (IsClick(sender))
                presenter.TemplateProjectNodeSelected(sender, e);
        }

        protected void TemplateSheetConfigurationTreeView_SelectedNodeChanged(object sender, EventArgs e)
        {
            if (IsClick(sender))
                presenter.TemplateSheetConfigurationNodeSelected(sender, e);
        }

        /// <summary>
        /// The control and channel buttons serve the time switch and store scene tabs, whichever
        /// is shown.
        /// </summary>
        protected void ControlDetailsLinkButton_Click(object sender, EventArgs e)
        {
            if (CurrentDetailsView == TimeSwitchesView)
            {
                TimeSwitchUc.ControlLinkButton_Clicked();
            }
            else if (CurrentDetailsView == StoreSceneDetailsView)
            {
                StoreSceneUc.ControlLinkButton_Clicked();
            }
        }

        protected void ChannelsLinkButton_Click(object sender, EventArgs e)
        {
            if (CurrentDetailsView == TimeSwitchesView)
            {
                TimeSwitchUc.ChannelLinkButton_Clicked();
            }
            else if (CurrentDetailsView == StoreSceneDetailsView)
            {
                StoreSceneUc.ChannelLinkButton_Clicked();
            }
        }

        protected void ConnectionsSettingsLinkButton_Click(object sender, EventArgs e)
        {
            TimeSwitchUc.ConnectionsSettingsClick(sender, e);
        }

        protected void SceneConnectionsSettingsLinkButton_Click(object sender, EventArgs e)
        {
            StoreSceneUc.ConnectionsSettingsClick(sender, e);
        }

        public void DeselectTemplateSheetConfigurationTreeNode()
        {
            if (TemplateSheetConfigurationTreeView.SelectedNode != null)
            {
                TemplateSheetConfigurationTreeView.SelectedNode.Selected = false;
            }
        }

        public void DeselectTemplateProjectTreeNode()
        {
            if (TemplateProjectTreeView.SelectedNode != null)
            {
                TemplateProjectTreeView.SelectedNode.Selected = false;
            }
        }

        /// <summary>
        /// Paste is offered only where the clipboard content may go.
        /// </summary>
        public void UpdatePasteButton(BelviVel.EldalorDocBase target)
        {
            bool canPaste = SessionState2.GetClipboard() != null && SessionState2.GetClipboard().CanPaste(target);
            ButtonStyles.ApplyButtonKind(PasteButton, canPaste ? ButtonStyles.ButtonCommand.Paste : ButtonStyles.ButtonCommand.PasteDisabled);
        }

        /// <summary>
        /// Copy is offered only for an element.
        /// </summary>
        public void UpdateCopyButton(BelviVel.EldalorDocBase element)
        {
            ButtonStyles.ApplyButtonKind(CopyButton, element != null ? ButtonStyles.ButtonCommand.Copy : ButtonStyles.ButtonCommand.CopyDisabled);
        }

        /// <summary>
        /// Delete acts on the element of the current operation, so it is offered only while there
        /// is one.
        /// </summary>
        public void UpdateDeleteButton()
        {
            ButtonStyles.ApplyButtonKind(DeleteButton, SessionState2.GetCurrentOperation() != null ? ButtonStyles.ButtonCommand.Delete : ButtonStyles.ButtonCommand.DeleteDisabled);
        }
    }
}
