using EldalorLotseProjekt.App_Code.Project.Model;
using BelviVel;
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Klasse zur Verwaltung und Kapselung des Projektverzeichnisses
/// </summary>
internal sealed class ProjectCollection : IEnumerable
{
    /// <summary>
    /// Logger
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger(typeof(ProjectCollection));
    /// <summary>
    /// Dictionary mit allen Projekten im Verzeichnis des Bauvorhabens des aktuellen Benutzers.
    /// Key ist der Name des Projekts, Value ist der ProjectEntry.
    /// </summary>
    private IDictionary<string, ProjectEntry> projects = new SortedList<string, ProjectEntry>();
    /// <summary>
    /// Hilfsklasse, die den Zugriff auf die Dateien des aktuellen Projektverzeichnis kapselt
    /// </summary>
    private WorkspaceDirectories directories;

    /// <summary>
    /// Standardkonstruktor
    /// </summary>
    /// <param name="workspace"></param>
    public ProjectCollection(WorkspaceDirectories workspace)
    {
        // The folder is scanned here, so a new collection already holds every readable project. A
        // scan error is only logged, which can leave the collection empty or partly filled.
        directories = workspace;
        ReadDirectory();
    }

    /// <summary>
    /// Ermittelt die Anzahl der Projekte in diesem Projektverzeichnis
    /// </summary>
    /// <returns>Anzahl der Projekte</returns>
    public object GetCount()
    {
        return this.projects.Count;
    }

    /// <summary>
    /// Einlesen des Projektverzeichnis vom Dateisystem
    /// </summary>
    private void ReadDirectory()
    {
        // Any exception ends the whole scan. Projects registered before the failure stay in the
        // dictionary.
        try
        {
            //Ordner laden
            DirectoryInfo dir = new DirectoryInfo(this.directories.GetRootPath());

            // Only direct subfolders of the root are checked. Deeper folders are never read as
            // projects.
            foreach (DirectoryInfo subDir in dir.GetDirectories())
            {

                string name = subDir.Name;
                //Überprüfen ob es ein Projekt ist
                if (subDir.GetFiles(ExportTarget.GetProjectFileName()).Length == 1)
                {
                    // With throwOnError false, a read failure yields null. Such a folder is
                    // skipped but kept on disk.
                    EldalorDocProjectInfo info = this.getProjectInfo(name, false);
                    ExportTarget target = this.directories.Open(name);

                    if (info != null)
                    {
                        ProjectEntry entry = new ProjectEntry(name, info, target);
                        this.AddProject(entry);
                    }
                }


            }
        }
        catch (Exception ex)
        {
            log.Warn("Reading ProjectDirectory failed!", ex);
        }
    }

    /// <summary>
    /// fügt ein neues Projekt in das Projektverzeichnis ein
    /// </summary>
    /// <param name="name">Projektname</param>
    /// <returns>erfolgreich ausgeführt.</returns>
    internal bool TryAddProject(string name)
    {
        bool result = false;
        // An invalid name returns false without a log entry. Only a duplicate name is logged.
        if (NameValidator.IsValidShortName(name))
        {
            if (!this.projects.ContainsKey(name))
            {
                EldalorDocProjectInfo info = new EldalorDocProjectInfo(name, null);
                info.Author = directories.GetName();
                ProjectEntry entry = new ProjectEntry(name, info, directories.Open(name));

                // The name is not registered yet, so SaveProject takes the new-document branch. It
                // registers the entry before the export runs; a failed export unregisters it.
                result = this.SaveProject(entry, true);
                if (!result)
                {
                    this.projects.Remove(name);
                }
            }
            else
            {
                log.Warn("Project " + name + " already exists!");
            }
        }
        return result;
    }

    /// <summary>
    /// Macht ein neues Projekt bekannt
    /// </summary>
    /// <param name="project"></param>
    internal void AddProject(ProjectEntry project)
    {
        // A second entry with the same name is ignored without notice, so the first registration
        // wins.
        if (this.projects.ContainsKey(project.GetName()) == false)
        {
            this.projects.Add(project.GetName(), project);
        }
    }


    /// <summary>
    /// Lädt seperat die Projektinformation 
    /// vom Dateisystem 
    /// </summary>
    /// <param name="name">Projektname</param>
    /// <param name="throwOnError">Legt fest ob ein Lesefehler weitergereicht wird.</param>
    /// <returns>Die Projektinformation zu dem Projektname</returns>
    internal EldalorDocProjectInfo getProjectInfo(string name, bool throwOnError)
    {
        // This returns null for a name that is already registered, so it only reads projects not
        // yet in the dictionary.
        if (!projects.ContainsKey(name))
        {
            ExportTarget target = directories.Open(name);
            string filePath = target.GetProjectFilePath();
            EldalorDocXmlProjectInfoReader reader = new EldalorDocXmlProjectInfoReader(AppPaths.projectsRoot, filePath);
            EldalorDocProjectInfo info;
            reader.ReadProjectInfo(out info);
            if (info != null)
            {
                return info;
            }
            else if (throwOnError == true)
            {
                throw reader.ReadException;
            }
        }
        return null;
    }

    /// <summary>
    /// Ermittelt das Projekt mit dem übergebenen
    /// Projektnamen und gibt es zurück
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    internal ProjectEntry GetProject(string name)
    {
        // A null or empty name returns null before ContainsKey runs, because the sorted list
        // throws on a null key.
        if (!string.IsNullOrEmpty(name) && projects.ContainsKey(name))
        {
            return projects[name];
        }
        return null;
    }

    /// <summary>
    /// Benennt einen ausgewählten Projekt um 
    /// und aktualisiert das Projektverzeichnis
    /// </summary>
    /// <param name="project">Projekt</param>
    /// <param name="newName">Neuer Projektname</param>
    /// <returns>erfolgreich ausgeführt</returns>
    internal bool UpdateProject(ProjectEntry project, string newName)
    {
        bool result = false;

        if (!NameValidator.IsValidShortName(newName))
        {
            return result;
        }


        // The old name must be registered and the new name must be free. Otherwise nothing changes
        // and false is returned.
        if (this.projects.ContainsKey(project.GetName()) && !this.projects.ContainsKey(newName))
        {
            //umbenennung durchführen
            if (this.directories.Rename(project.GetName(), newName))
            {
                //Project aktualisieren
                string oldname = project.GetName();
                // Both names are set to the new name before loading, because GetDocProject
                // opens the folder by the entry's name, which now names the renamed folder.
                project.SetName(newName);
                project.GetInfo().Name = newName;
                EldalorDocProject doc = GetDocProject(project);

                // Loading failed, so names and folder go back to the old name and the dictionary
                // is left untouched.
                if (doc == null)
                {
                    project.SetName(oldname);
                    project.GetInfo().Name = oldname;
                    directories.Rename(newName, oldname);
                    return false;
                }

                // The loaded document gets the renamed info, so the exported project file carries
                // the new name.
                doc.Info = project.GetInfo();

                result = ProjectExporter.Export(this.directories, doc);

                //Wenn das Projekt erfolgreich gespeichert wurde, wird der alte Eintrag ersetzt
                if (result == true)
                {
                    // The dictionary key changes only after a successful export. The old key is
                    // removed and the entry is added again under the new name.
                    this.projects.Remove(oldname);
                    this.AddProject(project);
                }
                else
                {
                    // The export failed, so names and folder are restored and the old key stays
                    // valid.
                    project.SetName(oldname);
                    project.GetInfo().Name = oldname;
                    directories.Rename(newName, oldname);
                }
            }
        }
        else
        {
            log.Warn("Project not found or Project already exists!");
        }

        return result;
    }

    /// <summary>
    /// Lädt das Projekt vom Dateisystem entsprechend 
    ///  dem übergebenen Projektverzeichnisses.
    /// </summary>
    /// <param name="project">Projekt</param>
    /// <returns>Ausgewähltes Projekt mit den eingelesenen Daten</returns>
    internal EldalorDocProject GetDocProject(ProjectEntry project)
    {

        // Returns null for a null project, a null target or a read error. A read error is also
        // stored as the session's last error.
        EldalorDocProject document = null;

        if (project != null)
        {

            ExportTarget target = this.directories.Open(project.GetName());
            if (target != null)
            {

                string filePath = target.GetProjectFilePath();
                DocProjectXmlReader reader = new DocProjectXmlReader(AppPaths.projectsRoot, filePath);

                document = reader.ReadDocument();

                if (reader.ReadException != null)
                {
                    SessionState2.SetLastError(reader.ReadException);
                    return null;
                }
                else
                {
                    DocProject docProject = document as DocProject;
                    if (docProject != null)
                    {
                        // Channel connections are refreshed after each read, and only for
                        // documents of type DocProject.
                        docProject.RefreshChannelConnections();
                    }
                }
            }
        }

        return document;
    }


    /// <summary>
    /// Speichert das angegebene Projekt im vorhandenen Projektordner und
    /// trägt es in die Projektliste ein.
    /// </summary>
    /// <param name="project">Projekt</param>
    /// <param name="register">Legt fest ob das Projekt im Projektverzeichnis eingetragen wird.
    ///                     True = Projekt wird im Projektverzeichnis eingetragen.
    ///                     False = Speichert das Projekt nur im bestehenden Projektverzeichnis.</param>
    /// <returns>erfolgreich ausgeführt</returns>
    internal bool SaveProject(ProjectEntry project, bool register)
    {
        bool flag = false;
        EldalorDocProject doc = null;

        // A registered project is read back from disk and only its info is replaced. An
        // unregistered project is saved as a new, empty DocProject.
        if (this.projects.ContainsKey(project.GetName()))
        {
            doc = this.GetDocProject(project);

            if (doc != null)
            {
                doc.Info = project.GetInfo();
            }
        }
        else
        {
            if (register)
            {
                this.AddProject(project);
            }
            doc = new DocProject(project.GetName());
            doc.Info = project.GetInfo();
        }

        if (doc != null)
        {
            // The document name always follows the entry name, whichever branch built it.
            doc.Name = project.GetName();

            flag = ProjectExporter.Export(this.directories, doc);
        }

        return flag;
    }

    /// <summary>
    /// Löscht das Project aus dem Projektordner und Projektverzeichnis
    /// </summary>
    /// <param name="project">Projekt</param>
    internal void DeleteProject(ProjectEntry project)
    {
        if (project != null)
        {
            this.RemoveProject(project.GetName());
        }
    }

    /// <summary>
    /// Löscht das Project aus dem Projektordner und Projektverzeichnis
    /// </summary>
    /// <param name="name">Name des Projektes</param>
    internal void RemoveProject(string name)
    {
        // The dictionary entry is removed only after the folder was deleted. If deletion fails,
        // the error is stored and logged, and the entry stays listed.
        if (!string.IsNullOrEmpty(name) && projects.ContainsKey(name))
        {
            try
            {

                this.directories.Delete(name);

                this.projects.Remove(name);
            }
            catch (Exception ex)
            {
                SessionState2.SetLastError(ex);
                log.Error(ex.Message);
            }
        }
    }

    /// <summary>
    /// Leert die Projektliste
    /// </summary>
    internal void ClearProjects()
    {
        projects.Clear();
    }

    #region Hilfsklassen
    /// <summary>
    /// Yields the entries in key order, because the backing dictionary is a SortedList.
    /// </summary>
    public System.Collections.IEnumerator GetEnumerator()
    {
        foreach (var current in this.projects.Values)
        {
            yield return current;
        }
    }
    #endregion
}
