/*
 * Writes a project's CSV export into the signed-in user's folder for that project.
 * ExportProjectCsv passes each control accepted by ConnectedControlFilter into a
 * GroupAddressCollector, which also holds the project's chart configurations, store scenes and
 * weather values. It then writes one line per built row to a file with a fixed name in that
 * folder.
 */
using System;
using System.IO;
using System.Text;
using EldalorLotseProjekt.App_Code.EtsExport.Model;
using BelviVel;

internal sealed class CsvExporter
{
    /// <summary>
    /// Stays empty when the parameterless constructor is used.
    /// </summary>
    private string _filePath = string.Empty;

    public CsvExporter()
    {
    }

    public CsvExporter(string directory)
    {
        // The file path is fixed before the directory is checked or created.
        _filePath = Path.Combine(directory, StringTable.Get(-731824323));
        if (!Directory.Exists(directory))
        {
            try
            {
                Directory.CreateDirectory(directory);
            }
            catch (DirectoryNotFoundException ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }

    internal void WriteCsvRows(CsvRow[] rows)
    {
        // append is false, so an existing export is overwritten. Encoding.Default is the system's
        // ANSI code page on .NET Framework.
        using (StreamWriter writer = new StreamWriter(_filePath, false, Encoding.Default))
        {
            for (int i = 0; i < rows.Length; i++)
            {
                writer.WriteLine(rows[i].ToCsvLine());
            }
        }
    }

    internal static void ExportProjectCsv(EldalorDocProject project)
    {
        if (project == null || project.Info == null)
        {
            // A missing project or project info ends the export without writing a file.
            return;
        }

        GroupAddressCollector cache = new GroupAddressCollector(project.CsChartsConfigurations, project.StoreScenes, project.WeatherValues);
        ConnectedControlFilter filter = new ConnectedControlFilter();
        EldalorDocControlIterator iterator = new EldalorDocControlIterator(project, filter);
        foreach (EldalorDocControl control in iterator)
        {
            cache.GetControls().Add(control);
        }

        string projectName = project.Info.Name;
        // The folder is resolved per user and per project name.
        string directory = SessionState2.GetUser().GetProjectFolderPath(projectName);
        CsvExporter exporter = new CsvExporter(directory);
        exporter.WriteCsvRows(cache.BuildCsvRows());
    }
}
