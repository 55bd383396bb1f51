// Test helper: a request context for page and application code, with a session. It is built
// like ../shared/NOTES.md shows, but over a worker request, because Server.MapPath (Global,
// AppPaths, the licence page) maps nothing without one. "~/" is one temporary web root per test
// run, holding a copy of the shipped App_Data, documents (Docs) and project schema.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using Xunit;

// Application state and AppPaths are process-wide, so the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestSite
{
    /// <summary> The site's source folder (its web root in 001). </summary>
    internal static readonly string Site = FindSite();

    internal static readonly string Root = CreateRoot();

    static string FindSite()
    {
        DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(Path.Combine(dir.FullName, "001_EldalorLotseProjekt"))) dir = dir.Parent;
        return Path.Combine(dir.FullName, "001_EldalorLotseProjekt", "src", "EldalorLotseProjekt");
    }

    static string CreateRoot()
    {
        string root = Path.Combine(Path.GetTempPath(), "lotse_site_" + Guid.NewGuid().ToString("N"));
        foreach (string file in Directory.GetFiles(Path.Combine(Site, "App_Data"), "*", SearchOption.AllDirectories)
            .Concat(Directory.GetFiles(Path.Combine(Site, "Docs"), "*", SearchOption.AllDirectories)))
        {
            string copy = Path.Combine(root, file.Substring(Site.Length + 1));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(file, copy);
        }
        // The project schema sits at the web root (AppPaths.projectsRoot).
        File.Copy(Path.Combine(Site, "Site_File_Map.xml"), Path.Combine(root, "Site_File_Map.xml"));
        AppDomain.CurrentDomain.SetData(".appPath", root + "/");
        AppDomain.CurrentDomain.SetData(".appVPath", "/");
        return root;
    }

    /// <summary>
    /// A request for PAGE (path below the web root) with a new session; it becomes HttpContext.Current.
    /// </summary>
    internal static HttpContext Request(string page, string query = "")
    {
        HttpContext context = new HttpContext(new Worker(page, query));
        SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(Guid.NewGuid().ToString("N"),
            new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
        HttpContext.Current = context;
        return context;
    }

    /// <summary>
    /// A request for PAGE in a started application and session, behind the licence.
    /// </summary>
    internal static HttpContext Started(string page)
    {
        HttpContext context = Request(page);
        EldalorLotseProjekt.Global application = Application(context);
        application.Application_Start(null, EventArgs.Empty);
        application.Session_Start(null, EventArgs.Empty);
        EldalorLotseProjekt.Global.EldalorNaviState = EldalorLotseProjekt.Global.ApplicationState.unlocked;
        return context;
    }

    /// <summary> The browser's next request of the current session, served by WORKER; it becomes the current one. </summary>
    internal static HttpContext Next(HttpWorkerRequest worker)
    {
        HttpContext previous = HttpContext.Current;
        HttpContext context = new HttpContext(worker);
        SessionStateUtility.AddHttpSessionStateToContext(context, SessionStateUtility.GetHttpSessionStateFromContext(previous));
        context.ApplicationInstance = previous.ApplicationInstance;
        HttpContext.Current = context;
        return context;
    }

    /// <summary>
    /// The application instance serving CONTEXT, bound to it as the runtime binds it once the
    /// application has started (Mono's start flag).
    /// </summary>
    internal static EldalorLotseProjekt.Global Application(HttpContext context)
    {
        Type factory = typeof(HttpApplication).Assembly.GetType("System.Web.HttpApplicationFactory");
        object instance = factory.GetField("theFactory", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        factory.GetField("app_start_needed", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(instance, false);
        context.ApplicationInstance = Bind(new EldalorLotseProjekt.Global(), context);
        return (EldalorLotseProjekt.Global)context.ApplicationInstance;
    }

    /// <summary>
    /// Binds an application or page to CONTEXT (Mono's internal SetContext), as the runtime does.
    /// </summary>
    internal static T Bind<T>(T target, HttpContext context)
    {
        target.GetType().GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy, null, new[] { typeof(HttpContext) }, null)
            .Invoke(target, new object[] { context });
        return target;
    }

    /// <summary> A request below the web root; tests derive their own to post or keep more. </summary>
    internal class Worker : SimpleWorkerRequest
    {
        internal Worker(string page, string query) : base("/", Root, page, query, new StringWriter()) { }

        public override string MapPath(string virtualPath)
        {
            return Path.Combine(Root, virtualPath.TrimStart('/'));
        }
    }
}
