/// <summary>
/// Texts of the download handlers and of the alert script.
/// </summary>
internal static class StringConstants
{
    /// <summary>
    /// The file that CsvExporter writes into the project folder.
    /// </summary>
    internal static readonly string ADDRESS_REPORT_FILE_NAME = StringTable.Get(-731824323);
    internal const string ADDRESS_REPORT_NAME_ENDING = "_GroupAddresses.csv";

    internal const string CONTENT_DISPOSITION = "Content-Disposition";
    internal const string FILE_ATTACHEMENT = "attachment; filename={0}";
    internal const string FILE_ATTACHEMENT_INLINE = "inline; filename={0}_{1}";
    internal const string CONTENT_LENGTH = "Content-Length";
    internal const string ACCEPT_RANGES = "Accept-Ranges";
    internal const string ACCEPT_RANGES_BYTES = "bytes";
    internal const string X_PERMITTED_CROSS_DOMAIN_POLICIES = "X-Permitted-Cross-Domain-Policies";
    internal const string X_PERMITTED_CROSS_DOMAIN_POLICIES_NONE = "none";
    internal const string APPLICATION_EXCEL = "application/vnd.ms-excel";
    internal const string APPLICATION_PDF = "application/pdf";

    internal const string PDF_FILE_QUERY_KEY = "file";
    internal const string PDF_FOLDER_QUERY_KEY = "folder";
    internal const string MANUAL_UPPERCASE = "MANUAL";
    internal const string MANUAL_SUB_DIRECTORY = "Manual";
    internal const string DOC_PROJECT_NAME = "EldalorLotse";

    /// <summary>
    /// The export asks for the archive by this query key; the ".zip" archive is the encrypted one.
    /// </summary>
    internal const string DOWNLOAD_ARCHIVE_QUERY_KEY = "filename";
    internal const string DOT = ".";
    internal const string ENCRYPT_FILE_EXTENSION = "zip";
    /// <summary>
    /// The Web.config setting that holds the encrypted archive's password.
    /// </summary>
    internal const string DOWNLOAD_ARCHIVE_PASSWORD_SETTING = "DownloadArchivePassword";
    internal const string ARCHIVE_ZIP_CONTENT_TYPE = "application/zip";
    internal const string ARCHIVE_CONTENT_DISPOSITION_KEY = "Content-Disposition";
    internal const string ATTACHMENT = "attachment";
    internal const string ARCHIVE_CONTENT_DISPOSITION_VALUE = "; filename=";

    /// <summary>
    /// The alert script: soft hyphens are dropped and single quotes escaped in the message, which
    /// follows the heading on a new line.
    /// </summary>
    internal const string SOFT_HYPHEN = "\u00AD";
    internal const string REPLACE_STRING = "";
    internal const string APOSTROPHE = "'";
    internal const string ESCAPED_APOSTROPHE = "\\'";
    internal const string START_TAG = "alert('";
    internal const string ESCAPE_TAG = "\\n";
    internal const string CLOSURE_TAG = "');";
}
