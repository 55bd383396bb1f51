/*
 * Holds one entry of the project list: a name, the project info and an export target. The
 * parameterless constructor leaves all three null, and the export target can only be given through
 * the three-argument constructor.
 */
using BelviVel;

/// <summary>
/// entry of the project list
/// </summary>
internal sealed class ProjectEntry
{
    private ExportTarget m_Exporter;
    private string m_Name;
    private EldalorDocProjectInfo m_Info;

    public ProjectEntry()
    {
    }

    public ProjectEntry(string name, EldalorDocProjectInfo info, ExportTarget exporter)
    {
        SetName(name);
        SetInfo(info);
        m_Exporter = exporter;
    }

    internal string GetName()
    {
        return m_Name;
    }

    internal void SetName(string name)
    {
        m_Name = name;
    }

    internal EldalorDocProjectInfo GetInfo()
    {
        return m_Info;
    }

    internal void SetInfo(EldalorDocProjectInfo info)
    {
        m_Info = info;
    }

    internal ExportTarget GetExporter()
    {
        return m_Exporter;
    }
}
