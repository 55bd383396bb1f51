using BelviVel;
using EldalorLotseProjekt.App_Code.EtsExport.Model;
using EldalorLotseProjekt.App_Code.Project.Model;
using EldalorLotseProjekt.App_Code.Project.View;

internal sealed class HeaderRow : CsvRow
{
    /// <summary>
    /// Three asl() values alternate with literal "-" fields, and the row ends with a comma.
    /// </summary>
    internal override string __n362482eace2be7a6af522d7a()
    {
        return "\"" + asl() + "\",\"-\",\"" + asl() + "\",\"-\",\"" + asl() + "\",";
    }
}
