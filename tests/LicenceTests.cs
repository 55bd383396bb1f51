/*
 * Tests drive the application start, the licence states and the licence, registration and error
 * pages without a web server. Each test builds a request context through TestSite and runs
 * Global's Application_Start, Session_Start or Application_Error on it. It then binds page objects
 * to that context and calls their private handlers by name through the Field and Call helpers
 * imported from FloorPlanTests. The licence state lives both in the static Global.EldalorNaviState
 * and in the settings file under App_Data. Starting again after a click shows whether the choice
 * reached that file or stayed only in memory.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using EldalorLotseProjekt;
using EldalorLotseProjekt.ErrorSites;
using Xunit;
using static FloorPlanTests;
using State = EldalorLotseProjekt.Global.ApplicationState;

/// <summary>
/// The application start, the licence states and the licence, registration and error pages.
/// </summary>
public class LicenceTests
{
    /// <summary>
    /// Deleting or rewriting this file before Start decides which licence state Application_Start
    /// derives.
    /// </summary>
    static string SettingsFile { get { return Path.Combine(TestSite.Root, "App_Data", SettingsStore.SettingsFileName); } }

    /// <summary>
    /// Starts the application afresh (Global.Application_Start) on a request for PAGE.
    /// </summary>
    static HttpContext Start(string page)
    {
        // The context is created first so that Application_Start runs with this request as the
        // current one.
        HttpContext context = TestSite.Request(page);
        TestSite.Application(context).Application_Start(null, EventArgs.Empty);
        return context;
    }

    /// <summary>
    /// The licence page with the controls its markup declares, after its first Page_Load.
    /// </summary>
    static License LicensePage(HttpContext context, out MultiView views)
    {
        License page = Fill(TestSite.Bind(new License(), context));
        // A MultiView has no active view until an index is set, so view 0 is selected before
        // Page_Load to give it a defined starting view to switch from.
        views = Field<MultiView>(page, "LicenseMultiView");
        views.ActiveViewIndex = 0;
        Call(page, "Page_Load");
        return page;
    }

    [Fact]
    public void FirstStartCreatesTheSettingsAndShowsTheLicenceAcceptanceSurvivesARestart()
    {
        // Without a settings file this is a first start; the start creates the file and ends in
        // lisenceRefused until the licence is accepted.
        File.Delete(SettingsFile);
        HttpContext context = Start("License.aspx");
        Assert.True(File.Exists(SettingsFile));
        Assert.Equal(State.lisenceRefused, Global.EldalorNaviState);
        Assert.NotNull(ApplicationHost.GetSchemaPool());
        Assert.NotNull(ApplicationHost.GetInstance().GetUserRepository().LoadUser(AppPaths.NameGuest));

        MultiView views;
        License page = LicensePage(context, out views);
        // The shipped text is read with Encoding.Default; the text box must hold exactly this
        // string for the equality to hold.
        string text = File.ReadAllText(Path.Combine(TestSite.Root, "App_Data", "License", StringResources.LicenseTextFilename()), Encoding.Default);
        Assert.Equal(text, Field<TextBox>(page, "LicenseTxt").Text);
        Assert.Equal("LicenseView", views.GetActiveView().ID);

        // Accepting moves the state to locked and redirects away from the licence page.
        Call(page, "acceptBtn_Click");
        Assert.Equal(State.locked, Global.EldalorNaviState);
        Assert.EndsWith(StringTable.ajh(-731830590), context.Response.RedirectLocation);
        // A fresh start still gives locked, so the acceptance was written to the settings file.
        Start("License.aspx");
        Assert.Equal(State.locked, Global.EldalorNaviState);
    }

    [Fact]
    public void RefusalReplacesTheAcceptanceAndSurvivesARestart()
    {
        File.Delete(SettingsFile);
        HttpContext context = Start("License.aspx");
        MultiView views;
        License page = LicensePage(context, out views);
        // Accepting first and then refusing shows that a refusal overrides an acceptance already
        // stored.
        Call(page, "acceptBtn_Click");
        Call(page, "refuseBtn_Click");
        Assert.Equal("LicenseRefusedView", views.GetActiveView().ID);
        Assert.Equal(State.lisenceRefused, Global.EldalorNaviState);
        Start("License.aspx");
        Assert.Equal(State.lisenceRefused, Global.EldalorNaviState);
    }

    [Fact]
    public void UnreadableSettingsShowTheInvalidView()
    {
        // Content that is not settings at all makes the start end in lisenceFileInvalid.
        File.WriteAllText(SettingsFile, "no settings");
        HttpContext context = Start("License.aspx");
        Assert.Equal(State.lisenceFileInvalid, Global.EldalorNaviState);
        MultiView views;
        LicensePage(context, out views);
        Assert.Equal("InvalidLisenceView", views.GetActiveView().ID);
    }

    /// <summary>
    /// A stored registration never unlocks: with header and footer module the start ends invalid,
    /// with a header alone it stays locked. AppReg is the page the locked state leaves alone.
    /// </summary>
    [Fact]
    public void StoredRegistrationNeverUnlocksAndLockedKeepsAppReg()
    {
        ModuleRegistry registry = new ModuleRegistry();
        registry.SetGeneralModule(new SessionScope());
        registry.SetHeaderModule(new ProjectConfig("0123ABCD"));
        // Import must report success; the next Start reads the settings file it was given.
        Assert.True(new SettingsStore(registry).Import(SettingsFile));
        HttpContext context = Start("AppReg.aspx");
        Assert.Equal(State.locked, Global.EldalorNaviState);
        Call(TestSite.Bind(new AppReg(), context), "Page_Load");
        // In the locked state AppReg's Page_Load sets no redirect, so the page stays reachable for
        // unlocking.
        Assert.Null(context.Response.RedirectLocation);

        // Adding a footer module to the same registry turns the next start into
        // lisenceFileInvalid, and AppReg then redirects.
        registry.SetFooterModule(new TextSetting("0123ABCD"));
        Assert.True(new SettingsStore(registry).Import(SettingsFile));
        context = Start("AppReg.aspx");
        Assert.Equal(State.lisenceFileInvalid, Global.EldalorNaviState);
        Call(TestSite.Bind(new AppReg(), context), "Page_Load");
        Assert.EndsWith(StringTable.ajh(-731830508), context.Response.RedirectLocation);
    }

    [Fact]
    public void SessionStartPreparesTheSessionAndEndsADeferredUnlock()
    {
        HttpContext context = TestSite.Request("Default.aspx");
        Global app = TestSite.Application(context);
        // Application_Start must run first; the state is then forced to unlockedLater to see
        // Session_Start turn it back to locked.
        app.Application_Start(null, EventArgs.Empty);
        Global.EldalorNaviState = State.unlockedLater;
        app.Session_Start(null, EventArgs.Empty);
        Assert.Equal(State.locked, Global.EldalorNaviState);
        Assert.NotNull(SessionState2.GetCulture());
        // The guest's root directory is the data directory joined with the guest's name.
        Assert.Equal(Path.Combine(AppPaths.GetDataDirectory(), AppPaths.NameGuest), SessionState2.GetUser().GetDirectories().GetRootPath());
        Assert.NotNull(SessionState2.GetStructureHistory());
    }

    [Fact]
    public void UnhandledErrorsGoToTheErrorPages()
    {
        HttpContext context = TestSite.Request("Options.aspx");
        context.AddError(new HttpUnhandledException("failed", new InvalidOperationException()));
        TestSite.Application(context).Application_Error(null, EventArgs.Empty);
        Assert.Equal("/ErrorSites/Error.aspx", context.Response.RedirectLocation);
        // The handler clears the error after redirecting, so the default error page is not
        // rendered as well.
        Assert.Null(context.Error);

        // An error from the project upload of the start page goes to the file-size error target.
        context = TestSite.Request("Default.aspx");
        // The exception comes from ASP.default_aspx, so that type's name is in its stack trace;
        // wrapping it in HttpUnhandledException matches what the pipeline hands to
        // Application_Error.
        try { ASP.default_aspx.Upload(); } catch (HttpException e) { context.AddError(new HttpUnhandledException("failed", e)); }
        TestSite.Application(context).Application_Error(null, EventArgs.Empty);
        Assert.EndsWith(MaximumFileError.ErrorMessageKey, context.Response.RedirectLocation);
    }

    [Fact]
    public void ErrorPageBackButtonsReturnAsTheirCodeSays()
    {
        // Error and MaximumFileError both return to this same target.
        string back = StringTable.ajh(-731830465);
        HttpContext context = TestSite.Request("ErrorSites/Error.aspx");
        Call(TestSite.Bind(new Error(), context), "refreshBtn_Click");
        Assert.EndsWith(back, context.Response.RedirectLocation);
        context = TestSite.Request("ErrorSites/MaximumFileError.aspx");
        Call(TestSite.Bind(new MaximumFileError(), context), "refreshBtn_Click");
        Assert.EndsWith(back, context.Response.RedirectLocation);

        // formError follows a return address on this site only.
        string key = StringTable.ajh(-731834093);
        // A relative return address under the query key is followed; an absolute address on
        // another host falls back to the common target.
        context = TestSite.Request("ErrorSites/formError.aspx", key + "=Upload.aspx");
        Call(TestSite.Bind(new formError(), context), "refreshBtn_Click");
        Assert.EndsWith("/Upload.aspx", context.Response.RedirectLocation);
        context = TestSite.Request("ErrorSites/formError.aspx", key + "=http://elsewhere.example/");
        Call(TestSite.Bind(new formError(), context), "refreshBtn_Click");
        Assert.EndsWith(back, context.Response.RedirectLocation);

        // SessionError reloads the outdated page, or the start page for an address elsewhere.
        context = TestSite.Request("SessionError.aspx", "target=/AppReg.aspx");
        Call(TestSite.Bind(new SessionError(), context), "refreshBtn_Click");
        Assert.Equal("/AppReg.aspx", context.Response.RedirectLocation);
        // A protocol-relative address counts as elsewhere and leads to /Default.aspx.
        context = TestSite.Request("SessionError.aspx", "target=//elsewhere.example/");
        Call(TestSite.Bind(new SessionError(), context), "refreshBtn_Click");
        Assert.Equal("/Default.aspx", context.Response.RedirectLocation);
    }
}

namespace ASP
{
    /// <summary>
    /// Stands for the compiled start page, whose name Application_Error looks for in the stack trace.
    /// </summary>
    static class default_aspx
    {
        internal static void Upload()
        {
            // Always throws, so the caller's catch always records an error.
            throw new HttpException("Upload size exceeds httpRuntime limit.");
        }
    }
}
