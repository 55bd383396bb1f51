/// <summary>
/// Keys, paths and fixed values shared by the pages and controls.
/// </summary>
internal static class Constants
{
    /// <summary>
    /// Application keys of the licence state and of the module registry; they must differ.
    /// </summary>
    internal const string ApplicationStateName = "EldalorNaviState";
    internal const string ApplicationState = "EldalorNaviModules";

    /// <summary>
    /// Type of the projects page, found in the stack trace of a request that failed while the
    /// page read its posted data, such as an upload over the request limit.
    /// </summary>
    internal const string PROJECTSLOADFAPNAVIDOC = "ASP.default_aspx";

    internal const string ProjectsPagePath = EldalorLotseProjekt._Default.PageUrl;

    /// <summary>
    /// Folder of the licence text file.
    /// </summary>
    internal const string ELDALORLotsLicensePath = "~/App_Data/License";

    /// <summary>
    /// Addresses before the file names of the licence and of the online help: the PDF handler
    /// (Web.config) serves them from the documents folder and from its manual folder.
    /// </summary>
    internal const string PdfFileUrl = "GetPdf.ashx?";
    internal const string ELDALORLotsLicenseShortUrl = PdfFileUrl + StringConstants.PDF_FILE_QUERY_KEY + "=";
    internal const string ELDALORLotsOnlineDocsShortUrl = PdfFileUrl + StringConstants.PDF_FOLDER_QUERY_KEY + "=" + StringConstants.MANUAL_SUB_DIRECTORY + "&" + StringConstants.PDF_FILE_QUERY_KEY + "=";

    /// <summary>
    /// Cookie that keeps the last view of the options page.
    /// </summary>
    internal const string OptionsCurrentView = "OptionsCurrentView";

    internal const string LanguageCodeGerman = "de-DE";
    internal const string LanguageCodeEnglisch = "en-US";

    /// <summary>
    /// Node values of the project settings tree.
    /// </summary>
    internal const string NodeValueLev1FontId = "Font";
    internal const string NodeValueLev1PlaceholderSiteTextID = "PlaceholderSiteText";

    /// <summary>
    /// Quick link types and footer areas as the quick-link lists and the sheet tree spell them.
    /// </summary>
    internal const string QuickLinkType_Controller = EldalorLotseProjekt.Controls.SheetConfiguration.Footer.QuickLinkType.FUNCTION;
    internal const string QuickLinkType_Sheet = EldalorLotseProjekt.Controls.SheetConfiguration.Footer.QuickLinkType.SHEET;
    internal const string AreaFooterLeft = EldalorLotseProjekt.Controls.SheetConfiguration.FloorPlanConstants.FOOTERLEFT_NODE_KEY;
    internal const string AreaFooterCenter = EldalorLotseProjekt.Controls.SheetConfiguration.FloorPlanConstants.FOOTERCENTER_NODE_KEY;
    internal const string AreaFooterRight = EldalorLotseProjekt.Controls.SheetConfiguration.FloorPlanConstants.FOOTERRIGHT_NODE_KEY;

    /// <summary>
    /// Type of the link that occupies the footer centre, a sheet link.
    /// </summary>
    internal const string PortalLibrary = QuickLinkType_Sheet;
}
