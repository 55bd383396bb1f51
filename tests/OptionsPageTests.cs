/*
 * Tests drive the options page of a started session: Start runs TestSite.Started and fixes the
 * session culture, and Page builds the page with its master, its user controls and their event
 * wiring before running Page_Load. Handlers are called by name through the FloorPlanTests helpers.
 * Downloads go through Follow, which sends a second request of the same session through the
 * Response worker and runs the handler on it. It then restores HttpContext.Current so the test
 * carries on with the page. Several tests change static state such as EldalorNaviState, the schema
 * pool and the thread cultures; the language test restores the thread cultures in finally.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using BelviVel;
using EldalorLotseProjekt;
using EldalorLotseProjekt.App_Code.AspNetHandler;
using EldalorLotseProjekt.App_Code.Project.Model;
using EldalorLotseProjekt.Controls.UserManagementUCs.Admin;
using Mivezo.Lotse.SymConSchemas;
using Xunit;
using static FloorPlanTests;

/// <summary>
/// The options page with its report and address export, the PDF links, info, help and
/// registration, the language switch and the user administration.
/// </summary>
public class OptionsPageTests
{
    /// <summary> A started application and session behind the licence, without a project. </summary>
    static Options Start()
    {
        TestSite.Started("Options.aspx");
        // SiteCulture runs after Started and replaces whatever culture the session start chose.
        SiteCulture();
        return Page();
    }

    /// <summary>
    /// The session culture as the site's Web.config globalization element gives it when the
    /// request's culture name (a hidden string) is no culture; the test site has no Web.config.
    /// </summary>
    static void SiteCulture()
    {
        // Culture and UI culture are both set to German, as the globalization element would set
        // them.
        SessionState2.SetCulture(new CultureInfo(Constants.LanguageCodeGerman));
        SessionState2.SetUICulture(new CultureInfo(Constants.LanguageCodeGerman));
    }

    /// <summary>
    /// The options page of the current request after its Page_Load, with its controls and the user
    /// controls' events joined as Options.aspx and AdminUC.ascx join them.
    /// </summary>
    static Options Page()
    {
        // WithMaster gives the page its master, which InfoText needs because the info label lives
        // on the master page.
        Options page = WithMaster(Fill(TestSite.Bind(new Options(), HttpContext.Current)));
        AdminUC admin = Field<AdminUC>(page, "AdminUC");
        // All three MultiViews start at view 0, since a MultiView has no active view until an
        // index is set.
        foreach (MultiView views in new[] { Field<MultiView>(page, "optionsMultiView"), Field<MultiView>(Login(page), "MultiViewLogin"), Field<MultiView>(admin, "MultiViewAdmin") })
        {
            views.ActiveViewIndex = 0;
        }
        // The markup normally sets this target; PreRender of the extender needs it to find the
        // delete button.
        Field<ConfirmButtonExtender>(admin, "BtnDeleteUser_ConfirmButtonExtender").TargetControlID = "BtnDeleteUser";
        // These joins stand in for the event attributes of the markup; without them the create,
        // rename and change clicks of the child controls would never reach AdminUC's handlers.
        On(Field<CreateUserUC>(admin, "CreateUserUC"), "CreateClick", admin, "CreateUser_OnCreateClick");
        On(Field<RenameUserUC>(admin, "RenameUserUC"), "RenameClick", admin, "CreateUser_OnRenameClick");
        On(Field<ChangePasswordUC>(admin, "changePassword"), "ChangeClick", admin, "ChangePassword_OnChangeClick");
        Call(page, "Page_Load");
        return page;
    }

    static LoginUC Login(Options page) { return Field<LoginUC>(page, "LoginID"); }

    static string InfoText(Options page) { return Field<Label>(page.Master, "InfoLabelID").Text; }

    static void Enter(Control owner, string box, string text) { Field<TextBox>(owner, box).Text = text; }

    /// <summary> The browser's next request of this session, for URL; it becomes the current one. </summary>
    static Response Next(string url)
    {
        // TestSite.Next makes this worker the current request of the same session.
        Response response = new Response(url);
        TestSite.Next(response);
        return response;
    }

    /// <summary> The browser follows URL, served by HANDLER, and comes back to the page. </summary>
    static Response Follow(string url, IHttpHandler handler)
    {
        // Next replaces HttpContext.Current, so the page's context is kept and restored
        // afterwards; later assertions such as RedirectLocation read the page's response again.
        HttpContext previous = HttpContext.Current;
        Response response = Next(url);
        handler.ProcessRequest(HttpContext.Current);
        // Flush pushes the buffered output to the worker, which fills Headers and Body.
        HttpContext.Current.Response.Flush();
        HttpContext.Current = previous;
        return response;
    }

    /// <summary> A request that keeps the response's headers and body. </summary>
    sealed class Response : TestSite.Worker
    {
        internal readonly MemoryStream Body = new MemoryStream();
        internal readonly List<string> Headers = new List<string>();
        /// <summary>
        /// The test sets Cookie before the page is built; the worker then sends it as the request's
        /// cookie header.
        /// </summary>
        internal string Cookie;

        /// <summary>
        /// The URL is split at its first '?': "Options.aspx?a=b" gives path "Options.aspx" and
        /// query "a=b", while "GetProcess.ashx" gives an empty query.
        /// </summary>
        internal Response(string url) : base(url.Split('?')[0], url.Contains("?") ? url.Substring(url.IndexOf('?') + 1) : "") { }

        public override string GetKnownRequestHeader(int index) { return index == HeaderCookie ? Cookie : base.GetKnownRequestHeader(index); }

        /// <summary>
        /// Headers are kept as "Name: value", the form the tests search for with Contains.
        /// </summary>
        public override void SendKnownResponseHeader(int index, string value) { Headers.Add(GetKnownResponseHeaderName(index) + ": " + value); }

        public override void SendUnknownResponseHeader(string name, string value) { Headers.Add(name + ": " + value); }

        public override void SendResponseFromMemory(byte[] data, int length) { Body.Write(data, 0, length); }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            byte[] data = File.ReadAllBytes(filename);
            // A negative length means "to the end of the file": a 100-byte file with offset 10 and
            // length -1 writes 90 bytes starting at byte 10.
            Body.Write(data, (int)offset, (int)(length < 0 ? data.Length - offset : length));
        }
    }

    /// <summary>
    /// The schema file patterns of the token stand-in name no language, so the site's pool holds no
    /// schema: the site gets the pool of its schema directory as SymConSchemaTests loads it, with
    /// the languages the listing would have registered. Returns the session's default schema.
    /// </summary>
    static ISymConSchema RegisterSchemaLanguages()
    {
        // SiteCulture runs first, so the default schema is asked for under the site's culture.
        SiteCulture();
        ApplicationHost.SetSchemaPool(SymConSchemaTests.LoadPool(AppPaths.SchemaDirectory));
        return ApplicationHost.GetDefaultSchema();
    }

    [Fact]
    public void TheReportListsOneAddressPerChannelAndItsCsvDownloadsThroughTheHandler()
    {
        DocProject project = Open("Bericht", Sample);
        // The connection names join the schema prefix with a channel description, which the report
        // resolves into group addresses.
        string prefix = RegisterSchemaLanguages().GetSchemaPrefix();
        ((EldalorDocControl)Find(project, "Decke")).ConnectionName = prefix + " SwitchControl light 5 Office";
        ((IEldalorDocWeatherValue)project.WeatherValues.CreateChild("Wind", EldalorDocWeatherValues.eType.eType_Analog)).ConnectionName = prefix + " SwitchControl light 7 Office";
        // The page is built only after the project is open; with a project the close button is
        // shown, unlike in the test with no project.
        Options page = Page();
        Assert.True(Field<Button>(page, "CloseButtonID").Visible);

        Call(page, "reportLinkBtn_Click");
        Assert.Same(Field<View>(page, "reportView"), Field<MultiView>(page, "optionsMultiView").GetActiveView());
        Repeater list = Field<Repeater>(page, "AdressListRpt");
        // Each of the two connected items yields two rows, so four in all, checked here as sorted
        // names.
        Assert.Equal(4, list.Items.Count);
        Assert.Equal(new[] { ":Kueche - Decke: DPT 0: ", ":Kueche - Decke: DPT 0: ", ":" + StringResources.aga() + " - Wind: DPT 0: ", ":" + StringResources.aga() + " - Wind: DPT 0: " },
            ((IEnumerable)list.DataSource).Cast<AddressEntry>().Select(a => a.Name).OrderBy(n => n));

        Call(page, "ReportBtn_Click");
        // ReportBtn_Click only prepares the report; the CSV itself comes from the handler's
        // separate request in the same session.
        Response download = Follow("GetProcess.ashx", new AdressReportDownload());
        Assert.Contains("Content-Disposition: attachment; filename=Bericht" + StringConstants.ADDRESS_REPORT_NAME_ENDING, download.Headers);
        // The body is decoded with Encoding.Default and split into lines, dropping empty ones.
        string[] lines = Encoding.Default.GetString(download.Body.ToArray()).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        // Header, main group 1, its middle groups 0 and 1, and the four addresses.
        Assert.Equal(8, lines.Length);
        Assert.Equal(2, lines.Count(l => l.Contains(":Kueche - Decke")));
        Assert.Equal(2, lines.Count(l => l.Contains(" - Wind")));
    }

    [Fact]
    public void AddressesListedBeforeTheExportLeaveNoEmptyRow()
    {
        DocProject project = Open("Liste", Sample);
        ((EldalorDocControl)Find(project, "Decke")).ConnectionName = RegisterSchemaLanguages().GetSchemaPrefix() + " SwitchControl light 5 Office";
        // The collector is built from the same project parts as the export; the control is added
        // by hand to list its addresses before any CSV is built.
        GroupAddressCollector cache = new GroupAddressCollector(project.CsChartsConfigurations, project.StoreScenes, project.WeatherValues);
        cache.GetControls().Add((EldalorDocControl)Find(project, "Decke"));
        Assert.Equal(2, cache.GetAddressEntries().Count);
        Assert.DoesNotContain(null, cache.BuildCsvRows());
    }

    static EldalorDocBase Find(EldalorDocBase parent, string name)
    {
        EldalorDocContainer container = parent as EldalorDocContainer;
        // Depth-first search: each child is returned if its name matches, otherwise it is searched
        // in turn, and the first hit wins; a parent that is not a container yields null.
        return container == null ? null : container.Children.Select(c => c.Name == name ? c : Find(c, name)).FirstOrDefault(c => c != null);
    }

    [Fact]
    public void TheLicenceAndHelpLinksServeTheShippedPdfsInlineThroughTheHandler()
    {
        Options page = Start();
        // With no project open the close button stays hidden.
        Assert.False(Field<Button>(page, "CloseButtonID").Visible);
        Call(page, "InfoLinkBtn_Click");
        HyperLink licence = Field<HyperLink>(page, "HyperLink_License");
        Assert.Equal("_blank", licence.Target);
        Call(page, "HelpLinkBtn_Click");
        string help = Field<HyperLink>(page, "HyperLink_help").NavigateUrl;
        Call(page, "HelpFileLinkButton_Click");
        // The help button redirects to the help link made root-relative.
        Assert.Equal("/" + help, HttpContext.Current.Response.RedirectLocation);

        foreach (string link in new[] { licence.NavigateUrl, help })
        {
            Response pdf = Follow(link, new PdfFileDownload());
            // The PDF's file name is the text after the link's last '='.
            string name = link.Substring(link.LastIndexOf('=') + 1);
            // Exactly one Content-Disposition header is sent, inline, with the product name and an
            // underscore in front of the file name.
            Assert.Equal(new[] { "Content-Disposition: inline; filename=" + StringConstants.DOC_PROJECT_NAME + "_" + name },
                pdf.Headers.Where(h => h.StartsWith("Content-Disposition")));
            // Single requires the name to occur exactly once under Docs; the body must equal that
            // file byte for byte.
            string shipped = Directory.GetFiles(Path.Combine(TestSite.Root, "Docs"), name, SearchOption.AllDirectories).Single();
            Assert.Equal(File.ReadAllBytes(shipped), pdf.Body.ToArray());
        }
        // A file name that climbs out of the document folder gets an empty body.
        Assert.Empty(Follow(Constants.PdfFileUrl + "file=../Web.config", new PdfFileDownload()).Body.ToArray());
    }

    [Fact]
    public void InfoShowsVersionAndSerialAndTheRegistrationOffersTheUnlockLinkOnlyWhileLocked()
    {
        Start();
        // The serial set on the licence appears both in the info view and as the registration key.
        Global.GetLicense().SetControlModule(new SheetConfig("K-4711"));
        Options page = Page();
        Call(page, "InfoLinkBtn_Click");
        Assert.Equal(StringResources.LabelText_Product() + ResourceData.AssemblyRelease, Field<Label>(page, "ProductInfoLabel").Text);
        Assert.Equal("K-4711", Field<Label>(page, "SerienNrLabel").Text);

        Call(page, "RegLinkBtn_Click");
        // PreRender sets the status label and the unlock link's visibility from the state that
        // Started left, which shows the page as activated with the link hidden.
        PreRender(page);
        Assert.Equal(new[] { StringResources.LabelText_ProjektverwaltungAktiviert(), "False", "K-4711" },
            new[] { Field<Label>(page, "EldalorNavigatorStatusLabelID").Text, Field<LinkButton>(page, "UnlockLinkBtnID").Visible.ToString(), Field<Label>(page, "AppRegKeyLabelID").Text });
        // Forcing locked shows the deactivated text and the unlock link, which leads to the
        // licence page.
        Global.EldalorNaviState = Global.ApplicationState.locked;
        PreRender(page);
        Assert.Equal(StringResources.LabelText_ProjektverwaltungDeaktiviert(), Field<Label>(page, "EldalorNavigatorStatusLabelID").Text);
        Assert.True(Field<LinkButton>(page, "UnlockLinkBtnID").Visible);
        Call(page, "UnlockLinkBtn_Click");
        Assert.Equal("/License.aspx", HttpContext.Current.Response.RedirectLocation);
    }

    [Fact]
    public void ChoosingEnglishSwitchesTextsAndCultureOfTheNextPagesAndTheCurrentLanguageChangesNothing()
    {
        // InitializeCulture changes the thread's cultures, so they are saved here and restored in
        // finally for later tests.
        CultureInfo culture = Thread.CurrentThread.CurrentCulture, uiCulture = Thread.CurrentThread.CurrentUICulture;
        try
        {
            Options page = Start();
            Call(page, "LanguageBtn_Click");
            PreRender(page);
            Assert.Equal("languageBtnClicked", Field<LinkButton>(page, "germanLinkBtn").CssClass);
            // Choosing the language already in use sets no redirect.
            page.GetType().GetMethod("Language_selected", Any).Invoke(page, new object[] { Field<LinkButton>(page, "germanLinkBtn"), new CommandEventArgs(Constants.LanguageCodeGerman, null) });
            Assert.Null(HttpContext.Current.Response.RedirectLocation);

            LinkButton english = Field<LinkButton>(page, "englischLinkBtn");
            // Choosing English redirects so that the page is loaded again in the new culture.
            page.GetType().GetMethod("Language_selected", Any).Invoke(page, new object[] { english, new CommandEventArgs(english.CommandName, null) });
            Assert.NotNull(HttpContext.Current.Response.RedirectLocation);

            // The refreshed page: the culture is set before the page loads.
            Next("Options.aspx");
            Options refreshed = TestSite.Bind(new Options(), HttpContext.Current);
            // InitializeCulture is called before Page(), in the order ASP.NET calls it before the
            // page loads.
            refreshed.GetType().GetMethod("InitializeCulture", Any).Invoke(refreshed, null);
            Assert.Equal("en-US", CultureInfo.CurrentCulture.Name);
            Assert.Equal("The online manual is being created.", InfoText(Page()));
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = uiCulture;
        }
    }

    [Fact]
    public void LoginRefusesAWrongPasswordAndLoggingOutReturnsToTheGuest()
    {
        Options page = Start();
        // A random name avoids a clash with users left in the data directory by earlier runs.
        string name = "l" + Guid.NewGuid().ToString("N").Substring(0, 8);
        UserRepository users = ApplicationHost.GetInstance().GetUserRepository();
        Assert.True(users.CreateAndSaveUser(name));
        users.LoadUser(name).SavePasswordHash(UserAccount.ComputeHash("geheim"));
        LoginUC login = Login(page);
        // This click switches the login control to its form before the credentials are entered.
        Call(login, "LinkBtnLogin_Click");
        Enter(login, "UserName", name);
        Enter(login, "Password", "falsch");
        Call(login, "LoginButton_Click");
        Assert.Equal(StringResources.FailureText(), Field<Literal>(login, "FailureText").Text);
        Assert.False(SessionState2.GetUser().UserIsLoggedIn());

        Enter(login, "Password", "geheim");
        Call(login, "LoginButton_Click");
        Assert.Equal(name, SessionState2.GetUser().GetUserName());
        // A successful login redirects back to the options page, and PreRender then shows the
        // administration link.
        Assert.EndsWith("/Options.aspx", HttpContext.Current.Response.RedirectLocation);
        PreRender(page);
        Assert.True(Field<LinkButton>(page, "LinkBtnAdmin").Visible);

        Call(login, "LinkBtnLogout_Click");
        Assert.Equal(AppPaths.NameGuest, SessionState2.GetUser().GetUserName());
        PreRender(page);
        Assert.False(Field<LinkButton>(page, "LinkBtnAdmin").Visible);
        // The administration remembered in the cookie is not shown to the guest.
        Next("Options.aspx").Cookie = Constants.OptionsCurrentView + "=ViewAdmin";
        Assert.Equal("ViewDefault", Field<MultiView>(Page(), "optionsMultiView").GetActiveView().ID);
    }

    [Fact]
    public void TheAdministrationCreatesRenamesChangesThePasswordOfAndDeletesUsersAfterTheConfirmation()
    {
        Start();
        UserRepository users = ApplicationHost.GetInstance().GetUserRepository();
        // The administrator is put in the session so that AdminUC lists the users; the guest is
        // left out, and names come sorted.
        SessionState2.SetUser(users.LoadUser(AppPaths.NameAdministrator));
        AdminUC admin = Field<AdminUC>(Page(), "AdminUC");
        Call(admin, "Page_Load");
        TreeView tree = Field<TreeView>(admin, "TreeViewUsers");
        Func<string[]> listed = () => tree.Nodes.Cast<TreeNode>().Select(n => n.Value).ToArray();
        Assert.Contains(AppPaths.NameAdministrator, listed());
        Assert.DoesNotContain(AppPaths.NameGuest, listed());
        Assert.Equal(listed().OrderBy(n => n), listed());

        string name = "a" + Guid.NewGuid().ToString("N").Substring(0, 8);
        CreateUserUC create = Field<CreateUserUC>(admin, "CreateUserUC");
        Call(admin, "BtnCreateUser_Click");
        // Page.IsValid throws until Validate has run; validating once here lets the handlers read
        // the result.
        admin.Page.Validate();
        // Each row gives name, password, confirmation and expected message: a name with '/' counts
        // as no name, mismatched passwords fail, the first valid row succeeds with no message, and
        // repeating it reports an existing user.
        foreach (string[] input in new[] { new[] { "a/b", "x", "x", StringResources.UserNameRequired() }, new[] { name, "x", "y", StringResources.PasswordMatch() },
            new[] { name, "eins", "eins", "" }, new[] { name, "eins", "eins", StringResources.UserAlreadyExists() } })
        {
            create.ClearUserName(input[0]);
            Enter(create, "TxtPassword", input[1]);
            Enter(create, "TxtConfirmPassword", input[2]);
            // Clearing the message before each click means each row sees only its own result.
            create.ShowError("");
            Call(create, "BtnCreateUser_Click");
            Assert.Equal(input[3], Field<Literal>(create, "ErrorMessageID").Text);
        }
        Assert.True(users.LoadUser(name).MatchesPasswordHash(UserAccount.ComputeHash("eins")));
        Assert.Contains(name, listed());

        // Select only marks the node, so the changed-selection handler is called next to make
        // AdminUC take the selection.
        tree.Nodes.Cast<TreeNode>().Single(n => n.Value == name).Select();
        Call(admin, "TreeViewUsers_SelectedNodeChanged");
        Call(admin, "BtnRenameUser_Click");
        RenameUserUC rename = Field<RenameUserUC>(admin, "RenameUserUC");
        Assert.Equal(name, Field<TextBox>(rename, "TxtOldUserName").Text);
        // A new name with '/' is refused with the same message as a missing name.
        Enter(rename, "TxtNewUserName", "b/" + name);
        Call(rename, "BtnRename_Click");
        Assert.Equal(StringResources.UserNameRequired(), Field<Literal>(rename, "ErrorMessageID").Text);
        Enter(rename, "TxtNewUserName", "b" + name);
        Call(rename, "BtnRename_Click");
        name = "b" + name;
        Assert.Contains(name, listed());
        // After renaming, the old name no longer loads.
        Assert.Null(users.LoadUser(name.Substring(1)));

        tree.Nodes.Cast<TreeNode>().Single(n => n.Value == name).Select();
        Call(admin, "TreeViewUsers_SelectedNodeChanged");
        Call(admin, "BtnChangePassword_Click");
        ChangePasswordUC password = Field<ChangePasswordUC>(admin, "changePassword");
        Enter(password, "TxtNewPassword", "zwei");
        Enter(password, "TxtConfirmNewPassword", "drei");
        Call(password, "ChangePasswordPushButton_Click");
        Assert.Equal(StringResources.PasswordMatch(), Field<Literal>(password, "FailureText").Text);
        Enter(password, "TxtConfirmNewPassword", "zwei");
        Call(password, "ChangePasswordPushButton_Click");
        Assert.True(users.LoadUser(name).MatchesPasswordHash(UserAccount.ComputeHash("zwei")));

        // Selecting a user makes the delete button ask for the confirmation before it posts.
        tree.Nodes.Cast<TreeNode>().Single(n => n.Value == name).Select();
        Call(admin, "TreeViewUsers_SelectedNodeChanged");
        // PreRender of the extender writes the confirm script in front of the button's client
        // click; StartsWith allows anything it appends.
        PreRender(Field<ConfirmButtonExtender>(admin, "BtnDeleteUser_ConfirmButtonExtender"));
        Assert.StartsWith("if (!confirm('" + HttpUtility.JavaScriptStringEncode(string.Format(StringResources.DeleteUserConfirmation(), name)) + "')) return false;",
            Field<Button>(admin, "BtnDeleteUser").OnClientClick);
        // The server handler is called directly, so the browser's confirmation step is not part of
        // this call.
        Call(admin, "BtnDeleteUser_Click");
        Assert.Null(users.LoadUser(name));
        Assert.DoesNotContain(name, listed());
    }
}
