/*
 * Three HTTP handlers send files from the server's disk to the browser: an address report
 * spreadsheet from the session project's folder, a PDF from the project path or its manual
 * subfolder, and a zip of the session project's whole folder that can be AES-encrypted. Each
 * ProcessRequest hands off to one private method, which resolves the path, checks that it exists,
 * clears the response, writes the headers and the content, and then ends the response. The report
 * and zip handlers read the session through SessionState2, so they implement
 * IRequiresSessionState. The PDF handler uses only the query string and AppPaths.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Configuration;
using Ionic.Zip;

namespace EldalorLotseProjekt.App_Code.AspNetHandler
{
    /// <summary>
    /// Provides the file download from an address report.
    /// This uses the HttpContext.Response.WriteFile() method to write the file.
    /// </summary>
    sealed class AdressReportDownload : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for each request instead of
        /// pooling this one.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            DownloadAddressReport(context);
        }

        private void DownloadAddressReport(HttpContext context)
        {
            BelviVel.EldalorDocProject project = SessionState2.GetProject();

            // Without a loaded project or its Info there is no folder or name to build from, so
            // the handler writes nothing.
            if (project == null || project.Info == null)
            {
                return;
            }

            // Get the project folder
            String path = SessionState2.GetUser().GetProjectFolderPath(project.Info.Name);
            if (Directory.Exists(path))
            {
                // Get the alternative file name
                String fileName = project.Info.Name + StringConstants.ADDRESS_REPORT_NAME_ENDING;
                // The download name differs from the stored file name: it is the project name plus
                // a fixed ending, with spaces turned into underscores. For example, project "Haus
                // Nord" gives "Haus_Nord" followed by the ending.
                fileName = fileName.Replace(' ', '_');

                // Create the path to the file
                path = Path.Combine(path, StringConstants.ADDRESS_REPORT_FILE_NAME);

                if (File.Exists(path))
                {
                    FileInfo fileInfo = new FileInfo(path);

                    // Clear drops anything already buffered, so the file bytes make up the whole
                    // body; Content-Length is taken from the file on disk.
                    context.Response.Clear();
                    context.Response.AddHeader(
                        StringConstants.CONTENT_DISPOSITION,
                        string.Format(StringConstants.FILE_ATTACHEMENT, fileName));
                    context.Response.AddHeader(StringConstants.CONTENT_LENGTH, fileInfo.Length.ToString());
                    context.Response.ContentType = StringConstants.APPLICATION_EXCEL;
                    context.Response.WriteFile(fileInfo.FullName);
                    // Response.End stops the request after the file is written; in ASP.NET it does
                    // so by raising a ThreadAbortException.
                    context.Response.End();
                }
            }
        }
    }

    sealed class PdfFileDownload : IHttpHandler
    {
        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            DownloadPdfFile(context);
        }

        private void DownloadPdfFile(HttpContext context)
        {
            // Get the project folder
            String path = AppPaths.ProjectPath;

            // Both values come from the query string. A file value is required, while folder only
            // selects the manual subdirectory when its upper-cased value equals MANUAL_UPPERCASE.
            String file = context.Request.QueryString[StringConstants.PDF_FILE_QUERY_KEY];
            String folder = context.Request.QueryString[StringConstants.PDF_FOLDER_QUERY_KEY];

            // Check for valid file parameter
            if (String.IsNullOrEmpty(file))
                return;

            // Calculate real path
            if (!String.IsNullOrEmpty(folder) && folder.ToUpper() == StringConstants.MANUAL_UPPERCASE)
            {
                // Use manual directory
                path = Path.Combine(path, StringConstants.MANUAL_SUB_DIRECTORY);
            }

            // Check if directory exists
            if (Directory.Exists(path))
            {
                // Path.GetFileName keeps only the last segment of the query value, so "sub/x.pdf"
                // is looked up as "x.pdf" directly inside the chosen folder.
                path = Path.Combine(path, Path.GetFileName(file));

                if (File.Exists(path))
                {
                    String name = StringConstants.DOC_PROJECT_NAME;
                    
                    FileInfo fileInfo = new FileInfo(path);

                    context.Response.Clear();
                    // One Content-Disposition only, the inline one with the file name: browsers
                    // refuse a response that carries two different ones.
                    context.Response.AddHeader(StringConstants.ACCEPT_RANGES, StringConstants.ACCEPT_RANGES_BYTES);
                    context.Response.AddHeader(StringConstants.X_PERMITTED_CROSS_DOMAIN_POLICIES, StringConstants.X_PERMITTED_CROSS_DOMAIN_POLICIES_NONE);
                    context.Response.AddHeader(
                        StringConstants.CONTENT_DISPOSITION,
                        string.Format(StringConstants.FILE_ATTACHEMENT_INLINE, name, fileInfo.Name));
                    context.Response.AddHeader(StringConstants.CONTENT_LENGTH, fileInfo.Length.ToString());
                    context.Response.ContentType = StringConstants.APPLICATION_PDF;
                    context.Response.WriteFile(fileInfo.FullName);
                    context.Response.End();
                }
            }
        }
    }
    
    /// <summary>
    /// Provides the project with hardware archive download from the archive (*.zip).
    /// This uses the Ionic.Zip.dll to add the directory and password protect it.
    /// </summary>
    public class ProjectZipFileDownload : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            DownloadZipFile(context);
        }

        private void DownloadZipFile(HttpContext context)
        {
            // The requested name is URL-decoded again after query string parsing, then used both
            // to choose encryption by its extension and as the download name in the header.
            String filename = context.Request.QueryString[StringConstants.DOWNLOAD_ARCHIVE_QUERY_KEY];
            filename = context.Server.UrlDecode(filename);

            string ext = Path.GetExtension(filename);

            using (ZipFile zip = new ZipFile())
            {
                // Only a name whose extension equals the encrypt extension with its leading dot
                // gets the app-settings password and WinZip AES-256; any other name gives an
                // unencrypted archive.
                if (ext == StringConstants.DOT + StringConstants.ENCRYPT_FILE_EXTENSION)
                {
                    zip.Password = WebConfigurationManager.AppSettings[StringConstants.DOWNLOAD_ARCHIVE_PASSWORD_SETTING];
                    zip.Encryption = EncryptionAlgorithm.WinZipAes256;
                }
                zip.AlternateEncodingUsage = ZipOption.AsNecessary;
                context.Response.Clear();
                // With buffering off, the archive goes to the client as Save writes it rather than
                // being held in the response first.
                context.Response.BufferOutput = false;
                // The archive holds the whole folder of the session's current project for the
                // current user.
                String projectPath = SessionState2.GetUser().GetProjectFolderPath(SessionState2.GetDocPath());
                zip.AddDirectory(projectPath);
                context.Response.ContentType = StringConstants.ARCHIVE_ZIP_CONTENT_TYPE;
                context.Response.AddHeader(StringConstants.ARCHIVE_CONTENT_DISPOSITION_KEY, StringConstants.ATTACHMENT + StringConstants.ARCHIVE_CONTENT_DISPOSITION_VALUE + filename);
                zip.Save(context.Response.OutputStream);
                context.Response.End();
            }
        }
    }
}
