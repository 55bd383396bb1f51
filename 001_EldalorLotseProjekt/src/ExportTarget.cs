using System;
using System.IO;

/// <summary>
/// Zugriff und Kapselung der Dateien des Projektverzeichnis welches aktuell in Verwendung ist.
/// </summary>
internal sealed class ExportTarget
{
    /// <summary>
    /// Eigentümer der im Verzeichnis abzuspeichernden Projekte.
    /// </summary>
    private WorkspaceDirectories owner;
    /// <summary>
    /// Der Name des Projektordners.
    /// </summary>
    private string m_ProjectName;

    /// <summary>
    /// Standardkonstruktor
    /// </summary>
    /// <param name="owner">Eigentümer der im Verzeichnis anzulegenden Prjekte</param>
    /// <param name="pdName">Name des Projektordners</param>
    public ExportTarget(WorkspaceDirectories owner, string pdName)
    {
        // The owner may be null. Then both path methods throw InvalidOperationException.
        Initialize(owner, pdName);
    }

    /// <summary>
    /// Der Name der Projektdatei.
    /// </summary>
    private static string projectFileName = "Projekt.xml";
    /// <summary>
    /// Der Name der Projektdatei.
    /// </summary>
    /// <returns></returns>
    public static string GetProjectFileName()
    {
        // The same file name is used in every project folder. ProjectCollection uses it to decide
        // which folders are projects.
        return projectFileName;
    }

    public string GetProjectName()
    {
        return m_ProjectName;
    }
    /// <summary>
    /// Paths are built on each call, so after a rename they point to the new folder.
    /// </summary>
    public void SetProjectName(string value)
    {
        m_ProjectName = value;
    }

    /// <summary>
    /// Allgemeiner Setter des Klassenkonstruktors.
    /// </summary>
    /// <param name="owner">Eigentümer der im Verzeichnis anzulegenden Prjekte</param>
    /// <param name="pdName">Name des Projektordners</param>
    private void Initialize(WorkspaceDirectories owner, string pdName)
    {
        this.owner = owner;
        SetProjectName(pdName);
    }

    /// <summary>
    /// Ermittelt den Pfad des aktuellen Projektordners.
    /// </summary>
    /// <returns>Der Pfad des aktuellen Projektordners</returns>
    public string GetProjectDirectory()
    {
        if (null == owner)
        {
            throw new InvalidOperationException();
        }
        // The owner maps the folder name to the full path.
        string pPath = owner.GetFullPath(GetProjectName());
        return pPath;
    }

    /// <summary>
    /// Ermittelt den Pfad der Projektdatei im aktuellen Projektordner.
    /// </summary>
    /// <returns>Der Pfad der Projektdatei</returns>
    public string GetProjectFilePath()
    {
        if (null == owner)
        {
            throw new InvalidOperationException();
        }

        string pdPath = GetProjectDirectory();
        string fileName = GetProjectFileName();

        // Example: if the owner maps the folder to "D:\data\Alpha", this returns
        // "D:\data\Alpha\Projekt.xml".
        string fullFileName = Path.Combine(pdPath, fileName);
        return fullFileName;
    }
}
