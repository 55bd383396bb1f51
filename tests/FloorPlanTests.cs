/*
 * Builds the floor plan page and its panels without a running web request and drives them through
 * reflection, then checks the project model and tree they change. Open puts a named project into
 * the session that SessionState2 holds, so it must run before Page, which reads that session
 * during its own OnInit and Page_Load. Page uses Fill to create every control field the markup
 * would declare, wires the tree events and the insert panels by hand, then runs the page's init
 * and first load. The facts then raise tree postbacks with Select or Click, invoke private
 * handlers with Call or Choose, and run PreRender where the page rebuilds its tree before
 * rendering.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelviVel;
using EldalorLotseProjekt;
using EldalorLotseProjekt.App_Code.BuildingStructure.Model;
using EldalorLotseProjekt.App_Code.Project.Model;
using EldalorLotseProjekt.Controls.PageRoom.DetailsUCs;
using EldalorLotseProjekt.Controls.PageRoom.ElementInfos;
using Xunit;

/// <summary>
/// The floor plan page, its presenter and the building structure panels.
/// </summary>
public class FloorPlanTests
{
    /// <summary>
    /// Instance members of any visibility; static members are not matched, so Field, Call and the
    /// other lookups only reach instance fields and methods.
    /// </summary>
    internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>
    /// Opens project NAME in a started session as the start page leaves it, after BUILD filled and
    /// saved it.
    /// </summary>
    internal static DocProject Open(string name, Action<DocProject> build = null)
    {
        // Starts the site on FloorPlan.aspx first, because the user, the project list and the
        // current project below all come from SessionState2.
        TestSite.Started("FloorPlan.aspx");
        ProjectCollection projects = SessionState2.GetUser().GetProjects();
        // A project is only added when its name is missing, so a second Open of the same name
        // reuses the stored project; the reopen checks depend on this.
        if (projects.GetProject(name) == null)
        {
            // TryAddProject must succeed here, otherwise the project lookup that follows would
            // have nothing to return.
            Assert.True(projects.TryAddProject(name));
        }
        DocProject project = (DocProject)projects.GetDocProject(projects.GetProject(name));
        // Without BUILD, whatever is already stored under NAME is used unchanged.
        if (build != null)
        {
            build(project);
            // Marks the project as changed before SaveIfModified, which is what lets the built
            // structure be read back by a later Open without BUILD.
            project.IsModified = true;
            project.SaveIfModified();
        }
        // The project and its path go into the session last, after building and saving, so the
        // page that reads them sees the finished structure.
        SessionState2.SetProject(project);
        SessionState2.SetDocPath(name);
        return project;
    }

    /// <summary> Building Haus (levels EG with rooms Kueche and Bad, OG), building Garage. </summary>
    internal static void Sample(DocProject project)
    {
        // Resulting tree: Haus[EG[Kueche[Licht[Decke]], Bad], OG], Garage[Keller[Werkstatt]]; the
        // facts index into it, for example Children[0].Children[0].Children[1] is Bad.
        EldalorDocBase eg = project.CreateChild("Haus").CreateChild("EG");
        EldalorDocBase group = eg.CreateChild("Kueche").CreateChild("Licht");
        group.CreateChild("SwitchControl", "Decke");
        eg.CreateChild("Bad");
        // eg.Parent is Haus, so OG becomes Haus's second level after EG.
        eg.Parent.CreateChild("OG");
        project.CreateChild("Garage").CreateChild("Keller").CreateChild("Werkstatt");
    }

    /// <summary>
    /// Looks the field up on the owner's runtime type with Any; private fields declared only in a
    /// base class are not returned by this lookup. Field&lt;object&gt; reads a field without caring
    /// about its type.
    /// </summary>
    internal static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, Any).GetValue(owner);
    }

    internal static void Call(object owner, string method, object sender = null)
    {
        // Matches only a handler with the (object, EventArgs) signature; SENDER defaults to null
        // and the arguments are always EventArgs.Empty.
        owner.GetType().GetMethod(method, Any, null, new[] { typeof(object), typeof(EventArgs) }, null)
            .Invoke(owner, new[] { sender, EventArgs.Empty });
    }

    /// <summary> Wires EVENT of SOURCE to HANDLER of TARGET, as the markup's On... attribute does. </summary>
    internal static void On(object source, string name, object target, string handler)
    {
        // GetEvent without flags finds public events only, while the handler may be private
        // because it is looked up with Any.
        EventInfo e = source.GetType().GetEvent(name);
        e.AddEventHandler(source, Delegate.CreateDelegate(e.EventHandlerType, target, target.GetType().GetMethod(handler, Any)));
    }

    internal static void PreRender(Control control)
    {
        // OnPreRender is protected on Control; invoking it through reflection still dispatches to
        // the override of the page or control passed in.
        typeof(Control).GetMethod("OnPreRender", Any).Invoke(control, new object[] { EventArgs.Empty });
    }

    /// <summary> Gives PAGE the site's master page (Site.Master) with its info label. </summary>
    internal static T WithMaster<T>(T page) where T : Page
    {
        // Sets the master's private fields directly, so Page.Master returns this instance without
        // loading the master file.
        SiteMaster master = new SiteMaster { Page = page };
        // The info label must exist because the control details facts read page.Master's
        // InfoLabelID text after a refused save.
        typeof(SiteMaster).GetField("InfoLabelID", Any).SetValue(master, new Label());
        typeof(Page).GetField("masterPage", Any).SetValue(page, master);
        typeof(Page).GetField("masterPageFile", Any).SetValue(page, "~/Site.Master");
        return page;
    }

    /// <summary>
    /// Creates the controls the markup declares (the fields of OWNER and of its user controls),
    /// each with its field name as ID; a View goes into the MultiView declared before it.
    /// </summary>
    internal static T Fill<T>(T owner, int depth = 0) where T : Control
    {
        // Remembers the most recent MultiView field; it is kept across the base-type loop, so a
        // View declared after a MultiView is put into that MultiView.
        MultiView multiView = null;
        // Walks from the runtime type up to, but not including, UserControl or Page, so only
        // fields the site's own classes declare are filled.
        for (Type type = owner.GetType(); type != typeof(UserControl) && type != typeof(Page); type = type.BaseType)
        {
            foreach (FieldInfo field in type.GetFields(Any | BindingFlags.DeclaredOnly))
            {
                // Skips non-controls, abstract types, types without a parameterless constructor
                // and fields already set; a second Fill on the same owner therefore keeps existing
                // controls.
                if (!typeof(Control).IsAssignableFrom(field.FieldType) || field.FieldType.IsAbstract ||
                    field.FieldType.GetConstructor(Type.EmptyTypes) == null || field.GetValue(owner) != null)
                {
                    continue;
                }
                Control control = (Control)Activator.CreateInstance(field.FieldType);
                // The field name becomes the ID, as in the markup, so FindControl and the IDs used
                // by the facts, such as SingleElementInfos1, resolve.
                control.ID = field.Name;
                field.SetValue(owner, control);
                // Nested user controls are filled only while depth is below 3: starting at 0,
                // controls are filled at depths 1, 2 and 3, and user controls created at depth 3
                // stay empty. FillAll starts at 1, so it reaches one level less.
                if (control is UserControl && depth < 3)
                {
                    Fill(control, depth + 1);
                }
                // A View goes into the MultiView's Views and not into the owner's Controls; every
                // other control, including the MultiView, goes into Controls.
                if (control is View && multiView != null)
                {
                    multiView.Views.Add(control);
                }
                else
                {
                    owner.Controls.Add(control);
                }
                // The last MultiView seen wins; a field that is not a MultiView leaves the
                // remembered one unchanged.
                multiView = control as MultiView ?? multiView;
            }
        }
        return owner;
    }

    /// <summary>
    /// The floor plan page after its first Page_Load, with the building structure chosen.
    /// </summary>
    internal static FloorPlan Page()
    {
        // Fill runs on the bound page before WithMaster, so the page's own controls exist when the
        // master is attached.
        FloorPlan page = WithMaster(Fill(TestSite.Bind(new FloorPlan(), HttpContext.Current)));
        // The events come from this test, not from rendered markup.
        page.EnableEventValidation = false;
        // Adds the seven switcher values "0" to "6" and selects "6"; the facts switch to "0" for
        // project settings and "3" for the store scene tab.
        for (int i = 0; i <= 6; i++)
        {
            page.DDL_ProjectOptionsSwitcher.Items.Add(i.ToString());
        }
        page.DDL_ProjectOptionsSwitcher.SelectedValue = "6";
        // The markup's OnSelectedNodeChanged wiring.
        foreach (TreeView tree in new[] { page.ProjectTreeView, page.ProjectSettingsTreeView, page.TemplateProjectTreeView })
        {
            // The template tree has its own handler; the project tree and the settings tree share
            // ProjectTree_SelectedNodeChanged.
            string handler = tree == page.TemplateProjectTreeView ? "TemplateProjectTreeView_SelectedNodeChanged" : "ProjectTree_SelectedNodeChanged";
            tree.SelectedNodeChanged += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), page, handler);
        }
        // The order counts: the settings fact clicks Nodes[0] for the font and Nodes[1] for the
        // placeholder text.
        page.ProjectSettingsTreeView.Nodes.Add(new TreeNode("Schrift", Constants.NodeValueLev1FontId));
        page.ProjectSettingsTreeView.Nodes.Add(new TreeNode("Platzhalter", Constants.NodeValueLev1PlaceholderSiteTextID));
        // The insert controls' OnInit: the count list under its hidden name and five name rows
        // (a level row holds its flat count list), which the site loads with LoadControl.
        foreach (UserControl insert in new UserControl[] { page.Insert_Uc, page.BuildingInsert_Uc, page.GroupInsert_Uc })
        {
            DropDownList count = Field<DropDownList>(insert, "NumberOfElementsDropDownList");
            // Renames the count list to the shared ID, which Insert later finds with
            // FindControlUpwards.
            count.ID = Settings.NumberOfElementsListId;
            // Takes the first PlaceHolder field of the insert control as the container for its
            // name rows.
            PlaceHolder rows = (PlaceHolder)Array.Find(insert.GetType().GetFields(Any), f => f.FieldType == typeof(PlaceHolder)).GetValue(insert);
            // With i running from 1, the count list gets "1" to MaxElementCount and the rows get
            // IDs SingleElementInfos1 and upward.
            for (int i = 1; i <= Settings.MaxElementCount; i++)
            {
                count.Items.Add(i.ToString());
                rows.Controls.Add(Fill(new ElementInfosUserControlUC { ID = "SingleElementInfos" + i }));
                if (insert == page.BuildingInsert_Uc)
                {
                    // Controls is zero-based, so row i sits at i - 1; a building row gets a
                    // FlatCount list of 0, 1 or 2, and choosing "2" on the first row gives EG two
                    // children.
                    rows.Controls[i - 1].Controls.Add(new DropDownList { ID = "FlatCount", Items = { "0", "1", "2" } });
                }
            }
        }
        // OnInit is protected and runs only after all wiring, so it sees the filled controls;
        // Page_Load follows as the first load.
        typeof(FloorPlan).GetMethod("OnInit", Any).Invoke(page, new object[] { EventArgs.Empty });
        Call(page, "Page_Load");
        return page;
    }

    internal static TreeNode Node(TreeNodeCollection nodes, string value)
    {
        // Depth-first search in tree order: a node's own Value is checked before its children, the
        // first match is returned, and null comes back when nothing matches.
        foreach (TreeNode node in nodes)
        {
            TreeNode found = node.Value == value ? node : Node(node.ChildNodes, value);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Clicks NODE of TREE: the tree's postback event, as the browser posts it ("sel|" and the
    /// node's position).
    /// </summary>
    internal static void Click(FloorPlan page, TreeView tree, TreeNode node)
    {
        string position = "";
        for (TreeNode n = node; n != null; n = n.Parent)
        {
            // Builds the position path from the node up to its root: a node that is the third
            // child of the second child of the first root gives "2", then "1_2", then "0_1_2"; a
            // root node gives just its index.
            position = (n.Parent != null ? n.Parent.ChildNodes.IndexOf(n) : tree.Nodes.IndexOf(n)) + (position.Length > 0 ? "_" + position : "");
        }
        // RaisePostBackEvent is protected on Page; handing it the tree and "sel|" plus the path
        // lets the tree select the node and raise SelectedNodeChanged, wired in Page.
        typeof(Page).GetMethod("RaisePostBackEvent", Any, null, new[] { typeof(IPostBackEventHandler), typeof(string) }, null)
            .Invoke(page, new object[] { tree, "sel|" + position });
    }

    /// <summary> Clicks ELEMENT's node in TREE (default: the project tree). </summary>
    internal static void Select(FloorPlan page, EldalorDocBase element, TreeView tree = null)
    {
        tree = tree ?? page.ProjectTreeView;
        // The element's node is found by its StrGUID, the value the tree nodes carry.
        Click(page, tree, Node(tree.Nodes, element.StrGUID));
    }

    internal static void Choose(Control owner, string list, string value)
    {
        DropDownList ddl = Field<DropDownList>(owner, list);
        // The value must be one of the list's items, since setting SelectedValue to an unknown
        // value throws; the handler is found by the list name plus "_SelectedIndexChanged", with
        // the list as sender.
        ddl.SelectedValue = value;
        Call(owner, list + "_SelectedIndexChanged", ddl);
    }

    internal static List<string> Names(EldalorDocBase container)
    {
        // Child names in their stored order, which the facts compare to check positions.
        return ((EldalorDocContainer)container).Children.ConvertAll(child => child.Name);
    }

    [Fact]
    public void TheTreeShowsTheStructureAndASelectedBuildingItsDetailsAndPreview()
    {
        DocProject project = Open("Baum", Sample);
        FloorPlan page = Page();

        TreeNode haus = page.ProjectTreeView.Nodes[0];
        Assert.Equal(new[] { "Haus", "Garage" }, new[] { haus.Text, page.ProjectTreeView.Nodes[1].Text });
        Assert.Equal("Decke", haus.ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes[0].Text);

        // Selecting Haus must switch to the building details view and put its name into the
        // preview.
        Select(page, project.Children[0]);
        Assert.Same(page.ViewBuildingDetails, page.CurrentDetailsView);
        Assert.Equal("Haus", Field<TextBox>(page.UcBuildingDetails, "BuildingNameTextBox").Text);
        Assert.Contains("Haus", SessionState2.GetPreview().Text);
    }

    [Fact]
    public void RoomsGoIntoTheChosenLevelAnInvalidNameShowsItsMarkerAndUndoRedoFollow()
    {
        DocProject project = Open("Raeume", Sample);
        FloorPlan page = Page();
        EldalorDocBase eg = ((DocBuilding)project.Children[0]).Children[0];
        // Three rows where the third is blank: the blank name shows its marker and nothing is
        // saved, so EG keeps only Kueche and Bad.
        ControlCollection rows = Insert(page, page.InsertView, page.Insert_Uc, eg, "Flur", "Diele", " ");
        Assert.True(((ElementInfosUserControlUC)rows[2]).NameLabelUC.ShowError);
        Assert.Equal(2, Names(eg).Count);

        ((ElementInfosUserControlUC)rows[2]).Name = "Abstell";
        // Once the blank name is replaced, all three rooms are appended after the existing two;
        // one undo removes all three together and redo restores them.
        Call(page.Insert_Uc, "SaveButton_Click");
        Assert.Equal(new[] { "Kueche", "Bad", "Flur", "Diele", "Abstell" }, Names(eg));
        Call(page, "UndoButton_Click");
        Assert.Equal(2, Names(eg).Count);
        Call(page, "RedoButton_Click");
        Assert.Equal(5, Names(eg).Count);
    }

    /// <summary>
    /// Clicks "Neu" with NODE selected (null: none): VIEW shows; shows and saves as many rows of
    /// INSERT as NAMES, and builds the tree again as the page does before it renders.
    /// </summary>
    static ControlCollection Insert(FloorPlan page, View view, UserControl insert, EldalorDocBase node, params string[] names)
    {
        if (node != null)
        {
            Select(page, node);
        }
        Call(page, "InsertLinkButton_Click");
        Assert.Same(view, page.CurrentDetailsView);
        ((DropDownList)EldalorLotseProjekt.App_Code.App.Controller.EldalorNaviPage.FindControlUpwards(insert, Settings.NumberOfElementsListId)).SelectedValue = names.Length.ToString();
        PreRender(insert);
        // The first row's parent is the placeholder, whose Controls hold every row.
        ControlCollection rows = ((ElementInfosUserControlUC)insert.FindControl("SingleElementInfos1")).Parent.Controls;
        for (int i = 0; i < names.Length; i++)
        {
            ((ElementInfosUserControlUC)rows[i]).Name = names[i];
        }
        Call(insert, "SaveButton_Click");
        // The page PreRender rebuilds the tree, so new nodes can be checked afterwards.
        PreRender(page);
        return rows;
    }

    [Fact]
    public void ABuildingWithLevelsGoesIntoAnEmptyProjectAnInvalidLevelNameShowsItsMarkerAndUndoRemovesIt()
    {
        DocProject project = Open("Neubau");
        FloorPlan page = Page();
        // A null node means nothing is selected, which the building insert into an empty project
        // allows.
        ControlCollection rows = Insert(page, page.BuildingInsertView, page.BuildingInsert_Uc, null, "EG", " ");
        Assert.True(((ElementInfosUserControlUC)rows[1]).NameLabelUC.ShowError);
        Assert.Empty(project.Children);

        ((ElementInfosUserControlUC)rows[1]).Name = "OG";
        Field<TextBox>(page.BuildingInsert_Uc, "BuildingNameTextBox").Text = "Haus";
        ((DropDownList)rows[0].FindControl("FlatCount")).SelectedValue = "2";
        Call(page.BuildingInsert_Uc, "SaveButton_Click");
        PreRender(page);
        TreeNode haus = page.ProjectTreeView.Nodes[0];
        Assert.Equal(new[] { "Haus", "EG", "OG" }, new[] { haus.Text, haus.ChildNodes[0].Text, haus.ChildNodes[1].Text });
        Assert.Equal(2, haus.ChildNodes[0].ChildNodes.Count);
        Assert.Empty(haus.ChildNodes[1].ChildNodes);

        // A single undo removes the whole building with its levels.
        Call(page, "UndoButton_Click");
        Assert.Empty(page.ProjectTreeView.Nodes);
    }

    [Fact]
    public void ControlGroupsGoIntoTheSelectedRoomAnInvalidNameShowsItsMarkerAndUndoRemovesThem()
    {
        DocProject project = Open("Gruppen", Sample);
        FloorPlan page = Page();
        EldalorDocBase bad = ((DocLevel)((DocBuilding)project.Children[0]).Children[0]).Children[1];
        // An empty name is refused just like a blank one.
        ControlCollection rows = Insert(page, page.GroupInsertView, page.GroupInsert_Uc, bad, "Spiegel", "");
        Assert.True(((ElementInfosUserControlUC)rows[1]).NameLabelUC.ShowError);
        Assert.Empty(Names(bad));

        ((ElementInfosUserControlUC)rows[1]).Name = "Decke";
        Call(page.GroupInsert_Uc, "SaveButton_Click");
        PreRender(page);
        Assert.Equal(new[] { "Spiegel", "Decke" }, Names(bad));
        Assert.Equal(2, Node(page.ProjectTreeView.Nodes, bad.StrGUID).ChildNodes.Count);

        Call(page, "UndoButton_Click");
        Assert.Empty(Names(bad));
        Assert.Empty(Node(page.ProjectTreeView.Nodes, bad.StrGUID).ChildNodes);
    }

    [Fact]
    public void EditedNameFontAndPositionOfABuildingAndALevelAreSaved()
    {
        DocProject project = Open("Details", Sample);
        FloorPlan page = Page();
        Select(page, project.Children[1]);
        Field<TextBox>(page.UcBuildingDetails, "BuildingNameTextBox").Text = "Carport";
        FontDropDownListUC font = Field<FontDropDownListUC>(page.UcBuildingDetails, "FontDropDownListUC1");
        font.Font = "Georgia";
        Call(page.UcBuildingDetails, "DDL_fonts_SelectedIndexChanged", font);
        // Position "1" moves Garage, renamed Carport, in front of Haus: Haus, Garage becomes
        // Carport, Haus.
        Choose(page.UcBuildingDetails, "PositionDropDownListID", "1");
        Call(page.UcBuildingDetails, "SaveButton_Click");
        Assert.Equal(new[] { "Carport", "Haus" }, Names(project));
        Assert.Equal("Georgia", ((DocBuilding)project.Children[0]).Font);

        // After the move Children[1] is Haus, and its Children[1] is OG, which is renamed to Dach.
        Select(page, ((DocBuilding)project.Children[1]).Children[1]);
        Assert.Same(page.ViewLevelDetails, page.CurrentDetailsView);
        Field<TextBox>(page.UcLevelDetails, "NameTextBox").Text = "";
        Call(page.UcLevelDetails, "SaveButton_Click");
        Assert.True(Field<JSALabelUC>(page.UcLevelDetails, "NameJSALabelUC").ShowError);
        Field<TextBox>(page.UcLevelDetails, "NameTextBox").Text = "Dach";
        Call(page.UcLevelDetails, "SaveButton_Click");
        Assert.Equal(new[] { "EG", "Dach" }, Names(project.Children[1]));
    }

    [Fact]
    public void AControlGroupMovesToAnotherBuildingLevelRoomAndPosition()
    {
        DocProject project = Open("Umzug", Sample);
        FloorPlan page = Page();
        DocRoom kueche = (DocRoom)((DocLevel)((DocBuilding)project.Children[0]).Children[0]).Children[0];
        DocBuilding garage = (DocBuilding)project.Children[1];
        DocRoom werkstatt = (DocRoom)((DocLevel)garage.Children[0]).Children[0];
        Select(page, kueche.Children[0]);
        Assert.Same(page.ViewControlGroupDetails, page.CurrentDetailsView);

        // The lists are chosen from building down to position, each through its handler, as the
        // values of each later list belong to the garage.
        Choose(page.UcControlGroupDetails, "BuildingDropDownListID", garage.StrGUID);
        Choose(page.UcControlGroupDetails, "levelDropDownListID", garage.Children[0].StrGUID);
        Choose(page.UcControlGroupDetails, "RoomDropDownListID", werkstatt.StrGUID);
        Choose(page.UcControlGroupDetails, "PositionDropDownListID", "1");
        Call(page.UcControlGroupDetails, "SaveButton_Click");
        Assert.Empty(kueche.Children);
        Assert.Equal("Licht", werkstatt.Children[0].Name);
        Assert.Same(werkstatt, werkstatt.Children[0].Parent);

        // The time switches' channel settings leave an edit without element: the panels bind
        // nothing from it.
        page.TimeSwitchUc.ConnectionsSettingsClick(null, EventArgs.Empty);
        // DataBind after the edit without element must leave the moved group's name in its box.
        page.UcControlGroupDetails.DataBind();
        page.UcBuildingDetails.DataBind();
        Assert.Equal("Licht", Field<TextBox>(page.UcControlGroupDetails, "ControlGroupNameTextBox").Text);
    }

    [Fact]
    public void CopyPasteAndDeleteAreUndoneAndRedone()
    {
        DocProject project = Open("Kopie", Sample);
        FloorPlan page = Page();
        DocRoom kueche = (DocRoom)((DocLevel)((DocBuilding)project.Children[0]).Children[0]).Children[0];
        Select(page, kueche.Children[0]);
        Call(page, "CopyButton_Click");
        Select(page, kueche);
        Call(page, "PasteButton_Click");
        Assert.Equal(new[] { "Licht", "Licht" }, Names(kueche));
        // The pasted copy gets its own GUID.
        Assert.NotEqual(kueche.Children[0].GUID, kueche.Children[1].GUID);
        Call(page, "UndoButton_Click");
        Assert.Single(kueche.Children);
        Call(page, "RedoButton_Click");
        Assert.Equal(2, kueche.Children.Count);

        Select(page, kueche.Children[1]);
        // Deletes the copy; undo and redo then restore and remove it again.
        Call(page, "DeleteButton_Click");
        Assert.Single(kueche.Children);
        Call(page, "UndoButton_Click");
        Assert.Equal(2, kueche.Children.Count);
        Call(page, "RedoButton_Click");
        Assert.Single(kueche.Children);

        // A building is pasted at project level.
        Select(page, project.Children[1]);
        Call(page, "CopyButton_Click");
        Call(page, "PasteButton_Click");
        Assert.Equal(new[] { "Haus", "Garage", "Garage" }, Names(project));
    }

    [Fact]
    public void ACopiedControlLosesItsChannelConnections()
    {
        DocProject project = Open("Kanal", Sample);
        EldalorDocControl decke = (EldalorDocControl)((DocControlGroup)((DocRoom)((DocLevel)((DocBuilding)project.Children[0]).Children[0]).Children[0]).Children[0]).Children[0];
        // One time switch connection on the original, which the clipboard copy must not carry.
        decke.RuntimeChannelConnections_TimeSwitch.Add("Uhr", 1);
        SessionState2.GetClipboard().CopyToClipboard(decke, ClipboardState.OperationKind.ContentCopy);
        Assert.Empty(((EldalorDocControl)SessionState2.GetClipboard().CreateCopy()).RuntimeChannelConnections_TimeSwitch);
        Assert.Single(decke.RuntimeChannelConnections_TimeSwitch);
    }

    [Fact]
    public void ProjectSettingsSaveFontAndPlaceholderText()
    {
        DocProject project = Open("Einstellung", Sample);
        FloorPlan page = Page();
        // Switcher value "0" is the project settings tab, where the settings tree clicks apply.
        page.DDL_ProjectOptionsSwitcher.SelectedValue = "0";
        Click(page, page.ProjectSettingsTreeView, page.ProjectSettingsTreeView.Nodes[0]);
        Assert.Same(page.ProjectSettingsView, page.CurrentDetailsView);
        page.ProjectSettingUc.FontUC.Font = "Tahoma";
        Call(page.ProjectSettingUc, "FontSaveButton_Click");

        Click(page, page.ProjectSettingsTreeView, page.ProjectSettingsTreeView.Nodes[1]);
        Field<TextBox>(page.ProjectSettingUc, "PlaceholderSiteTextBox").Text = "Bald mehr";
        Call(page.ProjectSettingUc, "PlaceholderSiteTextSaveButton_Click");
        Assert.Equal(new[] { "Tahoma", "Bald mehr" }, new[] { project.Settings.Font, project.Settings.PlaceholderSiteText });
    }

    [Fact]
    public void AnElementSelectedInATemplateProjectIsPastedIntoTheProject()
    {
        // The template project is built and saved first; the second Open then makes Ziel the
        // session project.
        Open("Vorlage", project => project.CreateChild("Muster").CreateChild("EG"));
        DocProject project = Open("Ziel", Sample);
        FloorPlan page = Page();
        page.DDL_TemplateProject.SelectedValue = "Vorlage";
        Call(page, "DDL_TemplateProject_SelectedIndexChanged", page.DDL_TemplateProject);
        Assert.True(page.TemplateProjectTreeView.Visible);
        Assert.Equal("Muster", page.TemplateProjectTreeView.Nodes[0].Text);

        Select(page, SessionState2.GetTemplateProject().Children[0], page.TemplateProjectTreeView);
        // Clears the selection of the first project node, and the current operation is reset,
        // before pasting the template's building.
        page.ProjectTreeView.Nodes[0].Selected = false;
        SessionState2.SetCurrentOperation(null);
        Call(page, "PasteButton_Click");
        Assert.Equal(new[] { "Haus", "Garage", "Muster" }, Names(project));
        // Pasting leaves the template project unchanged.
        Assert.Single(SessionState2.GetTemplateProject().Children);
    }

    [Fact]
    public void EachChangeWritesTheProjectFileAndReopeningShowsTheSameStructure()
    {
        DocProject project = Open("Sichern", Sample);
        FloorPlan page = Page();
        Select(page, project.Children[0]);
        // Deleting Haus is expected to be stored right away, which the Open without BUILD that
        // follows reads back.
        Call(page, "DeleteButton_Click");

        DocProject reopened = Open("Sichern");
        Assert.Equal(new[] { "Garage" }, Names(reopened));
        Assert.Equal(new[] { "Keller" }, Names(reopened.Children[0]));
        Assert.Equal(new[] { "Werkstatt" }, Names(((DocBuilding)reopened.Children[0]).Children[0]));
    }

    [Fact]
    public void TheStoreSceneTabUndoesAndRedoesItsOwnHistory()
    {
        DocProject project = Open("Szene", Sample);
        FloorPlan page = Page();
        // Switcher value "3" makes undo and redo act on the store scene history, where the delete
        // of Garage was recorded.
        page.DDL_ProjectOptionsSwitcher.SelectedValue = "3";
        SessionState2.GetStoreSceneHistory().ExecuteOperation(new DocOpDelete(project.Children[1]));
        Call(page, "UndoButton_Click");
        Assert.Equal(2, project.Children.Count);
        Call(page, "RedoButton_Click");
        Assert.Single(project.Children);
    }

    [Fact]
    public void ResetAfterTheOptionsPageClosedTheProjectClearsTheSession()
    {
        Open("Schliessen", Sample);
        FloorPlanPresenter presenter = new FloorPlanPresenter(Page());
        Options options = WithMaster(TestSite.Bind(new Options(), HttpContext.Current));
        // Closing the project on the options page redirects to Default.aspx; the presenter's Reset
        // afterwards must leave no project in the session.
        Call(options, "CloseButtonID_Click");
        Assert.EndsWith("/Default.aspx", HttpContext.Current.Response.RedirectLocation);
        presenter.Reset();
        Assert.Null(SessionState2.GetProject());
    }
}
