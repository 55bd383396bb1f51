/*
 * Drives the sheet configuration tab by calling handlers by name, then checks the session project,
 * the tree and the project file reopened by name. Sheet opens the page on tab "1" and recreates
 * the favourite rows and quick-link rows. It wires the edit form's four list events and adds the
 * header's three check box items, then runs Page_Load on each control and validates the page. Show
 * clicks a tree node and Render replays PreRender for the page, the sheet control and the named
 * views. The tests cover the header, footer quick links, favourites, functions, the general nodes,
 * and input that must be rejected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelviVel;
using EldalorLotseProjekt;
using EldalorLotseProjekt.App_Code.Project.Model;
using EldalorLotseProjekt.Controls.PageRoom.ElementInfos;
using EldalorLotseProjekt.Controls.SheetConfiguration;
using EldalorLotseProjekt.Controls.SheetConfiguration.Footer;
using Xunit;
using static FloorPlanTests;

/// <summary>
/// The sheet configuration tab of the floor plan page (SheetConfigUC and its views).
/// </summary>
public class SheetConfigTests
{
    /// <summary>
    /// The floor plan page on its sheet settings tab after the first request's Page_Load, with the
    /// rows that the user controls load in OnInit.
    /// </summary>
    static FloorPlan Sheet()
    {
        // The site's culture (Web.config) picks the language folder of the icons and functions.
        SessionState2.SetCulture(new System.Globalization.CultureInfo("de-DE"));
        FloorPlan page = Page();
        // "1" selects the sheet settings tab; the tree's click reaches the page's node handler as
        // in the markup.
        page.DDL_ProjectOptionsSwitcher.SelectedValue = "1";
        page.SheetConfigurationTreeView.SelectedNodeChanged += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), page, "ProjectTree_SelectedNodeChanged");
        SheetConfigUC sheet = page.SheetConfiguration_UC;
        // The control panels' page field is no child control; it is set on their Page_Load.
        Control panels = Field<Control>(Field<Control>(sheet, "favouritesCtrlsDetails"), "eldalorDocCtrlUC");
        panels.Controls.Remove(Field<Control>(panels, "floorPlanPage"));
        // Builds one favourite row per free place, up to DocFavourites.FAVOURITES_MAX_ITEMS, named
        // UC_InfosElement_0 onward. Only the first row is visible until a count is chosen.
        for (int i = 0; i < DocFavourites.FAVOURITES_MAX_ITEMS; i++)
        {
            ControlInfosUC row = Fill(new ControlInfosUC { ID = "UC_InfosElement_" + i, Visible = i == 0 });
            Field<PlaceHolder>(sheet, "PH_favouritesElements").Controls.Add(row);
            Call(row, "Page_Load");
        }
        InsertQuickLinkUC insert = Field<InsertQuickLinkUC>(sheet, "InsertQuickLinkUC1");
        // One quick-link row per Settings.MaxElementCount; again only the first starts visible.
        for (int i = 0; i < Settings.MaxElementCount; i++)
        {
            QuickLinkUC row = Fill(new QuickLinkUC { ID = "quickLinkUC" + i, Visible = i == 0 });
            Field<PlaceHolder>(insert, "PH_quickLinks").Controls.Add(row);
            Call(row, "Page_Load");
        }
        // The markup's wiring of the edit form's quick link row.
        EditQuickLinkUC edit = Field<EditQuickLinkUC>(sheet, "editQuickLinkUC");
        foreach (string list in new[] { "Type", "Area", "Function", "Icon" })
        {
            // Each of the row's Type, Area, Function and Icon list events is sent to the edit
            // form's handler of the same name.
            On(edit.QuickLink_UC, list + "_SelectedIndexChanged", edit, list + "_SelectedIndexChanged");
        }
        // The markup's three items: back button, date, time.
        Field<CheckBoxList>(Field<HeaderUC>(sheet, "HeaderUC1"), "CheckBoxList_header").Items.AddRange(new[] { new ListItem("1"), new ListItem("2"), new ListItem("3") });
        // The sheet control loads before its insert form, the edit form's row, the header and the
        // favourites panel.
        foreach (Control uc in new Control[] { sheet, insert, edit.QuickLink_UC,
            Field<HeaderUC>(sheet, "HeaderUC1"), Field<FavouritesGeneralUC>(sheet, "FavouritesGeneralUC") })
        {
            Call(uc, "Page_Load");
        }
        // Validate runs once here so that later handlers read validators that have already run.
        page.Validate();
        return page;
    }

    /// <summary> Clicks the sheet configuration node VALUE, then renders the page and VIEWS. </summary>
    static void Show(FloorPlan page, string value, params Control[] views)
    {
        Click(page, page.SheetConfigurationTreeView, Node(page.SheetConfigurationTreeView.Nodes, value));
        Render(page, views);
    }

    /// <summary>
    /// PreRender of the page, the sheet configuration and VIEWS, the user controls of its active
    /// view (the test's controls hang flat below their owner, so the active one is named).
    /// </summary>
    static void Render(FloorPlan page, params Control[] views)
    {
        PreRender(page);
        PreRender(page.SheetConfiguration_UC);
        foreach (Control view in views)
        {
            PreRenderAll(view);
        }
    }

    /// <summary>
    /// Pre-order walk: CONTROL runs its PreRender before each child subtree, so the whole tree
    /// under each view is covered.
    /// </summary>
    static void PreRenderAll(Control control)
    {
        PreRender(control);
        foreach (Control child in control.Controls)
        {
            PreRenderAll(child);
        }
    }

    [Fact]
    public void TheHeaderSavesBackButtonDateTimeAndLabelAndResetShowsTheSavedValues()
    {
        DocProject project = Open("Kopf");
        FloorPlan page = Sheet();
        HeaderUC header = Field<HeaderUC>(page.SheetConfiguration_UC, "HeaderUC1");
        // The header node must make View_Header the current view.
        Show(page, FloorPlanConstants.HEADER_NODE_KEY, header);
        Assert.Same(page.SheetConfiguration_UC.View_Header, page.SheetConfiguration_UC.CurrentView);

        // The next request: its postback events read the header operation of this render.
        Call(header, "Page_Load");
        CheckBoxList list = Field<CheckBoxList>(header, "CheckBoxList_header");
        // Items 1 and 3 are ticked: back button and time on, date off.
        list.Items[0].Selected = true;
        list.Items[1].Selected = false;
        list.Items[2].Selected = true;
        Call(header, "CheckBoxList_header_SelectedIndexChanged", list);
        Field<TextBox>(header, "BackButtonLabelTextBox").Text = "Zurueck";
        Call(header, "SaveButton_Click");

        // The unsaved "Weg" must be discarded by reset, which shows the saved "Zurueck".
        Field<TextBox>(header, "BackButtonLabelTextBox").Text = "Weg";
        Call(header, "Btn_Reset_Click");
        Assert.Equal("Zurueck", Field<TextBox>(header, "BackButtonLabelTextBox").Text);
        // A box changed and then reset is not saved by the next save.
        Call(header, "Page_Load");
        list.Items[1].Selected = true;
        Call(header, "CheckBoxList_header_SelectedIndexChanged", list);
        Call(header, "Btn_Reset_Click");
        Call(header, "Page_Load");
        // This save must store the earlier ticks (true, false, true), not the date box that was
        // ticked and then reset.
        Call(header, "SaveButton_Click");
        EldalorDocHeader saved = Open("Kopf").SheetConfiguartion.Header;
        Assert.Equal(new object[] { true, false, true, "Zurueck" }, new object[] { saved.IsBackButtonSelected, saved.IsShowDateSelected, saved.IsShowTimeSelected, saved.BackButtonLabel });

        // A sheet configuration without header: the page's first request shows an empty form.
        Open("Kopflos").SheetConfiguartion.Header = null;
        Assert.Equal("", Field<TextBox>(Field<HeaderUC>(Sheet().SheetConfiguration_UC, "HeaderUC1"), "BackButtonLabelTextBox").Text);
    }

    /// <summary>
    /// Clicks "Neu" on the footer area node AREA and saves one quick link per entry of LINKS
    /// (type, area; a sheet gets a name and an icon, a function the first function).
    /// </summary>
    static void InsertQuickLinks(FloorPlan page, string area, params string[] links)
    {
        InsertQuickLinkUC insert = Field<InsertQuickLinkUC>(page.SheetConfiguration_UC, "InsertQuickLinkUC1");
        Show(page, area);
        Call(page, "InsertLinkButton_Click");
        // LINKS holds type and area pairs, so the row count is half its length; for example, ten
        // entries choose "5" rows.
        Field<DropDownList>(insert, "DDL_number_of_quickLinks").SelectedValue = (links.Length / 2).ToString();
        // Rendering makes the chosen number of rows visible, which the loop asserts before filling
        // each row.
        Render(page, insert);
        Assert.Same(page.SheetConfiguration_UC.View_Insert_QuickLink, page.SheetConfiguration_UC.CurrentView);
        for (int i = 0; i < links.Length / 2; i++)
        {
            QuickLinkUC row = (QuickLinkUC)Field<PlaceHolder>(insert, "PH_quickLinks").Controls[i];
            Assert.True(row.Visible);
            row.Type = links[2 * i];
            row.Area = links[2 * i + 1];
            // Every row gets a sheet name and icon index 1; per the summary, only sheet links use
            // them, and a function link takes the first function.
            row.SheetName = "Seite" + i;
            row.Icon_DDL.SelectedIndex = 1;
        }
        Call(insert, "SaveButton_Click");
    }

    [Fact]
    public void QuickLinksOfEachTypeGoIntoTheFooterAreasAndAreEditedDeletedPastedUndoneAndRedone()
    {
        DocProject project = Open("Fuss");
        FloorPlan page = Sheet();
        EldalorDocFooter footer = project.SheetConfiguartion.Footer;
        // The left node's insert puts the sheet and function links on the left, the action menu
        // and the whole navigation menu on the right, and the sitemap in the centre. The right
        // node then adds two more, so the right area holds four links.
        InsertQuickLinks(page, FloorPlanConstants.FOOTERLEFT_NODE_KEY, QuickLinkType.SHEET, Constants.AreaFooterLeft,
            QuickLinkType.FUNCTION, Constants.AreaFooterLeft, QuickLinkType.ACTIONMENU, Constants.AreaFooterRight,
            QuickLinkType.WHOLENAVIGATION_MENU, Constants.AreaFooterRight, QuickLinkType.SITEMAP, Constants.AreaFooterCenter);
        InsertQuickLinks(page, FloorPlanConstants.FOOTERRIGHT_NODE_KEY, QuickLinkType.PERSONALDATA, Constants.AreaFooterRight,
            QuickLinkType.HOMEPAGE, Constants.AreaFooterRight);
        // The function link is named after the first configured function's shown name.
        Assert.Equal(new[] { "Seite0", DocFunctionConfs.FunctionConfList.Values.First().DisplayName }, Names(footer.LeftQuickLinks));
        Assert.Equal(4, footer.RightQuickLinks.Children.Count);
        Assert.Single(footer.CenterQuickLinks.Children);
        Assert.Equal(4, page.FooterRightNode.ChildNodes.Count);
        // The insert form's reset with no node selected puts the first row's area to the first entry.
        InsertQuickLinkUC insert = Field<InsertQuickLinkUC>(page.SheetConfiguration_UC, "InsertQuickLinkUC1");
        // Deselecting the current node gives the reset no area to take from the tree.
        page.SheetConfigurationTreeView.SelectedNode.Selected = false;
        Call(insert, "Btn_Reset_Click");
        Assert.Equal(0, ((QuickLinkUC)Field<PlaceHolder>(insert, "PH_quickLinks").Controls[0]).Area_DDL.SelectedIndex);

        // Edit: the sheet link gets another icon and moves to the top of the right area; the menu
        // link becomes a link to the second function.
        EditQuickLinkUC edit = Field<EditQuickLinkUC>(page.SheetConfiguration_UC, "editQuickLinkUC");
        EldalorDocQuickLink sheetLink = (EldalorDocQuickLink)footer.LeftQuickLinks.Children[0];
        Show(page, sheetLink.StrGUID, edit);
        Assert.Same(page.SheetConfiguration_UC.View_Details_QuickLink, page.SheetConfiguration_UC.CurrentView);
        edit.QuickLink_UC.Icon_DDL.SelectedIndex = 2;
        // The icon handler is called after the index changes, so the stored image source follows
        // the list's third item.
        Call(edit.QuickLink_UC, "DDL_sheet_icons_SelectedIndexChanged");
        Choose(edit.QuickLink_UC, "DDL_quickLink_area", Constants.AreaFooterRight);
        Choose(edit, "DDL_position", "1");
        Call(edit, "SaveButton_Click");
        // After the move, Children[1] of the right area is the action menu link; it is turned into
        // a link to the second function.
        Show(page, footer.RightQuickLinks.Children[1].StrGUID, edit);
        Choose(edit.QuickLink_UC, "DDL_quickLink_type", QuickLinkType.FUNCTION);
        Choose(edit.QuickLink_UC, "DDL_functions", DocFunctionConfs.FunctionConfList.Keys.ElementAt(1));
        Call(edit, "SaveButton_Click");
        // The left area keeps only the function link, and the moved sheet link keeps its GUID,
        // name and new icon.
        Assert.Single(footer.LeftQuickLinks.Children);
        EldalorDocQuickLink moved = (EldalorDocQuickLink)footer.RightQuickLinks.Children[0];
        Assert.Equal(new[] { sheetLink.StrGUID, "Seite0", edit.QuickLink_UC.Icon_DDL.Items[2].Value }, new[] { moved.StrGUID, moved.Name, moved.ImageBlock.Source });
        EldalorDocQuickLink function = (EldalorDocQuickLink)footer.RightQuickLinks.Children[1];
        Assert.Equal(new[] { QuickLinkType.FUNCTION, DocFunctionConfs.FunctionConfList.Keys.ElementAt(1) }, new[] { function.Type, function.Function });

        // The centre area is switched off and on again.
        Show(page, FloorPlanConstants.FOOTERCENTER_NODE_KEY, edit);
        // Switching the centre area off empties it; switching it back on restores its single link
        // in the tree.
        Call(edit, "Button_deactivateToggle_Click1");
        Assert.Empty(footer.CenterQuickLinks.Children);
        Call(edit, "Button_ActivateToggle_Click1");
        Assert.Single(page.FooterCenterNode.ChildNodes);

        // Delete, undo, redo; copy into the left area, undo, redo.
        Show(page, function.StrGUID, edit);
        // The function link is deleted, taking the right area from five links to four. Undo must
        // restore the same object at index 1.
        Call(page, "DeleteButton_Click");
        Assert.Equal(4, footer.RightQuickLinks.Children.Count);
        Call(page, "UndoButton_Click");
        Assert.Same(function, footer.RightQuickLinks.Children[1]);
        Call(page, "RedoButton_Click");
        Assert.Equal(4, page.FooterRightNode.ChildNodes.Count);
        Show(page, moved.StrGUID, edit);
        // Copies the moved sheet link. Selecting the left node enables Paste, and the copy lands
        // second in the left area.
        Call(page, "CopyButton_Click");
        Show(page, FloorPlanConstants.FOOTERLEFT_NODE_KEY);
        Assert.True(page.PasteButton.Enabled);
        Call(page, "PasteButton_Click");
        Assert.Equal("Seite0", Names(footer.LeftQuickLinks)[1]);
        Call(page, "UndoButton_Click");
        Assert.Single(footer.LeftQuickLinks.Children);
        Call(page, "RedoButton_Click");
        Assert.Equal(2, page.FooterLeftNode.ChildNodes.Count);

        // Only sheet and function links keep a name in the file; the others are named by their type.
        EldalorDocFooter saved = Open("Fuss").SheetConfiguartion.Footer;
        Func<EldalorDocFooter, string> types = f => string.Join(" ", new[] { f.LeftQuickLinks, f.CenterQuickLinks, f.RightQuickLinks }
            .Select(area => string.Join(",", area.Children.Select(link => ((EldalorDocQuickLink)link).Type))));
        // The link types per area, in the order left, centre, right, must survive the round trip
        // through the file.
        Assert.Equal(types(footer), types(saved));
        EldalorDocQuickLink reread = (EldalorDocQuickLink)saved.RightQuickLinks.Children[0];
        // The first right link, the moved sheet link, keeps its name and icon after reopening.
        Assert.Equal(new[] { "Seite0", moved.ImageBlock.Source }, new[] { reread.Name, reread.ImageBlock.Source });
    }

    [Fact]
    public void TheFavouritesPanelIsRenamedTakesNewFavouritesAndAFavouriteIsEditedInItsControlPanel()
    {
        DocProject project = Open("Favoriten");
        FloorPlan page = Sheet();
        SheetConfigUC sheet = page.SheetConfiguration_UC;
        FavouritesGeneralUC general = Field<FavouritesGeneralUC>(sheet, "FavouritesGeneralUC");
        // The favourites node opens View_Default_Favourites; saving there renames the favourites
        // panel to "Oft".
        Show(page, FloorPlanConstants.FAVOURITES_NODE_KEY, general);
        Assert.Same(sheet.View_Default_Favourites, sheet.CurrentView);
        Field<TextBox>(general, "TextLabelTextBox").Text = "Oft";
        Call(general, "SaveButton_Click");

        Call(page, "InsertLinkButton_Click");
        DropDownList count = Field<DropDownList>(sheet, "ddl_number_Of_favourites_items");
        count.SelectedValue = "2";
        // The count handler is called with the list as sender after choosing "2", before the
        // render that shows two rows.
        Call(sheet, "ddl_number_Of_favourites_items_SelectedIndexChanged", count);
        Render(page);
        Assert.Same(sheet.View_Insert_Favourites, sheet.CurrentView);
        ControlCollection rows = Field<PlaceHolder>(sheet, "PH_favouritesElements").Controls;
        for (int i = 0; i < 2; i++)
        {
            ((ControlInfosUC)rows[i]).Name = "Licht" + i;
            ((ControlInfosUC)rows[i]).TypeDropDownList.SelectedValue = i == 0 ? "SwitchControl" : "DimmerControl";
        }
        // Both rows are saved as favourites and get tree nodes under the favourites node.
        Call(sheet, "InsertFavouriteSaveButton_Click");
        Assert.Equal(new[] { "Licht0", "Licht1" }, Names(project.SheetConfiguartion.Favourites));
        Assert.Equal(2, page.ProjectFavouritesNode.ChildNodes.Count);
        // Undo and redo of the insert show in the tree.
        Call(page, "UndoButton_Click");
        // Undo removes both favourite nodes and redo brings both back, giving 0 and 2.
        int undone = page.ProjectFavouritesNode.ChildNodes.Count;
        Call(page, "RedoButton_Click");
        Assert.Equal(new[] { 0, 2 }, new[] { undone, page.ProjectFavouritesNode.ChildNodes.Count });

        // The favourite's own control panel edits it; the save goes to the favourites.
        FavouritesCtrlsDetails details = Field<FavouritesCtrlsDetails>(sheet, "favouritesCtrlsDetails");
        // The favourite's control panel is filled and loaded before the click that opens it.
        ControlDetailsTests.FillAll(details);
        Call(Field<Control>(details, "eldalorDocCtrlUC"), "Page_Load");
        Show(page, project.SheetConfiguartion.Favourites.Children[0].StrGUID, details);
        Assert.Same(sheet.View_Edit_Favourites, sheet.CurrentView);
        EldalorLotseProjekt.App_Code.BuildingStructure.Controls.UI.EldalorDocUserControl panel =
            Field<EldalorLotseProjekt.Controls.PageRoom.DetailsUCs.EldalorDocControlsUC.EldalorDocCtrlUC>(details, "eldalorDocCtrlUC").GetCurrentDetails().GetUserControl();
        Field<TextBox>(panel, "SwitchNameTextBox").Text = "Decke";
        Call(details, "CtrlDetailsSaveButton_Click");

        DocProject saved = Open("Favoriten");
        // The file holds the panel name "Oft", then the renamed first favourite and the untouched
        // second.
        Assert.Equal(new[] { "Oft", "Decke", "Licht1" }, new[] { saved.SheetConfiguartion.Favourites.Name }.Concat(Names(saved.SheetConfiguartion.Favourites)));
    }

    /// <summary>
    /// The function rows that FunctionsUC's OnInit loads for the configured functions (sorted by
    /// shown name), after its Page_Load and theirs.
    /// </summary>
    static FunctionsUC Functions(FloorPlan page)
    {
        FunctionsUC functions = Field<FunctionsUC>(page.SheetConfiguration_UC, "FunctionsUC1");
        // The SortedList keys the rows by shown name, so they are handed over in that order. Two
        // functions with the same shown name would make Add throw ArgumentException.
        SortedList<string, FunctionSettingItemUC> rows = new SortedList<string, FunctionSettingItemUC>();
        foreach (DocFunctionConf conf in DocFunctionConfs.FunctionConfList.Values)
        {
            // The row ID is the function's name, which Row later looks up with FindControl in the
            // panel's placeholder.
            FunctionSettingItemUC row = Fill(new FunctionSettingItemUC { ID = conf.Name });
            row.Name = conf.Name;
            row.DisplayName = row.DefaultName = conf.DisplayName;
            row.FunctionChanged += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), functions, "FunctionsPosition_Changed");
            rows.Add(conf.DisplayName, row);
        }
        // The sorted rows are given to the panel through its _itemControls field, set by
        // reflection, before its Page_Load and theirs.
        typeof(FunctionsUC).GetField("_itemControls", Any).SetValue(functions, rows.Values);
        Call(functions, "Page_Load");
        foreach (FunctionSettingItemUC row in rows.Values)
        {
            Call(row, "Page_Load");
        }
        return functions;
    }

    static FunctionSettingItemUC Row(FunctionsUC functions, string name)
    {
        // FindControl returns null when no row has NAME.
        return (FunctionSettingItemUC)Field<PlaceHolder>(functions, "PlaceHolder_Functions").FindControl(name);
    }

    [Fact]
    public void FunctionsAreActivatedOrderedAndNamedAndAnInvalidNameShowsItsMarkerAndSavesNothing()
    {
        DocProject project = Open("Funktionen");
        FloorPlan page = Sheet();
        FunctionsUC functions = Functions(page);
        Show(page, FloorPlanConstants.FUNCTIONS_NODE_KEY, functions);
        Assert.Same(page.SheetConfiguration_UC.View_Functions, page.SheetConfiguration_UC.CurrentView);
        Assert.Equal(DocFunctionConfs.FunctionConfList.Count, Field<PlaceHolder>(functions, "PlaceHolder_Functions").Controls.Count);

        foreach (string name in new[] { "Light", "Heating" })
        {
            // Each row's handler runs after the tick, activating Light and Heating.
            Row(functions, name).FunctionSelected = true;
            Call(Row(functions, name), "CheckBox_functionActivation_CheckedChanged");
        }
        Render(page, functions);
        // Heating is moved to position 1, ahead of Light.
        Choose(Row(functions, "Heating"), "DropDownList_position", "1");
        Render(page, functions);
        // An empty name must block the save: Heating shows its marker and no function is stored.
        Row(functions, "Heating").DefaultName = "";
        Call(functions, "SaveButton_Click");
        Render(page, functions);
        Assert.True(Field<Label>(Row(functions, "Heating"), "Label_Error").Visible);
        Assert.Empty(project.SheetConfiguartion.Functions.Children);

        // With a valid name the save goes through and stores Heating as "Waerme" ahead of Light,
        // whose shown name is "Licht".
        Row(functions, "Heating").DefaultName = "Waerme";
        Call(functions, "SaveButton_Click");

        // A request with no project and no functions edit in the session: save and reset change nothing.
        SessionState2.SetProject(null);
        SessionState2.SetEditState(null);
        FunctionsUC idle = Fill(new FunctionsUC { ID = "Idle" });
        // IDLE is added under the sheet control so it has a page for its handlers.
        page.SheetConfiguration_UC.Controls.Add(idle);
        Call(idle, "Page_Load");
        Call(idle, "SaveButton_Click");
        Call(idle, "Btn_Reset_Click");
        Assert.Equal(new[] { "Waerme", "Licht" }, Names(Open("Funktionen").SheetConfiguartion.Functions));
    }

    [Fact]
    public void TheGeneralAndColourThemeNodesHoldTheKeyNodesAndShowNoFavouriteToEdit()
    {
        DocProject project = Open("Allgemein");
        FloorPlan page = Sheet();
        // Nodes[3] is the general node; the targets of its children hold the footer-left, header,
        // functions and favourites keys.
        TreeNode general = page.SheetConfigurationTreeView.Nodes[3];
        Assert.Equal(new[] { FloorPlanConstants.FOOTERLEFT_NODE_KEY, FloorPlanConstants.HEADER_NODE_KEY, FloorPlanConstants.FUNCTIONS_NODE_KEY, FloorPlanConstants.FAVOURITES_NODE_KEY },
            new[] { general.ChildNodes[0].ChildNodes[0].Target, general.ChildNodes[3].Target, general.ChildNodes[4].Target, general.ChildNodes[5].Target });
        // The general node and its third child both show View_Edit_Favourites with no current
        // operation and Insert disabled.
        foreach (TreeNode node in new[] { general, general.ChildNodes[2] })
        {
            Click(page, page.SheetConfigurationTreeView, node);
            Render(page);
            Assert.Same(page.SheetConfiguration_UC.View_Edit_Favourites, page.SheetConfiguration_UC.CurrentView);
            Assert.Null(SessionState2.GetCurrentOperation());
            Assert.False(page.InsertLinkButton.Enabled);
        }
    }

    [Fact]
    public void AnEmptyNameNoPositionOrOneFavouriteTooManyShowsItsMarkerAndSavesNothing()
    {
        // The project starts with one sheet link "Kontakt" and FAVOURITES_MAX_ITEMS - 1
        // favourites, since the loop starts at 1. That leaves one free favourite place.
        DocProject project = Open("Fehler", p =>
        {
            p.SheetConfiguartion.Footer.Add(new EldalorDocQuickLink(QuickLinkType.SHEET, "Kontakt", "@Symbol=x.png", Constants.AreaFooterLeft));
            for (int i = 1; i < DocFavourites.FAVOURITES_MAX_ITEMS; i++)
            {
                p.SheetConfiguartion.Favourites.CreateChild("SwitchControl", "Fav" + i);
            }
        });
        FloorPlan page = Sheet();
        SheetConfigUC sheet = page.SheetConfiguration_UC;
        EditQuickLinkUC edit = Field<EditQuickLinkUC>(sheet, "editQuickLinkUC");
        Show(page, project.SheetConfiguartion.Footer.LeftQuickLinks.Children[0].StrGUID, edit);
        // An empty sheet name must show the sheet name marker on save.
        edit.QuickLink_UC.SheetName = "";
        Call(edit, "SaveButton_Click");
        Assert.True(edit.QuickLink_UC.SheetJsaLabelUC.ShowError);
        edit.QuickLink_UC.SheetName = "Impressum";
        // Choosing the first entry of the position list must show the position marker on save.
        Field<DropDownList>(edit, "DDL_position").SelectedIndex = 0;
        Call(edit, "DDL_position_SelectedIndexChanged");
        Call(edit, "SaveButton_Click");
        Assert.True(edit.PositionJsaLabelUC.ShowError);

        FavouritesGeneralUC general = Field<FavouritesGeneralUC>(sheet, "FavouritesGeneralUC");
        Show(page, FloorPlanConstants.FAVOURITES_NODE_KEY, general);
        // An empty panel label must show the label marker and leave the panel name as it was.
        Field<TextBox>(general, "TextLabelTextBox").Text = "";
        Call(general, "SaveButton_Click");
        Assert.True(Field<JSALabelUC>(general, "LabelJSALabelUC").ShowError);
        Call(page, "InsertLinkButton_Click");
        Render(page);
        ControlInfosUC row = (ControlInfosUC)Field<PlaceHolder>(sheet, "PH_favouritesElements").Controls[0];
        // A blank favourite name must show the row's name marker and save nothing.
        row.Name = " ";
        row.TypeDropDownList.SelectedIndex = 1;
        Call(sheet, "InsertFavouriteSaveButton_Click");
        Assert.True(row.NameLabelUC.ShowError);
        // One place is left: a second new favourite is not offered, and not saved.
        DropDownList count = Field<DropDownList>(sheet, "ddl_number_Of_favourites_items");
        // With one place left, the count list disables the "2" entry.
        Assert.False(count.Items[1].Enabled);
        // Choosing "2" anyway and filling both rows must still save no favourite.
        count.SelectedValue = "2";
        Render(page);
        row.Name = "Flur";
        ((ControlInfosUC)row.Parent.Controls[1]).TypeDropDownList.SelectedIndex = 1;
        Call(sheet, "InsertFavouriteSaveButton_Click");

        // The reopened file keeps "Kontakt", the old panel name and FAVOURITES_MAX_ITEMS - 1
        // favourites, so none of the rejected input reached it.
        DocProject saved = Open("Fehler");
        Assert.Equal("Kontakt", saved.SheetConfiguartion.Footer.LeftQuickLinks.Children[0].Name);
        Assert.Equal(project.SheetConfiguartion.Favourites.Name, saved.SheetConfiguartion.Favourites.Name);
        Assert.Equal(DocFavourites.FAVOURITES_MAX_ITEMS - 1, saved.SheetConfiguartion.Favourites.Children.Count);
    }
}
