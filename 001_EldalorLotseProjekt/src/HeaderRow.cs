using BelviVel;
using EldalorLotseProjekt.App_Code.EtsExport.Model;
using EldalorLotseProjekt.App_Code.Project.Model;

internal sealed class HeaderRow : CsvRow
{
    /// <summary>
    /// Three GetAddress() values alternate with literal "-" fields, and the row ends with a comma.
    /// </summary>
    internal override string ToCsvLine()
    {
        return "\"" + GetAddress() + "\",\"-\",\"" + GetAddress() + "\",\"-\",\"" + GetAddress() + "\",";
    }
}
