/*
 * Drives the start page `_Default` in memory against a started test site, with no browser. `Start`
 * makes a fresh user and puts it into the session. `Page` builds the page, attaches the handlers
 * its markup would attach and runs the `Page_Load` of the page and its option and upload controls.
 * The tests then call click handlers by name and check the project tree, the active view and the
 * user's project folders on disk. `PostBack` rebinds the same page object to the session's next
 * request. `Export` follows the export redirect into the download handler, whose response a custom
 * `Worker` captures.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using EldalorLotseProjekt;
using EldalorLotseProjekt.App_Code.AspNetHandler;
using EldalorLotseProjekt.App_Code.BuildingStructure.Model;
using EldalorLotseProjekt.App_Code.Project.Model;
using EldalorLotseProjekt.Controls.PageProject;
using Ionic.Zip;
using Xunit;
using static FloorPlanTests;

/// <summary>
/// The start page lists, creates, opens, renames, deletes, duplicates, exports and
/// imports the logged-in user's projects.
/// </summary>
public class StartPageTests
{
    /// <summary>
    /// A started application and session in which a new user USER is logged in, as LoginUC does it.
    /// </summary>
    static HttpContext Start(out string user)
    {
        HttpContext context = TestSite.Started("Default.aspx");
        // Eight hex digits of a new GUID give each test its own user, such as "u3f2a9c1b", and so
        // its own project folders; tests share no projects.
        user = "u" + Guid.NewGuid().ToString("N").Substring(0, 8);
        UserRepository users = ApplicationHost.GetInstance().GetUserRepository();
        users.CreateAndSaveUser(user);
        // The user is reloaded from the repository before it goes into the session, and `Projects`
        // and `Folder` read this session user on every call.
        SessionState2.SetUser(users.LoadUser(user));
        return context;
    }

    /// <summary>
    /// Reading through the session each time means a later `SetUser` takes effect at once.
    /// </summary>
    static ProjectCollection Projects { get { return SessionState2.GetUser().GetProjects(); } }

    static string Folder(string project) { return SessionState2.GetUser().GetProjectFolderPath(project); }

    /// <summary>
    /// The start page after its first Page_Load, its controls joined as Default.aspx and the
    /// user controls' markup join them.
    /// </summary>
    static _Default Page(HttpContext context)
    {
        _Default page = WithMaster(Fill(TestSite.Bind(new _Default(), context)));
        // All three `MultiView`s start on their first view, so the `StartView` check and the later
        // view switches begin from a known view.
        foreach (MultiView views in new[] { page.MultiView, Field<MultiView>(Options(page), "MultiViewProjectOptions"), Field<MultiView>(Upload(page), "MultiView1") })
        {
            views.ActiveViewIndex = 0;
        }
        // These `On` calls attach the same handlers the markup joins to the tree, generator,
        // options and upload controls.
        On(page.ProjectTreeView, "SelectedNodeChanged", page, "OnNodeSelected");
        GenerateProjectUC generator = Field<GenerateProjectUC>(page, "ProjectGenerator");
        On(generator, "SaveClick", page, "ProjectGen_SaveClick");
        On(generator, "CancelClick", page, "onCancelClick");
        ProjectOptionsUC options = Options(page);
        On(options, "CancelClick", page, "onCancelClick");
        On(options, "OpenProjectFailed", page, "onOpenProject_Failed");
        UploadUC upload = Upload(page);
        On(upload, "SaveClick", page, "ImportSaveBtn_Click");
        On(upload, "CancelClick", page, "ImportCancelBtn_Click");
        // Export type index 0 is ".fapzip" (selected) and index 1 is ".zip"; `Export`'s `index`
        // picks one, and the export test treats index 1 as the encrypted download.
        RadioButtonList types = Field<RadioButtonList>(options, "RadioBtnList_Export_Type");
        types.Items.Add(new ListItem(".fapzip") { Selected = true });
        types.Items.Add(new ListItem(".zip"));
        // The validator is put into group "ProjectName" and added to the page, so
        // `page.Validate("ProjectName")` runs `IsValidProjectName` on the rename box before
        // saving.
        CustomValidator name = Field<CustomValidator>(options, "ProjectNameCustomValidator2");
        name.ControlToValidate = "EldalorProjectNameTextBox2";
        name.ValidationGroup = "ProjectName";
        On(name, "ServerValidate", options, "IsValidProjectName");
        page.Validators.Add(name);
        // The page loads first, then the options control, then the upload control.
        Call(page, "Page_Load");
        Call(options, "Page_Load");
        Call(upload, "Page_Load");
        return page;
    }

    static ProjectOptionsUC Options(_Default page) { return Field<ProjectOptionsUC>(page, "ProjectOptionsID"); }

    static UploadUC Upload(_Default page) { return Field<UploadUC>(page, "ProjectUploadUC"); }

    static string[] Tree(_Default page)
    {
        // Selection is marked by a trailing "*", so after creating "Neu" the tree reads { "Neu*"
        // }.
        return page.ProjectTreeView.Nodes.Cast<TreeNode>().Select(n => n.Text + (n.Selected ? "*" : "")).ToArray();
    }

    /// <summary> Clicks project NAME in the tree. </summary>
    static ProjectOptionsUC Select(_Default page, string name)
    {
        // `Single` throws when the name is missing or appears twice. The handler is then called
        // directly with the tree as sender, because selecting a node here does not run
        // `OnNodeSelected`.
        page.ProjectTreeView.Nodes.Cast<TreeNode>().Single(n => n.Text == name).Select();
        Call(page, "OnNodeSelected", page.ProjectTreeView);
        return Options(page);
    }

    /// <summary> A postback of PAGE as the next request of its session, posting FILE when given. </summary>
    static HttpContext PostBack(_Default page, string file = null, byte[] data = null)
    {
        // The posted part is named by the upload control's `UniqueID`, so the request's files map
        // it to `FileUpload_project`.
        string field = Field<FileUpload>(Upload(page), "FileUpload_project").UniqueID;
        HttpContext context = TestSite.Next(new Worker("Default.aspx", "", field, file, data));
        TestSite.Bind(page, context);
        // The private flag is set so handlers see `IsPostBack` as true even when no file is posted
        // and the request is a GET.
        typeof(Page).GetField("isPostBack", Any).SetValue(page, true);
        return context;
    }

    /// <summary> A request that may post one file, keeping the response body. </summary>
    sealed class Worker : TestSite.Worker
    {
        /// <summary>
        /// Stays null when no file is posted; that null makes the request a GET with no entity
        /// headers.
        /// </summary>
        readonly byte[] body;
        internal readonly MemoryStream Output = new MemoryStream();

        internal Worker(string page, string query, string field, string file, byte[] data) : base(page, query)
        {
            if (file != null)
            {
                // A multipart body with boundary "B": one part header naming the field and file,
                // the raw data bytes, then the closing "--B--".
                body = Encoding.UTF8.GetBytes("--B\r\nContent-Disposition: form-data; name=\"" + field + "\"; filename=\"" + file + "\"\r\nContent-Type: application/octet-stream\r\n\r\n")
                    .Concat(data).Concat(Encoding.UTF8.GetBytes("\r\n--B--\r\n")).ToArray();
            }
        }

        public override string GetHttpVerbName() { return body == null ? "GET" : "POST"; }

        public override string GetKnownRequestHeader(int index)
        {
            // The content type and length headers exist only with a body; the length counts every
            // byte of the assembled body.
            if (body != null && index == HeaderContentType) return "multipart/form-data; boundary=B";
            if (body != null && index == HeaderContentLength) return body.Length.ToString();
            return base.GetKnownRequestHeader(index);
        }

        public override byte[] GetPreloadedEntityBody() { return body; }

        /// <summary>
        /// The body is declared fully preloaded, so the runtime reads no further entity data.
        /// </summary>
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }

        /// <summary>
        /// Response bytes are collected here; `Export` returns them as the downloaded archive.
        /// </summary>
        public override void SendResponseFromMemory(byte[] data, int length) { Output.Write(data, 0, length); }
    }

    /// <summary>
    /// Exports the selected project with export type INDEX, and follows the browser to the download
    /// handler; returns the archive it serves.
    /// </summary>
    static byte[] Export(_Default page, int index)
    {
        HttpContext context = PostBack(page);
        ProjectOptionsUC options = Options(page);
        // The export type is chosen between opening the export choice and confirming it, as a user
        // would.
        Call(options, "BtnExport_Click");
        Field<RadioButtonList>(options, "RadioBtnList_Export_Type").SelectedIndex = index;
        Call(options, "BtnExportOK_Click");
        string location = context.Response.RedirectLocation;
        Assert.StartsWith("/Controllers/DownloadProjectController.ashx?", location);
        // The handler gets only the text after '?', so
        // "/Controllers/DownloadProjectController.ashx?a=b" yields the query "a=b".
        Worker download = new Worker("Controllers/DownloadProjectController.ashx", location.Substring(location.IndexOf('?') + 1), null, null, null);
        new ProjectZipFileDownload().ProcessRequest(TestSite.Next(download));
        // `HttpContext.Current` is set back to the page's context after the download request, so
        // later calls on the page run in the postback's context.
        HttpContext.Current = context;
        return download.Output.ToArray();
    }

    [Fact]
    public void TheTreeListsTheLoggedInUsersProjectsAndReadingTheListKeepsOtherFolders()
    {
        Start(out string user);
        Assert.True(Projects.TryAddProject("Beta") && Projects.TryAddProject("Alpha"));
        // A non-project folder holding a file is placed beside the projects, and the user is then
        // reloaded so the list is read anew.
        string upload = Folder("Upload");
        Directory.CreateDirectory(upload);
        File.WriteAllText(Path.Combine(upload, "part"), "x");
        SessionState2.SetUser(ApplicationHost.GetInstance().GetUserRepository().LoadUser(user));

        _Default page = Page(HttpContext.Current);

        // The tree is sorted by name although "Beta" was added first.
        Assert.Equal(new[] { "Alpha", "Beta" }, Tree(page));
        Assert.True(File.Exists(Path.Combine(upload, "part")));
        Assert.Same(page.StartView, page.MultiView.GetActiveView());
    }

    [Fact]
    public void TheGeneratorCreatesAnEmptyProjectAndAnEmptyOrExistingNameShowsItsMessage()
    {
        Start(out string user);
        _Default page = Page(HttpContext.Current);
        GenerateProjectUC generator = Field<GenerateProjectUC>(page, "ProjectGenerator");
        TextBox name = Field<TextBox>(generator, "EldalorProjectNameTextBox");
        // Opens the generator; saving with an empty name must only show the empty-name message.
        Call(page, "GenerateProject_Click");

        Call(generator, "SaveBtn_Click");
        Assert.Equal(StringResources.getProjectNameEmptyError(), Field<Literal>(generator, "ErrorInfo").Text);

        // The surrounding spaces are trimmed: the tree shows "Neu*" and the folder is "Neu".
        name.Text = " Neu ";
        Call(generator, "SaveBtn_Click");
        Assert.Equal(new[] { "Neu*" }, Tree(page));
        Assert.True(File.Exists(Path.Combine(Folder("Neu"), ExportTarget.GetProjectFileName())));
        Assert.Equal(user, Projects.GetProject("Neu").GetInfo().Author);
        Assert.Same(Field<View>(page, "ViewProjectOptions"), page.MultiView.GetActiveView());

        Call(page, "GenerateProject_Click");
        name.Text = "Neu";
        Call(generator, "SaveBtn_Click");
        Assert.Equal(StringResources.getProjectNameExistsError(), Field<Literal>(generator, "ErrorInfo").Text);
    }

    [Fact]
    public void ASelectedProjectShowsItsPropertiesAndSavingRenamesItAndSelectsTheNewName()
    {
        Start(out string user);
        Projects.TryAddProject("Alt");
        _Default page = Page(HttpContext.Current);

        ProjectOptionsUC options = Select(page, "Alt");
        TextBox name = Field<TextBox>(options, "EldalorProjectNameTextBox2");
        TextBox author = Field<TextBox>(options, "EldalorProjectAuthorNameTextBox");
        Assert.Equal(new[] { "Alt", user }, new[] { name.Text, author.Text });
        Assert.NotEmpty(Field<Label>(options, "CreationDateValueLabel").Text);
        Assert.NotEmpty(Field<Label>(options, "RevisionDateValueLabel").Text);
        // Button `Enabled` states are read only after the options control's `PreRender`.
        PreRender(options);
        Assert.True(new[] { "OpenBtn", "DeleteBtn", "BtnDuplicate", "BtnExport" }.All(b => Field<Button>(options, b).Enabled));

        // Editing starts with `UpdateBtn_Click`; the new name is validated before `SaveBtn_Click`
        // renames.
        Call(options, "UpdateBtn_Click");
        name.Text = "Neu";
        author.Text = "Anna";
        page.Validate("ProjectName");
        Call(options, "SaveBtn_Click");

        Assert.Equal(new[] { "Neu*" }, Tree(page));
        // The session's document path follows the rename, and the old folder is gone from disk.
        Assert.Equal("Neu", SessionState2.GetDocPath());
        Assert.False(Directory.Exists(Folder("Alt")));
        Assert.Equal("Anna", Projects.GetDocProject(Projects.GetProject("Neu")).Info.Author);
    }

    [Fact]
    public void OpeningPutsTheProjectIntoTheSessionResetsTheHistoriesAndGoesToTheFloorPlan()
    {
        HttpContext context = Start(out string user);
        Projects.TryAddProject("Plan");
        DocProject plan = (DocProject)Projects.GetDocProject(Projects.GetProject("Plan"));
        // An operation in the structure history makes undo possible, so the open must be seen to
        // clear it.
        SessionState2.GetStructureHistory().ExecuteOperation(new DocOpDelete(plan.CreateChild("Haus")));
        Assert.True(SessionState2.GetStructureHistory().CanUndo());
        _Default page = Page(context);

        Call(Select(page, "Plan"), "OpenButton_Click");

        Assert.Equal("Plan", SessionState2.GetProject().Info.Name);
        Assert.False(SessionState2.GetStructureHistory().CanUndo());
        Assert.EndsWith("/FloorPlan.aspx", context.Response.RedirectLocation);
    }

    [Fact]
    public void DeletingRemovesTheProjectAndReturnsToTheStartView()
    {
        Start(out string user);
        Projects.TryAddProject("Weg");
        Projects.TryAddProject("Bleibt");
        _Default page = Page(HttpContext.Current);
        ProjectOptionsUC options = Select(page, "Weg");

        Call(options, "DeleteBtn_Click");
        // The tree and active view are checked after the page's `PreRender`.
        PreRender(page);

        Assert.Equal(new[] { "Bleibt" }, Tree(page));
        Assert.False(Directory.Exists(Folder("Weg")));
        Assert.Same(page.StartView, page.MultiView.GetActiveView());
    }

    [Fact]
    public void DuplicatingCopiesUnderANewNameAndAFailedCopyKeepsTheOriginal()
    {
        Start(out string user);
        Projects.TryAddProject("Original");
        _Default page = Page(HttpContext.Current);
        ProjectOptionsUC options = Select(page, "Original");
        Call(options, "BtnDuplicate_Click");
        // Duplicating under an existing name shows the exists message in the options control and
        // creates nothing.
        Field<TextBox>(options, "TxtNewProjectName").Text = "Original";
        Call(options, "BtnOk_Click");
        Assert.Equal(StringResources.getProjectNameExistsError(), Field<Literal>(options, "ErrorMessageID").Text);

        Field<TextBox>(options, "TxtNewProjectName").Text = "Kopie";
        Call(options, "BtnOk_Click");
        // The copy is selected and sorted before the original.
        Assert.Equal(new[] { "Kopie*", "Original" }, Tree(page));
        Assert.Equal("Kopie", Projects.GetDocProject(Projects.GetProject("Kopie")).Info.Name);

        // The original's file cannot be read: the copy fails, the original stays on disk.
        Select(page, "Original");
        // The project file is overwritten with text that cannot be read; after the failed copy the
        // page must be back on the start view.
        File.WriteAllText(Path.Combine(Folder("Original"), ExportTarget.GetProjectFileName()), "<kaputt");
        Call(options, "BtnDuplicate_Click");
        Field<TextBox>(options, "TxtNewProjectName").Text = "Kopie2";
        Call(options, "BtnOk_Click");
        Assert.True(Directory.Exists(Folder("Original")));
        Assert.Same(page.StartView, page.MultiView.GetActiveView());
    }

    [Fact]
    public void ExportServesThePlainArchiveAndTheSecuredOneOnlyWhenUnlocked()
    {
        HttpContext context = Start(out string user);
        Projects.TryAddProject("Export");
        _Default page = Page(context);
        ProjectOptionsUC options = Select(page, "Export");
        // Index 1 is the ".zip" item added in `Page`.
        ListItem secured = Field<RadioButtonList>(options, "RadioBtnList_Export_Type").Items[1];

        using (ZipFile zip = ZipFile.Read(new MemoryStream(Export(page, 0))))
        {
            Assert.True(zip.ContainsEntry(ExportTarget.GetProjectFileName()));
            // The plain export has no encrypted entries.
            Assert.False(zip.Any(e => e.UsesEncryption));
        }
        PreRender(options);
        Assert.True(secured.Enabled);
        // The password is the installation's setting; unhosted, Mono reads no Web.config, so the
        // download's settings get one here.
        NameValueCollection settings = (NameValueCollection)WebConfigurationManager.GetSection("appSettings", "/Controllers/DownloadProjectController.ashx");
        // The password goes into the `appSettings` section for the handler's path, and the same
        // password must open the encrypted entry.
        settings["DownloadArchivePassword"] = "Testkennwort";
        using (ZipFile zip = ZipFile.Read(new MemoryStream(Export(page, 1))))
        {
            Assert.True(zip.All(e => e.UsesEncryption));
            zip[ExportTarget.GetProjectFileName()].ExtractWithPassword(new MemoryStream(), "Testkennwort");
        }

        // In this application state the ".zip" choice is disabled after `PreRender`, including its
        // rendered "disabled" attribute.
        Global.EldalorNaviState = Global.ApplicationState.unlockedLater;
        PreRender(options);
        Assert.False(secured.Enabled);
        Assert.Equal("disabled", secured.Attributes["disabled"]);
    }

    [Fact]
    public void AnExportedFileImportsUnderAFreeNameAndAWrongExtensionShowsItsMessage()
    {
        HttpContext context = Start(out string user);
        Projects.TryAddProject("Haus");
        _Default page = Page(context);
        Select(page, "Haus");
        byte[] archive = Export(page, 0);
        UploadUC upload = Upload(page);
        Call(page, "LinkBtnImport_Click");

        // The same archive bytes posted as "Haus.zip" are refused by extension alone.
        PostBack(page, "Haus.zip", archive);
        Call(upload, "Btn_upload_Click");
        Assert.StartsWith(StringResources.getInvalidExtensionMessage(), Field<Literal>(upload, "FileImportError").Text);

        // As ".fapzip" the upload is accepted and proposes "Haus", which already exists, so the
        // first save must fail.
        PostBack(page, "Haus.fapzip", archive);
        Call(upload, "Btn_upload_Click");
        Assert.Equal("Haus", Field<TextBox>(upload, "Txt_newPrjName").Text);
        Call(upload, "Page_Load");
        Call(upload, "Btn_Save_Click");
        Assert.Equal(StringResources.getProjectNameExistsError(), Field<Literal>(upload, "SaveImportedProjectError").Text);

        Field<TextBox>(upload, "Txt_newPrjName").Text = "Haus2";
        Call(upload, "Btn_Save_Click");
        // The import is saved as "Haus2", selected, and the page switches to the project options
        // view.
        Assert.Equal(new[] { "Haus", "Haus2*" }, Tree(page));
        Assert.Equal("Haus2", Projects.GetDocProject(Projects.GetProject("Haus2")).Info.Name);
        Assert.Same(Field<View>(page, "ViewProjectOptions"), page.MultiView.GetActiveView());
    }

    [Fact]
    public void AButtonCommandWithoutAClassOfItsOwnIsDisabledOnlyInItsDisabledForms()
    {
        Button button = new Button();
        // `Undo` leaves the button enabled; only `UndoDisabled` disables it.
        ButtonStyles.ApplyButtonKind(button, ButtonStyles.ButtonCommand.Undo);
        Assert.True(button.Enabled);
        ButtonStyles.ApplyButtonKind(button, ButtonStyles.ButtonCommand.UndoDisabled);
        Assert.False(button.Enabled);
    }
}
