using System;

using BelviVel;
using System.Web;

/// <summary>
/// writes a project into its workspace directory as xml file
/// </summary>
internal sealed class ProjectExporter
{
    /// <summary>
    /// Writes the project into its own directory, creating the directory on first export. Returns
    /// false on a null argument, a missing target or a missing file path. Otherwise returns the
    /// writer's result.
    /// </summary>
    public static bool Export(WorkspaceDirectories directories, EldalorDocProject project)
    {
        if (directories == null || project == null)
        {
            return false;
        }
        string projectName = project.Info.Name;

        //open or create the target directory of the project
        ExportTarget target = null;
        if (!directories.Exists(projectName))
        {
            target = directories.Create(project.Info.Name);
        }
        else
        {
            target = directories.Open(projectName);
        }

        if (target == null)
        {
            return false;
        }

        string fileNameAndPath = target.GetProjectFilePath();
        if (fileNameAndPath == null)
        {
            return false;
        }

        //always new revision date
        string revisionDate = CurrentTimestamp();
        project.Info.RevisionDate = revisionDate;

        EldalorDocXmlWriter m_xmlWriter = new EldalorDocXmlWriter(fileNameAndPath, project);

        if (m_xmlWriter == null)
        {
            return false;
        }

        bool result = m_xmlWriter.WriteDocument();

        // A write exception is kept in the session for later display. The return value alone does
        // not carry it.
        if (m_xmlWriter.WriteException != null)
        {
            SessionState2.SetLastError(m_xmlWriter.WriteException);
        }
        return result;
    }

    /// <summary>
    /// time stamp used as revision date of the project file
    /// </summary>
    public static string CurrentTimestamp()
    {
        return DateTime.Now.ToString("ddMMyyHHmmss");
    }

}
